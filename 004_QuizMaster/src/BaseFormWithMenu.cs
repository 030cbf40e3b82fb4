#region
using System;
using System.Windows.Forms;
#endregion

namespace QuizMaster
{
    /// <summary>
    /// A form with the program's main menu; its "New Game" item calls mnuNewGame_Click.
    /// </summary>
	public class BaseFormWithMenu : Form
	{
        private MainMenu mainMenu;
        private MenuItem mnuNewGame;

		public BaseFormWithMenu()
		{
            this.mnuNewGame = new MenuItem();
            this.mnuNewGame.Text = "New Game";
            this.mnuNewGame.Click += new System.EventHandler(this.mnuNewGame_Click);
            this.mainMenu = new MainMenu();
            this.mainMenu.MenuItems.Add(this.mnuNewGame);
            this.Menu = this.mainMenu;
		}

        protected virtual void mnuNewGame_Click(object sender, System.EventArgs e)
        {
        }
	}
}
