/// <summary>
/// Holds the state of one match between two players as public, mutable fields: the match's
/// identity, status and rewards, each player's looks, stats and spoken lines, and the running
/// scores. The class does no work on this data; other code reads and writes the fields directly,
/// and the constructor only sets starting values.
/// </summary>
public class Match {
	public string MatchId;
	public string MatchLabel;
	public int MatchPoints;
	public MatchStatus MatchStatus;
	public int MatchReward;
	public int ExpReward;
	public bool CanMatchRematch;

	public int Player1Gender;
	public string Player1Id;
	public string Player1Name;
	public string Player1BodyId;
	public string Player1HairId;
	public string Player1FaceAccId;
	public string Player1RaketId;
	public string Player1RaketColor;
	public string Player1HairColor;
	public string Player1SkinColor;
	public string Player1PantsColor;
	public int Player1SpecialAttackMax;
	public int Player1SkillPoints;
	public int Player1Power;
	public int Player1Speed;
	public int Player1Aggresive;
	public int Player1Accuracy;
	public bool Player1VIP;
	public string Player1SadWords;
	public string Player1HappyWords;
	public string Player1HitWords;

	public int Player2Gender;
	public string Player2Name;
	public string Player2Id;
	public string Player2BodyId;
	public string Player2HairId;
	public string Player2FaceAccId;
	public string Player2RaketId;
	public bool Player2VIP;
	public string Player2RaketColor;
	public string Player2HairColor;
	public string Player2SkinColor;
	public string Player2PantsColor;
	public int Player2SkillPoints;
	public int Player2Power;
	public int Player2Speed;
	public int Player2Aggresive;
	public int Player2Accuracy;
	/// <summary>
	/// BackgroundId describes the match, not player 2, even though it sits among player 2's fields.
	/// </summary>
	public string BackgroundId;

	public int Player1Score;
	public int Player2Score;

	/// <summary>
	/// The score labels are separate strings, and nothing in this class keeps them in step with the
	/// integer scores.
	/// </summary>
	public string Player2ScoreLabel;
	public string Player1ScoreLabel;
	public int Player2SpecialAttackMax;
	public int coinCombo;
	public string Player2SadWords;
	public string Player2HappyWords;
	public string Player2HitWords;
	/// <summary>
	/// Both played flags start false, and nothing in this class changes them.
	/// </summary>
	public bool bP1Played = false;
	public bool bP2Played = false;

	public string challengerId;

	public Match()
	{
		Player1Score = 0;
		Player2Score = 0;
		// Fields the constructor leaves alone keep the C# defaults: null strings, zero numbers and
		// false flags.
		MatchPoints = 9999;
		MatchStatus = MatchStatus.PLAYABLE;
	}
}
