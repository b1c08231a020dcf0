using UnityEngine;

/// <summary>
/// The match: the players and the shuttle, the serve and the rally, the score, the taunts, the
/// special attacks and the pause, for ApplicationManager.currMatch.
/// </summary>
public class Game : MonoBehaviour {
	public static float GAMESCREEN_LAND;
	public static int GAMESCREEN_WIDTH;
	public static int SPECIALATTACK_GROUPVALUE;

	public Player[] playerArr;
	public ShuttleCock cock;
	public GameObject[] powerUpButtons;
	public PowerbarGroup[] PlayerPowerBar;
	public CScreenObject[] powerup_mc;
	public CScreenObject target_mc;

	public bool IsInitialized { get; set; }
	public GameStateType gameState { get; set; }
	public bool InputEnabled { get; set; }
	public bool PoolInput { get; set; }
	public int GiliranSiapa { get; set; }
	public bool IsSlide { get; set; }

	public void SetActiveAllButtons(bool bActive) {
		throw new System.NotImplementedException("skeleton");
	}

	public void Pause(bool bPause, float slowTimeScale) {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetPredefinedHit(int idx, bool bActive, float force, float angle, bool bSmash, bool bMaxSpeed = false, ShuttleCock target = null, bool bLockedCanHit = false) {
		throw new System.NotImplementedException("skeleton");
	}

	public float GetHitRatio() {
		throw new System.NotImplementedException("skeleton");
	}

	public void AdjustCockToDeltaTime(int dt) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ChangePowerUpColor(Color color, int idx) {
		throw new System.NotImplementedException("skeleton");
	}

	public void EndSpesialAttackAndContinue(SpecialAttackType type, int attacker, int result, int extra = 0) {
		throw new System.NotImplementedException("skeleton");
	}
}
