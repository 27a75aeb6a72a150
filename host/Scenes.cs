// Does Unity's part: builds the scenes Unity would load ("Menu", "StarterScene", "Game") with the
// game's own scripts, their fields set and their buttons wired, as the scene files would.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each load runs a builder after Engine has destroyed the old roots. Every reference a script
/// reads must be wired here, or the script keeps whatever it gives the field itself.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Tint of a badge that cannot be fought yet.
    /// </summary>
    static readonly Color32 Dark = new Color32(0, 0, 0, 255);
    /// <summary>
    /// Tint of the badge that can be fought next.
    /// </summary>
    static readonly Color32 Target = new Color32(125, 125, 125, 255);

    public static void Register(Assets assets)
    {
        // Engine calls a builder each time LoadScene names it. Starter and Game capture the one
        // Assets, so every load reuses the same cards, creatures and placeholders.
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("StarterScene", () => Starter(assets));
        Engine.RegisterScene("Game", () => Game(assets));
    }

    static void Menu()
    {
        Transform canvas = Node("Menu", null).transform;
        // MenuInterraction sits on the canvas itself and is given both of its button objects and
        // the message text.
        MenuInterraction menu = canvas.gameObject.AddComponent<MenuInterraction>();
        menu.boutonContinuer = Button("Continuer", canvas, menu.Continue).gameObject;
        menu.boutonNewGame = Button("NouvellePartie", canvas, menu.NewGame).gameObject;
        Button("Effacer", canvas, menu.EffacerDonnees);
        Button("Quitter", canvas, menu.Quitter);
        menu.message = Text("Message", canvas);
    }

    static void Starter(Assets assets)
    {
        Transform canvas = Node("Starter", null).transform;
        ChooseStarter choose = canvas.gameObject.AddComponent<ChooseStarter>();
        choose.bulbizarrePrefabs = assets.TeamCards["Bulbizarre"];
        choose.salamechePrefabs = assets.TeamCards["Salameche"];
        choose.carapucePrefabs = assets.TeamCards["Carapuce"];
        choose.objetMusic = canvas.gameObject.AddComponent<AudioSource>();
        choose.objetMusic.clip = assets.Clip("Menu");
        choose.objetMusic.Play();
        // Each starter picture is also a button, so "press Bulbizarre" calls Starter1. Starter2
        // and Starter3 go with Salameche and Carapuce, the first three lines of owned.
        Picture("Bulbizarre", canvas, assets.Sprite("Bulbizarre")).gameObject.AddComponent<Button>().onClick.AddListener(choose.Starter1);
        Picture("Salameche", canvas, assets.Sprite("Salameche")).gameObject.AddComponent<Button>().onClick.AddListener(choose.Starter2);
        Picture("Carapuce", canvas, assets.Sprite("Carapuce")).gameObject.AddComponent<Button>().onClick.AddListener(choose.Starter3);
    }

    static void Game(Assets assets)
    {
        // The scripts' objects. ClickScript comes first, so that the other scripts show a hit in
        // the same frame; SaveData3 before PlayerCore, so that a Continue loads the team before
        // PlayerCore.Start reads it.
        GameObject fight = Node("EnemyCore", null);
        ClickScript click = fight.AddComponent<ClickScript>();
        SaveData3 save = Node("SaveData", null).AddComponent<SaveData3>();
        GameObject playerObject = Node("Player", null);
        PlayerCore player = playerObject.AddComponent<PlayerCore>();
        GestionUIPanel ui = playerObject.AddComponent<GestionUIPanel>();
        InstanciatePokemon spawner = playerObject.AddComponent<InstanciatePokemon>();
        EnemyCore enemy = fight.AddComponent<EnemyCore>();
        TableType table = Node("TableType", null).AddComponent<TableType>();
        GameObject musicObject = Node("Musique", null);
        AudioSource audio = musicObject.AddComponent<AudioSource>();
        MusicManager music = musicObject.AddComponent<MusicManager>();
        Cheat cheat = Node("Triche", null).AddComponent<Cheat>();
        PopUpInfo popUp = Node("PopUp", null).AddComponent<PopUpInfo>();

        Transform canvas = Node("Canvas", null).transform;
        // The scene opens on the starting route. Backgrounds[0] is the Route background, and
        // Routes.Last() is Route 1, whose pool of Rattata and Roucool also goes to enemy below.
        Image background = Picture("Fond", canvas, assets.Sprite(Assets.Backgrounds[0]));
        TextMeshProUGUI title = Text("Titre", canvas, assets.Routes.Last().name);

        // The wild creature: 1 type icons, 2 name, 3 picture, 4 hp slider, 5 hp text.
        Transform wild = Node("Sauvage", canvas).transform;
        Picture("Cadre", wild, null);
        Transform wildTypes = TypeIcons(wild);
        Text("Nom", wild);
        Picture("Image", wild, null);
        Slider wildHp = Node("Pv", wild).AddComponent<Slider>();
        Text("PvTexte", wild);
        // The hit text is child 6 of Sauvage, after the Cadre frame at 0. ClickScript receives it
        // as damageTypeText.
        TextMeshProUGUI wildDamage = Text("Efficacite", wild);

        // Each panel sits inside an Onglet wrapper, and GestionUIPanel is given the inner one. The
        // first three carry the tags Pokemon, Storage and Shop, while the map panel stays
        // Untagged.
        Transform pokemonPanel = Node("Pokemon", Node("OngletPokemon", canvas).transform, "Pokemon").transform;
        Transform storagePanel = Node("Stockage", Node("OngletStockage", canvas).transform, "Storage").transform;
        Transform shopPanel = Node("Boutique", Node("OngletBoutique", canvas).transform, "Shop").transform;
        Transform mapPanel = Node("Carte", Node("OngletCarte", canvas).transform).transform;
        GameObject coins = Node("Argent", canvas);
        TextMeshProUGUI coinText = Text("Texte", coins.transform);
        Transform icons = Node("Onglets", canvas).transform;
        // Icon names both the button and its sprite "Icone" plus the name, so "press IconePokemon"
        // calls OpenPanelPokemon.
        Image iconPokemon = Icon("Pokemon", icons, assets, ui.OpenPanelPokemon);
        Image iconStorage = Icon("Stockage", icons, assets, ui.OpenPanelStorage);
        Image iconShop = Icon("Boutique", icons, assets, ui.OpenPanelShop);
        Image iconMap = Icon("Carte", icons, assets, ui.OpenPanelMap);

        // The champion fight: 0 timer slider, 1 timer text, 2 picture, 3 name, 4 hp slider,
        // 5 hp text, 6 portrait, 7 type icons, 8 numbered slots, 9 hit text.
        Transform champion = Node("Champion", canvas).transform;
        Slider timer = Node("Chrono", champion).AddComponent<Slider>();
        Text("ChronoTexte", champion);
        Picture("Image", champion, null);
        Text("Nom", champion);
        Slider championHp = Node("Pv", champion).AddComponent<Slider>();
        Text("PvTexte", champion);
        Picture("Portrait", champion, null);
        Transform championTypes = TypeIcons(champion);
        Transform slots = Node("Equipe", champion).transform;
        // Six slots named 1 to 6, each showing the Pokeball placeholder. The largest team in
        // Assets, Giovanni's, has five creatures.
        GameObject[] slotObjects = Enumerable.Range(1, 6).Select(i => Picture(i.ToString(), slots, assets.Sprite("Pokeball")).gameObject).ToArray();
        TextMeshProUGUI championDamage = Text("Efficacite", champion);

        List<GameObject> routeButtons = new List<GameObject>();
        foreach ((string name, string tag, string area, PokemonScriptableObjectEnemy[] pool) in assets.Routes)
        {
            // One button per route, named after it and in Routes order, which is the order
            // routeActivate follows. The object's tag is the route's background name.
            ChangeMapCore route = Button(name, mapPanel).gameObject.AddComponent<ChangeMapCore>();
            route.gameObject.tag = tag;
            route.enemyScript = enemy;
            route.playerScript = player;
            route.routeNameText = title.gameObject;
            // Each route gets its own list of the five background sprites in Backgrounds order.
            // They are the same cached sprite objects for every route.
            route.RoutePanelBack = Assets.Backgrounds.Select(assets.Sprite).ToList();
            route.RoutePanelBackObject = background.gameObject;
            route.pokemonRoute = pool;
            route.GetComponent<Button>().onClick.AddListener(route.Route);
            // This binds the MusicManager method named in the route data; CreateDelegate throws
            // while the scene is built if music has no such parameterless method. Listeners run in
            // the order they were added, so Route runs before the music changes.
            route.GetComponent<Button>().onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), music, area));
            routeButtons.Add(route.gameObject);
        }

        // The current badge is grey and enabled; the others wait, disabled.
        Transform badges = Node("Badges", canvas).transform;
        List<GameObject> badgeButtons = new List<GameObject>();
        foreach ((string name, string badge, PokemonScriptableObjectEnemy[] team) in assets.Champions)
        {
            Button button = Button(badge, badges);
            // Only the first badge, Badge Roche, starts enabled and tinted Target. Host.Press
            // skips disabled buttons, so at first it is the only badge that can be pressed.
            button.enabled = badgeButtons.Count == 0;
            Image image = button.gameObject.AddComponent<Image>();
            image.sprite = assets.Sprite(badge);
            image.color = badgeButtons.Count == 0 ? Target : Dark;
            // Each badge has its own ChangeMapCore whose pokemonRoute is that champion's team. On
            // a click the listeners run in order: PokemonChampion, then the fight panel, then the
            // enemy's champion setup.
            ChangeMapCore core = button.gameObject.AddComponent<ChangeMapCore>();
            core.enemyScript = enemy;
            core.playerScript = player;
            core.pokemonRoute = team;
            button.onClick.AddListener(core.PokemonChampion);
            button.onClick.AddListener(ui.OpenPanelChampionsFight);
            button.onClick.AddListener(enemy.InstancePokemonEnemyChampion);
            badgeButtons.Add(button.gameObject);
        }

        // Three listeners run in order: the save, then the pop-up text, then the pop-up opening.
        Button("Sauvegarder", canvas, save.SaveToJson, () => popUp.RemplirTextePupUp("Partie sauvegardée"), popUp.OuvrirPopUp);
        Button("CouperMusique", canvas, music.noMusic);
        Button("OuvrirTriche", canvas, cheat.OpenCheatPanel);
        Transform cheatPanel = Node("PanneauTriche", canvas).transform;
        // The pop-up also has a Fermer button, and Press takes the last match in drawing order. So
        // a bare "press Fermer" reaches Info/Fermer while both are active, and "press
        // PanneauTriche/Fermer" picks this one.
        Button("Fermer", cheatPanel, cheat.CloseCheatPanel);
        Button("Argent", cheatPanel, cheat.CoinCheat);
        Button("Niveau", cheatPanel, cheat.LvlSelectedPokeCheat);
        Button("Badges", cheatPanel, cheat.ObtainAllBadgeCheat);

        // The pop-up: 0 close button, 1 frame, then 0 its text.
        Transform info = Node("Info", canvas).transform;
        Button("Fermer", info, popUp.FermerPopUp);
        Text("Texte", Node("Cadre", info).transform);

        // The win panel: child 0, then child 0, the badge's image.
        Transform win = Node("Victoire", canvas).transform;
        GameObject winPanel = Node("Panneau", win);
        Picture("Badge", winPanel.transform, null);
        // The script is on Victoire but is given its child Panneau as panelWin; Panneau's child 0
        // holds the badge picture.
        WinBadgesOrLigues winScript = win.gameObject.AddComponent<WinBadgesOrLigues>();
        winScript.panelWin = winPanel;

        save.player = player;
        save.enemy = enemy;
        // SaveData3 gets every team card and every storage card, not only those the player owns.
        save.allPrefabPokemon = assets.TeamCards.Values.ToList();
        save.allPrefabPokemonStorage = assets.StorageCards.Values.ToList();

        player.instanceStarter = spawner;
        // The player's team and storage start empty. shopPokemon is a new list holding the shared
        // shop entries.
        player.playerPokemon = new List<GameObject>();
        player.storagePokemon = new List<GameObject>();
        player.shopPokemon = assets.ShopEntries.ToList();
        player.coinUI = coinText.gameObject;
        player.enemyPokemon = enemy;

        ui.panelPokemon = pokemonPanel.gameObject;
        ui.panelStorage = storagePanel.gameObject;
        ui.panelShop = shopPanel.gameObject;
        ui.panelMap = mapPanel.gameObject;
        ui.panelPokedollars = coins;
        ui.iconePokemon = iconPokemon.gameObject;
        ui.iconeStorage = iconStorage.gameObject;
        ui.iconeShop = iconShop.gameObject;
        ui.iconeMap = iconMap.gameObject;
        ui.panelChampionsFight = champion.gameObject;

        enemy.enemyPrefab = wild.gameObject;
        enemy.pokemonHpSliderBar = wildHp;
        // Wild fights start from the starting route's pool, and the champion team starts as an
        // empty array.
        enemy.pokemonInstanceObject = assets.Routes.Last().pool;
        enemy.scriptClick = click;
        enemy.scriptTableType = table;
        enemy.objectForPokemonType = wildTypes.gameObject;
        enemy.objectForPokemonTypeChampion = championTypes.gameObject;
        enemy.championPanel = champion.gameObject;
        enemy.pokemonInstanceObjectChampion = new PokemonScriptableObjectEnemy[0];
        enemy.timerChampionSliderBar = timer;
        enemy.pokemonHpChampionSliderBar = championHp;
        // The eight badge buttons in badge order, with no badge obtained at first. champions holds
        // sprites named after each champion, in the same order.
        enemy.numberOfPokemonChampion = slotObjects;
        enemy.badgeAvailable = badgeButtons;
        enemy.badgePlayerObtain = new List<GameObject>();
        enemy.champions = assets.Champions.Select(c => assets.Sprite(c.name)).ToList();
        // The route buttons in routeActivate order, the order in which Assets lists the routes
        // each badge opens.
        enemy.routeActivate = routeButtons;
        enemy.winScript = winScript;

        click.enemy = enemy;
        click.player = player;
        click.tableType = table;
        click.damageTypeText = wildDamage;
        click.damageTypeTextChampion = championDamage;

        // One icon per type, named after it, so that SpriteForType can find it by name.
        table.spritesTypes = Assets.Types.Select(assets.Sprite).ToList();

        music.objetMusic = audio;
        music.music = Assets.AreaMusic.Select(assets.Clip).ToArray();

        cheat.cheatPanel = cheatPanel.gameObject;
        cheat.player = player;
        cheat.enemy = enemy;

        popUp.popUpPanel = info.gameObject;
    }

    static Image Icon(string name, Transform parent, Assets assets, UnityAction open)
    {
        Button button = Button("Icone" + name, parent, open);
        Image image = button.gameObject.AddComponent<Image>();
        image.sprite = assets.Sprite("Icone" + name);
        return image;
    }

    public static GameObject Node(string name, Transform parent, string tag = "Untagged")
    {
        // An object made without a parent is a root of the loaded scene, or an asset while Host
        // builds Assets.
        GameObject node = new GameObject(name) { tag = tag };
        if (parent != null) node.transform.SetParent(parent, false);
        return node;
    }

    public static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        // The text starts empty unless one is given, and Host.Screen lists no empty text.
        TextMeshProUGUI label = Node(name, parent).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    public static Image Picture(string name, Transform parent, Sprite sprite)
    {
        // A null sprite keeps the picture out of Host.Screen.
        Image image = Node(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    public static Button Button(string name, Transform parent, params UnityAction[] calls)
    {
        Button button = Node(name, parent).AddComponent<Button>();
        // Listeners are added in argument order, which is the order they run on a click.
        foreach (UnityAction call in calls) button.onClick.AddListener(call);
        return button;
    }

    /// <summary>An object with two type images, Type1 and Type2.</summary>
    public static Transform TypeIcons(Transform parent)
    {
        // Type1 and Type2 start without sprites, so they show in Host.Screen only once a script
        // sets them.
        Transform types = Node("Types", parent).transform;
        Picture("Type1", types, null);
        Picture("Type2", types, null);
        return types;
    }
}
