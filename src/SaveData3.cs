/*
 * Converts the player's coins, team, storage and earned badges into a JSON file in the persistent
 * data folder, and rebuilds them from it. SaveToJson first snapshots the live state into
 * dataForSave through SaveAllData, then writes it. LoadToJson parses the file into dataForLoad,
 * and LoadAllData pushes that back onto player, enemy and the prefab lists. Start loads
 * automatically only when the static onContinue flag was set beforehand, which the menu's Continue
 * button does. Pokémon are matched back to prefabs by name, so prefab names must equal the saved
 * namePoke values.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class SaveData3 : MonoBehaviour
{
    [SerializeField]
    public Data dataForSave;
    [SerializeField]
    public Data dataForLoad;
    public PlayerCore player;
    public EnemyCore enemy;
    /// <summary>
    /// Static so it survives the scene change from the menu; it is read once in Start.
    /// </summary>
    public static bool onContinue;

    /// <summary>
    /// Prefabs searched by name when restoring the team; allPrefabPokemonStorage plays the same
    /// role for storage.
    /// </summary>
    public List<GameObject> allPrefabPokemon;
    public List<GameObject> allPrefabPokemonStorage;

    // Start is called before the first frame update
    void Start()
    {
        if (onContinue)
        {
            LoadToJson();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void SaveAllData()
    {
        // A fresh Data each call, so lists from an earlier save are not appended to.
        dataForSave = new Data();
        dataForSave.coin = player.coin;
        // Always written as true; LoadAllData does not read it back.
        dataForSave.multiExp = true;

        for (int i = 0; i < player.playerPokemon.Count; i++)
        {
            Poke temp = new Poke();
            temp.id = player.playerPokemon[i].GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.id;
            temp.namePoke = player.playerPokemon[i].GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.namePoke;
            temp.lvl = player.playerPokemon[i].GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.lvl;
            temp.damage = player.playerPokemon[i].GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.damage;
            temp.xp = player.playerPokemon[i].GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.xp;
            temp.maxXp = player.playerPokemon[i].GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.maxXp;
            temp.isStarter = player.playerPokemon[i].GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.isStarter;

            dataForSave.equipe.Add(temp);
        }

        for (int i = 0; i < player.storagePokemon.Count; i++)
        {
            Poke temp = new Poke();
            temp.id = player.storagePokemon[i].GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.id;
            temp.namePoke = player.storagePokemon[i].GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.namePoke;
            temp.lvl = player.storagePokemon[i].GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.lvl;
            temp.damage = player.storagePokemon[i].GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.damage;
            temp.xp = player.storagePokemon[i].GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.xp;
            temp.maxXp = player.storagePokemon[i].GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.maxXp;
            temp.isStarter = player.storagePokemon[i].GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.isStarter;

            dataForSave.stockage.Add(temp);
        }

        // Badges are stored only by GameObject name.
        foreach (GameObject badge in enemy.badgePlayerObtain)
        {
            dataForSave.badgePlayerObtainName.Add(badge.name);
        }

    }
    public void LoadAllData()
    {
        player.coin = dataForLoad.coin;
        player.RefreshCoinUi();

        // The lists are replaced and the UI cleared before refilling, so loaded Pokémon are not
        // added on top of whatever the scene already held.
        player.playerPokemon = new List<GameObject>();
        player.ClearUIPokemon();
        for (int i=0; i < dataForLoad.equipe.Count; i++)
        {
            foreach (GameObject pokemon in allPrefabPokemon)
            {
                // Every prefab whose name equals the saved namePoke is matched; a saved entry with
                // no matching prefab is skipped without error.
                if (pokemon.name == dataForLoad.equipe[i].namePoke)
                {
                    // Saved stats are written onto the prefab's own pokemon object, not onto a
                    // copy made here, before the prefab is passed to AddPokemonForLoad.
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.id = dataForLoad.equipe[i].id;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.namePoke = dataForLoad.equipe[i].namePoke;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.lvl = dataForLoad.equipe[i].lvl;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.damage = dataForLoad.equipe[i].damage;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.xp = dataForLoad.equipe[i].xp;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.maxXp = dataForLoad.equipe[i].maxXp;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.isStarter = dataForLoad.equipe[i].isStarter;
                    if (pokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.isStarter)
                    {
                        // If several loaded entries are flagged as starter, the last one processed
                        // ends up in PlayerCore.starter, with storage processed after the team.
                        PlayerCore.starter = pokemon;
                    }
                    player.AddPokemonForLoad(pokemon);
                }
            }
        }

        player.storagePokemon = new List<GameObject>();
        player.ClearUIStorage();
        for (int i = 0; i < dataForLoad.stockage.Count; i++)
        {
            foreach (GameObject pokemon in allPrefabPokemonStorage)
            {
                if (pokemon.name == dataForLoad.stockage[i].namePoke)
                {
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.id = dataForLoad.stockage[i].id;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.namePoke = dataForLoad.stockage[i].namePoke;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.lvl = dataForLoad.stockage[i].lvl;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.damage = dataForLoad.stockage[i].damage;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.xp = dataForLoad.stockage[i].xp;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.maxXp = dataForLoad.stockage[i].maxXp;
                    pokemon.GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.isStarter = dataForLoad.stockage[i].isStarter;
                    if (pokemon.GetComponent<IncrementPrefabsWithScriptableObjectStorage>().pokemon.isStarter)
                    {
                        PlayerCore.starter = pokemon;
                    }
                    player.AddPokemonStorageForLoad(pokemon);
                }
            }
        }
        player.InstantiateShop2();

        // The saved names are not used: each entry triggers one WinChampionfight(true) call, so
        // three saved badges mean three calls.
        foreach(string namePokemonBadge in dataForLoad.badgePlayerObtainName)
        {
            enemy.WinChampionfight(true);
        }

    }

    public void SaveToJson()
    {
        // Snapshot first, so the file reflects the state at the moment of saving.
        SaveAllData();

        //creation d'un lien vers le dossier (path)
        string path = Application.persistentDataPath + "/SaveData.json";
        Debug.Log(path);

        // Same file as path; any existing save is removed before writing.
        string savePath = Path.Combine(Application.persistentDataPath, "SaveData.json");
        if (File.Exists(savePath))
        {
            File.Delete(savePath);
        }
        // Passing true asks JsonUtility for indented output.
        string jsonString = JsonUtility.ToJson(dataForSave, true);
        File.WriteAllText(path, jsonString);
    }
    public void LoadToJson()
    {
        // Expects the file to exist, because File.ReadAllText throws if it does not; the menu
        // shows Continue only when it does.
        string jsonString = File.ReadAllText(Application.persistentDataPath + "/SaveData.json");
        dataForLoad = JsonUtility.FromJson<Data>(jsonString);
        LoadAllData();
    }
}


/// <summary>
/// Serializable so JsonUtility can write its public fields; the lists start empty so SaveAllData
/// can Add to them directly.
/// </summary>
[Serializable]
public class Data
{
    public int coin;
    public bool multiExp;
    public List<string> pokedex;
    public List<Poke> equipe = new List<Poke>();
    public List<Poke> stockage = new List<Poke>();
    public List<string> badgePlayerObtainName = new List<string>();
}

/// <summary>
/// One Pokémon's saved stats, holding the same seven fields that SaveAllData copies from each
/// component.
/// </summary>
[Serializable]
public class Poke
{
    public int id;
    public string namePoke;
    public int lvl;
    public int damage;
    public int xp;
    public int maxXp;
    public bool isStarter;
}
