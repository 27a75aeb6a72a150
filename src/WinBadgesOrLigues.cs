/*
 * Shows a win panel with a badge sprite for 1.5 seconds; RemplirVarWin sets the sprite and
 * startCorou runs the display.
 */
using System.Collections;
using UnityEngine;

public class WinBadgesOrLigues : MonoBehaviour
{
    public bool winBadge;
    public GameObject panelWin;


    public Sprite spriteBadge;

    // Start is called before the first frame update
    void Start()
    {
        panelWin.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only the sprite is kept; textWinTemp is not used.
    /// </summary>
    public void RemplirVarWin(Sprite spriteBadgeTemp, string textWinTemp)
    {
        spriteBadge = spriteBadgeTemp;
    }

    public IEnumerator Win()
    {
        // The image is the first child of this object's first child.
        transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = spriteBadge;
        panelWin.SetActive(true);        
        yield return new WaitForSeconds(1.5f);
        panelWin.SetActive(false);
    }

    public void startCorou()
    {
        StartCoroutine(Win());        
    }
}
