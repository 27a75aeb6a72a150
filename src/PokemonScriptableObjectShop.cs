/*
 * Asset data for a shop entry: name, sprite, price and two type names.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data3", menuName = "ScriptableObjects/PokemonScriptableObjectShop", order = 3)]
public class PokemonScriptableObjectShop : ScriptableObject
{
    public string namePoke;

    public Sprite sprite;

    public int cost;

    public string type1;
    public string type2;
}
