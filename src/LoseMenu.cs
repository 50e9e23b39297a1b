using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//после смерти вызывается это меню
public class LoseMenu : MonoBehaviour {

    //состояние меню при смерте открыто или закрыто
    [HideInInspector]
    public bool isMenuOpen = false;

    public Animator LoseMenuAnim;
    private Animator PlayAndPauseButtonAnim;

    [HideInInspector]
    public bool LoseStartReversClassicAnim;//запуск анимации возврата пуза в главное меню при переходе в idle menu

    //параметры сбора информации с логики игры
    private LevelController LC;//все текущие параметры игрыки и всей игры, для доступа к переменной нужно создать ссылку в скрипте
   //храним значения рекордов
    private bool NewHighScore;

    private GameObject NewHighScoreText;//спрайт нового рекорда
    private Text ScoreText;//текст вашего счета(перемменная текст)
    private Text HighScoreText;//текст вашего рекорда(перемменная текст)
    //защита от спама
    private bool locked= false;

    ClassicMenu Cm;

   [HideInInspector]
    public bool CloseBanner;


    //при запуске 
    void Start() {
        Cm = gameObject.GetComponent<ClassicMenu>();

        LC = gameObject.GetComponent<LevelController>();//ссылка на контроллер игры

        //кэширую все компоненты сцены для перегонки на них значений
        NewHighScoreText = GameObject.Find("NewHighscore");
        ScoreText = GameObject.Find("ScoreText").GetComponent<Text>();
        HighScoreText = GameObject.Find("HighScoreText").GetComponent<Text>();
        NewHighScoreText.SetActive(false);
        SetMenuStatus(false);
        //находим аниматор кнопки паузы и меняем его значение
        PlayAndPauseButtonAnim = GameObject.Find("PlayAndPauseButton").GetComponent<Animator>();
    }

    //работает с полноценным обменом информации на экран
    //установка позиции и состояния объектов в отрисовке всех элементов графики
    void OnGUI() {

        // OnGUI runs several times per frame, so this block repeats while the menu is open; it is
        // skipped once the pause menu has started its exit.
        if (isMenuOpen == true && Cm.StartReversClassicAnim == false) {//меню проигрыша после смерти
            // The record is saved only when beaten, and NewHighScore stays set, so the badge stays
            // shown on later calls.
            if (LC.MaxScore > AlmazAndMoney.HighScore) {//если мы набрали очков больше чем указанно в рекордах
                AlmazAndMoney.HighScore = LC.MaxScore;//обновляем рекорд
                AlmazAndMoney.Save();//сохраняем
                NewHighScore = true;//сообщаем, что мы поставили новый рекорд
            }

            if (NewHighScore == true) {//если рекорд был побит
                NewHighScoreText.SetActive(true);
            }
            else {
                NewHighScoreText.SetActive(false);
            }

            // The speed offsets the 0.00001 time scale set by SetMenuStatus(true), so the panels
            // animate at normal pace.
            LoseMenuAnim.speed = 100000;
            LoseMenuAnim.SetBool("DownMenu", true);
            PlayAndPauseButtonAnim.speed = 100000;
            PlayAndPauseButtonAnim.SetBool("ReversAnim", true);
            ScoreText.text = "" + LC.MaxScore;
            HighScoreText.text = "" + AlmazAndMoney.HighScore;

        }
    }

    //перезапуск уровня
    public void RestartLevel() {
        // The lock is never cleared here; it holds until the scene reloads, so repeated taps
        // restart only once.
        if (locked == false) {
            locked = true;
            // The flag is cleared before leaving so the next run does not show an old record
            // badge.
            NewHighScore = false;
            AlmazAndMoney.Save();
            LC.Reset();
            SetMenuStatus(false);
            Application.LoadLevel(1);//работает для перехода на следующую сцуну в build, 1-основная сцена
        }
    }


    //переход в главное меню
    public void ExitToLoseMainMenu() {
        CloseBanner = true;
        NewHighScore = false;
        AlmazAndMoney.Save();
        LC.Reset();
        LoseStartReversClassicAnim = true;

        SpriteRenderer Fon = GameObject.Find("zatemnenie").GetComponent<SpriteRenderer>();
        Fon.enabled = false;
        StartCoroutine("ReversClassicAnimAndExit");

    }

    private IEnumerator ReversClassicAnimAndExit() {
        // The exit trigger is set before the wait so the animator gets it before the scene
        // changes.
        LoseMenuAnim.SetBool("ExitSaloon", true);
        yield return new WaitForSeconds(0.00001f);
        Application.LoadLevel(0);

    }



    //включение и выключение меню проигрыша
    public void SetMenuStatus(bool open) {//если open ==true время почти останавливается, если ==false  time = 1
        isMenuOpen = open;
        // The menu never sets zero, so scaled coroutines and animations keep running slowly.
        Time.timeScale = open ? 0.00001f : 1f;


    }

    IEnumerator Unlocked() {

        yield return new WaitForSeconds(0.00001f);
        locked = false;
    }

}
