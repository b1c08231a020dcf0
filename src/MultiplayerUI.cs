using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The multiplayer screen (MenuType.MULTI, reached by PvP and Tournament): the player and the friends
/// on ranked cards (HeadDisplayRank) in the order of their wins, and the player's active matches on
/// the server, each on the card of the other player (HeadDisplayUI). A tap on a friend's card
/// challenges them; a tap on a match plays the player's side of it. Both come back here.
/// </summary>
public class MultiplayerUI : UIMenu {
	public HeadDisplayRank rankCardPrefab;
	public HeadDisplayUI matchCardPrefab;
	public Transform rankList;
	public Transform matchList;

	List<GameObject> cards = new List<GameObject>();

	public override bool OnEnter() {
		foreach (GameObject card in cards) Destroy(card);
		cards.Clear();
		List<SaveGameData> players = ApplicationManager.MyFriends.Concat(new[] { ApplicationManager.saveGameData })
			.OrderByDescending(p => p.playerData.winCount).ToList();
		for (int i = 0; i < players.Count; i++) {
			PlayerDataModel d = players[i].playerData;
			HeadDisplayRank card = NewCard(rankCardPrefab, rankList, players[i].socialId, i);
			card.Init(0, 1f, d.screenName, i + 1, d.winCount, d.skinColor, d.hairID, d.hairColor, d.faceAccID, d.Gender);
			card.ChangeBGColor(0, i + 1);
			if (players[i] != ApplicationManager.saveGameData) SetTap(card, "Challenge", players[i]);
		}
		Manager<DataSynchronizer>.GetInstance(true).GetActiveMatches((matches, bSuccess) => {
			if (!bSuccess) return;
			ApplicationManager.totalActiveMultiplayerMatches = matches.Count;
			for (int i = 0; i < matches.Count; i++) {
				Match m = matches[i];
				// The challenger, on side 1, plays first: an active match waits for the other side.
				HeadDisplayUI card = NewCard(matchCardPrefab, matchList, "match" + i, i);
				card.Init(1, m.Player1Name, m.Player1SkinColor, m.Player1HairId, m.Player1HairColor, m.Player1FaceAccId, m.Player1VIP, "RED", m.Player1Gender);
				SetTap(card, "Play", m);
			}
		});
		return true;
	}

	T NewCard<T>(T prefab, Transform list, string name, int i) where T : Component {
		T card = Instantiate(prefab);
		card.name = name;
		card.transform.parent = list;
		card.transform.localPosition = new Vector3(0, -120 * i, 0);
		cards.Add(card.gameObject);
		return card;
	}

	void SetTap(Component card, string method, object arg) {
		EventDelegate ev = new EventDelegate(this, method);
		ev.parameters[0].value = arg;
		EventDelegate.Set(card.GetComponent<UIEventTrigger>().onClick, ev);
	}

	/// <summary>
	/// A new match: the player on side 1 as its challenger, the friend on side 2 as the server last
	/// sent them, with no words (empty, which the filter passes): the friend's side taunts with the
	/// friend's saved words when they play it, and with the default ones as the challenger's CPU.
	/// </summary>
	void Challenge(SaveGameData friend) {
		PlayerDataModel me = ApplicationManager.playerData, fr = friend.playerData;
		Match m = new Match();
		m.MatchPoints = 5;
		m.challengerId = m.Player1Id = ApplicationManager.PlayerId.ToString();
		m.Player1Name = me.screenName;
		m.Player1VIP = me.bProMember;
		m.Player1HappyWords = Words(me.happyWords, "HAPPY");
		m.Player1SadWords = Words(me.sadWords, "SAD");
		m.Player1HitWords = Words(me.hitWords, "HIT");
		m.Player2Id = friend.id.ToString();
		m.Player2Name = fr.screenName;
		m.Player2Gender = fr.Gender;
		m.Player2BodyId = fr.bodyID;
		m.Player2HairId = fr.hairID;
		m.Player2HairColor = fr.hairColor;
		m.Player2FaceAccId = fr.faceAccID;
		m.Player2RaketId = fr.racketID;
		m.Player2SkinColor = fr.skinColor;
		m.Player2PantsColor = fr.pantsColor;
		m.Player2VIP = fr.bProMember;
		m.Player2SkillPoints = fr.skillPoints;
		m.Player2Power = fr.power;
		m.Player2Speed = fr.speed;
		m.Player2Aggresive = fr.aggresive;
		m.Player2Accuracy = fr.accuracy;
		m.Player2SpecialAttackMax = fr.specialAttackMax;
		m.Player2HappyWords = m.Player2SadWords = m.Player2HitWords = "";
		Play(m);
	}

	void Play(Match m) {
		ApplicationManager.gotoMenu = MenuType.MULTI;
		ApplicationManager.PlayMultiplayerMatch(m);
	}

	// The player's words as the match holds them (a JSON list); a player who set none has the
	// default ones.
	static string Words(List<string> words, string type) {
		List<string> defaults = null;
		if (words.Count == 0) ContentSettings.SetDefaultWords(type, ref defaults);
		return JsonConvert.SerializeObject(defaults ?? words);
	}
}
