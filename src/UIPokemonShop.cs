/*
 * Fills one shop entry from its PokemonScriptableObjectShop and wires its buy button to the
 * scene's Player object.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UIPokemonShop : MonoBehaviour
{
    public PokemonScriptableObjectShop statPokemonShop;
    public GameObject pokemonObject;
    public GameObject storageObject;
    // Start is called before the first frame update
    void Start()
    {
        // Depends on child order: 0 is the name text, 1 the cost text, 2 the sprite image and 3
        // the buy button.
        transform.GetChild(0).GetComponent<TMP_Text>().text = statPokemonShop.namePoke;
        transform.GetChild(1).GetComponent<TMP_Text>().text = statPokemonShop.cost.ToString()+" Poke";
        transform.GetChild(2).GetComponent<Image>().sprite = statPokemonShop.sprite;
        transform.GetChild(3).GetComponent<Button>().onClick.AddListener(() => {
            // One click buys the team prefab and the storage prefab, then rebuilds the shop;
            // Player is looked up by name on each click.
            GameObject.Find("Player").GetComponent<PlayerCore>().BuyPokemon(pokemonObject);
            GameObject.Find("Player").GetComponent<PlayerCore>().BuyPokemonStorage(storageObject);
            GameObject.Find("Player").GetComponent<PlayerCore>().InstantiateShop2();
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
