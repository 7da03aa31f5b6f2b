// Stand-in for the FPS controller asset that the scripts build on (player, walker, camera, weapons,
// damage, AI, one-shot audio, pooled decals and arrows). Only the fields that the scripts read and write
// and the methods that they call, doing their plain work; movement, shooting and AI steering are not here.
using System.Collections;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public bool invisible;
    public int cameraInHand, maximumCameras = 3;
    public int meatInHand, maximumMeat = 3;
    public int trapsInHand, maximumTraps = 3;
    public FPSRigidBodyWalker FPSWalkerComponent;
}

public class FPSRigidBodyWalker : MonoBehaviour
{
    public CapsuleCollider capsule;
    public bool climbing, noClimbingSfx, grounded, jumpBtn;
    public float inputY;
}

public class CameraControl : MonoBehaviour
{
    public GameObject playerObj;
}

public class PlayerWeapons : MonoBehaviour
{
    public int currentWeapon;
    public WeaponBehavior CurrentWeaponBehaviorComponent;

    public IEnumerator SelectWeapon(int index, bool instant, bool quiet)
    {
        currentWeapon = index;
        yield break;
    }
}

public class WeaponBehavior : MonoBehaviour
{
    public int bulletsLeft, ammo;
}

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100f;
}

public class AI : MonoBehaviour
{
    public bool huntPlayer, hideFromPlayer, attackFinished;
    Vector3 spawnPosition;

    void Awake()
    {
        spawnPosition = transform.position;
    }

    // Back in its starting state: no attack under way.
    public void OnEnable()
    {
        attackFinished = true;
    }

    public void SpawnNPC()
    {
        transform.position = spawnPosition;
    }
}

public static class PlayAudioAtPos
{
    /// <summary>Plays the clip on a short-lived object at the position, gone when the clip ends.</summary>
    public static void PlayClipAt(AudioClip clip, Vector3 position, float volume = 1f, float spatialBlend = 1f, float pitch = 1f, float minDistance = 1f, float maxDistance = 500f)
    {
        GameObject player = new GameObject("One shot audio");
        player.transform.position = position;
        AudioSource source = player.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
        Object.Destroy(player, clip.length);
    }
}

public class FadeOutDecals : MonoBehaviour
{
    public GameObject parentObj;
    public Transform parentObjTransform;
}

public class ArrowObject : MonoBehaviour
{
    public Rigidbody myRigidbody;
    public BoxCollider myBoxCol;
    public bool falling;
}

public class AzuObjectPool : MonoBehaviour
{
    public static AzuObjectPool instance;

    void Awake()
    {
        instance = this;
    }
}
