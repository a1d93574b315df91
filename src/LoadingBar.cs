/*
 * Loads the main game (build index 2) or the multiplayer scene (3) additively behind a loading
 * screen, with activation held back until the load is ready. Outside a Photon room the scene is
 * activated as soon as progress reaches 0.9; inside one, PhotonController is told the scene is
 * loaded and activation waits for StartScene. The AsyncOperation field is shared between the
 * coroutine and StartScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBar : MonoSingleton<LoadingBar>
{
    private AsyncOperation ao;

    public GameObject loadingScreen;
    public Slider loadingBar;
    public Text loadingText;

    public GameObject MainObject;

    //scene number to be loaded
    //2-MainGame;
    //3- Multiplayer;
    int sceneNumber;
    // Use this for initialization
    void Awake()
    {
        MonoSingleton<LoadingBar>.Instance = this;
    }
    //called when loading the main game
    public void LoadLevel01()
    {
        loadingBar.value = 0;
        loadingScreen.SetActive(true);
        sceneNumber = 2;
        loadingText.text = "Loading....";
        StartCoroutine(LoadLevelProgress());
    }

    // called when loading the multiplayer game
    public void LoadLevelMultiplayer()
    {
        Debug.Log("------------------");
        loadingBar.value = 0;
        loadingScreen.SetActive(true);
        sceneNumber = 3;
        loadingText.text = "Loading....";
        StartCoroutine(LoadLevelProgress());
    }

    private IEnumerator LoadLevelProgress()
    {
        yield return new WaitForSeconds(1);
        bool check = true;
        ao = SceneManager.LoadSceneAsync(sceneNumber, LoadSceneMode.Additive);
        // With activation held, Unity stops progress at 0.9 and isDone stays false, so the loop
        // keeps running until activation is allowed.
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            loadingBar.value = ao.progress;

            if (ao.progress >= 0.8f)
            {
                loadingText.text = "Initializing...";
            }
            if (ao.progress >= 0.9f && check)
            {
                // check makes the 0.9 branch run once, though the loop continues every frame.
                check = false;
                if (!PhotonNetwork.inRoom)
                {
                    loadingScreen.SetActive(false);
                    MainObject.SetActive(false);
                    ao.allowSceneActivation = true;

                }
                else
                {
                    MonoSingleton<Linker>.Instance.PhotonController.SceneIsLoaded();
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Needs a load already started by LoadLevel01 or LoadLevelMultiplayer and past its one-second
    /// wait, since ao is assigned only then.
    /// </summary>
    public void StartScene()
    {
        Debug.LogWarning("StartScene");
        loadingScreen.SetActive(false);
        MainObject.SetActive(false);
        ao.allowSceneActivation = true;
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
