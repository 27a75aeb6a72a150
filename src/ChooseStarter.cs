/*
 * Handles the starter choice screen. Each button marks its prefab's pokemon asset as the starter,
 * stores the prefab in the static PlayerCore.starter so it survives the scene load, stops the
 * music and loads the Game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChooseStarter : MonoBehaviour
{
    public GameObject bulbizarrePrefabs;
    public GameObject salamechePrefabs;
    public GameObject carapucePrefabs;

    public AudioSource objetMusic;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Starter1()
    {
        // The flag is set on the ScriptableObject asset itself, so every reference to that asset
        // sees it.
        bulbizarrePrefabs.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.isStarter = true;
        PlayerCore.starter = bulbizarrePrefabs;

        objetMusic.Stop();
        SceneManager.LoadScene("Game");
    }

    public void Starter2()
    {
        salamechePrefabs.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.isStarter = true;
        PlayerCore.starter = salamechePrefabs;

        objetMusic.Stop();
        SceneManager.LoadScene("Game");
    }

    public void Starter3()
    {
        carapucePrefabs.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.isStarter = true;
        PlayerCore.starter = carapucePrefabs;

        objetMusic.Stop();
        SceneManager.LoadScene("Game");
    }
}
