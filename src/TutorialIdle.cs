/*
 * Shows TutorialScrins one at a time on this object's Image and advances on each NextScreen call.
 * After the last sprite it hides itself and stores the incremented ForObuchenieIdle under
 * "ObuchenieIdle"; WagonController shows its Tutorial window only while that counter equals 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialIdle : MonoBehaviour {

	Image WindowImage;
	public Sprite [] TutorialScrins;
	public int i;

	GameObject NextButton;
	// Use this for initialization
	void Start () {
		NextButton = GameObject.Find ("NextScreenButton");
		WindowImage = gameObject.GetComponent<Image> ();
		i = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if (i < TutorialScrins.Length) {

			WindowImage.sprite = TutorialScrins [i];
		}
	}

	public void NextScreen ()
	{
		if (i < TutorialScrins.Length -1) {
			i++;
		} else {
			NextButton.SetActive (false);
			WindowImage.enabled = false;

			gameObject.GetComponent<TutorialIdle>().enabled = false;
			AlmazAndMoney.ForObuchenieIdle++;
			PlayerPrefs.SetInt ("ObuchenieIdle", AlmazAndMoney.ForObuchenieIdle);
		}
	}
}
