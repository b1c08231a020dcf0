/*
 * Runs the tapping special attack as a rapid rally. Init resets the shuttle, sets per-player
 * increments from stats and starts the first strike; StartHitting builds a short straight path
 * from the striker to the opponent, and Update moves the shuttle along it and hands the strike to
 * the other player when it ends. Human taps and a steady AI rate fill the two bars; once either
 * reaches MAX_BAR the larger one wins, the scene freezes on the winner's pose, and after a pause
 * the result goes to the game.
 */
using UnityEngine;
using  System.Collections.Generic;

public class SpecialAttackTapper : MonoBehaviour {

	public GameObject TapperScene;
	
	public Player[] player;
	public Fillbar[] playerFillbar;
	public ShuttleCock cock;
	
	private Game game;
	private int flightTicks = 10;
	
	private float MAX_BAR = 140;
	private float[] incFillbar = new float[2];
	private float[] bar = new float[2];
	private float speed = 1;
	
	public AnimationController pointer;
	private float tCurr = 0;
	private int giliran;
	private int attacker;
		
	private bool bFreeze = false;
	private int freezeCounter = 0;
	private List<CPosition> pathArr;
	public CScreenObject hitspark_mc;
	
	
	// Use this for initialization
	void Start () {
		game = GetComponent<Game>();
		if(!game.enabled)
			game = GetComponent<GameEndless>();
	}
	
	public void Disable(){
		TapperScene.SetActive(false);
	}
	
	private int idxAi = 0;
	private int idxHuman = 0;
	
	public UILabel messageLabel;
	public void Init(int idx){
		
		giliran = idx;
		attacker = idx;
		TapperScene.SetActive(true);
		
		pointer.gameObject.SetActive(true);
		pointer.SetAnimState("touchicon_touch" , true, null , 5 , false , false , true);
		
		// tHit is carried across the Reset.
		int tHit = cock.tHit;
		cock.Reset();
		cock.tHit = tHit;
		
		cock.SetEffect(true, Color.red, Color.yellow);		
		
		pointer.gameObject.transform.position = new Vector3();
		
		
		bar[0] = 0;
		bar[1] = 0;
		
		// E.g. all three stats at 30 give 90, cut to 58.5 for the AI below; a human tap adds 18,
		// so 8 taps reach 140, while the AI gains about 1.67 per Update and gets there after 84.
		incFillbar[0] = player[0].properties["spd"] + player[0].properties["pow"] + player[0].properties["sty"];
		incFillbar[1] = player[1].properties["spd"] + player[1].properties["pow"] + player[1].properties["sty"];
		
		if(player[0].bAI){
			idxAi = 0;
			idxHuman = 1;
		}else{
			idxAi = 1;
			idxHuman = 0;
		}
		
		incFillbar[idxAi] *= 0.65f;
		flightTicks = 10;
		StartHitting(giliran);
		
		bFreeze = false;
		freezeCounter = 0;
		
		playerFillbar[0].x = player[0].x - 50;
		playerFillbar[0].y = player[0].y + 50;
		playerFillbar[0].gameObject.SetActive(true);
		
		playerFillbar[1].x = player[1].x + 50;
		playerFillbar[1].y = player[1].y + 50;
		playerFillbar[1].gameObject.SetActive(true);
		
		messageLabel.text = TextManager.GetText("SPECIALATK_TAPPER_INSTRUCTION",string.Empty);
		
	}
	
	
	
	
	public void OnTapScreen(){
		if(bFreeze)
			return;
		bar[idxHuman] += incFillbar[idxHuman] /5;
		Manager<SoundManager>.GetInstance(false).PlaySound(Random.Range(0,2) == 0?SoundFXType.SWIPE_PLAY_2:SoundFXType.SWIPE_PLAY_3);
		
	}
	
	public void StartHitting(int idx = 0){
		tCurr = 0;
		
		Manager<SoundManager>.GetInstance(false).PlaySound(Random.Range(0,2) == 0?SoundFXType.SWIPE_SPECIAL_1:SoundFXType.SWIPE_SPECIAL_2);
		
		// Half the time, one of three low-hit voice clips for the striker's gender plays.
		if(Random.Range(0,2) == 0)
		Manager<SoundManager>.GetInstance(false).PlaySound((SoundFXType)System.Enum.Parse(typeof( SoundFXType ),(player[idx].playerData.Gender == 0 ? "BOY" :"GIRL") + 	"PUKUL_LOW" + Random.Range(1,4)));
		
		// Half the time the striker stays put; otherwise it shifts 5 to 19 units either way.
		player[idx].x +=  Random.Range(0,2) == 0 ? 0 : (Random.Range(0,2)==0?-1:1)*Random.Range(5,20) ;
		cock.x = player[idx].x + (idx == 0?20:-20);
		cock.y = player[idx].y + 100;
		
		
		int idxOpp = (idx+1)%2;
		float oppDestX = player[idxOpp].x + (idxOpp == 0?20:-20); 
		float oppDestY = player[idxOpp].y + 100 + (Random.Range(0,2)==0?-1:1) *  Random.Range(20,50);
		
		// Flight shortens as player 0's bar fills: 10 ticks when empty, floor(7.5) = 7 at half,
		// never below 5.
		flightTicks = (int)Mathf.Floor(10 - 5 * playerFillbar[0].fillValue);
		flightTicks = flightTicks < 5 ? 5 : flightTicks;
		
		
		float stepX = (oppDestX-cock.x)/ flightTicks;
		float stepY = (oppDestY-cock.y)/ flightTicks;
		
		pathArr = new List<CPosition>();
		
		// Points start one step out, so index 0 is already away from the striker.
		for(int i=1; i <= flightTicks;i++)
		{
			pathArr.Add(new CPosition(){x = i * stepX + cock.x , y = i *stepY + cock.y});
		}
		
		if(player[giliran].y <= Game.GAMESCREEN_LAND){
			player[giliran].SetAnimState("pukul",true, false, false );
		}else{
			player[giliran].SetAnimState("pukul_lompat",true, false, false );
		}
		
		playerFillbar[0].x = player[0].x - 50;
		playerFillbar[0].y = player[0].y + 50;
		
		playerFillbar[1].x = player[1].x + 50;
		playerFillbar[1].y = player[1].y + 50;
		
		player[giliran].SetEkspresi("semangatmukul");
		
		hitspark_mc.x = cock.x;
		hitspark_mc.y = cock.y;
		hitspark_mc.Show();
	}
	// Update is called once per frame
	void Update () {
		
		// After a win, waits for more than 70 Update calls, then sets the message and reports the
		// winner index as a BATTLE_ROYALE result on every further frozen Update.
		if(bFreeze){
			freezeCounter ++;
			if(freezeCounter > 70){
				// Ties go to the AI.
				int winner = bar[idxHuman] > bar[idxAi] ? idxHuman : idxAi;
				if(attacker == winner){
					messageLabel.text  = TextManager.GetText("SPECIAL_ATTACK_SUCCESS",string.Empty);
				}else{
					messageLabel.text  = TextManager.GetText("SPECIAL_ATTACK_FAILED",string.Empty);
				}
				game.EndSpesialAttackAndContinue(SpecialAttackType.BATTLE_ROYALE, attacker, winner);
			}
			return;
		}
		
		float dt = Time.deltaTime / (1.0f / Application.targetFrameRate);
		tCurr += dt ;
		
		// The AI gains a thirty-fifth of its increment each Update, independent of dt.
		bar[idxAi] += incFillbar[idxAi] /35;
		
		playerFillbar[0].fillValue = bar[0]/MAX_BAR;
		playerFillbar[1].fillValue = bar[1]/MAX_BAR;
		
		int idxRound = (int)Mathf.Floor(tCurr);
			
		// When the path is used up, the other player strikes back with a fresh path.
		if(tCurr < pathArr.Count-1)
		{
			float remain = tCurr-idxRound;
			cock.x = pathArr[idxRound].x + (pathArr[idxRound+1].x-pathArr[idxRound].x)*remain;
			cock.y = pathArr[idxRound].y + (pathArr[idxRound+1].y-pathArr[idxRound].y)*remain;
			if(tCurr < pathArr.Count)
			{
				cock.rotation = Mathf.Atan2 (pathArr[idxRound+1].y - pathArr[idxRound].y, pathArr[idxRound+1].x - pathArr[idxRound].x);
			}
		}else{
			giliran = (giliran+1)%2;
			StartHitting(giliran);
		}
		
		// The win check runs after this frame's movement; the human wins only with a strictly
		// larger bar.
		if(bar[idxAi] >= MAX_BAR ||bar[idxHuman] >= MAX_BAR){
			
			int idxWinner = bar[idxHuman] > bar[idxAi] ? idxHuman : idxAi;
			bFreeze = true;
			pointer.gameObject.SetActive(false);
			
			cock.x = player[idxWinner].x + (idxWinner == 0?70:-70);
			cock.y = player[idxWinner].y + 100;
			
			// Angle in radians pointing from the loser to the winner.
			cock.rotation = Mathf.Atan2 (player[idxWinner].y - player[(idxWinner+1)%2].y , player[idxWinner].x - player[(idxWinner+1)%2].x);
			
			// More than 10 above land counts as airborne and picks the jumping freeze pose.
			if(player[idxWinner].y > Game.GAMESCREEN_LAND + 10){
				player[idxWinner].SetAnimState("pukul_lompat_freeze", true,true,false);
			}else{
				player[idxWinner].SetAnimState("pukul_freeze", true,true,false);
			}
			
			player[idxWinner].ShowKilau(true);
			
			if(attacker == idxWinner){
				messageLabel.text  = TextManager.GetText("SPECIAL_ATTACK_SUCCESS",string.Empty);
			}else{
				messageLabel.text  = TextManager.GetText("SPECIAL_ATTACK_FAILED",string.Empty);
			}
		}
	}
}
