/*
 * Splits one integer value across a row of PowerBar instances and animates it frame by frame. Init
 * creates the bars, each holding an equal share of the maximum. SetValueInstantly pours the value
 * into the bars in order. Add and Drain set a clamped target and restart a coroutine that moves
 * currValue toward it by addSpeed or drainSpeed each frame, calling SetValueInstantly at every
 * step.
 */
using UnityEngine;
using System.Collections;

public class PowerbarGroup : MonoBehaviour {

	public GameObject	powerPrefab;

	private PowerBar[]	powerBarList;
	private int			currValue;
	private int			maxValue;

	int 				jumGroup = 1;
	int					valPergroup;
	int					addSpeed = 1;
	int					drainSpeed = 1;
	int					targetValue;
	int 				w=60;
	int 				h =32;

	public void Init(int maxValue_,int w_ , int h_ ,int spaceBetween = 10 , int jumGroup_ =1 , int  speedAdd = 1 , int speedDrain = 1){
		maxValue 	= maxValue_;
		jumGroup 	= jumGroup_;
		powerBarList = new PowerBar[jumGroup];
		w  = w_;
		h  = h_;
		addSpeed = speedAdd;
		drainSpeed = speedDrain;

		for (int i=0 ; i < jumGroup ; i++){
			// Integer share per bar, truncated: a maximum of 25 over 3 bars gives 8 each.
			valPergroup = (int) ((float)maxValue/(float)jumGroup); 
			powerBarList[i] = Instantiate(powerPrefab).GetComponent<PowerBar>();
			// Bars sit side by side, w plus spaceBetween apart, labelled from 1.
			powerBarList[i].Init(w, h, valPergroup, i * (w+spaceBetween), 0.0f,  (i+1) + string.Empty);
			powerBarList[i].transform.parent = transform;
		}
	}


	IEnumerator DoFlip(){
		// Waits one frame before mirroring the whole group.
		yield return null;
		transform.localScale = new Vector3(-1,1,1);
	}

	public void Flip() {
		for (int i=0 ; i < jumGroup ; i++){
			powerBarList[i].Flip() ;
		}	
		StartCoroutine(DoFlip());
	}

	/// <summary>
	/// Each bar is offered the value still remaining, and SetValue clamps it to its own share. With
	/// a share of 10 and value 25, the bars get 25 (shown as 10), then 15 (shown as 10), then 5.
	/// When dec is true, only bars that are not empty are updated; otherwise only bars that are not
	/// full are updated.
	/// </summary>
	public void SetValueInstantly(int value,bool dec=false) {
		int currVal = value;
		currValue 	= value;
		
		for (int i=0 ; i < jumGroup ; i++){
			if (dec && !powerBarList[i].IsEmpty){
				powerBarList[i].SetValue(currVal);
			}else if (!dec && !powerBarList[i].IsFull){
				powerBarList[i].SetValue(currVal);
			}
			
			currVal -= valPergroup;
			if (currVal<0){currVal = 0;}
		}
	}

	IEnumerator DoAddAnimation(){
		while (currValue < targetValue){
			currValue += addSpeed;
			if (currValue > targetValue)
                currValue = targetValue;
			SetValueInstantly(currValue,false);
			yield return null;
		}
		targetValue = currValue;
	}

	public void Add(int val, int baseValue){

		targetValue = baseValue + val;
		
		if ( targetValue > maxValue )
			targetValue = maxValue;	
		
		// The coroutine is started by name so this string-based StopCoroutine can cancel a running
		// animation before it restarts.
		StopCoroutine("DoAddAnimation");
		// Starting a coroutine needs an active object, so an inactive group keeps its new target
		// without animating.
		if (gameObject.activeSelf)
		StartCoroutine("DoAddAnimation");
	}


	IEnumerator DoDrainAnimation(){
		while (currValue > targetValue){
			currValue -=drainSpeed;
			if (currValue< targetValue)
                currValue = targetValue;
			SetValueInstantly(currValue,true);
			yield return null;
		}
		targetValue = currValue;
	}

	//if val < 0 ,,, will drain all the bar
	public void Drain(int val = -1, int baseValue =0) {
		if (val>0){
			// The drain counts down from baseValue, not from currValue; a val of zero or less
			// drains to 0.
			targetValue = baseValue - val;
		}else {
			targetValue = 0;
		}

		if ( targetValue < 0 )
			targetValue = 0;
		
		StopCoroutine("DoDrainAnimation");
		StartCoroutine("DoDrainAnimation");
	}

}
