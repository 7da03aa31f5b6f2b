/*
 * Forwards StartCamAnim calls to GameStateManager's PlayStartAgain and holds no state.
 */
using UnityEngine;
using DG.Tweening;

public class StartCamScript : MonoBehaviour
{
    public void StartCamAnim()
    {
        GameStateManager.ManagerInstance.PlayStartAgain();
    }
}
