/*
 * Runs the opponent side of the game: a random wild pokemon from the current area list, and timed
 * champion fights against a fixed team. Update redraws hp and the timer each frame and ends a
 * champion fight as a defeat when the 20-second timer runs out. ClickScript lowers hp on the
 * shared assets and calls OnDeathPokemon or OnDeathPokemonChampion. Beating the last champion
 * pokemon calls WinChampionfight, which moves the next badge to the player's list, unlocks routes
 * and ends the fight. Every end path goes through EndChampionFight, which resets fight state and
 * spawns a new wild pokemon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class EnemyCore : MonoBehaviour
{

    public PokemonScriptableObjectEnemy pokemonObject;

    public GameObject enemyPrefab;

    public Slider pokemonHpSliderBar;

    // Pokemon sauvage
    public PokemonScriptableObjectEnemy[] pokemonInstanceObject;

    public ClickScript scriptClick;
    public TableType scriptTableType;

    public GameObject objectForPokemonType;
    public GameObject objectForPokemonTypeChampion;

    /// <summary>
    /// Index of the wild pokemon drawn by InstancePokemonEnemy.
    /// </summary>
    int aleaPokemonInstanceObject;

    // Champions

    [HideInInspector] public PokemonScriptableObjectEnemy pokemonChampionObject;

    public GameObject championPanel;

    public PokemonScriptableObjectEnemy[] pokemonInstanceObjectChampion;

    public bool isInChampionsFight;
    public float fightTimer;
    public Slider timerChampionSliderBar;
    public Slider pokemonHpChampionSliderBar;

    /// <summary>
    /// Position in pokemonInstanceObjectChampion of the champion pokemon now fighting;
    /// EndChampionFight sets it back to 0.
    /// </summary>
    public int indexPokemonChampionUse;

    public GameObject[] numberOfPokemonChampion;

    /// <summary>
    /// badgeAvailable[0] is the next badge to win; WinChampionfight moves it to the front of
    /// badgePlayerObtain, so badgePlayerObtain[0] is the latest badge.
    /// </summary>
    public List<GameObject> badgeAvailable;
    public List<GameObject> badgePlayerObtain;
    /// <summary>
    /// champions[0] is the portrait of the next champion and is removed with each badge won.
    /// </summary>
    public List<Sprite> champions;

    /// <summary>
    /// Routes not yet unlocked, in unlock order; ActivationRoute enables and removes them from the
    /// front.
    /// </summary>
    public List<GameObject> routeActivate;

    public WinBadgesOrLigues winScript;

    // Start is called before the first frame update
    void Start()
    {
        fightTimer = 20f;
        timerChampionSliderBar.maxValue = fightTimer;

        // The loop stops at Count - 1, so the last entry keeps its scene state.
        for (int i = 0; i < routeActivate.Count - 1; i++)
        {
            routeActivate[i].SetActive(false);
        }

        InstancePokemonEnemy();
    }

    // Update is called once per frame
    void Update()
    {
        enemyPrefab.transform.GetChild(5).gameObject.GetComponent<TMP_Text>().text = pokemonObject.hp.ToString();
        pokemonHpSliderBar.value = pokemonObject.hp;

        // Shows the timer to two decimals: 12.3456 becomes 1234.56, rounds to 1235, then 12.35.
        championPanel.transform.GetChild(1).gameObject.GetComponent<TMP_Text>().text = (Mathf.Round(fightTimer * 100f) / 100f).ToString();
        timerChampionSliderBar.value = fightTimer;

        if (isInChampionsFight == true)
        {
            // Counts down only during a champion fight; at 0 or below the fight ends as a defeat.
            fightTimer -= Time.deltaTime;

            championPanel.transform.GetChild(5).gameObject.GetComponent<TMP_Text>().text = pokemonChampionObject.hp.ToString();

            pokemonHpChampionSliderBar.value = pokemonChampionObject.hp;

            if (fightTimer <= 0)
            {
                DefeatChampionFight();
            }
        }
    }

    public void OnDeathPokemon()
    {
        InstancePokemonEnemy();
    }

    // Instancie un pokemon sauvage
    public void InstancePokemonEnemy()
    {

        // hp lives on the shared assets, and an earlier fight may have lowered it, so the whole
        // list is refilled before a draw.
        for (int i = 0; i < pokemonInstanceObject.Length; i++)
        {
            pokemonInstanceObject[i].hp = pokemonInstanceObject[i].maxHp;
        }

        // The int upper bound is exclusive: a list of 4 gives 0 to 3.
        aleaPokemonInstanceObject = UnityEngine.Random.Range(0, pokemonInstanceObject.Length);

        pokemonObject = pokemonInstanceObject[aleaPokemonInstanceObject];

        // Child indexes of enemyPrefab are fixed: 2 name and level, 3 sprite, 5 hp text.
        enemyPrefab.transform.GetChild(2).gameObject.GetComponent<TMP_Text>().text = pokemonObject.namePoke + " lvl." + pokemonObject.lvl.ToString();
        enemyPrefab.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = pokemonObject.sprite;
        enemyPrefab.transform.GetChild(5).gameObject.GetComponent<TMP_Text>().text = pokemonObject.hp.ToString();

        pokemonHpSliderBar.maxValue = pokemonObject.maxHp;
        pokemonHpSliderBar.value = pokemonObject.maxHp;

        objectForPokemonType.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = scriptTableType.SpriteForType(pokemonObject.type1);
        objectForPokemonType.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = scriptTableType.SpriteForType(pokemonObject.type2);

        scriptClick.damageTypeText.text = "";
    }

    /// <summary>
    /// Starts a champion fight. It shows champions[0], refills every team member's hp and sets
    /// isInChampionsFight so Update runs the timer. It whitens the markers and shows the pokemon at
    /// indexPokemonChampionUse.
    /// </summary>
    public void InstancePokemonEnemyChampion()
    {
        championPanel.transform.GetChild(6).gameObject.GetComponent<Image>().sprite = champions[0];

        for (int i = 0; i < pokemonInstanceObjectChampion.Length; i++)
        {
            pokemonInstanceObjectChampion[i].hp = pokemonInstanceObjectChampion[i].maxHp;
        }

        isInChampionsFight = true;

        PokemonChampion();

        pokemonChampionObject = pokemonInstanceObjectChampion[indexPokemonChampionUse];

        championPanel.transform.GetChild(3).gameObject.GetComponent<TMP_Text>().text = pokemonChampionObject.namePoke + " lvl." + pokemonChampionObject.lvl.ToString();
        championPanel.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = pokemonChampionObject.sprite;
        championPanel.transform.GetChild(5).gameObject.GetComponent<TMP_Text>().text = pokemonChampionObject.hp.ToString();

        pokemonHpChampionSliderBar.maxValue = pokemonChampionObject.maxHp;
        pokemonHpChampionSliderBar.value = pokemonChampionObject.maxHp;

        objectForPokemonTypeChampion.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = scriptTableType.SpriteForType(pokemonChampionObject.type1);
        objectForPokemonTypeChampion.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = scriptTableType.SpriteForType(pokemonChampionObject.type2);

        scriptClick.damageTypeTextChampion.text = "";
    }

    public void OnDeathPokemonChampion()
    {
        // Greys the marker of the pokemon just defeated.
        numberOfPokemonChampion[indexPokemonChampionUse].GetComponent<Image>().color = new Color32(125, 125, 125, 255);

        // With a team of 3 the index goes 0, 1, 2, and a knockout at 2 calls WinChampionfight,
        // which resets the index to 0 and hides the panel.
        if (indexPokemonChampionUse < pokemonInstanceObjectChampion.Length - 1)
        {
            indexPokemonChampionUse++;
        }
        else
        {
            WinChampionfight();
        }

        // Refills the defeated pokemon before switching, so after a win the panel is redrawn with
        // the first pokemon.
        pokemonChampionObject.hp = pokemonChampionObject.maxHp;
        pokemonChampionObject = pokemonInstanceObjectChampion[indexPokemonChampionUse];

        championPanel.transform.GetChild(3).gameObject.GetComponent<TMP_Text>().text = pokemonChampionObject.namePoke + " lvl." + pokemonChampionObject.lvl.ToString();
        championPanel.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = pokemonChampionObject.sprite;
        championPanel.transform.GetChild(5).gameObject.GetComponent<TMP_Text>().text = pokemonChampionObject.hp.ToString();

        pokemonHpChampionSliderBar.maxValue = pokemonChampionObject.maxHp;
        pokemonHpChampionSliderBar.value = pokemonChampionObject.maxHp;

        scriptClick.damageTypeTextChampion.text = "";
    }

    /// <summary>
    /// A timeout ends the fight without a badge.
    /// </summary>
    public void DefeatChampionFight()
    {
        EndChampionFight();
    }

    /// <summary>
    /// Needs non-empty badgeAvailable and champions. load set to true skips only
    /// winScript.startCorou; all other steps still run.
    /// </summary>
    public void WinChampionfight(bool load = false)
    {
        badgePlayerObtain.Insert(0, badgeAvailable[0]);
        badgeAvailable.Remove(badgeAvailable[0]);
        champions.Remove(champions[0]);

        badgePlayerObtain[0].GetComponent<Image>().color = new Color32(255, 255, 255, 255);

        // After the last badge the list is empty, so the next-badge styling is skipped.
        if (badgeAvailable.Count != 0)
        {
            badgeAvailable[0].GetComponent<Image>().color = new Color32(125, 125, 125, 255);
        }

        badgePlayerObtain[0].GetComponent<Button>().enabled = false;

        if (badgeAvailable.Count != 0)
        {
            badgeAvailable[0].GetComponent<Button>().enabled = true;
        }

        ActivationRoute();

        winScript.RemplirVarWin(badgePlayerObtain[0].GetComponent<Image>().sprite, badgePlayerObtain[0].name);
        if (load == false)
        {
            winScript.startCorou();
        }

        EndChampionFight();
    }

    /// <summary>
    /// Shared by defeat, win and ChangeMapCore.Route: hides the panel, stops and resets the timer
    /// to 20, resets the team index and spawns a new wild pokemon.
    /// </summary>
    public void EndChampionFight()
    {
        championPanel.SetActive(false);
        isInChampionsFight = false;
        fightTimer = 20f;

        indexPokemonChampionUse = 0;

        InstancePokemonEnemy();
    }

    // Couleur numero pokemon
    public void PokemonChampion()
    {
        // numberOfPokemonChampion needs at least as many markers as the team has pokemon.
        for (int i = 0; i < pokemonInstanceObjectChampion.Length; i++)
        {
            numberOfPokemonChampion[i].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }

    /// <summary>
    /// Unlocks routes by the badge count now held: counts 1 to 8 unlock 3, 9, 3, 3, 4, 3, 1 and 3
    /// routes. Each pass enables routeActivate[0] and removes it, so the next route moves to index
    /// 0.
    /// </summary>
    public void ActivationRoute()
    {
        if (badgePlayerObtain.Count == 1)
        {
            for (int i = 0; i <= 2; i++)
            {
                routeActivate[0].SetActive(true);
                routeActivate.Remove(routeActivate[0]);
            }
        }
        if (badgePlayerObtain.Count == 2)
        {
            for (int i = 0; i <= 8; i++)
            {
                routeActivate[0].SetActive(true);
                routeActivate.Remove(routeActivate[0]);
            }
        }
        if (badgePlayerObtain.Count == 3)
        {
            for (int i = 0; i <= 2; i++)
            {
                routeActivate[0].SetActive(true);
                routeActivate.Remove(routeActivate[0]);
            }
        }
        if (badgePlayerObtain.Count == 4)
        {
            for (int i = 0; i <= 2; i++)
            {
                routeActivate[0].SetActive(true);
                routeActivate.Remove(routeActivate[0]);
            }
        }
        if (badgePlayerObtain.Count == 5)
        {
            for (int i = 0; i <= 3; i++)
            {
                routeActivate[0].SetActive(true);
                routeActivate.Remove(routeActivate[0]);
            }
        }
        if (badgePlayerObtain.Count == 6)
        {
            for (int i = 0; i <= 2; i++)
            {
                routeActivate[0].SetActive(true);
                routeActivate.Remove(routeActivate[0]);
            }
        }
        if (badgePlayerObtain.Count == 7)
        {
            routeActivate[0].SetActive(true);
            routeActivate.Remove(routeActivate[0]);
        }
        if (badgePlayerObtain.Count == 8)
        {
            for (int i = 0; i <= 2; i++)
            {
                routeActivate[0].SetActive(true);
                routeActivate.Remove(routeActivate[0]);
            }
        }
    }
}
