/*
 * Unity component holding two public floats, fMinValue and fOldMinValue, only.
 */
using UnityEngine;

public class names : MonoBehaviour {
	public float fMinValue, fOldMinValue;
}
