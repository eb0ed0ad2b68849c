/*
 * Store item IDs, whose ItemID names are compared against the IDs of purchased items.
 */
using UnityEngine;

public class PurchaseID : MonoBehaviour {
	public static string BUILD_ID = "com.ralvetro.swiperoo.";
	public enum ItemID
	{
		removead
	}
}
