using UnityEngine;
using System.Collections;

public class MoveWagon : MonoBehaviour 
{
	// Класс Управление анимацией вагонов
	
	// Для получения длины анимации
	public AnimationClip NextAnim;
		
	// Класс управляющий вагонами (Camera)
	private WagonController WC;
	
	// Класс анимации вагонов
	private Animator anim;
	// Use this for initialization
	void Start () 
	{	
		// Класс работы с camera для проверки и запуска возможности перехода на мир ниже
		WC = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WagonController>();
		
		// Класс работы со скоростью вагонов
		anim = gameObject.GetComponent<Animator>();

		
	}
	
	// Update is called once per frame
	void Update () 
	{
				// Логика перехода по мирам полей  (вверх)
		if(WC.ToHigherLevel == true)
		{
			if (gameObject.name == "CurWagon")
			{
				StartCoroutine(AnimNextWagon());
			}
			if (gameObject.name == "BackWagon")
			{
				StartCoroutine(AnimCurToBackWagon());
			}
		}
		
		// Логика перехода по мирам полей  (вниз)
		if(WC.FailOpenWagon == true || WC.ToLowerLevel == true)
		{	
			if (gameObject.name == "CurWagon")
			{
				StartCoroutine(AnimBackWagon());
			}
			if (gameObject.name == "BackWagon")
			{
				StartCoroutine(AnimCurToNextWagon());
			}
		}
	}
	
	// Корутина Вперед и возвращение
	
	IEnumerator AnimNextWagon()
			{
			anim.SetBool("NextWag", true);
			
			// Получение длины анимации
			yield return new WaitForSeconds(NextAnim.length);
			anim.SetBool("NextWag", false);
			}
	
	IEnumerator AnimBackWagon()
			{
			anim.SetBool("BackWag", true);
			
			// Получение длины анимации
			yield return new WaitForSeconds(NextAnim.length);
			anim.SetBool("BackWag", false);
			} 
	
	IEnumerator AnimCurToBackWagon()
			{
			anim.SetBool("CurToBackWag", true);
			
			// Получение длины анимации
			yield return new WaitForSeconds(NextAnim.length);
			anim.SetBool("CurToBackWag", false);
			}
		
	IEnumerator AnimCurToNextWagon()
			{
			anim.SetBool("CurToNextWag", true);
			
			// Получение длины анимации
			yield return new WaitForSeconds(NextAnim.length);
			anim.SetBool("CurToNextWag", false);
			}		
}
