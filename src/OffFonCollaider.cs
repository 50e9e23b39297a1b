/*
 * Clicking this object while ActiveWorldIdleMenu reports Active clears StartIdleWorld on Menu_anim
 * to play the reverse animation. After 0.8 seconds it clears Active and hides itself.
 */
using UnityEngine;
using System.Collections;

//при выборе миров в idle меню выключает фон с колаером
public class OffFonCollaider : MonoBehaviour {

    public Animator anim;
    public ActiveWorldIdleMenu AWIM;
    public bool locked = false;

    // Use this for initialization
    void Start() {
        anim = GameObject.Find("Menu_anim").GetComponent<Animator>();
        AWIM = GameObject.Find("StartIdleMenus").GetComponent<ActiveWorldIdleMenu>();
    }

    void OnMouseDown() {
        if (AWIM.Active == true && locked == false) {
            StartCoroutine("ReversAnimStart");
        }
    }

    private IEnumerator ReversAnimStart() {
        locked = true;
        anim.SetBool("StartIdleWorld", false);

        // The object is hidden only after this wait, so it stays clickable until the reverse
        // animation ends.
        yield return new WaitForSeconds(0.8f);
        AWIM.Active = false;
        locked = false;
        gameObject.SetActive(false);

    }
}
