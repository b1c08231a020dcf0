using System.Linq;
using UnityEngine;
using Xunit;

// The head cards (job 18), built as the host builds them.
public class CharacterTests
{
	public CharacterTests()
	{
		ContentSettings.LoadAllItemsData(true);
		TextManager.LoadAllTexts();
	}

	static T Card<T>(GameObject prefab) where T : Component
	{
		return ((GameObject)Object.Instantiate(prefab)).GetComponent<T>();
	}

	static UI2DSprite Part(Component card, string name)
	{
		return card.GetComponentsInChildren<UI2DSprite>().First(s => s.name.StartsWith(name));
	}

	[Fact]
	public void HeadCardsShowTheHeadAndTexts()
	{
		var rank = Card<HeadDisplayRank>(Scenes.HeadDisplayRankPrefab());
		rank.Init(3, 1f, "Budi", 7, 12345, "TAN", "HAIR_AFRO", "ORANGE", "KACAMATA", 1);
		var ui = Card<HeadDisplayUI>(Scenes.HeadDisplayUIPrefab());
		ui.Init(1, "Sari", "NORMAL", "HAIR_BOB", "BLONDE", null, false, "GREEN");
		EngineLoop.RunFrames(1);

		Assert.Equal("Budi", rank.namaLabel.text);
		var labels = rank.GetComponentsInChildren<UILabel>().ToDictionary(l => l.name, l => l.text);
		Assert.Equal("12" + TextManager.GetNumberGroupSeparator() + "345", labels["skor"]);
		Assert.Equal("#7", labels["rank"]);
		UI2DSprite hair = Part(rank, "HAIR_AFRO");
		Assert.Equal("HAIR_AFRO", hair.sprite2D.name);
		Assert.Equal(ContentSettings.HAIR_COLORS["ORANGE"], hair.color);
		Assert.Equal(ContentSettings.SKIN_COLORS["TAN"], Part(rank, "skin").color);
		Assert.Equal("KACAMATA", Part(rank, "KACAMATA").sprite2D.name);
		Assert.Equal("GIRL_MATA_NORMAL", rank.headUI.GetComponentInChildren<FaceUI>().mata.sprite2D.name);

		Assert.Equal("Sari", ui.namaLabel.text);
		Assert.Equal(ContentSettings.HAIR_COLORS["BLONDE"], Part(ui, "HAIR_BOB").color);
		Assert.DoesNotContain(ui.GetComponentsInChildren<UI2DSprite>(), s => s.name.StartsWith("KACAMATA"));
		Assert.Equal(ContentSettings.UI_COLORS["GREEN"], ui.headBG.GetComponent<UI2DSprite>().color);
		Assert.False(ui.VIPLogo.activeSelf);
		ui.SetEkpresi("senang");
		Assert.Equal("BOY_MULUT_GUYU", ui.headUI.GetComponentInChildren<FaceUI>().mulut.sprite2D.name);
	}
}
