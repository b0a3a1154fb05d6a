/*
 * Checks game rules end to end through Play: leader rewards, UI presses on two device types, the
 * team and storage limits, and the map places that each badge opens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RuleTests
{
    [Fact]
    public void ALeaderKnockOutPaysTheLeadersCreature()
    {
        Start();
        Challenge(1);
        // This is read before Fight so that the expected rewards come from the creature that was
        // challenged.
        PokemonScriptableObjectEnemy leader = enemy.pokemonChampionObject;

        Fight();

        // Both checks are exact equalities, so any other coins or xp gained during the run would
        // fail them.
        Assert.Equal(leader.coinGiven, player.coin);
        Assert.Equal(leader.xpGiven, player.currentPlayerPokemonStats.xp);
    }

    [Theory]
    [InlineData(DeviceType.Desktop)]
    [InlineData(DeviceType.Handheld)]
    public void APressOnTheUINeverDealsDamage(DeviceType device)
    {
        Start(device: device);
        int hp = enemy.pokemonObject.hp;

        Engine.Press("ShopIcon");

        Assert.Equal(hp, enemy.pokemonObject.hp);
    }

    [Fact]
    public void AFullTeamSendsPurchasesToStorageAndKeepsStoredOnesThere()
    {
        Start();
        Buy("Rattle", "Buzzwing", "Pebblor", "Sparkit", "Fernlet");
        // This count is the starter plus the five purchases.
        Assert.Equal(6, Names("Team").Length);
        // No Earn comes before this press, and storage must stay empty after it.
        Engine.Press("Salameche/Buy");
        Assert.Empty(Names("Storage"));

        Buy("Salameche");
        Assert.Equal(6, Names("Team").Length);
        Assert.Equal(new[] { "Salameche" }, Names("Storage"));
        Assert.Equal(new[] { "Carapuce" }, Names("Shop"));

        // The team is full, so this press must leave Salameche in storage.
        Engine.Press("Salameche/Team");
        Assert.Equal(new[] { "Salameche" }, Names("Storage"));
        Assert.DoesNotContain("Salameche", Names("Team"));
    }

    [Fact]
    public void StorageRefusesTheLastTeamMember()
    {
        Start();

        Engine.Press("Bulbizarre/Store");

        Assert.Equal(new[] { "Bulbizarre" }, Names("Team"));
        Assert.Empty(Names("Storage"));
    }

    [Fact]
    public void EachBadgeOpensItsPlacesUntilAllThirtyAreOpen()
    {
        Start();
        int[] opened = new int[8];

        for (int badge = 1; badge <= 8; badge++)
        {
            Challenge(badge);
            Fight();
            Engine.Press("MapIcon");
            // Subtracting 1 and the earlier sums turns the running count into per-badge
            // increments; for example, 13 visible places after badge 2 give 13 - 1 - 3 = 9.
            opened[badge - 1] = Names("Map").Count(place => !place.StartsWith("Badge") && GameObject.Find(place) != null) - 1 - opened.Sum();
        }

        Assert.Equal(new[] { 3, 9, 3, 3, 4, 3, 1, 3 }, opened);
        Assert.DoesNotContain(Enumerable.Range(1, 8), badge => GameObject.Find("Badge " + badge).GetComponent<Button>().enabled);
    }
}
