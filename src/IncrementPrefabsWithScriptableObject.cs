/*
 * Fills a party slot in the UI at Start from its pokemon asset: name, sprite, level, xp bar and
 * two type icons. Each part is found by child index 0 to 6, so the prefab hierarchy must keep that
 * order. Type sprites come from the TableType object found by name in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class IncrementPrefabsWithScriptableObject : MonoBehaviour
{

    public PokemonScriptableObjectPlayer pokemon;
    public GameObject storagePrefabs;

    void Start()
    {
        gameObject.transform.GetChild(0).GetComponent<TMP_Text>().text = pokemon.namePoke;
        gameObject.transform.GetChild(1).GetComponent<Image>().sprite = pokemon.sprite;
        gameObject.transform.GetChild(2).GetComponent<TMP_Text>().text = "Lvl." + pokemon.lvl.ToString();
        gameObject.transform.GetChild(3).GetComponent<Slider>().maxValue = pokemon.maxXp;
        gameObject.transform.GetChild(3).GetComponent<Slider>().value = pokemon.xp;
        // Looks up the object named Player on each click.
        gameObject.transform.GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
        {
            GameObject.Find("Player").GetComponent<PlayerCore>().SelectCurrentPokemon();
        });
        // Calls SelectCurrentPokemon first, then passes this slot's storage prefab to
        // StoragePokemon.
        gameObject.transform.GetChild(5).GetComponent<Button>().onClick.AddListener(() =>
        {
            GameObject.Find("Player").GetComponent<PlayerCore>().SelectCurrentPokemon();
            GameObject.Find("Player").GetComponent<PlayerCore>().StoragePokemon(storagePrefabs);
        });
        gameObject.transform.GetChild(6).gameObject.transform.GetChild(0).GetComponent<Image>().sprite = GameObject.Find("TableType").GetComponent<TableType>().SpriteForType(pokemon.type1);
        gameObject.transform.GetChild(6).gameObject.transform.GetChild(1).GetComponent<Image>().sprite = GameObject.Find("TableType").GetComponent<TableType>().SpriteForType(pokemon.type2);
    }

    void Update()
    {

    }
}
