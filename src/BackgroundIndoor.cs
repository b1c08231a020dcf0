/*
 * Indoor backdrop that drives a referee from the event hooks, while colour and position come from
 * the inherited base Reset.
 */
using UnityEngine;

public class BackgroundIndoor : Background {

	public AnimationController wasit;
	
	public override void WinningAnimation (int code = 0)
	{
	
		
	}
	
	/// <summary>
	/// Replaces Background's Start. It runs Reset, then darkens the referee once per object, and
	/// later Reset calls leave the tint alone.
	/// </summary>
	void Start () {
		Reset ( 0 );
		
		if( wasit != null ) {
			SpriteRenderer[] spr = wasit.GetComponentsInChildren<SpriteRenderer>();
			for( int i=0; i<spr.Length; i++ ) {
				// Example: a (1,1,1,1) sprite ends at (0.85,0.85,0.95,1).
				spr[i].color = spr[i].color*new Color( 0.85f, 0.85f, 0.95f );
			}
		}
		
	}
	
	public override void OnHit( int code = 0) {
		if( code == 0) {
			// code 0 picks the kiri state and any other value the kanan one; OnMasuk and OnKeluar
			// split the same way.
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
}
