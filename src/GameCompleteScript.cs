/*
 * Passes GameGG calls on to LevelComplete on the static UIController instance.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour
{
    #region Funcs
    public void GameGG()
    {
        UIController.Instence.LevelComplete();
    }
    #endregion
}
