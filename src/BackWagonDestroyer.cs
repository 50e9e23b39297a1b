using System.Collections;
using UnityEngine;

/// <summary>
/// Removes the wagon that WagonController has just renamed "BackWagon" once its 1 second move is
/// over, so the next travel's GameObject.Find("BackWagon") finds only the wagon it renames.
/// </summary>
public class BackWagonDestroyer : MonoBehaviour {
    public float t = 1f;
	// Use this for initialization
	void Start () {
        // Started by name, so the string must match the coroutine's method name.
        StartCoroutine("DestroyInTime");

    }

    IEnumerator DestroyInTime() {
        yield return new WaitForSeconds(t);
        Destroy(this.gameObject);
    }
}
