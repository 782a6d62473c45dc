/*
 * Plays the win panel's entrance each time the object is enabled. A white flash fades out and then
 * turns off the start button's gray state, while the header, footer and winWorn slide to local x 0
 * and two seals spin forever in opposite directions.
 */
using UnityEngine;
using DG.Tweening;

public class winScript : MonoBehaviour
{
    public GameObject startButtonGray;
    public GameObject winHeader;
	public GameObject winPic;
	public GameObject winFooter;
	
	public GameObject bigSeal;
	public GameObject smallSeal;
	public GameObject winWorn;
	
	public SpriteRenderer white;
	
	
    void OnEnable()
    {
		
		
		white.color = new Color32(255, 255, 255, 255);
		white.gameObject.SetActive(true);
		white.DOFade(0,0.5f).SetEase(Ease.OutCubic).OnComplete(() =>
		        {
					startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
		        });
		winHeader.transform.DOLocalMoveX(0, 0.8f).SetEase(Ease.OutCubic);
		winFooter.transform.DOLocalMoveX(0, 0.8f).SetEase(Ease.OutCubic);
		
		winWorn.transform.DOLocalMoveX(0, 0.8f).SetEase(Ease.OutCubic);
		// The last showing's endless turns are killed first, so they don't stack up.
		smallSeal.transform.DOKill();
		bigSeal.transform.DOKill();
		// 36000 degrees over 1500 seconds is 24 degrees per second; the big seal turns at 20
		// degrees per second the other way.
		smallSeal.transform.DORotate(new Vector3(0, 0, 36000), 1500, RotateMode.WorldAxisAdd).SetLoops(-1);
		bigSeal.transform.DORotate(new Vector3(0, 0, -36000), 1800, RotateMode.WorldAxisAdd).SetLoops(-1);
    }

    

}
