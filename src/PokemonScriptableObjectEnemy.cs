/*
 * Asset data for a wild or champion pokemon; hp is the live value that EnemyCore refills from
 * maxHp before each fight.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/PokemonScriptableObjectEnemy", order = 1)]
public class PokemonScriptableObjectEnemy : ScriptableObject
{
    public int id;
    public int lvl;
    public int maxHp;
    [HideInInspector] public int hp;
    public int coinGiven;
    public string namePoke;

    public Sprite sprite;

    public int xpGiven;

    public string type1;
    public string type2;
}
