using UnityEngine;
using System.Collections;
using MovementEffects;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Offer dialog. Button 1 opens the VIP offer and button 2 declines. Declining, including with
/// Escape, is locked during a countdown.
/// </summary>
public class AdsOffer : MonoBehaviour 
{
	public UILabel[] 	labels;
	public UIButton[]	buttons;
    private bool bBolehTutup = true;
    private IEnumerator<float> countdown;

	void Start()
	{
        TextManager.LoadAllTexts();
		labels[0].text = TextManager.GetText("ADS_OFFER_TITLE");
		labels[1].text = TextManager.GetText("ADS_OFFER_MESSAGE");
		labels[2].text = TextManager.GetText("ADS_OFFER_BUTTON1");
		labels[3].text = TextManager.GetText("ADS_OFFER_BUTTON2");

		buttons[1].isEnabled = false;
        bBolehTutup = false;
        
        countdown = Timing.RunCoroutine(WaitToActivateButton());

        // Guards scenes that have no UIManager. OnButton2 undoes both settings made here; OnButton1
        // gives the back key back and leaves the lock to the VIP offer.
        if(Manager<UIManager>.GetInstance())
        {
            Manager<UIManager>.GetInstance().bolehKeluarDialog = false;
            Manager<UIManager>.GetInstance().LockCurrUI(false, 0);
        }
	}

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && bBolehTutup)
        {
            OnButton2();
        }
    }

    IEnumerator<float> WaitToActivateButton()
    {
        // The label shows "(5)" down to "(0)", one per second, so declining unlocks after about
        // six seconds.
        int delay = 6;
        while (delay > 0)
        {
            delay--;
            labels[3].text = "("+delay+") "+TextManager.GetText("ADS_OFFER_BUTTON2");
            yield return Timing.WaitForSeconds(1f);
        }

        buttons[1].isEnabled = true;
        labels[3].text = TextManager.GetText("ADS_OFFER_BUTTON2");
        bBolehTutup = true;
        yield return 0f;
    }

	void OnVIPClose()
	{
		if(ApplicationManager.isPlayerPro()){
			// Refresh
			Manager<UIManager>.GetInstance().RefreshPlayerMock();
		}
	}

	public void OnButton1()
	{
        GoogleAnalyticsV4.getInstance().LogEvent("PROFITS", "CLICK", "VIP_OFFER", 1);

        GameObject dialogGo = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.VIP_OFFER]);

        VIPOffer offer = dialogGo.GetComponent<VIPOffer>();
        offer.callbackOnClose = OnVIPClose;

		// Stops this dialog's countdown only; other MEC coroutines go on. The VIP offer locks the
		// screen itself until it closes, so only the back key is given back here.
		Timing.KillCoroutine(countdown);
		if (Manager<UIManager>.GetInstance())
			Manager<UIManager>.GetInstance().bolehKeluarDialog = true;
        GameObject.Destroy(gameObject);
	}

	public void OnButton2()
	{
        GoogleAnalyticsV4.getInstance().LogEvent("PROFITS", "CLICK", "REJECT", 1);

        if (Manager<UIManager>.GetInstance())
        {
            Manager<UIManager>.GetInstance().bolehKeluarDialog = true;
            Manager<UIManager>.GetInstance().LockCurrUI(true, 0);
        }

		GameObject.Destroy(gameObject);
	}
}
