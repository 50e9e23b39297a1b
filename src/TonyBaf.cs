/*
 * Shows the Tony buff as a popup for four seconds when ActivateBafText toggles it open. Above
 * level 10 it reports how many seconds beyond 20 the wagon timer holds; otherwise it shows a level
 * hint. The open and locked flags allow one WaitAndOff coroutine per opening, and a second toggle
 * closes the popup early and cancels that coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TonyBaf : MonoBehaviour
{

    private Text BafText;
    private Image BafImage;
    private bool open;
    private bool locked;
    // Start is called before the first frame update
    void Start()
    {
        BafText = this.gameObject.GetComponentInChildren<Text>();
        BafImage = GameObject.Find("BafTonyImage").GetComponent<Image>();
        BafImage.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (open == true && AlmazAndMoney.LVLTonyDamage > 10)
        {
            // A wagon timer of 25 reads "+5 sec to Wagon Timer".
            BafText.text = "+" + (AlmazAndMoney.TimerForOpenWagon - 20f) + " sec to Wagon Timer";
            BafImage.enabled = true;
            if (!locked)
            {
                StartCoroutine("WaitAndOff");
            }
        }
        if (open == true && AlmazAndMoney.LVLTonyDamage <= 10)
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
