/*
 * Drives the level selection screen, showing one level button at a time with its time stored in
 * PlayerPrefs. A counter kept in PlayerPrefs advances by one for each successful rewarded video,
 * and it decides which video buttons and lock images show.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelSelectionScript : MonoBehaviour
{
    public GameObject[] Buttons;
    public GameObject[] ButtonParents;
    public Text LevelTime;
    public Button Next;
    public Button Previous;
    public Button Back;
    int _index;

    public AudioSource Source;
    public AudioSource ButtonSource;

    public GameObject[] RewardedVideoButtons;
    public GameObject[] LockedImages;

    public static LevelSelectionScript LSScript;
    void Awake()
    {
        LSScript = this;

        Source.volume = PlayerPrefs.GetFloat("Music");
        ButtonSource.volume = PlayerPrefs.GetFloat("Music");

        for (int i = 0; i < RewardedVideoButtons.Length; i++)
        {
            RewardedVideoButtons[i].GetComponent<Button>().onClick.AddListener(ShowRewardedVideo);
        }

        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            // An interstitial plays only when ads are not removed and the NewPlayer key already
            // exists.
            if (PlayerPrefs.HasKey("NewPlayer"))
            {
                LanletraPlugin.instance.ShowInterstitital();
            }
        }

        // The counter starts at 0, so SetRewardedVideo begins with the first slot.
        if (!PlayerPrefs.HasKey("RewardedVideo"))
        {
            PlayerPrefs.SetInt("RewardedVideo", 0);
        }
}

    void SetRewardedVideo(int _index)
    {
        // From slot n onward, slot n shows its video button without a lock and every later slot
        // shows only its lock. Slots below n are left as they are. With n = 2, slot 2 is open and
        // slots 3 onward are locked.
        for (int i = _index; i < RewardedVideoButtons.Length; i++)
        {
            if (i == _index)
            {
                RewardedVideoButtons[i].SetActive(true);
                LockedImages[i].SetActive(false);
            }
            else {
                RewardedVideoButtons[i].SetActive(false);
                LockedImages[i].SetActive(true);
            }
        }
    }

   void ShowRewardedVideo() {
        if (RewardedVideoHandler.instance.isRewardLoaded())
        {
            RewardedVideoHandler.instance.ShowRewardBasedVideo(RewardedVideoType.TimeReward);
        }
        else {
            RewardedVideoHandler.instance.RequestRewardBasedVideo();
        }
    }

   public void RewardedVideoSuccessful()
    {

        // Records one more watched video, then reloads the scene so Start reapplies
        // SetRewardedVideo with the new count.
        int _index = PlayerPrefs.GetInt("RewardedVideo");
        _index++;
        PlayerPrefs.SetInt("RewardedVideo", _index);
        SceneManager.LoadScene("Selection");
    }
    // Start is called before the first frame update
    void Start()
    {
        _index = 0;
        ActiveButtonByIndex(0);
       
        SetRewardedVideo(PlayerPrefs.GetInt("RewardedVideo"));
        
        Back.onClick.AddListener(LoadMainMenu);
    }
 void LoadMainMenu()
    {
        LanletraPlugin.instance.ShowInterstitital();
        SceneManager.LoadScene("MainMenu");
    }
    public void NextPressed()
    {
        _index++;
        Debug.Log(_index);
        // The index wraps within 0 to 11, so Buttons and ButtonParents need twelve entries each.
        if (_index > 11)
        {
            _index = 0;
        }
        ActiveButtonByIndex(_index);
    }

    public void PreviousPressed()
    {
        _index--;
        Debug.Log(_index);
        if (_index < 0)
        {
            _index = 11;
        }

        ActiveButtonByIndex(_index);
    }

    void SetActiveFalseAllButtons()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(false);
            ButtonParents[i].SetActive(false);
        }
    }
    void ActiveButtonByIndex(int _index)
    {
        SetActiveFalseAllButtons();
        Buttons[_index].SetActive(true);
        ButtonParents[_index].SetActive(true);
        LevelTime.text = PlayerPrefs.GetFloat("Level" + _index).ToString();
        PrintTime(LevelTime,PlayerPrefs.GetFloat("Level" + _index));
    }

    void PrintTime(Text _text,float _time)
    {
        // The time is rounded to whole seconds first: 125.6 becomes 126, which is 2 minutes and 6
        // seconds, shown as "02 : 06".
        int _min = ((int)Mathf.Round(_time)) / 60;
        _text.text =_min.ToString("00") + " : " + (Mathf.Round(_time) % 60).ToString("00");
    }
   
}
