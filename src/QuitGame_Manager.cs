using UnityEngine;

/// <summary>
/// Each time this object is enabled, it shows exactly one randomly chosen game object and hides the
/// rest.
/// </summary>
public class QuitGame_Manager : MonoBehaviour
{
    public GameObject[] Games;

    private void OnEnable()
    {
        foreach (GameObject game in Games)
        {
            game.SetActive(false);
        }

        // The integer Range excludes its upper bound, so the index runs from 0 to Length-1. An
        // empty array makes the next line throw.
        int randomGame = UnityEngine.Random.Range(0, Games.Length);

        Games[randomGame].SetActive(true);
    }

    public void OpenLink(string url)
    {
        Application.OpenURL(url);
    }
}
