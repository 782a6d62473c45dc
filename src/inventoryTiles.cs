/*
 * Unity component holding one public float, tileswitchpage, and no behaviour.
 */
using UnityEngine;

public class inventoryTiles : MonoBehaviour {
	public float tileswitchpage;
}
