using UnityEngine;

public class InitScript : MonoBehaviour {
    public static InitScript Instance;

	void Awake () {
        Instance = this;
	}

    public void AddGems(int count)
    {
        PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + count);
    }

    public void CallFBLogin()
    {
        FB.Login("public_profile", result => Debug.Log("FB LOGIN: " + result));
    }

    public void Share()
    {
        FB.Share("Come and play with me!", result => Debug.Log("FB SHARE: " + result));
    }
}
