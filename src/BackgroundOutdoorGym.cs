using UnityEngine;

/// <summary>
/// Uses only base behaviour: random position and colour pair, with no animated extras or referee.
/// </summary>
public class BackgroundOutdoorGym : Background {
	
	
	// Use this for initialization
	void Start () {
		Reset ( 0 );

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	
}
