/*
 * Backdrop whose referee is optional. Each hook returns early when wasit is unassigned, and
 * otherwise picks a kiri or kanan state by whether code is 0. Reset places the picture, picks a
 * colour pair, shows the matching bgAnimated entry and, on its first run, darkens the referee
 * sprites that are not tagged nocolour.
 */
using UnityEngine;

public class BackgroundJerman : Background {
	
	public GameObject[] bgAnimated;
	public GameObject lampu;
	public AnimationController wasit;
	bool bWasitTinted;
	
	public override void OnHit( int code = 0) {
		
		// Keeps scenes without a referee working, and the same guard opens every hook below.
		if( wasit == null ) {
			return;
		}
		
		if( code == 0) {
			wasit.SetAnimState("wasit_lirikkiri", true, null);	
		}
		else {
			wasit.SetAnimState("wasit_lirikkanan", true, null);	
		}
		
	}
	
	public override void OnMasuk( int code = 0) {
		
		if( wasit == null ) {
			return;
		}
		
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
		
		if( wasit == null ) {
			return;
		}
		
		wasit.SetAnimState("wasit_idle", true, null);
	}
	
	public override void OnKeluar( int code = 0) {
		
		if( wasit == null ) {
			return;
		}
		
		if( code == 0) {
			wasit.SetAnimState("wasit_kalahkiri", true, null);	
		}
		else {
			wasit.SetAnimState("wasit_kalahkanan", true, null);	
		}
	}
	
	public override void OnSomethingExciting ( int code = 0) {
		
		if( wasit == null ) {
			return;
		}
		
		wasit.SetAnimState("wasit_pusing", true, null);	
	}
	
	public override void Reset (int code = 0)
	{
		if( bgPic != null ) {
			bgPic.xlocal = Random.Range( minBGX, maxBGX );
			int colorIdx = Random.Range(0, Mathf.FloorToInt(bgColor.Length/2));
			RefreshColor(colorIdx);
			
			for( int i=0; i<bgAnimated.Length; i++ ) {
				// The index shared with RefreshColor decides which single animated entry is
				// visible.
				bgAnimated[i].SetActive( i == colorIdx );
			}
		}
		
		if( wasit != null && !bWasitTinted ) {
			bWasitTinted = true;
			SpriteRenderer[] spr = wasit.GetComponentsInChildren<SpriteRenderer>();
			for( int i=0; i<spr.Length; i++ ) {
				// "nocolour" sprites keep their colour; the rest are dimmed, on the first Reset only.
				if( spr[i].tag != "nocolour") {
					// Example: white (1,1,1,1) becomes (0.85,0.85,0.95,1).
					spr[i].color = spr[i].color*new Color( 0.85f, 0.85f, 0.95f );
				}
			}
		}
		
	}
}
