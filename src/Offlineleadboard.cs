/*
 * Shows the stored score for the open level, keyed "Score" plus its number, e.g. "Score3", and
 * clears it on disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Offlineleadboard : MonoBehaviour {
    private Text label;

	void OnEnable () {
        label = transform.Find("Slot").Find("Score").GetComponent<Text>();
        label.text = string.Empty + PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("OpenLevel"));
    }

    void OnDisable()
    {
        label.text = string.Empty;
    }
}
