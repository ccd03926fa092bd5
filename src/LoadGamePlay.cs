/*
 * Hides the banner ad, starts loading the GamePlay scene in the background and refreshes the
 * loading bar from its progress about every 0.1 seconds until the new scene replaces this one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadGamePlay : MonoBehaviour
{

    public Image LoadingBar;
    AsyncOperation _scene;


    void OnEnable()
    {
        LanletraPlugin.instance.HideBanner();
        
    }

    // Start is called before the first frame update
    void Start()
    {
        _scene = SceneManager.LoadSceneAsync("GamePlay");
        StartCoroutine("LoadingScene");
    }

  IEnumerator LoadingScene ()
    {
        LoadingBar.fillAmount = _scene.progress;
        yield return new WaitForSeconds(0.1f);
        StartCoroutine("LoadingScene");
    }

    
}
