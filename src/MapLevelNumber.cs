/*
 * Labels a map button with the number from its grandparent's name, e.g. "Level12" shows 12.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapLevelNumber : MonoBehaviour {
	void Start () {
        int level = int.Parse(transform.parent.parent.name.Replace("Level", string.Empty));
        GetComponent<Text>().text = string.Empty + level;
    }

	void Update () {
	
	}
}
