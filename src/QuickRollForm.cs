/*
 * A Windows Forms dialog with twelve dice text boxes, each paired with a Roll button, plus one
 * shared results box. A Roll button passes its slot number to ProcessDiceBonus. That method finds
 * the box through selectDiceBonusBox, lets DiceParser turn the text into dice and a bonus, and has
 * ProcessResults roll them and append one line to the results box. The box texts and results
 * survive between showings in Global: LoadValues copies them in when the form is built, and
 * StoreValues copies them back when it closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DD_Attack_Roller
{
	/// <summary>
	/// Quick roll form with twelve dice and bonus slots.
	/// </summary>
	public class QuickRollForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The box numbers are slot numbers; slots 1 to 6 sit in the left column and 7 to 12 in the
		/// right.
		/// </summary>
		private System.Windows.Forms.TextBox DiceBonusBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox DiceBonusBox7;
		private System.Windows.Forms.TextBox DiceBonusBox2;
		private System.Windows.Forms.TextBox DiceBonusBox3;
		private System.Windows.Forms.TextBox DiceBonusBox4;
		private System.Windows.Forms.TextBox DiceBonusBox5;
		private System.Windows.Forms.TextBox DiceBonusBox6;
		private System.Windows.Forms.TextBox DiceBonusBox8;
		private System.Windows.Forms.TextBox DiceBonusBox9;
		private System.Windows.Forms.TextBox DiceBonusBox10;
		private System.Windows.Forms.TextBox DiceBonusBox11;
		private System.Windows.Forms.TextBox DiceBonusBox12;
		private System.Windows.Forms.Button Roll1;
		private System.Windows.Forms.Button Roll7;
		private System.Windows.Forms.Button Roll2;
		private System.Windows.Forms.Button Roll3;
		private System.Windows.Forms.Button Roll4;
		private System.Windows.Forms.Button Roll5;
		private System.Windows.Forms.Button Roll6;
		private System.Windows.Forms.Button Roll8;
		private System.Windows.Forms.Button Roll9;
		private System.Windows.Forms.Button Roll10;
		private System.Windows.Forms.Button Roll11;
		private System.Windows.Forms.Button Roll12;
		private System.Windows.Forms.TextBox ResultsBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.MainMenu mainMenu1;
	
		public QuickRollForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must follow InitializeComponent, because it writes into the text boxes that
			// method creates.
			LoadValues();
			// Saving on Closed lets the next QuickRollForm get back the typed dice and results
			// through LoadValues.
			this.Closed += new EventHandler(QuickRollForm_Closed);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.DiceBonusBox1 = new System.Windows.Forms.TextBox();
			this.Roll1 = new System.Windows.Forms.Button();
			this.Roll7 = new System.Windows.Forms.Button();
			this.DiceBonusBox7 = new System.Windows.Forms.TextBox();
			this.Roll2 = new System.Windows.Forms.Button();
			this.DiceBonusBox2 = new System.Windows.Forms.TextBox();
			this.Roll3 = new System.Windows.Forms.Button();
			this.DiceBonusBox3 = new System.Windows.Forms.TextBox();
			this.Roll4 = new System.Windows.Forms.Button();
			this.DiceBonusBox4 = new System.Windows.Forms.TextBox();
			this.Roll5 = new System.Windows.Forms.Button();
			this.DiceBonusBox5 = new System.Windows.Forms.TextBox();
			this.Roll6 = new System.Windows.Forms.Button();
			this.DiceBonusBox6 = new System.Windows.Forms.TextBox();
			this.Roll8 = new System.Windows.Forms.Button();
			this.DiceBonusBox8 = new System.Windows.Forms.TextBox();
			this.Roll9 = new System.Windows.Forms.Button();
			this.DiceBonusBox9 = new System.Windows.Forms.TextBox();
			this.Roll10 = new System.Windows.Forms.Button();
			this.DiceBonusBox10 = new System.Windows.Forms.TextBox();
			this.Roll11 = new System.Windows.Forms.Button();
			this.DiceBonusBox11 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ResultsBox2 = new System.Windows.Forms.TextBox();
			this.Roll12 = new System.Windows.Forms.Button();
			this.DiceBonusBox12 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			// 
			// DiceBonusBox1
			// 
			this.DiceBonusBox1.Location = new System.Drawing.Point(8, 8);
			this.DiceBonusBox1.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox1.Text = "";
			// 
			// Roll1
			// 
			this.Roll1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll1.Location = new System.Drawing.Point(72, 8);
			this.Roll1.Size = new System.Drawing.Size(40, 22);
			this.Roll1.Text = "Roll";
			this.Roll1.Click += new System.EventHandler(this.Roll1_Click);
			// 
			// Roll7
			// 
			this.Roll7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll7.Location = new System.Drawing.Point(192, 8);
			this.Roll7.Size = new System.Drawing.Size(40, 22);
			this.Roll7.Text = "Roll";
			this.Roll7.Click += new System.EventHandler(this.Roll7_Click);
			// 
			// DiceBonusBox7
			// 
			this.DiceBonusBox7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox7.Location = new System.Drawing.Point(128, 8);
			this.DiceBonusBox7.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox7.Text = "";
			// 
			// Roll2
			// 
			this.Roll2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll2.Location = new System.Drawing.Point(72, 32);
			this.Roll2.Size = new System.Drawing.Size(40, 22);
			this.Roll2.Text = "Roll";
			this.Roll2.Click += new System.EventHandler(this.Roll2_Click);
			// 
			// DiceBonusBox2
			// 
			this.DiceBonusBox2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox2.Location = new System.Drawing.Point(8, 32);
			this.DiceBonusBox2.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox2.Text = "";
			// 
			// Roll3
			// 
			this.Roll3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll3.Location = new System.Drawing.Point(72, 56);
			this.Roll3.Size = new System.Drawing.Size(40, 22);
			this.Roll3.Text = "Roll";
			this.Roll3.Click += new System.EventHandler(this.Roll3_Click);
			// 
			// DiceBonusBox3
			// 
			this.DiceBonusBox3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox3.Location = new System.Drawing.Point(8, 56);
			this.DiceBonusBox3.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox3.Text = "";
			// 
			// Roll4
			// 
			this.Roll4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll4.Location = new System.Drawing.Point(72, 80);
			this.Roll4.Size = new System.Drawing.Size(40, 22);
			this.Roll4.Text = "Roll";
			this.Roll4.Click += new System.EventHandler(this.Roll4_Click);
			// 
			// DiceBonusBox4
			// 
			this.DiceBonusBox4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox4.Location = new System.Drawing.Point(8, 80);
			this.DiceBonusBox4.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox4.Text = "";
			// 
			// Roll5
			// 
			this.Roll5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll5.Location = new System.Drawing.Point(72, 104);
			this.Roll5.Size = new System.Drawing.Size(40, 22);
			this.Roll5.Text = "Roll";
			this.Roll5.Click += new System.EventHandler(this.Roll5_Click);
			// 
			// DiceBonusBox5
			// 
			this.DiceBonusBox5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox5.Location = new System.Drawing.Point(8, 104);
			this.DiceBonusBox5.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox5.Text = "";
			// 
			// Roll6
			// 
			this.Roll6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll6.Location = new System.Drawing.Point(72, 128);
			this.Roll6.Size = new System.Drawing.Size(40, 22);
			this.Roll6.Text = "Roll";
			this.Roll6.Click += new System.EventHandler(this.Roll6_Click);
			// 
			// DiceBonusBox6
			// 
			this.DiceBonusBox6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox6.Location = new System.Drawing.Point(8, 128);
			this.DiceBonusBox6.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox6.Text = "";
			// 
			// Roll8
			// 
			this.Roll8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll8.Location = new System.Drawing.Point(192, 32);
			this.Roll8.Size = new System.Drawing.Size(40, 22);
			this.Roll8.Text = "Roll";
			this.Roll8.Click += new System.EventHandler(this.Roll8_Click);
			// 
			// DiceBonusBox8
			// 
			this.DiceBonusBox8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox8.Location = new System.Drawing.Point(128, 32);
			this.DiceBonusBox8.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox8.Text = "";
			// 
			// Roll9
			// 
			this.Roll9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll9.Location = new System.Drawing.Point(192, 56);
			this.Roll9.Size = new System.Drawing.Size(40, 22);
			this.Roll9.Text = "Roll";
			this.Roll9.Click += new System.EventHandler(this.Roll9_Click);
			// 
			// DiceBonusBox9
			// 
			this.DiceBonusBox9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox9.Location = new System.Drawing.Point(128, 56);
			this.DiceBonusBox9.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox9.Text = "";
			// 
			// Roll10
			// 
			this.Roll10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll10.Location = new System.Drawing.Point(192, 80);
			this.Roll10.Size = new System.Drawing.Size(40, 22);
			this.Roll10.Text = "Roll";
			this.Roll10.Click += new System.EventHandler(this.Roll10_Click);
			// 
			// DiceBonusBox10
			// 
			this.DiceBonusBox10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox10.Location = new System.Drawing.Point(128, 80);
			this.DiceBonusBox10.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox10.Text = "";
			// 
			// Roll11
			// 
			this.Roll11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll11.Location = new System.Drawing.Point(192, 104);
			this.Roll11.Size = new System.Drawing.Size(40, 22);
			this.Roll11.Text = "Roll";
			this.Roll11.Click += new System.EventHandler(this.Roll11_Click);
			// 
			// DiceBonusBox11
			// 
			this.DiceBonusBox11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox11.Location = new System.Drawing.Point(128, 104);
			this.DiceBonusBox11.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox11.Text = "";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 156);
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.Text = "Results";
			// 
			// ResultsBox2
			// 
			this.ResultsBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.ResultsBox2.Location = new System.Drawing.Point(8, 172);
			this.ResultsBox2.Multiline = true;
			this.ResultsBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ResultsBox2.Size = new System.Drawing.Size(224, 92);
			this.ResultsBox2.Text = "";
			// 
			// Roll12
			// 
			this.Roll12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Roll12.Location = new System.Drawing.Point(192, 128);
			this.Roll12.Size = new System.Drawing.Size(40, 22);
			this.Roll12.Text = "Roll";
			this.Roll12.Click += new System.EventHandler(this.Roll12_Click);
			// 
			// DiceBonusBox12
			// 
			this.DiceBonusBox12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.DiceBonusBox12.Location = new System.Drawing.Point(128, 128);
			this.DiceBonusBox12.Size = new System.Drawing.Size(65, 22);
			this.DiceBonusBox12.Text = "";
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.button1.Location = new System.Drawing.Point(184, 153);
			this.button1.Size = new System.Drawing.Size(48, 20);
			this.button1.Text = "Clear";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// QuickRollForm
			// 
			this.Controls.Add(this.button1);
			this.Controls.Add(this.Roll12);
			this.Controls.Add(this.DiceBonusBox12);
			this.Controls.Add(this.ResultsBox2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Roll11);
			this.Controls.Add(this.DiceBonusBox11);
			this.Controls.Add(this.Roll10);
			this.Controls.Add(this.DiceBonusBox10);
			this.Controls.Add(this.Roll9);
			this.Controls.Add(this.DiceBonusBox9);
			this.Controls.Add(this.Roll8);
			this.Controls.Add(this.DiceBonusBox8);
			this.Controls.Add(this.Roll6);
			this.Controls.Add(this.DiceBonusBox6);
			this.Controls.Add(this.Roll5);
			this.Controls.Add(this.DiceBonusBox5);
			this.Controls.Add(this.Roll4);
			this.Controls.Add(this.DiceBonusBox4);
			this.Controls.Add(this.Roll3);
			this.Controls.Add(this.DiceBonusBox3);
			this.Controls.Add(this.Roll2);
			this.Controls.Add(this.DiceBonusBox2);
			this.Controls.Add(this.Roll7);
			this.Controls.Add(this.DiceBonusBox7);
			this.Controls.Add(this.Roll1);
			this.Controls.Add(this.DiceBonusBox1);
			this.Menu = this.mainMenu1;
			this.Text = "QuickRoll";
		}
		#endregion

		private void LoadValues()
		{
			// A failure here, such as Global.DiceBonuses being too short, is shown in a message
			// box and leaves the remaining boxes and the results box unfilled.
			try
			{
				for(int i = 1; i <= 12; i++)
				{
					// Slot i maps to element i-1, so slot 1 uses element 0 and slot 12 uses
					// element 11.
					this.selectDiceBonusBox(i).Text = Global.DiceBonuses[i-1];
				}
				this.ResultsBox2.Text = Global.Results2;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
			
		}

		private void StoreValues()
		{
			// As in LoadValues, an exception is shown, and the values after the failing slot are
			// not stored.
			try
			{
				for(int i = 1; i <= 12; i++)
				{
					Global.DiceBonuses[i-1] = this.selectDiceBonusBox(i).Text;
				}
				Global.Results2 = this.ResultsBox2.Text;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		private void QuickRollForm_Closed(object sender, EventArgs e)
		{
			StoreValues();
		}

		private void ProcessDiceBonus(int iDiceBonus)
		{
			//select the dice bonus textbox that we are rolling for
			TextBox selTextBox = selectDiceBonusBox(iDiceBonus);

			//if the user actually typed something in
			if(selTextBox.Text != "")
			{
				
				ArrayList dice = new ArrayList();
				int totalBonus = 0;

				//parse the string and store the results
				if(DiceParser.ParseDiceAndBonus(selTextBox.Text, ref dice, ref totalBonus))
				{
					Form1.selectAndPlay();

					ProcessResults(dice, totalBonus);
					Form1.ScrollToBottom(this.ResultsBox2, this.Roll1);
				}
			}

		}

		private void ProcessResults(ArrayList Dice, int Bonus)
		{
			// Example: two dice that roll 3 and 5 with a bonus of 2 give "3+5+", then "3+5+2", a
			// total of 10 and the line "10 (3+5+2)".
			string diceResults = "";
			int totalResults = 0;

			int results;
			

			// Each element is cast to Die and rolled exactly once.
			foreach(Die die in Dice)
			{
				results = die.Roll();
				totalResults += results;
				diceResults += results + "+";
			}

			// With a bonus of 0, the trailing plus is cut instead, so the same rolls give "8
			// (3+5)".
			if(Bonus != 0)
			{
				totalResults += Bonus;
				diceResults += Bonus.ToString();
			}
			else
				diceResults = diceResults.Substring(0,diceResults.Length-1);

			//write the results to the box
			this.ResultsBox2.Text += totalResults + " (" + diceResults + ")" + '\r' + '\n';
			
		}

		/// <summary>
		/// Slots 1 to 12 map to their boxes. Any other number shows a message and returns a new
		/// TextBox that is not on the form.
		/// </summary>
		private TextBox selectDiceBonusBox(int iDiceBonus)
		{
			switch(iDiceBonus)
			{
				case 1:
					return this.DiceBonusBox1;
				case 2:
					return this.DiceBonusBox2;
				case 3:
					return this.DiceBonusBox3;
				case 4:
					return this.DiceBonusBox4;
				case 5:
					return this.DiceBonusBox5;
				case 6:
					return this.DiceBonusBox6;
				case 7:
					return this.DiceBonusBox7;
				case 8:
					return this.DiceBonusBox8;
				case 9:
					return this.DiceBonusBox9;
				case 10:
					return this.DiceBonusBox10;
				case 11:
					return this.DiceBonusBox11;
				case 12:
					return this.DiceBonusBox12;
				default:
					MessageBox.Show("Error: Improper textbox selection. Please contact developer.");
					return new TextBox();
			}
		}

		/// <summary>
		/// Each RollN handler passes only its own slot number; all rolling logic is shared in
		/// ProcessDiceBonus.
		/// </summary>
		private void Roll1_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(1);
		}

		private void Roll2_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(2);
		}

		private void Roll3_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(3);
		}

		private void Roll4_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(4);
		}

		private void Roll5_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(5);
		}

		private void Roll6_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(6);
		}

		private void Roll7_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(7);
		}

		private void Roll8_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(8);
		}

		private void Roll9_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(9);
		}

		private void Roll10_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(10);
		}

		private void Roll11_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(11);
		}

		private void Roll12_Click(object sender, System.EventArgs e)
		{
			this.ProcessDiceBonus(12);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Only the visible text is cleared. Global.Results2 keeps its old value until the form
			// closes and StoreValues overwrites it.
			this.ResultsBox2.Text = "";
		}

	}
}
