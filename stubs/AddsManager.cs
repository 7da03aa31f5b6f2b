// Stand-in for the game's ad and in-app billing service, which can't be had here: it shows no ad and
// sells nothing. The ad hooks only log; a rewarded ad answers false; a purchase answers unpaid.
using UnityEngine;

public class AddsManager : MonoBehaviour
{
    public static AddsManager Instance;

    void Awake()
    {
        if (Instance) return;
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LoadingGame() => Debug.Log("AddsManager: loading ad");
    public void Pause() => Debug.Log("AddsManager: pause ad");
    public void GameComplete() => Debug.Log("AddsManager: game complete ad");

    public virtual bool ShowRewardedAd(string reward, int amount)
    {
        Debug.Log("AddsManager: no rewarded ad can be shown here (" + reward + " x" + amount + ")");
        return false;
    }

    public bool InappPurchase(string sku)
    {
        Debug.Log("AddsManager: " + sku + " not paid");
        return false;
    }
}
