/*
 * Turns a world object into a pickup whose ItemType decides which GameStateManager counter or
 * building stage advances when it is used. PickUpItem dispatches on the type to one handler.
 * Collecting handlers add one to a counter on GameStateManager.ManagerInstance, show it on a HUD
 * text as "count/required" and call the next stage once the threshold is met; pointer and door
 * types call their stage method directly. IsItemPicked then plays a sound and, if removeOnUse is
 * set, frees pooled children and destroys the object. Start must run before any pickup, because it
 * sets the cached transform used for sound positions. The remaining public methods show and reset
 * the press-and-hold loading UI for the hut, fence and raft.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;




public class InteractPickup : MonoBehaviour {
    Transform myTransform;
    /// <summary>
    /// Player component found in Start through the main camera; used only there, to get the walker
    /// capsule.
    /// </summary>
    FPSPlayer FPSPlayerComponent;
    /// <summary>
    /// Static instance that the fence press handlers forward to, so the UI callbacks act on one
    /// shared object rather than on whichever pickup received the event.
    /// </summary>
    public static InteractPickup PickUpInstanceForFence;
    // These define the type of the item.  Items can be added, but the PickUpItem function needs to be
    // updated to support new items.
    public enum ItemType {
        HutPlanks,
        HutGrass,
        hutPointer,
        FireLeaves,
        FirePointer,
        FencePlank,
        FencePointer,
        Apple,
        RaftPlank,
        Coconut,
        WaterBollte,
        RaftCloth,
        RaftRope,
        Chicken,
        RaftPointer,
        BridgePlank,
        bridgePointer,
        fenceDoor
        
       
    }

    // Sound played when picking up the item
    [Tooltip("Sound to play when picking up this item.")]
    public AudioClip pickupSound = null;

    // Sound played when player tries to pick up item, but it can't be used by player.
    [Tooltip("Sound to play when health is full and item cannot be used.")]
    public AudioClip fullSound = null;

    // Texture for HUD crosshair, used to indicate item can be picked up.
    [Tooltip("If not null, this texture used for the pick up crosshair of this item.")]
    public Sprite pickupReticle = null;

    // Which inventory Items this world pickup effects.
    public ItemType _itemType= ItemType.Apple;

    // Remove this item from game world when picked up.
    [Tooltip("True if this pickup should disappear when used/activated by player.")]
    public bool removeOnUse = true;

   

    /// <summary>
    /// Caches references and makes the player's capsule ignore this item's collider, so the player
    /// can walk into the item without being blocked by it.
    /// </summary>
    void Start()
    {
        myTransform = transform; //this is important as gameobject myTransform is directly being used 
        // Reaches the player through the main camera's CameraControl.playerObj, so a camera tagged
        // MainCamera with that component must exist when this object starts.
        FPSPlayerComponent = Camera.main.transform.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();
        // Requires a Collider on this same object; GetComponent does not search children.
        Physics.IgnoreCollision(transform.GetComponent<Collider>(), FPSPlayerComponent.FPSWalkerComponent.capsule, true);
        
    }

    /// <summary>
    /// Each of the 18 ItemType values has its own branch, so isitempicked is false only if
    /// _itemType holds a number outside the enum.
    /// </summary>
    void PickUpItem(GameObject user)
    {
        // Defaults to false so the fullSound branch of IsItemPicked is what runs when no branch
        // matches.
        bool isitempicked=false;
        if (_itemType == ItemType.Apple)
        {
            isitempicked = true;
            RaftitemsPickerApple();
        }
        else if (_itemType == ItemType.HutPlanks)
        {
            isitempicked = true;
            HutPlank();
        }

        else if (_itemType == ItemType.HutGrass)
        {
            isitempicked = true;
            HutGrass();
        }
        else if (_itemType == ItemType.hutPointer)
        {
            isitempicked = true;
            // Swaps the hand models shown in the scene before the hut stage is enabled.
            GameStateManager.ManagerInstance.OldHand.SetActive(false);
            GameStateManager.ManagerInstance.NewHand.SetActive(true);
            HutPointerHutEnabler();
        }
        else if (_itemType == ItemType.FireLeaves)
        {
            isitempicked = true;
            FireItemsNearHut();
        }
        else if (_itemType == ItemType.FirePointer)
        {
            isitempicked = true;
            FirePointerHutEnabler();
        }
        else if (_itemType == ItemType.FencePlank)
        {
            isitempicked = true;
            HutFencePicker();
        }
        else if (_itemType == ItemType.FencePointer)
        {
            isitempicked = true;
            HutFencePointer();
        }
        else if (_itemType == ItemType.Coconut)
        {
            isitempicked = true;
            RaftitemsPickerCoconut();
        }

        else if (_itemType == ItemType.RaftCloth)
        {
            isitempicked = true;
            RaftitemsPickerCloth();
        }
        else if (_itemType == ItemType.RaftPlank)
        {
            isitempicked = true;
            RaftitemsPickerPlank();
        }
        else if (_itemType == ItemType.WaterBollte)
        {
            isitempicked = true;
            RaftitemsPickerWaterBottle();
        }
        else if (_itemType == ItemType.RaftRope)
        {
            isitempicked = true;
            RaftitemsPickerRope();
        }
        else if (_itemType == ItemType.Chicken)
        {
            isitempicked = true;
            RaftitemsPickerChicken();
        }
        else if (_itemType == ItemType.RaftPointer)
        {
            isitempicked = true;
            RaftCreating();
        }
        else if (_itemType == ItemType.BridgePlank)
        {
            isitempicked = true;
            FindBridgeComponents();
        }
        else if (_itemType == ItemType.bridgePointer)
        {
            isitempicked = true;
            PlaceThemBridge();
        }
        else if (_itemType == ItemType.fenceDoor)
        {
            isitempicked = true;
            OpenDoor();
        }
        

        // Sound and removal are handled after the state change, so the counters are already
        // updated even if this object is then destroyed.
        IsItemPicked(isitempicked);
       
        
    }

    /// <summary>
    /// Moves pooled children out of this object before it is destroyed, so they are not lost along
    /// with it. Decals go back under the pool object inactive; arrows are detached and turned into
    /// falling physics objects.
    /// </summary>
    void FreePooledObjects()
    {
        // Free up the pooled objects (e.g. decals and arrows)
        FadeOutDecals[] decals = gameObject.GetComponentsInChildren<FadeOutDecals>(true);

        foreach (FadeOutDecals d in decals)
        {
            // Reparenting to the pool keeps the decal alive for reuse once this pickup is gone.
            d.parentObjTransform.parent = AzuObjectPool.instance.transform;
            d.parentObj.SetActive(false);
        }

        ArrowObject[] arrows = gameObject.GetComponentsInChildren<ArrowObject>(true);

        foreach (ArrowObject a in arrows)
        {
            // Arrows are unparented into the scene root, made non-kinematic and solid again, and
            // retagged "Usable" so they drop and can be collected in turn.
            a.transform.parent = null;
            a.myRigidbody.isKinematic = false;
            a.myBoxCol.isTrigger = false;
            a.gameObject.tag = "Usable";
            a.falling = true;
        }
    }

  








    /// <summary>
    /// Hut completion needs both counters: for example planks going 4 to 5 while grass is already 5
    /// calls HutItemsComplete; with grass at 3 nothing happens until the fifth grass.
    /// </summary>
    public void HutPlank()
    {
        GameStateManager.ManagerInstance._currentPlanks = GameStateManager.ManagerInstance._currentPlanks + 1;
        GameStateManager.ManagerInstance.CurrentPlanks.text = GameStateManager.ManagerInstance._currentPlanks+"/5";
        // Uses >= rather than ==, so each extra plank or grass after both reach 5 calls
        // HutItemsComplete again.
        if (GameStateManager.ManagerInstance._currentPlanks >= 5 && GameStateManager.ManagerInstance._currentGrass >= 5)
        {
            GameStateManager.ManagerInstance.HutItemsComplete();
        }
    }
    public void HutGrass()
    {
        GameStateManager.ManagerInstance._currentGrass= GameStateManager.ManagerInstance._currentGrass + 1;
        GameStateManager.ManagerInstance.CurrentGrass.text = GameStateManager.ManagerInstance._currentGrass + "/5";
        if (GameStateManager.ManagerInstance._currentPlanks >= 5 && GameStateManager.ManagerInstance._currentGrass >= 5){
            GameStateManager.ManagerInstance.HutItemsComplete();
        }
    }
    /// <summary>
    /// Pointer items skip counting and enable the hut stage at once.
    /// </summary>
    public void HutPointerHutEnabler()
    {
        GameStateManager.ManagerInstance.HutItemsCompleteEnabled();
    }
    public void FireItemsNearHut()
    {
        GameStateManager.ManagerInstance._currentFireGrass = GameStateManager.ManagerInstance._currentFireGrass + 1;
        GameStateManager.ManagerInstance.CurrentFireGrass.text = GameStateManager.ManagerInstance._currentFireGrass + "/4";
        // Four fire leaves complete the fire stage; every later leaf calls FireItemsComplete
        // again, since the test is >=.
        if (GameStateManager.ManagerInstance._currentFireGrass  >= 4)
        {
            GameStateManager.ManagerInstance.FireItemsComplete();
        }
    }
    public void FirePointerHutEnabler()
    {
        GameStateManager.ManagerInstance.FireGrassItemsComplete();
    }
    public void HutFencePicker()
    {
        GameStateManager.ManagerInstance._currentFencePlanks = GameStateManager.ManagerInstance._currentFencePlanks + 1;
        GameStateManager.ManagerInstance.CurrentPlanksForFence.text = GameStateManager.ManagerInstance._currentFencePlanks + "/38";
        // Fires on every even count: planks 1, 2, 3, 4 call PartOfFence after the 2nd and the 4th,
        // so each pair of planks adds one fence part.
        if (GameStateManager.ManagerInstance._currentFencePlanks%2==0)
        {
            GameStateManager.ManagerInstance.PartOfFence();
        }
        
    }
    public void HutFencePointer()
    {
        GameStateManager.ManagerInstance.CreateFence();
    }
    public void RaftitemsPickerPlank()
    {
        GameStateManager.ManagerInstance._currentPlanksForRaft = GameStateManager.ManagerInstance._currentPlanksForRaft + 1;
        GameStateManager.ManagerInstance.CurrentPlanksForRaft.text = GameStateManager.ManagerInstance._currentPlanksForRaft + "/6";
        // Each raft handler raises its own counter and then checks all seven totals, so
        // RaftPointer is called by whichever pickup completes the set (3 chickens, 10 apples, 3
        // coconuts, 2 bottles, 8 ropes, 4 cloths, 6 planks) and again on any later raft pickup.
        if (GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 10 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 8 && GameStateManager.ManagerInstance._currentClothForRaft >=4 && GameStateManager.ManagerInstance._currentPlanksForRaft>= 6)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }

    }
    public void RaftitemsPickerCloth()
    {
        GameStateManager.ManagerInstance._currentClothForRaft = GameStateManager.ManagerInstance._currentClothForRaft + 1;
        GameStateManager.ManagerInstance.CurrentClothForRaft.text = GameStateManager.ManagerInstance._currentClothForRaft + "/4";
        if (GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 10 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 8 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 6)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }

    }
    public void RaftitemsPickerRope()
    {
        GameStateManager.ManagerInstance._currentRopeForRaft = GameStateManager.ManagerInstance._currentRopeForRaft + 1;
        GameStateManager.ManagerInstance.CurrentRopeForRaft.text = GameStateManager.ManagerInstance._currentRopeForRaft + "/8";
        if (GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 10 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 8 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 6)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }

    }
    public void RaftitemsPickerWaterBottle()
    {
        GameStateManager.ManagerInstance._currentBottleForRaft = GameStateManager.ManagerInstance._currentBottleForRaft + 1;
        GameStateManager.ManagerInstance.CurrentBottleForRaft.text = GameStateManager.ManagerInstance._currentBottleForRaft + "/2";
        if (GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 10 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 8 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 6)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }

    }
    public void RaftitemsPickerCoconut()
    {
        GameStateManager.ManagerInstance._currentCoconutForRaft = GameStateManager.ManagerInstance._currentCoconutForRaft + 1;
        GameStateManager.ManagerInstance.CurrentCoconutForRaft.text = GameStateManager.ManagerInstance._currentCoconutForRaft + "/3";
        if (GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 10 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 8 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 6)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }

    }
    public void RaftitemsPickerApple()
    {
        GameStateManager.ManagerInstance._currentAppleForRaft = GameStateManager.ManagerInstance._currentAppleForRaft + 1;
        GameStateManager.ManagerInstance.CurrentAppleForRaft.text = GameStateManager.ManagerInstance._currentAppleForRaft + "/10";
        if (GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 10 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 8 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 6)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }

    }
    public void RaftitemsPickerChicken()
    {
        GameStateManager.ManagerInstance._currentChickenForRaft = GameStateManager.ManagerInstance._currentChickenForRaft + 1;
        GameStateManager.ManagerInstance.CurrentChickenForRaft.text = GameStateManager.ManagerInstance._currentChickenForRaft + "/3";
        if (GameStateManager.ManagerInstance._currentChickenForRaft >=3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 10 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 8 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 6)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }

    }
    public void RaftCreating()
    {
        GameStateManager.ManagerInstance.CreateRaft();
    }
    /// <summary>
    /// Unlike the other counters, this one uses ==, so only the fifth bridge plank calls
    /// BridgePointer and a sixth does not repeat it; no HUD text is updated.
    /// </summary>
    public void FindBridgeComponents()
    {
        GameStateManager.ManagerInstance._bridgeComponents = GameStateManager.ManagerInstance._bridgeComponents + 1;
        if (GameStateManager.ManagerInstance._bridgeComponents == 5)
        {
            GameStateManager.ManagerInstance.BridgePointer();

        }
    }
    public void PlaceThemBridge()
    {
        GameStateManager.ManagerInstance.Bridgecomplete();
    }



    /// <summary>
    /// Toggles the shared fence door: when its StartAnimBool is false the door is opened, otherwise
    /// it is closed.
    /// </summary>
    public void OpenDoor()
    {
        if (!DoorOfFence.DoorFenceInstance.StartAnimBool)
        {
            DoorOfFence.DoorFenceInstance.OpenDoor();
        }


        else
        {
            DoorOfFence.DoorFenceInstance.CloseDoor();
        }

        






    }












    /// <summary>
    /// Plays pickupSound at the item's position when Status is true, and removes the object only if
    /// removeOnUse is set; when Status is false only fullSound is played and the item stays.
    /// </summary>
    void IsItemPicked(bool Status)
    {
        if (Status)
        {
            if (pickupSound)
            {
                PlayAudioAtPos.PlayClipAt(pickupSound, myTransform.position, 0.75f);
            }
            // FreePooledObjects runs first so the pooled children are moved out of this hierarchy
            // before Destroy removes it.
            if (removeOnUse)
            {
                // Free pooled objects
                FreePooledObjects();

                // Remove this item from the scene
                Destroy(this.gameObject);
            }

            
        }
        else
        {
            if (fullSound)
            {
                PlayAudioAtPos.PlayClipAt(fullSound, myTransform.position, 0.75f);
            }
        }



    }
    IEnumerator flamer()
    {

        yield return new WaitForSeconds(0.2f);
        
    }
    
    IEnumerator DisableWarning()
    {
       
        yield return new WaitForSeconds(1.2f);
       
    }



    /// <summary>
    /// Press handler for the hut build button: shows the loading widget and the hut animation.
    /// </summary>
    public void OnPressed()
    {

        
        GameStateManager.ManagerInstance.Loading.SetActive(true);
        GameStateManager.ManagerInstance.HutAnimation.SetActive(true);


    }



    /// <summary>
    /// Release handler: resets the Filler image's fill to zero and hides both objects, so the next
    /// press starts from an empty bar.
    /// </summary>
    public void OnNotPressed()
    {
        GameStateManager.ManagerInstance.Filler.GetComponent<Image>().fillAmount = 0.000f;
        GameStateManager.ManagerInstance.Loading.SetActive(false);
        GameStateManager.ManagerInstance.HutAnimation.SetActive(false);
        


    }
    /// <summary>
    /// The public fence handlers forward to PickUpInstanceForFence, so that static must reference a
    /// live InteractPickup before the button is used.
    /// </summary>
    public void OnPressedFence()
    {
        PickUpInstanceForFence.OnPressDownFence();
    }
    public void OnNotPressedFence()
    {
        PickUpInstanceForFence.OnPressUpFence();
    }



    /// <summary>
    /// Spawns a copy of FenceAnimated at the position and rotation of FenceParts[spawnPosition] and
    /// stores it on GameStateManager, so the release handler can destroy it.
    /// </summary>
    void OnPressDownFence()
    {

        
        
        GameStateManager.ManagerInstance.LoadingFence.SetActive(true);
        // spawnPosition must be a valid index into FenceParts.
        GameStateManager.ManagerInstance.FenceAnimationInstantiatedGameObject = Instantiate(GameStateManager.ManagerInstance.FenceAnimated, GameStateManager.ManagerInstance.FenceParts[GameStateManager.ManagerInstance.spawnPosition].transform.position, GameStateManager.ManagerInstance.FenceParts[GameStateManager.ManagerInstance.spawnPosition].transform.rotation);
        Debug.Log(GameStateManager.ManagerInstance.FenceParts[GameStateManager.ManagerInstance.spawnPosition].name);
    }



    /// <summary>
    /// Clears the fence fill bar, hides its loading widget and destroys the animated fence copy
    /// made on press.
    /// </summary>
    void OnPressUpFence()
    {
        GameStateManager.ManagerInstance.FillerFence.GetComponent<Image>().fillAmount = 0.000f;
        GameStateManager.ManagerInstance.LoadingFence.SetActive(false);
        Destroy(GameStateManager.ManagerInstance.FenceAnimationInstantiatedGameObject);

    }




    /// <summary>
    /// Raft press handler: shows the raft loading widget, the animated raft and the part-by-part
    /// raft objects together.
    /// </summary>
    public void OnPressedDownRaft()
    {


        GameStateManager.ManagerInstance.LoadingRaft.SetActive(true);
        GameStateManager.ManagerInstance.RaftAnimated.SetActive(true);
        GameStateManager.ManagerInstance.RaftPartbyPart.SetActive(true);
    }



    /// <summary>
    /// Raft release handler: resets the raft fill bar to zero and hides the same three objects the
    /// press handler showed.
    /// </summary>
    public void OnPressedUpRaft()
    {
        GameStateManager.ManagerInstance.FillerRaft.GetComponent<Image>().fillAmount = 0.000f;
        GameStateManager.ManagerInstance.LoadingRaft.SetActive(false);
        GameStateManager.ManagerInstance.RaftAnimated.SetActive(false);
        GameStateManager.ManagerInstance.RaftPartbyPart.SetActive(false);

    }





}
