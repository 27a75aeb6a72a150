// Does Unity's part: the assets Unity would load with the game, built once, outside every scene,
// and kept across scene loads. All art and sound are named blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The constructor fills the public tables from the four data arrays in a fixed order: owned cards,
/// then Wild, then champion teams, then routes, whose pools look creatures up in Wild by name. Host
/// builds it once, with Engine.BuildingAssets set, before it registers the scenes. Scenes then
/// hands these same cards, creatures and placeholders to the Starter and Game scenes each time they
/// are built.
/// </summary>
public class Assets
{
    // name | type1 | type2 | damage | cost. The first three are ChooseStarter's starters.
    static readonly string[] owned =
    {
        "Bulbizarre|plante|poison|5|1000",
        "Salameche|feu||5|1000",
        "Carapuce|eau||5|1000",
        "Pikachu|electrik||5|500",
        "Abra|psy||5|800",
        "Machoc|combat||5|1200",
        "Fantominus|spectre|poison|5|2000",
    };

    // name | type1 | type2 | level; a level gives 10 hp, 5 coins and 20 xp.
    static readonly string[] wild =
    {
        "Rattata|normal||2", "Roucool|normal|vol|3", "Chenipan|insecte||3", "Aspicot|insecte|poison|3",
        "Pikachu|electrik||4", "Nosferapti|poison|vol|6", "Racaillou|roche|sol|7", "Taupiqueur|sol||10",
        "Abo|poison||8", "Mystherbe|plante|poison|12", "Magneti|electrik||20", "Tentacool|eau|poison|25",
        "Psykokwak|eau||26", "Kokiyas|eau||28", "Fantominus|spectre|poison|30", "Ponyta|feu||30",
        "Machoc|combat||25", "Minidraco|dragon||35", "Lokhlass|eau|glace|35",
    };

    // champion | badge | team (name:type1:type2:level), in badge order.
    static readonly string[] champions =
    {
        "Pierre|Badge Roche|Racaillou:roche:sol:12,Onix:roche:sol:14",
        "Ondine|Badge Cascade|Stari:eau::18,Staross:eau:psy:21",
        "Major Bob|Badge Foudre|Voltorbe:electrik::21,Pikachu:electrik::18,Raichu:electrik::24",
        "Erika|Badge Prisme|Saquedeneu:plante::24,Empiflor:plante:poison:29,Rafflesia:plante:poison:29",
        "Koga|Badge Ame|Smogo:poison::37,Grotadmorv:poison::39,Aeromite:insecte:poison:39,Smogogo:poison::43",
        "Morgane|Badge Marais|Kadabra:psy::38,M. Mime:psy::37,Aeromite:insecte:poison:38,Alakazam:psy::43",
        "Auguste|Badge Volcan|Ponyta:feu::40,Caninos:feu::42,Galopa:feu::42,Arcanin:feu::47",
        "Giovanni|Badge Terre|Triopikeur:sol::42,Rhinocorne:sol:roche:45,Nidoqueen:poison:sol:44,Nidoking:poison:sol:45,Rhinoferos:sol:roche:50",
    };

    // route | background tag | MusicManager method | wild pool. In routeActivate order: the routes
    // that badges 1 to 8 open (3, 9, 3, 3, 4, 3, 1, 3), then the starting route.
    static readonly string[] routes =
    {
        "Route 2|Route|Route1Et2|Rattata,Chenipan,Aspicot",
        "Foret de Jade|Foret|ForetJade|Chenipan,Aspicot,Pikachu",
        "Route 3|Route|Route4|Rattata,Roucool,Nosferapti",
        "Mont Selenite|Grotte|MontSelenite|Nosferapti,Racaillou",
        "Route 4|Route|Route4|Rattata,Abo",
        "Route 24|Route|Route24Et25|Chenipan,Abo,Mystherbe",
        "Route 25|Route|Route24Et25|Aspicot,Mystherbe",
        "Route 5|Route|Route4|Roucool,Mystherbe",
        "Route 6|Route|Route4|Roucool,Psykokwak",
        "Route 11|Route|Route4|Abo,Taupiqueur",
        "Cave Taupiqueur|Grotte|MontSelenite|Taupiqueur",
        "Route 9|Route|Route4|Rattata,Abo,Taupiqueur",
        "Route 10|Route|Route4|Magneti,Abo",
        "Grotte Sombre|Grotte|MontSelenite|Racaillou,Machoc",
        "Centrale|Centrale|Route4|Magneti,Pikachu",
        "Route 7|Route|Route4|Roucool,Ponyta",
        "Route 8|Route|Route4|Abo,Ponyta",
        "Route 16|Route|Route4|Rattata,Roucool",
        "Route 12|Route|Route4|Mystherbe,Psykokwak",
        "Route 13|Route|Route4|Mystherbe,Roucool",
        "Route 14|Route|Route4|Mystherbe,Fantominus",
        "Route 15|Route|Route4|Abo,Fantominus",
        "Route 17|Route|Route4|Roucool,Ponyta",
        "Route 18|Route|Route4|Rattata,Roucool",
        "Parc Safari|Foret|ForetJade|Taupiqueur,Minidraco",
        "Chenal 19|Chenal|Chenal|Tentacool,Kokiyas",
        "Chenal 20|Chenal|Chenal|Tentacool,Lokhlass",
        "Iles Ecume|Grotte|MontSelenite|Lokhlass,Kokiyas",
        "Route Victoire|Grotte|RouteVictoire|Machoc,Minidraco,Racaillou",
        "Route 1|Route|Route1Et2|Rattata,Roucool",
    };

    /// <summary>
    /// Every type string in the data must be one of these. Scenes makes one icon sprite per entry,
    /// named after it, and TableType finds an icon by that name, so a misspelt type gets no icon.
    /// </summary>
    public static readonly string[] Types = { "normal", "feu", "eau", "plante", "electrik", "glace", "combat", "poison", "sol", "vol", "psy", "insecte", "roche", "spectre", "dragon" };
    // In the order ChangeMapCore and MusicManager index them.
    public static readonly string[] Backgrounds = { "Route", "Chenal", "Foret", "Grotte", "Centrale" };
    /// <summary>
    /// Scenes turns these into MusicManager.music in this order, one clip named after each entry.
    /// </summary>
    public static readonly string[] AreaMusic = { "Route1Et2", "ForetJade", "MontSelenite", "Route4", "Route24Et25", "Chenal", "RouteVictoire" };
    /// <summary>
    /// The tint Card gives every card picture. Host prints any color other than opaque white next
    /// to the sprite's name.
    /// </summary>
    public static readonly Color32 Grey = new Color32(94, 94, 94, 255);

    public readonly Dictionary<string, GameObject> TeamCards = new Dictionary<string, GameObject>();
    public readonly Dictionary<string, GameObject> StorageCards = new Dictionary<string, GameObject>();
    /// <summary>
    /// One shop entry per owned creature, in the order of owned. PlayerCore gets a new list holding
    /// these same objects.
    /// </summary>
    public readonly List<GameObject> ShopEntries = new List<GameObject>();
    /// <summary>
    /// Route pools hold these same objects, so a creature that appears on several routes is one
    /// shared object.
    /// </summary>
    public readonly Dictionary<string, PokemonScriptableObjectEnemy> Wild = new Dictionary<string, PokemonScriptableObjectEnemy>();
    /// <summary>
    /// Champion teams are made by Enemy but never added to Wild.
    /// </summary>
    public readonly List<(string name, string badge, PokemonScriptableObjectEnemy[] team)> Champions = new List<(string, string, PokemonScriptableObjectEnemy[])>();
    public readonly List<(string name, string tag, string music, PokemonScriptableObjectEnemy[] pool)> Routes = new List<(string, string, string, PokemonScriptableObjectEnemy[])>();
    readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

    public Assets()
    {
        foreach (string line in owned)
        {
            // A single-type line such as "Salameche|feu||5|1000" yields "" at index 2. TableType
            // treats an empty type as no type at all.
            string[] f = line.Split('|');
            // The id is the number of owned creatures before this one, since TeamCards gains one
            // entry per line: Bulbizarre 1, Salameche 2, up to Fantominus 7. Every card starts at
            // level 5 with 0 of 100 xp.
            PokemonScriptableObjectPlayer stats = new PokemonScriptableObjectPlayer { name = f[0], id = TeamCards.Count + 1, namePoke = f[0], sprite = Sprite(f[0]), lvl = 5, xp = 0, maxXp = 100, damage = int.Parse(f[3]), type1 = f[1], type2 = f[2] };
            GameObject storage = Card(f[0], "Equipe");
            storage.AddComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon = stats;
            Scenes.TypeIcons(storage.transform);
            GameObject team = Card(f[0], "Select");
            // The team card gets a second button, Stocker, as child 5 and its type icons as child
            // 6. On the storage card the icons are child 5.
            Scenes.Button("Stocker", team.transform);
            Scenes.TypeIcons(team.transform);
            IncrementPrefabsWithScriptableObject teamScript = team.AddComponent<IncrementPrefabsWithScriptableObject>();
            teamScript.pokemon = stats;
            // The two cards point at each other, and both hold this one stats object.
            teamScript.storagePrefabs = storage;
            storage.GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemonPrefabs = team;

            GameObject shop = Scenes.Node(f[0], null);
            Scenes.Text("Nom", shop.transform);
            Scenes.Text("Prix", shop.transform);
            Scenes.Picture("Image", shop.transform, null);
            Scenes.Button("Acheter", shop.transform);
            UIPokemonShop entry = shop.AddComponent<UIPokemonShop>();
            entry.statPokemonShop = new PokemonScriptableObjectShop { name = f[0], namePoke = f[0], sprite = Sprite(f[0]), cost = int.Parse(f[4]), type1 = f[1], type2 = f[2] };
            entry.pokemonObject = team;
            entry.storageObject = storage;

            // Keyed by name, so a repeated name in owned would replace the earlier cards here,
            // while ShopEntries would keep both entries.
            TeamCards[f[0]] = team;
            StorageCards[f[0]] = storage;
            ShopEntries.Add(shop);
        }
        foreach (string line in wild)
        {
            string[] f = line.Split('|');
            // Enemy reads Wild.Count before this Add, so ids follow the order of wild: Rattata 1,
            // Roucool 2, up to Lokhlass 19.
            Wild[f[0]] = Enemy(f[0], f[1], f[2], int.Parse(f[3]));
        }
        foreach (string line in champions)
        {
            string[] f = line.Split('|');
            // Each member reads name:type1:type2:level, as in "Stari:eau::18", whose empty third
            // field means no second type. Wild already holds 19 creatures at this point, so Enemy
            // gives every champion creature id 20.
            Champions.Add((f[0], f[1], f[2].Split(',').Select(c => c.Split(':')).Select(c => Enemy(c[0], c[1], c[2], int.Parse(c[3]))).ToArray()));
        }
        foreach (string line in routes)
        {
            string[] f = line.Split('|');
            // A pool name missing from Wild would throw KeyNotFoundException here, which is why
            // wild is read before routes.
            Routes.Add((f[0], f[1], f[2], f[3].Split(',').Select(name => Wild[name]).ToArray()));
        }
    }

    // Children 0 name text, 1 picture (grey until selected), 2 level text, 3 xp slider, 4 a button.
    static GameObject Card(string name, string button)
    {
        GameObject card = Scenes.Node(name, null);
        Scenes.Text("Nom", card.transform);
        Scenes.Picture("Image", card.transform, null).color = Grey;
        Scenes.Text("Niveau", card.transform);
        Scenes.Node("Xp", card.transform).AddComponent<Slider>();
        Scenes.Button(button, card.transform);
        return card;
    }

    PokemonScriptableObjectEnemy Enemy(string name, string type1, string type2, int level)
    {
        // Stats scale with level. Rattata at 2 gets 20 of 20 hp, 10 coins and 40 xp. Rhinoferos at
        // 50 gets 500 hp, 250 coins and 1000 xp.
        return new PokemonScriptableObjectEnemy { name = name, id = Wild.Count + 1, namePoke = name, sprite = Sprite(name), lvl = level, maxHp = 10 * level, hp = 10 * level, coinGiven = 5 * level, xpGiven = 20 * level, type1 = type1, type2 = type2 };
    }

    /// <summary>The named blank placeholder for a picture, made on first use.</summary>
    public Sprite Sprite(string name) => Placeholder<Sprite>(name);

    public AudioClip Clip(string name) => Placeholder<AudioClip>(name);

    T Placeholder<T>(string name) where T : Object, new()
    {
        // The type name in the key keeps a sprite and a clip of the same name apart, for example
        // "Sprite/Menu" and "AudioClip/Menu".
        string key = typeof(T).Name + "/" + name;
        // The first request makes the object and later requests return it. So every
        // Sprite("Bulbizarre"), whether in the cards, the shop or the starter scene, is one
        // object.
        if (!placeholders.TryGetValue(key, out Object asset)) placeholders[key] = asset = new T { name = name };
        return (T)asset;
    }
}
