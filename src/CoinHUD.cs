/*
 * Animates the coin label toward a target. ChangeCoinAmount sets the target and a per-frame step,
 * stops any running DoAddCoin and restarts it. The coroutine steps once per frame and clamps at
 * the target.
 */
using UnityEngine;
using System.Collections;

public class CoinHUD : MonoBehaviour 
{
	public UILabel coinLabel;

	private int coin;
	private int coinToGo;
    private bool lagiCoroutine;

	int coinInc = 5;
	int coinStep = 5;

    void Start()
	{
		lagiCoroutine = false;
	}

	public int Coin
	{
		get{ return coin; }
		set{ coin = value; }
	}

	#region COIN RELATED METHODS

	public IEnumerator DoAddCoin()
	{
		while(coin != coinToGo)
		{
			coin += coinInc;
			
			if(coinInc > 0)
			{
				if(coin > coinToGo){
					coin = coinToGo;
					break;
				}
			}
			else if(coinInc < 0)
			{
				if(coin < coinToGo){
					coin = coinToGo;
					break;
				}
			}
			
			coinLabel.text = coin.ToString();

			if( coin != coinToGo ){
				yield return null;
			}
		}
        
		coinLabel.text = coin.ToString();

        lagiCoroutine = false;
        yield break;
	}
	
	public void ChangeCoinAmount(int amount)
	{
		coinToGo = amount;

		// The step is a tenth of the gap plus one, so about ten frames. For example, 0→95 gives a
		// step of 10 and reaches 95 on the tenth frame by clamping 100.
		coinStep = Mathf.Abs((coinToGo - coin) / 10) + 1;

		if(coinToGo > coin)
		{
			coinInc = coinStep;
		}
		else if (coinToGo < coin)
		{
			coinInc = -coinStep;
		}
		else{
			// An equal target returns early and leaves any running animation alone.
			return;
		}

		if(lagiCoroutine)
		{
			// The stop uses the string name, matching the string-based StartCoroutine below.
			StopCoroutine("DoAddCoin");
		}
		
        lagiCoroutine = true;
		StartCoroutine( "DoAddCoin" );
	}

	#endregion

}
