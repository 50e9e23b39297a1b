/*
 * Waits 1.11 seconds after the object starts, then sets EmptyTrue on its own Animator; nothing
 * here clears it.
 */
using UnityEngine;
using System.Collections;

public class EmptyActivity : MonoBehaviour {

    private Animator anim;
    // Use this for initialization
    void Start() {

        anim = gameObject.GetComponent<Animator>();

        StartCoroutine("WaitEndMenuAnimAndGetEmty");
    }



    private IEnumerator WaitEndMenuAnimAndGetEmty() {

        yield return new WaitForSeconds(1.11f);
        anim.SetBool("EmptyTrue", true);

    }

}
