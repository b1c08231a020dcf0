/*
 * Edits four stats (power, speed, aggresive, accuracy) on a working copy of a PlayerDataModel
 * using sliders, and keeps their floored sum within the skill-point total. InitWithPlayerData
 * keeps the passed model as oldData and copies it into data. Each slider handler updates data,
 * pulls the slider back if it is over budget, refreshes the remaining-points label and, in
 * auto-save mode, copies the stats back. OnApplyAndClose copies everything back and saves before
 * passing the model to the close callback. Cancel or Escape passes null instead.
 */
using UnityEngine;
using System;

public class CharPanelController : MonoBehaviour 
{
	/// <summary>
	/// Working copy that the sliders change; oldData is the caller's model and is only written by
	/// Synch, apply or a skill-point purchase.
	/// </summary>
	private PlayerDataModel data;
	private PlayerDataModel oldData;
	public Player player;
	public UISlider powerSlider;
	public UISlider speedSlider;
	public UISlider aggresiveSlider;
	public UISlider accuracySlider;
	
	public UIButton buttonCancel;
	public UIButton buttonApply;

	public UILabel skillPointsLabel;
	public UILabel skillPointsValue;
	public UILabel skillPointsCost;

	public UILabel title;
	public UILabel labelSave;
	public UILabel labelBatal;

	public UILabel[] propertiesLabel;
    
    public UIPanel panelWindow;

	void Start()
	{
		// If InitWithPlayerData ran before Start, data is already set. Otherwise a fresh default
		// model is used, and it also becomes oldData.
		if(data == null){
			data = new PlayerDataModel();
			InitWithPlayerData(data);
		}

		propertiesLabel[0].text = TextManager.GetText("SP_SPEED");
		propertiesLabel[1].text = TextManager.GetText("SP_POWER");
		propertiesLabel[2].text = TextManager.GetText("SP_AGRO");
		propertiesLabel[3].text = TextManager.GetText("SP_ACU");

		skillPointsLabel.text = TextManager.GetText("SP_AVAILABLE");

		if(title != null){
			title.text = TextManager.GetText("ATUR_SKILLPOINTS");
		}
		if(labelBatal != null){
			labelBatal.text = TextManager.GetText("CANCEL");
		}
		if(labelSave != null){
			labelSave.text = TextManager.GetText("SAVE");
		}
	}

	private Action<PlayerDataModel> onCloseCallback;
    public bool bCanAnim;
    private bool bAutoSave;

	public void SetCallback(Action<PlayerDataModel> cb)
	{
		onCloseCallback = cb;
	}
    
    public void InitWithPlayerData(PlayerDataModel data_, bool bAutoSave_ = false)
    {
		oldData = data_;

		data = new PlayerDataModel();
		data.accuracy = oldData.accuracy;
		data.aggresive = oldData.aggresive;
		data.power = oldData.power;
		data.speed = oldData.speed;
		data.skillPoints = oldData.skillPoints;
        bAutoSave = bAutoSave_;

		if(player != null){
			player.InitWithData(data);
		}
		
		// Slider positions are stat / STATS_MULTIPLIER, the inverse of the conversion in the
		// change handlers.
		skillPointsValue.text = SkillPointsRemaining() + "";
		powerSlider.value   = data.power / ContentSettings.STATS_MULTIPLIER;
		speedSlider.value   = data.speed / ContentSettings.STATS_MULTIPLIER;
		aggresiveSlider.value = data.aggresive / ContentSettings.STATS_MULTIPLIER;
		accuracySlider.value  = data.accuracy / ContentSettings.STATS_MULTIPLIER;
		// Shows the price of the next point, skillPoints + 1.
		skillPointsCost.text = ContentSettings.GetSkillPrice(data.skillPoints+1) + "";
	}

	private int SkillPointsRemaining()
	{
		if(data != null){
            // For example, 10 points with stats 3, 2, 2 and 1 leaves 2. A negative result means
            // the sliders overspent.
            return data.skillPoints - (int)Mathf.Floor(data.power + data.speed + data.aggresive + data.accuracy);
		}
		return 0;
	}

	private float MaxSkillAllowed(float value, float valOthers)
	{
		// Returns (skillPoints - valOthers) / STATS_MULTIPLIER, the highest slider position the
		// other three stats leave room for. For example, 10 points with the others summing to 7
		// gives 3 / STATS_MULTIPLIER.
		return -(valOthers - data.skillPoints) / ContentSettings.STATS_MULTIPLIER;
	}

	public void OnPowerChange()
	{
		// The cast truncates the slider position to a whole stat. If the total then exceeds the
		// budget, the slider is moved back to the largest allowed position.
		data.power = (int)(powerSlider.value * ContentSettings.STATS_MULTIPLIER);

		if(SkillPointsRemaining() < 0){
            powerSlider.value = MaxSkillAllowed( powerSlider.value ,(data.speed + data.aggresive + data.accuracy));
		}
		
		skillPointsValue.text = SkillPointsRemaining() + "";

		if(player != null && bCanAnim)
        {
            // Only this preview animation differs per stat: speed plays "walk", the other three
            // play "hit".
            player.SetAnimState("hit", true, false, false);
		}

        // In auto-save mode every slider move is written to oldData and persisted immediately.
        if (bAutoSave)
        {
            Synch();
        }
	}

	public void OnSpeedChange()
	{
		data.speed = (int)(speedSlider.value * ContentSettings.STATS_MULTIPLIER);

		if(SkillPointsRemaining() < 0){
			speedSlider.value = MaxSkillAllowed( speedSlider.value ,(data.power+data.aggresive+data.accuracy));
		}
		
		skillPointsValue.text = SkillPointsRemaining() + "";
		
		if(player != null && bCanAnim)
        {
            player.SetAnimState("walk", true, false, false);
        }

        if (bAutoSave)
        {
            Synch();
        }
	}

	public void OnAggresiveChange()
	{
		data.aggresive = (int)(aggresiveSlider.value * ContentSettings.STATS_MULTIPLIER);

		if(SkillPointsRemaining() < 0){
			aggresiveSlider.value = MaxSkillAllowed( aggresiveSlider.value ,(data.speed+data.power+data.accuracy));
		}
		
		skillPointsValue.text = SkillPointsRemaining() + "";
		
		if(player != null && bCanAnim)
        {
            player.SetAnimState("hit", true, false, false);
        }

        if (bAutoSave)
        {
            Synch();
        }
	}

	public void OnAccuracyChange()
	{
		data.accuracy = (int)(accuracySlider.value * ContentSettings.STATS_MULTIPLIER);
		
		if(SkillPointsRemaining() < 0){
			accuracySlider.value = MaxSkillAllowed( accuracySlider.value ,(data.speed+data.aggresive+data.power));
		}
		
		skillPointsValue.text = SkillPointsRemaining() + "";
		
		if(player != null && bCanAnim)
        {
            player.SetAnimState("hit", true, false, false);
        }

        if (bAutoSave)
        {
            Synch();
        }
	}

    private void Synch()
    {
        // skillPoints is not copied here; a purchase writes it to oldData directly.
        oldData.accuracy = data.accuracy;
        oldData.aggresive = data.aggresive;
        oldData.power = data.power;
        oldData.speed = data.speed;

        Manager<PersistenceManager>.GetInstance().Save();
    }
    
    public void OnApplyAndClose()
	{
		// Without a callback, applying neither copies nor saves anything.
		if(onCloseCallback != null){

			oldData.accuracy = data.accuracy;
			oldData.aggresive = data.aggresive;
			oldData.power = data.power;
			oldData.speed = data.speed;
			oldData.skillPoints = data.skillPoints;

			Manager<PersistenceManager>.GetInstance().Save();
			// The caller receives its own model, now updated; cancel sends null so the receiver
			// can tell the two apart.
			onCloseCallback(oldData);
		}
	}

	public void OnCancelAndClose()
	{
		if(onCloseCallback != null){
			onCloseCallback(null);
		}
	}

    public bool PurchaseMoreCoin(DialogButtonValue val)
    {
        // Re-shows the panel that was hidden while the dialog was open, for whichever button was
        // pressed.
        if (panelWindow != null)
            panelWindow.enabled = true;

        return true;
    }

	public void OnAddSkillPoints()
	{
        // If the purchase fails, a not-enough-money dialog is parented to this panel and drawn 30
        // deeper, and panelWindow is hidden until PurchaseMoreCoin runs.
        if (!ApplicationManager.BuySkillPoints(1))
        {
            var dialogGo = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
            dialogGo.transform.parent = transform;

            dialogGo.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_"), TextManager.GetText("NOT_ENOUGH_MONEY"), false, PurchaseMoreCoin, DialogButtonType.YES_NO, null, null, DialogIconType.ICON_WARNING);

            dialogGo.GetComponent<CustomizableDialogWindow>().AddDepth(30);

            if (panelWindow != null)
                panelWindow.enabled = false;
        }
        else
        {
            data.skillPoints++;
            oldData.skillPoints = data.skillPoints;

            // The working count is held at 40 or below.
            if (data.skillPoints > 40)
            {
                data.skillPoints = 40;
            }

            skillPointsValue.text = SkillPointsRemaining() + "";
			skillPointsCost.text = ContentSettings.GetSkillPrice(data.skillPoints+1) + "";
        }
	}
    
    void Update()
	{
		// Escape acts as cancel; with no callback set it does nothing.
		if((Input.GetKeyUp(KeyCode.Escape)))
		{
			OnCancelAndClose();
		}
	}

}
