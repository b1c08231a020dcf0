/*
 * Stadium backdrop that, besides the referee hooks, runs an endless coroutine making random
 * KelapKelip items call Kelap at random intervals. Reset reuses the base offset and colour pick,
 * restarts that coroutine at normal pace and sets wasit idle. WinningAnimation makes it ten times
 * faster until the next Reset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class BackgroundStadium : Background {
	
	public GameObject kelipPrefab;
	public List<KelapKelip> kelipColl;
	
	public List<CScreenObject> lampu;
	
	float animDelay;
	bool bLagiCepat;
	
	public AnimationController wasit;
	
	void DestroyAndClean () {
		
	}

	public override void OnHit( int code = 0) {
		if( code == 0) {
			wasit.SetAnimState("wasit_lirikkiri", true, null);	
		}
		else {
			wasit.SetAnimState("wasit_lirikkanan", true, null);	
		}
		
	}
	
	public override void OnMasuk( int code = 0) {
		if( code == 0) {
			wasit.SetAnimState("wasit_menangkiri", true, null);	
		}
		else {
			wasit.SetAnimState("wasit_menangkanan", true, null);	
		}
	}
	
	public override void OnEjek2an( int code = 0) {
		
	}
	
	public override void OnPrepareGame( int code = 0) {
		wasit.SetAnimState("wasit_idle", true, null);
	}
	
	public override void OnKeluar( int code = 0) {
		if( code == 0) {
			wasit.SetAnimState("wasit_kalahkiri", true, null);	
		}
		else {
			wasit.SetAnimState("wasit_kalahkanan", true, null);	
		}
	}
	
	public override void OnSomethingExciting ( int code = 0) {
		wasit.SetAnimState("wasit_pusing", true, null);	
	}
	
	
	/// <summary>
	/// Replaces the base Start, and the referee tint here runs once per object and skips nocolour
	/// sprites.
	/// </summary>
	void Start () {
		Reset ( 0 );
		
		if( wasit != null ) {
			SpriteRenderer[] spr = wasit.GetComponentsInChildren<SpriteRenderer>();
			for( int i=0; i<spr.Length; i++ ) {
				if( spr[i].tag != "nocolour") {
					spr[i].color = spr[i].color*new Color( 0.85f, 0.85f, 0.95f );
				}
			}
		}
	
	}
	
	public override void WinningAnimation (int code = 0)
	{
		bLagiCepat = true;
	}
	
	public override void Reset (int code = 0)
	{
		base.Reset(0);
		// Ends every coroutine on this component, including a DoShade fade started through
		// StartShade, so only one flashing loop runs after the restart.
		StopAllCoroutines();
		
		bLagiCepat = false;
		// Started by name, so this string must match the method name.
		StartCoroutine("DoDelayedAnimation");
		wasit .SetAnimState("wasit_idle", true, null);
	}
	
	public IEnumerator DoDelayedAnimation () {
		while( true ) {
			// Gives 0 to Count-1 flashes per cycle, picked with repeats allowed; an empty list
			// gives 0, so nothing flashes.
			int countAnimObj = Random.Range(0,kelipColl.Count);
			for( int i=0; i<countAnimObj; i++ ) {
				// munculin animasi kilatan
			
				int idx = Random.Range (0, kelipColl.Count);
				kelipColl[idx].Kelap();
				
			}
			
			// Float Random.Range gives 0 to 3 seconds, divided by 10 once WinningAnimation has
			// run: a draw of 1.5 waits 0.15 s.
			animDelay = Random.Range(0,3.0f)/(bLagiCepat?10.0f:1.0f);
			yield return new WaitForSeconds(animDelay);
		}
	}
}
