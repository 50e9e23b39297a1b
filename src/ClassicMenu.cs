using UnityEngine;
using System.Collections;
using UnityEngine.UI;


//кнопка в канельных играх для паузы в игре вызывает кнопочное меню
public class ClassicMenu : MonoBehaviour {

    public Sprite PauseSprite;//спрайт паузы
    public Sprite PlaySprite;//спрайт плей
    private Image PlayAndPauseButtonImage;//закидываем сюда кнопку плей и паузы для смены спрайтов
    private Animator PlayAndPauseButtonAnim;//ссылка на аниматор кнопки плей и пауза

    private GameObject RestartButton;//кнопка перезапуска уровня
    private GameObject ExitToMainMenuButton;//кнопка выхода в главное меню

   [HideInInspector]
    public bool Pause;//меню паузы для игрока открыто?
   [HideInInspector]
    public bool StartReversClassicAnim;//запуск анимации возврата пуза в главное меню при переходе в idle menu


    private LevelController LC;//все текущие параметры игрыки и всей игры

    void Start() {

        LC = gameObject.GetComponent<LevelController>();//ссылка на контроллер игры

        //находим аниматор кнопки паузы и меняем его значение
        PlayAndPauseButtonAnim = GameObject.Find("PlayAndPauseButton").GetComponent<Animator>();
        PlayAndPauseButtonImage = GameObject.Find("PlayAndPauseButton").GetComponent<Image>();

        RestartButton = GameObject.Find("RestartClassicButton");
        ExitToMainMenuButton = GameObject.Find("ExitToMainMenuButton");
        // Both buttons are looked up while still active, because GameObject.Find does not return
        // inactive objects; they are hidden only afterwards.
        RestartButton.SetActive(false);//выключаем страницу проигрыша при старте игры
        ExitToMainMenuButton.SetActive(false);//выключаем страницу проигрыша при старте игры

    }





    //код для паузы
    public void ActivateGameMenu() {
        // Each call flips the state, so the same button both opens and closes the menu.
        Pause = !Pause;//на противоположное состояние меняем открыто меню или нет
        if (Pause == true) {//если меню открыто то открываем код ниже

            // Time is slowed almost to a stop rather than set to zero, so the short WaitForSeconds
            // delays used elsewhere still finish while paused.
            Time.timeScale = 0.00001f;
            // The animator speed is raised by the inverse of the time scale (0.00001 × 100000 =
            // 1), so the button animation plays at normal pace during the pause.
            PlayAndPauseButtonAnim.speed = 100000f;
            PlayAndPauseButtonAnim.SetBool("MenuOpen", true);
            PlayAndPauseButtonImage.sprite = PlaySprite;


            // Restart and exit are shown while the menu is open; the close branch hides them again.
            RestartButton.SetActive(true);
            ExitToMainMenuButton.SetActive(true);


        }
        else {
            Time.timeScale = 1f;
            PlayAndPauseButtonAnim.speed = 1f;
            PlayAndPauseButtonAnim.SetBool("MenuOpen", false);
            PlayAndPauseButtonImage.sprite = PauseSprite;
            RestartButton.SetActive(false);
            ExitToMainMenuButton.SetActive(false);

        }
    }

    //перезапуск уровня
    public void RestartGame() {
        // The level controller is reset and progress saved before the scene reloads, so the new
        // run starts from clean values.
        LC.Reset();
        AlmazAndMoney.Save();
        Application.LoadLevel(1);//работает для перехода на следующую сцуну в build, 1-основная сцена

    }


    public void ExitToMainMenu() {

        // LoseMenu reads this flag and stops driving its game-over display once the exit has
        // begun.
        StartReversClassicAnim = true;

        // Reset only when the first Item slot is filled; Item must hold at least one element or
        // this indexing throws.
        if (LC.Item [0] != null) {
            LC.Reset();
        }

        Button PlayAndPause = GameObject.Find("PlayAndPauseButton").GetComponent<Button>();
        Button RestartButton = GameObject.Find("RestartClassicButton").GetComponent<Button>();
        Button ExitToMainMenuButton = GameObject.Find("ExitToMainMenuButton").GetComponent<Button>();
        // The buttons are disabled so a second tap cannot start the exit twice while the
        // animations run.
        PlayAndPause.enabled = false;
        RestartButton.enabled = false;
        ExitToMainMenuButton.enabled = false;

        GameObject TapToPlay = GameObject.Find("TapToPlay");
        GameObject Wave = GameObject.Find("WaveText");
        Wave.SetActive(false);
        TapToPlay.SetActive(false);

        SpriteRenderer Fon = GameObject.Find("zatemnenie").GetComponent<SpriteRenderer>();
        Fon.enabled = false;
        AlmazAndMoney.Save();

        Animator ScorePanel = GameObject.Find("ScorePanel").GetComponent<Animator>();
        // Same compensation as in the pause: the speed offsets the near-zero time scale.
        ScorePanel.speed = 100000f;
        ScorePanel.SetBool("ReversAnim", true);

        PlayAndPauseButtonAnim.speed = 100000f;
        PlayAndPauseButtonAnim.SetBool("ReversAnim", true);

       

        StartCoroutine("ReversClassicAnimAndExit");

    }

    private IEnumerator ReversClassicAnimAndExit() {
        // This wait is measured in scaled time, so it still takes one short tick even when the
        // game is paused.
        yield return new WaitForSeconds(0.00001f);
        Application.LoadLevel(0);

    }




}
