using UnityEngine;

public class SpriteColorController : MonoBehaviour 
{
	// Класс изменения цвета фона
	
	// Значение спрайта
	private SpriteRenderer SpriteColor;
	
	// Значение цвета ночи
	public Color NightColor;
	
	// Use this for initialization
	void Start () 
	{
		SpriteColor = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Логика ночи
		if (AlmazAndMoney.MaxNumLevel > 50 && AlmazAndMoney.MaxNumLevel <= 300) 
			{
				// Окрашивание в скрипте спрайта фона
				SpriteColor.color = NightColor;
			}
	}
}
