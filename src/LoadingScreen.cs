/*
 * Full-screen loader kept across scene loads: FadeIn tints one sprite with a random loader colour,
 * resets Time.timeScale to 1 and plays the fade-in, while FadeOut plays the fade-out and then
 * deactivates the object, with bFadedIn tracking which of the two states it is in.
 */
using UnityEngine;
using System;
using MovementEffects;

public class LoadingScreen : Manager<LoadingScreen> {
    public bool IsAnimFinished {
        get {
            return blocker.IsAnimFinished;
        }
    }

    AnimationController blocker;
    public GameObject[] screenShit;
    public bool bFadedIn = true;

    protected override void Awake() {
        base.Awake();
        blocker = GetComponent<AnimationController>();
        GameObject.DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start() {
        bFadedIn = true;
    }

    public void FadeIn(Action cb = null) {
        screenShit[2].GetComponent<UI2DSprite>().color = ContentSettings.UI_COLORS[ContentSettings.LoaderColors[UnityEngine.Random.Range(0, ContentSettings.LoaderColors.Count)]];
        gameObject.SetActive(true);
        Time.timeScale = 1f;
        blocker.SetAnimState("loader_fadein", false, () => { bFadedIn = true; if (cb != null) cb(); });
    }

    public void FadeOut(Action cb = null) {
        GetComponent<Animator>().enabled = true;
        // FadeOut only acts after a finished fade-in; otherwise the call does nothing and cb is
        // never run.
        if (bFadedIn) {
            gameObject.SetActive(true);
            Time.timeScale = 1f;
            blocker.SetAnimState("loader_fadeout", false, () => { if (cb != null) cb(); bFadedIn = false; gameObject.SetActive(false); });
        }
    }


}
