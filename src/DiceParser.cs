using System;
using System.Collections;
using System.Globalization;

namespace DD_Attack_Roller
{
	/// <summary>
	/// Reads dice text such as "2d6+1d4-1": dice terms NdS (N may be left out and means 1) and
	/// whole numbers, joined by "+" or "-". A "-" stands only before a whole number.
	/// </summary>
	public class DiceParser
	{
		/// <summary>
		/// Adds one Die to dice for each die that the text names and the whole numbers, with their
		/// signs, to totalBonus. Returns false, and shows nothing, when the text does not parse.
		/// </summary>
		public static bool ParseDiceAndBonus(string text, ref ArrayList dice, ref int totalBonus)
		{
			string rest = text.Replace(" ", "");
			char sign = '+';
			bool hasDice = false;

			while(true)
			{
				int end = rest.IndexOfAny(new char[] {'+', '-'});
				string term = (end < 0) ? rest : rest.Substring(0, end);
				int d = term.IndexOfAny(new char[] {'d', 'D'});

				if(d < 0)
				{
					int number;
					if(!ParseNumber(term, out number))
						return false;
					totalBonus += (sign == '-') ? -number : number;
				}
				else
				{
					int count = 1;
					int sides;
					if(sign == '-' || (d > 0 && !ParseNumber(term.Substring(0, d), out count))
						|| !ParseNumber(term.Substring(d + 1), out sides) || count < 1 || sides < 1)
						return false;
					for(int i = 0; i < count; i++)
						dice.Add(new Die(sides));
					hasDice = true;
				}

				if(end < 0)
					return hasDice;
				sign = rest[end];
				rest = rest.Substring(end + 1);
			}
		}

		/// <summary>
		/// Reads digits alone, with no sign, into an int.
		/// </summary>
		private static bool ParseNumber(string digits, out int number)
		{
			return int.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out number);
		}
	}
}
