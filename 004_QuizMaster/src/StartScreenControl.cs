/*
 * A white panel with a title and a New Game button that lies over the game screen. A click on the
 * button raises StartGame with this control as sender and the click's EventArgs, and it does
 * nothing when no handler is attached. MainForm's test reaches the button through its field name
 * btnStartGame, so renaming that field breaks the test.
 */
#region
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace QuizMaster
{
    /// <summary>
    /// The start screen laid over the game screen; its button raises StartGame.
    /// </summary>
	public class StartScreenControl : UserControl
	{
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnStartGame;

        public event EventHandler StartGame;

		public StartScreenControl()
		{
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnStartGame = new System.Windows.Forms.Button();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(4, 60);
            this.lblTitle.Size = new System.Drawing.Size(232, 40);
            this.lblTitle.Text = "Quiz Master";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStartGame
            // 
            this.btnStartGame.Location = new System.Drawing.Point(70, 120);
            this.btnStartGame.Size = new System.Drawing.Size(100, 28);
            this.btnStartGame.Text = "New Game";
            this.btnStartGame.Click += new System.EventHandler(this.btnStartGame_Click);
            // 
            // StartScreenControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnStartGame);
            this.Controls.Add(this.lblTitle);
		}

        private void btnStartGame_Click(object sender, EventArgs e)
        {
            // Raising an event that has no subscriber would throw a NullReferenceException, so the
            // check comes first.
            if (StartGame != null)
            {
                StartGame(this, e);
            }
        }
	}
}
