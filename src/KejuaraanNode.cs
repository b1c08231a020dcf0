using UnityEngine;

/// <summary>
/// One node of the championship map: the join button, a match with its opponent, the trophy, a lock
/// or nothing.
/// </summary>
public class KejuaraanNode : MonoBehaviour {
	public KejuaraanNodeType type { get; set; }
	public string MatchId { get; set; }

	public void Init(KejuaraanNodeType type_, string kejuaraanId, Match match = null) {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetEnemyMock(string anim, string ekspresi) {
		throw new System.NotImplementedException("skeleton");
	}

	public void UpdateMatchStatus(MatchStatus status) {
		throw new System.NotImplementedException("skeleton");
	}

	public void RefreshStatus() {
		throw new System.NotImplementedException("skeleton");
	}

	public void Cull() {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetToColor(Color color, char op, bool bAll) {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetColorBackToNormal(bool bNormal) {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetEventTriggers(MonoBehaviour target, string method) {
		throw new System.NotImplementedException("skeleton");
	}
}
