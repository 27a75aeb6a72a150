/*
 * Holds the player's team, storage, current Pokémon and money, and keeps the team, storage and
 * shop panels in step with those lists. Purchases, storing and additions change the prefab lists
 * first. The affected panels are then destroyed and rebuilt through InstanciatePokemon, with its
 * layout counters reset. Each card is found by name or by its clicked button's parent, and reads
 * its stats from an IncrementPrefabsWithScriptableObject component. Child slots on a card have
 * fixed meanings: 1 is the highlight image, 2 the level text and 3 the XP slider.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayerCore : MonoBehaviour
{

    /// <summary>
    /// Static, so the starter chosen in an earlier scene is still here when this scene starts.
    /// </summary>
    [SerializeField] public static GameObject starter;

    public bool activerTestForStarter;
    public GameObject tempoStarter;

    public InstanciatePokemon instanceStarter;

    public List<GameObject> playerPokemon;
    public int maxPlayerPokemon;
    public bool goStorage;

    public GameObject currentPlayerPokemon;
    public GameObject oldCurrentPlayerPokemon;
    public PokemonScriptableObjectPlayer currentPlayerPokemonStats;

    public int sliderCurrentPokemon;

    public int coin;
    public GameObject coinUI;
    public EnemyCore enemyPokemon;
    public List<GameObject> shopPokemon;
    public List<GameObject> storagePokemon;

    // Start is called before the first frame update
    void Start()
    {
        maxPlayerPokemon = 6;

        // Test switch that uses a fixed starter prefab from the ChooseStarter object, so the scene
        // can run without going through starter selection.
        if (activerTestForStarter && tempoStarter != null)
        {
            starter = tempoStarter.GetComponent<ChooseStarter>().bulbizarrePrefabs;
        }
        
        // On a new game, the starter card is created, added to the team, highlighted, and the shop
        // is built without it.
        if (!SaveData3.onContinue)
        {
            instanceStarter.InstantiatePokemon(starter);
            playerPokemon.Add(starter);
            currentPlayerPokemon = instanceStarter.poke;
            currentPlayerPokemonStats = currentPlayerPokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon;
            currentPlayerPokemon.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            InstantiateShop2();
        }

        // Works only because instantiated cards lose their "(Clone)" suffix, so the scene object
        // has the prefab's name. The first team member becomes both the current and the previous
        // selection.
        currentPlayerPokemon = GameObject.Find(playerPokemon[0].name);
        oldCurrentPlayerPokemon = GameObject.Find(playerPokemon[0].name);
        if (currentPlayerPokemon != null)
        {
            currentPlayerPokemonStats = currentPlayerPokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon;
            currentPlayerPokemon.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (currentPlayerPokemon != null)
        {
            // The XP slider is refreshed every frame from the stats object. The money text is also
            // refreshed here, but only while a current Pokémon exists.
            currentPlayerPokemon.transform.GetChild(3).GetComponent<Slider>().maxValue = currentPlayerPokemonStats.maxXp;
            currentPlayerPokemon.transform.GetChild(3).GetComponent<Slider>().value = currentPlayerPokemonStats.xp;

            RefreshCoinUi();
        }
        // goStorage is true only when the team holds exactly maxPlayerPokemon members, as of the
        // last frame.
        if (playerPokemon.Count == maxPlayerPokemon)
        {
            goStorage = true;
        }
        else
        {
            goStorage = false;

        }
    }

    /// <summary>
    /// Converts surplus XP into levels while xp stays strictly above maxXp. Each level carries the
    /// remainder over, raises the threshold by 1.3 with truncation, and adds 2 damage. For example,
    /// xp 300 with maxXp 100 becomes xp 200 with maxXp 130 at +1 level, then xp 70 with maxXp 169
    /// at +2 levels.
    /// </summary>
    public void LevelUpPlayerPokemon()
    {
        while (currentPlayerPokemonStats.xp > currentPlayerPokemonStats.maxXp)
        {
            currentPlayerPokemonStats.xp -= currentPlayerPokemonStats.maxXp;
            currentPlayerPokemonStats.maxXp = (int)(currentPlayerPokemonStats.maxXp * 1.3f);
            currentPlayerPokemonStats.lvl++;
            currentPlayerPokemonStats.damage += 2;

            currentPlayerPokemon.transform.GetChild(2).GetComponent<TMP_Text>().text = "Lvl." + currentPlayerPokemonStats.lvl.ToString();


        }

    }

    /// <summary>
    /// Rewards come from the champion data during a champions fight and from the normal enemy data
    /// otherwise, and they go only to the current Pokémon.
    /// </summary>
    public void OnDeathPokemon()
    {
        if(enemyPokemon.isInChampionsFight)
        {
            coin+=enemyPokemon.pokemonChampionObject.coinGiven;
            currentPlayerPokemonStats.xp += enemyPokemon.pokemonChampionObject.xpGiven;
        }
        else
        {
            coin+=enemyPokemon.pokemonObject.coinGiven;
            currentPlayerPokemonStats.xp+=enemyPokemon.pokemonObject.xpGiven;
        }
        
        if(currentPlayerPokemonStats.xp >= currentPlayerPokemonStats.maxXp )
        {
            LevelUpPlayerPokemon();
        }
        
    }

    public void SelectCurrentPokemon()
    {
        // The clicked object is the card's button, so its parent is the card itself.
        GameObject go = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;

         oldCurrentPlayerPokemon= currentPlayerPokemon;

        currentPlayerPokemon = go;
        if (currentPlayerPokemon != null)
        {
            currentPlayerPokemonStats = currentPlayerPokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon;
            
            if ( oldCurrentPlayerPokemon !=null)
            {
                // The previous card is dimmed to grey and the new one lit white, so only one card
                // shows as selected.
                oldCurrentPlayerPokemon.transform.GetChild(1).GetComponent<Image>().color = new Color32(94, 94, 94, 255);
            }
            currentPlayerPokemon.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }

    

    public void BuyPokemon(GameObject poke)
    {
        GameObject go = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;
        // Cost is read from the clicked shop entry, not from the poke argument.
        // A full team leaves the purchase, and its cost, to BuyPokemonStorage.
        if (coin >= go.GetComponent<UIPokemonShop>().statPokemonShop.cost && playerPokemon.Count < maxPlayerPokemon)
        {
            AddPokemon(poke);
            coin -= go.GetComponent<UIPokemonShop>().statPokemonShop.cost;
        }
    }

    /// <summary>
    /// Takes the card cost from the clicked shop entry. It places the bought Pokémon in storage and
    /// rebuilds the shop so that entry disappears.
    /// </summary>
    public void BuyPokemonStorage(GameObject poke)
    {
        GameObject go = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;
        if (goStorage && coin >= go.GetComponent<UIPokemonShop>().statPokemonShop.cost)
        {
            coin -= go.GetComponent<UIPokemonShop>().statPokemonShop.cost;
            instanceStarter.InstantiateStorage(poke);
            storagePokemon.Add(poke);
            InstantiateShop2();
            AddPokemon(poke);
        }
    }

    public void RefreshCoinUi()
    {
        coinUI.GetComponent<TMP_Text>().text = (coin.ToString() + " PokeDollars");
    }

    /// <summary>
    /// Only the x position is reset here. InstantiateShop2 resets the row and the counter itself.
    /// </summary>
    public void ClearUIShop()
    {
        // Parcourir les enfants du panel et les supprimer
        for (int i = GameObject.FindGameObjectWithTag("Shop").transform.childCount - 1; i >= 0; i--)
        {
            Destroy(GameObject.FindGameObjectWithTag("Shop").transform.GetChild(i).gameObject);

        }
        instanceStarter.posXShopInstantiate = 0;
    }

    public void ClearUIPokemon()
    {
        // Parcourir les enfants du panel et les supprimer
        for (int i = GameObject.FindGameObjectWithTag("Pokemon").transform.childCount - 1; i >= 0; i--)
        {
            Destroy(GameObject.FindGameObjectWithTag("Pokemon").transform.GetChild(i).gameObject);

        }

        instanceStarter.posPokeInstantiate = 0;
    }

    public void ClearUIStorage()
    {
        // Parcourir les enfants du panel et les supprimer
        for (int i = GameObject.FindGameObjectWithTag("Storage").transform.childCount - 1; i >= 0; i--)
        {
            Destroy(GameObject.FindGameObjectWithTag("Storage").transform.GetChild(i).gameObject);
        }

        instanceStarter.posXStorageInstantiate = 0;
        instanceStarter.posYStorageInstantiate = 0;
        instanceStarter.compteurStorage = 0;
    }

    /// <summary>
    /// Rebuilds the shop from scratch. Any prefab whose name matches a team or storage member is
    /// removed from shopPokemon itself, so an owned Pokémon stays out of the shop for every later
    /// rebuild.
    /// </summary>
    public void InstantiateShop2()
    {

        ClearUIShop();

        for (int i = 0; i < playerPokemon.Count; i++)
        {
            shopPokemon.RemoveAll(pokemon => pokemon.name == playerPokemon[i].name);
        }

        for (int i = 0; i < storagePokemon.Count; i++)
        {
            shopPokemon.RemoveAll(pokemon => pokemon.name == storagePokemon[i].name);
        }

        instanceStarter.posYShopInstantiate = 0;
        instanceStarter.compteurShop = 0;
        for (int i=0; i < shopPokemon.Count; i++)
        {
            instanceStarter.InstantiateShop(this.shopPokemon[i]);
        }

    }

    /// <summary>
    /// Needs at least two team members, so the team is never emptied. The current card is matched
    /// to its team entry by name, and the prefab argument goes to storage. Both panels are then
    /// rebuilt in list order.
    /// </summary>
    public void StoragePokemon(GameObject prefab)
    {
        if (currentPlayerPokemon != null && playerPokemon.Count > 1)
        {
            for (int i = 0; i < playerPokemon.Count; i++)
            {
                if (playerPokemon[i].name == currentPlayerPokemon.name)
                {
                    storagePokemon.Add(prefab);
                    playerPokemon.Remove(playerPokemon[i]);
                }
            }
            ClearUIPokemon();

            for (int i = 0; i < playerPokemon.Count; i++)
            {
                instanceStarter.InstantiatePokemon(playerPokemon[i]);
            }

            ClearUIStorage();

            for (int i = 0; i < storagePokemon.Count; i++)
            {
                instanceStarter.InstantiateStorage(storagePokemon[i]);
            }
        }
    }

    /// <summary>
    /// Does nothing on a full team. Otherwise the prefab joins the team, any storage entry with the
    /// same name as a team member is dropped, and both panels are redrawn from the lists.
    /// </summary>
    public void AddPokemon(GameObject prefab)
    {
        
        if (playerPokemon.Count < maxPlayerPokemon)
        {

            playerPokemon.Add(prefab);
            for (int i=0; i<playerPokemon.Count;i++)
            {
                storagePokemon.RemoveAll(pokemon => pokemon.name == playerPokemon[i].name);
            }

            ClearUIPokemon();
            
            for (int i = 0; i < playerPokemon.Count; i++)
            {
                instanceStarter.InstantiatePokemon(playerPokemon[i]);
            }

            ClearUIStorage();
            
            for (int i = 0; i < storagePokemon.Count; i++)
            {
                instanceStarter.InstantiateStorage(storagePokemon[i]);
            }

        }
    }

    /// <summary>
    /// Appends without clearing or rebuilding, so loading relies on the layout counters continuing
    /// from the previous card.
    /// </summary>
    public void AddPokemonForLoad(GameObject poke)
    {
        playerPokemon.Add(poke);
        instanceStarter.InstantiatePokemon(poke);
    }

    public void AddPokemonStorageForLoad(GameObject poke)
    {
        storagePokemon.Add(poke);
        instanceStarter.InstantiateStorage(poke);
    }


}
