using UnityEngine;

public class Cheat : MonoBehaviour
{
    public GameObject cheatPanel;
    public PlayerCore player;
    public EnemyCore enemy;

    // Start is called before the first frame update
    void Start()
    {
        cheatPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenCheatPanel()
    {
        cheatPanel.SetActive(true);
    }

    public void CloseCheatPanel()
    {
        cheatPanel.SetActive(false);
    }

    public void CoinCheat()
    {
        player.coin += 10000;
    }

    /// <summary>
    /// Huge xp so one LevelUpPlayerPokemon call pushes the selected creature up.
    /// </summary>
    public void LvlSelectedPokeCheat()
    {
        player.currentPlayerPokemonStats.xp = 50000000;

        player.LevelUpPlayerPokemon();
    }

    public void ObtainAllBadgeCheat()
    {
        // Eight wins grant eight badges; each call consumes badgeAvailable[0], so extra calls
        // after the list empties would fail.
        for (int i = 0; i < 8; i++)
        {
            enemy.WinChampionfight();
        }
    }
}
