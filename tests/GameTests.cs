/*
 * xUnit tests that play the game through Engine.Click, Press, Escape and Wait, the same calls the
 * console loop makes. After each step they check component fields together with objects found by
 * path in the scene. Every test begins with Start, one of the helpers imported statically from
 * Play. Engine keeps the scene and the clock in static fields, so the tests share that state;
 * xUnit runs the tests of one class one at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameTests
{
    [Theory]
    [InlineData("Starter1", "Bulbizarre")]
    [InlineData("Starter2", "Salameche")]
    [InlineData("Starter3", "Carapuce")]
    public void ChoosingAStarterPutsItOnTheTeamSelectedAndOutOfTheShop(string button, string creature)
    {
        Start(button);

        Assert.Equal(new[] { creature }, Names("Team"));
        Assert.Equal(255, Color(creature + "/Sprite").r);
        // Eight shop cards are built, one per creature. The chosen starter's card leaves the shop,
        // which leaves seven.
        Assert.Equal(7, Names("Shop").Length);
        Assert.DoesNotContain(creature, Names("Shop"));
    }

    [Fact]
    public void ClicksWearTheWildCreatureDownAndItsKnockOutPays()
    {
        Start();
        PokemonScriptableObjectEnemy wild = enemy.pokemonObject;

        Engine.Click();
        // One click deals the attacker's damage once. If the wild creature comes from Route 1's
        // pool, its 10 max hp less the starter's 2 damage leaves 8.
        Assert.Equal(wild.maxHp - player.currentPlayerPokemonStats.damage, wild.hp);
        Assert.Equal(wild.hp.ToString(), Text("Wild/Hp"));

        // With Route 1's figures this takes five clicks of 2 damage against 10 hp, and the
        // knock-out pays 5 coins and 20 xp.
        while (player.coin == 0)
        {
            Engine.Click();
        }
        Assert.Equal(wild.coinGiven, player.coin);
        Assert.Equal(wild.xpGiven, player.currentPlayerPokemonStats.xp);
        Assert.Contains(enemy.pokemonObject, enemy.pokemonInstanceObject);
        Assert.Equal(enemy.pokemonObject.maxHp, enemy.pokemonObject.hp);
    }

    [Fact]
    public void TapsOnAHandheldWearTheWildCreatureDown()
    {
        Start(device: DeviceType.Handheld);
        PokemonScriptableObjectEnemy wild = enemy.pokemonObject;

        // On a handheld, the engine turns this click into a began touch rather than a mouse-up.
        Engine.Click();

        Assert.Equal(wild.maxHp - player.currentPlayerPokemonStats.damage, wild.hp);
    }

    [Fact]
    public void EnoughXpLevelsUpWithTruncatedThresholds()
    {
        Start();
        PokemonScriptableObjectPlayer stats = player.currentPlayerPokemonStats;

        // Each threshold is the previous one times 1.3 with the fraction dropped: 100 gives 130,
        // 130 gives 169, and 169 × 1.3 = 219.7 gives 219. Damage rises by one per level from 2 at
        // level 1.
        foreach (int threshold in new[] { 130, 169, 219 })
        {
            int level = stats.lvl;
            while (stats.lvl == level)
            {
                Engine.Click();
            }
            Assert.Equal(threshold, stats.maxXp);
            Assert.Equal(0, stats.xp);
            Assert.Equal(level + 2, stats.damage);
            Assert.Equal("Lvl." + (level + 1), Text("Bulbizarre/Level"));
        }
    }

    [Fact]
    public void SelectMakesAnotherCreatureTheAttacker()
    {
        Start();
        Buy("Rattle");

        Engine.Press("Rattle/Select");

        Assert.Equal("Rattle", player.currentPlayerPokemonStats.namePoke);
        Assert.Equal(255, Color("Rattle/Sprite").r);
        // The former attacker's sprite goes back to the grey 94 that Card gives every card.
        Assert.Equal(94, Color("Bulbizarre/Sprite").r);
    }

    [Fact]
    public void BuyingNeedsTheCoinsAndTakesThem()
    {
        Start();

        Engine.Press("ShopIcon");
        Engine.Press("Rattle/Buy");
        Assert.Equal(new[] { "Bulbizarre" }, Names("Team"));
        Assert.Contains("Rattle", Names("Shop"));

        // Rattle costs 30, from costs[3]. The first press, made before any coins were earned, left
        // the team unchanged.
        Earn(30);
        int coins = player.coin;
        Engine.Press("Rattle/Buy");
        Assert.Equal(new[] { "Bulbizarre", "Rattle" }, Names("Team"));
        Assert.Equal(coins - 30, player.coin);
        Assert.DoesNotContain("Rattle", Names("Shop"));
    }

    [Fact]
    public void StoreMovesATeamCreatureToStorage()
    {
        Start();
        Buy("Rattle");

        Engine.Press("Rattle/Store");

        Assert.Equal(new[] { "Bulbizarre" }, Names("Team"));
        Assert.Equal(new[] { "Rattle" }, Names("Storage"));
        Assert.Equal(255, Color("Bulbizarre/Sprite").r);
        int hp = enemy.pokemonObject.hp;
        Engine.Click();
        // The attacker is still Bulbizarre, so a click keeps dealing its damage after Rattle is
        // stored.
        Assert.Equal(hp - player.currentPlayerPokemonStats.damage, enemy.pokemonObject.hp);
    }

    [Fact]
    public void TeamBringsAStoredCreatureBack()
    {
        Start();
        Buy("Rattle", "Buzzwing");
        Engine.Press("Buzzwing/Store");
        Engine.Press("Rattle/Select");

        Engine.Press("Buzzwing/Team");

        Assert.Equal(new[] { "Bulbizarre", "Rattle", "Buzzwing" }, Names("Team"));
        Assert.Empty(Names("Storage"));
        // Only the attacker's sprite is lit: Rattle at 255, and the other two at Card's grey 94.
        Assert.Equal(new byte[] { 94, 255, 94 }, new[] { Color("Bulbizarre/Sprite").r, Color("Rattle/Sprite").r, Color("Buzzwing/Sprite").r });
        Assert.Equal("Rattle", player.currentPlayerPokemonStats.namePoke);
    }

    [Fact]
    public void IconsSwitchPages()
    {
        Start();

        Engine.Press("StorageIcon");
        // The icon of the opened page has red channel 255, and the other three icons have 100.
        Assert.Equal(new byte[] { 100, 255, 100, 100 }, new[] { Color("TeamIcon").r, Color("StorageIcon").r, Color("ShopIcon").r, Color("MapIcon").r });
        Assert.Equal(new[] { "StoragePage", "Money" }, Names("Pages")[3..]);

        Engine.Press("MapIcon");
        Assert.Equal(255, Color("MapIcon").r);
        Assert.Equal("MapPage", Names("Pages")[4]);
        Assert.NotNull(GameObject.Find("Map"));

        Engine.Press("TeamIcon");
        Assert.Equal(new[] { "TeamPage", "Money" }, Names("Pages")[3..]);
        // Find skips inactive objects, so null here means the map is hidden again.
        Assert.Null(GameObject.Find("Map"));
    }

    [Fact]
    public void APlaceOnTheMapBringsItsPoolAndEndsALeaderFight()
    {
        Start();
        Challenge(1);
        Fight();
        Challenge(2);

        Engine.Press("MapIcon");
        // Foret 1 is in the group that badge 1 opens, so it is on the map. It is pressed while
        // leader 2's fight is on.
        ChangeMapCore place = GameObject.Find("Foret 1").GetComponent<ChangeMapCore>();
        Engine.Press("Foret 1");

        Assert.Equal("Foret 1", Text("RouteName"));
        // The background takes the sprite for the place's tag, which here is Foret.
        Assert.Equal("Foret", GameObject.Find("Background").GetComponent<Image>().sprite.name);
        Assert.Contains(enemy.pokemonObject, place.pokemonRoute);
        Assert.Equal(enemy.pokemonObject.maxHp, enemy.pokemonObject.hp);
        Assert.Equal(new[] { "TeamPage", "Money" }, Names("Pages")[3..]);
        Assert.False(enemy.isInChampionsFight);
        Assert.Null(GameObject.Find("Leader"));
    }

    [Fact]
    public void TheCurrentBadgeStartsItsLeadersFight()
    {
        Start();
        Challenge(1);
        Fight();

        Challenge(2);
        Engine.Wait(1);
        // Wait(1) runs 50 frames of 0.02 s, so a timer counting down from 20 reads about 19; the
        // range allows for float rounding. Leader 2's creatures are level 10, from 5 + 5k with k =
        // 1.
        Assert.Equal("Leader 2", GameObject.Find("Leader/Portrait").GetComponent<Image>().sprite.name);
        Assert.InRange(enemy.fightTimer, 18.9f, 19.1f);
        Assert.Equal(enemy.pokemonInstanceObjectChampion[0].namePoke + " lvl.10", Text("Leader/Name"));

        while (enemy.indexPokemonChampionUse == 0)
        {
            Engine.Click();
        }
        // The ball icon of a knocked-out leader creature turns grey 125, while the next one still
        // shows 255.
        Assert.Equal(125, Color("Icon1").r);
        Assert.Equal(255, Color("Icon2").r);
        Assert.Equal(enemy.pokemonInstanceObjectChampion[1].namePoke + " lvl.10", Text("Leader/Name"));
    }

    [Fact]
    public void BeatingTheLeaderWinsItsBadgeAndOpensRoutes()
    {
        Start();
        Challenge(1);

        Fight();

        Assert.Equal("Badge 1", GameObject.Find("WinPanel/Badge").GetComponent<Image>().sprite.name);
        // Wait(1.4) runs 70 frames and Wait(0.2) runs ten more, so the win panel closes between
        // 1.4 and 1.6 s after the win.
        Engine.Wait(1.4f);
        Assert.NotNull(GameObject.Find("WinPanel"));
        Engine.Wait(0.2f);
        Assert.Null(GameObject.Find("WinPanel"));
        Engine.Press("MapIcon");
        // Badge 1 turns from grey 125 to opaque white, and its button is disabled. Badge 2 turns
        // from invisible to grey 125 and becomes pressable, as badge 1 was at the start.
        Assert.Equal(new Color32(255, 255, 255, 255), Color("Badge 1"));
        Assert.False(GameObject.Find("Badge 1").GetComponent<Button>().enabled);
        Assert.Equal(125, Color("Badge 2").r);
        Assert.True(GameObject.Find("Badge 2").GetComponent<Button>().enabled);
        Assert.False(enemy.isInChampionsFight);
        // Badge 1 opens group 1 of places (Route 2, Route 3 and Foret 1), which follow Route 1.
        // Route 4 is the first place of group 2, so it stays hidden.
        Assert.Equal(new[] { "Route 1", "Route 2", "Route 3", "Foret 1" }, Names("Map")[..4]);
        Assert.All(Names("Map")[..4], place => Assert.NotNull(GameObject.Find(place)));
        Assert.Null(GameObject.Find("Route 4"));
    }

    [Fact]
    public void TheTimerLosesTheFightAtTwentySeconds()
    {
        Start();
        Challenge(1);

        // 19.9 s is 995 frames, which is still inside the fight; 0.2 s more takes the clock past
        // 20.
        Engine.Wait(19.9f);
        Assert.True(enemy.isInChampionsFight);
        Engine.Wait(0.2f);

        Assert.False(enemy.isInChampionsFight);
        Assert.Null(GameObject.Find("Leader"));
        // After the loss the timer is back at 20, and clicks hit the wild creature again.
        Assert.Equal(20f, enemy.fightTimer);
        int hp = enemy.pokemonObject.hp;
        Engine.Click();
        Assert.Equal(hp - player.currentPlayerPokemonStats.damage, enemy.pokemonObject.hp);
    }

    [Fact]
    public void EscapeEndsTheGame()
    {
        Start();

        Engine.Escape();

        // Engine.Run checks hasQuit before it reads each line, so it reads no further command.
        Assert.True(Engine.hasQuit);
    }
}
