/*
 * Scrolls one label right to left across a strip length units wide, starting at length/2 and
 * restarting there once its right end passes -length/2, and hides itself after the requested
 * number of passes.
 */
using UnityEngine;

public class Marquee : MonoBehaviour {
    public UILabel myLabel;
    CScreenObject myScreenObject;
    public int length = 700;
    public int speed = 2;
    float xpos;
    float strLength;
    int iterationCount;
    int iterationCounter;
    bool bNoAnim = true;

    public void Show(string text, int iterations = 1) {
        gameObject.SetActive(true);
        myLabel.text = text;
        strLength = myLabel.width;
        xpos = length / 2;
        myLabel.transform.localPosition = new Vector3(xpos, 0, 0);
        iterationCounter = 0;
        iterationCount = iterations;
        bNoAnim = false;
    }

    public void Hide() {
        gameObject.SetActive(false);
        bNoAnim = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (bNoAnim) {
            return;
        }
        // Movement is scaled to the target frame rate: at 60 fps a 1/30 s frame gives delta 2, so
        // speed 2 moves the label 4 units.
        float delta = Time.deltaTime / (1.0f / Application.targetFrameRate);
        xpos -= speed * delta;
        if (xpos < -length/2 - strLength) {
            xpos = length / 2;
            iterationCounter++;
            if (iterationCounter >= iterationCount) {
                Hide();
            }
        }
        myLabel.transform.localPosition = new Vector3(xpos, 0, 0);
	}
}
