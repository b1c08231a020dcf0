using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One node of the championship map: the join button, a match with its opponent, the trophy, a lock
/// or nothing. The node is named kejuaraanId_JOIN / _LOCK / _TROPHY / _NONE or kejuaraanId_MatchId,
/// carries its caption (label) and its tap (button); the groups show the one picture of its type.
/// </summary>
public class KejuaraanNode : MonoBehaviour {
	public UIButton button;
	public UILabel label;
	public GameObject joinGroup, lockGroup, trophyGroup, matchGroup;
	public CustomizedCharacter enemy;

	public KejuaraanNodeType type { get; set; }
	public string MatchId { get; set; }
	public string kejuaraanId { get; set; }
	public Match match { get; set; }

	Dictionary<SpriteRenderer, Color> enemyColors = new Dictionary<SpriteRenderer, Color>();

	public void Init(KejuaraanNodeType type_, string kejuaraanId_, Match match_ = null) {
		type = type_;
		kejuaraanId = kejuaraanId_;
		match = match_;
		MatchId = match != null ? match.MatchId : null;
		name = kejuaraanId + "_" + (type == KejuaraanNodeType.NODE_MATCH ? MatchId : type.ToString().Substring(5));

		joinGroup.SetActive(type == KejuaraanNodeType.NODE_JOIN);
		lockGroup.SetActive(type == KejuaraanNodeType.NODE_LOCK);
		trophyGroup.SetActive(type == KejuaraanNodeType.NODE_TROPHY);
		matchGroup.SetActive(type == KejuaraanNodeType.NODE_MATCH);
		button.isEnabled = type != KejuaraanNodeType.NODE_NONE;
		switch (type) {
		case KejuaraanNodeType.NODE_JOIN:
			label.text = TextManager.GetText("IKUTI_KEJUARAAN");
			break;
		case KejuaraanNodeType.NODE_LOCK:
			label.text = TextManager.GetText("KEJUARAANPANEL_LOCKED_TITLE");
			break;
		case KejuaraanNodeType.NODE_TROPHY:
			label.text = TextManager.GetText("KEJUARAAN_LABEL_" + kejuaraanId).Replace("\n", " ");
			break;
		case KejuaraanNodeType.NODE_MATCH:
			enemy.ChangeHair(match.Player2HairId, match.Player2HairColor);
			enemy.ChangeBaju(match.Player2BodyId);
			enemy.ChangeFaceAcc(match.Player2FaceAccId);
			enemy.ChangeSkinColor(match.Player2SkinColor);
			enemy.ChangePantsColor(match.Player2PantsColor);
			enemy.ChangeRaket(match.Player2RaketId);
			enemyColors.Clear();
			foreach (SpriteRenderer part in enemy.GetComponentsInChildren<SpriteRenderer>(true)) {
				enemyColors[part] = part.color;
			}
			SetEnemyMock("idle", "normal");
			UpdateMatchStatus(match.MatchStatus);
			break;
		default:
			label.text = "";
			break;
		}
	}

	public void SetEnemyMock(string anim, string ekspresi) {
		enemy.SetAnimState(anim);
		enemy.SetEkspresi(ekspresi);
	}

	/// <summary>
	/// The caption is the opponent's name, with the score once played; a locked match shows the
	/// lock, a lost one the opponent cheering.
	/// </summary>
	public void UpdateMatchStatus(MatchStatus status) {
		lockGroup.SetActive(status == MatchStatus.LOCKED);
		label.text = match.Player2Name;
		if (status == MatchStatus.FINISHED) {
			label.text += " " + match.Player1Score + "-" + match.Player2Score;
			if (match.Player1Score > match.Player2Score) SetEnemyMock("idle", "sakit");
			else SetEnemyMock("win1", "senang");
		}
	}

	public void RefreshStatus() {
		SetEnemyMock("idle", "normal");
		UpdateMatchStatus(match.MatchStatus);
	}

	/// <summary>
	/// Hidden while out of the camera's view (a little margin on both sides).
	/// </summary>
	public void Cull() {
		float x = Camera.main.WorldToViewportPoint(transform.position).x;
		gameObject.SetActive(x > -0.1f && x < 1.1f);
	}

	/// <summary>
	/// '=' sets the colour, '*' tints each sprite's own colour; the opponent's eyes and mouth only
	/// with bEkspresi.
	/// </summary>
	public void SetToColor(Color color, char op = '*', bool bEkspresi = false) {
		foreach (UI2DSprite sprite in GetComponentsInChildren<UI2DSprite>(true)) {
			sprite.color = color;
		}
		foreach (KeyValuePair<SpriteRenderer, Color> part in enemyColors) {
			if (bEkspresi || (part.Key != enemy.mata && part.Key != enemy.mulut)) {
				part.Key.color = op == '*' ? part.Value * color : color;
			}
		}
	}

	public void SetColorBackToNormal(bool bEkspresi) {
		SetToColor(Color.white, '*', bEkspresi);
	}

	/// <summary>
	/// A tap on the node calls target's method with the node.
	/// </summary>
	public void SetEventTriggers(MonoBehaviour target, string method) {
		EventDelegate ev = new EventDelegate(target, method);
		ev.parameters[0].value = this;
		EventDelegate.Set(button.onClick, ev);
	}
}
