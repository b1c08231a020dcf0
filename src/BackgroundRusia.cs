/*
 * Backdrop with an optional referee. Each hook returns early when wasit is unassigned, and
 * otherwise plays a kiri or kanan wasit state chosen by whether code is 0. Reset places the
 * picture, picks a colour pair, enables only the bgAnimated entry at that index and, once, darkens
 * the referee sprites not tagged nocolour.
 */
using UnityEngine;

public class BackgroundRusia : Background {
	
	public GameObject [] bgAnimated;
	public ParticleSystem snow;
	public AnimationController wasit;
	bool bWasitTinted;
	
	public override void OnHit( int code = 0) {
		
		// Lets scenes run without a referee, and the same guard opens every hook below.
		if( wasit == null ) {
			return ;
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
			return ;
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
			return ;
		}
		
		wasit.SetAnimState("wasit_idle", true, null);
	}
	
	public override void OnKeluar( int code = 0) {
		
		if( wasit == null ) {
			return ;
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
			return ;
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
				// With two pairs and three entries, the third entry is never shown.
				bgAnimated[i].SetActive( i == colorIdx );
			}
		}
		
		
		
		if( wasit != null && !bWasitTinted ) {
			bWasitTinted = true;
			SpriteRenderer[] spr = wasit.GetComponentsInChildren<SpriteRenderer>();
			for( int i=0; i<spr.Length; i++ ) {
				// Skips "nocolour" sprites; the others are dimmed on the first Reset only.
				if( spr[i].tag != "nocolour") {
					// Example: white (1,1,1,1) becomes (0.85,0.85,0.95,1).
					spr[i].color = spr[i].color*new Color( 0.85f, 0.85f, 0.95f );
				}
			}
		}
		
	}
	
}
