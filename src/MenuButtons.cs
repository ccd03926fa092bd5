/*
 * Groups the UI controls for the exit dialog, main menu and settings panel. Because each group is
 * Serializable, it can appear as a nested field in the Unity inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class ExitGame {
    public Button Exit;
    public Button Dismiss;
    public Button Game1;
    public Button Game2;
    public Button Game3;
}

[System.Serializable]
public class MainMenu
{
    public Button Play;
    public Button Exit;
    public Button Setting;
    public Button RateUS;
}

[System.Serializable]
public class Setting
{
    public Button Close;
    public Slider Sound;
    public Slider Music;
    public Button Restore;
    public Button RemoveAds;
    public Button MoreApps;
}
