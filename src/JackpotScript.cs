using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

/// <summary>
/// The jackpot: the player stakes skins, bots add theirs, the strip spins and the winner is drawn
/// by value. Settlement, XP and saving are done by touchHandler.JackpotWon / JackpotLost.
/// </summary>
public class JackpotScript : MonoBehaviour
{
	public touchHandler th;
	public List<JackpotSkin> JackpotList = new List<JackpotSkin>();
	public int difficulty, JackpotListPage, JackpotcurrentPage;
	// Placeholder "rare item" ids: never a gambling skin or an upgrader reward.
	public int[] JackpotbannedWeapons = { 455, 456, 457, 458, 490, 572, 592, 642, 740, 790 };
	public Transform[] jackpotSpinGameObjectz = new Transform[0];
	public GameObject JackpotStarting, JackpotEnded, JackpotButtonPanel, JackpotBox, JackpotStar, JackpotStar2, JackpotSelect,
		JackpotTiles, JackpotContractTiles, JackpotListTiles, JackpotInvInfoText, JackpotFadeLeft, JackpotFadeRight,
		JackpotButtonRightGray, JackpotStartButtonGray, JackpotDropStrip;
	public TextMesh JackpotSkinsAmount, JackpotTotalPrice, JackpotChance, JackpotDiffText, JackpotResultText;
	int botCount;
	List<JackpotSkin> botPool;

	prices pricez { get { return th.pricedata.GetComponent<prices>(); } }

	double Price(saveInfo o)
	{
		return pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn];
	}

	List<JackpotSkin> Skins(List<saveInfo> l)
	{
		return l.Select(o => new JackpotSkin(o.uniqueid, o.id, o.worn, Price(o), o.stattrak)).ToList();
	}

	public bool JackpotCheckSkin(int id)
	{
		return !JackpotbannedWeapons.Contains(id);
	}

	// Selection screen on/off. The pot box makes room for it; a new selection empties the pot.
	public void activateJackpot(bool on)
	{
		JackpotSelect.SetActive(on);
		JackpotBox.SetActive(!on);
		JackpotStar.SetActive(!on);
		if (on)
		{
			JackpotList.Clear();
			UpdateButtons();
		}
	}

	public void JackpotSelectSkins()
	{
		th.conSorted = th.saveScript.GetComponent<saveData>().gameSave.Where(o => Price(o) > 0).ToList();
		JackpotcurrentPage = 0;
		refreshJackpotInventory();
	}

	// 12 tiles a page, sorted like the inventory (rarity, then price).
	public void refreshJackpotInventory()
	{
		th.conSorted = th.conSorted.OrderByDescending(o => o.quality).ThenByDescending(o => Price(o)).ToList();
		int last = (th.conSorted.Count - 1) / 12;
		JackpotcurrentPage = Math.Max(0, Math.Min(JackpotcurrentPage, last));
		JackpotFadeLeft.SetActive(JackpotcurrentPage > 0);
		JackpotFadeRight.SetActive(JackpotcurrentPage < last);
		JackpotInvInfoText.SetActive(th.conSorted.Count == 0);
		Fill(JackpotTiles, Skins(th.conSorted), JackpotcurrentPage * 12);
	}

	public void refreshJackpotContract()
	{
		Fill(JackpotContractTiles, Skins(th.contractSelectedItems), 0);
	}

	public void UpdateList()
	{
		if (JackpotListPage * 16 >= JackpotList.Count)
		{
			JackpotListPage = 0;
		}
		Fill(JackpotListTiles, JackpotList, JackpotListPage * 16);
		double total = JackpotList.Sum(o => o.price), mine = JackpotList.Where(o => o.uniqueid != -1).Sum(o => o.price);
		JackpotSkinsAmount.text = JackpotList.Count + "/50";
		JackpotTotalPrice.text = "Total: $" + total.ToString("F");
		JackpotChance.text = "Chance: " + (total > 0 ? mine / total * 100 : 0).ToString("0.##") + "%";
	}

	// An empty stake cannot start a round: the grey overlay takes the tap.
	public void UpdateButtons()
	{
		JackpotDiffText.text = "Difficulty: " + (difficulty + 1);
		JackpotStartButtonGray.GetComponent<ButtonFader>().EnableGray(JackpotList.Count == 0);
	}

	// Step 0 sets the bots up, steps 1..botCount each add one bot skin 0.6 s apart, then the strip spins.
	// More bot skins and a higher bot value with difficulty: the bots bring 0.5-1.5 (difficulty 0)
	// up to 3-4 (difficulty 5) times the stake.
	public void JackpotAddSkins(int n)
	{
		if (n == 0)
		{
			botCount = 2 + difficulty * 2 + Random.Range(0, 3);
			double avg = JackpotList.Sum(o => o.price) * (0.5f + difficulty * 0.5f + Random.Range(0f, 1f)) / botCount;
			List<JackpotSkin> all = new List<JackpotSkin>();
			for (int i = 0; i < pricez.PricesDatabase.Count; i++)
			{
				for (int j = 0; j < 10; j++)
				{
					if (JackpotCheckSkin(i) && pricez.PricesDatabase[i].p_price[j] > 0)
					{
						all.Add(new JackpotSkin(-1, i, 4 - j % 5, pricez.PricesDatabase[i].p_price[j], j >= 5));
					}
				}
			}
			botPool = all.Where(o => o.price > avg / 2 && o.price < avg * 2).ToList();
			if (botPool.Count == 0)
			{
				botPool = all.OrderBy(o => Math.Abs(o.price - avg)).Take(1).ToList();
			}
		}
		else
		{
			JackpotList.Add(botPool[Random.Range(0, botPool.Count)]);
			JackpotList = JackpotList.OrderByDescending(o => o.price).ToList();
			UpdateList();
		}
		if (n < botCount)
		{
			int v = 0;
			DOTween.To(() => v, x => v = x, 1, 0.6f).OnComplete(() => JackpotAddSkins(n + 1));
		}
		else
		{
			Spin();
		}
	}

	// The winner is one pot skin drawn with a chance equal to its share of the pot's value;
	// the player wins if it is one of theirs. The strip stops with that skin in the middle.
	void Spin()
	{
		JackpotSkin win = Draw();
		List<Transform> l = new List<Transform>();
		foreach (Transform t in JackpotDropStrip.transform)
		{
			SetTile(t, Draw());
			l.Add(t);
		}
		int winTile = l.Count - 10;
		SetTile(l[winTile], win);
		jackpotSpinGameObjectz = l.ToArray();
		JackpotDropStrip.transform.localPosition = new Vector3(-2.49f, 0, 0);
		th.jackpotSpinning = true;
		JackpotDropStrip.transform.DOLocalMoveX(-winTile * 1.742469213f + Random.Range(-0.7f, 0.7f), 9, false).SetEase(Ease.OutCubic).OnComplete(() =>
		{
			bool won = win.uniqueid != -1;
			double total = JackpotList.Sum(o => o.price), mine = JackpotList.Where(o => o.uniqueid != -1).Sum(o => o.price);
			th.jackpotSpinning = false;
			JackpotStarting.SetActive(false);
			JackpotStar2.GetComponent<SpriteRenderer>().color = won ? new Color32(91, 184, 93, 255) : new Color32(184, 60, 60, 255);
			JackpotResultText.text = won ? "You won $" + total.ToString("F") : "You lost $" + mine.ToString("F");
			if (won)
			{
				th.JackpotWon();
			}
			else
			{
				th.JackpotLost();
			}
			JackpotEnded.SetActive(true);
		});
	}

	JackpotSkin Draw()
	{
		float r = Random.Range(0f, (float)JackpotList.Sum(o => o.price));
		foreach (JackpotSkin s in JackpotList)
		{
			r -= (float)s.price;
			if (r < 0)
			{
				return s;
			}
		}
		return JackpotList[JackpotList.Count - 1];
	}

	// Tiles are named with their index in the list, counted over the whole list.
	void Fill(GameObject box, List<JackpotSkin> l, int i)
	{
		foreach (Transform t in box.transform)
		{
			if (i < l.Count)
			{
				t.gameObject.name = i.ToString();
				SetTile(t, l[i]);
			}
			t.gameObject.SetActive(i < l.Count);
			i++;
		}
	}

	void SetTile(Transform t, JackpotSkin s)
	{
		th.setSkinIcon(t.gameObject, s.id, s.worn, s.stattrak);
	}
}
