/*
 * Debug keys. S and L save screenshots, with L at double size, and D deletes the ClearStage
 * preference.
 */
using UnityEngine;

public class Capture : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.S))Application.CaptureScreenshot("captureS.png");
		if(Input.GetKeyDown(KeyCode.L))Application.CaptureScreenshot("captureL.png",2);
		if(Input.GetKeyDown(KeyCode.D))PlayerPrefs.DeleteKey ("ClearStage");
	}
}
