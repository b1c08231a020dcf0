/*
 * Shows a one-off banner announcing a special attack. Init fills the two side labels, the info
 * label and the tint colours for the chosen SpecialAttackType, then starts the slide-in animation.
 * CallCallback later hands that same type back to the caller and destroys the banner object. Init
 * must run before CallCallback, because Init stores both the callback and the type.
 */
using UnityEngine;
using System;

public class SpecialAttackBanner : MonoBehaviour {
    public UI2DSprite bunder;
    public UI2DSprite logo;
    public UILabel kiri;
    public UILabel kanan;
    public UILabel info;

    Action<SpecialAttackType> callbackFunction;

    SpecialAttackType attack_type;

    /// <summary>
    /// Each case picks the text keys and colours for one attack type. A type with no case leaves
    /// the prefab's labels and colours unchanged, but it is still stored and reported.
    /// </summary>
    public void Init(SpecialAttackType type, Action<SpecialAttackType> callback)
    {
        callbackFunction = callback;
        switch(type)
        {
            case SpecialAttackType.BATTLE_ROYALE:
                kiri.text = TextManager.GetText("BATTLE_ROYALE_LEFT");
                kiri.color = ContentSettings.HAIR_COLORS["ORANGE"];
                kanan.text = TextManager.GetText("BATTLE_ROYALE_RIGHT");
                kanan.color = ContentSettings.HAIR_COLORS["ORANGE"];
                bunder.color = ContentSettings.HAIR_COLORS["ORANGE"];
                info.text = TextManager.GetText("BATTLE_ROYALE_INFO");
                break;
            case SpecialAttackType.SUPER_LOB:
                kiri.text = TextManager.GetText("SUPER_LOB_LEFT");
                kiri.color = ContentSettings.HAIR_COLORS["LIGHT_GREEN"];
                kanan.text = TextManager.GetText("SUPER_LOB_RIGHT");
                kanan.color = ContentSettings.HAIR_COLORS["LIGHT_GREEN"];
                bunder.color = ContentSettings.HAIR_COLORS["ORANGE"];
                info.text = TextManager.GetText("SUPER_LOB_INFO");
                break;
            case SpecialAttackType.ATOMIC_SHOT:
                kiri.text = TextManager.GetText("ATOMIC_SHOT_LEFT");
                kiri.color = ContentSettings.HAIR_COLORS["LIGHT_BLONDE"];
                kanan.text = TextManager.GetText("ATOMIC_SHOT_RIGHT");
                kanan.color = ContentSettings.HAIR_COLORS["LIGHT_BLONDE"];
                bunder.color = ContentSettings.HAIR_COLORS["ORANGE"];
                info.text = TextManager.GetText("ATOMIC_SHOT_INFO");
                break;
        }
        attack_type = type;
        // The last argument is 1/Time.timeScale, for example 2 when timeScale is 0.5.
        this.GetComponent<AnimationController>().SetAnimState("banner_slidein", false, null, 1f/Time.timeScale);
    }

    public void CallCallback()
    {
        // A null callback is skipped, but the banner is destroyed either way.
        if (callbackFunction != null)
            callbackFunction(attack_type);
        Destroy(this.gameObject);
    }
}
