/*
 * Ends the game through UIController.Instence with a message that the player couldn't swim.
 */
using UnityEngine;

public class DeadAnimScript : MonoBehaviour
{
    public void FunctionOfDeath()
    {
        UIController.Instence.GameOver("You can't swim and died");
    }
}
