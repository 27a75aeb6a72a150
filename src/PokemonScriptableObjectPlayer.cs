/*
 * Asset data for a player pokemon; ClickScript scales damage by type, and ChooseStarter sets
 * isStarter.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data2", menuName = "ScriptableObjects/PokemonScriptableObjectPlayer", order = 2)]
public class PokemonScriptableObjectPlayer : ScriptableObject
{
    public int id;
    public int lvl;
    public int damage;
    public string namePoke;
    public Sprite sprite;
    public int xp;
    public int maxXp;
    public bool isStarter;

    public string type1;
    public string type2;
}
