using UnityEngine;
using DG.Tweening;

public partial class touchHandler {

	/* Stats overlay */
	public bool rotateVector;
	public GameObject RoundButton, FirstOption, SecondOption, RoundButtonPointer, secretbutton,
		RankupPopup, OptionsMain, PatchNotesMain, TutorialMain,
		super1, super2, super3, super4, super5, super6, super7, super8, super9, super10, super11;
	/* ~Stats overlay */

	/* Avatars */
	// Avatar ids run 1..86, as the coinflip bots draw them (Random.Range(1, 87)).
	const int AvatarCount = 86;

	void RefreshAvatars()
	{
		Avatarpage = Mathf.Clamp(Avatarpage, 0, (AvatarCount - 1) / 15);
		int id = Avatarpage * 15 + 1;
		foreach (Transform tile in AvatarTiles.transform)
		{
			if (id <= AvatarCount)
			{
				tile.name = id.ToString();
				tile.GetComponent<SpriteRenderer>().sprite = dictSprites["avatar" + id];
				foreach (Transform child in tile)
					if (child.name == "itemHighlight")
						child.gameObject.SetActive(id == sScript.p_currentAvatar);
				tile.gameObject.SetActive(true);
			}
			else
				tile.gameObject.SetActive(false);
			id++;
		}
		sScript.Save();
	}
	/* ~Avatars */

	/* Stats */
	void setData_stats()
	{
		int time = sScript.s_totalTime;
		t_CasesText[0].text = time / 1440 + "d " + time % 1440 / 60 + "h " + time % 60 + "m";
		t_CasesText[1].text = sScript.s_totalCase.ToString();
		t_CasesText[2].text = sScript.s_totalSouvenir.ToString();
		t_CasesText[3].text = sScript.s_totalSpecial.ToString();
		for (int i = 0; i < 26; i++)
			t_CasesText[i + 4].text = sScript.s_totalOpened[i].ToString();
	}

	void setData_stats_names()
	{
		PlayerName.text = sScript.p_nickname;
		ChangeNickname.text = "Change Nickname - " + sScript.p_nickname;
	}
	/* ~Stats */

	/* Roulette */
	void removeRouletteLabels()
	{
		rouletteResultState = 0;
		RouletteResult.SetActive(false);
		RouletteResultFade.gameObject.SetActive(false);
	}

	void next_wheel_stop()
	{
		// Completing the wheel tween fires its OnComplete, RouletteFinish.
		RouletteWheel.transform.DOComplete();
	}
	/* ~Roulette */
}
