/*
 * Loads build scene 1 about three seconds after start, two through Invoke and one inside the
 * coroutine, and writes load progress to the label, e.g. progress 0.45 shows "Loading... 45%".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Intro : MonoBehaviour
{
    private AsyncOperation ao;

    [SerializeField]
    private Text loading;
    // Use this for initialization
    void Start()
    {
        Invoke("LoadGame", 2f);
    }

    private void LoadGame()
    {
        StartCoroutine(LoadLevelProgress());
    }

    private IEnumerator LoadLevelProgress()
    {
        yield return new WaitForSeconds(1f);
        ao = SceneManager.LoadSceneAsync(1);
        while (!ao.isDone)
        {
            loading.text = "Loading... " + (ao.progress * 100).ToString("00") + "%";
            yield return null;
        }
    }

}
