/*
 * Shows a buff tooltip that ActivateBafText toggles. While open, Update shows the gold chance from
 * level 11 on, or the unlock hint below that, and WaitAndOff hides it after four seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BobBaf : MonoBehaviour 
{
	Text BafText;
	Image BafImage;
	bool open = false;
	bool locked = false;

	void Start () 
	{
		BafText = gameObject.GetComponentInChildren<Text> ();
		BafImage = GameObject.Find ("BafBobImage").GetComponent<Image> ();
		BafImage.enabled = false;
	}

	void Update () 
	{
		if (open) 
		{
			if (AlmazAndMoney.LVLBobDamage > 10) {
				BafText.text = AlmazAndMoney.Chance10xGold + "% Chance to 10x gold";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
			if (AlmazAndMoney.LVLBobDamage <= 10) {
				BafText.text = "Open at LVL 11";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
		} 
		else 
		{
			// Closing early stops the four-second timer and clears locked, so the next open starts
			// a fresh timer.
			StopCoroutine("WaitAndOff");
			BafText.text = "";
			BafImage.enabled = false;
			locked = false;
		}
	}

	/// <summary>
	/// Sets locked before yielding, which keeps Update from starting overlapping timers on later
	/// frames.
	/// </summary>
	IEnumerator WaitAndOff()
	{
		locked = true;
		yield return new WaitForSeconds (4);
		open = false;
		locked = false;
	}

	public void ActivateBafText()
	{
		open = !open;
	}
}
