// Stand-in for the ad service: it shows no ad.
using UnityEngine;

public class AdmobAdManager : MonoBehaviour
{
	// Called at the end of a round, where the ad service would show an interstitial now and then.
	public void CheckInterstital()
	{
	}
}
