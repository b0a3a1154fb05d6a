/*
 * Drives the game from tests by pressing named objects and clicking, and reads scene state back by
 * object path. Buy opens the shop once, then for each creature clicks until the coins reach its
 * cost before pressing its Buy button. Fight clicks until the enemy leaves the champions fight.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>
    /// Both properties search the scene on every access, so they return whatever object holds that
    /// name at that moment.
    /// </summary>
    public static PlayerCore player => GameObject.Find("Player").GetComponent<PlayerCore>();
    public static EnemyCore enemy => GameObject.Find("Battle").GetComponent<EnemyCore>();

    // Fresh assets, the Menu scene, then the player's choice of starter.
    public static void Start(string starter = "Starter1", DeviceType device = DeviceType.Desktop)
    {
        SystemInfo.deviceType = device;
        Game.Load();
        Engine.Press(starter);
    }

    public static string Text(string path) => GameObject.Find(path).GetComponent<TMP_Text>().text;

    public static Color32 Color(string path) => GameObject.Find(path).GetComponent<Image>().color;

    /// <summary>
    /// Child names come in hierarchy order, and the path is looked up again for each child.
    /// </summary>
    public static string[] Names(string path) => Enumerable.Range(0, GameObject.Find(path).transform.childCount).Select(i => GameObject.Find(path).transform.GetChild(i).gameObject.name).ToArray();

    /// <summary>
    /// The loop stops as soon as the coins reach the target, so no click happens when the player
    /// already has enough.
    /// </summary>
    public static void Earn(int coins)
    {
        while (player.coin < coins)
        {
            Engine.Click();
        }
    }

    public static void Buy(params string[] creatures)
    {
        Engine.Press("ShopIcon");
        foreach (string creature in creatures)
        {
            Earn(GameObject.Find("Shop/" + creature).GetComponent<UIPokemonShop>().statPokemonShop.cost);
            Engine.Press(creature + "/Buy");
        }
    }

    public static void Challenge(int badge)
    {
        Engine.Press("MapIcon");
        Engine.Press("Badge " + badge);
    }

    public static void Fight()
    {
        while (enemy.isInChampionsFight)
        {
            Engine.Click();
        }
    }
}
