/*
 * Writes the refill cost into the shop's price label each time the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeShop : MonoBehaviour {
    public int CostIfRefill = 12;

	void OnEnable () {
        transform.Find("Image/BuyLife/Price").GetComponent<Text>().text = string.Empty + CostIfRefill;
    }

	void Update () {
	
	}
}
