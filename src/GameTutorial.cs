/*
 * Runs a step-by-step in-match tutorial as a state machine keyed on currTutorialStep, driving the
 * Game component on the same object. SetScene enters a step: it shows the tutorial overlay, stores
 * the step number and sets up messages, pointer, blocker and game flags for that step. Two
 * handlers then move the machine on. OnTouchBlocker advances on a tap on the blocker sprite, and
 * Update polls game state, hit ratio, scores and the special-attack gauge each frame. The steps
 * form two chains: -1 then 1 to 16, and 100 to 112, whose messages use the TUTORIAL_MSG_SPESIALATK
 * keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SampleClassLibrary;

public class GameTutorial : MonoBehaviour 
{
    public GameObject TutorialScene;
    public AnimationController Pointer;
    public GameObject SlideArrow;
    public UILabel Msg1;
    public UILabel Msg2;
    public UI2DSprite blocker;
    public UI2DSprite msgWindow;
    public UI2DSprite msgWindow2;
    public GameObject screenBlinker;

    /// <summary>
    /// Game component on the same GameObject; assigned in both Awake and Start and used by every
    /// step.
    /// </summary>
    Game game;
    /// <summary>
    /// -99 matches no case in Update or OnTouchBlocker, so nothing happens until SetTutorialStep or
    /// SetScene stores a step such as -1 or 100.
    /// </summary>
    int currTutorialStep = -99;
    bool bBakalPause;
    bool bShowMenu;
    bool bSudahSpesialAttack = false;

    float speed = 0;

	/// <summary>
	/// Disables every game button and routes a tap on the blocker sprite to OnTouchBlocker. The
	/// delegate names the method as a string, so renaming OnTouchBlocker breaks the binding without
	/// a compile error.
	/// </summary>
	void Awake () 
    {
        game = GetComponent<Game>();
        game.SetActiveAllButtons(false);
        EventDelegate ev = new EventDelegate(this, "OnTouchBlocker");
        SlideArrow.SetActive(false);
        EventDelegate.Set(blocker.GetComponent<UIEventTrigger>().onClick, ev);
	}

    /// <summary>
    /// Runs after Awake and overrides its button state: buttons stay enabled only while
    /// ApplicationManager.bBarusanDapetSpecialAttack is true, a flag that step 112 clears.
    /// </summary>
    void Start()
    {
        game = GetComponent<Game>();
        TutorialScene.SetActive(false);
        game.SetActiveAllButtons(ApplicationManager.bBarusanDapetSpecialAttack);
        SlideArrow.SetActive(false);
        screenBlinker.SetActive(false);
    }

    void Pause(bool bMenu = false, float speed_ = 0)
    {
        bBakalPause = true;
        bShowMenu = bMenu;
        speed = speed_;
    }

    void LateUpdate()
    {
        
    }

    /// <summary>
    /// Advances on a tap on the blocker, mostly by calling SetScene with the next step. Steps with
    /// no case here (6, 9, 16 and 110 among them) ignore taps and leave it to Update. Tapping at 12
    /// jumps to 14, and both 13 and 14 lead to 15.
    /// </summary>
    void OnTouchBlocker()
    {
        switch(currTutorialStep)
        {
            case 1: // 1st pause. Explain server Area
                TutorialScene.SetActive(false);
                game.Pause(true, 0.001f);
                break;
            case 2:
                SetScene(3);
                break;
            case 3:  // 2nd pause during 1st serve waited. Explain perfect spot
                TutorialScene.SetActive(false);
                game.PoolInput = true;
                game.InputEnabled = true;
                // Sets predefined hits for indices 0 and 1 before entering step 4, whose Update
                // case watches GetHitRatio to move on to 5.
                game.SetPredefinedHit(0, true, 25, -45, true);
                game.SetPredefinedHit(1, true, 25, -135, false, true, null, true);
                SetScene(4);
                break;
            case 4:
                TutorialScene.SetActive(false);
                break;
            case 5: //3rd pause during 1st serve waited when hit ratio = 0. explain grid
                TutorialScene.SetActive(false);
                game.PoolInput = true;
                game.InputEnabled = true;
                // Repeats the index 1 call, passing false as the second argument where step 3
                // passed true.
                game.SetPredefinedHit(1, false, 25, -135, false);
                SetScene(6);
                game.Pause(true, 0.001f);
                break;
            case 7:
                SetScene(8);
                break;
            case 8:  // Explain hit target
                game.InputEnabled = true;
                // Clears LockedHitEnabled on both players before play resumes at step 9. The tap
                // at step 15 does the same before step 16.
                game.playerArr[0].LockedHitEnabled = false;
                game.playerArr[1].LockedHitEnabled = false;
                TutorialScene.SetActive(false);
                SetScene(9);
                break;
            case 10:
                SetScene(11);
                break;
            case 11:
                SetScene(12);
                break;
            case 12:
                SetScene(14);
                break;
            case 13:
                SetScene(15);
                break;
            case 14:
                SetScene(15);
                break;
            case 15:
                game.InputEnabled = true;
                game.playerArr[0].LockedHitEnabled = false;
                game.playerArr[1].LockedHitEnabled = false;
                TutorialScene.SetActive(false);
                SetScene(16);
                break;

            case 100: // 1 sec pause whenever bola nyilang # 1
                game.Pause(true, 0.001f);
                game.InputEnabled = true;
                TutorialScene.SetActive(false);
                SetScene(102);
                game.SetPredefinedHit(0, true, 25, -45, true);
                break;
            case 101:  // Continuous play tahap 1 when swing status said "Swing!! Swing!!!"
                break;
            case 102:
                // Steps 102 to 104 are tap-through message screens that each keep the overlay on
                // and move one step. Step 105 then hands control back to play.
                TutorialScene.SetActive(true);
                SetScene(103);
                break;
            case 103:
                TutorialScene.SetActive(true);
                SetScene(104);
                break;
            case 104:
                TutorialScene.SetActive(true);
                SetScene(105);
                break;
            case 105:
                TutorialScene.SetActive(false);
                break;
            case 106:
                SetScene(107);
                break;

            case 109: // 2 sec pause whenever bola nyilang #2
                // Leaving step 109 turns input and PoolInput on. Step 110 hides the overlay and
                // waits in Update for the next serve.
                game.Pause(true, 0.001f);
                game.InputEnabled = true;
                game.PoolInput = true;
                SetScene(110);
                break;
            case 111: // 2 sec pause whenever bola nyilang # 2b (pecundang)
                // Same as the tap at 109, except that PoolInput is turned off before the final
                // step 112.
                game.Pause(true, 0.001f);
                game.InputEnabled = true;
                game.PoolInput = false;
                SetScene(112);
                break;
            // SetScene has no case for 999. The tap records bSudahSpesialAttack and jumps back to
            // step 9, where Update waits for the score check.
            case 999:
                game.Pause(true, 0.001f);
                game.SetPredefinedHit(1, true, 0, 0, false);
                bSudahSpesialAttack = true;
                SetScene(9);
                break;
        }
    }

    /// <summary>
    /// Stores a step without touching the UI, so the next Update or tap acts on it. This lets a
    /// caller arm a polling step such as -1 or 100 without showing anything.
    /// </summary>
    public void SetTutorialStep(int step)
    {
        currTutorialStep = step;
    }

    /// <summary>
    /// The overlay is switched on and the step stored before the per-step setup runs. Cases that
    /// only hide the overlay (4, 6, 9, 16, 101, 105, 110, 112) therefore turn it off again within
    /// the same call. Because currTutorialStep is written here, the step also decides what the next
    /// tap and the next Update poll do.
    /// </summary>
    public void SetScene(int idx)
    {
        TutorialScene.SetActive(true);
        currTutorialStep = idx;
        switch (currTutorialStep)
        {
            case 1: // Explain server area & hit target area
                game.playerArr[1].properties["sty"] = 0;
                Msg1.text = TextManager.GetText("TUTORIAL_MSG1");
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                msgWindow2.gameObject.SetActive(false);
                Pointer.gameObject.SetActive(false);
                // A half-transparent black blocker dims the screen while still catching taps.
                // Steps that give it alpha 0 keep it active but invisible.
                blocker.color = new Color(0,0,0,0.5f);
                break;
            case 2:  // Server baru dapat predefined hit di berbagai sudut. bakal dibikin pause
                Msg1.text = TextManager.GetText("TUTORIAL_MSG2");
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                msgWindow2.gameObject.SetActive(false);
                Pointer.gameObject.SetActive(false);
                blocker.color = new Color(0, 0, 0, 0.5f);
                break;
            case 3:
                Msg1.text = "";
                Msg2.text = "";
                // The animations below get 1 / Time.timeScale as their last argument, read after
                // game.Pause has run. A time scale of 0.5 passes 2, and a time scale of 0 gives
                // positive infinity rather than an error, because this is float division.
                game.Pause(true, 0.001f);
                msgWindow.gameObject.SetActive(false);
                blocker.gameObject.SetActive(true);
                blocker.color = new Color(0, 0, 0, 0);
                Pointer.gameObject.SetActive(true);
                Pointer.SetAnimState("touchicon_touch", true, null, 1 / Time.timeScale);
                screenBlinker.SetActive(true);
                screenBlinker.GetComponent<AnimationController>().SetAnimState(0, true, null, 1 / Time.timeScale);
                // Input stays off while the tap prompt shows; the tap at step 3 turns it back on.
                game.InputEnabled = false;
                break;
            case 4:
                TutorialScene.SetActive(false);
                break;
            case 5:
                Msg1.text = "";
                Msg2.text = TextManager.GetText("TUTORIAL_MSG4");
                // Steps 7 and 15 set Msg2 to y -179 and step 10 sets it to -80, so every step that
                // shows Msg2 positions it itself.
                Msg2.GetComponent<CScreenObject>().y = -199;
                msgWindow2.gameObject.SetActive(true);
                msgWindow.gameObject.SetActive(false);
                blocker.gameObject.SetActive(true);
                blocker.color = new Color(0, 0, 0, 0);
                Pointer.gameObject.SetActive(true);
                msgWindow2.gameObject.SetActive(true);
                screenBlinker.SetActive(true);
                screenBlinker.GetComponent<AnimationController>().SetAnimState(0, true, null, 1 / Time.timeScale);
                Pointer.SetAnimState("touchicon_touch", true, null, 1 / Time.timeScale);
                // Only y is set, so the pointer's x keeps whatever an earlier step left.
                Pointer.GetComponent<CScreenObject>().y = game.cock.y - 20;
                game.playerArr[0].properties["sty"] = 10;
                game.InputEnabled = false;
                break;
            case 6:
                TutorialScene.SetActive(false);
                break;
            case 7: // Explain hit target area
                TutorialScene.SetActive(true);
                screenBlinker.SetActive(false);
                Msg1.text = TextManager.GetText("TUTORIAL_MSG5");
                msgWindow.gameObject.SetActive(true);
                Msg2.text = TextManager.GetText("TUTORIAL_MSG6");
                msgWindow2.gameObject.SetActive(true);
                Pointer.gameObject.SetActive(false);
                blocker.gameObject.SetActive(true);
                blocker.color = new Color(0, 0, 0, 0.5f);
                Msg2.GetComponent<CScreenObject>().y = -179;
                break;
            case 8: // Explain hit target area
                // Unlike step 7, this case does not touch the blocker or pointer and relies on
                // what step 7 left. The tap at 7 is the only shown path into this step.
                game.Pause(false, 0.001f);
                TutorialScene.SetActive(true);
                screenBlinker.SetActive(false);
                Msg1.text = TextManager.GetText("TUTORIAL_MSG7");
                msgWindow.gameObject.SetActive(true);
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                msgWindow2.gameObject.SetActive(true);
                break;
            case 9:
                TutorialScene.SetActive(false);
                break;
            case 10:
                TutorialScene.SetActive(true);
                Msg1.text = "";
                msgWindow.gameObject.SetActive(false);
                blocker.color = new Color(0, 0, 0, 0);
                blocker.gameObject.SetActive(true);
                // Buttons are enabled because steps 10 to 14 point at powerUpButtons entries. Here
                // the pointer sits 40 units below button 0; in steps 11 to 14 it sits 10 units
                // below.
                game.SetActiveAllButtons(true);
                Pointer.gameObject.SetActive(true);
                Pointer.GetComponent<CScreenObject>().x = game.powerUpButtons[0].transform.position.x;
                Pointer.GetComponent<CScreenObject>().y = game.powerUpButtons[0].transform.position.y - 40;
                Msg2.text = TextManager.GetText("TUTORIAL_MSG8");
                Msg2.GetComponent<CScreenObject>().y = -80;
                msgWindow2.gameObject.SetActive(true);
                break;
            case 11:
                Pointer.gameObject.SetActive(true);
                Pointer.GetComponent<CScreenObject>().x = game.powerUpButtons[1].transform.position.x;
                Pointer.GetComponent<CScreenObject>().y = game.powerUpButtons[1].transform.position.y - 10;
                Msg2.text = TextManager.GetText("TUTORIAL_MSG9");
                msgWindow2.gameObject.SetActive(true);
                break;
            case 12:
                Pointer.gameObject.SetActive(true);
                Pointer.GetComponent<CScreenObject>().x = game.powerUpButtons[0].transform.position.x;
                Pointer.GetComponent<CScreenObject>().y = game.powerUpButtons[0].transform.position.y - 10;
                Msg2.text = TextManager.GetText("TUTORIAL_MSG10");
                msgWindow2.gameObject.SetActive(true);
                break;
            case 13:
                Pointer.gameObject.SetActive(true);
                Pointer.GetComponent<CScreenObject>().x = game.powerUpButtons[2].transform.position.x;
                Pointer.GetComponent<CScreenObject>().y = game.powerUpButtons[2].transform.position.y - 10;
                Msg2.text = TextManager.GetText("TUTORIAL_MSG11");
                msgWindow2.gameObject.SetActive(true);
                break;
            case 14:
                Pointer.gameObject.SetActive(true);
                Pointer.GetComponent<CScreenObject>().x = game.powerUpButtons[2].transform.position.x;
                Pointer.GetComponent<CScreenObject>().y = game.powerUpButtons[2].transform.position.y - 10;
                Msg2.text = TextManager.GetText("TUTORIAL_MSG12");
                msgWindow2.gameObject.SetActive(true);
                break;
            case 15:
                TutorialScene.SetActive(true);
                Pointer.gameObject.SetActive(false);
                Msg1.text = TextManager.GetText("TUTORIAL_MSG13");
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                Msg2.GetComponent<CScreenObject>().y = -179;
                msgWindow2.gameObject.SetActive(false);
                msgWindow.gameObject.SetActive(true);
                blocker.color = new Color(0, 0, 0, 0.5f);
                blocker.gameObject.SetActive(true);
                Pointer.gameObject.SetActive(false);
                game.Pause(false, 0.001f);
                break;
            case 16:
                TutorialScene.SetActive(false);
                Pointer.gameObject.SetActive(false);
                break;
            // Entered from Update while the step is already 100, so the step number does not
            // change; the tap at 100 then jumps to 102.
            case 100:
                Msg1.text = TextManager.GetText("TUTORIAL_MSG_SPESIALATK1");
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                msgWindow2.gameObject.SetActive(false);
                Pointer.gameObject.SetActive(false);
                game.SetActiveAllButtons(true);
                blocker.color = new Color(0, 0, 0, 0.5f);
                break;
            case 101:
                TutorialScene.SetActive(false);
                // With both the overlay and the blocker hidden, no tap reaches OnTouchBlocker, so
                // only Update's gauge check leaves step 101.
                blocker.gameObject.SetActive(false);
                break;
            case 102:
                Msg1.text = TextManager.GetText("TUTORIAL_MSG_SPESIALATK2");
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                msgWindow2.gameObject.SetActive(false);
                Pointer.gameObject.SetActive(true);
                game.SetActiveAllButtons(true);
                // The pointer aims at the first power bar, offset 20 right and 20 down. Step 103
                // keeps the same spot, and step 104 moves it to power-up button 0.
                Pointer.GetComponent<CScreenObject>().x = game.PlayerPowerBar[0].transform.position.x + 20;
                Pointer.GetComponent<CScreenObject>().y = game.PlayerPowerBar[0].transform.position.y - 20;
                game.Pause(false, 0.0001f);
                blocker.color = new Color(0, 0, 0, 0.5f);
                blocker.gameObject.SetActive(true);
                break;
            case 103:
                Msg1.text = TextManager.GetText("TUTORIAL_MSG_SPESIALATK3");
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                msgWindow2.gameObject.SetActive(false);
                Pointer.gameObject.SetActive(true);
                game.SetActiveAllButtons(true);
                Pointer.GetComponent<CScreenObject>().x = game.PlayerPowerBar[0].transform.position.x + 20;
                Pointer.GetComponent<CScreenObject>().y = game.PlayerPowerBar[0].transform.position.y - 20;
                blocker.color = new Color(0, 0, 0, 0.5f);
                break;
            case 104:
                Msg1.text = TextManager.GetText("TUTORIAL_MSG_SPESIALATK3A");
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                msgWindow2.gameObject.SetActive(false);
                Pointer.gameObject.SetActive(true);
                game.SetActiveAllButtons(true);
                Pointer.GetComponent<CScreenObject>().x = game.powerUpButtons[0].transform.position.x + 20; 
                Pointer.GetComponent<CScreenObject>().y = game.powerUpButtons[0].transform.position.y - 20;
                blocker.color = new Color(0, 0, 0, 0.5f);
                Pointer.SetAnimState("touchicon_touch", false, null, 10000);
                break;
            case 105:
                TutorialScene.SetActive(false);
                // With the blocker off and input on, the player plays until Update at 105 sees a
                // gauge of at least SPECIALATTACK_GROUPVALUE while GiliranSiapa is 1.
                blocker.gameObject.SetActive(false);
                game.playerArr[0].LockedHitEnabled = false;
                game.playerArr[1].LockedHitEnabled = false;
                game.Pause(false, 0.001f);
                game.SetPredefinedHit(1, true, 0, -135, false, true, null, true);
                game.InputEnabled = true;
                break;
            case 106:
                Msg1.text = TextManager.GetText("TUTORIAL_MSG_SPESIALATK4");
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                msgWindow2.gameObject.SetActive(false);
                Pointer.gameObject.SetActive(false);
                SlideArrow.gameObject.SetActive(false);
                game.SetActiveAllButtons(true);
                blocker.gameObject.SetActive(true);
                // The pointer is positioned at SlideArrow while both are hidden, so step 107 can
                // show them in place.
                Pointer.GetComponent<CScreenObject>().x = SlideArrow.transform.position.x;
                Pointer.GetComponent<CScreenObject>().y = SlideArrow.transform.position.y - 10;
                game.Pause(false, 0.0001f);
                game.SetPredefinedHit(1, true, 0, -135, false, true);
                blocker.color = new Color(0, 0, 0, 0.5f);
                break;
            case 107:
                msgWindow2.gameObject.SetActive(false);
                msgWindow.gameObject.SetActive(false);
                Msg1.text = TextManager.GetText("");
                Msg2.text = TextManager.GetText("");
                SlideArrow.gameObject.SetActive(true);
                AnimationController ac = SlideArrow.GetComponentInChildren<AnimationController>();
                ac.SetAnimState("arrow_up", true, null, 10000, true);
                // Input is enabled and the blocker removed so that the slide can be made, which
                // Update at step 107 detects through game.IsSlide.
                game.SetPredefinedHit(1, true, 0, -135, false, true, game.cock);
                Pointer.gameObject.SetActive(true);
                blocker.gameObject.SetActive(false);
                game.InputEnabled = true;
                break;
            case 108:
                Pointer.gameObject.SetActive(false);
                SlideArrow.gameObject.SetActive(false);
                blocker.gameObject.SetActive(false);
                // The gauge is read before TurnOnSpecialAttackMode, so Drain receives the value
                // from before that call.
                int gauge = game.playerArr[0].SpecialAttackGauge;
                if (game.playerArr[0].TurnOnSpecialAttackMode())
                {
                    // The drain amount is the attack type's integer value times
                    // SPECIALATTACK_GROUPVALUE; for example, a type of 2 drains two group values.
                    game.PlayerPowerBar[0].Drain((int)game.playerArr[0].CurrSpecialAttackType * Game.SPECIALATTACK_GROUPVALUE, gauge);
                    game.ChangePowerUpColor(ContentSettings.UI_COLORS["BLONDE"], 0);
                    game.powerup_mc[0].Show();
                    game.powerup_mc[0].x = game.playerArr[0].x;
                    game.powerup_mc[0].y = game.playerArr[0].y + 50;
                    // This callback resumes the game, shows the target and makes player 0 blink
                    // red. It is registered only when activation succeeded.
                    game.powerup_mc[0].animationController.SetAnimState(0, true, () =>
                        {
                            game.Pause(false, 0.001f);
                            game.target_mc.Show(-1, true, 1);
                            game.playerArr[0].SetBlink(true, Color.red, 3);
                        }
					, 12500);
                }
                // These lines run whether or not activation succeeded. Update then waits at step
                // 108 for the hit ratio to reach zero.
                game.playerArr[0].IsSlide = false;
                game.InputEnabled = false;
                TutorialScene.SetActive(false);
            break;
            case 109:
                TutorialScene.SetActive(true);
                Msg1.text = TextManager.GetText("");
                Msg2.text = TextManager.GetText("TUTORIAL_MSG_SPESIALATK5");
                msgWindow2.gameObject.SetActive(true);
                Pointer.gameObject.SetActive(false);
                SlideArrow.gameObject.SetActive(false);
                game.SetActiveAllButtons(true);
                game.InputEnabled = false;
                blocker.gameObject.SetActive(true);
                game.SetPredefinedHit(1, false, 0, 0, false);
                break;
            case 110:
                TutorialScene.SetActive(false);
                game.InputEnabled = true;
                break;

            case 111:
                TutorialScene.SetActive(true);
                Msg1.text = TextManager.GetText("TUTORIAL_MSG_SPESIALATK6");
                Msg2.text = TextManager.GetText("TAP_TO_CONTINUE");
                msgWindow2.gameObject.SetActive(true);
                msgWindow.gameObject.SetActive(true);
                Pointer.gameObject.SetActive(false);
                SlideArrow.gameObject.SetActive(false);
                game.SetActiveAllButtons(true);
                game.InputEnabled = false;
                blocker.gameObject.SetActive(true);
                game.playerArr[0].LockedHitEnabled = false;
                game.playerArr[1].LockedHitEnabled = false;
                game.Pause(false, 0.0001f);
                break;
            case 112:
                TutorialScene.SetActive(false);
                game.SetActiveAllButtons(true);
                // Clearing this flag makes Start disable the game buttons the next time it runs;
                // the state is then saved through PersistenceManager.
                ApplicationManager.bBarusanDapetSpecialAttack = false;
                Manager<PersistenceManager>.GetInstance().Save();
                break;
        }
    }

    /// <summary>
    /// Waits delay seconds, then enters the step. WaitForSeconds counts scaled time, so a lower
    /// Time.timeScale lengthens the wait, and currTutorialStep keeps its old value until then.
    /// </summary>
    IEnumerator DoSetScene(int scene, float delay)
    {
        yield return new WaitForSeconds(delay);
        SetScene(scene);
    }

    void SetSceneDelayed(int scene, float delay)
    {
        StartCoroutine(DoSetScene(scene, delay));
    }

	/// <summary>
	/// Polls the game each frame once it is initialized and advances the steps whose exit depends
	/// on game state rather than a tap.
	/// </summary>
	void Update () 
    {
        if (game.IsInitialized)
        {
            switch (currTutorialStep)
            {
                // Entry point of the first chain: once GAME_STATE_PREPARE is reached, input stops
                // and step 1 is shown.
                case -1:
                    if (game.gameState == GameStateType.GAME_STATE_PREPARE)
                    {
                        game.Pause(false, 0.01f);
                        game.InputEnabled = false;
                        SetScene(1);
                    }
                    break;
                case 1: // Pause pertama. game state prepare setelah 1 detik loading screen ilang
                    if (game.gameState == GameStateType.GAME_STATE_WAITFORSERVE)
                    {
                        game.Pause(false, 0.001f);
                        SetScene(2);
                    }
                    break;
                case 4:
                    if (game.gameState == GameStateType.GAME_STATE_WAITFORSERVE)
                    {
                        game.InputEnabled = true;
                    }
                    else
                    {
                        game.InputEnabled = false;
                    }
                    // The 0.00001 threshold treats a float hit ratio at or near zero as zero
                    // instead of testing exact equality.
                    if (game.GetHitRatio() <= 0.00001f) // kolek segitiga sudah mentok bagian bawah
                    {
                        game.AdjustCockToDeltaTime(0);
                        game.Pause(false, 0.0001f);
                        SetScene(5);
                    }
                    break;
                case 6: // 3rd pause during 1st serve (d gariskan)
                    if (game.gameState == GameStateType.GAME_STATE_PREPARE)
                    {
                        game.Pause(false, 0.001f);
                        game.InputEnabled = false;
                        SetScene(7);
                    }
                    break;
                case 9: // waiting for awal main
                    if (game.gameState == GameStateType.GAME_STATE_PREPARE)
                    {
                        // Either player must pass 2 points: a score of 3 to 1 moves on, while 2 to
                        // 2 does not.
                        if (game.playerArr[0].Score > 2 || game.playerArr[1].Score > 2)
                        {
                            game.Pause(false, 0.001f);
                            game.InputEnabled = false;
                            SetScene(10);
                        }
                    }
                    break;
                case 100: // 1 sec pause whenever bola nyilang # 1 (Waiting for server dimulai kalau bola nyilang bukan di area ukuran 1)
                    // Either PREPARE or WAITFORSERVE starts the second chain.
                    if (game.gameState == GameStateType.GAME_STATE_PREPARE || game.gameState == GameStateType.GAME_STATE_WAITFORSERVE)
                    {
                        game.Pause(false, 0.01f);
                        game.InputEnabled = false;
                        SetScene(100);
                    }
                    break;
                case 101:
                    if (game.gameState == GameStateType.GAME_STATE_PLAY && game.playerArr[0].SpecialAttackGauge > Game.SPECIALATTACK_GROUPVALUE && game.InputEnabled) // 1 sec pause whenever bola nyilang # 1 (if already dapet spesial attack)
                    {
                        // Input is turned off first because the condition requires InputEnabled.
                        // This stops the check from firing again during the 0.25 s delay, while
                        // the step is still 101.
                        game.InputEnabled = false;
                        SetSceneDelayed(102, 0.25f);
                    }
                    break;
                case 105:
                    // Like step 101, but with >= on the gauge and a turn check on GiliranSiapa. A
                    // gauge exactly at SPECIALATTACK_GROUPVALUE passes here but not at 101.
                    if (game.gameState == GameStateType.GAME_STATE_PLAY && game.playerArr[0].SpecialAttackGauge >= Game.SPECIALATTACK_GROUPVALUE && game.InputEnabled && game.GiliranSiapa == 1) // 1 sec pause whenever bola nyilang # 1 (if already dapet spesial attack)
                    {
                        game.InputEnabled = false;
                        SetSceneDelayed(106, 0.1f);
                    }
                    break;
                case 107:
                    if (game.gameState == GameStateType.GAME_STATE_PLAY && game.IsSlide)
                    {
                        SetScene(108);
                    }
                    break;
                case 108:
                    // This is the same zero test as step 4. It freezes play with
                    // AdjustCockToDeltaTime(0) and a pause before showing the step 109 message.
                    if (game.GetHitRatio() <= 0.00001f) // kolek segitiga sudah mentok bagian bawah
                    {
                        game.AdjustCockToDeltaTime(0);
                        game.Pause(false, 0.001f);
                        SetScene(109);
                    }
                    break;
                case 110:
                    // Step 110 ends once the next serve is awaited, leading to the final message
                    // at 111.
                    if (game.gameState == GameStateType.GAME_STATE_WAITFORSERVE)
                    {
                        SetScene(111);
                    }
                    break;
            }
        }
    }
}
