/*
 * Backdrop whose reactions come from kebo. OnHit picks a kiri or kanan state by code, and the
 * other hooks choose randomly between kebo states. Reset places the picture, picks a colour pair
 * and shows the matching bgAnimated entry, with no sprite tint.
 */
using UnityEngine;

public class BackgroundKampung : Background {
	
	public GameObject [] bgAnimated;
	public AnimationController kebo;
	
	public override void WinningAnimation (int code = 0)
	{
		
	}
	
	public override void Reset (int code = 0)
	{
		if( bgPic != null ) {
			bgPic.xlocal = Random.Range( minBGX, maxBGX );
			int colorIdx = Random.Range(0, Mathf.FloorToInt(bgColor.Length/2));
			RefreshColor(colorIdx);
			
			for( int i=0; i<bgAnimated.Length; i++ ) {
				// Only the entry whose index equals the colour pair is active.
				bgAnimated[i].SetActive( i == colorIdx );
			}
		}
	}
	
	public override void OnHit( int code = 0) {
		if( code == 0) {
			kebo.SetAnimState("kebo_lirikkiri", true, null);	
		}
		else {
			kebo.SetAnimState("kebo_lirikkanan", true, null);	
		}
		
	}
	
	public override void OnMasuk( int code = 0) {
		// Random.Range(0,2) returns 0 or 1 with equal odds, splitting between kebo_makan and
		// kebo_laugh.
		if( UnityEngine.Random.Range(0,2) == 0 ) {
			kebo.SetAnimState("kebo_makan", true, null);	
		}
		else {
			kebo.SetAnimState("kebo_laugh", true, null);
		}
	}
	
	public override void OnEjek2an( int code = 0) {
			
	}
	
	public override void OnPrepareGame( int code = 0) {
		// Preparing a game chooses between makan and idle rather than laugh.
		if( UnityEngine.Random.Range(0,2) == 0 ) {
			kebo.SetAnimState("kebo_makan", true, null);	
		}
		else {
			kebo.SetAnimState("kebo_idle", true, null);	
		}
	}
	
	public override void OnKeluar( int code = 0) {
		if( UnityEngine.Random.Range(0,2) == 0 ) {
			kebo.SetAnimState("kebo_makan", true, null);	
		}
		else {
			kebo.SetAnimState("kebo_laugh", true, null);	
		}
	}
	
	public override void OnSomethingExciting ( int code = 0) {
		kebo.SetAnimState("kebo_laugh", true, null);
	}
	
}
