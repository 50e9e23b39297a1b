/*
 * Destroys its own game object t seconds after Start, by a coroutine that waits and then destroys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyMetalRoad : MonoBehaviour {
    public float t;
	// Use this for initialization
	void Start () {
        StartCoroutine("DestroyInTime");

    }

    IEnumerator DestroyInTime() {
        yield return new WaitForSeconds(t);
        Destroy(this.gameObject);
    }
}
