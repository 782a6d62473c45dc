using UnityEngine;
using Random = UnityEngine.Random;

public partial class touchHandler
{
	/* Header lock */
	// A running game locks the four header tabs, a case spin the casino tab only; each keeps its own lock.
	bool menuLocked, jackpotLocked;

	void DisableMenu(bool disable)
	{
		menuLocked = disable;
		LockHeader();
	}

	void DisableJackpot(bool disable)
	{
		jackpotLocked = disable;
		LockHeader();
	}

	void LockHeader()
	{
		Color on = new Color32(255, 255, 255, 255), off = c_buttongray;
		CasesTextCollider.enabled = InventoryTextCollider.enabled = ContractsTextCollider.enabled = !menuLocked;
		CasesTextMesh.color = InventoryTextMesh.color = ContractsTextMesh.color = menuLocked ? off : on;
		JackpotTextCollider.enabled = !menuLocked && !jackpotLocked;
		JackpotTextMesh.color = menuLocked || jackpotLocked ? off : on;
	}
	/* ~Header lock */

	/* XP */
	/// <summary>
	/// Adds XP; each LevelXPNeeded[rank] XP raises the rank by one (the XP starts again from 0).
	/// On a rank-up the popup shows the new rank. The caller saves.
	/// </summary>
	void AddXP(int amount)
	{
		int last = LevelName.Length - 1, before = sScript.p_level;
		sScript.p_xp += amount;
		while (sScript.p_level < last && sScript.p_xp >= LevelXPNeeded[sScript.p_level])
			sScript.p_xp -= LevelXPNeeded[sScript.p_level++];
		if (sScript.p_level == last)
			sScript.p_xp = System.Math.Min(sScript.p_xp, LevelXPNeeded[last]);
		if (sScript.p_level > before)
		{
			RankupText.text = LevelName[sScript.p_level];
			RankupIcon.sprite = dictSprites["rank" + sScript.p_level];
			RankupPopup.transform.localPosition = new Vector3(0, RankupPopup.transform.localPosition.y, RankupPopup.transform.localPosition.z);
			RankupPopup.SetActive(true);
			RankupParticle.gameObject.SetActive(false);
			RankupParticle.gameObject.SetActive(true);
			// RankUpConfirm closes it.
			swipeScript.RankUpPageActive = true;
		}
		RefreshProfile();
	}

	void RefreshProfile()
	{
		int level = sScript.getPlayerLevel();
		PlayerName.text = sScript.p_nickname;
		PlayerAvatar.sprite = dictSprites["avatar" + sScript.p_currentAvatar];
		RankText.text = LevelName[level];
		RankIcon.sprite = dictSprites["rank" + level];
		XPText.text = sScript.p_xp + " / " + LevelXPNeeded[level] + " XP";
		Vector3 s = XPBar.transform.localScale;
		XPBar.transform.localScale = new Vector3((float)sScript.p_xp / LevelXPNeeded[level], s.y, s.z);
	}
	/* ~XP */

	void PlayBragSound()
	{
		if (bragsounds.Count > 0)
			bragsounds[Random.Range(0, bragsounds.Count)].GetComponent<AudioSource>().Play();
	}
}
