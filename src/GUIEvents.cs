/*
 * Handles menu buttons and two server exchanges. On start it sets GCM callbacks, registers, and
 * posts the stored registration id until the server answers "1", which is recorded in the
 * PlayerPrefs key "isSent". On start when the offer wall flag is "1", and on every resume from
 * pause, it posts device identifiers to the gem endpoint and adds the returned count through
 * InitScript. Button handlers play the click sound, then open panels, load the game scene or
 * forward to InitScript.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIEvents : MonoBehaviour {

    private static System.Action<string> GCMErrorCallback;
    private static System.Action<Dictionary<string, object>> GCMMessageCallback;
    private static System.Action<string> GCMRegisteredCallback;
    private static System.Action<int> GCMDeleteMessagesCallback;

    void OnApplicationPause(bool pauseStatus)
    {
        // Only resuming (pauseStatus false) sends a request; pausing sends nothing.
        if (!pauseStatus)
        {
            DeviceInfo info = new DeviceInfo();
            WWWForm form = new WWWForm();
            form.AddField("android_id", info.Android_id);
            form.AddField("mac_address", info.Mac_address);
            // Passing a form makes WWW send a POST; the request starts here and the coroutine only
            // waits for it.
            WWW www = new WWW(CommonUtilities.GET_GEM_URL, form);
            StartCoroutine(RequestGemUpdate(www));
        }
    }

    void Start()
    {
        Debug.Log("GAME START");

        //Set up the GCM required callbacks.
        GCM.Initialize();

        GCM.SetErrorCallback((errorId) =>
        {
            Debug.Log("Error!!! " + errorId);
        });

        GCM.SetMessageCallback((table) =>
        {
            Debug.Log("Message!!! " + table);        
        });

        GCM.SetRegisteredCallback((registrationId) =>
        {
            Debug.Log("Registered!!! " + registrationId);
            // The id is saved before the upload, so if this upload fails, the check in Start can
            // retry it on a later run.
            PlayerPrefs.SetString("gcm_id", registrationId);
            if (PlayerPrefs.HasKey("gcm_id") && PlayerPrefs.GetString("isSent", "0") == "0")
            {
                WWWForm form = new WWWForm();
                form.AddField("gcm_id", PlayerPrefs.GetString("gcm_id"));
                WWW www = new WWW(CommonUtilities.GCM_URL, form);
                // isSent stays "0" until the server replies "1", so the id is resent on each
                // registration and each start until then.
                StartCoroutine(SendGCMId(www));
            }
            
        });

        GCM.SetUnregisteredCallback((registrationId) =>
        {
            Debug.Log("Unregistered!!! " + registrationId);
        });

        GCM.SetDeleteMessagesCallback((total) => 
        { 
            Debug.Log("DeleteMessages!!! " + total); 
        });

        //This register function is required to let GCM register the app with GCM service.
        string[] projectIds = { "YOUR_GCM_SENDER_ID" }; 
        GCM.Register(projectIds);

        // Covers an id saved on an earlier run whose upload never got a "1" reply; unlike the
        // callback's form, this one also carries device identifiers.
        if (PlayerPrefs.HasKey("gcm_id") && PlayerPrefs.GetString("isSent", "0") == "0")
        {
            WWWForm form = new WWWForm();
            DeviceInfo info = new DeviceInfo();
            form.AddField("gcm_id", PlayerPrefs.GetString("gcm_id"));
            form.AddField("android_id", info.Android_id);
            form.AddField("mac_address", info.Mac_address);
            WWW www = new WWW(CommonUtilities.GCM_URL, form);
            StartCoroutine(SendGCMId(www));
        }

        // The flag is read here but never cleared, so while it stays "1" every start requests a
        // gem update.
        if (PlayerPrefs.HasKey("isOfferWallOpened") && PlayerPrefs.GetString("isOfferWallOpened", "0") == "1")
        {
            DeviceInfo info = new DeviceInfo();
            WWWForm form = new WWWForm();
            form.AddField("android_id", info.Android_id);
            form.AddField("mac_address", info.Mac_address);
            WWW www = new WWW(CommonUtilities.GET_GEM_URL, form);
            StartCoroutine(RequestGemUpdate(www));
        }
    }

    IEnumerator SendGCMId(WWW www)
    {
        // Yielding the WWW suspends the coroutine until the request finishes.
        yield return www;
        if (www.error == null)
        {
            Debug.Log("SEND GMC_ID SUCCESS");
            // A successful response other than exactly "1" leaves isSent at "0", so the id is sent
            // again later.
            if (www.text == "1")
            {
                PlayerPrefs.SetString("isSent", "1");
            }
        }
        else
        {
            Debug.Log("SEND GMC_ID ERROR: " + www.error);
        }
    }

    IEnumerator RequestGemUpdate(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            Debug.Log("GET GEMS SUCCESS DATA:" + www.text);
            // The body must be an integer: "5" adds 5 gems, while empty or non-numeric text makes
            // int.Parse throw, so no gems are added.
            int gems = int.Parse(www.text);
            InitScript.Instance.AddGems(gems);
        }
        else
        {
            Debug.Log("GET GEMS ERROR: " + www.error);
        }
    }

    void Update()
    {
        // Only objects named exactly "FaceBook" or "Share" hide themselves, checked every frame;
        // once inactive, Update no longer runs.
        if (gameObject.name == "FaceBook" || gameObject.name == "Share")
        {
            if (LevelManager.THIS.FacebookDisable)
            {
                gameObject.SetActive(false);
            }
        }
    }

    public void Settings()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        // GameObject.Find returns only active objects, so CanvasGlobal must be active, while
        // transform.Find also locates the inactive Settings child.
        GameObject.Find("CanvasGlobal").transform.Find("Settings").gameObject.SetActive(true);
    }

    public void Play()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        transform.Find("Loading").gameObject.SetActive(true);
        Application.LoadLevel("game");
    }

    public void Pause()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        // Outside Playing the click still sounds, but the pause menu does not open.
        if (LevelManager.THIS.gameStatus == GameState.Playing)
            GameObject.Find("CanvasGlobal").transform.Find("MenuPause").gameObject.SetActive(true);
    }

    public void FaceBookLogin()
    {
        InitScript.Instance.CallFBLogin();
    }

    public void Share()
    {
        InitScript.Instance.Share();
    }

}
