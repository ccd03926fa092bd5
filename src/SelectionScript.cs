/*
 * Stores the chosen level index in GameManager and loads the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectionScript : MonoBehaviour
{
	public void LevelButton(int _levelIndex)
	{
		GameManager.Level = _levelIndex;
		SceneManager.LoadScene("Loading");
	}
}
