/*
 * Shows TutorialScrins one at a time on this object's Image. Update draws index i, and each
 * NextScreen call advances i until the last sprite; the next call then hides the button and the
 * image, disables this component and stores the incremented ForObuchenie under "Obuchenie".
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialClassic : MonoBehaviour {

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

			gameObject.GetComponent<TutorialClassic>().enabled = false;
			AlmazAndMoney.ForObuchenie++;
			PlayerPrefs.SetInt ("Obuchenie", AlmazAndMoney.ForObuchenie);
		}
	}
}
