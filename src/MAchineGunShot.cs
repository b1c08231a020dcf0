/*
 * Plays a volley of shuttlecock shots from one player at the other and reports when it ends. Init
 * records the attacker and whether the defender blocks, then StartHitting builds an 11-point path
 * for one shot and starts the swing animation, spark and sound. Update moves the shuttle along
 * that path at one point per target frame and plays the block or hit reaction once near the
 * target. At the end of the path Update either starts the next shot or disables itself and invokes
 * the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class MAchineGunShot : MonoBehaviour {
    public ShuttleCock cock;
    /// <summary>
    /// Seven points from the start to the jittered target, then four past it; rebuilt by each
    /// StartHitting.
    /// </summary>
    List<CPosition> pathArr = null;
    public CScreenObject hitspark_mc;
    public Player[] player;
    public int attacker;
    /// <summary>
    /// Position along pathArr in points: the whole part is the segment index, the fraction is the
    /// blend within that segment.
    /// </summary>
    float tCurr = 0;
    int TIME_STEP = 10;
    /// <summary>
    /// Shots left after the current one; starting at 6, each path end decrements it and only -1
    /// stops, so a volley is seven shots.
    /// </summary>
    int countAttack;
    int resultHit;
    public CScreenObject kepukul_mc;
    public System.Action<int, bool> callback;
    bool bBertahan;
    bool bImpact;

    public void Init(int attacker_, int countPukul, System.Action<int, bool> cb, bool bertahan = true)
    {
        attacker = attacker_;
        countAttack = 6;
        bBertahan = bertahan;
        if (countAttack < 2)
        {
            countAttack = 2;
        }
        resultHit = countAttack;
        
        callback = cb;
        // The first shot begins inside Init.
        StartHitting(attacker);
    }

    public void StartHitting(int idx = 0)
    {
        tCurr = 0;
        bImpact = false;
        // The shuttle starts 100 above the attacker and 20 to its side, +20 for player 0 and -20
        // for player 1.
        cock.x = player[idx].x + (idx == 0 ? 20 : -20);
        cock.y = player[idx].y + 100;

        // With two players, (idx + 1) % 2 maps 0 to 1 and 1 to 0.
        int defender = (idx + 1) % 2;
        float tX = player[defender].x + (defender == 0 ? 30 : -30);
        float tY = player[defender].y + 100;

        // Integer Random.Range excludes its max, so each axis shifts by 10 to 29 units with a
        // random sign.
        tX = tX + (Random.Range(10, 30) * (Random.Range(0, 2) == 0 ? -1 : 1));
        tY = tY + (Random.Range(10, 30) * (Random.Range(0, 2) == 0 ? -1 : 1));

        TIME_STEP = 7;
        // Per-point steps, e.g. start x 120 and target x 50 give (50 - 120) / 7 = -10, reaching 50
        // at point 7.
        float theStepX = (tX - cock.x) / TIME_STEP;
        float theStepY = (tY - cock.y) / TIME_STEP;
        pathArr = new List<CPosition>();

        for (int ii = 1; ii <= TIME_STEP; ii++)
        {
            pathArr.Add(new CPosition() { x = (theStepX * ii) + cock.x, y = (theStepY * ii) + cock.y });
        }

        // Past the target the path keeps going for four points with a new random x step and a y
        // step of 10 to 29 that only increases y.
        theStepX = (Random.Range(10, 30) * (Random.Range(0, 2) == 0 ? -1 : 1));
        theStepY = Random.Range(10, 30);
        for (int ii = 1; ii <= 4; ii++)
        {
            pathArr.Add(new CPosition() { x = (theStepX * ii) + tX, y = (theStepY * ii) + tY });
        }

        // At or below the land height the grounded swing plays, otherwise the jumping one.
        if (player[idx].y <= Game.GAMESCREEN_LAND)
        {
            player[idx].SetAnimState("pukul", true, true);
        }
        else
        {
            player[idx].SetAnimState("pukul_lompat", true, true);
        }

        player[idx].AnimSpeed = 2;

        

        player[idx].SetEkspresi("semangatmukul");
        
        hitspark_mc.x = cock.x;
        hitspark_mc.y = cock.y;
        hitspark_mc.Show();

        // Tinted red and semi-transparent while shots fly; reset to white when the volley ends.
        cock.transform.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, .2f, .2f, 0.7f);

        Manager<SoundManager>.GetInstance().PlaySound((Random.Range(0, 2) == 0 ? SoundFXType.SWIPE1 : SoundFXType.SWIPE2));
    }

    // Update is called once per frame
    void Update() {
        // Converts frame time into target frames, e.g. deltaTime 1/30 s at a 60 fps target gives
        // 2, so path speed follows the target rate rather than the actual rate.
        float ticks = Time.deltaTime / (1.0f / (float)Application.targetFrameRate);

        tCurr += ticks;
        int pointIdx = (int)Mathf.Floor(tCurr);
        // Interpolates between pointIdx and pointIdx + 1, so it stops one point before the end of the path.
        if (tCurr < pathArr.Count - 1)
        {
            float t = tCurr - pointIdx;
            cock.x = pathArr[pointIdx].x + ((pathArr[pointIdx + 1].x - pathArr[pointIdx].x) * t);
            cock.y = pathArr[pointIdx].y + ((pathArr[pointIdx + 1].y - pathArr[pointIdx].y) * t);
            if (tCurr < pathArr.Count)
            {
                // Points the shuttle along its current segment, in radians from Atan2.
                cock.rotation = Mathf.Atan2(pathArr[pointIdx + 1].y - pathArr[pointIdx].y, pathArr[pointIdx + 1].x - pathArr[pointIdx].x);
            }

            // Fires once a shot, when the shuttle leaves the last target point, index 6 of 11. With
            // large frame steps pointIdx can skip it, and then no impact plays.
            if (pointIdx == pathArr.Count - 5 && !bImpact)
            {
                bImpact = true;
                // Blocking plays the block animation with a second spark; otherwise a hit
                // animation and a pained voice play. Both show kepukul_mc for 0.31 and play a hit
                // sound.
                if (bBertahan)
                {
                    player[(attacker + 1) % 2].SetAnimState("block", true, true);
                    player[(attacker + 1) % 2].AnimSpeed = 2;

                    player[(attacker + 1) % 2].SetEkspresi("semangatmukul");

                    kepukul_mc.x = cock.x;
                    kepukul_mc.y = cock.y;

                    hitspark_mc.x = cock.x;
                    hitspark_mc.y = cock.y;
                    hitspark_mc.Show();

                    kepukul_mc.rotation = Random.Range(0, 360);
                    kepukul_mc.Show(.31f, true);
                }
                else
                {
                    // Random.Range(1, 3) yields 1 or 2, so hit1 or hit2.
                    player[(attacker + 1) % 2].SetAnimState("hit" + Random.Range(1, 3), true, true);
                    player[(attacker + 1) % 2].AnimSpeed = 2;

                    player[(attacker + 1) % 2].SetEkspresi("sakit");

                    kepukul_mc.x = cock.x;
                    kepukul_mc.y = cock.y;
                    kepukul_mc.rotation = Random.Range(0, 360);
                    kepukul_mc.Show(.31f, true);

                    // Builds a name such as GIRLHIT_3 from the gender (0 gives BOY) and a number
                    // from 1 to 3; Enum.Parse throws unless SoundFXType has that member.
                    Manager<SoundManager>.GetInstance().PlaySound((SoundFXType)System.Enum.Parse(typeof(SoundFXType), ((player[(attacker + 1) % 2].playerData.Gender == 0 ? "BOY" : "GIRL") + "HIT_" + Random.Range(1, 4))));
                }

                Manager<SoundManager>.GetInstance().PlaySound((Random.Range(0, 2) == 0 ? SoundFXType.HIT1 : SoundFXType.HIT2));
            }
        }
        else
        {
            countAttack--;
            if (countAttack < 0)
            {
                // Disabling stops Update, so the callback fires once per volley; the tint is reset
                // only when a callback is set.
                enabled = false;
                if (callback != null)
                {
                    cock.transform.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                    callback(attacker, bBertahan);
                }
            }
            else
            {
                // Uses the same attacker again, so every shot in a volley goes the same way.
                StartHitting(attacker);
            }
        }
	}
}
