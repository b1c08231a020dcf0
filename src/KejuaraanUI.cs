using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The championship screen: the local tournaments (MenuType.KEJUARAAN) or, with bDunia, the world
/// tour (WORLD_SERIES, ending with a coming-soon stage), as KejuaraanMap stages side by side under
/// peta, dragged sideways. A tap on a playable match of a joined tournament plays it; any other node
/// opens the tournament's card (infoPanel), whose btnAction1 joins and btnAction2 closes. A prize a
/// won final left waiting is paid through KejuaraanDialog on entering.
/// </summary>
public class KejuaraanUI : UIMenu {
	public bool bDunia;
	public GameObject mapPrefab;
	public Transform peta;
	public KejuaraanInfoPanel infoPanel;

	List<KejuaraanMap> maps = new List<KejuaraanMap>();
	float camX, petaWidth;

	public override bool OnEnter() {
		peta.gameObject.SetActive(true);
		infoPanel.gameObject.SetActive(false);
		if (bDunia && ApplicationManager.bBarusanDapetKejuaraanDunia) {
			ApplicationManager.bBarusanDapetKejuaraanDunia = false;
			PersistenceManager.GetInstance().Save();
		}
		BuildMaps();
		Focus();

		PlayerDataModel player = ApplicationManager.playerData;
		if (player.lastKejuaraanPrize > 0) {
			GameObject go = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.TOURNEY_RESULT]);
			go.transform.parent = transform;
			string id = player.lastKejuaraanId;
			go.GetComponent<KejuaraanDialog>().Set(id, player.lastKejuaraanPrize, () => {
				KejuaraanMap map = maps.Find(m => m.kejuaraanId == id);
				if (map != null) map.SetFireworks(true);
			});
		}
		return true;
	}

	public override bool OnExit(bool bForce = false) {
		infoPanel.gameObject.SetActive(false);
		peta.gameObject.SetActive(false);
		return true;
	}

	void BuildMaps() {
		foreach (KejuaraanMap map in maps) {
			Destroy(map.gameObject);
		}
		maps.Clear();
		int first = bDunia ? MatchManager.KEJUARAAN_COUNT : 0;
		int last = bDunia ? first + MatchManager.KEJUARAANDUNIA_COUNT : MatchManager.KEJUARAAN_COUNT;
		petaWidth = 0;
		for (int i = first; i < last || (bDunia && i == last); i++) {
			KejuaraanMap map = Instantiate(mapPrefab).GetComponent<KejuaraanMap>();
			map.transform.parent = peta;
			map.transform.localScale = Vector3.one;
			map.transform.localPosition = new Vector3(petaWidth, 0);
			if (i == last) {
				map.Init(-1, "");
			} else {
				string id = ((KejuaraanType)i).ToString();
				KejuaraanStatus status = MatchManager.CheckStatusKejuaraan(id);
				// A joined tournament shows its run: the matches with their results.
				if (status != KejuaraanStatus.AVAILABLE && status != KejuaraanStatus.LOCKED) status = KejuaraanStatus.PLAYING;
				map.Init(i, id, status, this, i == last - 1 && !bDunia, -1, bDunia);
			}
			petaWidth += map.Width;
			maps.Add(map);
		}
	}

	/// <summary>
	/// The view goes to the first tournament still to be won: its match to play, or its join node.
	/// </summary>
	void Focus() {
		float x = 0;
		foreach (KejuaraanMap map in maps) {
			if (map.kejuaraanId == "") break;
			KejuaraanStatus status = MatchManager.CheckStatusKejuaraan(map.kejuaraanId);
			if (status == KejuaraanStatus.LOCKED) break;
			x = map.transform.localPosition.x + (status == KejuaraanStatus.AVAILABLE ? map.GetNodePosition(0)
				: map.GetNodePosition(MatchManager.GetMatch(map.kejuaraanId, "LAST").MatchId));
			if (status != KejuaraanStatus.COMPLETE_WON) break;
		}
		SetCamera(x);
	}

	/// <summary>
	/// camX is the map's x at the middle of the screen.
	/// </summary>
	void SetCamera(float x) {
		camX = Mathf.Clamp(x, 0, petaWidth);
		peta.localPosition = new Vector3(-camX, 0);
		foreach (KejuaraanMap map in maps) {
			map.UpdatePosCam(camX - map.transform.localPosition.x);
		}
	}

	public void OnDrag(Vector2 delta) {
		SetCamera(camX - delta.x);
	}

	void OnNodeAction(KejuaraanNode node) {
		NodeAction(node, MenuType.KEJUARAAN);
	}

	void OnNodeActionDunia(KejuaraanNode node) {
		NodeAction(node, MenuType.WORLD_SERIES);
	}

	/// <summary>
	/// The match is played with this screen to come back to; without energy it is refused and the
	/// store offers energy.
	/// </summary>
	void NodeAction(KejuaraanNode node, MenuType menu) {
		KejuaraanStatus status = MatchManager.CheckStatusKejuaraan(node.kejuaraanId);
		if (node.type == KejuaraanNodeType.NODE_MATCH && status == KejuaraanStatus.PLAYING && node.match.MatchStatus == MatchStatus.PLAYABLE) {
			ApplicationManager.gotoMenu = menu;
			if (!ApplicationManager.PlayMatch(node.match, node.kejuaraanId, MatchManager.GetKejuaraanIndex(node.kejuaraanId))) {
				GameObject go = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.IAP_POPUP]);
				go.transform.parent = transform;
				go.GetComponent<IAPPopUp>().Init("energy");
			}
			return;
		}
		infoPanel.gameObject.SetActive(true);
		infoPanel.SetInfo(node.kejuaraanId, status != KejuaraanStatus.LOCKED, status);
	}

	void OnJoin() {
		string id = infoPanel.kejuaraanId;
		ApplicationManager.SetNewKejuaraanForPlayer(MatchManager.GetKejuaraanIndex(id), MatchManager.GetNewKejuaraanMatches(id));
		MatchManager.RefreshedStatusAllKejuaraan();
		infoPanel.gameObject.SetActive(false);
		KejuaraanMap map = maps.Find(m => m.kejuaraanId == id);
		map.RefreshNodes();
		map.SwitchStatus(KejuaraanStatus.PLAYING);
		map.SetFireworks(false);
		Focus();
	}

	void OnCloseInfo() {
		infoPanel.gameObject.SetActive(false);
	}
}
