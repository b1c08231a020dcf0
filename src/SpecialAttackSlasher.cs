/*
 * Runs the slash special attack for MAX_TIME frame ticks. Init shows the scene, resets the shuttle
 * and derives per-player fill increments from stats; OnPress and OnRelease score vertical swipes
 * for a human attacker. Update fills an AI attacker's bar automatically, drives the countdown, and
 * at time-out freezes the attacker's pose and reports the bar to the game.
 */
using UnityEngine;

public class SpecialAttackSlasher : MonoBehaviour {

	public UI2DSprite bunderWaktu;
	public UILabel timeLabel;
	private Game game;
	
	public Player[] player;
	public Fillbar[] playerFillbar;
	public ShuttleCock cock;
	private float MAX_BAR = 140;
	private float MAX_TIME = 180;
	private float[] incFillbar = new float[2];
	private float[] bar = new float[2];
	
	private int idxAi = 0;
	private int idxHuman = 0;
	
	public GameObject SlasherScene;
	public AnimationController pointer;
	public AnimationController arrowUp;
	
	private int attacker;
	
	// Use this for initialization
	void Start () {
		// A disabled Game component means the GameEndless component is used instead.
		game = GetComponent<Game>();
		if(!game.enabled)
			game = GetComponent<GameEndless>();
	}
	
	public void Disable(){
		SlasherScene.SetActive(false);
	}
	
	Vector3 posTouchStart =  new Vector3();
	public UILabel instructionLabel;
	
	public void OnPress(){
		posTouchStart.x = Input.mousePosition.x;
		posTouchStart.y = Input.mousePosition.y;
		cock.gameObject.GetComponent<SpriteRenderer>().color = Color.red;
	}
	
	public void OnRelease(){
			
		if(bFreeze)
			return;
		if(idxHuman == attacker){
			// A swipe counts when it moves under 130 px sideways and over 100 px vertically in
			// either direction; only a human attacker scores.
			if(Mathf.Abs(posTouchStart.x - Input.mousePosition.x) < 130){
				if(Mathf.Abs(posTouchStart.y - Input.mousePosition.y) > 100){
					bar[attacker] += incFillbar[attacker];
					cock.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
				}	
			}
		}
	}
	
	public void Init(int idx){
		attacker  = idx;
		SlasherScene.SetActive(true);
		
		instructionLabel.text = TextManager.GetText("SPECIALATK_SLASHER_INSTRUCTION",string.Empty);
		
		pointer.gameObject.SetActive(!player[attacker].bAI);
		
		pointer.SetAnimState("touchicon_slideup", true, null, 1, false, false, true);
		
		arrowUp.gameObject.SetActive(!player[attacker].bAI);
		arrowUp.SetAnimState("slideup" , true, null , 1 , false , false , true);
		
		cock.Reset();
		cock.SetEffect(true, Color.red, Color.yellow);		
		
		pointer.gameObject.transform.position = Vector3.zero;
		arrowUp.gameObject.transform.position = Vector3.zero;
		
		bar[0] = 0;
		bar[1] = 0;
		
		// Fill per swipe; e.g. sty 60 and pow 30 give 60, so three swipes pass MAX_BAR 140.
		incFillbar[0] = (player[0].properties["sty"] + player[0].properties["pow"]) / 1.5f;
		incFillbar[1] = (player[1].properties["sty"] + player[1].properties["pow"]) / 1.5f;
		
		bFreeze = false;
		freezeCounter = 0;

		if(player[0].bAI){
			idxAi = 0;
			idxHuman = 1;
		}else{
			idxAi = 1;
			idxHuman = 0;
		}
		

		tCurr = 0;
		
		playerFillbar[0].x = player[0].x - 50;
		playerFillbar[0].y = player[0].y + 50;
		playerFillbar[0].gameObject.SetActive(attacker == 0);
		
		playerFillbar[1].x = player[1].x + 50;
		playerFillbar[1].y = player[1].y + 50;
		playerFillbar[1].gameObject.SetActive(attacker == 1);
	}
	private float tCurr = 0;
	private bool bFreeze = false;
	private int freezeCounter = 0;
	private Vector3 posTouchEnd;
	// Update is called once per frame
	void Update () {
		
		// After time-out, waits for more than 100 Update calls, then passes the bar as an int to
		// the game on every further frozen Update.
		if(bFreeze){
			freezeCounter ++;
			if(freezeCounter > 100){
				game.EndSpesialAttackAndContinue(SpecialAttackType.SUPER_LOB, attacker, (int)bar[attacker]);
			}
			return;
		}
		
		// dt is in frame ticks: 1 at exactly the target frame rate.
		float dt = Time.deltaTime / (1.0f / Application.targetFrameRate);
		tCurr += dt;
		
		if(player[attacker].bAI){
			// The AI adds a nineteenth of its increment each Update, not scaled by dt.
			bar[attacker] += incFillbar[attacker] /19;
		}
		
		playerFillbar[0].fillValue = bar[0]/MAX_BAR;
		playerFillbar[1].fillValue = bar[1]/MAX_BAR;
		player[(attacker+1)%2].FreezeAnimation();
		
		int idxRound = (int)Mathf.Floor(tCurr);
		// Shows whole seconds left and the fraction of the current second; at 60 fps and tick 45,
		// 135 ticks remain, so the label reads 2 and the fill is 0.25.
		timeLabel.text= string.Empty + (int)Mathf.Round( (MAX_TIME -idxRound)  / Application.targetFrameRate);
		bunderWaktu.fillAmount = ((MAX_TIME -idxRound) % Application.targetFrameRate)/(float)Application.targetFrameRate;
		
		if(tCurr >= MAX_TIME){
			int idxAttacker= attacker;
			bFreeze = true;
			pointer.gameObject.SetActive(false);
			arrowUp.gameObject.SetActive(false);
			// Result text index runs from 0 to 3 by bar share; 3 only once the bar reaches
			// MAX_BAR.
			timeLabel.text = TextManager.GetText("HASIL_SLASH"+(int)Mathf.Floor(Mathf.Clamp01(bar[idxAttacker]/MAX_BAR) * 3),string.Empty);
			if(player[idxAttacker].y > Game.GAMESCREEN_LAND + 60){
				player[idxAttacker].SetAnimState("pukul_lompat_freeze", true,true,false);
			}else{
				player[idxAttacker].SetAnimState("pukul_freeze", true,true,false);
			}
			player[idxAttacker].ShowKilau(true);
		}
	}
}
