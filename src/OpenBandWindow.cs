/*
 * Toggles the band upgrade window: each call flips an open flag and sets Animator bools on this
 * object and on the BandUpgradeWindow object, while a lock flag drops calls made during the short
 * wait after closing.
 */
using UnityEngine;
using System.Collections;

public class OpenBandWindow : MonoBehaviour {
	private bool open;
	private Animator AnimatorBandWindow;

	private bool locked;
	private Animator anim;

	void Start()
	{
		AnimatorBandWindow = GameObject.Find ("BandUpgradeWindow").GetComponent<Animator> ();
		anim = gameObject.GetComponent<Animator>();
	}

	public void SetStatusBandWindow()
	{
		if (!locked)
			StartCoroutine("PlayAnimBand");	
	}

	IEnumerator PlayAnimBand()
	{
		locked = true;

		open = !open;

		if (open)
		{
			anim.SetBool("Open", true);
			AnimatorBandWindow.SetBool ("OpenWindow", true);
			locked = false;
		}
		else 
		{
			anim.SetBool("Open", false);
			AnimatorBandWindow.SetBool ("OpenWindow", false);
			yield return new WaitForSeconds(0.01f);
			locked = false;
		}
	}
}
