/// <summary>
/// Index into CustomizableDialogWindow.iconCollections, so the prefab's icons follow this order.
/// ICON_BOTTLE, the default icon, is 0.
/// </summary>
public enum DialogIconType {
	ICON_BOTTLE,
	ICON_COIN,
	ICON_QUESTION,
	ICON_VIP,
	ICON_WARNING
}
