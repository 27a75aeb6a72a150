/*
 * Shows a pop-up panel that closes on request or by itself one second after being opened; its
 * message text is set separately.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class PopUpInfo : MonoBehaviour
{
    public GameObject popUpPanel;
    public string textPopUp;

    private void Start()
    {
        popUpPanel.SetActive(false);
    }


    public void FermerPopUp()
    {
        popUpPanel.SetActive(false);
    }

    public void OuvrirPopUp()
    {
        popUpPanel.SetActive(true);
        // Each call restarts the one-second timer, so an older one cannot close a later pop-up.
        StopAllCoroutines();
        StartCoroutine(fermetureAuto());
    }

    public void RemplirTextePupUp(string text)
    {
        // The message lives in the first child of the panel's second child.
        popUpPanel.transform.GetChild(1).transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = text;
    }

    /// <summary>
    /// Runs as a coroutine started by OuvrirPopUp, and hides the panel after one second.
    /// </summary>
    public IEnumerator fermetureAuto()
    {
        yield return new WaitForSeconds(1);

        popUpPanel.SetActive(false);
    }



}
