/*
 * Backdrop whose reactions come from kebo rather than a referee. OnHit picks a lirik kiri or kanan
 * state by whether code is 0, and the other hooks request gajah_idle. Reset matches bgAnimated to
 * the random colour pair and applies no sprite tint.
 */
using UnityEngine;

public class BackgroundIndia : Background {
	
	public GameObject [] bgAnimated;
	public AnimationController kebo;
	
	public override void Reset (int code = 0)
	{
		if( bgPic != null ) {
			bgPic.xlocal = Random.Range( minBGX, maxBGX );
			int colorIdx = Random.Range(0, Mathf.FloorToInt(bgColor.Length/2));
			RefreshColor(colorIdx);
			
			for( int i=0; i<bgAnimated.Length; i++ ) {
				bgAnimated[i].SetActive( i == colorIdx );
			}
		}
	}
	
	public override void OnHit( int code = 0) {
		if( code == 0) {
			// These state names use spaces, unlike the underscored gajah_idle used elsewhere in
			// this class.
			kebo.SetAnimState("gajah lirik kiri", true, null);	
		}
		else {
			kebo.SetAnimState("gajah lirik kanan", true, null);	
		}
		
	}
	
	public override void OnMasuk( int code = 0) {
		// Random.Range(0,2) returns 0 or 1, and both branches request gajah_idle, so the outcome
		// is the same either way.
		if( Random.Range(0,2) == 0 ) {
			kebo.SetAnimState("gajah_idle", true, null);	
		}
		else {
			kebo.SetAnimState("gajah_idle", true, null);
		}
	}
	
	public override void OnEjek2an( int code = 0) {
	}
	
	public override void OnPrepareGame( int code = 0) {
		if( Random.Range(0,2) == 0 ) {
			kebo.SetAnimState("gajah_idle", true, null);	
		}
		else {
			kebo.SetAnimState("gajah_idle", true, null);
		}
	}
	
	public override void OnKeluar( int code = 0) {
		if( Random.Range(0,2) == 0 ) {
			kebo.SetAnimState("gajah_idle", true, null);	
		}
		else {
			kebo.SetAnimState("gajah_idle", true, null);
		}
	}
	
	public override void OnSomethingExciting ( int code = 0) {
		kebo.SetAnimState("gajah_idle", true, null);
	}
	
}
