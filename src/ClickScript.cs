/*
 * Turns clicks or taps on the game world into attacks. Each frame Update looks for a mouse release
 * on desktop or a touch start on handheld devices. The input must not be over UI and a player
 * pokemon must be selected. It then calls AppliquerDamage for the wild enemy or the champion
 * pokemon, depending on EnemyCore.isInChampionsFight. AppliquerDamage asks TableType for an
 * effectiveness label, scales the player's damage and shows a message. On a knockout it notifies
 * PlayerCore and EnemyCore. Escape quits the application.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class ClickScript : MonoBehaviour
{
    public EnemyCore enemy;
    public PlayerCore player;
    public TableType tableType;
    public TextMeshProUGUI damageTypeText;
    public TextMeshProUGUI damageTypeTextChampion;

    void Start()
    {
        // Logs the device type that decides which input branch Update takes.
        print(SystemInfo.deviceType);
        // Only the wild-fight message is cleared here; EnemyCore clears the champion text when it
        // sets up a champion pokemon.
        damageTypeText.text = "";
    }

    void Update()
    {
        // GetKeyUp fires once per release, so holding the button gives one attack; the pointer
        // check keeps clicks on buttons from also attacking.
        if ((SystemInfo.deviceType == DeviceType.Desktop) && Input.GetKeyUp(KeyCode.Mouse0) && !EventSystem.current.IsPointerOverGameObject() && player.currentPlayerPokemon != null)
        {
            if (enemy.isInChampionsFight == false)
            {
                AppliquerDamage(false);
            }
            else if (enemy.isInChampionsFight == true)
            {
                AppliquerDamage(true);
            }
        }
        else if ((SystemInfo.deviceType == DeviceType.Handheld) && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began && !EventSystem.current.IsPointerOverGameObject(Input.touches[0].fingerId) && player.currentPlayerPokemon != null)
        {
            // Only the first touch is read, in its Began phase, so one tap gives one attack.
            if (enemy.isInChampionsFight == false)
            {
                print("ok android");
                AppliquerDamage(false);
            }
            else if (enemy.isInChampionsFight == true)
            {
                AppliquerDamage(true);
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// estChampion picks the target: false hits enemy.pokemonObject and writes damageTypeText, true
    /// hits enemy.pokemonChampionObject and writes damageTypeTextChampion. The label is recomputed
    /// for each test, and a label other than the four checked changes neither hp nor text.
    /// </summary>
    public void AppliquerDamage(bool estChampion)
    {
        if (estChampion == false)
        {
            if (TableType.ResultatTableType(player.currentPlayerPokemonStats.type1, player.currentPlayerPokemonStats.type2, enemy.pokemonObject.type1, enemy.pokemonObject.type2) == "aucun")
            {
                damageTypeText.text = "Aucun effet";
                // Multiplying by 0 leaves hp as it was.
                enemy.pokemonObject.hp = enemy.pokemonObject.hp - 0 * player.currentPlayerPokemonStats.damage;
            }
            else if (TableType.ResultatTableType(player.currentPlayerPokemonStats.type1, player.currentPlayerPokemonStats.type2, enemy.pokemonObject.type1, enemy.pokemonObject.type2) == "normal")
            {
                damageTypeText.text = "";
                enemy.pokemonObject.hp -= player.currentPlayerPokemonStats.damage;
            }
            else if (TableType.ResultatTableType(player.currentPlayerPokemonStats.type1, player.currentPlayerPokemonStats.type2, enemy.pokemonObject.type1, enemy.pokemonObject.type2) == "faible")
            {
                damageTypeText.text = "Ce n'est pas très efficace";
                // Integer division: damage 7 removes 3. Damage 1 gives 1 / 2 = 0, so the full 1 is
                // taken here and then 0 more, and a weak hit still removes 1 hp.
                if (player.currentPlayerPokemonStats.damage / 2 == 0)
                {
                    enemy.pokemonObject.hp -= player.currentPlayerPokemonStats.damage;
                }
                enemy.pokemonObject.hp -= player.currentPlayerPokemonStats.damage / 2;
            }
            else if (TableType.ResultatTableType(player.currentPlayerPokemonStats.type1, player.currentPlayerPokemonStats.type2, enemy.pokemonObject.type1, enemy.pokemonObject.type2) == "fort")
            {
                damageTypeText.text = "C'est super efficace";
                // A strong hit with damage 7 removes 14.
                enemy.pokemonObject.hp -= player.currentPlayerPokemonStats.damage * 2;
            }

            // hp can drop below zero. The player side is notified first, while enemy.pokemonObject
            // still holds the defeated pokemon, because EnemyCore.OnDeathPokemon replaces it.
            if (enemy.pokemonObject.hp <= 0)
            {

                player.OnDeathPokemon();
                enemy.OnDeathPokemon();
            }
        }
        else
        {
            // Logs the effectiveness label for the champion matchup.
            print(TableType.ResultatTableType(player.currentPlayerPokemonStats.type1, player.currentPlayerPokemonStats.type2, enemy.pokemonChampionObject.type1, enemy.pokemonChampionObject.type2));

            if (TableType.ResultatTableType(player.currentPlayerPokemonStats.type1, player.currentPlayerPokemonStats.type2, enemy.pokemonChampionObject.type1, enemy.pokemonChampionObject.type2) == "aucun")
            {
                damageTypeTextChampion.text = "Aucun effet";
                enemy.pokemonChampionObject.hp = enemy.pokemonChampionObject.hp - 0 * player.currentPlayerPokemonStats.damage;
            }
            else if (TableType.ResultatTableType(player.currentPlayerPokemonStats.type1, player.currentPlayerPokemonStats.type2, enemy.pokemonChampionObject.type1, enemy.pokemonChampionObject.type2) == "normal")
            {
                damageTypeTextChampion.text = "";
                enemy.pokemonChampionObject.hp -= player.currentPlayerPokemonStats.damage;
            }
            else if (TableType.ResultatTableType(player.currentPlayerPokemonStats.type1, player.currentPlayerPokemonStats.type2, enemy.pokemonChampionObject.type1, enemy.pokemonChampionObject.type2) == "faible")
            {
                damageTypeTextChampion.text = "Ce n'est pas très efficace";
                if (player.currentPlayerPokemonStats.damage / 2 == 0)
                {
                    enemy.pokemonChampionObject.hp -= player.currentPlayerPokemonStats.damage;
                }
                enemy.pokemonChampionObject.hp -= player.currentPlayerPokemonStats.damage / 2;
            }
            else if (TableType.ResultatTableType(player.currentPlayerPokemonStats.type1, player.currentPlayerPokemonStats.type2, enemy.pokemonChampionObject.type1, enemy.pokemonChampionObject.type2) == "fort")
            {
                damageTypeTextChampion.text = "C'est super efficace";
                enemy.pokemonChampionObject.hp -= player.currentPlayerPokemonStats.damage * 2;
            }

            if (enemy.pokemonChampionObject.hp <= 0)
            {
                player.OnDeathPokemon();
                // Greys this pokemon's marker and moves to the next champion pokemon, or wins the
                // fight after the last one.
                enemy.OnDeathPokemonChampion();
            }
        }
    }
}
