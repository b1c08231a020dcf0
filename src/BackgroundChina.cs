/*
 * Variant of BackgroundCity that overrides every City hook and Reset, so City's null checks never
 * run for it, and the hooks here call wasit unguarded. Reset places the picture, picks a colour
 * pair, enables the matching inherited bgAnimated entry and darkens the referee once.
 */
using UnityEngine;

public class BackgroundChina : BackgroundCity {
	
	public AnimationController [] arrLamps;
	
	/// <summary>
	/// Hides City's field of the same name, and every override in this class reads this one.
	/// </summary>
	public AnimationController wasit;
	/// <summary>
	/// Also hides City's flag, so the two tint states are separate.
	/// </summary>
	bool bWasitTinted;
	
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
		
		// The referee is darkened on the first Reset only.
		if( wasit != null && !bWasitTinted ) {
			bWasitTinted = true;
			SpriteRenderer[] spr = wasit.GetComponentsInChildren<SpriteRenderer>();
			for( int i=0; i<spr.Length; i++ ) {
				// Example: a white (1,1,1,1) sprite ends at (0.85,0.85,0.95,1).
				spr[i].color = spr[i].color*new Color( 0.85f, 0.85f, 0.95f );
			}
		}
	}
}
