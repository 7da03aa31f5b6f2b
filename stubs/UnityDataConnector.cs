// Stand-in for UnityDataConnector, the client of the game's data web service, which can't be had here:
// Connect reads the JSON at its url setting (a file on this machine) into MoreGame's PlayerPrefs keys;
// SaveDataOnTheCloud appends a record to the file that savePath names.
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class UnityDataConnector : MonoBehaviour
{
    public string url;
    public string savePath;

    public void Connect()
    {
        WWW www = new WWW(url);
        if (www.error != null)
        {
            Debug.Log("UnityDataConnector: " + www.error);
            return;
        }
        MoreGame.DataContainer data = JsonSerializer.Deserialize<MoreGame.DataContainer>(www.text, new JsonSerializerOptions { IncludeFields = true });
        PlayerPrefs.SetString(MoreGame.MoreGameLink, data.MoreGamesLinks);
        PlayerPrefs.SetString(MoreGame.MoreGameImageLink, data.moreGamesImageLink);
        PlayerPrefs.SetString(MoreGame.Version, data.version);
    }

    public void SaveDataOnTheCloud(string name, float value)
    {
        File.AppendAllText(savePath, name + "," + value.ToString(CultureInfo.InvariantCulture) + "\n");
    }
}
