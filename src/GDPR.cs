/*
 * Shows a consent screen whose title, button labels and privacy text are set once at Start, in
 * Russian when the system language is Russian and in English otherwise. Each frame the Next button
 * is enabled only while the agree toggle is on. Pressing Next starts the fade-out, and after the
 * fade clip's length it records consent in PlayerPrefs and loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GDPR : MonoBehaviour
{	
	[SerializeField]
	private Toggle _agree;
	[SerializeField]
	private Button _next;

	[SerializeField]
	private Text _title;
	[SerializeField]
	private Text _terms;

	[SerializeField]
	private Text _agreeTxt;
	[SerializeField]
	private Text _nextTxt;

	bool _isRu;

	public Animator FadeContoler;
	public AnimationClip clip;

	void Start()
	{
		// Any system language other than Russian falls back to the English texts.
		_isRu = Application.systemLanguage == SystemLanguage.Russian;

		if(_isRu)
		{
			_title.text = "     Политика конфиденциальности.     ";
			_agreeTxt.text = "Я согласен";
			_nextTxt.text = "Продолжить";

			_terms.text = "    Данная Политики конфиденциальности для мобильных приложений GardaNia (далее - Политика конфиденциальности) разработана в "+ 
			"соответствии с требованиями Google Play к разработчикам и содержит разъяснения для пользователей мобильных приложений GardaNia "+
			"(https://play.google.com/store/apps/developer?id=GardaNia).\n\n" +
			"    Мобильные приложения GardaNia распространяются бесплатно, в надежде получить доход от показа рекламы из сети Google AdMob. "+
			"Для это приложения GardaNia получают рекламный идентификатор Android устройства. Полученный рекламный идентификатор передается в Google AdMob "+
			"для создания соответствующего профиля, с целью дельнейшего показа рекламных объявлений и персонализированных объявлений.\n\n" +
			"    Также приложения могут собирать данные о игровом прогрессе игрока, рекордах и т.д. Эти данные могут быть отосланы в Google Play Games для формирования таблицы рекордов и достижений.\n\n" +
			"    В случае возникновения вопросов Вы можете написать нам по адресу GardaNia@gmail.com\n\n" +
			"    Выбирая «Я СОГЛАСЕН», вы подтверждаете согласие на обработку ваших персональных данных контроллером GardaNia в соответствии с Лицензионным соглашением и Политикой конфиденциальности, а также согласно Регламенту GDPR.";
		}else
		{
			_title.text = "     Terms of use     ";
			_agreeTxt.text = "I Agree";
			_nextTxt.text = "Next";

			_terms.text = "    This Privacy Policy for mobile applications of GardaNia (hereinafter referred to as Privacy Policy) is designed in accordance with the requirements of Google Play to "+
			"developers and contains explanations for users of mobile applications GardaNia. (https://play.google.com/store/apps/developer?id=GardaNia)\n\n" +
			"    Our mobile applications are distributed as free, in the hope of earning revenue from displaying ads from the Google AdMob network. "+
			"For this, GardaNia applications receive the ad ID of the Android device. This ID sends to Google AdMob "+
			"to create an appropriate profile, in order to further display advertisements and personalized ads.\n\n" +
			"    Also, applications can collect data about the player's game progress, records, etc. This data can be sent to Google Play Games service and share by public leaderboards, achievements.\n\n" +
			"    If you have any questions, fill free to write us at GardaNia@gmail.com\n\n" +
			"    By selecting «I AGREE» you agree with processing of your personal data by the controller GardaNia in accordance with License Agreement and Privacy Policy, and according to the EU Regulation GDPR.";
		}
		

	}

	void Update () 
	{
		// Polled every frame instead of using a toggle event, so unticking the box disables Next
		// again on the next frame.
		_next.interactable = _agree.isOn;

	}

	public void OnClickNext()
	{
		FadeContoler.SetBool ("FadeOut", true);
		// The scene switch is deferred by the clip length so the fade finishes first.
		Invoke ("LoadMainMenu", clip.length);
	}

	// Загрузка сцены с главным меню
	private void LoadMainMenu () 
	{
		// Consent is written only here, just before the scene change. Leaving the app during the
		// fade therefore leaves "GDPR_DONE" unset.
		PlayerPrefs.SetInt("GDPR_DONE", 1);
		SceneManager.LoadScene ("Menu");
	}
}
