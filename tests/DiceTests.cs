/*
 * Tests DiceParser and Die. Accepted texts must give dice with the expected sides, read by
 * reflection, and the expected bonus. Rejected texts must return false. Rolls must stay in range,
 * and two new dice must not repeat each other.
 */
using System;
using System.Collections;
using System.Reflection;
using Xunit;

namespace DD_Attack_Roller.Tests
{
	/// <summary>
	/// The rules of dice text and of the dice.
	/// </summary>
	public class DiceTests
	{
		// The sides that the parser gave a die.
		private static int Sides(Die die)
		{
			// Breaks if Die's private field "sides" is renamed.
			return (int)typeof(Die).GetField("sides", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(die);
		}

		[Theory]
		[InlineData("1d20+5", "20", 5)]
		[InlineData("2d6+1d4-1", "6,6,4", -1)]
		[InlineData("d8", "8", 0)]
		[InlineData(" 3D6 + 2 ", "6,6,6", 2)]
		public void ParsesDiceAndBonus(string text, string sides, int bonus)
		{
			ArrayList dice = new ArrayList();
			int totalBonus = 0;
			Assert.True(DiceParser.ParseDiceAndBonus(text, ref dice, ref totalBonus));
			string found = "";
			foreach(Die die in dice)
				found += (found == "" ? "" : ",") + Sides(die);
			Assert.Equal(sides, found);
			Assert.Equal(bonus, totalBonus);
		}

		/// <summary>
		/// "5" has no dice term, "2d6+" ends in an empty term and "99999999999" overflows int.
		/// </summary>
		[Theory]
		[InlineData("abc")]
		[InlineData("2d")]
		[InlineData("d")]
		[InlineData("2d6+")]
		[InlineData("5")]
		[InlineData("0d6")]
		[InlineData("2d0")]
		[InlineData("1d20-1d4")]
		[InlineData("1d6+99999999999")]
		public void DoesNotParse(string text)
		{
			ArrayList dice = new ArrayList();
			int totalBonus = 0;
			Assert.False(DiceParser.ParseDiceAndBonus(text, ref dice, ref totalBonus));
		}

		[Fact]
		public void RollsStayWithinTheSidesAndReachBothEnds()
		{
			Die die = new Die(3);
			// Sized 4 so that each roll from 1 to 3 is its own index.
			bool[] seen = new bool[4];
			for(int i = 0; i < 300; i++)
			{
				int roll = die.Roll();
				Assert.InRange(roll, 1, 3);
				seen[roll] = true;
			}
			// The chance of missing face 1 in 300 rolls is (2/3)^300, so a failure here is
			// practically never chance.
			Assert.True(seen[1] && seen[3]);
		}

		[Fact]
		public void DiceMadeTogetherDoNotRollInLockstep()
		{
			Die first = new Die(1000);
			Die second = new Die(1000);
			string firstRolls = "", secondRolls = "";
			for(int i = 0; i < 10; i++)
			{
				firstRolls += first.Roll() + ",";
				secondRolls += second.Roll() + ",";
			}
			// Both dice share one static Random, so their rolls take turns from one sequence.
			Assert.NotEqual(firstRolls, secondRolls);
		}
	}
}
