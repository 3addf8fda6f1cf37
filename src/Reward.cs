/*
 * Swaps the icon to the sprite at the given index; an out-of-range index throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reward : MonoBehaviour {
    public Sprite[] sprites;
    public Image icon;

	void Start () {
	
	}

    public void SetIconSprite(int i)
    {
        icon.sprite = sprites[i];
    }
}
