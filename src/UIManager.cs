/*
 * Drives one gameplay scene's interface. Start reads the active level from LevelManager, wires
 * every button, shows the objective panel and starts a one-second countdown, while OnEnable holds
 * timeScale at 0 until OK is pressed. At zero the extra-time panel (3) opens: SuccessfulExtraTime
 * resumes the countdown, and cancelling leads to failure. Trigger scripts call TaskCompleted or
 * LevelComplete, and LevelComplete awards stars and saves times. Panel changes go through
 * ActivatePanelByIndex or DeactivatePanels, and both end in Sounds choosing music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class Dialog
{
	public GameObject Panel;
}

[System.Serializable]
public class GamePlay
{
	public Button Pause;

	public Text TimeText;

	public GameObject Panel;
}

[System.Serializable]
public class PauseGame
{
	public Button Resume;

	public Button Home;

	public Button Restart;

	public Slider Music;

	public Slider Sound;
}

[System.Serializable]
public class Objective
{
	public Button Ok;

	public Text ObjectiveText;
}

[System.Serializable]
public class WatchVideo
{
	public Button CancelPanel;

	public Button Watch;
}

[System.Serializable]
public class LevelCompleteClass
{
	public Button Home;

	public Button Next;

	public Button Restart;

	public Button RateUs;

	public Image Time;

	public Image[] Stars;
}

[System.Serializable]
public class TimeUpClas
{
	public Button Home;

	public Button Restart;
}


[System.Serializable]
public class AllLevelComplete
{
	public Button RateUs;

	public Button Game1;

	public Button Game2;

	public Button Game3;

	public Button Home;
}


public class UIManager : MonoBehaviour
{




	private LevelScript ActiveLevel;

	//Level manager script to activate levels between scenes
	public LevelManager LMananger;



	//Current Coroutine
	private IEnumerator coroutine;


	#region GameScore TimeVariables
	//Game time
	private int GameTime;

	private int LevelTime;

	private float TwoStarTime;

	private float ThreeStarTime;

	private int ExtraTime;

	#endregion

	/// <summary>
	/// Panel slots by index as used here: 0 objective, 1 pause, 3 extra-time offer, 4 and 5
	/// failure, 6 level complete, 7 all levels complete.
	/// </summary>
	public GameObject[] Panels;

	public Dialog DLog = new Dialog();





	public GamePlay GPlay = new GamePlay();


	public PauseGame PGame = new PauseGame();

	public Objective LevelObjective = new Objective();

	public LevelCompleteClass LComplete = new LevelCompleteClass();

	public TimeUpClas TUp = new TimeUpClas();

	public WatchVideo WVideo = new WatchVideo();

	public VManager Manager;

	public AudioClip GamePlayClip;

	public AudioClip LevelCompleteClip;

	public AudioClip LevelFailedClip;

	public AudioSource Source;

	public AudioSource ButtonAudioSource;

	public AllLevelComplete AllComplete;


	public static UIManager UI_Manager;

	/// <summary>
	/// Restores saved volumes. The Music preference drives both audio sources and the music slider,
	/// and the Sound preference is pushed to vehicle engine audio through VManager.
	/// </summary>
	private void Awake()
	{
		UI_Manager = this;
		Source.volume = PlayerPrefs.GetFloat("Music");
		PGame.Music.value = Source.volume;
		ButtonAudioSource.volume = Source.volume;
		PGame.Sound.value = PlayerPrefs.GetFloat("Sound");
		Manager.SoundValueChange(PGame.Sound.value);
		// An ad is loaded only when ads are not removed and the NewPlayer key is absent, and the
		// banner is hidden either way.
		if (PlayerPrefs.GetInt("RemoveAds")!=1)
		{
			if (!PlayerPrefs.HasKey("NewPlayer"))
			{
				LanletraPlugin.instance.LoadGPAd();
			}
		}
		LanletraPlugin.instance.HideBanner();
	}


	public void ValueChangeMusic()
	{
		Source.volume = PGame.Music.value;
		ButtonAudioSource.volume = PGame.Music.value;
		PlayerPrefs.SetFloat("Music", PGame.Music.value);
	}

	public void ValueChangeSound()
	{
		PlayerPrefs.SetFloat("Sound",PGame.Sound.value);
		Manager.SoundValueChange(PGame.Sound.value);
		
	}

	/// <summary>
	/// Freezes play on enable so nothing moves until the objective OK button sets timeScale back to
	/// 1.
	/// </summary>
	void OnEnable()
	{
        Time.timeScale = 0;

	}

	public void OpenGame1()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
	}

	public void OpenGame2()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
	}

	public void OpenGame3()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3");
	}

	// Use this for initialization
	void Start()
	{

        //Level Selection on Scene Load, Active Level Script is required
        ActiveLevel =
			LMananger.transform.GetChild(LMananger.ActivatedLevel).GetComponent<LevelScript>();

		//Pauses the game on pause button click
		GPlay.Pause.onClick.AddListener(PauseGame);

		//Level Time to be completed
		LevelTime = ActiveLevel.Time;

		//Calculating cut off time for 2 stars
		TwoStarTime = (LevelTime * 10) /100;

		Debug.Log(TwoStarTime);

		//calculating cut off time for 3 stars
		ThreeStarTime = (LevelTime * 20) /100;

		Debug.Log(ThreeStarTime);

		//Calculating extra time 
		ExtraTime = (LevelTime * 50 )/ 100;

		// With LevelTime 120 the integer arithmetic gives TwoStarTime 12, ThreeStarTime 24 and
		// ExtraTime 60 seconds.
		Debug.Log(ExtraTime);

		//Starts the timer
		coroutine = GameTimer(GPlay.TimeText, ActiveLevel.Time);

		StartCoroutine(coroutine);


		PGame.Resume.onClick.AddListener(ResumeGame);

		PGame.Home.onClick.AddListener(ReloadMainMenuScene);

		PGame.Restart.onClick.AddListener(ReLoadScene);


		//Objective OK click for Starting Level 
		LevelObjective.Ok.onClick.AddListener(OkObjective);

		ActivatePanelByIndex(0);

		LevelObjective.ObjectiveText.text = ActiveLevel.Objectives[ActiveLevel.NumberofTaskCompleted];


        LComplete.Home.onClick.AddListener(ReloadMainMenuScene);

		LComplete.Restart.onClick.AddListener(ReLoadScene);

		LComplete.Next.onClick.AddListener(MovetoNextLevel);

		LComplete.RateUs.onClick.AddListener(AGameUtils.rateUsLink);


		TUp.Restart.onClick.AddListener(ReLoadScene);

		TUp.Home.onClick.AddListener(ReloadMainMenuScene);


		WVideo.CancelPanel.onClick.AddListener(CancelWatchVideo);

		WVideo.Watch.onClick.AddListener(ShowExtraTimeRewardedVideo);

		AllComplete.Home.onClick.AddListener(ReloadMainMenuScene);

		AllComplete.RateUs.onClick.AddListener(AGameUtils.rateUsLink);
	}

	//On Level Start Timer
	IEnumerator GameTimer(Text _text, int _time)
	{


		
		// Each call uses up one second before waiting, so a level Time of 3 shows 00 : 02, then 00
		// : 01, and at 0 offers extra time. GameTime counts every call, which gives the seconds
		// played.
		_time--;
		GameTime++;
		if (_time < 1)
		{
			WatchVideoforExtraTime();
			Debug.Log(_time + " If Coroutine");
			StopCoroutine(coroutine);
			StopAllCoroutines();
			Debug.Log("After Stopping Coroutine");
			
		}
		else
		{
			Debug.Log(_time + "else Coroutine");
			PrintTime(_text, _time);
			// WaitForSeconds uses scaled time, so while timeScale is 0 (pause or dialogs) the
			// countdown does not advance.
			yield return new WaitForSeconds(1);
			// Instead of looping, the next tick is a new coroutine stored in coroutine, so later
			// stop calls reach the one that is running.
			coroutine = GameTimer(_text, _time);
			StartCoroutine(coroutine);
		}
	}

	/// <summary>
	/// Ends the run: shows an ad, stops every timer and opens the failure panel (4), for which
	/// Sounds picks the failure clip.
	/// </summary>
	void TimeUp()
	{
		LanletraPlugin.instance.ShowGPAd();
		//Stops the coroutine
		StopCoroutine(coroutine);
		//Stops All the coroutines
		StopAllCoroutines();
		//Opens the panel for Failed mission
		ActivatePanelByIndex(4);
		
	}

	void CancelWatchVideo()
	{
		Time.timeScale = 1;
		
		TimeUp();
	}

	void WatchVideoforExtraTime()
	{
		Time.timeScale = 0;

		ActivatePanelByIndex(3);
	}


	/// <summary>
	/// Public entry for granting extra time. It unpauses, restores the HUD and restarts the
	/// countdown from ExtraTime, half the level time, while GameTime keeps accumulating.
	/// </summary>
	public void SuccessfulExtraTime()
	{
        Debug.Log("1111111111111111111111");
		Time.timeScale = 1;
		DeactivatePanels();

		StopAllCoroutines();
		coroutine = GameTimer(GPlay.TimeText , ExtraTime);
		StartCoroutine(coroutine);
	}

	/// <summary>
	/// If no rewarded video is ready this only requests one, so the player has to tap Watch again
	/// once it loads.
	/// </summary>
	void ShowExtraTimeRewardedVideo()
	{
		if (RewardedVideoHandler.instance.isRewardLoaded())
		{
			RewardedVideoHandler.instance.ShowRewardBasedVideo(RewardedVideoType.LevelOpen);
		}
		else
		{
			RewardedVideoHandler.instance.RequestRewardBasedVideo();
		}
	}

	//called when active task is done 
	public void TaskCompleted()
	{
		//Moves to next tasks Obj
		ActiveLevel.MoveToNextTask();
		//Loads This Panel
		ActivatePanelByIndex(0);
		// Checks if Total Task Completed
		if (ActiveLevel.NumberofTaskCompleted == ActiveLevel.NumberofTask)
		{
			//Complete Level Load
			LevelComplete();
		}
		else
		{
			//sets the task
			LevelObjective.ObjectiveText.text = ActiveLevel.Objectives
				[ActiveLevel.NumberofTaskCompleted];
		}
    }

	//Reloads the Scene
	void ReLoadScene()
	{
		if (PlayerPrefs.GetInt("RemoveAds")!=1)
		{
			LanletraPlugin.instance.ShowGPAd();
		}
		
		SceneManager.LoadScene("GamePlay");
	}


	#region Time

	/// <summary>
	/// Rounds to whole seconds, so 125 becomes 02 : 05.
	/// </summary>
	void PrintTime(Text _text, float _time)
	{
		var _min = Mathf.RoundToInt(_time)/60;

		_text.text = _min.ToString("00") + " : " + (Mathf.Round(_time) % 60).ToString("00");


	}

	#endregion

	#region levelComplete

	/// <summary>
	/// Stopping the coroutines first freezes GameTime, which the displayed time, the stars and the
	/// saved best all read.
	/// </summary>
	public void LevelComplete()
	{
		StopAllCoroutines();
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			LanletraPlugin.instance.ShowGPAd();
		}
		
		//Game Complete
		ActivatePanelByIndex(6);


		//Time of the Level Complete
		PrintTime(LComplete.Time.transform.GetChild(0).GetComponent<Text>(), GameTime);

		//checks the star count
		if (LevelTime - GameTime < ThreeStarTime)
		{
			// Stars are removed by the time left. With LevelTime 120 and GameTime 100, 20 seconds
			// remain, which is under 24, so the third star goes, but not under 12, so the second
			// stays.
			LComplete.Stars[2].gameObject.SetActive(false);
		}

		if (LevelTime - GameTime < TwoStarTime)
		{
			LComplete.Stars[1].gameObject.SetActive(false);
		}

		// Level<n> stores the lowest finishing time. RewardedVideo is set to the next level index
		// on the first clear only for levels 1 to 9, and on every repeat clear.
		if (!PlayerPrefs.HasKey("Level" + GameManager.Level))
        {
            PlayerPrefs.SetFloat("Level" + GameManager.Level, GameTime);
			if (GameManager.Level > 0 && GameManager.Level < 10 )
			{
				PlayerPrefs.SetInt("RewardedVideo", GameManager.Level + 1);
			}
        }
        else
        {
            if (PlayerPrefs.GetFloat("Level" + GameManager.Level) > GameTime)
            {
                PlayerPrefs.SetFloat("Level" + GameManager.Level, GameTime);
            }
			//This is the Index for Level Completed
			PlayerPrefs.SetInt("RewardedVideo", GameManager.Level + 1);
        }
	}


	#endregion

	void PauseGame()
	{
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			LanletraPlugin.instance.ShowGPAd();
		}
		Time.timeScale = 0;
		ActivatePanelByIndex(1);

	}

	void ResumeGame()
	{
		Time.timeScale = 1;
		DeactivatePanels();
	}

	void OkObjective()
	{
		DeactivatePanels();
		Time.timeScale = 1;
	}

	/// <summary>
	/// Shows the dialog container with only the given panel and hides the gameplay HUD, then lets
	/// Sounds pick music from the new visibility.
	/// </summary>
	void ActivatePanelByIndex(int _index)
	{
		DLog.Panel.SetActive(true);

        for (int i = 0; i < Panels.Length; i++)
        {
			if (i == _index)
			{
				Panels[i].SetActive(true);
			}
			else
			{
				Panels[i].SetActive(false);
			}
        }

	
		GPlay.Panel.SetActive(false);
		Sounds();
	}

	/// <summary>
	/// Reverses ActivatePanelByIndex: it hides every panel and the dialog and shows the HUD, so
	/// Sounds restarts the looping gameplay clip.
	/// </summary>
	void DeactivatePanels()
	{
		for (int i = 0; i < Panels.Length; i++)
		{
			Panels[i].SetActive(false);
		}

		DLog.Panel.SetActive(false);
	

		GPlay.Panel.SetActive(true);
		Sounds();
	}

	void ReloadMainMenuScene()
	{
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			LanletraPlugin.instance.ShowGPAd();
		}
		SceneManager.LoadScene("MainMenu");
		AllGameIcons.instance.StopChangingIcons();
	}

	void MovetoNextLevel()
	{
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			LanletraPlugin.instance.ShowGPAd();
		}
		// When the increment reaches 12, the all-complete panel (7) opens and Level wraps to 0
		// rather than GamePlay being reloaded.
		GameManager.Level++;
		if (GameManager.Level == 12)
		{
			
			AllGameIcons.instance.ChangeRandomIcons();
			ActivatePanelByIndex(7);
			GameManager.Level = 0;
		}
		else
		{
			SceneManager.LoadScene("GamePlay");
		}
	}

	/// <summary>
	/// Chooses music from which UI is visible: the looping gameplay clip while the HUD shows, a
	/// one-shot failure clip for panel 4 or 5, and a one-shot completion clip for panel 6. Any
	/// other panel leaves the current clip as it is.
	/// </summary>
	void Sounds()
	{
	
		if (GPlay.Panel.activeSelf)
		{
			Source.clip = GamePlayClip;
			Source.loop = true;
		    Source.Play();

		}
		//Level Failed
		else if (Panels[4].activeSelf || Panels[5].activeSelf)
		{
			Debug.Log("Level Failed");
			Source.clip = LevelFailedClip;
			Source.loop = false;
			Source.Play();
		}
		//Level Complete
		else if(Panels[6].activeSelf)
		{
            Debug.Log("Level Complete");
			Source.clip = LevelCompleteClip;
			Source.loop = false;
			Source.Play();
		}
	}
}
