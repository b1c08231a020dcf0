/*
 * Runs a two-round timing minigame for a special attack. Init places the shuttlecock beside the
 * attacker and starts BeatGame 0 for the attacker. Its finish callback starts BeatGame 1 for the
 * defender, and that round's callback compares the scores and sets bFreeze. Update then waits out
 * a frame count and hands the outcome to the game's EndSpesialAttackAndContinue. The attack
 * succeeds only if the defender scores more; a tie counts as a failure.
 */
using UnityEngine;

public class SpecialAttackTimer : MonoBehaviour
{
	private Game game;
	public ShuttleCock cock;
	private int attacker;
	private int defender;

	public Player[] player;
	public Fillbar[] playerFillbar;
	public GameObject TimerScene;
	public GameObject targetPrefab;

    public BeatGame[] beatGame;
    public AnimationController pointer;
    public UILabel messageGame;
	
	private int bobDy;
	private float countBobY;

    private int bobYMargin = 50;
    private int[] score = new int[2];
    private int resultHit;
    private int freezeCounter;
    private float tCurr;
    
    private bool bFreeze;

	private bool bAlreadyPlaced;
    private float selisihDgnCock;
    
    private bool bLetWin = false;

	void Start()
	{
        // If Game is disabled, GameEndless is used instead; it is assigned to a Game field, so it
        // must derive from Game.
        game = GetComponent<Game>();
        if (!game.enabled)
        {
            game = GetComponent<GameEndless>();
        }
	}

	public void Init(int attacker_, float skillsValue, bool bMustWin = false)
	{
        bLetWin = bMustWin;
		attacker = attacker_;
		// The defender is the other index: 0 becomes 1 and 1 becomes 0.
		defender = (attacker + 1) % 2;
        score[attacker] = 0;
        score[defender] = 0;
		TimerScene.SetActive(true);
		
		// The shuttlecock starts 65 units ahead of the attacker in its facing direction (dir) and
		// 120 units above it.
		cock.x = player[attacker].x + player[attacker].dir * 65;
		cock.y = player[attacker].y + 120;
        
        beatGame[0].gameObject.SetActive(true);
        beatGame[1].gameObject.SetActive(false);
        // The attacker's round uses skillsValue. The defender's round, started in
        // OnFinishGameAttacker, uses its own stats instead.
        beatGame[0].InitGame(1, 29, OnFinishGameAttacker, player[attacker].bAI, skillsValue, bLetWin);

        beatGame[0].GetComponent<CScreenObject>().x = cock.x;
        beatGame[0].GetComponent<CScreenObject>().y = cock.y;

        selisihDgnCock = (cock.y - player[attacker].y) / 2;
        bAlreadyPlaced = false;
        bFreeze = false;
        freezeCounter = 0;

        bobDy = Random.Range(0,2) == 0 ? 1 : -1;

		countBobY = player[attacker].y;
        
        messageGame.fontSize = 34;
        if (!player[attacker].bAI)
        {
            messageGame.text = TextManager.GetText("SPECIALATK_TIMER_INSTRUCTION");
        }
        else
        {
            messageGame.text = TextManager.GetText("");
        }
        messageGame.transform.localPosition = new Vector3(0, -60);

        // The touch pointer appears only when the player in the current round is human.
        pointer.gameObject.SetActive(!player[attacker].bAI);
        pointer.GetComponent<CScreenObject>().x = 0;
        pointer.GetComponent<CScreenObject>().y = -100.0f;
        pointer.SetAnimState("touchicon_touch");
	}

	public void Disable()
	{
		TimerScene.SetActive(false);
        beatGame[0].gameObject.SetActive(false);
        beatGame[1].gameObject.SetActive(false);
	}

    public void OnFinishGameAttacker(bool bWin, int jumSukses = 0)
    {
        score[attacker] = jumSukses;
        // The defender's round is sized from its "acc" plus "spd" properties and is given the
        // attacker's score.
        beatGame[1].InitGame(1, 29, OnFinishGameDefender, player[defender].bAI, player[defender].properties["acc"] + player[defender].properties["spd"], bLetWin, score[attacker]);
        beatGame[1].gameObject.SetActive(true);
        beatGame[1].GetComponent<CScreenObject>().x = player[defender].x;
        beatGame[1].GetComponent<CScreenObject>().y = player[defender].y + 100;
        
        if (!player[defender].bAI)
        {
            messageGame.text = TextManager.GetText("SPECIALATK_TIMER_INSTRUCTION");
        }
        else
        {
            messageGame.text = TextManager.GetText("");
        }

        pointer.gameObject.SetActive(!player[defender].bAI);
        pointer.GetComponent<CScreenObject>().x = 0;
        pointer.GetComponent<CScreenObject>().y = 0.0f;
        pointer.SetAnimState("touchicon_touch");
    }

    public void OnFinishGameDefender(bool bWin, int jumSukses = 0)
    {
        score[defender] = jumSukses;

        resultHit = jumSukses;
        // Setting bFreeze starts the end countdown in Update.
        bFreeze = true;
        pointer.gameObject.SetActive(false);
        
        messageGame.transform.localPosition = new Vector3(0, 60);
        messageGame.fontSize = 50;

        // Highlights the attacker only when the defender's count is strictly higher; otherwise the
        // defender is highlighted.
        if (score[attacker] < score[defender])
        {
            messageGame.text = TextManager.GetText("SPECIAL_ATTACK_SUCCESS");
            player[attacker].ShowKilau(true);
        }
        else
        {
            player[defender].ShowKilau(true);
            messageGame.text = TextManager.GetText("SPECIAL_ATTACK_FAILED");
        }
    }

	void Update()
	{
		// The non-attacker's animation is frozen on every frame while this component runs.
		player[(attacker + 1) % 2].FreezeAnimation();

		float dt = Time.deltaTime / (1f / Application.targetFrameRate);

		if (bFreeze)
        {
            freezeCounter++;

            // The wait is counted in frames, not seconds: more than 120 Update calls after the
            // second round ends.
            if (freezeCounter > 120)
            {
                beatGame[1].gameObject.SetActive(false);
                beatGame[0].gameObject.SetActive(false);
				// The winner argument is the attacker if its score is below the defender's,
				// otherwise the defender. The attacker's score is passed as the last value.
				game.EndSpesialAttackAndContinue(SpecialAttackType.ATOMIC_SHOT, attacker, score[attacker] < score[defender] ? attacker : defender, score[attacker]);
            }
		}
        else
        {
            return;    
        }

	}
}
