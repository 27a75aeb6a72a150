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
        // One win per badge still to win, up to eight; each call consumes badgeAvailable[0].
        for (int i = enemy.badgePlayerObtain.Count; i < 8; i++)
        {
            enemy.WinChampionfight();
        }
    }
}
