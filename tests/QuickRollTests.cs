using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

// Windows Forms runs one form at a time here.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DD_Attack_Roller.Tests
{
	/// <summary>
	/// The jobs of the program, run through its forms as a user runs them.
	/// </summary>
	public class QuickRollTests
	{
		// The forms' controls are private: they are reached by their names.
		private static T Get<T>(Form form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private static QuickRollForm Open()
		{
			QuickRollForm form = new QuickRollForm();
			form.Show();
			return form;
		}

		// Types the text into the slot, presses the Roll button beside it and returns what the
		// roll added to the log.
		private static string Roll(QuickRollForm form, int slot, string text)
		{
			TextBox log = Get<TextBox>(form, "ResultsBox2");
			string before = log.Text;
			Get<TextBox>(form, "DiceBonusBox" + slot).Text = text;
			Get<Button>(form, "Roll" + slot).PerformClick();
			return log.Text.Substring(before.Length);
		}

		// Opens QuickRoll from the main window's menu, as a user does, runs the action on the open
		// dialog and closes it.
		private static void FromMenu(Form1 main, Action<QuickRollForm> whileOpen)
		{
			EventHandler onIdle = null;
			onIdle = delegate
			{
				foreach(Form form in Application.OpenForms)
					if(form is QuickRollForm)
					{
						Application.Idle -= onIdle;
						try
						{
							whileOpen((QuickRollForm)form);
						}
						finally
						{
							form.Close();
						}
						return;
					}
			};
			Application.Idle += onIdle;
			try
			{
				Assert.Equal("Quick Roll", main.Menu.MenuItems[0].Text);
				main.Menu.MenuItems[0].PerformClick();
			}
			finally
			{
				Application.Idle -= onIdle;
			}
		}

		[Fact]
		public void QuickRollMenuItemOpensTheQuickRollForm()
		{
			using(Form1 main = new Form1())
			{
				main.Show();
				QuickRollForm opened = null;
				FromMenu(main, delegate(QuickRollForm form) { opened = form; });
				Assert.NotNull(opened);
			}
		}

		[Fact]
		public void RollLogsTotalAndRollsAndScrollsToTheNewestLine()
		{
			QuickRollForm form = Open();
			try
			{
				// Each button rolls its own slot: a d1 always rolls 1.
				for(int slot = 1; slot <= 12; slot++)
					Assert.Equal((slot + 1) + " (1+" + slot + ")\r\n", Roll(form, slot, "1d1+" + slot));

				Match left = Regex.Match(Roll(form, 3, "2d6+3"), @"^(\d+) \(([1-6])\+([1-6])\+3\)\r\n$");
				Assert.True(left.Success);
				Assert.Equal(int.Parse(left.Groups[2].Value) + int.Parse(left.Groups[3].Value) + 3, int.Parse(left.Groups[1].Value));

				Match right = Regex.Match(Roll(form, 8, "1d4"), @"^([1-4]) \(([1-4])\)\r\n$");
				Assert.True(right.Success);
				Assert.Equal(right.Groups[1].Value, right.Groups[2].Value);

				Assert.EndsWith("+-1)\r\n", Roll(form, 5, "1d20-1"));

				TextBox log = Get<TextBox>(form, "ResultsBox2");
				Assert.Equal(log.Text.Length, log.SelectionStart);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void EmptyOrUnreadableSlotAddsNothing()
		{
			QuickRollForm form = Open();
			try
			{
				Assert.Equal("", Roll(form, 1, ""));
				Assert.Equal("", Roll(form, 7, "abc"));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ClearEmptiesTheLogAndKeepsTheSlots()
		{
			QuickRollForm form = Open();
			try
			{
				Roll(form, 4, "1d6");
				Get<Button>(form, "button1").PerformClick();
				Assert.Equal("", Get<TextBox>(form, "ResultsBox2").Text);
				Assert.Equal("1d6", Get<TextBox>(form, "DiceBonusBox4").Text);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ReopenedFormHoldsTheSlotsAndLogOfTheClosedOne()
		{
			using(Form1 main = new Form1())
			{
				main.Show();
				FromMenu(main, delegate(QuickRollForm form)
				{
					Get<TextBox>(form, "DiceBonusBox2").Text = "1d8+2";
					Get<TextBox>(form, "DiceBonusBox11").Text = "3d6";
					Get<TextBox>(form, "ResultsBox2").Text = "7 (5+2)\r\n";
				});
				FromMenu(main, delegate(QuickRollForm form)
				{
					Assert.Equal("1d8+2", Get<TextBox>(form, "DiceBonusBox2").Text);
					Assert.Equal("3d6", Get<TextBox>(form, "DiceBonusBox11").Text);
					Assert.Equal("7 (5+2)\r\n", Get<TextBox>(form, "ResultsBox2").Text);
				});
			}
		}

		[Fact]
		public void SoundPlaysAWaveByPathOrStreamAndStops()
		{
			string wave = Path.Combine(Path.GetDirectoryName(typeof(Sound).Assembly.Location), "dice1.wav");
			new Sound(wave).Play();
			using(Stream stream = File.OpenRead(wave))
			{
				Sound sound = new Sound(stream);
				sound.Play();
				sound.Stop();
			}
		}
	}
}
