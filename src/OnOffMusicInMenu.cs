using UnityEngine;
using System.Collections;

//включает и выключает звук в меню
public class OnOffMusicInMenu : MonoBehaviour {

    private bool NoMusic;//если тру нет фоновой музыки

    private SpriteRenderer MusicButtonImage;//спрайт кнопки выключить фоновую музыку

    public Sprite OnMusic;//спрайт кнопки выключить фоновую музыку, если она включеннa, иначе нет музыки
    public Sprite OffMusic;

    private AudioSource OtherSounds;
    private AudioSource FonSounds;

    /// <summary>
    /// A stored 0 means silent and 1 means on; any other stored value leaves the defaults
    /// untouched.
    /// </summary>
    private int MusicController = 1;//храним значения 0,1. 0 нет звука, 1 есть фоновая музыка
    Animator anim;

    bool Active = false;

    // Use this for initialization
    void Start() {
        anim = GameObject.Find("Menu_anim").GetComponent<Animator>();
        OtherSounds = GameObject.Find("ForAllSounds").GetComponent<AudioSource>();

        MusicButtonImage = gameObject.GetComponent<SpriteRenderer>();


        // On the first launch nothing is written here; the key is saved only after the first
        // toggle.
        if (PlayerPrefs.HasKey("MusicMenu")) {//если существует запись с ключом "MusicMenu"
            MusicController = PlayerPrefs.GetInt("MusicMenu");//из памяти телефона загружаем значение в MusicController
            if (MusicController == 0) {
                NoMusic = true;
                OtherSounds.volume = 0f;
                MusicButtonImage.sprite = OffMusic;
            }


            if (MusicController == 1) {
                NoMusic = false;
                OtherSounds.volume = 1f;
                MusicButtonImage.sprite = OnMusic;
            }

        }
        else {// если не запускалась игра то создаем запись в памяти
            MusicController = 1;//присваиваем стандартное значние,то есть включенный звук
            NoMusic = false;
            OtherSounds.volume = 1f;
            MusicButtonImage.sprite = OnMusic;
        }


    }



    void OnMouseDown() {

        // Active blocks new taps until the button animation and the toggle have finished.
        if (Active == false) {
            anim.SetBool("SoundOn", true);
            StartCoroutine("WaitAndOff");
        }


    }

    IEnumerator WaitAndOff() {
        Active = true;
        // The switch happens after the 0.31 second press animation, so the sprite changes once the
        // button has finished moving.
        yield return new WaitForSeconds(0.31f);

        NoMusic = !NoMusic;//делаем меняем значения на противоположное

        if (NoMusic == true) {//нет фоновой музыки
            OtherSounds.volume = 0f;
            MusicButtonImage.sprite = OffMusic;
            // The setting is written to PlayerPrefs without calling Save, so it is stored when
            // Unity next writes PlayerPrefs.
            PlayerPrefs.SetInt("MusicMenu", 0);//сохраняем состояние, в пямять телефона, выключить фоновую музыку
        }
        else {//есть фоновая музыка

            OtherSounds.volume = 1f;
            MusicButtonImage.sprite = OnMusic;
            PlayerPrefs.SetInt("MusicMenu", 1);//сохраняем состояние, включить фоновую музыку
        }
        anim.SetBool("SoundOn", false);
        Active = false;
    }
}
