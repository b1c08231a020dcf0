/*
 * Brazil backdrop. Reset repeats the base offset and colour pick, shows only the bgAnimated entry
 * at the chosen pair index, and darkens the referee's sprites once. Each hook plays a wasit state,
 * with code 0 choosing the kiri variant and any other value the kanan one.
 */
using UnityEngine;

public class BackgroundBrazil : Background {
	
	public GameObject [] bgAnimated;
	public AnimationController wasit;
	bool bWasitTinted;
	
	public override void WinningAnimation (int code = 0)
	{
	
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
	
	public override void Reset (int code = 0)
	{
		if( bgPic != null ) {
			bgPic.xlocal = Random.Range( minBGX, maxBGX );
			// The same index drives RefreshColor and bgAnimated, which keeps the animated layer
			// matched to the colours.
			int colorIdx = Random.Range(0, Mathf.FloorToInt(bgColor.Length/2));
			RefreshColor(colorIdx);
			
			for( int i=0; i<bgAnimated.Length; i++ ) {
				// bgAnimated lines up with the colour pairs, so entries past the pair count stay
				// inactive.
				bgAnimated[i].SetActive( i == colorIdx );
			}
		}
		
		if( wasit != null && !bWasitTinted ) {
			// Multiplies the current colour, so it is applied on the first Reset only.
			bWasitTinted = true;
			SpriteRenderer[] spr = wasit.GetComponentsInChildren<SpriteRenderer>();
			for( int i=0; i<spr.Length; i++ ) {
				// A white sprite becomes (0.85, 0.85, 0.95), and its alpha is kept because it is
				// multiplied by 1.
				spr[i].color = spr[i].color*new Color( 0.85f, 0.85f, 0.95f );
			}
		}
		
	}
}
