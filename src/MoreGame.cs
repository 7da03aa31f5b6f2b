/*
 * Keeps one object across scenes that gathers "more games" links and images. Start asks
 * UnityDataConnector to connect, then after moreGameLoadingTime seconds reads comma-separated link
 * and image-URL lists from PlayerPrefs. Each image URL gets its own download coroutine, which
 * writes into the slot matching its position. Other code reads the results through the static
 * arrays.
 */
using System;
using System.Collections;
using UnityEngine;

public class MoreGame : MonoBehaviour
{
    [Serializable]
    public struct DataContainer
    {
        public string MoreGamesLinks, moreGamesImageLink, version;
    }

    public static MoreGame instance;

    public const string MoreGameLink = "MoreGamesLinks";
    public const string MoreGameImageLink = "MoreGameImageLink";
    public const string Version = "Version";

    /// <summary>
    /// Slot i holds the image for the i-th URL and stays null until that download succeeds or if it
    /// fails.
    /// </summary>
    public static Texture2D[] moreGameImage;
    public static string[] MoreGameLinks;

    public int moreGameLoadingTime = 8;

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        instance = this.GetComponent<MoreGame>();
    }

    private void Start()
    {
        GetComponent<UnityDataConnector>().Connect();

        // Delay in seconds. Whatever is in PlayerPrefs at that moment is what gets used.
        Invoke("DownloadImages", moreGameLoadingTime);
    }

    void DownloadImages()
    {
        // An empty or missing value leaves the earlier array in place.
        if (PlayerPrefs.GetString(MoreGameLink, string.Empty) != string.Empty)
        {
            MoreGameLinks = PlayerPrefs.GetString(MoreGameLink, string.Empty).Split(',');
        }
        if (PlayerPrefs.GetString(MoreGameImageLink, string.Empty) != string.Empty)
        {
            string[] link = PlayerPrefs.GetString(MoreGameImageLink, string.Empty).Split(',');

            // The array is rebuilt before any coroutine starts, so each index passed below is in
            // range.
            moreGameImage = new Texture2D[link.Length];

            for (int i = 0; i < moreGameImage.Length; i++)
            {
                StartCoroutine(loadBgImage(link[i], i));
            }
        }
    }

    IEnumerator loadBgImage(string imgURL, int index)
    {
        Debug.Log("ImageURL:" + imgURL);

        WWW www = new WWW(imgURL);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            moreGameImage[index] = www.texture;
        }
        www.Dispose();
    }
}
