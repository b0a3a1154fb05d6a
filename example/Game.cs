// Plays the Unity player's part: makes the assets and prefabs, builds the two scenes with the inspector's wiring,
// loads "Menu" and reads the player's commands.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// The first three are the starters that Menu offers through teamCards 0 to 2. Indices 3 to 7
    /// are the only creatures that the wild pools built in Load draw from.
    /// </summary>
    static readonly string[] creatures = { "Bulbizarre", "Salameche", "Carapuce", "Rattle", "Buzzwing", "Pebblor", "Sparkit", "Fernlet" };
    /// <summary>
    /// Shop prices, matched to creatures by index: Rattle at index 3 costs 30 and Fernlet at index
    /// 7 costs 150.
    /// </summary>
    static readonly int[] costs = { 100, 100, 100, 30, 50, 80, 120, 150 };
    /// <summary>
    /// Sample maps each letter of places to one of these names through "RCFGE": R is Route, C
    /// Chenal, F Foret, G Grotte and E Centrale. The letter order in "RCFGE" must stay in step with
    /// this array.
    /// </summary>
    static readonly string[] tags = { "Route", "Chenal", "Foret", "Grotte", "Centrale" };
    // The 30 places in unlock order, one letter of their tag each: the first route, then what badges 1 to 8 open.
    const string places = "R" + "RRF" + "RRRCCGRRF" + "RGR" + "CRR" + "RRCE" + "RCR" + "E" + "GRR";
    /// <summary>
    /// Holds one count per chunk of places. The counts sum to 30, the length of places, so Load
    /// builds exactly one wild pool per place, in the same order that Sample reads the places.
    /// </summary>
    static readonly int[] opened = { 1, 3, 9, 3, 3, 4, 3, 1, 3 };

    /// <summary>
    /// The --handheld argument makes the engine turn every click into a began touch instead of a
    /// mouse-up; commands are then read from standard input until it ends or the game quits.
    /// </summary>
    public static void Main(string[] args)
    {
        SystemInfo.deviceType = args.Contains("--handheld") ? DeviceType.Handheld : DeviceType.Desktop;
        Load();
        Engine.Run(Console.In);
    }

    /// <summary>
    /// Builds everything that outlives a scene: the per-creature cards and stats, 30 wild pools and
    /// 8 leader teams. It then registers scene builders that capture them, so every reload of a
    /// scene reuses these same objects. Load runs outside a frame, while the engine's playing flag
    /// is false, so nothing made here joins a scene that Find or the frame loop sees; these objects
    /// serve as prefabs.
    /// </summary>
    public static void Load()
    {
        List<GameObject> teamCards = new List<GameObject>();
        List<GameObject> shopCards = new List<GameObject>();
        for (int i = 0; i < creatures.Length; i++)
        {
            // One stats asset per creature is shared by its team card and its storage card, so
            // both components read the same level, damage and xp. Every creature starts at level 1
            // with 2 damage and needs 100 xp for the next level.
            PokemonScriptableObjectPlayer stats = ScriptableObject.CreateInstance<PokemonScriptableObjectPlayer>();
            stats.namePoke = creatures[i];
            stats.sprite = Art(creatures[i]);
            stats.lvl = 1;
            stats.damage = 2;
            stats.maxXp = 100;
            // The storage card gets a Team button, and the team card gets Select and Store
            // buttons. Each card's component holds the other card together with the shared stats.
            GameObject storageCard = Card(creatures[i], "Team");
            GameObject teamCard = Card(creatures[i], "Select", "Store");
            IncrementPrefabsWithScriptableObjectStorage storage = storageCard.AddComponent<IncrementPrefabsWithScriptableObjectStorage>();
            storage.pokemon = stats;
            storage.pokemonPrefabs = teamCard;
            IncrementPrefabsWithScriptableObject team = teamCard.AddComponent<IncrementPrefabsWithScriptableObject>();
            team.pokemon = stats;
            team.storagePrefabs = storageCard;
            teamCards.Add(teamCard);

            // The shop card reuses the creature's sprite object and links to both cards. Its
            // Sprite image starts with no sprite.
            GameObject shopCard = New(creatures[i]);
            Text("Name", shopCard);
            Text("Price", shopCard);
            Picture("Sprite", shopCard, null);
            Pressable(New("Buy", shopCard));
            UIPokemonShop shop = shopCard.AddComponent<UIPokemonShop>();
            shop.statPokemonShop = ScriptableObject.CreateInstance<PokemonScriptableObjectShop>();
            shop.statPokemonShop.namePoke = creatures[i];
            shop.statPokemonShop.sprite = stats.sprite;
            shop.statPokemonShop.cost = costs[i];
            shop.pokemonObject = teamCard;
            shop.storageObject = storageCard;
            shopCards.Add(shopCard);
        }

        List<PokemonScriptableObjectEnemy[]> pools = new List<PokemonScriptableObjectEnemy[]>();
        // i counts places across all groups: it is declared alongside group and never reset. So
        // group 0 covers place 0, group 1 places 1 to 3, group 2 places 4 to 12, and so on up to
        // place 29.
        for (int group = 0, i = 0; group < opened.Length; group++)
        {
            for (int end = i + opened[group]; i < end; i++)
            {
                // Each place gets two fresh creatures, picked from indices 3 to 7 by (i + j) % 5.
                // Their stats grow with group g: level 2 + 3g, max hp 10 + 10g, coins 5 + 5g and
                // xp 20 + 10g. For example, place 3, in group 1, gives Sparkit and Fernlet at
                // level 5 with 20 hp, 10 coins and 30 xp.
                pools.Add(new[] { 0, 1 }.Select(j => Enemy(creatures[3 + (i + j) % 5], 2 + 3 * group, 10 + 10 * group, 5 + 5 * group, 20 + 10 * group)).ToArray());
            }
        }
        List<PokemonScriptableObjectEnemy[]> leaderTeams = new List<PokemonScriptableObjectEnemy[]>();
        for (int k = 0; k < 8; k++)
        {
            // Leader k + 1 fields min(k + 1, 6) creatures taken in a row from creatures, wrapping
            // round, at level 5 + 5k with 30 + 30k hp. For example, leader 2 (k = 1) has Salameche
            // and Carapuce at level 10 with 60 hp, 40 coins and 100 xp. Leaders 6 to 8 field six
            // creatures, which matches the six ball icons made in Sample.
            leaderTeams.Add(Enumerable.Range(0, Math.Min(k + 1, 6)).Select(j => Enemy(creatures[(k + j) % creatures.Length], 5 + 5 * k, 30 + 30 * k, 20 + 20 * k, 50 + 50 * k)).ToArray());
        }

        // Scenes are stored as builders so the engine can rebuild a scene from scratch on every
        // load. LoadScene only queues the name; the Frame call performs the load at its end. So
        // Menu is built and has run one frame before Load returns.
        Engine.scenes["Menu"] = () => Menu(teamCards);
        Engine.scenes["SampleScene"] = () => Sample(shopCards, pools, leaderTeams);
        SceneManager.LoadScene("Menu");
        Engine.Frame();
    }

    static void Menu(List<GameObject> teamCards)
    {
        // The chooser gets the first three team cards, which are Bulbizarre, Salameche and
        // Carapuce in creatures order. The text objects Starter1 to Starter3 become buttons that
        // call it.
        ChooseStarter chooser = New("Starters").AddComponent<ChooseStarter>();
        chooser.bulbizarrePrefabs = teamCards[0];
        chooser.salamechePrefabs = teamCards[1];
        chooser.carapucePrefabs = teamCards[2];
        Pressable(Text("Starter1", chooser.gameObject, creatures[0]).gameObject, chooser.Starter1);
        Pressable(Text("Starter2", chooser.gameObject, creatures[1]).gameObject, chooser.Starter2);
        Pressable(Text("Starter3", chooser.gameObject, creatures[2]).gameObject, chooser.Starter3);
        // Engine.Press writes the pressed object into EventSystem.current, so every scene makes an
        // EventSystem before anything can be pressed.
        New("EventSystem").AddComponent<EventSystem>();
    }

    static void Sample(List<GameObject> shopCards, List<PokemonScriptableObjectEnemy[]> pools, List<PokemonScriptableObjectEnemy[]> leaderTeams)
    {
        // One background sprite per tag, kept in tags order so a list index equals a tag index.
        // The battle starts on backgrounds[0], the Route sprite, to match the Route 1 label.
        List<Sprite> backgrounds = tags.Select(Art).ToList();
        GameObject canvas = New("Canvas");
        GameObject battle = New("Battle", canvas);
        // ClickScript and EnemyCore share the Battle object. The wild creature's display, Wild, is
        // a scene child of Battle held in enemyPrefab.
        ClickScript click = battle.AddComponent<ClickScript>();
        EnemyCore enemy = battle.AddComponent<EnemyCore>();
        Image background = Picture("Background", battle, backgrounds[0]);
        TMP_Text routeName = Text("RouteName", battle, "Route 1");
        enemy.enemyPrefab = New("Wild", battle);
        Picture("Ground", enemy.enemyPrefab, Art("Ground"));
        Text("Name", enemy.enemyPrefab);
        Picture("Sprite", enemy.enemyPrefab, null);
        enemy.pokemonHpSliderBar = New("HpBar", enemy.enemyPrefab).AddComponent<Slider>();
        Text("Hp", enemy.enemyPrefab);

        GameObject pages = New("Pages", canvas);
        GameObject team = New("Team", New("TeamPage", pages));
        GameObject storage = New("Storage", New("StoragePage", pages));
        GameObject shop = New("Shop", New("ShopPage", pages));
        GameObject map = New("Map", New("MapFrame", New("MapPage", pages)));
        team.tag = "Pokemon";
        storage.tag = "Storage";
        shop.tag = "Shop";
        GameObject money = New("Money", pages);
        TMP_Text coins = Text("Coins", money);

        GameObject icons = New("Icons", canvas);
        // The order of this array is fixed: icon[0] to icon[3] are Team, Storage, Shop and Map.
        // The ui fields and listeners below index the icons in that order.
        GameObject[] icon = new[] { "TeamIcon", "StorageIcon", "ShopIcon", "MapIcon" }.Select(name => Picture(name, icons, Art(name)).gameObject).ToArray();

        enemy.championPanel = New("Leader", canvas);
        enemy.timerChampionSliderBar = New("TimerBar", enemy.championPanel).AddComponent<Slider>();
        Text("Timer", enemy.championPanel);
        Picture("Sprite", enemy.championPanel, null);
        Text("Name", enemy.championPanel);
        enemy.pokemonHpChampionSliderBar = New("HpBar", enemy.championPanel).AddComponent<Slider>();
        Text("Hp", enemy.championPanel);
        Picture("Portrait", enemy.championPanel, null);
        GameObject leaderTeam = New("Team", enemy.championPanel);
        // Six ball icons, Icon1 to Icon6, because no leader team has more than six creatures.
        enemy.numberOfPokemonChampion = Enumerable.Range(1, 6).Select(i => Picture("Icon" + i, leaderTeam, Art("Ball")).gameObject).ToArray();

        enemy.winScript = New("Win", canvas).AddComponent<WinBadgesOrLigues>();
        enemy.winScript.panelWin = New("WinPanel", enemy.winScript.gameObject);
        Picture("Badge", enemy.winScript.panelWin, null);

        GameObject player = New("Player");
        InstanciatePokemon instance = player.AddComponent<InstanciatePokemon>();
        PlayerCore core = player.AddComponent<PlayerCore>();
        GestionUIPanel ui = player.AddComponent<GestionUIPanel>();
        New("EventSystem").AddComponent<EventSystem>();

        core.instanceStarter = instance;
        core.coinUI = coins.gameObject;
        core.enemyPokemon = enemy;
        // The team and storage lists start empty. The shop list is a copy, so whatever the scene
        // does to it leaves the captured shopCards, which the next load uses, unchanged.
        core.playerPokemon = new List<GameObject>();
        core.storagePokemon = new List<GameObject>();
        core.shopPokemon = new List<GameObject>(shopCards);
        click.enemy = enemy;
        click.player = core;
        ui.panelPokemon = team;
        ui.panelStorage = storage;
        ui.panelShop = shop;
        ui.panelMap = map;
        ui.panelPokedollars = money;
        ui.iconePokemon = icon[0];
        ui.iconeStorage = icon[1];
        ui.iconeShop = icon[2];
        ui.iconeMap = icon[3];
        ui.panelChampionsFight = enemy.championPanel;
        Pressable(icon[0], ui.OpenPanelPokemon);
        Pressable(icon[1], ui.OpenPanelStorage);
        Pressable(icon[2], ui.OpenPanelShop);
        Pressable(icon[3], ui.OpenPanelMap);

        List<GameObject> placeObjects = new List<GameObject>();
        // Places and pools are read in the same order, so place i gets pools[i]. A place's number
        // counts earlier places with the same letter: i = 3 is the first F, giving Foret 1, and i
        // = 4 is the fourth R, giving Route 4.
        for (int i = 0; i < places.Length; i++)
        {
            string tag = tags["RCFGE".IndexOf(places[i])];
            ChangeMapCore place = Place(tag + " " + places.Take(i + 1).Count(c => c == places[i]), map, enemy, core, routeName, backgrounds, background, pools[i]);
            place.gameObject.tag = tag;
            Pressable(place.gameObject, place.Route);
            placeObjects.Add(place.gameObject);
        }
        // Route 1's pool is the starting wild pool, matching the Route 1 label and the Route
        // background.
        enemy.pokemonInstanceObject = pools[0];
        // Holds all 30 places in unlock order, except that Route 1 moves from the front to the
        // end: Route 2, Route 3, Foret 1 and onward, ending with Route 1.
        enemy.routeActivate = placeObjects.Skip(1).Append(placeObjects[0]).ToList();

        enemy.badgeAvailable = new List<GameObject>();
        enemy.badgePlayerObtain = new List<GameObject>();
        enemy.champions = new List<Sprite>();
        // Makes one badge per leader team, eight in all. Each badge is a place on the map, added
        // after the 30 routes, and its pool is its leader's team.
        for (int k = 0; k < leaderTeams.Count; k++)
        {
            ChangeMapCore badge = Place("Badge " + (k + 1), map, enemy, core, routeName, backgrounds, background, leaderTeams[k]);
            Image image = badge.gameObject.AddComponent<Image>();
            image.sprite = Art("Badge " + (k + 1));
            // Badge 1 starts grey and opaque, and it is the only badge whose button is enabled.
            // The other badges are white with alpha 0, so they cannot be seen.
            image.color = k == 0 ? new Color32(125, 125, 125, 255) : new Color32(255, 255, 255, 0);
            // The listeners run in the order given: the badge's PokemonChampion, then the enemy's
            // InstancePokemonEnemyChampion, then the opening of the fight panel. Pressable adds
            // them in that order, and the click event calls them in list order.
            Pressable(badge.gameObject, badge.PokemonChampion, enemy.InstancePokemonEnemyChampion, ui.OpenPanelChampionsFight).enabled = k == 0;
            enemy.badgeAvailable.Add(badge.gameObject);
            enemy.champions.Add(Art("Leader " + (k + 1)));
        }
    }

    /// <summary>
    /// Wires a ChangeMapCore on a new child of map. Every place shares the one backgrounds list,
    /// the Background image and the route label.
    /// </summary>
    static ChangeMapCore Place(string name, GameObject map, EnemyCore enemy, PlayerCore player, TMP_Text routeName, List<Sprite> backgrounds, Image background, PokemonScriptableObjectEnemy[] pool)
    {
        ChangeMapCore place = New(name, map).AddComponent<ChangeMapCore>();
        place.enemyScript = enemy;
        place.playerScript = player;
        place.routeNameText = routeName.gameObject;
        place.RoutePanelBack = backgrounds;
        place.RoutePanelBackObject = background.gameObject;
        place.pokemonRoute = pool;
        return place;
    }

    /// <summary>
    /// Builds a card with Name and Level texts, an Xp slider and a Sprite image tinted grey 94. It
    /// adds a button child for each name in buttons.
    /// </summary>
    static GameObject Card(string name, params string[] buttons)
    {
        GameObject card = New(name);
        Text("Name", card);
        Picture("Sprite", card, null).color = new Color32(94, 94, 94, 255);
        Text("Level", card);
        New("Xp", card).AddComponent<Slider>();
        foreach (string button in buttons)
        {
            Pressable(New(button, card));
        }
        return card;
    }

    /// <summary>
    /// Every call makes a new asset with its own sprite, so no two pools share a creature object.
    /// </summary>
    static PokemonScriptableObjectEnemy Enemy(string name, int lvl, int maxHp, int coinGiven, int xpGiven)
    {
        PokemonScriptableObjectEnemy enemy = ScriptableObject.CreateInstance<PokemonScriptableObjectEnemy>();
        enemy.namePoke = name;
        enemy.sprite = Art(name);
        enemy.lvl = lvl;
        enemy.maxHp = maxHp;
        enemy.coinGiven = coinGiven;
        enemy.xpGiven = xpGiven;
        return enemy;
    }

    /// <summary>
    /// Makes a new Sprite on every call, so two sprites with the same name are different objects
    /// and compare unequal. They can be matched only by name.
    /// </summary>
    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static GameObject New(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    /// <summary>
    /// text defaults to empty, so labels that are filled in later start out blank.
    /// </summary>
    static TMP_Text Text(string name, GameObject parent, string text = "")
    {
        TMP_Text label = New(name, parent).AddComponent<TMP_Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent, Sprite sprite)
    {
        Image image = New(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// With no calls the button has no listeners. With several calls, they are added, and later
    /// invoked, in the order given.
    /// </summary>
    static Button Pressable(GameObject go, params Action[] calls)
    {
        Button button = go.AddComponent<Button>();
        foreach (Action call in calls)
        {
            button.onClick.AddListener(call);
        }
        return button;
    }
}
