/*
 * Applies the saved Sound preference to the attached AudioSource on enable and whenever Change is
 * called.
 */
using UnityEngine;

public class SoundControlScript : MonoBehaviour
{
	void OnEnable()
	{
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Sound");
	}

	public void Change()
	{
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Sound");
	}
}
