/*
 * Drives the main menu: on start it shows Continue only when a save file exists in the persistent
 * data folder, and the buttons then load a scene, delete the save or quit. Continue hands the load
 * request to the game scene through the static SaveData3.onContinue flag.
 */
using System.Collections;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInterraction : MonoBehaviour
{
    [SerializeField]
    public GameObject boutonContinuer;
    [SerializeField]
    public GameObject boutonNewGame;
    [SerializeField]
    public TextMeshProUGUI message;

    // Start is called before the first frame update
    void Start()
    {
        // This is the same file that SaveData3 writes, so the Continue button follows whether a
        // save exists.
        string savePath = Path.Combine(Application.persistentDataPath, "SaveData.json");
        message.text = "";
        if (File.Exists(savePath))
        {
            boutonContinuer.SetActive(true);
            boutonNewGame.SetActive(true);
        }
        else
        {
            boutonContinuer.SetActive(false);
            boutonNewGame.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Continue()
    {
        // Set before the scene load so SaveData3.Start in the Game scene sees it and reads the
        // save.
        SaveData3.onContinue = true;
        SceneManager.LoadScene("Game");
    }

    public void NewGame()
    {
        SceneManager.LoadScene("StarterScene");
    }

    public void EffacerDonnees()
    {
        string savePath = Path.Combine(Application.persistentDataPath, "SaveData.json");
        if (File.Exists(savePath))
        {
            File.Delete(savePath);
            boutonContinuer.SetActive(false);
            message.text = "Les données ont été effacés";

        }else
        {
            message.text = "Aucunes données n'a été trouvée";
        }
        // Started by name, so the string must match the coroutine method; it blanks the message
        // two seconds later.
        StartCoroutine("RoutineAffichageMessage");
    }

    public void Quitter()
    {
        Application.Quit();
    }

    public IEnumerator RoutineAffichageMessage()
    {
        yield return new WaitForSeconds(2);
        message.text = "";
    }
}
