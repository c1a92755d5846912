using System;

namespace DD_Attack_Roller
{
	/// <summary>
	/// Values kept for the life of the program, shared by every QuickRoll form it opens.
	/// </summary>
	public class Global
	{
		/// <summary>
		/// The text of the twelve QuickRoll slots. Slot i is stored at index i-1.
		/// </summary>
		public static string[] DiceBonuses = new string[12];

		/// <summary>
		/// The text of the QuickRoll results log.
		/// </summary>
		public static string Results2 = "";
	}
}
