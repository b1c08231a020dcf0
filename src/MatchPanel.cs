using UnityEngine;

/// <summary>
/// The card of one match (the opponents and the result) on a tournament panel; typeGroups, in
/// MatchPanelType order, show whether it was won, can be played or is closed (locked or lost).
/// </summary>
public class MatchPanel : MonoBehaviour {
	public UILabel player1Name, player2Name, score;
	public GameObject[] typeGroups;

	public void SetMatch(Match match) {
		player1Name.text = TextManager.GetText("P1_HUMAN");
		player2Name.text = match.Player2Name;
		score.text = match.Player1Score + " - " + match.Player2Score;
		MatchPanelType type = MatchPanelType.LOCKED;
		if (match.MatchStatus == MatchStatus.PLAYABLE) type = MatchPanelType.PLAYABLE;
		else if (match.MatchStatus == MatchStatus.FINISHED && match.Player1Score > match.Player2Score) type = MatchPanelType.WON;
		for (int i = 0; i < typeGroups.Length; i++) {
			typeGroups[i].SetActive(i == (int)type);
		}
	}
}
