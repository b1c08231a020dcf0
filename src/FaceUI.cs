using UnityEngine;

/// <summary>
/// The face of a head card (HeadUI): eyes and mouth for an expression, by gender (0 boy, 1 girl).
/// Until an expression is set it shows the normal face.
/// </summary>
public class FaceUI : MonoBehaviour {
	public int gender;
	public UI2DSprite mata;
	public UI2DSprite mulut;

	string ekspresi = "normal";

	void Start() {
		SetEkspresi(ekspresi);
	}

	public void SetEkspresi(string ekspresi_) {
		ekspresi = ekspresi_;
		MataType eyes;
		MulutType mouth;
		GetFace(ekspresi, out eyes, out mouth);
		string g = gender == 1 ? "GIRL_" : "BOY_";
		mata.sprite2D = Resources.Load<Sprite>("Character/Face/" + g + "MATA_" + eyes);
		mulut.sprite2D = Resources.Load<Sprite>("Character/Face/" + g + "MULUT_" + mouth);
	}

	/// <summary>
	/// The eyes and mouth of an expression; any other name is the normal face.
	/// </summary>
	public static void GetFace(string ekspresi, out MataType mata, out MulutType mulut) {
		switch (ekspresi) {
		case "senang":
			mata = MataType.MEREM; mulut = MulutType.GUYU; break;
		case "sakit":
			mata = MataType.SAKIT; mulut = MulutType.OHOK; break;
		case "semangatmukul":
			mata = MataType.MARAH; mulut = MulutType.MRINGIS; break;
		default:
			mata = MataType.NORMAL; mulut = MulutType.NORMAL; break;
		}
	}
}
