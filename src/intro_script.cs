/*
 * Runs the title screen. Awake caps the frame rate and resets the purchase flag. Start posts to a
 * cross-promotion server, starts ads and native player sign-in, and copies saved settings from
 * SecurityPlayerPrefs into the singletone before refreshing language and sound. Start buttons
 * either load scene 1 directly or, on a first run with no tutorial, play the intro story pages.
 * Each page change slides story_cover off screen and back with DOTween while btn_next is hidden,
 * with intro_num as the shared page index. A server build number, or one passed to NewVersion,
 * sets the static isLastestVersion and the version labels.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using LitJson;

public class intro_script : MonoBehaviour
{
	/// <summary>
	/// Static so other scenes can read it. It stays true unless a version check sees a build string
	/// that differs from Application.version.
	/// </summary>
	public static bool isLastestVersion = true;
	public GameObject pop_loading;  // 로딩
	public GameObject pop_lang_selet;   // 팝업 : 언어 선택
	public GameObject pop_other_games;  // 팝업 : 다른앱 홍보

	public GameObject[] btn_lang;   // 언어 선택 버튼
	public Sprite[] btn_sprite;   // 언어 버튼 스프라이트

	public GameObject pop_intro;    // 팝업 : 시작 인트로
	public GameObject[] intro;

	/// <summary>
	/// Index into intro. It starts at 0 and only changes in IE_BTN_NextAnim and btn_intro_back.
	/// </summary>
	int intro_num;      // 시작 인트로 페이지 번호

	public AudioClip[] sound_menu_intro;

	public GameObject btn_start_withintro;  // 버튼 : 게임시작
	public GameObject btn_next; // 버튼 : 다음 인트로 보기
	public GameObject btn_previous; // 버튼 : 이전 인트로 보기

	public Transform story_cover;

	public GameObject healthTips;   // 스토리텔링 표시 편집

	public GameObject sound_object; // Get Sound Object

	public AdsManager adsManager;

	public Text newVersion;   
	public Text currentVersion; 

	public string test;

	public string cross_promotion_url = "http://203.0.113.10:8080/Cross/CrossPromotion";

	void Awake()
	{
		Application.targetFrameRate = 30;

		// 쇼팅처럼 유료화 기능 on/off
		SecurityPlayerPrefs.SetString("ShowAppInPurchase", "NO");
	}

	void Start()
	{
		// Cross Promotion Panel 切换接口
		StartCoroutine(RequestUrl());

		adsManager.InitializeAds();
		RONativeBridge.Instance.CallFromUnity("authenticateLocalPlayer", string.Empty);

		// Each setting is stored as a string, so int.Parse throws if a saved value is not numeric.
		// The defaults apply only when a key is absent.
		singletone.Instance.lang_num = int.Parse(SecurityPlayerPrefs.GetString("lang_num", "1"));
		singletone.Instance.first_time = int.Parse(SecurityPlayerPrefs.GetString("first_time", "0"));        // first 시점 : 스토리 텔링 출력 / 회색 컷신이 3단계까지만 진행
		singletone.Instance.ending_complete = int.Parse(SecurityPlayerPrefs.GetString("Ending_complete", "0"));
		singletone.Instance.BGM_onoff = int.Parse(SecurityPlayerPrefs.GetString("BGM_onoff", "0"));
		singletone.Instance.effect_sound_onoff = int.Parse(SecurityPlayerPrefs.GetString("Effect_sound_onoff", "0"));
		singletone.Instance.On_tutorial = int.Parse(SecurityPlayerPrefs.GetString("On_tutorial_v2", "0"));  // On_tutorial == 0 // 첫째날 들어왔으면 강제로 인트로 보여줌

		check_lang();
		check_intro_sound();
		// Reapplies the loaded language, which also plays the click sound and saves lang_num
		// again.
		btn_Language(singletone.Instance.lang_num);
	}

	public void btn_game_start()
	{
		// Only a player with both first_time and On_tutorial at 0 sees the intro story. Anyone
		// else goes straight to scene 1 with the loading popup shown.
		if (singletone.Instance.first_time.Equals(0) && singletone.Instance.On_tutorial.Equals(0))
		{
			StartCoroutine(IE_BTN_NextAnimStart());
			btn_previous.SetActive(false);
		}
		else {
			pop_loading.SetActive(true);
			SceneManager.LoadScene(1);
		}
	}

	public void btn_game_start_withintro()
	{
		healthTips.SetActive(false);
		StartCoroutine(IE_BTN_NextAnimStart());
		btn_previous.SetActive(false);
	}

	public void btn_Language(int a)
	{
		singletone.Instance.lang_num = a;
		check_lang();
		// sound_menu_intro must hold at least three clips: index 0 is used for opening popups, 1
		// for language picks and 2 for closing.
		GetComponent<AudioSource>().PlayOneShot(sound_menu_intro[1], 1f);

		SecurityPlayerPrefs.SetString("lang_num", singletone.Instance.lang_num.ToString());
		SecurityPlayerPrefs.Save();
	}

	// 다국어 버튼 ON/OFF
	public void check_lang()
	{
		for (int i = 0; i < btn_lang.Length; i++)
		{
			btn_lang[i].GetComponent<Image>().sprite = btn_sprite[0];
		}

		// lang_num doubles as an index into btn_lang, so a saved value outside the array throws.
		// The default "1" highlights the second button.
		btn_lang[singletone.Instance.lang_num].GetComponent<Image>().sprite = btn_sprite[1];
	}

	// Sound ON/OFF
	public void check_intro_sound()
	{
		// A value of 1 means off and zeroes the volume. This method never raises a volume back up.
		if (singletone.Instance.BGM_onoff.Equals(1))
		{
			sound_object.GetComponent<AudioSource>().volume = 0;
		}

		if (singletone.Instance.effect_sound_onoff.Equals(1))
		{
			GetComponent<AudioSource>().volume = 0;
		}
	}

	public void btn_pop_lang_active()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_menu_intro[0], 1f);
		pop_lang_selet.SetActive(true);
	}

	public void btn_pop_lang_unactive()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_menu_intro[2], 1f);
		pop_lang_selet.SetActive(false);
	}

	public void btn_pop_othergames_active()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_menu_intro[0], 1f);
		pop_other_games.SetActive(true);
	}

	public void btn_pop_othergames_unactive()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_menu_intro[2], 1f);
		pop_other_games.SetActive(false);
	}

	public void btn_storelink(int a)
	{
		// Only 0 opens a store page; any other value does nothing.
		switch (a)
		{
			case 0: Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame"); break;
		}
	}

    // 인트로 버튼처리 - 다음
    public void btn_intro_next()
	{
		// While intro_num is at most 10, the next page is shown. The step from 10 reaches
		// intro[11], so intro needs at least 12 pages. Once intro_num passes 10, the button loads
		// scene 1.
		if (intro_num <= 10)
		{
			StartCoroutine(IE_BTN_NextAnim());
		}
		else
		{
			pop_loading.SetActive(true);
			SceneManager.LoadScene(1);
		}
	}

	/// <summary>
	/// 게임 시작시 나타나는 연출
	/// </summary>
	/// <returns></returns>
	public IEnumerator IE_BTN_NextAnimStart()
	{
		pop_intro.SetActive(true);
		pop_intro.transform.GetChild(0).gameObject.SetActive(false);
		story_cover.gameObject.SetActive(true);
		// The cover slides to 5 units below the canvas height, fully off screen; for example, a
		// 1920-high canvas sends it to y = -1925. btn_next appears after 0.6 + 0.7 + 1 = 2.3 s.
		Vector2 uiRootSize = story_cover.GetUIRootCanvasSize();
		story_cover.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
		story_cover.GetComponent<RectTransform>().DOAnchorPosY(-uiRootSize.y - 5, 0.3f);
		btn_next.transform.localScale = Vector3.zero;
		btn_next.SetActive(false);
		yield return new WaitForSeconds(0.6f);
		pop_intro.transform.GetChild(0).gameObject.SetActive(true);
		story_cover.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.3f);
		yield return new WaitForSeconds(0.7f);
		yield return new WaitForSeconds(1f);
		btn_next.SetActive(true);
		btn_next.transform.DOScale(1, 0.2f).SetEase(Ease.OutBack);
	}

	/// <summary>
	/// 게임 버튼 이동 연출
	/// </summary>
	/// <returns></returns>
	public IEnumerator IE_BTN_NextAnim()
	{
		Vector2 uiRootSize = story_cover.GetUIRootCanvasSize();
		story_cover.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
		story_cover.GetComponent<RectTransform>().DOAnchorPosY(-uiRootSize.y - 5, 0.3f);
		btn_next.transform.DOScale(0, 0.2f).SetEase(Ease.InBack);
		// Disabling the button stops a second press from starting another coroutine
		// mid-transition. The page swap waits 0.5 s so the 0.3 s slide-out has finished.
		btn_next.GetComponent<Button>().interactable = false;
		yield return new WaitForSeconds(0.2f);
		btn_next.SetActive(false);
		yield return new WaitForSeconds(0.3f);
		intro_num++;
		for (int i = 0; i < intro.Length; i++)
		{
			intro[i].SetActive(false);
		}
		intro[intro_num].SetActive(true);
		story_cover.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.3f);
		yield return new WaitForSeconds(1f);
		btn_next.SetActive(true);
		btn_next.GetComponent<Button>().interactable = true;
		btn_next.transform.DOScale(1, 0.2f).SetEase(Ease.OutBack);
	}

	// 인트로 버튼처리 - 이전 - 미사용
	public void btn_intro_back()
	{
		// Stops at page 0 and never goes below it.
		if (intro_num >= 1)
		{
			intro_num--;
			for (int i = 0; i < intro.Length; i++)
			{
				intro[i].SetActive(false);
			}
			intro[intro_num].SetActive(true);
		}
	}	

	public void test_day_reset()
	{
		// Clears every saved key, including language and tutorial progress.
		SecurityPlayerPrefs.DeleteAll();
	}

    private IEnumerator RequestUrl()
    {
		String postData = "{'appname':'monsterwife', 'channel':'uc','platform':'android','language':'chinese'}";

		// PostUrl is synchronous, so Start blocks on the response or the timeout before this
		// coroutine reaches its yield.
		string result = PostUrl(this.cross_promotion_url, postData);

		JsonData deJson = JsonMapper.ToObject(result);
		// message is parsed from its JSON text. Only 1 goes on to read build and bundleId.
		int message = int.Parse(deJson["message"].ToJson());

		if (message == 1)
		{
			string version = deJson["build"].ToString();
			// Concatenating with an empty string turns the JsonData into text without a cast.
			string bundleID = string.Empty + deJson["bundleId"];

			// 后台实时监控 判断是否要切换版本
			if (Application.version.Equals(version))
			{
				isLastestVersion = true;
			}
			else
			{
				isLastestVersion = false;

				this.newVersion.text = string.Empty + deJson["build"];
				this.currentVersion.text = Application.version;

				LJCrossPromoPanel.instance.SetLink(string.Empty + deJson["jumpUrl"]);
			}


			// 购买Level的App审核
			if ("ShowAppInPurchase".Equals(bundleID))
			{
				SecurityPlayerPrefs.SetString("ShowAppInPurchase", "YES");
            }
		}

		// The single yield lets this run as a coroutine; all the work happens before it.
		yield return 0.1f;
	}

	public static String PostUrl(String url, String postData)
	{
		String result = String.Empty;

		HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

		httpWebRequest.Method = "POST";
		// Timeout is in milliseconds; GetResponse throws a WebException when it expires.
		httpWebRequest.Timeout = 800;
		httpWebRequest.ContentType = "application/json";

		byte[] btBodys = Encoding.UTF8.GetBytes(postData);
		// ContentLength must be the UTF-8 byte count, not the character count.
		httpWebRequest.ContentLength = btBodys.Length;
		using (Stream requestStream = httpWebRequest.GetRequestStream())
		{
			requestStream.Write(btBodys, 0, btBodys.Length);
			requestStream.Close();
		}

		HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
		using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8))
		{
			result = streamReader.ReadToEnd();
		}

		return result;
	}

	/// <summary>
	/// 版本控制
	/// </summary>
	public void NewVersion(string jsonStr)
	{
		Debug.Log("tester 版本控制Unity" + jsonStr);
		JsonData deJson = JsonMapper.ToObject(jsonStr);
		// Uses the same comparison as RequestUrl, but the JSON comes from the caller. Any mismatch
		// marks the build as outdated and points the promo panel at jumpUrl.
		if (Application.version.Equals(string.Empty + deJson["build"]))
		{
			isLastestVersion = true;
		}
		else
		{
			isLastestVersion = false;

			this.newVersion.text = string.Empty + deJson["build"];
			this.currentVersion.text = Application.version;

			LJCrossPromoPanel.instance.SetLink(string.Empty + deJson["jumpUrl"]);
		}
	}
}
