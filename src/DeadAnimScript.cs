using UnityEngine;

public class DeadAnimScript : MonoBehaviour
{
    public DeadAnimScript()
    {
    }

    public void FunctionOfDeath()
    {
        UIController.Instence.GameOver("You can't swim and died");
    }
}
