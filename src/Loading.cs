/*
 * Shows a loading screen while a scene loads. Either LoadLevel overload turns on this object,
 * which resets the bar and counter in OnEnable, and starts a coroutine. The coroutine waits for
 * the delay, then starts the asynchronous load and notifies AddsManager if one exists. Update then
 * tracks the stored operation until it finishes and destroys the screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public Image loadingBar;
    public Text LoadingCounter;

    /// <summary>
    /// Stays null during the delay, so Update does nothing until the load has begun.
    /// </summary>
    AsyncOperation m_AsyncOperation;

    public void LoadLevel(string level, float delay = 0.8f)
    {
        gameObject.SetActive(true);
        StartCoroutine(loadLevel(level, delay));
    }

    public void LoadLevel(int level, float delay = 0.8f)
    {
        gameObject.SetActive(true);
        StartCoroutine(loadLevel(level, delay));
    }

    IEnumerator loadLevel(int level, float delay)
    {
        yield return new WaitForSeconds(delay);
        m_AsyncOperation = SceneManager.LoadSceneAsync(level);

        // The Unity object bool check skips the notification when no live AddsManager instance
        // exists.
        if (AddsManager.Instance)
        {
            AddsManager.Instance.LoadingGame();
        }
    }

    IEnumerator loadLevel(string level, float delay)
    {
        yield return new WaitForSeconds(delay);
        m_AsyncOperation = SceneManager.LoadSceneAsync(level);

        if (AddsManager.Instance)
        {
            AddsManager.Instance.LoadingGame();
        }
    }

    private void OnEnable()
    {
        loadingBar.fillAmount = 0;
        LoadingCounter.text = "0 %";
    }

    private void Update()
    {
        if (m_AsyncOperation != null)
        {
            Debug.Log("comming");

            if (loadingBar)
            {
                loadingBar.fillAmount = m_AsyncOperation.progress;
            }

            if (LoadingCounter)
            {
                // Keeps at most four characters of the percentage, for example progress 0.12345
                // gives "12.345", which is cut to "12.3 %".
                if ((m_AsyncOperation.progress * 100).ToString().Length > 4)
                {
                    LoadingCounter.text = (m_AsyncOperation.progress * 100).ToString().Remove(4) + " %";
                }
                else
                {
                    LoadingCounter.text = (m_AsyncOperation.progress * 100).ToString() + " %";
                }
            }

            if (m_AsyncOperation.isDone)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
