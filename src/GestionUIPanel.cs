/*
 * Switches between the game's tab panels by raising the chosen panel's parent to the top of its
 * sibling order and tinting the matching tab icon white while the other icons turn grey. The
 * panels stay in the hierarchy; only sibling order decides which one is drawn in front. The map
 * panel and the champions-fight panel are the only ones that are also switched on and off. Each
 * Open method sets all four icon colours itself, so the tabs can be opened in any order.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class GestionUIPanel : MonoBehaviour
{
    public GameObject panelPokemon;
    public GameObject panelStorage;
    public GameObject panelShop;
    public GameObject panelMap;
    public GameObject panelPokedollars;

    public GameObject iconePokemon;
    public GameObject iconeStorage;
    public GameObject iconeShop;
    public GameObject iconeMap;

    public GameObject panelChampionsFight;

    // Start is called before the first frame update
    void Start()
    {
        panelChampionsFight.SetActive(false);
        panelMap.SetActive(false);
        iconeStorage.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeShop.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeMap.GetComponent<Image>().color = new Color32(100, 100, 100, 255);

        // Raising the Pokémon panel's parent before the money panel keeps the money display drawn
        // above whichever panel comes to the front.
        panelPokemon.transform.parent.SetAsLastSibling();
        panelPokedollars.transform.SetAsLastSibling();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void OpenPanelPokemon()
    {
        iconePokemon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        iconeStorage.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeShop.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeMap.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        panelPokemon.transform.parent.SetAsLastSibling();
        panelPokedollars.transform.SetAsLastSibling();

        panelMap.SetActive(false);
    }

    /// <summary>
    /// Same pattern as OpenPanelPokemon, with the storage icon lit and the storage panel's parent
    /// raised.
    /// </summary>
    public void OpenPanelStorage()
    {
        iconePokemon.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeStorage.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        iconeShop.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeMap.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        panelStorage.transform.parent.SetAsLastSibling();
        panelPokedollars.transform.SetAsLastSibling();

        panelMap.SetActive(false);
    }

    /// <summary>
    /// Same pattern as OpenPanelPokemon, with the shop icon lit and the shop panel's parent raised.
    /// </summary>
    public void OpenPanelShop()
    {
        iconePokemon.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeStorage.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeShop.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        iconeMap.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        panelShop.transform.parent.SetAsLastSibling();
        panelPokedollars.transform.SetAsLastSibling();

        panelMap.SetActive(false);
    }

    /// <summary>
    /// Unlike the other tabs, the money panel is not raised again here, so the map's parent may be
    /// drawn over it.
    /// </summary>
    public void OpenPanelMap()
    {
        iconePokemon.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeStorage.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeShop.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        iconeMap.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        panelMap.transform.parent.SetAsLastSibling();

        // The map is the only tab panel that is also activated; every other Open method
        // deactivates it.
        panelMap.SetActive(true);
    }

    /// <summary>
    /// Shows the champions-fight panel and then switches to the Pokémon tab, so the team view comes
    /// to the front in the same call.
    /// </summary>
    public void OpenPanelChampionsFight()
    {
        panelChampionsFight.SetActive(true);
        OpenPanelPokemon();
    }
}
