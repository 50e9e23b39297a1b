/*
 * Switches this object's Animator to its reverse animation once the StartGame button or any of
 * three StartIdle objects raises its reverse flag.
 */
using UnityEngine;

public class SaloonAnimController : MonoBehaviour {
	private StartGame SG;
	private StartIdle SI1;
	private StartIdle SI2;
	private StartIdle SI3;
	private Animator anim;

	void Start () {
		SG = GameObject.Find ("StartClassics").GetComponent<StartGame> ();
		SI1 = GameObject.Find ("World11").GetComponent<StartIdle> ();
		SI2 = GameObject.Find ("World22").GetComponent<StartIdle> ();
		SI3 = GameObject.Find ("World33").GetComponent<StartIdle> ();
		anim = gameObject.GetComponent<Animator> ();

	}
	

	void Update () {
		if ((SG.StartReversAnimSalun == true) || (SI1.StartReversAnimSalunIdle == true)||(SI2.StartReversAnimSalunIdle == true)||(SI3.StartReversAnimSalunIdle == true)){
			// Nothing here sets AnimRevers back to false, so once set it stays set.
			anim.SetBool("AnimRevers", true);
		}
	}
}
