/*
 * On every collision while tracking is on, sends this object's name and the relative impact speed
 * to the connector for cloud saving.
 */
using UnityEngine;

public class BounceCounter : MonoBehaviour {

    public UnityDataConnector conn;

    public bool trackBounces = true;

    void OnCollisionEnter(Collision c)
    {
        if(trackBounces)
            conn.SaveDataOnTheCloud(gameObject.name, c.relativeVelocity.magnitude);
    }
}
