/*
 * On the first click of this object, raises StartReversAnimSalun, starts the StartClassic menu
 * animation and loads the Game scene 1.9 seconds later.
 */
using UnityEngine;
using System.Collections;

public class StartGame : MonoBehaviour {
	
	public bool StartReversAnimSalun;
	private Animator anim;
	private bool active;
	
	void Start () {
		anim = GameObject.Find("Menu_anim").GetComponent<Animator>();
		
	}
	
	private void OnMouseDown(){
		if (active == false) {
			StartReversAnimSalun = true;
			anim.SetBool ("StartClassic", true);
			StartCoroutine (MovingCamera ());
		}
	}
	
	private System.Collections.IEnumerator MovingCamera() {
		// Set as soon as the coroutine starts, so clicks during the wait do nothing.
		active = true;
		yield return new WaitForSeconds(1.9f);
		Application.LoadLevel("Game");
	}
}
