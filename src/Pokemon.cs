/*
 * Serializable record of one Pokémon's level, health, rewards, name, sprite and two type strings,
 * with flags marking enemy, player or storage use.
 */
using UnityEngine;

[System.Serializable]
public class Pokemon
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
    public bool estEnemy;
    public bool estPlayer;
    public bool estStorage;


}
