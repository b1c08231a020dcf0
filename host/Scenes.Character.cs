// The character and the head cards, for the scenes that hold them. A Player or CustomizedCharacter
// added anywhere (AddComponent) gets its parts and AnimationController as blank children, so it needs
// no more; a head (HeadUI) needs its hair, face accessory and face prefabs.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// A dressed character to clone (a menu mock, a match player, a crib visitor).
	public static GameObject CharacterPrefab()
	{
		return Prefab<Player>("Player");
	}

	// One hair prefab per HairIds: the hair sprite, and under it the skin sprite tagged "skin".
	public static GameObject[] HairPrefabs()
	{
		return Enum.GetNames(typeof(HairIds)).Select(id =>
		{
			GameObject hair = Prefab<UI2DSprite>(id, s => s.sprite2D = Resources.Load<Sprite>("Character/Hair/" + id));
			Add<UI2DSprite>("skin", hair.transform).tag = "skin";
			return hair;
		}).ToArray();
	}

	// One face accessory prefab per FaceAccIds.
	public static GameObject[] FaceAccPrefabs()
	{
		return Enum.GetNames(typeof(FaceAccIds)).Select(id =>
			Prefab<UI2DSprite>(id, s => s.sprite2D = Resources.Load<Sprite>("Character/FaceAcc/" + id))).ToArray();
	}

	public static void SetUpHead(HeadUI head)
	{
		head.HairTypePrefabs = HairPrefabs();
		head.FaceAccTypePrefabs = FaceAccPrefabs();
		head.FacePrefab = Prefab<FaceUI>("face");
	}

	// A ranked card of the multiplayer screen (a tap challenges): head, name, and four layouts (tipe
	// 0-3), each with its "skor" and "rank" labels and its "bg" sprite.
	static GameObject HeadDisplayRankPrefab()
	{
		return Prefab<HeadDisplayRank>("HeadDisplayRank", card =>
		{
			card.gameObject.AddComponent<UIEventTrigger>();
			SetUpHead(card.headUI);
			card.bgTypes = new GameObject[4];
			for (int i = 0; i < card.bgTypes.Length; i++)
			{
				card.bgTypes[i] = Obj("bgType" + i, card.transform);
				Add<UILabel>("skor", card.bgTypes[i].transform);
				Add<UILabel>("rank", card.bgTypes[i].transform);
				Add<UI2DSprite>("bg", card.bgTypes[i].transform);
			}
		});
	}

	// A match card of the multiplayer screen (a tap plays): head, name, VIP logo or tinted background.
	static GameObject HeadDisplayUIPrefab()
	{
		return Prefab<HeadDisplayUI>("HeadDisplayUI", card =>
		{
			card.gameObject.AddComponent<UIEventTrigger>();
			SetUpHead(card.headUI);
			card.headBG.AddComponent<UI2DSprite>();
		});
	}
}
