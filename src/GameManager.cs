/*
 * Declares control-setting and rewarded-video enums, plus static Mode and Level values shared
 * app-wide.
 */
using UnityEngine;
using UnityEngine.UI;

public enum CameraSetting
{
	/// <summary>
	/// Numbering starts at 1, so an unset zero matches no member.
	/// </summary>
	Steering = 1,
    Buttons = 2,
    Tilt = 3
}

public enum RewardedVideoType
{
    TimeReward,
    none,
    LevelOpen
}

public static class GameManager{

    public static int Mode;
    public static int Level;
}
