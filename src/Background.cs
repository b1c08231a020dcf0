/*
 * Base backdrop that places bgPic at a random horizontal offset, picks a random colour pair and
 * tints the child sprites to match, and can fade a shade sprite. Start calls the virtual Reset, so
 * a subclass override runs in its place. Reset passes a pair index to RefreshColor, which sends
 * the pair to bgGradient and derives one flat tint for the sprites. The event hooks do nothing
 * here and are filled in by subclasses. StartShade stores the step and limit in fields that
 * DoShade reads every frame.
 */
using UnityEngine;
using System.Collections;

public class Background : MonoBehaviour {

    /// <summary>
    /// Read as consecutive pairs, where pair i is elements 2i and 2i+1, so with an odd length
    /// RefreshColor never uses the last entry.
    /// </summary>
    public Color[] bgColor;
	/// <summary>
	/// One signed grey offset per colour pair, indexed by pair number rather than by colour.
	/// </summary>
	public float[] bgColorAdd;
	
	public SpriteRenderer shade;
	
	public GradientBackground bgGradient;
	public GameObject [] hideableObjects;
	
	public int maxBGX;
	public int minBGX;
	
	private float dAlpha;
	private float maxAlpha;

	
	public CScreenObject bgPic;
	
	public Color BGColor {
		get {
			return ( bgColor[ Random.Range(0,bgColor.Length) ] );	
		}
	}

	public virtual void WinningAnimation ( int code = 0 ) {
		
	}
	
	public virtual void OnHit( int code = 0 ) {
		
	}
	
	public virtual void OnMasuk( int code = 0 ) {
		
	}
	
	public virtual void OnEjek2an( int code = 0 ) {
		
	}
	
	public virtual void OnPrepareGame( int code = 0 ) {
		
	}
	
	public virtual void OnKeluar( int code = 0 ) {
		
	}
	
	
	public virtual void OnSomethingExciting ( int code = 0 ) {
		
	}
	
	
	
	
	public void HideObjects ( bool bShow = true ) {
		for( int i=0; i<hideableObjects.Length; i++ ) {
			hideableObjects[i].SetActive( bShow );	
		}
	}
	
	public virtual void Reset ( int code = 0 ) {

		if( bgPic != null ) {
			bgPic.xlocal = Random.Range( minBGX, maxBGX );
			// Integer Random.Range excludes the upper bound, so with six colours the pair index is
			// 0, 1 or 2.
			int colorIdx = Random.Range(0, Mathf.FloorToInt(bgColor.Length/2));
			RefreshColor(colorIdx);
		}
	}
	
	IEnumerator DoShade ( ) {
		// Steps alpha once per frame while it stays within 0..maxAlpha; a negative dAlpha fades
		// out and a positive one fades in.
		while( shade.color.a >= 0 && shade.color.a <= maxAlpha ) 
		{
			Color tmp = shade.color;
			tmp.a += dAlpha;
			shade.color = tmp;
			
			yield return null;
		}
		
		// The last step can overshoot either end, so alpha is clamped, and fading to zero also
		// deactivates the shade.
		if( shade.color.a <= 0 ) {
			Color tmp = shade.color;
			tmp.a = 0;
			shade.color = tmp;
			shade.gameObject.SetActive( false );
		}
		
		if( shade.color.a >= maxAlpha ) {
			Color tmp = shade.color;
			tmp.a = maxAlpha;
			shade.color = tmp;
		}
	}
	
	/// <summary>
	/// A second call overwrites the shared fields, so an earlier DoShade that is still running
	/// takes the new step as well.
	/// </summary>
	public void StartShade ( float dA = 0.01f, float maxAlpha_ = 1.0f ) {
		dAlpha = dA;
		maxAlpha = maxAlpha_;
		shade.gameObject.SetActive( true );
		StartCoroutine( DoShade() );
	}
	
	
	// Use this for initialization
	void Start () {
		Reset ( 0 );
	}

	public void RefreshColor ( int colorIdx = -1 ) {

		if (bgColor.Length <= 1) {
			return; // invalid bgColors
		}

		if( colorIdx < 0 ) {
			colorIdx = Random.Range(0, Mathf.FloorToInt(bgColor.Length/2));
		}
		
		bgGradient.ChangeColor(bgColor[colorIdx*2+1],bgColor[colorIdx*2]);
		
		
		// Midpoint of the pair plus a grey offset: (0.2,0.4,0.6) and (0.6,0.8,1.0) give
		// (0.4,0.6,0.8), and an offset of -0.1 makes that (0.3,0.5,0.7).
		Color addColor = Color.Lerp( bgColor[colorIdx*2+1],bgColor[colorIdx*2], 0.5f);
		
		if( bgColorAdd[colorIdx]>0.0f ) {
			 addColor +=  new Color ( Mathf.Abs(bgColorAdd[colorIdx]), Mathf.Abs(bgColorAdd[colorIdx]), Mathf.Abs(bgColorAdd[colorIdx]) );	
		}
		else {
			 addColor -=  new Color ( Mathf.Abs(bgColorAdd[colorIdx]), Mathf.Abs(bgColorAdd[colorIdx]), Mathf.Abs(bgColorAdd[colorIdx]) );	
		}
					
		// Adding or subtracting a Color also moves alpha by one, so alpha is forced back to
		// opaque.
		addColor.a= 1.0f;
		
		SpriteRenderer [] arr = bgPic.GetComponentsInChildren<SpriteRenderer>();
		for( int i =0; i<arr.Length; i++) {
			// A nocolour sprite that has a ColorBack gets its oriColor scaled by the tint, and one
			// without a ColorBack is left alone; ekspresi sprites are skipped; every other sprite
			// takes the flat tint.
			if( arr[i].tag == "nocolour") {
				ColorBack cb = arr[i].GetComponent<ColorBack>();
				if( cb != null ) {
					arr[i].color = cb.oriColor * addColor;
				}
			}
			else if( arr[i].tag != "ekspresi") {
				arr[i].color = addColor;
			}
		}
		
	}
	
	
}
