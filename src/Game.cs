using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The match: the players and the shuttle, the serve and the rally, the score, the taunts, the
/// special attacks and the pause, for ApplicationManager.currMatch.
/// A point runs PREPARE (players back in place), WAITFORSERVE (the server serves: the human with a
/// tap, the CPU after a moment), PLAY (the rally), EJEK2AN (the taunts), and the match ends (END)
/// when a score reaches MatchPoints. In the rally each hit throws the shuttle and picks the
/// receiver's hit point on its path; the receiver runs there and swings: the human with a tap, the
/// CPU when its timing (by its stats) says so. A swing is graded by ShuttleCock.GetHitRatio: 0 is
/// perfect, a few rings out is a weaker shot, further out a miss. A shuttle that lands ends the
/// point: in the receiver's court (landX) it is the hitter's, out it is the receiver's.
/// Player 0 is the human (the left side, dir 1), player 1 the CPU.
/// </summary>
public class Game : MonoBehaviour {
	public static float GAMESCREEN_LAND = -200;
	public static int GAMESCREEN_WIDTH = 1136;
	public static int SPECIALATTACK_GROUPVALUE = 10;

	const float PLAYER_X = 350;
	const float SERVE_HEIGHT = 110;
	const float HIT_LOW = 40;
	const float HIT_HIGH = 230;
	const float RACKET = 40;
	const float REACH = 70;
	const int HUMAN_HIT_RATIO = 3;
	const int AI_HIT_RATIO = 2;
	const float PREPARE_TICKS = 60;
	const float AI_SERVE_TICKS = 45;
	const float EJEK_TICKS = 90;
	const float END_TICKS = 150;
	// Below this a slow motion holds until released; above it eases back to normal in about a second.
	const float HOLD_TIMESCALE = 0.0005f;
	const float EASE = 1.1f;
	static readonly Color[] POWERUP_COLORS = { Color.yellow, Color.red, Color.blue };

	public Player[] playerArr;
	public ShuttleCock cock;
	public GameObject[] powerUpButtons;
	public GameObject pauseButton;
	public PowerbarGroup[] PlayerPowerBar;
	public CScreenObject[] powerup_mc;
	public CScreenObject target_mc;
	/// <summary>
	/// The arenas; a match's BackgroundId is an index into them.
	/// </summary>
	public Background[] backgrounds;
	public UILabel announcement;
	public UILabel[] nameLabels;
	public UILabel[] scoreLabels;
	public UILabel[] tauntLabels;
	public GameObject specialAttackBannerPrefab;

	public bool IsInitialized { get; set; }
	public GameStateType gameState { get; set; }
	public bool InputEnabled { get; set; }
	/// <summary>
	/// A tap waiting to be played: the serve, or the swing at the coming shuttle.
	/// </summary>
	public bool PoolInput { get; set; }
	/// <summary>
	/// Who plays next: the server, then in the rally the receiver.
	/// </summary>
	public int GiliranSiapa { get; set; }
	public bool IsSlide { get { return playerArr[human].IsSlide; } }

	protected const int human = 0;
	protected Background bg;
	protected GameTutorial tutorial;
	protected bool bTutorial;
	SpecialAttackTimer timer;
	SpecialAttackSlasher slasher;
	SpecialAttackTapper tapper;
	MAchineGunShot machineGun;

	HitSettings[] hitSettings = new HitSettings[2];
	List<string>[] happyWords = new List<string>[2], sadWords = new List<string>[2], hitWords = new List<string>[2];
	bool[] powerUpActive = new bool[3];

	float tState;
	GameStateType pausedState;
	float pausedTimeScale;
	GameObject inGameMenu, configMenu;
	bool bSlow;
	float slowScale;

	// The rally.
	float tCock;
	int targetTick;
	float aiSwingTick;
	bool bSwung;
	bool bUnreturnable;
	int lastHitter;
	bool bSpecialRunning;
	bool bResultsShown;
	int winner = -1;

	protected virtual void Awake() {
		// Game and GameEndless sit on one object: the one that fits the match plays it.
		enabled = (ApplicationManager.currMatch == null) == (this is GameEndless);
	}

	void Start() {
		tutorial = GetComponent<GameTutorial>();
		timer = GetComponent<SpecialAttackTimer>();
		slasher = GetComponent<SpecialAttackSlasher>();
		tapper = GetComponent<SpecialAttackTapper>();
		machineGun = GetComponent<MAchineGunShot>();
		timer.Disable();
		slasher.Disable();
		tapper.Disable();
		timer.enabled = slasher.enabled = tapper.enabled = machineGun.enabled = false;

		int arena = BuildPlayers();
		for (int i = 0; i < backgrounds.Length; i++)
			backgrounds[i].gameObject.SetActive(i == arena);
		bg = backgrounds[arena];

		for (int i = 0; i < 2; i++) {
			Player p = playerArr[i];
			p.dir = i == 0 ? 1 : -1;
			p.bAI = i != human;
			p.transform.localScale = new Vector3(p.dir, 1, 1);
			p.Score = 0;
			p.SpecialAttackGauge = 0;
			p.CurrSpecialAttackType = SpecialAttackType.NONE;
			nameLabels[i].text = string.IsNullOrEmpty(p.playerData.screenName) ? TextManager.GetText(i == human ? "P1_HUMAN" : "P2_CPU") : p.playerData.screenName;
			PlayerPowerBar[i].Init(p.SpecialAttackMax * SPECIALATTACK_GROUPVALUE, 60, 32, 10, p.SpecialAttackMax, 1, 1);
			powerup_mc[i].gameObject.SetActive(false);
		}
		PlayerPowerBar[1].Flip();
		RefreshPowerUpButtons();

		bTutorial = ApplicationManager.currMatch != null && (ApplicationManager.currMatch.MatchId == "TUTORIAL" || ApplicationManager.bBarusanDapetSpecialAttack);
		if (!bTutorial)
			tutorial.enabled = false;
		else
			tutorial.SetTutorialStep(ApplicationManager.currMatch.MatchId == "TUTORIAL" ? -1 : 100);
		SetActiveAllButtons(!bTutorial);
		InputEnabled = true;
		GiliranSiapa = 0;
		StartPrepare();
		Manager<SoundManager>.GetInstance().PlayBGM(ApplicationManager.isPlayerPro() ? BGMType.BGM_INGAME_VIP : BGMType.BGM_INGAME, true);

		// The first point starts once the loading screen has faded out.
		LoadingScreen loading = Manager<LoadingScreen>.GetInstance(false);
		if (loading != null && loading.bFadedIn)
			loading.FadeOut(() => { IsInitialized = true; });
		else
			IsInitialized = true;
	}

	/// <summary>
	/// Dresses both players and gives them their stats and words from the match; returns the arena.
	/// The local player plays on the left: in a friend's match that can be the match's second side.
	/// </summary>
	protected virtual int BuildPlayers() {
		Match m = ApplicationManager.currMatch;
		int localSide = ApplicationManager.kejuaraanMatch == "MULTIPLAYER" && m.Player1Id != ApplicationManager.PlayerId.ToString() ? 2 : 1;
		SetSide(0, m, localSide);
		SetSide(1, m, 3 - localSide);
		int arena;
		if (!int.TryParse(m.BackgroundId, out arena) || arena < 0 || arena >= backgrounds.Length)
			arena = 0;
		return arena;
	}

	void SetSide(int i, Match m, int side) {
		PlayerDataModel d = new PlayerDataModel();
		// A side the match gives no words taunts with the default ones, as the endless CPU does.
		d.SetDefaultWords();
		if (side == 1) {
			d.screenName = m.Player1Name; d.Gender = m.Player1Gender;
			d.hairID = m.Player1HairId; d.hairColor = m.Player1HairColor; d.bodyID = m.Player1BodyId; d.faceAccID = m.Player1FaceAccId;
			d.racketID = m.Player1RaketId; d.skinColor = m.Player1SkinColor; d.pantsColor = m.Player1PantsColor;
			d.power = m.Player1Power; d.speed = m.Player1Speed; d.aggresive = m.Player1Aggresive; d.accuracy = m.Player1Accuracy;
			SetPlayer(i, d, m.Player1SpecialAttackMax, m.Player1HappyWords, m.Player1SadWords, m.Player1HitWords);
		} else {
			d.screenName = m.Player2Name; d.Gender = m.Player2Gender;
			d.hairID = m.Player2HairId; d.hairColor = m.Player2HairColor; d.bodyID = m.Player2BodyId; d.faceAccID = m.Player2FaceAccId;
			d.racketID = m.Player2RaketId; d.skinColor = m.Player2SkinColor; d.pantsColor = m.Player2PantsColor;
			d.power = m.Player2Power; d.speed = m.Player2Speed; d.aggresive = m.Player2Aggresive; d.accuracy = m.Player2Accuracy;
			SetPlayer(i, d, m.Player2SpecialAttackMax, m.Player2HappyWords, m.Player2SadWords, m.Player2HitWords);
		}
	}

	/// <summary>
	/// Words are the match's JSON lists; a side without any in the match uses its data's, the local
	/// player the saved ones.
	/// </summary>
	protected void SetPlayer(int i, PlayerDataModel data, int specialAttackMax, string happy, string sad, string hit) {
		Player p = playerArr[i];
		p.InitWithData(data);
		p.SpecialAttackMax = specialAttackMax;
		p.properties["pow"] = data.power;
		p.properties["spd"] = data.speed;
		p.properties["acc"] = data.accuracy;
		p.properties["sty"] = data.aggresive;
		PlayerDataModel own = i == human ? ApplicationManager.playerData : data;
		happyWords[i] = Words(happy, own.happyWords);
		sadWords[i] = Words(sad, own.sadWords);
		hitWords[i] = Words(hit, own.hitWords);
	}

	static List<string> Words(string json, List<string> own) {
		List<string> words = string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<List<string>>(json);
		return words ?? own;
	}

	// The stat the player plays with now (All Max makes the human's stats full).
	float Stat(int i, string key) {
		return i == human && powerUpActive[(int)PowerUpType.ALL_MAX] ? ContentSettings.STATS_MULTIPLIER : playerArr[i].properties[key];
	}

	static float TimeMs(float ticks) {
		return ticks * 1000f / Application.targetFrameRate;
	}

	// The shuttle's x when the player's racket reaches it.
	float RacketX(int i) {
		return playerArr[i].x + playerArr[i].dir * RACKET;
	}

	public void SetActiveAllButtons(bool bActive) {
		foreach (GameObject b in powerUpButtons)
			b.SetActive(bActive);
		pauseButton.SetActive(bActive);
	}

	/// <summary>
	/// false slows the game to slowTimeScale (the tutorial's pauses): a hold below HOLD_TIMESCALE
	/// lasts until released, a slow motion eases back to normal by itself. true releases it.
	/// </summary>
	public void Pause(bool bRelease, float slowTimeScale) {
		if (gameState == GameStateType.GAME_STATE_PAUSE)
			return;
		bSlow = !bRelease;
		slowScale = slowTimeScale;
		Time.timeScale = bRelease ? 1f : slowTimeScale;
	}

	/// <summary>
	/// The next hit of player idx, forced: its angle (0 keeps the player's own), its force (0 keeps
	/// the player's own), a smash or not (a forced smash cannot be returned). bMaxSpeed lets the
	/// player run at full speed and never mistime; bLockedCanHit lets it hit anything, a forced
	/// smash too. It holds while the player's LockedHitEnabled is on, which this turns on or off
	/// with bActive.
	/// </summary>
	public void SetPredefinedHit(int idx, bool bActive, float force, float angle, bool bSmash, bool bMaxSpeed = false, ShuttleCock target = null, bool bLockedCanHit = false) {
		hitSettings[idx] = new HitSettings { active = bActive, lockedForce = force, lockedAngle = angle, bSmash = bSmash, bMaxSpeed = bMaxSpeed, bLockedCanHit = bLockedCanHit };
		playerArr[idx].LockedHitEnabled = bActive;
	}

	bool Locked(int i) {
		return hitSettings[i].active && playerArr[i].LockedHitEnabled;
	}

	/// <summary>
	/// The human's swing grade now (see ShuttleCock.GetHitRatio); 99 while no shuttle comes to the
	/// human.
	/// </summary>
	public float GetHitRatio() {
		if (gameState != GameStateType.GAME_STATE_PLAY || GiliranSiapa != human || bSpecialRunning)
			return 99;
		return cock.GetHitRatio((int)TimeMs(tCock), Stat(human, "acc"), false);
	}

	/// <summary>
	/// Puts the shuttle where it is dt ticks from now on its path.
	/// </summary>
	public void AdjustCockToDeltaTime(int dt) {
		cock.SetPosByTime((int)TimeMs(tCock + dt));
	}

	/// <summary>
	/// Tints player idx's power-up glow.
	/// </summary>
	public void ChangePowerUpColor(Color color, int idx) {
		foreach (SpriteRenderer s in powerup_mc[idx].GetComponentsInChildren<SpriteRenderer>(true))
			s.color = color;
	}

	// --- Input -------------------------------------------------------------------------------

	/// <summary>
	/// A tap on the court: serves or swings (played in Update).
	/// </summary>
	public void OnClick() {
		if (InputEnabled)
			PoolInput = true;
	}

	/// <summary>
	/// A finger dragged on the court: up far enough it is the slide that arms a special attack.
	/// </summary>
	public void OnDrag(Vector2 delta) {
		if (InputEnabled && gameState == GameStateType.GAME_STATE_PLAY && delta.y > 100)
			playerArr[human].IsSlide = true;
	}

	/// <summary>
	/// A power-up button (PowerUpType as index): spends one of the player's power-ups for the rest
	/// of the point.
	/// </summary>
	public void UsePowerUp(int type) {
		int[] jumlah = ApplicationManager.playerData.jumlahPowerUp;
		if (!IsInitialized || gameState == GameStateType.GAME_STATE_END || gameState == GameStateType.GAME_STATE_PAUSE || powerUpActive[type] || jumlah[type] <= 0)
			return;
		jumlah[type]--;
		powerUpActive[type] = true;
		Manager<PersistenceManager>.GetInstance().Save();
		RefreshPowerUpButtons();
		ChangePowerUpColor(POWERUP_COLORS[type], human);
		ShowPowerUp(human);
		Manager<SoundManager>.GetInstance().PlaySound(SoundFXType.CHARGE_POWERUP);
	}

	void RefreshPowerUpButtons() {
		for (int i = 0; i < powerUpButtons.Length; i++)
			powerUpButtons[i].GetComponentInChildren<UILabel>(true).text = ApplicationManager.playerData.jumlahPowerUp[i].ToString();
	}

	void ShowPowerUp(int i) {
		powerup_mc[i].Show();
		powerup_mc[i].x = playerArr[i].x;
		powerup_mc[i].y = playerArr[i].y + 50;
	}

	/// <summary>
	/// The pause button: stops the game and opens the pause menu.
	/// </summary>
	public void OnPauseClick() {
		if (!IsInitialized || gameState == GameStateType.GAME_STATE_PAUSE || gameState == GameStateType.GAME_STATE_END)
			return;
		pausedState = gameState;
		pausedTimeScale = Time.timeScale;
		gameState = GameStateType.GAME_STATE_PAUSE;
		Time.timeScale = 0;
		inGameMenu = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.INGAME_MENU]);
		inGameMenu.transform.parent = transform;
		InGameMenu menu = inGameMenu.GetComponent<InGameMenu>();
		EventDelegate.Set(menu.buttonResume.onClick, new EventDelegate(this, "OnResumeClick"));
		EventDelegate.Set(menu.buttonKeluar.onClick, new EventDelegate(this, "OnExitClick"));
		EventDelegate.Set(menu.buttonConfig.onClick, new EventDelegate(this, "OnConfigClick"));
	}

	// The pause menu's settings: the dialog takes the menu's place until it is closed.
	void OnConfigClick() {
		inGameMenu.SetActive(false);
		configMenu = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.CONFIG_MENU]);
		configMenu.transform.parent = transform;
		EventDelegate.Set(configMenu.GetComponent<ConfigMenu>().buttonClose.onClick, new EventDelegate(this, "OnConfigClose"));
	}

	void OnConfigClose() {
		Destroy(configMenu);
		inGameMenu.SetActive(true);
	}

	void OnResumeClick() {
		Destroy(inGameMenu);
		gameState = pausedState;
		Time.timeScale = pausedTimeScale;
	}

	// The pause menu's exit: the match is left unfinished.
	void OnExitClick() {
		Destroy(inGameMenu);
		gameState = GameStateType.GAME_STATE_END;
		Time.timeScale = 1;
		Manager<UIManager>.GetInstance(true).TransitionToMainMenu();
	}

	// --- The points -------------------------------------------------------------------------

	void ShowText(TEXT_ID id) {
		announcement.text = TextManager.GetText(id.ToString());
	}

	void ShowWord(int i, List<string> words) {
		tauntLabels[i].gameObject.SetActive(words.Count > 0);
		if (words.Count > 0)
			tauntLabels[i].text = words[Random.Range(0, words.Count)];
	}

	protected virtual void StartPrepare() {
		gameState = GameStateType.GAME_STATE_PREPARE;
		tState = 0;
		for (int i = 0; i < powerUpActive.Length; i++)
			powerUpActive[i] = false;
		for (int i = 0; i < 2; i++) {
			Player p = playerArr[i];
			p.x = -p.dir * PLAYER_X;
			p.y = GAMESCREEN_LAND;
			p.AnimSpeed = 1;
			p.SetAnimState("idle");
			p.SetEkspresi("normal");
			p.ShowKilau(false);
			tauntLabels[i].gameObject.SetActive(false);
			scoreLabels[i].text = p.Score.ToString();
		}
		cock.Reset();
		cock.bServe = true;
		cock.SetPos(RacketX(GiliranSiapa), GAMESCREEN_LAND + SERVE_HEIGHT);
		target_mc.gameObject.SetActive(false);
		bg.OnPrepareGame(GiliranSiapa);
		ShowText(TEXT_ID.TXT_GETREADY);
	}

	void Serve() {
		PoolInput = false;
		cock.bServe = false;
		gameState = GameStateType.GAME_STATE_PLAY;
		announcement.text = "";
		Hit(GiliranSiapa, 0, true);
	}

	/// <summary>
	/// The point goes to scorer: the taunts, then the next point or the end of the match.
	/// </summary>
	void PointTo(int scorer) {
		Player p = playerArr[scorer];
		Player loser = playerArr[1 - scorer];
		p.Score++;
		scoreLabels[scorer].text = p.Score.ToString();
		target_mc.gameObject.SetActive(false);
		GiliranSiapa = scorer;
		p.SetAnimState("win" + Random.Range(1, 3));
		p.SetEkspresi("senang");
		loser.SetAnimState("idle");
		loser.SetEkspresi("sakit");
		if (IsMatchOver()) {
			EndMatch(MatchWinner());
			return;
		}
		// Match point: the climax music (the endless match has none).
		if (ApplicationManager.currMatch != null && p.Score == ApplicationManager.currMatch.MatchPoints - 1 && loser.Score < p.Score)
			Manager<SoundManager>.GetInstance().PlayBGM(ApplicationManager.isPlayerPro() ? BGMType.BGM_INGAME_VIP_CLIMAX : BGMType.BGM_INGAME_CLIMAX, true);
		gameState = GameStateType.GAME_STATE_EJEK2AN;
		tState = 0;
		ShowWord(scorer, happyWords[scorer]);
		ShowWord(1 - scorer, sadWords[1 - scorer]);
		bg.OnEjek2an(scorer);
	}

	protected virtual bool IsMatchOver() {
		return playerArr[0].Score >= ApplicationManager.currMatch.MatchPoints || playerArr[1].Score >= ApplicationManager.currMatch.MatchPoints;
	}

	protected virtual int MatchWinner() {
		return playerArr[0].Score > playerArr[1].Score ? 0 : 1;
	}

	void EndMatch(int winner_) {
		winner = winner_;
		gameState = GameStateType.GAME_STATE_END;
		tState = 0;
		bSlow = false;
		Time.timeScale = 1;
		bool won = winner == human;
		ShowText(won ? TEXT_ID.TXT_PLAYER_MENANG : TEXT_ID.TXT_PLAYER_KALAH);
		bg.WinningAnimation(winner);
		Manager<SoundManager>.GetInstance().PlaySoundFromUnity(won ? SoundFXType.MENANG_PERTANDINGAN : SoundFXType.KALAH_PERTANDINGAN);
		RecordResult(won);
	}

	/// <summary>
	/// The result into the player's data and the save: a won match gives its coins and exp; a
	/// tournament match goes into the tournament (MatchManager.SetMatchResult, which leaves the
	/// tutorial alone); a friend's match keeps the local side's points and the player's wins and
	/// losses, and goes on the game server for the other side.
	/// </summary>
	protected virtual void RecordResult(bool won) {
		Match m = ApplicationManager.currMatch;
		PlayerDataModel data = ApplicationManager.playerData;
		if (ApplicationManager.kejuaraanMatch == "MULTIPLAYER") {
			if (m.Player1Id == ApplicationManager.PlayerId.ToString()) {
				m.Player1Score = playerArr[human].Score;
				m.bP1Played = true;
			} else {
				m.Player2Score = playerArr[human].Score;
				m.bP2Played = true;
			}
			if (won)
				data.winCount++;
			else
				data.loseCount++;
			Manager<DataSynchronizer>.GetInstance(true).SaveMatch(m);
		} else {
			m.Player1Score = playerArr[human].Score;
			m.Player2Score = playerArr[1 - human].Score;
			MatchManager.SetMatchResult(ApplicationManager.kejuaraanMatch, m);
		}
		if (won) {
			if (m.MatchReward > 0)
				ApplicationManager.ChangePlayerCoins(m.MatchReward);
			ApplicationManager.ChangePlayerExp(m.ExpReward);
		}
		ApplicationManager.bDataSynched = false;
		Manager<PersistenceManager>.GetInstance().Save();
	}

	/// <summary>
	/// After the match: the level-up dialog, then the menus (a won tournament's prize waits there,
	/// in the championship screen).
	/// </summary>
	IEnumerator DoResults() {
		if (ApplicationManager.bBarusanNaikLevel) {
			bool closed = false;
			GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.LEVEL_UP]);
			dialog.transform.parent = transform;
			dialog.GetComponent<LevelUpDialog>().Init(ApplicationManager.playerData.level, ApplicationManager.rewardList, () => { closed = true; });
			while (!closed)
				yield return null;
			ApplicationManager.bBarusanNaikLevel = false;
		}
		Manager<UIManager>.GetInstance(true).TransitionToMainMenu();
	}

	// --- The rally ----------------------------------------------------------------------------

	/// <summary>
	/// Player h hits the shuttle from where it is; grade is its swing grade (0 perfect). The shot:
	/// the player's forced hit when locked, else a smash from high up for an aggressive player, or
	/// a shot at a random depth of the other court, its force found by simulating the throw and
	/// spoiled by a weak grade (which can send it out or into the net).
	/// </summary>
	void Hit(int h, float grade, bool bServe = false) {
		Player p = playerArr[h];
		int d = p.dir;
		bool locked = Locked(h);
		HitSettings hs = hitSettings[h];
		float maxForce = 22 + Stat(h, "pow");
		bool smash = locked ? hs.bSmash : !bServe && cock.y > GAMESCREEN_LAND + 150 && Random.Range(0, 20) < Stat(h, "sty") + 2;
		float elevation = bServe ? Random.Range(50, 60) : smash ? Random.Range(-15, 0) : Random.Range(25, 66);
		float angle = locked && hs.lockedAngle != 0 ? hs.lockedAngle : d == 1 ? -elevation : -(180 - elevation);
		float force;
		if (locked && hs.lockedForce > 0)
			force = hs.lockedForce;
		else if (smash)
			force = maxForce;
		else {
			float aim = d * Random.Range(0.12f, 0.46f) * GAMESCREEN_WIDTH;
			float lo = 8, hi = maxForce;
			for (int i = 0; i < 12; i++) {
				force = (lo + hi) / 2;
				cock.Throw(cock.x, cock.y, force, angle, d, false, true);
				if ((cock.landX - aim) * d < 0) lo = force; else hi = force;
			}
			force = (lo + hi) / 2 * (1 + Random.Range(-1f, 1f) * grade * 0.1f * (1 - Stat(h, "acc") / 20));
		}
		bool perfect = grade <= 0;
		cock.Throw(cock.x, cock.y, force, angle, d, perfect);
		cock.SetEffect(perfect || smash, Color.white, Color.yellow);
		lastHitter = h;
		bUnreturnable = locked && hs.bSmash;
		p.SetAnimState(cock.y > GAMESCREEN_LAND + 150 ? "pukul_lompat" : "pukul", false, true);
		p.SetEkspresi("semangatmukul");
		Manager<SoundManager>.GetInstance().PlaySound(SoundFXType.SWINGHITCOCK_1 + Random.Range(0, 3));
		if (perfect || smash)
			ShowWord(h, hitWords[h]);
		bg.OnHit(h);
		if (!bServe)
			AddGauge(h, perfect ? 5 : 3);
		Receive(1 - h);
	}

	void AddGauge(int i, int add) {
		Player p = playerArr[i];
		int before = p.SpecialAttackGauge;
		p.SpecialAttackGauge = System.Math.Min(before + add, p.SpecialAttackMax * SPECIALATTACK_GROUPVALUE);
		PlayerPowerBar[i].Add(p.SpecialAttackGauge - before, before);
	}

	/// <summary>
	/// The shuttle now flies to player r: its hit point is the highest point within reach on the
	/// way down (GetPosBasedOnY); the CPU picks when to swing, off by more the weaker it is.
	/// </summary>
	void Receive(int r) {
		GiliranSiapa = r;
		tCock = 0;
		bSwung = false;
		int t = cock.TTotalPath - 2;
		CPosition pos = cock.GetPosBasedOnY(GAMESCREEN_LAND + HIT_LOW, GAMESCREEN_LAND + HIT_HIGH, false, playerArr[r].dir, ref t);
		cock.SetHitTarget(pos.x, pos.y, t);
		targetTick = t;
		// A shot that stays on the hitter's side cannot be reached.
		if (pos.x * playerArr[r].dir > 0)
			bSwung = true;
		if (r == human) {
			target_mc.Show();
			target_mc.x = pos.x;
			target_mc.y = pos.y;
		} else {
			target_mc.gameObject.SetActive(false);
			float err = Locked(r) && hitSettings[r].bMaxSpeed ? 0 : Mathf.Max(0, 3 - (Stat(r, "acc") + Stat(r, "spd")) / 4) + (cock.bPerfect ? 1 : 0);
			aiSwingTick = targetTick + Mathf.Round(Random.Range(-err, err));
			// The CPU lets a shot it sees going out land.
			if (!InCourt(cock.landX, 1 - r) && !(Locked(r) && hitSettings[r].bLockedCanHit))
				bSwung = true;
			Player ai = playerArr[r];
			if (!bTutorial && ai.SpecialAttackGauge >= SPECIALATTACK_GROUPVALUE && ai.CurrSpecialAttackType == SpecialAttackType.NONE && Random.Range(0, 20) < ai.properties["sty"] + 4)
				ArmSpecialAttack(r);
		}
	}

	// Whether a shot of player h landing at landX is in: in the other court, on the screen.
	static bool InCourt(float landX, int h) {
		float side = h == 0 ? 1 : -1;
		return landX * side > 0 && Mathf.Abs(landX) <= GAMESCREEN_WIDTH / 2;
	}

	void UpdateRally(float dt) {
		tCock += dt;
		int state = cock.UpdateTick(dt);
		for (int i = 0; i < 2; i++)
			Run(i, i == GiliranSiapa ? cock.XTarget - playerArr[i].dir * RACKET : -playerArr[i].dir * PLAYER_X, dt);
		int receiver = GiliranSiapa;
		if (PoolInput) {
			PoolInput = false;
			if (GiliranSiapa == human && !bSwung)
				HumanSwing();
		}
		if (GiliranSiapa != human && !bSwung && tCock >= aiSwingTick)
			Swing(GiliranSiapa, cock.GetHitRatio((int)TimeMs(tCock), Stat(GiliranSiapa, "acc"), true));
		// A shuttle hit back on the frame it lands is in play again.
		if (state == 3 && GiliranSiapa == receiver && gameState == GameStateType.GAME_STATE_PLAY && !bSpecialRunning)
			Landed();
	}

	// Run speed, units a tick.
	float Speed(int i) {
		return Locked(i) && hitSettings[i].bMaxSpeed ? 12 : 3 + Stat(i, "spd") * 0.5f;
	}

	void Run(int i, float goal, float dt) {
		Player p = playerArr[i];
		p.x += Mathf.Clamp(goal - p.x, -Speed(i) * dt, Speed(i) * dt);
	}

	void HumanSwing() {
		float ratio = GetHitRatio();
		// A tap while the shuttle is still far off is no swing yet.
		if (ratio > HUMAN_HIT_RATIO && tCock < targetTick)
			return;
		Swing(human, ratio);
	}

	/// <summary>
	/// Player i swings at the shuttle with the grade ratio: it is hit when the grade is close
	/// enough, the racket can reach the hit point in time and no banana peel trips the player; a
	/// hit of an armed player is its special attack.
	/// </summary>
	void Swing(int i, float ratio) {
		bSwung = true;
		Player p = playerArr[i];
		p.SetAnimState("pukul", false, true);
		bool canHit = Locked(i) && hitSettings[i].bLockedCanHit;
		PlayerHitResult result = PlayerHitResult.SUCCESS;
		if (!canHit) {
			if (bUnreturnable || cock.Force > 80 || cock.y <= GAMESCREEN_LAND || ratio > (i == human ? HUMAN_HIT_RATIO : AI_HIT_RATIO))
				result = PlayerHitResult.MISS;
			else if (Mathf.Abs(RacketX(i) - cock.XTarget) > REACH + Speed(i) * Mathf.Max(0, targetTick - tCock))
				result = PlayerHitResult.TOO_FAR;
			else if (i != human && powerUpActive[(int)PowerUpType.BANANA_PEEL]) {
				powerUpActive[(int)PowerUpType.BANANA_PEEL] = false;
				result = PlayerHitResult.MISS;
			}
		}
		if (result != PlayerHitResult.SUCCESS)
			return;
		target_mc.gameObject.SetActive(false);
		if (p.CurrSpecialAttackType != SpecialAttackType.NONE)
			StartSpecialAttack(i);
		else
			Hit(i, i == human && powerUpActive[(int)PowerUpType.ALWAYS_PERFECT] ? 0 : ratio);
	}

	void Landed() {
		if (cock.IsMissile)
			Manager<SoundManager>.GetInstance().PlaySound(SoundFXType.GROUND_EXPLOSION);
		if (InCourt(cock.landX, lastHitter)) {
			ShowText(TEXT_ID.TXT_MASUK);
			bg.OnMasuk(lastHitter);
			PointTo(lastHitter);
		} else {
			ShowText(TEXT_ID.TXT_KELUAR);
			bg.OnKeluar(lastHitter);
			PointTo(1 - lastHitter);
		}
	}

	// --- Special attacks ----------------------------------------------------------------------

	/// <summary>
	/// Arms player i's special attack (its next hit): the gauge pays, the glow and the target show.
	/// </summary>
	void ArmSpecialAttack(int i) {
		Player p = playerArr[i];
		int gauge = p.SpecialAttackGauge;
		if (!p.TurnOnSpecialAttackMode())
			return;
		PlayerPowerBar[i].Drain((int)p.CurrSpecialAttackType * SPECIALATTACK_GROUPVALUE, gauge);
		ChangePowerUpColor(ContentSettings.UI_COLORS["BLONDE"], i);
		ShowPowerUp(i);
		p.SetBlink(true, Color.red, 3);
		Manager<SoundManager>.GetInstance().PlaySound(SoundFXType.CHARGE_POWERUP);
	}

	/// <summary>
	/// The armed hit: the banner, then the attack's minigame.
	/// </summary>
	void StartSpecialAttack(int attacker) {
		bSpecialRunning = true;
		lastHitter = attacker;
		Player p = playerArr[attacker];
		bg.OnSomethingExciting(attacker);
		Manager<SoundManager>.GetInstance().PlaySound(p.playerData.Gender == 0 ? SoundFXType.SPECIALATTACK_BOY : SoundFXType.SPECIALATTACK_GIRL);
		GameObject banner = Instantiate(specialAttackBannerPrefab);
		banner.transform.parent = transform;
		banner.GetComponent<SpecialAttackBanner>().Init(p.CurrSpecialAttackType, type => {
			switch (type) {
				case SpecialAttackType.ATOMIC_SHOT:
					timer.enabled = true;
					timer.Init(attacker, Stat(attacker, "acc") + Stat(attacker, "spd"), bTutorial && attacker == human);
					break;
				case SpecialAttackType.SUPER_LOB:
					slasher.enabled = true;
					slasher.Init(attacker);
					break;
				case SpecialAttackType.BATTLE_ROYALE:
					tapper.enabled = true;
					tapper.Init(attacker);
					break;
			}
		});
	}

	/// <summary>
	/// A minigame's end (called each frame until it is switched off): the attack plays out and the
	/// rally goes on. Atomic shot: result is the winner; won, the defender takes the volley and the
	/// missile follows, lost, the defender blocks the volley and returns the shuttle. Super lob:
	/// result is the slash bar; the lob cannot be returned from the second grade up. Battle
	/// royale: result is the winner, whose smash cannot be returned.
	/// </summary>
	public void EndSpesialAttackAndContinue(SpecialAttackType type, int attacker, int result, int extra = 0) {
		if (!bSpecialRunning || playerArr[attacker].CurrSpecialAttackType == SpecialAttackType.NONE)
			return;
		timer.Disable();
		slasher.Disable();
		tapper.Disable();
		timer.enabled = slasher.enabled = tapper.enabled = false;
		playerArr[attacker].CurrSpecialAttackType = SpecialAttackType.NONE;
		powerup_mc[attacker].gameObject.SetActive(false);
		int defender = 1 - attacker;
		for (int i = 0; i < 2; i++) {
			playerArr[i].ShowKilau(false);
			playerArr[i].SetAnimState("idle");
		}
		switch (type) {
			case SpecialAttackType.ATOMIC_SHOT:
				machineGun.enabled = true;
				machineGun.Init(attacker, extra, OnVolleyDone, result != attacker);
				break;
			case SpecialAttackType.SUPER_LOB:
				bSpecialRunning = false;
				cock.ThrowSuperLob(cock.x, cock.y, 18 + 12 * Mathf.Clamp01(result / 140f), playerArr[attacker].dir);
				Receive(defender);
				bUnreturnable = result * 3 / 140 >= 1;
				break;
			case SpecialAttackType.BATTLE_ROYALE:
				Smash(result, false);
				break;
		}
	}

	void OnVolleyDone(int attacker, bool bertahan) {
		if (bertahan) {
			bSpecialRunning = false;
			Hit(1 - attacker, 1);
		} else {
			Smash(attacker, true);
		}
	}

	/// <summary>
	/// An unreturnable straight shot of player i into the other court: the missile when bMissile.
	/// </summary>
	void Smash(int i, bool bMissile) {
		bSpecialRunning = false;
		Player p = playerArr[i];
		float x2 = playerArr[1 - i].x * 0.7f;
		cock.Reset();
		cock.SetPos(RacketX(i), p.y + 100);
		cock.ThrowTajam(cock.x, cock.y, x2, GAMESCREEN_LAND, bMissile);
		cock.landX = x2;
		cock.SetAsMissile(bMissile);
		if (bMissile)
			Manager<SoundManager>.GetInstance().PlaySound(SoundFXType.LAUNCH_MISSILE);
		lastHitter = i;
		p.SetAnimState("pukul_lompat", false, true);
		Receive(1 - i);
		bUnreturnable = true;
	}

	// --- The frame ----------------------------------------------------------------------------

	void Update() {
		if (!IsInitialized)
			return;
		float dt = Time.deltaTime * Application.targetFrameRate;
		switch (gameState) {
			case GameStateType.GAME_STATE_PREPARE:
				PoolInput = false;
				tState += dt;
				if (tState >= PREPARE_TICKS) {
					gameState = GameStateType.GAME_STATE_WAITFORSERVE;
					tState = 0;
					ShowText(GiliranSiapa == human ? TEXT_ID.TXT_SERVE_HUMAN : TEXT_ID.TXT_SERVE_CPU);
				}
				break;
			case GameStateType.GAME_STATE_WAITFORSERVE:
				tState += dt;
				if (GiliranSiapa == human ? PoolInput : tState >= AI_SERVE_TICKS)
					Serve();
				break;
			case GameStateType.GAME_STATE_PLAY:
				if (!bSpecialRunning)
					UpdateRally(dt);
				break;
			case GameStateType.GAME_STATE_EJEK2AN:
				PoolInput = false;
				tState += dt;
				if (tState >= EJEK_TICKS)
					StartPrepare();
				break;
			case GameStateType.GAME_STATE_END:
				tState += dt;
				if (tState >= END_TICKS && !bResultsShown && winner >= 0) {
					bResultsShown = true;
					StartCoroutine(DoResults());
				}
				break;
		}
	}

	void LateUpdate() {
		if (bSlow && slowScale >= HOLD_TIMESCALE && gameState != GameStateType.GAME_STATE_PAUSE) {
			Time.timeScale = System.Math.Min(1f, Time.timeScale * EASE);
			bSlow = Time.timeScale < 1f;
		}
		// The slide arms the human's special attack (the tutorial's own step takes it first).
		Player p = playerArr[human];
		if (p.IsSlide) {
			p.IsSlide = false;
			if (InputEnabled)
				ArmSpecialAttack(human);
		}
	}
}
