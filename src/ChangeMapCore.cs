/*
 * Switches the game to the area this object stands for. Route sets the area title, picks a
 * background sprite from the object's tag, gives this object's wild list to EnemyCore and spawns a
 * wild enemy from it, opens the player's pokemon panel and ends any champion fight.
 * PokemonChampion only sets EnemyCore's champion team, which InstancePokemonEnemyChampion reads
 * later.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ChangeMapCore : MonoBehaviour
{
    public EnemyCore enemyScript;
    public PlayerCore playerScript;

    public GameObject routeNameText;
    public List<Sprite> RoutePanelBack;

    public GameObject RoutePanelBackObject;

    public PokemonScriptableObjectEnemy[] pokemonRoute;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Route()
    {
        // The area title is this GameObject's own name.
        routeNameText.GetComponent<TMP_Text>().text = gameObject.name;
        ChooseRoutePanelBack();

        // Array assignment shares the same assets, so EnemyCore's hp resets act on this area's
        // ScriptableObjects.
        enemyScript.pokemonInstanceObject = pokemonRoute;
        enemyScript.InstancePokemonEnemy();

        playerScript.GetComponent<GestionUIPanel>().OpenPanelPokemon();
        // EndChampionFight calls InstancePokemonEnemy itself, so the enemy shown is drawn once
        // more from pokemonRoute.
        enemyScript.EndChampionFight();
    }

    public void PokemonChampion()
    {
        enemyScript.pokemonInstanceObjectChampion = pokemonRoute;
    }

    // Choix du panel de fond du panel pokemon
    public void ChooseRoutePanelBack()
    {
        // Any other tag leaves the sprite unchanged; a Centrale tag reads index 4, so the list
        // needs five sprites in this order.
        if(this.gameObject.tag == "Route")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[0];
        }
        if (this.gameObject.tag == "Chenal")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[1];
        }
        if (this.gameObject.tag == "Foret")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[2];
        }
        if (this.gameObject.tag == "Grotte")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[3];
        }
        if (this.gameObject.tag == "Centrale")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[4];
        }
    }
}
