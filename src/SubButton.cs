/*
 * Configures a small menu button by a string type. InitAs stores the type and an optional callback
 * and tints the two backgrounds. OnClick reports the type to the callback first, then runs the
 * per-type action, such as opening the achievements screen.
 */
using UnityEngine;
using System;
using Soomla.Profile;

public class SubButton : MonoBehaviour {
		
	string type;	
	public GameObject[] icons;
	public UI2DSprite bg1;
	public UI2DSprite bg2;
		
	/// <summary>
	/// Built when the component is created, so these UI_COLORS keys must already exist then; InitAs
	/// uses indexes 2 and 3.
	/// </summary>
	Color[] Colors = new Color[]{
		ContentSettings.UI_COLORS["WHITE"],
		ContentSettings.UI_COLORS["GREEN_SOFT"],
		ContentSettings.UI_COLORS["GREY_BLUE"],
		ContentSettings.UI_COLORS["SOFT_YELLOW"]
	};

    public void InitAs(string type_ = "", Action<string> cb = null){
    
		type = type_;
		callback = cb;
		
		switch(type){
			case "LIKE":
					bg1.color = Colors[2];
					bg2.color = Colors[3];
				break;
			case "FBPAGE":
					break;
			case "SIGNIN":
					bg1.color = Colors[2];
					bg2.color = Colors[3];
					break;
			case "ACHIEVEMENT":
					break;
			case "RATING":
					break;
		}
    
    }
	   
	/// <summary>
	/// Sign-in callback for the ACHIEVEMENT button; achievements open only after a successful
	/// sign-in.
	/// </summary>
	void OnSignIn(bool bSuccess){
        if(bSuccess){
            Manager<LeaderboardAchievementManager>.GetInstance().ShowAchievementUI(1);
        }
	}
	
	public void OnClick () {
		if(callback != null) callback(type);

		switch(type){
			case "LIKE":
					break;
			case "FBPAGE":
					Application.OpenURL("https://www.facebook.com/examplegamepage");
					break;
			case "ACHIEVEMENT":
					if(Manager<LeaderboardAchievementManager>.GetInstance().bLoggedIn)
					{
						Manager<LeaderboardAchievementManager>.GetInstance().ShowAchievementUI(1);
					}
					else
					{
						
						Manager<LeaderboardAchievementManager>.GetInstance().SignIn(OnSignIn);
					}
					break;
			case "RATING":
					break;
		}
	
	}
    System.Action<string> callback;
}
