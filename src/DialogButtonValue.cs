/// <summary>
/// What CustomizableDialogWindow hands its callback: the button that was pressed.
/// </summary>
public enum DialogButtonValue {
	OK,
	Yes,
	No,
	Cancel,
	VIPOffer
}
