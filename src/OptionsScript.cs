/*
 * Unity component with one public flag, secretActive, and no behaviour.
 */
using UnityEngine;

public class OptionsScript : MonoBehaviour {
	public bool secretActive;
}
