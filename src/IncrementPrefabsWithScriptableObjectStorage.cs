/*
 * Fills a stored-pokemon entry at Start with name, sprite, level, xp bar and type icons from its
 * asset, found by child index. Child 4's button passes pokemonPrefabs to AddPokemon on the object
 * named Player. The type icons sit under child 5 here.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class IncrementPrefabsWithScriptableObjectStorage : MonoBehaviour
{
    public PokemonScriptableObjectPlayer pokemon;
    /// <summary>
    /// Party-slot prefab handed to AddPokemon when this entry is picked.
    /// </summary>
    public GameObject pokemonPrefabs;

    void Start()
    {
        gameObject.transform.GetChild(0).GetComponent<TMP_Text>().text = pokemon.namePoke;
        gameObject.transform.GetChild(1).GetComponent<Image>().sprite = pokemon.sprite;
        gameObject.transform.GetChild(2).GetComponent<TMP_Text>().text = "Lvl." + pokemon.lvl.ToString();
        gameObject.transform.GetChild(3).GetComponent<Slider>().maxValue = pokemon.maxXp;
        gameObject.transform.GetChild(3).GetComponent<Slider>().value = pokemon.xp;
        gameObject.transform.GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
        {
            GameObject.Find("Player").GetComponent<PlayerCore>().AddPokemon(pokemonPrefabs);
        });
        gameObject.transform.GetChild(5).gameObject.transform.GetChild(0).GetComponent<Image>().sprite = GameObject.Find("TableType").GetComponent<TableType>().SpriteForType(pokemon.type1);
        gameObject.transform.GetChild(5).gameObject.transform.GetChild(1).GetComponent<Image>().sprite = GameObject.Find("TableType").GetComponent<TableType>().SpriteForType(pokemon.type2);
    }

    void Update()
    {

    }
}
