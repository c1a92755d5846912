using System;

namespace DD_Attack_Roller
{
	/// <summary>
	/// One die with a given number of sides.
	/// </summary>
	public class Die
	{
		// One generator for all dice: a Random made per die is seeded from the clock, so dice
		// made together would roll the same numbers.
		private static Random random = new Random();

		private int sides;

		public Die(int sides)
		{
			this.sides = sides;
		}

		/// <summary>
		/// Returns a whole number from 1 to the number of sides, each equally likely.
		/// </summary>
		public int Roll()
		{
			return random.Next(this.sides) + 1;
		}
	}
}
