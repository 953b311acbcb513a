/*
 * Serializable record pairing a store SKU with its button, label, purchase type and amount.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class IapProduct{
	public string sku;
	public Button button;
	public Text label;
	public IAPType type;
	public int amount;
}
