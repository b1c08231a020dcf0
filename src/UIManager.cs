using System;

/// <summary>
/// Switches the menu screens (MenuType), leads from the menus into a match, and holds the dialog
/// flags and the player's mock of the current screen.
/// </summary>
public class UIManager : Manager<UIManager> {
	public bool bolehDialog = true;
	public bool bolehKeluarDialog = true;

	public void TransitionToMainMenu() {
		throw new System.NotImplementedException("skeleton");
	}

	/// <summary>
	/// mode 0 plays ApplicationManager.currMatch, 1 the endless match.
	/// </summary>
	public void TransitionToPlayAMatch(int mode = 0) {
		throw new System.NotImplementedException("skeleton");
	}

	public void LockCurrUI(bool bUnlock, int code = 0) {
		throw new System.NotImplementedException("skeleton");
	}

	public void RefreshPlayerMock() {
		throw new System.NotImplementedException("skeleton");
	}

	public void MakePlayerMockDo(string anim, string ekspresi) {
		throw new System.NotImplementedException("skeleton");
	}

	public void GetRandomReward(int code = -1) {
		throw new System.NotImplementedException("skeleton");
	}

	public void InviteYourFriends(Action<string> action) {
		throw new System.NotImplementedException("skeleton");
	}
}
