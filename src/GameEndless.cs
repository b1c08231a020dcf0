using UnityEngine;

/// <summary>
/// The endless match (ApplicationManager.currMatch is null), on the same object as Game; the
/// minigames use it when Game is disabled. The player, as saved, meets a CPU dressed at random in a
/// random arena and plays until the CPU wins a point; the CPU's stats grow with the player's points.
/// The player's points are the score, and the best one is kept in the save.
/// </summary>
public class GameEndless : Game {
	protected override int BuildPlayers() {
		PlayerDataModel me = ApplicationManager.playerData;
		SetPlayer(human, me, me.specialAttackMax, null, null, null);
		GenderType gender = Random.Range(0, 2) == 0 ? GenderType.BOY : GenderType.GIRL;
		PlayerDataModel cpu = new PlayerDataModel();
		cpu.Gender = (int)gender;
		cpu.hairID = ContentSettings.GetRandomHair(gender);
		cpu.hairColor = ContentSettings.GetRandomHairColor(false);
		cpu.bodyID = ContentSettings.GetRandomBody(gender, false);
		cpu.faceAccID = ContentSettings.GetRandomFaceAcc(gender, false, 1);
		cpu.pantsColor = ContentSettings.GetRandomPantsColor(false);
		cpu.racketID = ContentSettings.GetRandomRaket();
		cpu.skinColor = "NORMAL";
		cpu.SetDefaultWords();
		SetPlayer(1, cpu, 0, null, null, null);
		return Random.Range(0, backgrounds.Length);
	}

	protected override void StartPrepare() {
		float stat = Mathf.Clamp(playerArr[human].Score / 2, 0, 10);
		foreach (string key in new[] { "pow", "spd", "acc", "sty" })
			playerArr[1].properties[key] = stat;
		base.StartPrepare();
	}

	protected override bool IsMatchOver() {
		return playerArr[1].Score > 0;
	}

	protected override int MatchWinner() {
		return 1;
	}

	protected override void RecordResult(bool won) {
		SaveGameData save = ApplicationManager.saveGameData;
		if (playerArr[human].Score > save.personalBest)
			save.personalBest = playerArr[human].Score;
		Manager<PersistenceManager>.GetInstance().Save();
	}
}
