/*
 * Picks a random sprite for this object's UI Image when the scene starts and passes the matching
 * flag identifier to the scene's FlagManager. Awake finds the FlagManager before Start calls
 * BackGroundChange, so the lookup is ready in time. BackGroundChange is public, so calling it
 * again rerolls the background and the flag together.
 */
using UnityEngine;

public class BackgroundsChange : MonoBehaviour {
    
    /// <summary>
    /// Must hold at least one sprite, because an empty array makes the index 0 out of range.
    /// </summary>
    public Sprite[] backgrounds;
    private UnityEngine.UI.Image currentBackground;
    private FlagManager flagImage;

    private void Awake()
    {
        // Found once here and reused on every call, so a FlagManager must already be in the scene
        // when this object wakes.
        flagImage = FindObjectOfType<FlagManager>();
    }

    private void Start()
    {
        BackGroundChange();
    }

    public void BackGroundChange()
    {
        // The Image is fetched again on each call instead of being kept from Awake.
        currentBackground = GetComponent<UnityEngine.UI.Image>();

        // The integer Random.Range leaves out its upper bound, so with 24 sprites it returns 0 to
        // 23 and every entry can be chosen.
        currentBackground.sprite = backgrounds [Random.Range (0, backgrounds.Length)];

        // The sprite asset's name is matched exactly and case-sensitively, and only the first
        // matching branch runs. A name that matches none of the codes leaves the flag as it was.
        if (currentBackground.sprite.name.Equals("BRA"))
        { flagImage.CurrentFlag("Flag_4"); }
        else if (currentBackground.sprite.name.Equals("ARG"))
        { flagImage.CurrentFlag("Flag_1"); }
        else if (currentBackground.sprite.name.Equals("ARA"))
        { flagImage.CurrentFlag("Flag_2"); }
        else if (currentBackground.sprite.name.Equals("CHI"))
        { flagImage.CurrentFlag("Flag_5"); }
        else if (currentBackground.sprite.name.Equals("ALE"))
        { flagImage.CurrentFlag("Flag_3"); }
        else if (currentBackground.sprite.name.Equals("CHN"))
        { flagImage.CurrentFlag("Flag_6"); }
        else if (currentBackground.sprite.name.Equals("DIN"))
        { flagImage.CurrentFlag("Flag_7"); }
        else if (currentBackground.sprite.name.Equals("EGY"))
        { flagImage.CurrentFlag("Flag_8"); }
        else if (currentBackground.sprite.name.Equals("ESP"))
        { flagImage.CurrentFlag("Flag_9"); }
        else if (currentBackground.sprite.name.Equals("FRA"))
        { flagImage.CurrentFlag("Flag_10"); }
        else if (currentBackground.sprite.name.Equals("HOL"))
        { flagImage.CurrentFlag("Flag_11"); }
        else if (currentBackground.sprite.name.Equals("IRK"))
        { flagImage.CurrentFlag("Flag_12"); }
        else if (currentBackground.sprite.name.Equals("IRN"))
        { flagImage.CurrentFlag("Flag_13"); }
        else if (currentBackground.sprite.name.Equals("ISR"))
        { flagImage.CurrentFlag("Flag_14"); }
        else if (currentBackground.sprite.name.Equals("ITA"))
        { flagImage.CurrentFlag("Flag_15"); }
        else if (currentBackground.sprite.name.Equals("JAP"))
        { flagImage.CurrentFlag("Flag_16"); }
        else if (currentBackground.sprite.name.Equals("KDN"))
        { flagImage.CurrentFlag("Flag_17"); }
        else if (currentBackground.sprite.name.Equals("KDS"))
        { flagImage.CurrentFlag("Flag_18"); }
        else if (currentBackground.sprite.name.Equals("MEX"))
        { flagImage.CurrentFlag("Flag_19"); }
        else if (currentBackground.sprite.name.Equals("POR"))
        { flagImage.CurrentFlag("Flag_20"); }
        else if (currentBackground.sprite.name.Equals("QAT"))
        { flagImage.CurrentFlag("Flag_21"); }
        else if (currentBackground.sprite.name.Equals("RSA"))
        { flagImage.CurrentFlag("Flag_22"); }
        else if (currentBackground.sprite.name.Equals("RUS"))
        { flagImage.CurrentFlag("Flag_23"); }
        else if (currentBackground.sprite.name.Equals("USA"))
        { flagImage.CurrentFlag("Flag_24"); }
    }
}
