// Stand-in for the GCM push plugin (Google's push service is not rebuilt): Register answers through
// a receiver object in the scene, on its next Update, with an id it makes.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GCM : MonoBehaviour
{
    static Action<string> registeredCallback;
    static string[] registering;

    public static void Initialize()
    {
        if (GameObject.Find("GCMReceiver") == null) new GameObject("GCMReceiver").AddComponent<GCM>();
    }

    public static void Register(string[] senderIds) => registering = senderIds;

    public static void SetRegisteredCallback(Action<string> callback) => registeredCallback = callback;

    // no errors, messages or deletions come here
    public static void SetErrorCallback(Action<string> callback) { }
    public static void SetMessageCallback(Action<Dictionary<string, object>> callback) { }
    public static void SetUnregisteredCallback(Action<string> callback) { }
    public static void SetDeleteMessagesCallback(Action<int> callback) { }

    void Update()
    {
        if (registering == null) return;
        string registrationId = registering[0] + ":" + Guid.NewGuid().ToString("N");
        registering = null;
        registeredCallback(registrationId);
    }
}
