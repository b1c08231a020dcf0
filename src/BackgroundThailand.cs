/*
 * Background variant that drives the kebo animation controller from event hooks; Reset randomizes
 * two background offsets and picks a color index that also chooses the active animated object.
 */
using UnityEngine;

public class BackgroundThailand : Background 
{
    public GameObject[] bgAnimated;
    public AnimationController kebo;
    public CScreenObject bgPic2;

    /// <summary>
    /// Code 0 plays the left-look state, and any other code plays the right-look one.
    /// </summary>
    public override void OnHit(int code = 0)
    {
        if (code == 0)
            kebo.SetAnimState("monyet lirik kiri", true, null, 1, false, false, true);
        else
            kebo.SetAnimState("monyet lirik kanan", true, null, 1, false, false, true);
    }
    public override void OnMasuk(int code = 0)
    {
        if (Random.Range(0, 2) == 0)
            kebo.SetAnimState("monyet idle", true, null, 1, false, false, true);
        else
            kebo.SetAnimState("monyet idle", true, null, 1, false, false, true);
    }

    public override void OnEjek2an(int code = 0)
    {          
    }
    public override void OnPrepareGame(int code = 0)
    {
        if (Random.Range(0, 2) == 0)
            kebo.SetAnimState("monyet idle", true, null, 1, false, false, true);
        else
            kebo.SetAnimState("monyet idle", true, null, 1, false, false, true);
    }

    public override void OnKeluar(int code = 0)
    {
        if (Random.Range(0, 2) == 0)
            kebo.SetAnimState("monyet idle", true, null, 1, false, false, true);
        else
            kebo.SetAnimState("monyet idle", true, null, 1, false, false, true);

    }
    public override void OnSomethingExciting(int code = 0)
    {
        kebo.SetAnimState("monyet idle", true, null, 1, false, false, true);
    }

    /// <summary>
    /// When bgPic is null, nothing changes.
    /// </summary>
    public override void Reset(int code = 0)
    {
        if (bgPic != null)
        {
            bgPic.xlocal = Random.Range(minBGX, maxBGX);
            // bgPic2 gets a range 1.5 times wider: minBGX -10 and maxBGX 10 give -15 to 15.
            bgPic2.xlocal = Random.Range((float)minBGX * 1.5f, (float)maxBGX * 1.5f);
            // Integer Random.Range excludes its upper bound, so six colors give idx 0, 1 or 2.
            int idx = Random.Range(0, Mathf.FloorToInt((float)bgColor.Length / 2));
            RefreshColor(idx);
            // Only the object at idx stays active, and the rest are switched off.
            for (int i = 0; i < bgAnimated.Length; i++)
            {
                bgAnimated[i].SetActive(i == idx);
            }
        }
    }
}
