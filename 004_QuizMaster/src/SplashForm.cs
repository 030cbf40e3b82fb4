/*
 * A dialog for the locked program that shows the trial text and the owner name from
 * Global.GetOwnerName. The button passes that name and the typed code to Global.UnlockApp. A right
 * code closes the form, and a wrong or empty one warns and leaves it open.
 */
#region
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace QuizMaster
{
    /// <summary>
    /// Shown while the program is locked: trial mode, the owner name and the unlock code, which
    /// Global.UnlockApp checks. Closing it goes on in trial mode.
    /// </summary>
	public class SplashForm : BaseForm
	{
        private System.Windows.Forms.Label lblTrial;
        private System.Windows.Forms.Label lblOwner;
        private System.Windows.Forms.TextBox txtUnlockCode;
        private System.Windows.Forms.Button btnUnlock;

		public SplashForm()
		{
            InitializeComponent();
		}

        private void InitializeComponent()
        {
            this.lblTrial = new System.Windows.Forms.Label();
            this.lblOwner = new System.Windows.Forms.Label();
            this.txtUnlockCode = new System.Windows.Forms.TextBox();
            this.btnUnlock = new System.Windows.Forms.Button();
            // 
            // lblTrial
            // 
            this.lblTrial.Location = new System.Drawing.Point(4, 8);
            this.lblTrial.Size = new System.Drawing.Size(232, 64);
            this.lblTrial.Text = "Quiz Master is in trial mode: only the default quizzes can be played. Enter your unlock code to play them all.";
            // 
            // lblOwner
            // 
            this.lblOwner.Location = new System.Drawing.Point(4, 76);
            this.lblOwner.Size = new System.Drawing.Size(232, 20);
            this.lblOwner.Text = "Owner: " + Global.GetOwnerName();
            // 
            // txtUnlockCode
            // 
            this.txtUnlockCode.Location = new System.Drawing.Point(4, 100);
            this.txtUnlockCode.Size = new System.Drawing.Size(140, 20);
            // 
            // btnUnlock
            // 
            this.btnUnlock.Location = new System.Drawing.Point(152, 98);
            this.btnUnlock.Size = new System.Drawing.Size(84, 24);
            this.btnUnlock.Text = "Unlock";
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // SplashForm
            // 
            this.ClientSize = new System.Drawing.Size(240, 136);
            this.Controls.Add(this.btnUnlock);
            this.Controls.Add(this.txtUnlockCode);
            this.Controls.Add(this.lblOwner);
            this.Controls.Add(this.lblTrial);
            this.Text = "Quiz Master";
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            if (Global.UnlockApp(Global.GetOwnerName(), txtUnlockCode.Text))
            {
                this.Close();
            }
            else
            {
                // The form stays open after the warning, so the user can type another code or
                // close the dialog.
                MessageBox.Show("Invalid unlock code", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
	}
}
