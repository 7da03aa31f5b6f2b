using UnityEngine;

public class HandReplacer : MonoBehaviour
{
    #region Vars



    #endregion

    #region Funcs
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion
}
