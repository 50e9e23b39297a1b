/*
 * Clicking this object sets StartIdleWorld on the Menu_anim animator, marks Active and shows the
 * Collaider object, which starts hidden. For 0.8 seconds after each click, further clicks are
 * ignored.
 */
using UnityEngine;
using System.Collections;

//запускает анимацию рисунка на распростериние миров
public class ActiveWorldIdleMenu : MonoBehaviour {

    public Animator IdleWorld;
    public GameObject Col;
    public bool Active = false;

    bool locked = false;

    // Use this for initialization
    void Start() {
        IdleWorld = GameObject.Find("Menu_anim").GetComponent<Animator>();
        Col = GameObject.Find("Collaider");
        Col.SetActive(false);

    }

    void OnMouseDown() {
        if (locked == false) {
            StartCoroutine("OpenMenuTrain");
        }
    }
    IEnumerator OpenMenuTrain() {
        locked = true;
        IdleWorld.SetBool("StartIdleWorld", true);

        // OffFonCollaider reverses the animation only while Active is true.
        Active = true;
        Col.SetActive(true);

        yield return new WaitForSeconds(0.8f);
        locked = false;
    }
}
