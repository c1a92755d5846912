using System;
using System.IO;
using System.Windows.Forms;

namespace DD_Attack_Roller
{
	/// <summary>
	/// The main window. Its menu opens the QuickRoll form.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Quick Roll";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// Form1
			// 
			this.Menu = this.mainMenu1;
			this.Text = "DD Attack Roller";
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			new QuickRollForm().ShowDialog();
		}

		/// <summary>
		/// Plays one of the dice sounds, picked at random, from the folder that the exe runs from.
		/// </summary>
		public static void selectAndPlay()
		{
			string folder = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
			// A die with as many sides as there are sounds picks one.
			new Sound(Path.Combine(folder, "dice" + new Die(2).Roll() + ".wav")).Play();
		}

		/// <summary>
		/// Puts the caret at the end of the box's text, scrolls it into view and gives the focus
		/// back to the control passed.
		/// </summary>
		public static void ScrollToBottom(TextBox box, Control focus)
		{
			box.SelectionStart = box.Text.Length;
			box.ScrollToCaret();
			focus.Focus();
		}
	}
}
