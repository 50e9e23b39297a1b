/*
 * Each of three world buttons is chosen by its object name (World11, World22 or World33). On click
 * it plays its ReversMenu animation on Menu_anim and loads the Idle scene 1.71 seconds later.
 * StartMenuCameraSize sets locked on worlds that are completed or not yet reached, so clicks on
 * them do nothing.
 */
using UnityEngine;
using System.Collections;

public class StartIdle : MonoBehaviour {

    public bool StartReversAnimSalunIdle = false;
    public bool locked = false;
    private Animator anim;

    // Use this for initialization
    void Start() {

        anim = GameObject.Find("Menu_anim").GetComponent<Animator>();
    }



    void OnMouseDown() {
        if (locked == false) {
            if (gameObject.name == "World11") {
                StartReversAnimSalunIdle = true;

                anim.SetBool("ReversMenu1", true);


                StartCoroutine("MovingCamera1");
            }
            if (gameObject.name == "World22") {
                StartReversAnimSalunIdle = true;

                anim.SetBool("ReversMenu2", true);


                StartCoroutine("MovingCamera2");
            }
            if (gameObject.name == "World33") {
                StartReversAnimSalunIdle = true;

                anim.SetBool("ReversMenu3", true);


                StartCoroutine("MovingCamera3");
            }
        }
    }


    IEnumerator MovingCamera1() {
        // The bool stays set for only 0.01 seconds, so the animator gets a short pulse rather than
        // a held state.
        yield return new WaitForSeconds(0.01f);
        anim.SetBool("ReversMenu1", false);
        // This wait gives the animation time to play before Idle loads; the whole delay from the
        // click is 1.71 seconds.
        yield return new WaitForSeconds(1.7f);
        Application.LoadLevel("Idle");
    }

    IEnumerator MovingCamera2() {
        yield return new WaitForSeconds(0.01f);
        anim.SetBool("ReversMenu2", false);
        yield return new WaitForSeconds(1.7f);
        Application.LoadLevel("Idle");
    }

    IEnumerator MovingCamera3() {
        yield return new WaitForSeconds(0.01f);
        anim.SetBool("ReversMenu3", false);


        yield return new WaitForSeconds(1.7f);
        Application.LoadLevel("Idle");
    }
}
