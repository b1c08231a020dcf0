/*
 * MonoBehaviour whose Start and Update methods are empty, so it has no behaviour.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
