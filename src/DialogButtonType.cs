/// <summary>
/// The button layouts of CustomizableDialogWindow, in the order its switch sets them up.
/// </summary>
public enum DialogButtonType {
	OK,
	YES_NO,
	OK_CANCEL,
	SAVE_CANCEL
}
