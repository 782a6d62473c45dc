/*
 * Plays the roulette screen through taps and typed text on a seeded Play, checking the bet,
 * balance and stake texts and the save counters. Open starts the game and taps the roulette
 * button. Green reads a text's green channel as a whole number from 0 to 255, which tells a
 * flashed balance (0) from its normal colour (255). The last test tracks gems, XP and the earn and
 * loss totals in local variables over ten spins and compares them with the save after each spin.
 */
using UnityEngine;
using Xunit;

public class RouletteTests
{
	static Play Open(int seed = 1) => new Play(seed).Do("tap RouletteButton");

	static int Green(Play p, string name) => (int)(p.Host.Named[name].GetComponent<TextMesh>().color.g * 255);

	[Fact]
	public void ChipButtonsDoTheirSumsWithinTheBalance()
	{
		var p = Open();
		Assert.Equal("1,000", p.Text("RouletteBalanceNumber"));
		Assert.True(p.Active("RouletteBetGray"));
		// Chips add up: 100 + 10 = 110, half gives 55, double gives 110 again.
		p.Do("tap Roulette100", "tap Roulette10");
		Assert.Equal("110", p.Text("RouletteBetText"));
		Assert.False(p.Active("RouletteBetGray"));
		p.Do("tap Roulette1/2");
		Assert.Equal("55", p.Text("RouletteBetText"));
		p.Do("tap Roulettex2");
		Assert.Equal("110", p.Text("RouletteBetText"));
		// 110 + 1000 is more than the 1,000 balance, so the bet is clamped to 1,000, and doubling
		// stays there.
		p.Do("tap Roulette1000");
		Assert.Equal("1,000", p.Text("RouletteBetText"));
		p.Do("tap Roulettex2");
		Assert.Equal("1,000", p.Text("RouletteBetText"));
		// A refused raise flashes the balance to green 0, and it is back at 255 after 0.6 seconds.
		Assert.Equal(0, Green(p, "RouletteBalanceNumber"));
		p.Do("wait 0.6");
		Assert.Equal(255, Green(p, "RouletteBalanceNumber"));
		// Clear empties the bet and returns the red stake to the balance.
		p.Do("tap RouletteRedButton", "tap RouletteClear");
		Assert.Equal("0", p.Text("RouletteBetText"));
		Assert.Equal("0", p.Text("RouletteRedBet"));
		Assert.Equal("1,000", p.Text("RouletteBalanceNumber"));
		p.Do("tap RouletteMax");
		Assert.Equal("1,000", p.Text("RouletteBetText"));
	}

	[Fact]
	public void TypedChipIsTakenClampedAndBadTextPutBack()
	{
		// Typed 250 is taken; "abc" is refused and the keyboard text is set back to 250; 5000 is
		// clamped to 1,000.
		var p = Open().Do("tap RouletteBet", "type 250");
		Assert.Equal("250", p.Text("RouletteBetText"));
		p.Do("type abc");
		Assert.Equal("250", p.Text("RouletteBetText"));
		Assert.Equal("250", EngineHost.Keyboard.text);
		p.Do("type 5000");
		Assert.Equal("1,000", p.Text("RouletteBetText"));
		// After done, typing 40 no longer reaches the bet.
		p.Do("type 300", "done", "type 40");
		Assert.Equal("300", p.Text("RouletteBetText"));
	}

	[Fact]
	public void GreyCoversKeepASpinFromStartingUnstakedTwiceOrBeingLeft()
	{
		// A spin with no stake counts nothing.
		var p = Open().Do("tap RouletteSpinButton", "wait 10");
		Assert.Equal(0, p.Save.s_totalRoulette);
		// The second spin tap and the back tap during the spin are ignored, so 100 on red leaves
		// 900 or 1100 gems.
		p.Do("tap Roulette100", "tap RouletteRedButton", "tap RouletteSpinButton", "wait 1", "tap RouletteSpinButton", "tap RouletteBackButton", "wait 10");
		Assert.Equal(1, p.Save.s_totalRoulette);
		Assert.Contains(p.Save.p_currentGem, new[] { 900, 1100 });
		Assert.True(p.Active("RouletteMain"));
	}

	[Fact]
	public void ColourStakeGoesAllInThenIsRefused()
	{
		var p = Open().Do("tap Roulette100", "tap RouletteRedButton");
		Assert.Equal("100", p.Text("RouletteRedBet"));
		Assert.Equal("900", p.Text("RouletteBalanceNumber"));
		Assert.False(p.Active("RouletteSpinGray"));
		// The 1,000 chip on black takes only the 900 left, and green with no balance stakes
		// nothing and flashes.
		p.Do("tap Roulette1000", "tap RouletteBlackButton");
		Assert.Equal("900", p.Text("RouletteBlackBet"));
		Assert.Equal("0", p.Text("RouletteBalanceNumber"));
		p.Do("tap RouletteGreenButton");
		Assert.Equal("0", p.Text("RouletteGreenBet"));
		Assert.Equal(0, Green(p, "RouletteBalanceNumber"));
	}

	// Green pays 14x on 0, red 2x on 1-7, black 2x on 8-14; the balance is paid at the spin, the banner,
	// history, XP and counters follow when the wheel stops; the stakes stay for the next spin.
	[Fact]
	public void SpinsPayByTheColourRuleAndKeepNineResults()
	{
		// Seed 3 with 10 on green and 100 on black, so each spin stakes 120.
		var p = Open(3).Do("tap Roulette10", "tap RouletteGreenButton", "tap Roulette100", "tap RouletteBlackButton");
		int gems = 1000, xp = 0, earn = 0, lost = 0;
		var numbers = new System.Collections.Generic.List<int>();
		for (int spin = 1; spin <= 10; spin++) {
			p.Do("tap RouletteSpinButton", "wait 1");
			Assert.True(p.Active("RouletteSpinGray"));
			Assert.True(p.Active("RouletteBackGray"));
			int paidAtSpin = p.Save.p_currentGem;
			p.Do("wait 9");
			int n = int.Parse(p.Text("RouletteLastText[0]"));
			numbers.Insert(0, n);
			// e.g. n = 0 gives -120 + 140 = 20, n = 9 gives -120 + 220 = 100, n = 3 gives -120.
			int net = -120 + (n == 0 ? 140 : 0) + (n >= 8 ? 220 : 0);
			gems += net;
			Assert.Equal(gems, paidAtSpin);
			Assert.Equal(gems, p.Save.p_currentGem);
			// The shown balance already has the 120 for the next spin taken off, as the stakes
			// stay on.
			Assert.Equal((gems - 120).ToString("N0"), p.Text("RouletteBalanceNumber"));
			Assert.Contains(net < 0 ? "You lose!" : "You win!", p.Text("RouletteResultText"));
			Assert.Equal((net < 0 ? "" : "+") + net.ToString("N0"), p.Text("RouletteResultNumber"));
			float red = p.Host.Named["RouletteLastSprite[0]"].GetComponent<SpriteRenderer>().color.r * 255;
			// The history sprite's red channel tells the colour: 39 for green, 184 for red, 71 for
			// black.
			Assert.Equal(n == 0 ? 39 : n < 8 ? 184 : 71, (int)System.Math.Round(red));
			// XP rounds up: a loss gives ceil(loss / 66) and a win ceil(net / 33), e.g. -120 gives
			// 2, 100 gives 4 and 20 gives 1.
			if (net < 0) { lost -= net; xp += (-net + 65) / 66; } else { earn += net; xp += (net + 32) / 33; }
			Assert.Equal(spin, p.Save.s_totalRoulette);
			Assert.False(p.Active("RouletteSpinGray"));
		}
		Assert.Contains(0, numbers);
		// The newest number is first, and nine results are shown.
		for (int i = 0; i < 9; i++) Assert.Equal(numbers[i].ToString(), p.Text("RouletteLastText[" + i + "]"));
		Assert.Equal(earn, p.Save.s_totalRouletteearn);
		Assert.Equal(lost, p.Save.s_totalRoulettelost);
		Assert.Equal(xp, p.Save.p_xp);
		Assert.Equal(gems, new Play(1, p.Folder).Save.p_currentGem);
	}
}
