/*
 * Shows the Sunya buff text and image for four seconds each time ActivateBafText toggles it open.
 * Above level 10 the text shows the skill's crit-chance bonus and duration from AlmazAndMoney;
 * otherwise it shows a level hint. Update starts the WaitAndOff coroutine once per opening,
 * guarded by locked. When open turns false, either from the timer or a second toggle, Update stops
 * the coroutine and clears the text and image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SunyaBaf : MonoBehaviour
{

    private Text BafText;
    private Image BafImage;
    private bool open;
    private bool locked;
    // Start is called before the first frame update
    void Start()
    {
        BafText = this.gameObject.GetComponentInChildren<Text>();
        BafImage = GameObject.Find("BafSunyaImage").GetComponent<Image>();
        BafImage.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(open == true && AlmazAndMoney.LVLSunyaDamage > 10)
        {
            BafText.text = "+" + AlmazAndMoney.SkillPlusChanceCrit + "% Critical Click Chance " + AlmazAndMoney.TimeActivePlusChanceSkill + " sec duration of Skill";
            BafImage.enabled = true;
            if (!locked)
            {
                // Started by name so that the StopCoroutine call using the same name can cancel
                // it.
                StartCoroutine("WaitAndOff");
            }
        }
        if (open == true && AlmazAndMoney.LVLSunyaDamage <= 10)
        {
            BafText.text = "Open at LVL 11";
            BafImage.enabled = true;
            if (!locked)
            {
                StartCoroutine("WaitAndOff");
            }
        }
        if (open == false)
        {
            StopCoroutine("WaitAndOff");
            BafText.text = string.Empty;
            BafImage.enabled = false;
            locked = false;
        }
    }
    IEnumerator WaitAndOff()
    {
        locked = true;
        yield return new WaitForSeconds(4.0f);
        open = false;
        locked = false;
    }

    public void ActivateBafText()
    {
        open = !open; 
    }
}
