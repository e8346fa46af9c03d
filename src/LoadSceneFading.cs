/*
 * Keeps one persistent instance across scenes and switches scenes through a fade-out, load,
 * fade-in coroutine. Only one transition runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadSceneFading : MonoBehaviour
{
    public static LoadSceneFading instance;
    public Fading fading;

    private IEnumerator loadSceneCoroutine;

    private void Awake()
    {
        // The first instance survives scene loads; later copies destroy themselves so the static
        // instance stays the same object.
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(gameObject);
        }
    }

    public static void LoadScene(string sceneName)
    {
        // Calls made while a transition is running are ignored, because the field is cleared only
        // when the coroutine ends.
        if (instance.loadSceneCoroutine == null)
        {
            instance.loadSceneCoroutine = instance.LoadSceneCoroutine(sceneName);
            instance.StartCoroutine(instance.loadSceneCoroutine);
        }
    }

    IEnumerator LoadSceneCoroutine(string sceneName)
    {
        fading.alpha = 0;
        // The wait uses real time, so the fade still finishes when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(fading.BeginFade(1));
        SceneManager.LoadScene(sceneName);
        // Waits one frame for the new scene before fading back in.
        yield return null;
        fading.alpha = 1;
        fading.BeginFade(-1);

        loadSceneCoroutine = null;
    }


}
