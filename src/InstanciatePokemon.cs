/*
 * Creates Pokémon cards from prefabs and lays them out on the team, shop and storage panels, each
 * found by tag. For every panel it keeps a running position, and for the shop and storage also a
 * per-row counter, so repeated calls place cards side by side and wrap onto new rows. Callers that
 * clear a panel reset these counters themselves before rebuilding it. Each new card has "(Clone)"
 * stripped from its name, so it can later be found by its prefab's name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InstanciatePokemon : MonoBehaviour

{

    public int posPokeInstantiate;
    public GameObject poke;

    public int posXShopInstantiate;
    public int posYShopInstantiate;
    public int compteurShop;
    public GameObject shop;

    public int posXStorageInstantiate;
    public int posYStorageInstantiate;
    public int compteurStorage;
    public GameObject storage;

    // Start is called before the first frame update
    void Start()
    {
        posPokeInstantiate = 0;
        posXShopInstantiate = 0;
        posYShopInstantiate = 0;
        compteurShop = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void InstantiatePokemon(GameObject prefabPoke)
    {
        // Positions are local, because SetParent is called with worldPositionStays false. The team
        // is one row with no wrapping: cards sit at x = 50, 300, 550 and so on, all at y = -100.
        poke = Instantiate(prefabPoke, new Vector3(posPokeInstantiate + 50, -100f, 0f), Quaternion.identity);
        poke.transform.SetParent(GameObject.FindGameObjectWithTag("Pokemon").transform, false);
        poke.name=poke.name.Replace("(Clone)", "");
        posPokeInstantiate += 250;
    }

    public void InstantiateShop(GameObject prefabPoke)
    {
        
        // Seven cards per shop row. The first card sits at (25, -25) and the seventh at (1525,
        // -25); the eighth resets the counter and starts the next row at (25, -325).
        if(compteurShop == 7)
        {
            posYShopInstantiate -= 300;
            posXShopInstantiate = 0;
            compteurShop = 0;
        }
        shop = Instantiate(prefabPoke, new Vector3(posXShopInstantiate + 25, posYShopInstantiate - 25, 0f), Quaternion.identity);
        shop.transform.SetParent(GameObject.FindGameObjectWithTag("Shop").transform, false);
        shop.name = shop.name.Replace("(Clone)", "");
        posXShopInstantiate += 250;
        compteurShop++;
        
    }

    public void InstantiateStorage(GameObject prefabPoke)
    {
        // Six cards per storage row, each row 400 lower. The first card sits at (50, -100) and the
        // sixth at (1300, -100); the seventh starts the next row at (50, -500).
        if (compteurStorage == 6)
        {
            posYStorageInstantiate -= 400;
            posXStorageInstantiate = 0;
            compteurStorage = 0;
        }
        storage = Instantiate(prefabPoke, new Vector3(posXStorageInstantiate + 50, posYStorageInstantiate - 100, 0f), Quaternion.identity);
        storage.transform.SetParent(GameObject.FindGameObjectWithTag("Storage").transform, false);
        storage.name = storage.name.Replace("(Clone)", "");
        posXStorageInstantiate += 250;
        compteurStorage++;
    }
}
