/*
 * Lets the user pick a quiz file, the game rules and up to four players, then builds
 * Global.CurrentGame and closes with DialogResult.Yes. The constructor runs InitializeComponent,
 * SetupGUI and SetupDefaults. SetupDefaults reads quiz headers from a fixed folder into
 * availableQuizzes, kept in the same order as the list view rows so a focused row's index picks
 * its header, and restores the last choices from the registry. Control handlers keep the selected
 * difficulty, scoring mode and question order fields in step with the controls and explain each
 * choice in lblDescription. Start saves the options, runs a chain of checks and reports the first
 * failure by message box and tab switch.
 */
using System;
using System.Drawing;
using OpenNETCF.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using OpenNETCF.Windows.Forms;
using OpenNETCF.Win32;
using System.IO;
using TorvoRia.Trivia.QuizEngine;
using TorvoRia.Trivia.QuizMaster.GameEngine;
using TorvoRia.Common.CompactFramework;
using Microsoft.WindowsCE.Forms;

namespace QuizMaster
{
	/// <summary>
	/// The form only closes once a game has been built: OnClosing cancels every close while
	/// DialogResult is not Yes.
	/// </summary>
	public class GameOptionsForm : BaseForm
	{
        
		/// <summary>
		/// Only a capacity hint for the list in DefineTrialQuizzes, which adds exactly five
		/// entries.
		/// </summary>
		private const int numberOfPlayableQuizzesInTrialMode = 5;

		/// <summary>
		/// Registry value names under the key from GetAppRegistryKey. SaveGameOptionsToRegistry
		/// writes every one, and LoadDefaultsFromRegistry reads them back only when the quiz index
		/// value exists. A missing later value throws partway through the load, and the fallback
		/// defaults are then applied over whatever had already been restored.
		/// </summary>
		private const string regSelectedQuizIndex = "SQI";
        private const string regSelectedScoringModeIndex = "SSI";
        private const string regSelectedQuestionOrderIndex = "SQOI";
        private const string regSelectedDifficulty = "SD";
        private const string regNumberOfLives = "NL";
        private const string regTotalQuestions = "TQ";
        private const string regTimerSeconds = "TS";
        private const string regUseTimer = "UT";
        private const string regUseHelplines = "UH";
        private const string regNumHelplines = "NH";
        private const string regPlayerOneName = "P1N";
        private const string regPlayerTwoName = "P2N";
        private const string regPlayerThreeName = "P3N";
        private const string regPlayerFourName = "P4N";
        private const string regPlayerOneSelected = "P1C";
        private const string regPlayerTwoSelected = "P2C";
        private const string regPlayerThreeSelected = "P3C";
        private const string regPlayerFourSelected = "P4C";

		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label lblQuiz;
		private System.Windows.Forms.NumericUpDown numLives;
		private System.Windows.Forms.Label lblLives;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.NumericUpDown numTimerSeconds;
		private System.Windows.Forms.TabControl tabGameOptions;

		/// <summary>
		/// Set by the radio button and combo box handlers rather than read from the controls at
		/// start time, so a control changed without its handler running leaves these fields stale.
		/// </summary>
		private GameDifficulty selectedGameDifficulty;
		private ScoreMode selectedScoringMode;
		private QuizInfoSortOrder selectedQuestionOrder;

        private System.Windows.Forms.ListView listQuizzes;
		private System.Windows.Forms.Label lblSelectQuizDescription;
		private System.Windows.Forms.Label lblAuthor;
		/// <summary>
		/// Assigned in btnStart_Click before ValidateTrialOptions reads its ID, name and question
		/// count.
		/// </summary>
		private QuizHeader selectedQuizHeader;
		private System.Windows.Forms.Label lblQuestions;
		private System.Windows.Forms.NumericUpDown numQuestions;
		private System.Windows.Forms.Label lblScoringType;
        private System.Windows.Forms.ComboBox cmbScoringType;
		private System.Windows.Forms.RadioButton optMedium;
		private System.Windows.Forms.RadioButton optRandom;
		private System.Windows.Forms.RadioButton optHardest;
        private System.Windows.Forms.RadioButton optEasy;
        private System.Windows.Forms.CheckBox chkHelplines;
		private System.Windows.Forms.CheckBox chkTimer;
		private System.Windows.Forms.Panel panDifficulty;
		private System.Windows.Forms.Panel panScoring;
		private System.Windows.Forms.Panel panOptions;
        private System.Windows.Forms.TabPage tabStart;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbQuestionOrder;
		private System.Windows.Forms.NumericUpDown numHelplines;
		private OpenNETCF.Windows.Forms.ButtonEx btnStart;
        private System.Windows.Forms.Label lblPlayers;
        private InputPanel inputPanel;
        private TextBox txtPlayerFour;
        private TextBox txtPlayerThree;
        private TextBox txtPlayerTwo;
        private TextBox txtPlayerOne;
        private CheckBox chkPlayerOne;
        private CheckBox chkPlayerTwo;
        private CheckBox chkPlayerThree;
        private CheckBox chkPlayerFour;
        private Button btnRefresh;

        /// <summary>
        /// QuizHeader objects in the same order as listQuizzes rows, so a row index is an index
        /// here. A header is added only together with its row.
        /// </summary>
        private ArrayList availableQuizzes;

        	

        
		/// <summary>
		/// Builds the fixed set of quizzes allowed while Global.AppUnlocked is false. Each entry
		/// holds an ID, a name and a question count, and ValidateTrialOptions passes the whole set
		/// to QuizUtilities.IsQuizAllowedInTrial with the selected header's three values.
		/// </summary>
		private System.Collections.ArrayList DefineTrialQuizzes()
		{
			System.Collections.ArrayList trialQuizzes = new System.Collections.ArrayList(numberOfPlayableQuizzesInTrialMode);
			trialQuizzes.Add(new TorvoRia.Trivia.QuizEngine.TrialQuizInfo(22001, "Famous Movie Quotes1", 100));
			trialQuizzes.Add(new TorvoRia.Trivia.QuizEngine.TrialQuizInfo(22002, "General Trivia1", 200));
			trialQuizzes.Add(new TorvoRia.Trivia.QuizEngine.TrialQuizInfo(22003, "General Trivia2", 400));
			trialQuizzes.Add(new TorvoRia.Trivia.QuizEngine.TrialQuizInfo(22004, "General Trivia3", 400));
			trialQuizzes.Add(new TorvoRia.Trivia.QuizEngine.TrialQuizInfo(22005, "MultiplicationTables1to12", 144));
			return trialQuizzes;
		}


		public GameOptionsForm()
		{
			// Set before anything else so that OnClosing refuses any close until btnStart_Click
			// sets Yes.
			this.DialogResult = DialogResult.No;

			InitializeComponent();
			
			// SetupGUI disables Start first, so Start stays disabled until a quiz row is selected
			// through listQuizzes_SelectedIndexChanged.
			SetupGUI();
			SetupDefaults();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds three tabs: Step 1 holds the quiz list, Step 2 the game rules, and START the
		/// players. The ranges are set here: lives 1 to 5 (default 3), questions 4 to 400 (default
		/// 40), timer seconds 3 to 99 (default 15) and helplines 2 to 9 (default 3). The combo item
		/// texts must match the upper-case strings that the SelectedIndexChanged handlers switch
		/// on.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GameOptionsForm));
			this.tabGameOptions = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnRefresh = new System.Windows.Forms.Button();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.lblSelectQuizDescription = new System.Windows.Forms.Label();
			this.listQuizzes = new System.Windows.Forms.ListView();
			this.lblQuiz = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.panOptions = new System.Windows.Forms.Panel();
			this.numHelplines = new System.Windows.Forms.NumericUpDown();
			this.numQuestions = new System.Windows.Forms.NumericUpDown();
			this.chkHelplines = new System.Windows.Forms.CheckBox();
			this.chkTimer = new System.Windows.Forms.CheckBox();
			this.lblLives = new System.Windows.Forms.Label();
			this.lblQuestions = new System.Windows.Forms.Label();
			this.numLives = new System.Windows.Forms.NumericUpDown();
			this.numTimerSeconds = new System.Windows.Forms.NumericUpDown();
			this.panScoring = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbQuestionOrder = new System.Windows.Forms.ComboBox();
			this.lblScoringType = new System.Windows.Forms.Label();
			this.cmbScoringType = new System.Windows.Forms.ComboBox();
			this.panDifficulty = new System.Windows.Forms.Panel();
			this.optMedium = new System.Windows.Forms.RadioButton();
			this.optRandom = new System.Windows.Forms.RadioButton();
			this.optHardest = new System.Windows.Forms.RadioButton();
			this.optEasy = new System.Windows.Forms.RadioButton();
			this.lblDescription = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
            this.tabStart = new System.Windows.Forms.TabPage();
            this.chkPlayerFour = new System.Windows.Forms.CheckBox();
            this.chkPlayerThree = new System.Windows.Forms.CheckBox();
            this.chkPlayerTwo = new System.Windows.Forms.CheckBox();
            this.chkPlayerOne = new System.Windows.Forms.CheckBox();
            this.txtPlayerFour = new System.Windows.Forms.TextBox();
            this.txtPlayerThree = new System.Windows.Forms.TextBox();
            this.txtPlayerTwo = new System.Windows.Forms.TextBox();
            this.txtPlayerOne = new System.Windows.Forms.TextBox();
            this.lblPlayers = new System.Windows.Forms.Label();
            this.btnStart = new OpenNETCF.Windows.Forms.ButtonEx();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            // 
            // tabGameOptions
            // 
            this.tabGameOptions.Controls.Add(this.tabPage1);
            this.tabGameOptions.Controls.Add(this.tabPage2);
            this.tabGameOptions.Controls.Add(this.tabStart);
            this.tabGameOptions.SelectedIndex = 0;
            this.tabGameOptions.Size = new System.Drawing.Size(246, 292);
            this.tabGameOptions.SelectedIndexChanged += new System.EventHandler(this.tabGameOptions_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnRefresh);
            this.tabPage1.Controls.Add(this.lblAuthor);
            this.tabPage1.Controls.Add(this.lblSelectQuizDescription);
            this.tabPage1.Controls.Add(this.listQuizzes);
            this.tabPage1.Controls.Add(this.lblQuiz);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Size = new System.Drawing.Size(238, 266);
            this.tabPage1.Text = "Step 1";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular);
            this.btnRefresh.Location = new System.Drawing.Point(216, 4);
            this.btnRefresh.Size = new System.Drawing.Size(20, 20);
            this.btnRefresh.Text = "....";
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblAuthor
            // 
            this.lblAuthor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAuthor.ForeColor = System.Drawing.Color.Blue;
            this.lblAuthor.Location = new System.Drawing.Point(4, 244);
            this.lblAuthor.Size = new System.Drawing.Size(232, 40);
            this.lblAuthor.Text = "TorvoRia";
            this.lblAuthor.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblSelectQuizDescription
            // 
            this.lblSelectQuizDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSelectQuizDescription.ForeColor = System.Drawing.Color.Blue;
            this.lblSelectQuizDescription.Location = new System.Drawing.Point(4, 212);
            this.lblSelectQuizDescription.Size = new System.Drawing.Size(232, 32);
            this.lblSelectQuizDescription.Text = "Description:";
            this.lblSelectQuizDescription.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // listQuizzes
            // 
            this.listQuizzes.FullRowSelect = true;
            this.listQuizzes.Location = new System.Drawing.Point(4, 24);
            this.listQuizzes.Size = new System.Drawing.Size(232, 184);
            this.listQuizzes.View = System.Windows.Forms.View.Details;
            this.listQuizzes.SelectedIndexChanged += new System.EventHandler(this.listQuizzes_SelectedIndexChanged);
            // 
            // lblQuiz
            // 
            this.lblQuiz.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblQuiz.ForeColor = System.Drawing.Color.Blue;
            this.lblQuiz.Location = new System.Drawing.Point(80, 4);
            this.lblQuiz.Size = new System.Drawing.Size(100, 16);
            this.lblQuiz.Text = "Select a Quiz";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panDifficulty);
            this.tabPage2.Controls.Add(this.panOptions);
            this.tabPage2.Controls.Add(this.panScoring);
            this.tabPage2.Controls.Add(this.lblDescription);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Size = new System.Drawing.Size(238, 266);
            this.tabPage2.Text = "Step 2";
            // 
            // panOptions
            // 
            this.panOptions.Controls.Add(this.lblLives);
            this.panOptions.Controls.Add(this.lblQuestions);
            this.panOptions.Controls.Add(this.numLives);
            this.panOptions.Controls.Add(this.numQuestions);
            this.panOptions.Controls.Add(this.chkTimer);
            this.panOptions.Controls.Add(this.numTimerSeconds);
            this.panOptions.Controls.Add(this.chkHelplines);
            this.panOptions.Controls.Add(this.numHelplines);
            this.panOptions.Location = new System.Drawing.Point(4, 76);
            this.panOptions.Size = new System.Drawing.Size(232, 98);
            // 
            // numHelplines
            // 
            this.numHelplines.Location = new System.Drawing.Point(164, 76);
            this.numHelplines.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numHelplines.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numHelplines.Size = new System.Drawing.Size(56, 20);
            this.numHelplines.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numHelplines.ValueChanged += new System.EventHandler(this.numHelplines_ValueChanged);
            // 
            // numQuestions
            // 
            this.numQuestions.Location = new System.Drawing.Point(164, 28);
            this.numQuestions.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numQuestions.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numQuestions.Size = new System.Drawing.Size(56, 20);
            this.numQuestions.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numQuestions.ValueChanged += new System.EventHandler(this.numQuestions_ValueChanged);
            // 
            // chkHelplines
            // 
            this.chkHelplines.Checked = true;
            this.chkHelplines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHelplines.Location = new System.Drawing.Point(12, 76);
            this.chkHelplines.Size = new System.Drawing.Size(128, 20);
            this.chkHelplines.Text = "Allow Helplines";
            this.chkHelplines.CheckStateChanged += new System.EventHandler(this.chkHelplines_CheckStateChanged);
            // 
            // chkTimer
            // 
            this.chkTimer.Checked = true;
            this.chkTimer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTimer.Location = new System.Drawing.Point(12, 52);
            this.chkTimer.Size = new System.Drawing.Size(144, 20);
            this.chkTimer.Text = "Play against timer:";
            this.chkTimer.Click += new System.EventHandler(this.chkTimer_Click);
            this.chkTimer.CheckStateChanged += new System.EventHandler(this.chkTimer_CheckStateChanged);
            // 
            // lblLives
            // 
            this.lblLives.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblLives.Location = new System.Drawing.Point(12, 4);
            this.lblLives.Size = new System.Drawing.Size(120, 16);
            this.lblLives.Text = "Number of Lives:";
            // 
            // lblQuestions
            // 
            this.lblQuestions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblQuestions.Location = new System.Drawing.Point(12, 28);
            this.lblQuestions.Size = new System.Drawing.Size(112, 16);
            this.lblQuestions.Text = "Total Questions:";
            // 
            // numLives
            // 
            this.numLives.Location = new System.Drawing.Point(164, 4);
            this.numLives.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numLives.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLives.Size = new System.Drawing.Size(56, 20);
            this.numLives.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numLives.ValueChanged += new System.EventHandler(this.numLives_ValueChanged);
            // 
            // numTimerSeconds
            // 
            this.numTimerSeconds.Location = new System.Drawing.Point(164, 52);
            this.numTimerSeconds.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numTimerSeconds.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numTimerSeconds.Size = new System.Drawing.Size(56, 20);
            this.numTimerSeconds.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numTimerSeconds.ValueChanged += new System.EventHandler(this.numTimerSeconds_ValueChanged);
            // 
            // panScoring
            // 
            this.panScoring.Controls.Add(this.label1);
            this.panScoring.Controls.Add(this.lblScoringType);
            this.panScoring.Controls.Add(this.cmbScoringType);
            this.panScoring.Controls.Add(this.cmbQuestionOrder);
            this.panScoring.Location = new System.Drawing.Point(4, 176);
            this.panScoring.Size = new System.Drawing.Size(232, 48);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(128, 8);
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.Text = "Question Order";
            // 
            // cmbQuestionOrder
            // 
            this.cmbQuestionOrder.Items.Add("Least asked");
            this.cmbQuestionOrder.Items.Add("Quiz order");
            this.cmbQuestionOrder.Items.Add("Random");
            this.cmbQuestionOrder.Location = new System.Drawing.Point(128, 24);
            this.cmbQuestionOrder.Size = new System.Drawing.Size(100, 21);
            this.cmbQuestionOrder.GotFocus += new System.EventHandler(this.cmbQuestionOrder_GotFocus);
            this.cmbQuestionOrder.SelectedIndexChanged += new System.EventHandler(this.cmbQuestionOrder_SelectedIndexChanged);
            // 
            // lblScoringType
            // 
            this.lblScoringType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblScoringType.Location = new System.Drawing.Point(4, 8);
            this.lblScoringType.Size = new System.Drawing.Size(88, 16);
            this.lblScoringType.Text = "Scoring Mode";
            // 
            // cmbScoringType
            // 
            this.cmbScoringType.Items.Add("Normal");
            this.cmbScoringType.Items.Add("Clocked");
            this.cmbScoringType.Items.Add("Negative");
            this.cmbScoringType.Location = new System.Drawing.Point(4, 24);
            this.cmbScoringType.Size = new System.Drawing.Size(100, 21);
            this.cmbScoringType.GotFocus += new System.EventHandler(this.cmbScoringType_GotFocus);
            this.cmbScoringType.SelectedIndexChanged += new System.EventHandler(this.cmbScoringType_SelectedIndexChanged);
            // 
            // panDifficulty
            // 
            this.panDifficulty.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panDifficulty.Controls.Add(this.optEasy);
            this.panDifficulty.Controls.Add(this.optMedium);
            this.panDifficulty.Controls.Add(this.optHardest);
            this.panDifficulty.Controls.Add(this.optRandom);
            this.panDifficulty.Location = new System.Drawing.Point(4, 24);
            this.panDifficulty.Size = new System.Drawing.Size(232, 48);
            // 
            // optMedium
            // 
            this.optMedium.Location = new System.Drawing.Point(128, 8);
            this.optMedium.Size = new System.Drawing.Size(72, 16);
            this.optMedium.Text = "Medium";
            this.optMedium.Click += new System.EventHandler(this.optGameDifficulty_Click);
            // 
            // optRandom
            // 
            this.optRandom.Location = new System.Drawing.Point(128, 24);
            this.optRandom.Size = new System.Drawing.Size(64, 16);
            this.optRandom.Text = "Mixture";
            this.optRandom.Click += new System.EventHandler(this.optGameDifficulty_Click);
            // 
            // optHardest
            // 
            this.optHardest.Location = new System.Drawing.Point(24, 24);
            this.optHardest.Size = new System.Drawing.Size(72, 16);
            this.optHardest.Text = "Hardest";
            this.optHardest.Click += new System.EventHandler(this.optGameDifficulty_Click);
            // 
            // optEasy
            // 
            this.optEasy.Checked = true;
            this.optEasy.Location = new System.Drawing.Point(24, 8);
            this.optEasy.Size = new System.Drawing.Size(56, 16);
            this.optEasy.Text = "Easy";
            this.optEasy.Click += new System.EventHandler(this.optGameDifficulty_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescription.ForeColor = System.Drawing.Color.Blue;
            this.lblDescription.Location = new System.Drawing.Point(4, 232);
            this.lblDescription.Size = new System.Drawing.Size(232, 32);
            this.lblDescription.Text = "Description:";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(64, 4);
            this.label3.Size = new System.Drawing.Size(120, 16);
            this.label3.Text = "Design your Game";
            // 
            // tabStart
            // 
            this.tabStart.Controls.Add(this.chkPlayerOne);
            this.tabStart.Controls.Add(this.txtPlayerOne);
            this.tabStart.Controls.Add(this.chkPlayerTwo);
            this.tabStart.Controls.Add(this.txtPlayerTwo);
            this.tabStart.Controls.Add(this.chkPlayerThree);
            this.tabStart.Controls.Add(this.txtPlayerThree);
            this.tabStart.Controls.Add(this.chkPlayerFour);
            this.tabStart.Controls.Add(this.txtPlayerFour);
            this.tabStart.Controls.Add(this.btnStart);
            this.tabStart.Controls.Add(this.lblPlayers);
            this.tabStart.Location = new System.Drawing.Point(4, 4);
            this.tabStart.Size = new System.Drawing.Size(238, 266);
            this.tabStart.Text = "START";
            // 
            // chkPlayerFour
            // 
            this.chkPlayerFour.Location = new System.Drawing.Point(24, 136);
            this.chkPlayerFour.Size = new System.Drawing.Size(20, 16);
            // 
            // chkPlayerThree
            // 
            this.chkPlayerThree.Location = new System.Drawing.Point(24, 104);
            this.chkPlayerThree.Size = new System.Drawing.Size(20, 16);
            // 
            // chkPlayerTwo
            // 
            this.chkPlayerTwo.Location = new System.Drawing.Point(24, 72);
            this.chkPlayerTwo.Size = new System.Drawing.Size(20, 16);
            // 
            // chkPlayerOne
            // 
            this.chkPlayerOne.Location = new System.Drawing.Point(24, 40);
            this.chkPlayerOne.Size = new System.Drawing.Size(20, 16);
            // 
            // txtPlayerFour
            // 
            this.txtPlayerFour.BackColor = System.Drawing.Color.Magenta;
            this.txtPlayerFour.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.txtPlayerFour.ForeColor = System.Drawing.Color.Black;
            this.txtPlayerFour.Location = new System.Drawing.Point(52, 132);
            this.txtPlayerFour.MaxLength = 10;
            this.txtPlayerFour.Size = new System.Drawing.Size(140, 26);
            this.txtPlayerFour.Text = "Player 4";
            this.txtPlayerFour.GotFocus += new System.EventHandler(this.playerTextboxes_GotFocus);
            // 
            // txtPlayerThree
            // 
            this.txtPlayerThree.BackColor = System.Drawing.Color.DarkOrange;
            this.txtPlayerThree.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.txtPlayerThree.ForeColor = System.Drawing.Color.Black;
            this.txtPlayerThree.Location = new System.Drawing.Point(52, 100);
            this.txtPlayerThree.MaxLength = 10;
            this.txtPlayerThree.Size = new System.Drawing.Size(140, 26);
            this.txtPlayerThree.Text = "Player 3";
            this.txtPlayerThree.GotFocus += new System.EventHandler(this.playerTextboxes_GotFocus);
            // 
            // txtPlayerTwo
            // 
            this.txtPlayerTwo.BackColor = System.Drawing.Color.Lime;
            this.txtPlayerTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.txtPlayerTwo.Location = new System.Drawing.Point(52, 68);
            this.txtPlayerTwo.MaxLength = 10;
            this.txtPlayerTwo.Size = new System.Drawing.Size(140, 26);
            this.txtPlayerTwo.Text = "Player 2";
            this.txtPlayerTwo.GotFocus += new System.EventHandler(this.playerTextboxes_GotFocus);
            // 
            // txtPlayerOne
            // 
            this.txtPlayerOne.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtPlayerOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.txtPlayerOne.ForeColor = System.Drawing.Color.Black;
            this.txtPlayerOne.Location = new System.Drawing.Point(52, 36);
            this.txtPlayerOne.MaxLength = 10;
            this.txtPlayerOne.Size = new System.Drawing.Size(140, 26);
            this.txtPlayerOne.Text = "Player 1";
            this.txtPlayerOne.GotFocus += new System.EventHandler(this.playerTextboxes_GotFocus);
            // 
            // lblPlayers
            // 
            this.lblPlayers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblPlayers.ForeColor = System.Drawing.Color.Blue;
            this.lblPlayers.Location = new System.Drawing.Point(78, 4);
            this.lblPlayers.Size = new System.Drawing.Size(96, 16);
            this.lblPlayers.Text = "Player Setup";
            // 
            // btnStart
            // 
            this.btnStart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
            this.btnStart.Location = new System.Drawing.Point(204, 136);
            this.btnStart.Size = new System.Drawing.Size(24, 24);
            this.btnStart.TransparentImage = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // GameOptionsForm
            // 
            this.ClientSize = new System.Drawing.Size(246, 288);
            this.Controls.Add(this.tabGameOptions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Text = "Quiz Master";

		}

		/// <summary>
		/// The four columns follow the order of the values array in LoadAvailableQuizzes. A width
		/// of -2 sizes the last column to its header.
		/// </summary>
		private void SetupGUI()
		{
			listQuizzes.Columns.Add("Quiz", 124, HorizontalAlignment.Center);
			listQuizzes.Columns.Add("Category", 65, HorizontalAlignment.Left);
			listQuizzes.Columns.Add("#", 43, HorizontalAlignment.Left);
			listQuizzes.Columns.Add("Ver", -2, HorizontalAlignment.Center);			
			btnStart.Enabled = false;
		}

		/// <summary>
		/// Runs from the constructor and again from btnRefresh_Click. Each run replaces
		/// availableQuizzes with a new list before loading and then reapplies the saved or default
		/// options.
		/// </summary>
		private void SetupDefaults()
		{
			Cursor.Current = Cursors.WaitCursor;
			
			availableQuizzes = new ArrayList();
			int totalLoaded = LoadAvailableQuizzes();
			// With no quizzes the list stays empty and Start stays disabled, so the refresh button
			// is the only way to retry after files are added.
			if (totalLoaded == 0)
			{
				lblSelectQuizDescription.Text = "No quizzes found. Download more from www.quizzes.example";
				lblAuthor.Text = "";
                btnRefresh.Visible = true;
			}

			// Runs after loading so the saved quiz index can be checked against the number of
			// rows.
			LoadLastGameOptions();
			
			Cursor.Current = Cursors.Default;
		}

        /// <summary>
        /// Reads every *.quz file in the fixed folder and sorts the full paths, so row order, and
        /// with it the saved quiz index, stays the same between runs while the files are unchanged.
        /// A file with a valid header adds one header and one row. An invalid header gets its file
        /// renamed, and any exception skips that file silently. Returns the number of rows added.
        /// </summary>
        private int LoadAvailableQuizzes()
        {
            int totalLoaded = 0;
            string dirPath = "\\Program Files\\TorvoRia\\Quizzes";
            DirectoryInfo dir = new DirectoryInfo(dirPath);
            FileInfo[] fileNames = dir.GetFiles("*.quz");

            string[] sortedFileNames = new string[fileNames.Length];
            for (int i = 0; i < fileNames.Length; i++)
            {
                sortedFileNames[i] = fileNames[i].FullName;
            }

            Array.Sort(sortedFileNames);

            foreach (string fileName in sortedFileNames)
            {
                try
                {
                    // Each file gets its own EncryptionUtilities built with the shared
                    // Global.EncryptionKey.
                    EncryptionUtilities u = new EncryptionUtilities(true, true, Global.EncryptionKey);
                    QuizHeader q = new QuizHeader(fileName, true, u);
                    if (q.ValidQuizHeaderFile)
                    {

                        // Values go in the column order set in SetupGUI: name, category, question
                        // count, version.
                        string[] values = new string[4];
                        values[0] = q.Name;
                        values[1] = q.Category.ToString();
                        values[2] = q.TotalQuestions.ToString();
                        values[3] = q.Version;

                        // The header and its row are added in the same step, which keeps the index
                        // alignment that btnStart_Click and listQuizzes_SelectedIndexChanged rely
                        // on.
                        availableQuizzes.Add(q);
                        ListViewItem lvi = new ListViewItem(values);
                        listQuizzes.Items.Add(lvi);

                        totalLoaded++;
                    }
                    else
                    {
                        HandleInvalidQuizFile(fileName, QuizError.ErrorOnGetInfo);
                    }
                }
                catch (Exception)
                {
                }
            }
            return totalLoaded;
        }

        /// <summary>
        /// Renames the file by appending "_ERR" and the enum name. For example, "a.quz" with
        /// ErrorOnGetInfo becomes "a.quz_ERRErrorOnGetInfo". Any exception from the move, such as
        /// an existing target, is ignored.
        /// </summary>
        private void HandleInvalidQuizFile(string fullFileName, QuizError quizError)
        {
            try
            {
                File.Move(fullFileName, fullFileName + "_ERR" + quizError);
            }
            catch
            {
            }
        }


		/// <summary>
		/// Shared Click handler for all four difficulty buttons. It maps by upper-cased button
		/// text, so "Mixture" selects GameDifficulty.Random. Text matching no case leaves the
		/// difficulty unchanged and clears the description. It is also called directly with null
		/// EventArgs, so it must not use e.
		/// </summary>
		private void optGameDifficulty_Click(object sender, System.EventArgs e)
		{
			HighlightPanel(panDifficulty);
			RadioButton rdo = (RadioButton)sender;
			string description = "";
			switch (rdo.Text.ToUpper())
			{
				case "EASY":
					description = "Easy questions: 1 + 1 = 2";
					selectedGameDifficulty = GameDifficulty.Easy;
					break;
				case "MEDIUM":
					description = "Medium questions - For example; What's a male goose called?";
					selectedGameDifficulty = GameDifficulty.Medium;
					break;
				case "HARDEST":
					description = "The hardest questions - What is the meaning of life?";
					selectedGameDifficulty = GameDifficulty.Hardest;
					break;
				case "MIXTURE":
					description = "Sit back, and we'll fire all sorts of questions at you!";
					selectedGameDifficulty = GameDifficulty.Random;
					break;
			}
			lblDescription.Text = description;
		}

		
		/// <summary>
		/// A close while DialogResult is not Yes is cancelled and treated as a Start press when
		/// Start is enabled. btnStart_Click gets this CancelEventArgs and clears Cancel once the
		/// game is built, which lets this same close go ahead.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (this.DialogResult != DialogResult.Yes)
			{
				e.Cancel = true;
				if (btnStart.Enabled)
					btnStart_Click(this ,e);
			}
			else
			{
				base.OnClosing(e);
			}			
		}
		

		/// <summary>
		/// Saves the options before any check, so choices are remembered even when starting fails.
		/// The checks then run in order: trial limits, the info file (created if missing), at least
		/// one named player, a valid info file, questions at the chosen difficulty, a valid quiz,
		/// matching question totals and the owner name. Each failure shows a message and returns to
		/// the relevant tab.
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			SaveGameOptionsToRegistry();
			
			try
			{
				// The focused row's index picks the header from the parallel availableQuizzes
				// list.
				selectedQuizHeader = (QuizHeader)availableQuizzes[listQuizzes.FocusedItem.Index];
						
				//Restrict quizzes in Trial Mode

				if (ValidateTrialOptions())
				{
					//check we have an info file, if not make one
					if (!File.Exists(selectedQuizHeader.QuizInfoFileName))
					{
						// A missing info file is built from the quiz itself. If the quiz is
						// invalid, it is renamed and an exception is thrown, which the catch below
						// reports before switching to Step 2.
						Quiz tempQuiz = new Quiz(selectedQuizHeader);
						if (tempQuiz.ValidQuiz)
						{
							tempQuiz.CreateQuizInfoFileFromQuiz();
						}
						else
						{
							HandleInvalidQuizFile(selectedQuizHeader.FullFileName, QuizError.ErrorOnLoad);
							throw new Exception("Invalid quiz - please choose another " + selectedQuizHeader.Name);
						}
					}


					//check we have players
					if (CheckValidPlayers())
					{
						//process selections and find the game
						QuizInfo selectedQuizInfo = new QuizInfo(selectedQuizHeader.QuizInfoFileName, selectedGameDifficulty, Convert.ToInt32(numQuestions.Value), this.selectedQuestionOrder);
						// The info file is read for the chosen difficulty, question count and
						// order.
						if (selectedQuizInfo.ValidQuizInfoFile)
						{
							// Zero questions at this difficulty sends the user back to Step 2 to
							// pick another difficulty.
							if (selectedQuizInfo.TotalQuestionsForDifficulty > 0)
							{
								Quiz selectedQuiz = new Quiz(selectedQuizHeader, selectedGameDifficulty);
								if (selectedQuiz.ValidQuiz)
								{
									//confirm that quiz file matches info file questions
                                    if (selectedQuiz.TotalQuestions != selectedQuizInfo.TotalQuestions)
									{
										// When the totals differ, both the info file and the quiz
										// file are renamed with ErrorOnDecrypt, and the form stays
										// open on the current tab.
										MessageBox.Show("Quiz file does not match information file - please choose another " + selectedQuizHeader.Name, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
										HandleInvalidQuizFile(selectedQuizHeader.QuizInfoFileName, QuizError.ErrorOnDecrypt);
										HandleInvalidQuizFile(selectedQuizHeader.FullFileName, QuizError.ErrorOnDecrypt);
									}
									else
									{
										// ValidateOwnerName shows its own message on failure, so
										// only the tab switch happens here.
										if (ValidateOwnerName(selectedQuiz))
										{
											//gather players
											QuizMasterGameOptions gameOptions = new QuizMasterGameOptions(chkHelplines.Checked, chkTimer.Checked, selectedGameDifficulty, Convert.ToInt32(numQuestions.Value), Convert.ToInt32(numTimerSeconds.Text), selectedScoringMode, selectedQuestionOrder);
                                            // Players are added to gameOptions after it is built
                                            // and before it is handed to the Game.
                                            LoadPlayers(gameOptions);
											// Hides the soft keyboard before the form goes away.
											inputPanel.Enabled = false;

											//lock the game up!
											Global.CurrentGame = new Game("New Game", gameOptions, selectedQuizInfo, selectedQuiz);																		

											// Yes only once the game exists: on a modal form, Mono
											// raises the closing events as soon as it is set.
											this.DialogResult = DialogResult.Yes;
											// Only a call from OnClosing passes CancelEventArgs.
											// Clearing Cancel there lets the pending close finish;
											// a button click passes plain EventArgs and skips
											// this.
											if (e is System.ComponentModel.CancelEventArgs)
												((System.ComponentModel.CancelEventArgs)e).Cancel = false;
										}
										else
										{
											tabGameOptions.SelectedIndex = 0;
										}
									}
								}
								else
								{
									MessageBox.Show("Invalid questions in quiz - please choose another " + selectedQuizHeader.Name, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
									HandleInvalidQuizFile(selectedQuizHeader.FullFileName, QuizError.ErrorOnLoad);
								}
							}
							else
							{
								tabGameOptions.SelectedIndex = 1;
								MessageBox.Show("There are no questions for the selected difficulty - choose another", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							}
						}
						else
						{
							MessageBox.Show("Invalid Quiz Information file - please choose another " + selectedQuizHeader.Name, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							HandleInvalidQuizFile(selectedQuizHeader.QuizInfoFileName, QuizError.ErrorOnGetInfo);
							HandleInvalidQuizFile(selectedQuizHeader.FullFileName, QuizError.ErrorOnGetInfo);
						}
					}
					else
					{
						MessageBox.Show("You must select at least one named player", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}
				}
				else
				{
					// ValidateTrialOptions has already shown its message, so this only returns to
					// quiz selection.
					tabGameOptions.SelectedIndex = 0;
				}
			}
			catch (System.Exception ex)
			{
                MessageBox.Show(ex.Message, "Problem", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				// An invalid quiz has its file renamed before its exception is thrown, so an
				// exception here leaves the selected quiz file as it is. No game was made and
				// DialogResult is not Yes, so the form stays open.
				tabGameOptions.SelectedIndex = 1;
			}

			// The catch handles every exception, so the cursor is restored on every path.
			Cursor.Current = Cursors.Default;
      
		}

        /// <summary>
        /// True when at least one ticked player has a non-empty name. Length is checked without
        /// trimming, so a name of only spaces counts.
        /// </summary>
        private bool CheckValidPlayers()
        {
            bool validPlayers = false;
            if ((chkPlayerOne.Checked && txtPlayerOne.Text.Length > 0) ||
                (chkPlayerTwo.Checked && txtPlayerTwo.Text.Length > 0) ||
                (chkPlayerThree.Checked && txtPlayerThree.Text.Length > 0) ||
                (chkPlayerFour.Checked && txtPlayerFour.Text.Length > 0))
            {
                validPlayers = true;
            }
            return validPlayers;
        }
        /// <summary>
        /// Adds all four players, ticked or not, with the ticked state passed as a flag. Each
        /// player gets the same lives value, and the helpline count is passed in two arguments. The
        /// text box BackColor becomes the player's colour. TrimToSize shrinks the Players list to
        /// its four entries.
        /// </summary>
        private void LoadPlayers(GameOptions gameOptions)
        {
            gameOptions.AddPlayer(1, txtPlayerOne.Text, Convert.ToInt32(numLives.Value), Convert.ToInt32(numHelplines.Value), Convert.ToInt32(numHelplines.Value), chkPlayerOne.Checked, txtPlayerOne.BackColor);
            gameOptions.AddPlayer(2, txtPlayerTwo.Text, Convert.ToInt32(numLives.Value), Convert.ToInt32(numHelplines.Value), Convert.ToInt32(numHelplines.Value), chkPlayerTwo.Checked, txtPlayerTwo.BackColor);
            gameOptions.AddPlayer(3, txtPlayerThree.Text, Convert.ToInt32(numLives.Value), Convert.ToInt32(numHelplines.Value), Convert.ToInt32(numHelplines.Value), chkPlayerThree.Checked, txtPlayerThree.BackColor);
            gameOptions.AddPlayer(4, txtPlayerFour.Text, Convert.ToInt32(numLives.Value), Convert.ToInt32(numHelplines.Value), Convert.ToInt32(numHelplines.Value), chkPlayerFour.Checked, txtPlayerFour.BackColor);
            gameOptions.Players.TrimToSize();
        }

		/// <summary>
		/// Three cases are accepted. An unread owner is replaced by Global.GetOwnerName() and the
		/// quiz file is rewritten. The shipped-quiz owner is accepted without a rewrite. An owner
		/// equal to this device's owner name is also accepted. Any other owner shows a message and
		/// returns false.
		/// </summary>
		private bool ValidateOwnerName(Quiz selectedQuiz)
		{
			bool validOwner = false;
			
			//check if we need an owner name
			if ((selectedQuiz.QuizHeader.Owner == Quiz.OwnerUnreadConst) || (selectedQuiz.QuizHeader.Owner == Quiz.OwnerShippedQuizConst))
			{
				Cursor.Current = Cursors.WaitCursor;
				validOwner = true;
				//check if we need to re-encrypt a legacy downloaded Quiz because Owner space used by legacy downloaded quiz for unqiue name, or shipped quiz encrypted with generic Owner
				if (selectedQuiz.QuizHeader.Owner != Quiz.OwnerShippedQuizConst)
				{
					selectedQuiz.QuizHeader.Owner = Global.GetOwnerName();
					// Question decryption is turned off while the file is written and turned back
					// on afterwards, with DecryptOnGet set on the header.
					selectedQuiz.SetQuestionsToDecrypt(false);
					selectedQuiz.CreateQuizFileFromQuiz(false, false, false, false, Global.EncryptionKey, true);
					selectedQuiz.QuizHeader.DecryptOnGet = true;
					selectedQuiz.SetQuestionsToDecrypt(true);
				}

				Cursor.Current = Cursors.Default;
			}													
			else if ((selectedQuiz.QuizHeader.Owner == Global.GetOwnerName()))
			{
				validOwner = true;
			}
			else
			{
				validOwner = false;
				MessageBox.Show("Please reinstall this quiz or contact support@quizzes.example", "Invalid Owner", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}

			return validOwner;
		}

		  
		/// <summary>
		/// An unlocked app accepts every quiz. Otherwise the selected header's ID, name and
		/// question count must be allowed by the trial list, and a refusal shows its message here.
		/// Reads selectedQuizHeader, so it must be assigned first.
		/// </summary>
		private bool ValidateTrialOptions()
		{
			bool validQuiz = false;
			//if we are registered, then we get to use all quizzes
			if (Global.AppUnlocked)
			{
				validQuiz = true;				
			}
			else
			{
				ArrayList trialQuizzes = DefineTrialQuizzes();
				
				TrialQuizInfo selectedQuizInfo = new TrialQuizInfo(selectedQuizHeader.ID, selectedQuizHeader.Name, selectedQuizHeader.TotalQuestions);
				
				if (QuizUtilities.IsQuizAllowedInTrial(trialQuizzes, selectedQuizInfo))
				{
					validQuiz = true;
				}
				else
				{
					validQuiz = false;
					MessageBox.Show("You may only play the default quizzes whilst in Trial mode", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}
			
			}


			return validQuiz;
		}

		/// <summary>
		/// Uses FocusedItem rather than the selection to find the header, then shows its
		/// description and author and enables Start. Nothing happens while the list is empty.
		/// </summary>
		private void listQuizzes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (listQuizzes.Items.Count > 0)
            {
                QuizHeader selected = (QuizHeader)availableQuizzes[listQuizzes.FocusedItem.Index];
                lblSelectQuizDescription.Text = selected.Description;
                lblAuthor.Text = selected.Author + ", " + selected.Copyright;
                btnStart.Enabled = true;
            }
		}

		/// <summary>
		/// Index 2 is the START tab. It shows the soft keyboard and focuses the first name box;
		/// every other tab hides the keyboard.
		/// </summary>
		private void tabGameOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (tabGameOptions.SelectedIndex == 2)
            {
                inputPanel.Enabled = true;
                txtPlayerOne.Focus();
            }
            else
                inputPanel.Enabled = false;
		}

		/// <summary>
		/// Fallback used when no saved settings exist or reading them threw: first quiz, player one
		/// ticked, Mixture, Normal scoring (index 0) and Random order (index 2). Setting
		/// SelectedIndex raises the combo handlers, which set the matching fields.
		/// </summary>
		private void LoadLastGameOptions()
		{
            if (LoadDefaultsFromRegistry() == false)
            {
                if (listQuizzes.Items.Count > 0)
                {
                    listQuizzes.Items[0].Focused = true;
                    listQuizzes.Items[0].Selected = true;
                }
                this.chkPlayerOne.Checked = true;
                optRandom.Checked = true;
                // Setting Checked from code does not raise Click, so the handler is called
                // directly to set the difficulty field and description.
                optGameDifficulty_Click(this.optRandom, null);
                this.cmbScoringType.SelectedIndex = 0;
                this.cmbQuestionOrder.SelectedIndex = 2;
            }
		}

		/// <summary>
		/// Restores only when the quiz index value exists. A saved index at or past the row count
		/// leaves the list unselected but still restores the rest. Returns true only when every
		/// value was read without an exception.
		/// </summary>
		private bool LoadDefaultsFromRegistry()
		{
			bool existsRegistrySettings = false;
            RegistryKey regRoot = GetAppRegistryKey();
            try
			{
				if (regRoot.GetValue(regSelectedQuizIndex) != null)
				{
					int selectedQuizIndex = Convert.ToInt32(regRoot.GetValue(regSelectedQuizIndex));
                    if (selectedQuizIndex < listQuizzes.Items.Count)
					{
						listQuizzes.Items[selectedQuizIndex].Focused = true;
						listQuizzes.Items[selectedQuizIndex].Selected = true;
					}
					this.numLives.Text = regRoot.GetValue(regNumberOfLives).ToString();
					this.numQuestions.Text = regRoot.GetValue(regTotalQuestions).ToString();
					this.numTimerSeconds.Text = regRoot.GetValue(regTimerSeconds).ToString();
					// Booleans are stored as "0" or "1" strings (see SaveGameOptionsToRegistry),
					// so they are parsed as Int32 first. The timer is loaded before the scoring
					// mode on purpose: restoring "Clocked" below then forces the timer back on.
					chkTimer.Checked = Convert.ToBoolean(Convert.ToInt32(regRoot.GetValue(regUseTimer).ToString()));
					this.numHelplines.Text = regRoot.GetValue(regNumHelplines).ToString();
					this.chkHelplines.Checked = Convert.ToBoolean(Convert.ToInt32(regRoot.GetValue(regUseHelplines).ToString()));
					// Setting SelectedIndex raises cmbScoringType_SelectedIndexChanged, which sets
					// selectedScoringMode and turns the timer on for Clocked.
					this.cmbScoringType.SelectedIndex = Convert.ToInt32(regRoot.GetValue(regSelectedScoringModeIndex).ToString());
					this.cmbQuestionOrder.SelectedIndex = Convert.ToInt32(regRoot.GetValue(regSelectedQuestionOrderIndex).ToString());
					this.chkPlayerOne.Checked = Convert.ToBoolean(Convert.ToInt32(regRoot.GetValue(regPlayerOneSelected).ToString()));
					this.chkPlayerTwo.Checked = Convert.ToBoolean(Convert.ToInt32(regRoot.GetValue(regPlayerTwoSelected).ToString()));
					this.chkPlayerThree.Checked = Convert.ToBoolean(Convert.ToInt32(regRoot.GetValue(regPlayerThreeSelected).ToString()));
					this.chkPlayerFour.Checked = Convert.ToBoolean(Convert.ToInt32(regRoot.GetValue(regPlayerFourSelected).ToString()));
					this.txtPlayerOne.Text = regRoot.GetValue(regPlayerOneName).ToString();
					this.txtPlayerTwo.Text = regRoot.GetValue(regPlayerTwoName).ToString();
					this.txtPlayerThree.Text = regRoot.GetValue(regPlayerThreeName).ToString();
					this.txtPlayerFour.Text = regRoot.GetValue(regPlayerFourName).ToString();

					// Difficulty is stored as the enum's number. A number that matches no case
					// leaves the difficulty field and radio buttons unchanged.
					switch ((GameDifficulty)Convert.ToInt32(regRoot.GetValue(regSelectedDifficulty)))
					{
						case GameDifficulty.Easy :
							// The handler is called before Checked is set because setting Checked
							// does not raise Click.
							optGameDifficulty_Click(this.optEasy, null);
							optEasy.Checked = true;
							break;
						case GameDifficulty.Medium :
							optGameDifficulty_Click(this.optMedium, null);
							optMedium.Checked = true;
							break;
						case GameDifficulty.Hardest :
							optGameDifficulty_Click(this.optHardest, null);
							optHardest.Checked = true;
							break;
						case GameDifficulty.Random :
							optGameDifficulty_Click(this.optRandom, null);
							optRandom.Checked = true;
							break;
					}

					existsRegistrySettings = true;
				}
			}
			catch (System.Exception)
			{
				existsRegistrySettings = false;
			}
			finally
			{
				// The key is disposed on every path, including when the read throws.
				if(regRoot !=null)
				{
					((IDisposable)regRoot).Dispose();
				}
			}

			return existsRegistrySettings;
		}
		
		/// <summary>
		/// Writes every option under the app key. The quiz index is stored as an int; booleans are
		/// stored as "0" or "1" strings and the rest as text. Any exception stops the remaining
		/// writes and is ignored, and the key is closed in finally.
		/// </summary>
		private void SaveGameOptionsToRegistry()
		{
			RegistryKey regRoot = GetAppRegistryKey();
			try
			{
				regRoot.SetValue(regSelectedQuizIndex, listQuizzes.FocusedItem.Index);
				// The enum is stored as its number, which LoadDefaultsFromRegistry casts back.
				regRoot.SetValue(regSelectedDifficulty, Convert.ToInt32(selectedGameDifficulty).ToString());
				regRoot.SetValue(regNumberOfLives, this.numLives.Text);
				regRoot.SetValue(regTotalQuestions, this.numQuestions.Text);
				regRoot.SetValue(regTimerSeconds, this.numTimerSeconds.Text);
				regRoot.SetValue(regUseTimer, Convert.ToInt32(this.chkTimer.Checked).ToString());
				regRoot.SetValue(regUseHelplines, Convert.ToInt32(this.chkHelplines.Checked).ToString());
				regRoot.SetValue(regNumHelplines, this.numHelplines.Text);
				regRoot.SetValue(regSelectedScoringModeIndex, this.cmbScoringType.SelectedIndex.ToString());
				regRoot.SetValue(regSelectedQuestionOrderIndex, this.cmbQuestionOrder.SelectedIndex.ToString());
				regRoot.SetValue(regPlayerOneSelected, Convert.ToInt32(this.chkPlayerOne.Checked).ToString());
				regRoot.SetValue(regPlayerTwoSelected, Convert.ToInt32(this.chkPlayerTwo.Checked).ToString());
				regRoot.SetValue(regPlayerThreeSelected, Convert.ToInt32(this.chkPlayerThree.Checked).ToString());
				regRoot.SetValue(regPlayerFourSelected, Convert.ToInt32(this.chkPlayerFour.Checked).ToString());
				regRoot.SetValue(regPlayerOneName, this.txtPlayerOne.Text);
				regRoot.SetValue(regPlayerTwoName, this.txtPlayerTwo.Text);
				regRoot.SetValue(regPlayerThreeName, this.txtPlayerThree.Text);
				regRoot.SetValue(regPlayerFourName, this.txtPlayerFour.Text);
			}
			catch (System.Exception)
			{
			}
			finally
			{
				if(regRoot !=null)
				{
					regRoot.Close();
				}
			}
		}

        /// <summary>
        /// Shared by all four name boxes so that focusing any one of them shows the soft keyboard.
        /// </summary>
        private void playerTextboxes_GotFocus(object sender, EventArgs e)
        {
            inputPanel.Enabled = true;    
        }

        /// <summary>
        /// Reloads quizzes and options; the button hides once at least one quiz row exists.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            SetupDefaults();
            if (listQuizzes.Items.Count > 0)
                btnRefresh.Visible = false; 
        }


        /// <summary>
        /// For example, 3 gives "You will have 3 lives (affects score)", and 1 gives the
        /// sudden-death text instead.
        /// </summary>
        private void numLives_ValueChanged(object sender, EventArgs e)
        {
            HighlightPanel(panOptions);
            string description =  "You will have " + this.numLives.Text + " lives (affects score)";
            if (numLives.Value == 1)
                description = "Sudden Death: You will only get one life per game!";

            lblDescription.Text = description;
        }

        private void numQuestions_ValueChanged(object sender, EventArgs e)
        {
            HighlightPanel(panOptions);
            lblDescription.Text = "You will have to answer " + this.numQuestions.Text + " questions correctly to win the game";
        }

        private void numTimerSeconds_ValueChanged(object sender, EventArgs e)
        {
            HighlightPanel(panOptions);
            lblDescription.Text = "You will have " + this.numTimerSeconds.Text + " seconds to answer each question";
        }

        /// <summary>
        /// Highlights one of the three panels and sets the other two to white, so exactly one panel
        /// shows as active.
        /// </summary>
        private void HighlightPanel(Panel selectedPanel)
        {
            selectedPanel.BackColor = Color.LightSteelBlue;
            if (!ReferenceEquals(selectedPanel, panDifficulty))
                panDifficulty.BackColor = Color.White;
            if (!ReferenceEquals(selectedPanel, panScoring))
                panScoring.BackColor = Color.White;
            if (!ReferenceEquals(selectedPanel, panOptions))
                panOptions.BackColor = Color.White;
        }
        private void cmbScoringType_GotFocus(object sender, EventArgs e)
        {
            HighlightPanel(panScoring);
        }
        /// <summary>
        /// Click highlights the panel; the check-state handler below only updates visibility and
        /// text.
        /// </summary>
        private void chkTimer_Click(object sender, EventArgs e)
        {
            HighlightPanel(panOptions);
        }
        /// <summary>
        /// Hides the helpline count when helplines are off. The count's value is kept and still
        /// passed to LoadPlayers.
        /// </summary>
        private void chkHelplines_CheckStateChanged(object sender, EventArgs e)
        {
            HighlightPanel(panOptions);
            if (chkHelplines.Checked)
            {
                numHelplines.Visible = true;
                lblDescription.Text = "Get help with 'Pass' and 'Remove Answer' cards - affects your score";
            }
            else
            {
                numHelplines.Visible = false;
                lblDescription.Text = "Disallow the use of Helplines - this will give you a nice score bonus";
            }
        }
        /// <summary>
        /// Unchecking the timer while Clocked is selected resets scoring to Normal (index 0).
        /// Together with the Clocked case in cmbScoringType_SelectedIndexChanged, this keeps
        /// Clocked scoring from running without a timer. The empty catch covers a combo with no
        /// selected item.
        /// </summary>
        private void chkTimer_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkTimer.Checked)
            {
                numTimerSeconds.Visible = true;
                lblDescription.Text = "You will have " + this.numTimerSeconds.Text + " seconds to answer each question";
            }
            else
            {
                numTimerSeconds.Visible = false;
                lblDescription.Text = "Do not use the question timer - this gives you a small score bonus";
            try
            {
                if (this.cmbScoringType.SelectedItem.ToString().ToUpper() == "CLOCKED")
                    this.cmbScoringType.SelectedIndex = 0;
            }
            catch {};
            }
        }

        /// <summary>
        /// Maps by upper-cased item text. Selecting Clocked ticks the timer if it is off, which
        /// raises chkTimer_CheckStateChanged and updates the timer's visibility.
        /// </summary>
        private void cmbScoringType_SelectedIndexChanged(object sender, EventArgs e)
		{
			string description = "";
            switch (this.cmbScoringType.SelectedItem.ToString().ToUpper())
			{
				case "NORMAL":
					description = "Normal scoring - no negatives, and the clock does not affect the score";
					selectedScoringMode = ScoreMode.Normal;
					break;
				case "NEGATIVE":
					description = "Negative scoring - Like normal, however you can get negative points!";
					selectedScoringMode = ScoreMode.Negative;
					break;
				case "CLOCKED":
					description = "Clocked scoring - the faster you answer, the better your score!";
					selectedScoringMode = ScoreMode.Clocked;
                    if (!chkTimer.Checked)
                        chkTimer.Checked=true;
					break;
			}
			lblDescription.Text = description;
		}




        /// <summary>
        /// Maps by upper-cased item text to the sort order passed to QuizInfo and
        /// QuizMasterGameOptions in btnStart_Click.
        /// </summary>
        void cmbQuestionOrder_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string description = "";

            switch (this.cmbQuestionOrder.SelectedItem.ToString().ToUpper())
            {
                case "LEAST ASKED":
                    description = "We'll make a note of the questions we ask you so there's no repeats";
                    this.selectedQuestionOrder = QuizInfoSortOrder.LeastAskedCounter;
                    break;
                case "QUIZ ORDER":
                    description = "The sequencial order as specified in the quiz file by the quiz creator";
                    this.selectedQuestionOrder = QuizInfoSortOrder.QuizOrder;
                    break;
                case "RANDOM":
                    description = "We'll shuffle the quiz and ask you random questions";
                    this.selectedQuestionOrder = QuizInfoSortOrder.Random;
                    break;
            }
            lblDescription.Text = description;
        }


        private void cmbQuestionOrder_GotFocus(object sender, System.EventArgs e) 
        {
            HighlightPanel(panScoring);
        }


        /// <summary>
        /// The same value is given to each player for both helpline arguments in LoadPlayers.
        /// </summary>
        private void numHelplines_ValueChanged(object sender, EventArgs e)
        {
            HighlightPanel(panOptions);
            lblDescription.Text = "You will get " + this.numHelplines.Text + " 'Pass' cards and 'Remove Answer' cards to help you";
        }
	}
}
