using UnityEngine;

public class StartReversAnim : MonoBehaviour 
{
	private Animator anim;
	
	// Класс управляющий вагонами (Camera)
	private WagonController WC;
	
	void Start () 
	{
		// Класс работы с camera для проверки и запуска возможности перехода на мир ниже
		WC = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WagonController>();
		
		// Класс работы со скоростью вагонов
		anim = gameObject.GetComponent<Animator>();
	}
	
	void Update () 
	{
		
		// The menu exit plays the scenery animations in reverse along with the wagon exit.
		if (WC.ExitToMenu == true)
		{
			anim.SetBool("ReversAnim" , true);
		}
	}
}
