// The championship screens of the main menu scene (KEJUARAAN: the local tour, WORLD_SERIES: the world
// tour): KejuaraanUI with its stage prefab (KejuaraanMap with the node prefab, one background per
// tournament and the coming-soon one at 19, fireworks) and its tournament card (KejuaraanInfoPanel).
// The screens use NGUI's pixels: their root scales 720 pixels to the camera's 10 units.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildChampionship()
	{
		GameObject mapPrefab = KejuaraanMapPrefab();
		Screens[MenuType.KEJUARAAN] = KejuaraanScreen("KejuaraanUI", false, mapPrefab);
		Screens[MenuType.WORLD_SERIES] = KejuaraanScreen("KejuaraanDuniaUI", true, mapPrefab);
	}

	static KejuaraanUI KejuaraanScreen(string name, bool bDunia, GameObject mapPrefab)
	{
		KejuaraanUI screen = Add<KejuaraanUI>(name);
		screen.transform.localScale = Vector3.one * (10f / 720);
		screen.bDunia = bDunia;
		Object.Destroy(screen.mapPrefab);
		screen.mapPrefab = mapPrefab;

		KejuaraanInfoPanel card = screen.infoPanel;
		card.difficultyStars = Enumerable.Range(0, 3).Select(i => Add<UI2DSprite>("star" + i, card.transform)).ToArray();
		Wire(card.btnAction1, screen, "OnJoin");
		Wire(card.btnAction2, screen, "OnCloseInfo");
		card.btnAction2.GetComponentInChildren<UILabel>().text = TextManager.GetText("OK");
		// Each status's texts sit in its group, so SetInfo's hiding of a group hides them too.
		card.kejuaraanLockedTitle.transform.SetParent(card.lockedGroup.transform, false);
		card.kejuaraanLockedDetail.transform.SetParent(card.lockedGroup.transform, false);
		card.kejuaraanPrize.transform.SetParent(card.ikutiGroup.transform, false);
		card.matchpanel.transform.SetParent(card.kalahGroup.transform, false);
		MatchPanel panel = card.matchpanel;
		panel.player1Name = Add<UILabel>("player1Name", panel.transform);
		panel.player2Name = Add<UILabel>("player2Name", panel.transform);
		panel.score = Add<UILabel>("score", panel.transform);
		panel.typeGroups = System.Enum.GetNames(typeof(MatchPanelType)).Select(n => Obj(n, panel.transform)).ToArray();
		card.gameObject.SetActive(false);
		return screen;
	}

	static GameObject KejuaraanMapPrefab()
	{
		GameObject node = Prefab<KejuaraanNode>("KejuaraanNode", n =>
		{
			n.gameObject.AddComponent<UIPanel>();
			Object.Destroy(n.button.gameObject);
			Object.Destroy(n.label.gameObject);
			n.button = n.gameObject.AddComponent<UIButton>();
			n.label = n.gameObject.AddComponent<UILabel>();
			n.enemy.transform.SetParent(n.matchGroup.transform, false);
		});
		GameObject firework = Prefab<ParticleSystem>("firework");
		GameObject[] backgrounds = Enumerable.Range(0, 20).Select(i => Prefab<CScreenObject>("BG" + i, bg =>
		{
			bg.gameObject.AddComponent<UIPanel>();
			Add<SpriteRenderer>("bg", bg.transform);
			if (i < 19) return;
			Add<UILabel>("title1", bg.transform);
			Add<UILabel>("title2", bg.transform);
			Add<UIButton>("btnSocialPage", bg.transform);
		})).ToArray();
		return Prefab<KejuaraanMap>("KejuaraanMap", map =>
		{
			Object.Destroy(map.NodePrefab);
			map.NodePrefab = node;
			map.BGCollection = backgrounds;
			map.ParticleFireworksPrefab = new[] { firework };
		});
	}
}
