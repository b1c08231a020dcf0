using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays one animation state at a time, by name or by index (an index is the state named by its
/// number). A state lasts its length from stateLengths (the scene fills the table; one second
/// otherwise), counted in game time times the speed, so a caller that passes 1/Time.timeScale still
/// sees it end in slow motion. At the end of the first pass the callback runs once; a state that
/// does not loop is then finished. Setting the state that is already running keeps it going (only
/// its speed and callback change) while it is in its first pass, or loops and gets no callback;
/// otherwise, or with bRestart, it starts again.
/// </summary>
public class AnimationController : MonoBehaviour {
	public Dictionary<string, float> stateLengths = new Dictionary<string, float>();
	/// <summary>
	/// The clips' animation events: at the end of a state's first pass its message is sent to the
	/// object (the scene fills the list).
	/// </summary>
	public List<StateEvent> stateEvents = new List<StateEvent>();

	[Serializable]
	public class StateEvent {
		public string state;
		public string message;
	}
	float defaultLength = 1f;

	string currState;
	bool bLooping;
	float speed = 1f;
	float elapsed;
	float length;
	Action onEnd;
	bool bPassed = true;

	public bool IsAnimFinished {
		get { return bPassed && !bLooping; }
	}

	public void SetAnimState(string state, bool bLoop = false, Action cb = null, float speed_ = 1f, bool bReserved1 = false, bool bReserved2 = false, bool bRestart = false) {
		speed = speed_;
		if (state == currState && !bRestart && (!bPassed || (bLoop && cb == null))) {
			bLooping = bLoop;
			if (cb != null) onEnd = cb;
			return;
		}
		currState = state;
		bLooping = bLoop;
		onEnd = cb;
		elapsed = 0;
		bPassed = false;
		if (!stateLengths.TryGetValue(state, out length)) length = defaultLength;
	}

	public void SetAnimState(int stateIdx, bool bLoop = false, Action cb = null, float speed_ = 1f) {
		SetAnimState(stateIdx.ToString(), bLoop, cb, speed_);
	}

	void Update() {
		if (bPassed) return;
		elapsed += Time.deltaTime * speed;
		if (elapsed < length) return;
		bPassed = true;
		foreach (StateEvent ev in stateEvents)
			if (ev.state == currState) SendMessage(ev.message);
		Action cb = onEnd;
		onEnd = null;
		if (cb != null) cb();
	}
}
