/*
 * Shows up to ten high scores in a four-column list view and highlights the most recently added
 * entry. The caller sets LastAddedHighscoreID and then calls LoadHighscores. That method reads a
 * fresh Highscores object, adds one row per entry, and selects the row whose ID matches, or the
 * first row if none does. If the data is reported invalid, it shows a single message row instead
 * and has Highscores rename the existing file and create a new one.
 */
#region
using System;
using System.Drawing;
using System.Windows.Forms;
using TorvoRia.Trivia.QuizEngine;
#endregion

namespace QuizMaster
{
	public class HighscoresForm : BaseForm
	{
        #region Private variables
        /// <summary>
        /// -1 means nothing was just added; when no entry's ID matches, LoadHighscores selects the
        /// first row.
        /// </summary>
        int lastAddedHighscoreID = -1;
        #endregion

        #region Control declarations
		private System.Windows.Forms.ListView listHighscores;
		private System.Windows.Forms.Label lblBlurb;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblHeading;
        #endregion

		#region Constructors/Dispose
		public HighscoresForm()
		{
			// This must run before SetupGUI, which adds columns to the list view created here.
			this.InitializeComponent();
            SetupGUI();
		}

		protected override void Dispose( bool disposing )
		{
            base.Dispose (disposing);
		}
        #endregion

        public int LastAddedHighscoreID
        {
            get
            {
                return lastAddedHighscoreID;
            }
            set
            {
                lastAddedHighscoreID= value;
            }
        }
        
        #region UI
        private void SetupGUI()
        {
            // top colum must be blank due to the control bugs
            this.listHighscores.Columns.Add("",24,HorizontalAlignment.Center);
            // The column widths 24+107+50+48 come to 229, which fits inside the list's width of
            // 232.
            this.listHighscores.Columns.Add("Player",107,HorizontalAlignment.Left);
            this.listHighscores.Columns.Add("Score",50,HorizontalAlignment.Center);
            this.listHighscores.Columns.Add("Date",48,HorizontalAlignment.Center);
            // Set after InitializeComponent, so this replaces any font given to the list there.
            this.listHighscores.Font = new Font("Microsoft Sans Serif",10.0F,FontStyle.Regular);
        }
        

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HighscoresForm));
            this.lblHeading = new System.Windows.Forms.Label();
            this.listHighscores = new System.Windows.Forms.ListView();
            this.lblBlurb = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            // lblHeading
            this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblHeading.ForeColor = System.Drawing.Color.Blue;
            this.lblHeading.Location = new System.Drawing.Point(64, 4);
            this.lblHeading.Size = new System.Drawing.Size(112, 32);
            this.lblHeading.Text = "Top Ten Highscores";
            this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // listHighscores
            this.listHighscores.FullRowSelect = true;
            this.listHighscores.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listHighscores.Location = new System.Drawing.Point(4, 44);
            this.listHighscores.Size = new System.Drawing.Size(232, 196);
            this.listHighscores.View = System.Windows.Forms.View.Details;
            // lblBlurb
            this.lblBlurb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblBlurb.ForeColor = System.Drawing.Color.Blue;
            this.lblBlurb.Location = new System.Drawing.Point(4, 248);
            this.lblBlurb.Size = new System.Drawing.Size(232, 36);
            this.lblBlurb.Text = "Did you know you can download more quizzes from www.torvoria.com?";
            this.lblBlurb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // pictureBox1
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(4, 4);
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            // pictureBox2
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(204, 4);
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            // HighscoresForm
            this.ClientSize = new System.Drawing.Size(242, 300);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblBlurb);
            this.Controls.Add(this.listHighscores);
            this.Controls.Add(this.lblHeading);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));}
        #endregion

        #region Data handling
        /// <summary>
        /// Rows are appended to whatever the list already holds, so the row indexes match the entry
        /// indexes only when the list starts empty.
        /// </summary>
        public void LoadHighscores()
        {
            Cursor.Current = Cursors.WaitCursor;

            Highscores highscores = new Highscores();

            // One array is filled for each row and also for the error row.
            String[] items = new String[4];

            int selectedItem = 0;

            if(highscores.ValidHighScores)
            {
                // The loop follows the entry count but stops after ten rows, so 15 entries produce
                // rows "1." through "10.".
                for(int index=0;index<highscores.HighScoreArray.Count;index++)
                {
                    // item 1 (row number)
                    int rowNumber = index + 1 ;
                    items[0] = rowNumber.ToString() + ".";

                    // check to see if it's the last added highscore
                    // if it was, store the index as we'll select this item later
                    if(this.LastAddedHighscoreID == highscores.GetHighscoreByIndex(index).HighscoreID)
                    {
                        // With an empty list at the start, this entry index is also the position
                        // of its list row.
                        selectedItem = index;
                    }

                    // item 2 (name)
                    items[1] = highscores.GetHighscoreByIndex(index).Name;

                    // item 3 (score)
                    items[2] = highscores.GetHighscoreByIndex(index).Score.ToString();

                    // item 4 (date)
                    items[3] = highscores.GetHighscoreByIndex(index).Updated.ToString("MM/dd");

                    ListViewItem item = new ListViewItem(items);
                    this.listHighscores.Items.Add(item);

                    // Index 9 is the tenth row, which enforces the top-ten limit.
                    if(index == 9)
                    {
                        break;
                    }
                }                
                
                // select the correct item if applicable
                if(this.listHighscores.Items.Count > 0)
                {
                    // The Count guard prevents indexing into an empty list when there are no
                    // entries.
                    this.listHighscores.Items[selectedItem].Selected = true;
                }
            }
            // corrupt file!
            else
            {
                // The message goes in the Player column, and the other three cells are left blank.
                items[0] = "";
                items[1] = "Highscores corrupted. Try again";
                items[2] = "";
                items[3] = "";
                ListViewItem item1 = new ListViewItem(items);
                this.listHighscores.Items.Add(item1);

                // The existing file is renamed before a new one is created under the name
                // Highscores expects.
                highscores.RenameHighscoreFile();
                highscores.CreateHighscoresFile();
            }
            // Restores the cursor that was set to wait at the start of the load.
            Cursor.Current = Cursors.Default;
        } 
        #endregion
	}
}
