/*
 * Shows this panel only on the first Start in a session, because the static flags live across
 * scene loads. The Play button, Escape and any opened link each hide it.
 */
using UnityEngine;

public class LoadingGame_Manager : MonoBehaviour
{
    /// <summary>
    /// Set on the first Start and never reset here, so later copies of the panel hide themselves at
    /// once.
    /// </summary>
    public static bool isDisplayed, isClicked;

    private void Start()
    {
        if (isDisplayed)
        {
            gameObject.SetActive(false);
        }

        isDisplayed = true;
    }

    public void OpenLink(string url)
    {
        isClicked = true;

        Application.OpenURL(url);

        gameObject.SetActive(false);
    }

    public void btnPlayClick()
    {
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            btnPlayClick();
        }
    }
}
