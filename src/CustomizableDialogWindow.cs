/*
 * Sets up an NGUI dialog window that shows a title, either a plain message or a message beside an
 * instantiated icon, and one or two buttons whose clicks are routed to OnButtonClick with a
 * DialogButtonValue and the caller's callback. InitDialogWindow sets UIManager's bolehDialog to
 * false and stores the button type and callback, which Update reuses so Escape acts like the
 * dismissing button. OnButtonClick sets bolehDialog back to true and destroys the window unless
 * the callback returns false.
 */
using System;
using UnityEngine;

public class CustomizableDialogWindow : MonoBehaviour
{
	public UILabel title;
	public UILabel messageMain;
	public UILabel messageSide;
	public GameObject icon;

	public GameObject[] iconCollections;

	public UIButton buttonL;
	public UIButton buttonR;
	public UIButton buttonMid;

	/// <summary>
	/// Kept from InitDialogWindow so that Update can pick the Escape result and pass the same
	/// callback.
	/// </summary>
	private DialogButtonType type;
	private Func<DialogButtonValue, bool> cb;

	public void OnButtonClick(DialogButtonValue value, Func<DialogButtonValue, bool> callback)
	{
		if (UIManager.GetInstance(false) != null)
			UIManager.GetInstance(false).bolehDialog = true;

		if (callback != null)
		{
			// A callback returning false keeps the window open, although bolehDialog has already
			// been set back to true.
			if (callback(value))
			{
				Destroy(gameObject);
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Shifts the panel's depth and every child widget's depth by the same amount. For example, a
	/// panel at 10 and a widget at 3 become 15 and 8 when addDepth is 5. The default of 0 changes
	/// nothing.
	/// </summary>
	public void AddDepth(int addDepth = 0)
	{
		UIPanel panel = this.GetComponent<UIPanel>();

		if (panel != null)
		{
			panel.depth += addDepth;
		}

		// GetComponentsInChildren includes this object's own Transform, so a widget on the root is
		// shifted too.
		Transform[] children = GetComponentsInChildren<Transform>();
		foreach (Transform child in children)
		{
			if (child.gameObject.GetComponent<UIWidget>() != null)
			{
				child.gameObject.GetComponent<UIWidget>().depth += addDepth;
			}
		}
	}

	public void InitDialogWindow(string title_, string msg, bool bTextOnly = true, Func<DialogButtonValue, bool> callback = null, DialogButtonType type_ = DialogButtonType.OK, string firstButtonText = null, string secondButtonText = null, DialogIconType iconName = DialogIconType.ICON_BOTTLE)
	{
		type = type_;
		cb = callback;
		if (UIManager.GetInstance(false) != null)
			UIManager.GetInstance(false).bolehDialog = false;

		title.text = title_;

		// For dialogs
		if (bTextOnly)
		{
			messageSide.gameObject.SetActive(false);
			messageMain.gameObject.SetActive(true);
			icon.gameObject.SetActive(false);

			messageMain.text = msg;
		}
		// For popups
		else
		{
			messageSide.gameObject.SetActive(true);
			messageMain.text = string.Empty;
			messageMain.gameObject.SetActive(false);
			icon.gameObject.SetActive(true);

			NGUITools.DestroyChildren(icon.transform);
			// The icon enum value is cast to an index into iconCollections, so it must be lower
			// than the array's length.
			GameObject target = Instantiate(iconCollections[(int)iconName]);
			target.transform.parent = icon.transform;
			target.transform.localPosition = Vector3.zero;

			messageSide.text = msg;
			// The main label gets one newline per processed line of the side text. For example,
			// side text wrapping to 3 lines gives three newline characters.
			int lineCount = messageSide.processedText.Split('\n').Length;
			if (lineCount <= 0)
				lineCount = 2;

			messageMain.text = new String('\n', lineCount);
		}

		// Decide button type, and init it
		switch (type)
		{
			case DialogButtonType.OK:
				{
					buttonL.gameObject.SetActive(false);
					buttonR.gameObject.SetActive(false);
					buttonMid.gameObject.SetActive(true);

					if (firstButtonText != null)
						buttonMid.GetComponentInChildren<UILabel>().text = firstButtonText;
					else
						buttonMid.GetComponentInChildren<UILabel>().text = TextManager.GetText("OK");

					// NGUI binds the method by name, and parameters[0] and [1] follow
					// OnButtonClick's value and callback order. EventDelegate.Set replaces earlier
					// handlers, so calling Init again does not stack clicks.
					EventDelegate del = new EventDelegate(this, "OnButtonClick");
					del.parameters[0].value = DialogButtonValue.OK;
					del.parameters[1].value = callback;
					EventDelegate.Set(buttonMid.onClick, del);

					break;
				}

			case DialogButtonType.YES_NO:
				{
					buttonL.gameObject.SetActive(true);
					buttonR.gameObject.SetActive(true);
					buttonMid.gameObject.SetActive(false);

					// For YES_NO, firstButtonText labels the left No button and secondButtonText
					// labels the right Yes button.
					if (firstButtonText != null)
						buttonL.GetComponentInChildren<UILabel>().text = firstButtonText;
					else
						buttonL.GetComponentInChildren<UILabel>().text = TextManager.GetText("NO");

					if (secondButtonText != null)
						buttonR.GetComponentInChildren<UILabel>().text = secondButtonText;
					else
						buttonR.GetComponentInChildren<UILabel>().text = TextManager.GetText("YES");

					EventDelegate del = new EventDelegate(this, "OnButtonClick");
					del.parameters [0].value = DialogButtonValue.Yes;
					del.parameters [1].value = callback;
					EventDelegate.Set (buttonR.onClick, del);

					EventDelegate de2 = new EventDelegate (this, "OnButtonClick");
					de2.parameters [0].value = DialogButtonValue.No;
					de2.parameters [1].value = callback;
					EventDelegate.Set (buttonL.onClick, de2);

					break;
				}

			case DialogButtonType.OK_CANCEL:
				{
					buttonL.gameObject.SetActive(true);
					buttonR.gameObject.SetActive(true);
					buttonMid.gameObject.SetActive(false);

					if (firstButtonText != null)
						buttonL.GetComponentInChildren<UILabel>().text = firstButtonText;
					else
						buttonL.GetComponentInChildren<UILabel>().text = TextManager.GetText("CANCEL");

					if(secondButtonText != null)
						buttonR.GetComponentInChildren<UILabel>().text = secondButtonText;
					else
						buttonR.GetComponentInChildren<UILabel>().text = TextManager.GetText("OK");

					EventDelegate del = new EventDelegate(this, "OnButtonClick");
					del.parameters[0].value = DialogButtonValue.OK;
					del.parameters[1].value = callback;
					EventDelegate.Set(buttonR.onClick, del);

					EventDelegate de2 = new EventDelegate(this, "OnButtonClick");
					de2.parameters[0].value = DialogButtonValue.Cancel;
					de2.parameters[1].value = callback;
					EventDelegate.Set(buttonL.onClick, de2);

					break;
				}

			case DialogButtonType.SAVE_CANCEL:
				{
					
					break;
				}
		}
	}

	private void Update()
	{
		// Escape sends the dismissing choice: OK for a single button, No for YES_NO, and Cancel
		// for the other types.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			switch (type)
			{
				case DialogButtonType.OK:
					OnButtonClick(DialogButtonValue.OK, cb);
					break;

				case DialogButtonType.YES_NO:
					OnButtonClick(DialogButtonValue.No, cb);
					break;

				case DialogButtonType.OK_CANCEL:
					OnButtonClick(DialogButtonValue.Cancel, cb);
					break;

				case DialogButtonType.SAVE_CANCEL:
					OnButtonClick(DialogButtonValue.Cancel, cb);
					break;
			}
		}
	}
}
