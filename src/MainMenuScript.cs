/*
 * Runs the opening menu. Awake sets the music volume from PlayerPrefs, and Start adds a listener
 * to each button and slider. The handlers open and close the settings and exit panels, store the
 * Sound and Music levels in PlayerPrefs, start a purchase or restore, load Selection or open web
 * pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// The screen the game starts on: joins the main menu, settings and exit controls to what their names
/// say.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    public MainMenu Menu;
    public Setting Settings;
    public ExitGame Exit;

    public GameObject SettingPanel;
    public GameObject ExitPanel;

    public AudioSource Source;
    public SoundControlScript[] SoundSources;

    void Awake()
    {
        // An unset key reads as 0, as in Selection.
        Source.volume = PlayerPrefs.GetFloat("Music");
    }

    void Start()
    {
        // Listeners are added in Start, which runs once per behaviour, so each handler is added
        // once.
        Menu.Play.onClick.AddListener(LoadSelection);
        Menu.Setting.onClick.AddListener(OpenSetting);
        Menu.Exit.onClick.AddListener(OpenExit);
        Menu.RateUS.onClick.AddListener(AGameUtils.rateUsLink);

        Settings.Close.onClick.AddListener(CloseSetting);
        Settings.Sound.onValueChanged.AddListener(ValueChangeSound);
        Settings.Music.onValueChanged.AddListener(ValueChangeMusic);
        Settings.RemoveAds.onClick.AddListener(RemoveAds);
        Settings.Restore.onClick.AddListener(Restore);
        Settings.MoreApps.onClick.AddListener(MoreApps);

        Exit.Exit.onClick.AddListener(Application.Quit);
        Exit.Dismiss.onClick.AddListener(CloseExit);
        Exit.Game1.onClick.AddListener(OpenGame1);
        Exit.Game2.onClick.AddListener(OpenGame2);
        Exit.Game3.onClick.AddListener(OpenGame3);
    }

    void LoadSelection()
    {
        SceneManager.LoadScene("Selection");
    }

    void OpenSetting()
    {
        SettingPanel.SetActive(true);
        // Setting a slider that differs from its stored value fires onValueChanged, so
        // ValueChangeSound writes the same value back and calls Change: a stored 0.5 over a slider
        // at 0 does both.
        Settings.Sound.value = PlayerPrefs.GetFloat("Sound");
        Settings.Music.value = PlayerPrefs.GetFloat("Music");
    }

    void CloseSetting()
    {
        SettingPanel.SetActive(false);
    }

    void ValueChangeSound(float _value)
    {
        PlayerPrefs.SetFloat("Sound", _value);
        foreach (var _source in SoundSources)
        {
            // Change runs after the new level is saved under Sound.
            _source.Change();
        }
    }

    void ValueChangeMusic(float _value)
    {
        PlayerPrefs.SetFloat("Music", _value);
        Source.volume = _value;
    }

    void RemoveAds()
    {
        // Purchased gets the store's answer as a bool.
        Purchases.instance.Buy("RemoveAds", Purchased);
    }

    void Restore()
    {
        Purchases.instance.Restore("RemoveAds", Purchased);
    }

    // Only a paid answer removes the ads.
    void Purchased(bool _paid)
    {
        if (_paid)
        {
            // An unpaid answer leaves the key as it was, so an earlier purchase stays.
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
    }

    void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example");
    }

    void OpenExit()
    {
        ExitPanel.SetActive(true);
    }

    void CloseExit()
    {
        ExitPanel.SetActive(false);
    }

    void OpenGame1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
    }

    void OpenGame2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
    }

    void OpenGame3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3");
    }
}
