/*
 * Main window of a quiz game for the .NET Compact Framework, holding a start screen over the
 * question, answer, score, lives and helpline controls. A new game begins from the start screen's
 * StartGame event or the New Game menu item, both through StartNewGame. StartNewGame ends any
 * running game and shows the splash and options dialogs, then InitialiseGame hooks game and player
 * events and starts the first question. The mark button has two states, tracked by
 * currentGame.Paused: one press marks the answers and the next loads the next question, while the
 * countdown timer can force a mark. Running out of lives or questions ends the game through
 * EndOfGameMessage, which shows results and highscores and brings the start screen back. Most
 * helpers read the shared currentGame, currentQuestion and currentPlayer fields, so
 * currentQuestion must be set before any answer control is looked up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;

using TorvoRia.Trivia.QuizEngine;
using TorvoRia.Trivia.QuizMaster.GameEngine;
using TorvoRia.Common.CompactFramework.Utilities;

namespace QuizMaster
{
	public class MainForm : BaseFormWithMenu
	{
        /// <summary>
        /// An answer of at least this many characters makes all four answer controls widen and
        /// shows the horizontal scroll bar.
        /// </summary>
        private const int charactersToExpandAnswers = 35;
        /// <summary>
        /// Narrow answer width, equal to the answers panel width; ExpandAnswers subtracts 6, giving
        /// 226 pixels.
        /// </summary>
        private const int minAnswerWidth = 232;
        /// <summary>
        /// Wide answer width; minus 6 gives 474 pixels, which is wider than the panel, so the
        /// scroll bar pans across it.
        /// </summary>
        private const int maxAnswerWidth = 480;

        /// <summary>
        /// Created on first need in StartNewGame and kept for reuse in later games.
        /// </summary>
        private Form _splashForm;
        private StartScreenControl _startScreenControl;
		private System.Windows.Forms.PictureBox picLivesFour;
		private System.Windows.Forms.PictureBox picLivesTwo;
        private System.Windows.Forms.PictureBox picLivesFive;
		private System.Windows.Forms.PictureBox picLivesThree;
		private System.Windows.Forms.PictureBox picLivesOne;
		private System.Windows.Forms.Label lblScore;
		private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.RadioButton optAnswerOne;
        private System.Windows.Forms.RadioButton optAnswerTwo;
        private System.Windows.Forms.RadioButton optAnswerThree;
        private System.Windows.Forms.RadioButton optAnswerFour;
		private System.Windows.Forms.Label lblQuestionNumber;
		private System.Windows.Forms.Label lblAnswerScore;
		private System.Windows.Forms.Panel panAnswers;
		/// <summary>
		/// Game, quiz, question and player state shared by all handlers; each is replaced at the
		/// start of a game or a question.
		/// </summary>
		private Game currentGame;
		private Quiz currentQuiz;
		private System.Windows.Forms.Timer timerCountdown;
        private System.Windows.Forms.CheckBox chkAnswerTwo;
        private System.Windows.Forms.CheckBox chkAnswerThree;
        private System.Windows.Forms.CheckBox chkAnswerFour;
        private System.Windows.Forms.CheckBox chkAnswerOne;
        private OpenNETCF.Windows.Forms.ButtonEx btnMark;
        private OpenNETCF.Windows.Forms.ButtonEx btnRemoveAnswer;
        private OpenNETCF.Windows.Forms.ButtonEx btnPass;
        private OpenNETCF.Windows.Forms.ButtonEx btnClock;
        private System.Windows.Forms.Label lblBlurb;
        private System.Windows.Forms.HScrollBar scrollAnswer;
        private TorvoRia.Trivia.QuizEngine.Question currentQuestion;
        private System.Windows.Forms.Label lblPlayerName;
        private PlayerInfo currentPlayer;

		/// <summary>
		/// The start screen is added before the designer controls, so it is first in the Controls
		/// collection; StartNewGame hides it and EndOfGameMessage shows it again.
		/// </summary>
		public MainForm()
		{
            _startScreenControl = new StartScreenControl();
            _startScreenControl.Bounds = this.ClientRectangle;
            _startScreenControl.StartGame += new EventHandler(startScreenControl_StartGame);
            this.Controls.Add(_startScreenControl);
			InitializeComponent();

		}

        /// <summary>
        /// Does nothing before the first game. Setting GameOver lets the end-of-game handlers skip
        /// a second run, and disabling the mark button and timer stops further input and ticks;
        /// InitialiseGame re-enables the button.
        /// </summary>
        private void EndCurrentGame()
        {
            if (currentGame != null)
            {
                currentGame.GameOver = true;
                btnMark.Enabled = false;
                timerCountdown.Enabled = false;
            }
        }

        /// <summary>
        /// The wait cursor is dropped while each modal dialog is open and restored after it. The
        /// options dialog's result is not checked, so a game starts however that dialog closes,
        /// using whatever Global.CurrentGame holds afterwards.
        /// </summary>
        private void StartNewGame()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Stops any game in progress before a new one is built, so its countdown timer cannot
            // keep ticking.
            EndCurrentGame();

            if (Global.CheckMinimumVersion())
            {
                if (!Global.AppUnlocked)
                {
                    if (_splashForm == null)
                    {
                        _splashForm = new SplashForm();
                    }
                    Cursor.Current = Cursors.Default;
                    _splashForm.ShowDialog();
                    Cursor.Current = Cursors.WaitCursor;
                }

                GameOptionsForm opForm = new GameOptionsForm();
                Cursor.Current = Cursors.Default;
                opForm.ShowDialog();
                opForm.Dispose();

                this._startScreenControl.Visible = false;
                InitialiseGame();
            }
            else
            {
                // The start screen stays visible and no game starts when the version check fails.
                MessageBox.Show("Sorry, you must have .NET Compact Framework 1.0 Service Pack 2 installed. Download it from www.torvoria.com", "Quiz Master", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            Cursor.Current = Cursors.Default;

        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Nothing beyond the base class is released here.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The five lives icons overlap at x 196 to 228 in steps of 8. The answer
		/// controls start 464 wide but are resized for each question. The scroll bar maximum is
		/// replaced by SetupAnswerScroll, placeholder texts are overwritten at run time, and the
		/// 1000 ms interval makes the countdown tick once a second.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.picLivesFour = new System.Windows.Forms.PictureBox();
            this.picLivesTwo = new System.Windows.Forms.PictureBox();
            this.picLivesFive = new System.Windows.Forms.PictureBox();
            this.picLivesThree = new System.Windows.Forms.PictureBox();
            this.picLivesOne = new System.Windows.Forms.PictureBox();
            this.lblScore = new System.Windows.Forms.Label();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.optAnswerOne = new System.Windows.Forms.RadioButton();
            this.panAnswers = new System.Windows.Forms.Panel();
            this.chkAnswerFour = new System.Windows.Forms.CheckBox();
            this.chkAnswerThree = new System.Windows.Forms.CheckBox();
            this.chkAnswerTwo = new System.Windows.Forms.CheckBox();
            this.chkAnswerOne = new System.Windows.Forms.CheckBox();
            this.optAnswerFour = new System.Windows.Forms.RadioButton();
            this.optAnswerThree = new System.Windows.Forms.RadioButton();
            this.optAnswerTwo = new System.Windows.Forms.RadioButton();
            this.scrollAnswer = new System.Windows.Forms.HScrollBar();
            this.lblQuestionNumber = new System.Windows.Forms.Label();
            this.lblAnswerScore = new System.Windows.Forms.Label();
            this.timerCountdown = new System.Windows.Forms.Timer();
            this.lblBlurb = new System.Windows.Forms.Label();
            this.btnMark = new OpenNETCF.Windows.Forms.ButtonEx();
            this.btnRemoveAnswer = new OpenNETCF.Windows.Forms.ButtonEx();
            this.btnPass = new OpenNETCF.Windows.Forms.ButtonEx();
            this.btnClock = new OpenNETCF.Windows.Forms.ButtonEx();
            this.lblPlayerName = new System.Windows.Forms.Label();
            // 
            // picLivesFour
            // 
            this.picLivesFour.Image = ((System.Drawing.Image)(resources.GetObject("picLivesFour.Image")));
            this.picLivesFour.Location = new System.Drawing.Point(204, 4);
            this.picLivesFour.Size = new System.Drawing.Size(9, 17);
            // 
            // picLivesTwo
            // 
            this.picLivesTwo.Image = ((System.Drawing.Image)(resources.GetObject("picLivesTwo.Image")));
            this.picLivesTwo.Location = new System.Drawing.Point(220, 4);
            this.picLivesTwo.Size = new System.Drawing.Size(9, 17);
            // 
            // picLivesFive
            // 
            this.picLivesFive.Image = ((System.Drawing.Image)(resources.GetObject("picLivesFive.Image")));
            this.picLivesFive.Location = new System.Drawing.Point(196, 4);
            this.picLivesFive.Size = new System.Drawing.Size(9, 17);
            // 
            // picLivesThree
            // 
            this.picLivesThree.Image = ((System.Drawing.Image)(resources.GetObject("picLivesThree.Image")));
            this.picLivesThree.Location = new System.Drawing.Point(212, 4);
            this.picLivesThree.Size = new System.Drawing.Size(9, 17);
            // 
            // picLivesOne
            // 
            this.picLivesOne.Image = ((System.Drawing.Image)(resources.GetObject("picLivesOne.Image")));
            this.picLivesOne.Location = new System.Drawing.Point(228, 4);
            this.picLivesOne.Size = new System.Drawing.Size(9, 17);
            // 
            // lblScore
            // 
            this.lblScore.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblScore.ForeColor = System.Drawing.Color.Black;
            this.lblScore.Location = new System.Drawing.Point(4, 4);
            this.lblScore.Size = new System.Drawing.Size(56, 16);
            this.lblScore.Text = "0";
            this.lblScore.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblQuestion
            // 
            this.lblQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblQuestion.Location = new System.Drawing.Point(4, 44);
            this.lblQuestion.Size = new System.Drawing.Size(228, 72);
            this.lblQuestion.Text = "This is the question - 180 characters long!";
            // 
            // optAnswerOne
            // 
            this.optAnswerOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.optAnswerOne.Location = new System.Drawing.Point(4, 6);
            this.optAnswerOne.Size = new System.Drawing.Size(464, 16);
            this.optAnswerOne.Text = "Answer1";
            // 
            // panAnswers
            // 
            this.panAnswers.BackColor = System.Drawing.Color.Lavender;
            this.panAnswers.Controls.Add(this.chkAnswerFour);
            this.panAnswers.Controls.Add(this.chkAnswerThree);
            this.panAnswers.Controls.Add(this.chkAnswerTwo);
            this.panAnswers.Controls.Add(this.chkAnswerOne);
            this.panAnswers.Controls.Add(this.optAnswerFour);
            this.panAnswers.Controls.Add(this.optAnswerThree);
            this.panAnswers.Controls.Add(this.optAnswerTwo);
            this.panAnswers.Controls.Add(this.optAnswerOne);
            this.panAnswers.Location = new System.Drawing.Point(4, 114);
            this.panAnswers.Size = new System.Drawing.Size(232, 98);
            // 
            // chkAnswerFour
            // 
            this.chkAnswerFour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkAnswerFour.Location = new System.Drawing.Point(4, 78);
            this.chkAnswerFour.Size = new System.Drawing.Size(464, 16);
            this.chkAnswerFour.Text = "Answer4";
            // 
            // chkAnswerThree
            // 
            this.chkAnswerThree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkAnswerThree.Location = new System.Drawing.Point(4, 54);
            this.chkAnswerThree.Size = new System.Drawing.Size(464, 16);
            this.chkAnswerThree.Text = "Answer3";
            // 
            // chkAnswerTwo
            // 
            this.chkAnswerTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkAnswerTwo.Location = new System.Drawing.Point(4, 30);
            this.chkAnswerTwo.Size = new System.Drawing.Size(464, 16);
            this.chkAnswerTwo.Text = "Answer2";
            // 
            // chkAnswerOne
            // 
            this.chkAnswerOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkAnswerOne.Location = new System.Drawing.Point(4, 6);
            this.chkAnswerOne.Size = new System.Drawing.Size(464, 16);
            this.chkAnswerOne.Text = "Answer1";
            // 
            // optAnswerFour
            // 
            this.optAnswerFour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.optAnswerFour.Location = new System.Drawing.Point(4, 78);
            this.optAnswerFour.Size = new System.Drawing.Size(464, 16);
            this.optAnswerFour.Text = "Answer4";
            // 
            // optAnswerThree
            // 
            this.optAnswerThree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.optAnswerThree.Location = new System.Drawing.Point(4, 54);
            this.optAnswerThree.Size = new System.Drawing.Size(464, 16);
            this.optAnswerThree.Text = "Answer3";
            // 
            // optAnswerTwo
            // 
            this.optAnswerTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.optAnswerTwo.Location = new System.Drawing.Point(4, 30);
            this.optAnswerTwo.Size = new System.Drawing.Size(464, 16);
            this.optAnswerTwo.Text = "Answer2";
            // 
            // scrollAnswer
            // 
            this.scrollAnswer.Location = new System.Drawing.Point(4, 212);
            this.scrollAnswer.Maximum = 640;
            this.scrollAnswer.Size = new System.Drawing.Size(232, 12);
            this.scrollAnswer.Visible = false;
            this.scrollAnswer.ValueChanged += new System.EventHandler(this.scrollAnswer_ValueChanged);
            // 
            // lblQuestionNumber
            // 
            this.lblQuestionNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblQuestionNumber.Location = new System.Drawing.Point(2, 28);
            this.lblQuestionNumber.Size = new System.Drawing.Size(140, 16);
            this.lblQuestionNumber.Text = "Question 400/400";
            // 
            // lblAnswerScore
            // 
            this.lblAnswerScore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAnswerScore.Location = new System.Drawing.Point(64, 4);
            this.lblAnswerScore.Size = new System.Drawing.Size(80, 16);
            this.lblAnswerScore.Text = "+5";
            // 
            // timerCountdown
            // 
            this.timerCountdown.Interval = 1000;
            this.timerCountdown.Tick += new System.EventHandler(this.timerCountdown_Tick);
            // 
            // lblBlurb
            // 
            this.lblBlurb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBlurb.ForeColor = System.Drawing.Color.Blue;
            this.lblBlurb.Location = new System.Drawing.Point(64, 228);
            this.lblBlurb.Size = new System.Drawing.Size(108, 32);
            this.lblBlurb.Text = "Blurb";
            this.lblBlurb.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnMark
            // 
            this.btnMark.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnMark.Image = ((System.Drawing.Image)(resources.GetObject("btnMark.Image")));
            this.btnMark.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
            this.btnMark.Location = new System.Drawing.Point(212, 228);
            this.btnMark.Size = new System.Drawing.Size(24, 24);
            this.btnMark.TransparentImage = false;
            this.btnMark.Click += new System.EventHandler(this.btnMark_Click);
            // 
            // btnRemoveAnswer
            // 
            this.btnRemoveAnswer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnRemoveAnswer.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnRemoveAnswer.ForeColor = System.Drawing.Color.Black;
            this.btnRemoveAnswer.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveAnswer.Image")));
            this.btnRemoveAnswer.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
            this.btnRemoveAnswer.Location = new System.Drawing.Point(4, 228);
            this.btnRemoveAnswer.Size = new System.Drawing.Size(24, 24);
            this.btnRemoveAnswer.Text = "2";
            this.btnRemoveAnswer.TransparentImage = false;
            this.btnRemoveAnswer.Click += new System.EventHandler(this.btnRemoveAnswer_Click);
            // 
            // btnPass
            // 
            this.btnPass.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnPass.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnPass.ForeColor = System.Drawing.Color.Black;
            this.btnPass.Image = ((System.Drawing.Image)(resources.GetObject("btnPass.Image")));
            this.btnPass.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
            this.btnPass.Location = new System.Drawing.Point(36, 228);
            this.btnPass.Size = new System.Drawing.Size(24, 24);
            this.btnPass.Text = "2";
            this.btnPass.TransparentImage = false;
            this.btnPass.Click += new System.EventHandler(this.btnPass_Click);
            // 
            // btnClock
            // 
            this.btnClock.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnClock.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnClock.ForeColor = System.Drawing.Color.Black;
            this.btnClock.Image = ((System.Drawing.Image)(resources.GetObject("btnClock.Image")));
            this.btnClock.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
            this.btnClock.Location = new System.Drawing.Point(172, 225);
            this.btnClock.Size = new System.Drawing.Size(32, 32);
            this.btnClock.Text = "99";
            this.btnClock.TransparentImage = false;
            this.btnClock.Visible = false;
            // 
            // lblPlayerName
            // 
            this.lblPlayerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblPlayerName.Location = new System.Drawing.Point(144, 28);
            this.lblPlayerName.Size = new System.Drawing.Size(94, 16);
            this.lblPlayerName.Text = "Player Name";
            this.lblPlayerName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(262, 268);
            this.Controls.Add(this.lblPlayerName);
            this.Controls.Add(this.btnClock);
            this.Controls.Add(this.btnPass);
            this.Controls.Add(this.btnRemoveAnswer);
            this.Controls.Add(this.btnMark);
            this.Controls.Add(this.lblBlurb);
            this.Controls.Add(this.lblAnswerScore);
            this.Controls.Add(this.lblQuestionNumber);
            this.Controls.Add(this.panAnswers);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.lblScore);
            this.Controls.Add(this.picLivesOne);
            this.Controls.Add(this.picLivesThree);
            this.Controls.Add(this.picLivesFive);
            this.Controls.Add(this.picLivesTwo);
            this.Controls.Add(this.picLivesFour);
            this.Controls.Add(this.scrollAnswer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Text = "Quiz Master";

        }
		#endregion


        #region new game event handlers
        private void startScreenControl_StartGame(object sender, EventArgs e)
        {
            StartNewGame();
        }
        #endregion

        #region Menu event handlers (e.g. menuItemNewGame_Click)
        /// <summary>
        /// The menu override leads to the same StartNewGame path as the start screen button.
        /// </summary>
        protected override void mnuNewGame_Click(object sender, System.EventArgs e)
        {
            StartNewGame();
        }
        #endregion

        #region Static Void Main
        /// <summary> 
        /// The main entry point for the application.
        /// </summary>
        static void Main() 
		{
            // Runs before the form is created, ahead of StartNewGame reading Global.AppUnlocked.
            Global.CheckAppUnlocked();
			Application.Run(new MainForm());
        }
        #endregion

        /// <summary>
        /// Draws a black outline one pixel outside the control. For lblScore at (4,4) sized 56x16
        /// it draws a rectangle at (3,3) of 57 by 17, ending at (60,20). The Right-3 and Bottom-3
        /// sizes give that margin for a control placed at (4,4). The pen is disposed after the
        /// single draw.
        /// </summary>
        private void DrawControlBorder(Graphics e, Control control)
        {
            Pen borderPen = new Pen(Color.Black);
            e.DrawRectangle(borderPen, control.Left - 1, control.Top - 1, control.Right - 3, control.Bottom - 3);
            borderPen.Dispose();
        }

        /// <summary>
        /// Repaints the outline around the score label on every paint of the form.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.DrawControlBorder(e.Graphics, this.lblScore);
        }

        #region initialise game
        /// <summary>
        /// Builds the display for a game taken from Global.CurrentGame. NoLivesLeft is hooked on
        /// every player, and TimeUp and EndOfQuestions on the game, before the first question is
        /// shown.
        /// </summary>
        private void InitialiseGame()
        {
            // Sets the scroll range before any question can need it.
            SetupAnswerScroll();
            this.lblScore.BackColor = Color.AliceBlue;
            this.currentGame = Global.CurrentGame;

            this.currentQuiz = currentGame.CurrentQuiz;
            for (int i = 0; i < currentGame.CurrentGameOptions.NumPlayers; i++)
            {
                currentGame.CurrentGameOptions.GetPlayerByIndex(i).NoLivesLeft += new PlayerInfo.NoLivesLeftHandler(currentPlayer_NoLivesLeft);
            }
            currentGame.TimeUp += new Game.TimeUpHandler(currentGame_TimeUp);
            currentGame.EndOfQuestions += new Game.EndOfQuestionsHandler(currentGame_EndOfQuestions);

            this.lblScore.Text = "0";
            this.btnClock.Visible = false;
            this.timerCountdown.Enabled = false;
            // Restores the live image, which currentPlayer_NoLivesLeft swaps for the dead one when
            // a game is lost.
            this.picLivesOne.Image = GetImage("QuizMaster.Images.Lives.bmp");
            // Re-enabled because EndCurrentGame disabled it at the end of the previous game.
            this.btnMark.Enabled = true;
            
            StartNextQuestion();
        }

        /// <summary>
        /// Resets per-question display state. It must run after currentQuestion is set, because
        /// ResetAnswers picks radio buttons or check boxes from currentQuestion.MultipleAnswers.
        /// The label reads, for example, "Question 3/20". With the timer option on, the countdown
        /// restarts from TimerSeconds on every question and the clock goes back to black. The
        /// helpline buttons and lives icons are then refreshed for the player whose turn it is.
        /// </summary>
        private void InitDisplayOfNewQuestion()
        {
            this.lblBlurb.Visible = false;
            this.lblBlurb.ForeColor = Color.Black;
            this.lblAnswerScore.Visible = false;
            ResetAnswers();
            this.lblQuestionNumber.Text = "Question " + currentGame.CurrentQuestionNumber.ToString() + "/" + currentGame.CurrentGameOptions.TotalQuestions;

            if (((QuizMasterGameOptions)currentGame.CurrentGameOptions).UseTimer)
            {
                currentGame.Timer = currentGame.CurrentGameOptions.TimerSeconds;
                btnClock.Text = currentGame.Timer.ToString();
                btnClock.Visible = true;
                btnClock.ForeColor = Color.Black;
                timerCountdown.Enabled = true;
            }
            else
            {
                this.timerCountdown.Enabled = false;
                this.btnClock.Visible = false;
            }
            UpdatePassesHelpLine();
            UpdateWrongAnswersHelpLine();
            AdjustLives();
        }

        /// <summary>
        /// Shows whose turn it is: the score label and helpline button text take the player's
        /// colour. The name is shown only with more than one player.
        /// </summary>
        private void UpdatePlayer()
        {
            this.lblScore.BackColor = currentPlayer.PlayerColor;
            this.lblScore.Text = currentPlayer.Score.ToString();
            this.btnPass.ForeColor = currentPlayer.PlayerColor;
            this.btnRemoveAnswer.ForeColor = currentPlayer.PlayerColor;
            if (currentGame.CurrentGameOptions.NumPlayers > 1)
            {
                this.lblPlayerName.Text = currentPlayer.PlayerName;
                this.lblPlayerName.Visible = true;
            }
            else
            {
                this.lblPlayerName.Visible = false;
            }

        }

        /// <summary>
        /// Order matters here. The question number is advanced first because both the question
        /// lookup and the label use it. The next player is chosen before the help buttons and lives
        /// are drawn. The question is fetched before InitDisplayOfNewQuestion because that looks up
        /// answer controls through it.
        /// </summary>
        private void StartNextQuestion()
        {
            currentGame.IncrementQuestionNumber();

            currentPlayer = currentGame.GetNextPlayer();
            this.UpdatePlayer();
            currentQuestion = currentQuiz.GetQuestionByID(currentGame.CurrentQuizInfo.GetNextQuestionIDForDifficulty(currentGame.CurrentQuestionNumber, currentGame.CurrentGameOptions.QuestionOrder, currentGame.CurrentGameOptions.DifficultyLevel));
            this.InitDisplayOfNewQuestion();
            this.lblQuestion.Text = currentQuestion.QuestionText;
            // The shuffle happens once, before answers are placed; answer index i goes to control
            // i+1, and marking and passing use the same mapping, so the shuffled order holds until
            // the next question.
            currentQuestion.ShuffleAnswerArray();
            
            // Set to true by SetAnswersToNewQuestion if any of the four answers is long enough,
            // then applied to all four controls at once.
            bool expandAnswers = false;
            for (int i = 0; i < 4; i++)
            {
                SetAnswersToNewQuestion(currentQuestion.GetAnswerByIndex(i).AnswerText, GetAnswerControl(i + 1), ref expandAnswers);
            }

            ExpandAnswers(expandAnswers);

            currentGame.CurrentQuestionDifficulty = currentQuestion.Difficulty;
            // In DoublePoints mode the label gains the first character of the difficulty's enum
            // name, for example "Question 3/20   (X)".
            if (currentGame.CurrentGameOptions.DifficultyLevel == GameDifficulty.DoublePoints)
            {
                this.lblQuestionNumber.Text += "   (" + currentQuestion.Difficulty.ToString().Substring(0, 1) + ")";
            }

            // Hides the control set not used by this question, since SetAnswersToNewQuestion only
            // shows controls of the current kind.
            this.RemoveRedundantAnswerControls(currentQuestion.MultipleAnswers);
        }

        /// <summary>
        /// Sets all four current answer controls to the same width, 474 or 226 pixels. Left is set
        /// back to 0, clearing any offset left by the scroll bar on the previous question.
        /// </summary>
        private void ExpandAnswers(bool expandAnswers)
        {
            int expandedWidth = minAnswerWidth;
            if (expandAnswers)
            {
                expandedWidth = maxAnswerWidth;
                scrollAnswer.Visible = true;
            }
            else
            {
                expandedWidth = minAnswerWidth;
                scrollAnswer.Visible = false;
            }
            for (int i = 0; i < 4; i++)
            {
                this.GetAnswerControl(i + 1).Width = expandedWidth - 6;
                this.GetAnswerControl(i + 1).Left = 0;
            }
        }

        /// <summary>
        /// With a maximum of 248, both the small and the large step are 248 / 15 = 16 pixels in
        /// integer division.
        /// </summary>
        private void SetupAnswerScroll()
        {
            this.scrollAnswer.Maximum = 248;	// taken from width of screen - width of answers panel		
            this.scrollAnswer.SmallChange = scrollAnswer.Maximum / 15;
            this.scrollAnswer.LargeChange = scrollAnswer.Maximum / 15;
        }

        /// <summary>
        /// Null or empty answer text hides the control, so a question with fewer than four answers
        /// shows fewer controls. The flag is only ever set to true here, never cleared, so one
        /// answer of 35 or more characters widens all of them while 34 characters does not.
        /// </summary>
        private void SetAnswersToNewQuestion(string answerText, Control answerControl, ref bool expandAnswers)
        {
            if (answerText != null && answerText.Length != 0)
            {
                answerControl.Text = answerText;
                answerControl.Visible = true;
            }
            else
            {
                answerControl.Visible = false;
                answerControl.Text = "";
            }
            if (answerText != null && answerText.Length >= charactersToExpandAnswers)
            {
                expandAnswers = true;
            }
        }

        /// <summary>
        /// Called once a second while the countdown runs. Below 4 seconds the clock turns red and
        /// ticks, unless effects volume is 0 or the timer has reached 0. The text is updated only
        /// while Timer is above -1, so the clock stops at "0". InitDisplayOfNewQuestion resets the
        /// colour to black.
        /// </summary>
        private void timerCountdown_Tick(object sender, EventArgs e)
        {
            currentGame.DecrementTimer();
            if (currentGame.Timer < 4)
            {
                this.btnClock.ForeColor = Color.Red;
                if (Global.SfxVolume != 0 &&currentGame.Timer != 0)
                {
                    SoundUtilities s = new SoundUtilities();
                    s.PlaySound(SoundEffect.Tick);
                }
            }
            if (currentGame.Timer > -1)
            {
                this.btnClock.Text = currentGame.Timer.ToString();
            }

        }

        /// <summary>
        /// The GameOver check lets the end-of-game dialog run once, even if a lost last life
        /// already ended the game, because EndCurrentGame sets GameOver before EndOfGameMessage
        /// runs.
        /// </summary>
        private void currentGame_EndOfQuestions(object sender, EventArgs e)
        {
            if (!currentGame.GameOver)
            {
                this.EndCurrentGame();
                EndOfGameMessage();
            }
        }

        /// <summary>
        /// Marks the question automatically. Passing the timer as sender makes btnMark_Click mark
        /// even with no answer selected, and the wrong and right sounds in MarkQuestion are skipped
        /// while Timer is 0, so only the alarm is heard.
        /// </summary>
        private void currentGame_TimeUp(object sender, EventArgs e)
        {
            SoundUtilities s = new SoundUtilities();
            s.PlaySound(SoundEffect.AlarmRinging);
            lblBlurb.Text = "Time Up!";
            lblBlurb.Visible = true;
            this.timerCountdown.Enabled = false;
            this.btnMark_Click(this.timerCountdown, null);
        }

        /// <summary>
        /// Icon N for N from 2 to 5 shows when the player has at least N lives. With 3 lives, icons
        /// Three and Two show and Four and Five hide. Icon One is never hidden; only its image
        /// changes when the lives run out.
        /// </summary>
        private void AdjustLives()
        {
            this.picLivesFive.Visible = (currentPlayer.Lives == 5 || currentPlayer.Lives > 5);
            this.picLivesFour.Visible = (currentPlayer.Lives == 4 || currentPlayer.Lives > 4);
            this.picLivesThree.Visible = (currentPlayer.Lives == 3 || currentPlayer.Lives > 3);
            this.picLivesTwo.Visible = (currentPlayer.Lives == 2 || currentPlayer.Lives > 2);

        }
        #endregion
 
        /// <summary>
        /// Swaps in the dead-lives image and ends the game once, guarded by GameOver like the
        /// end-of-questions handler.
        /// </summary>
        private void currentPlayer_NoLivesLeft(object sender, EventArgs e)
        {
            if (!currentGame.GameOver)
            {
                picLivesOne.Image = GetImage("QuizMaster.Images.Lives_Dead.bmp");
                this.EndCurrentGame();
                EndOfGameMessage();
            }
        }

        /// <summary>
        /// Builds the game-over text, records highscores, then shows the message box followed by
        /// the modal highscores form. With several players the list is sorted by score. For
        /// example, scores 40, 25 and 10 with no tie give "1. A wins with 40!" followed by "2. B -
        /// 25" and "3. C - 10". On a tie the first line names the shared score and the first sorted
        /// player. A single player gets the miss text unless a highscore is inserted, which
        /// replaces it.
        /// </summary>
        private void EndOfGameMessage()
        {
            int newHighscoreID;
            
            SoundUtilities s = new SoundUtilities();
            s.PlaySound(SoundEffect.GameOver);

            Highscores highscores = new Highscores();
            currentGame.GetPlayerWithHighestScore();
            string msgText="";
            if (currentGame.CurrentGameOptions.NumPlayers > 1)
            {
                currentGame.SortPlayersByScore();
                if (currentGame.IsTopScoreTied())
                {
                    msgText = "It's a tie with " + currentGame.CurrentGameOptions.GetPlayerByIndex(0).Score.ToString() + " points!\n";
                    msgText += "1. " + currentGame.CurrentGameOptions.GetPlayerByIndex(0).PlayerName + " - " + currentGame.CurrentGameOptions.GetPlayerByIndex(0).Score.ToString() + "\n";

                }
                else
                {
                    msgText = "1. " + currentGame.CurrentGameOptions.GetPlayerByIndex(0).PlayerName + " wins with " + currentGame.CurrentGameOptions.GetPlayerByIndex(0).Score.ToString() + "!\n";
                }
                for (int x = 1; x < currentGame.CurrentGameOptions.NumPlayers; x++)
                {
                    msgText += (x + 1).ToString() + ". " + currentGame.CurrentGameOptions.GetPlayerByIndex(x).PlayerName + " - " + currentGame.CurrentGameOptions.GetPlayerByIndex(x).Score.ToString() + "\n";
                }
            }
            else
            {
                msgText = "Whoops - Your score didn't make it into the Top Ten!";
            }

            // Returns -1 when no player's score was added; any other value is passed to the
            // highscores form as LastAddedHighscoreID, and it also triggers the applause once the
            // message box is closed.
            newHighscoreID = highscores.CheckAndInsertNewHighscore(currentGame.CurrentGameOptions.Players);
            HighscoresForm f = new HighscoresForm();
            if (newHighscoreID != -1)
            {
                if (currentGame.CurrentGameOptions.NumPlayers > 1)
                {
                    msgText += "\nNew Top Ten highscores...";
                }
                else
                {
                    msgText = "Congratulations - you've made the Top Ten!";
                }
                f.LastAddedHighscoreID = newHighscoreID;
            }
            f.LoadHighscores();
            MessageBox.Show(msgText, "  Game Over", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            if (newHighscoreID != -1)
            {
                    s.PlaySound(SoundEffect.Applause);
            }
            f.ShowDialog();
            f.Dispose();

            // Brings the start screen back over the game controls so the next game can be started.
            _startScreenControl.Visible = true;
        }

        #region Form event handlers

        /// <summary>
        /// Clears only the controls of the current question's kind, which are the ones about to be
        /// shown. It also re-enables the helpline buttons, which MarkQuestion disabled; whether
        /// they are visible is decided afterwards by the helpline update methods.
        /// </summary>
        private void ResetAnswers()
        {
            ResetAnswerControl(GetAnswerControl(1));
            ResetAnswerControl(GetAnswerControl(2));
            ResetAnswerControl(GetAnswerControl(3));
            ResetAnswerControl(GetAnswerControl(4));
            this.lblAnswerScore.Visible = false;
            EnableControls(true);
        }

        /// <summary>
        /// Any control that is not a RadioButton is cast to CheckBox, so only the eight answer
        /// controls may be passed. The lavender background clears the green or salmon set by
        /// marking.
        /// </summary>
        private void ResetAnswerControl(Control control)
        {
            if (control is RadioButton)
            {
                ((RadioButton)control).Checked = false;
            }
            else
            {
                ((CheckBox)control).Checked = false;
            }
            control.BackColor = Color.Lavender;
        }

        private void EnableControls(bool enabled)
        {
            this.btnPass.Enabled = enabled;
            this.btnRemoveAnswer.Enabled = enabled;
        }

        /// <summary>
        /// Loads an image embedded in the assembly by its manifest resource name, such as
        /// "QuizMaster.Images.Mark.bmp". A missing resource shows a message and breaks into the
        /// debugger.
        /// </summary>
        private Image GetImage(string filenamePath)
        {
            Assembly exe = System.Reflection.Assembly.GetExecutingAssembly();
            using (Stream imageStream = exe.GetManifestResourceStream(filenamePath))
            {
                if (imageStream == null)
                {
                    string[] manifestNames = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();
                    MessageBox.Show("File " + filenamePath + " not embedded correctly!");
                    System.Diagnostics.Debugger.Break();
                }
                return new Bitmap(imageStream);
            }

        }
        #endregion

        #region Mark code
        //////////////////////// Marking code ////////////////////////
        private void MarkQuestion()
        {
            // The timer stops and the helpline buttons are disabled first, so no pass or removal
            // can change the answers after marking. The answer counts as right only if every
            // correct answer is checked and no wrong one is. For example, with two correct answers
            // and only one checked, 1 is not 2, so it is wrong.
            this.timerCountdown.Enabled = false;
            this.EnableControls(false);
            int answeredCorrectly = 0;
            int answeredWrong = 0;
            DisplayAnswer(GetAnswerControl(1), 1, ref answeredCorrectly, ref answeredWrong);
            DisplayAnswer(GetAnswerControl(2), 2, ref answeredCorrectly, ref answeredWrong);
            DisplayAnswer(GetAnswerControl(3), 3, ref answeredCorrectly, ref answeredWrong);
            DisplayAnswer(GetAnswerControl(4), 4, ref answeredCorrectly, ref answeredWrong);

            bool correct = false;
            if (answeredCorrectly == currentQuestion.NumberOfCorrectAnswers && answeredWrong == 0)
            {
                correct = true;
            }
            AssignNewScore(correct);

            if (!correct)
            {
                if (currentGame.Timer != 0)
                {
                SoundUtilities s = new SoundUtilities();
                s.PlaySound(SoundEffect.WrongMove);
                }
                // Lets the marked colours and score label paint before DecrementLife runs.
                Application.DoEvents();
                currentPlayer.DecrementLife();
            }
            else if (currentGame.Timer != 0)
            {
                SoundUtilities s = new SoundUtilities();
                s.PlaySound(SoundEffect.BubblePop);
            }
            AdjustLives();
        }

        /// <summary>
        /// The score change comes from the game. A right answer shows "+N" in green; a wrong one
        /// shows "Wrong!" in red, with the amount only when it is negative. The total is read from
        /// the player after the calculation.
        /// </summary>
        private void AssignNewScore(bool answeredCorrectly)
        {
            int newScore = currentGame.CalculateScoreForQuestion(answeredCorrectly);
            if (answeredCorrectly)
            {
                this.lblAnswerScore.Text = "+" + newScore.ToString();
                this.lblAnswerScore.ForeColor = Color.Green;
            }
            else
            {
                if (newScore < 0)
                {
                    this.lblAnswerScore.Text = "Wrong!  " + newScore.ToString();
                }
                else
                {
                    this.lblAnswerScore.Text = "Wrong!";
                }
                this.lblAnswerScore.ForeColor = Color.Red;
            }
            lblScore.Text = currentPlayer.Score.ToString();
            lblAnswerScore.Visible = true;
        }

        /// <summary>
        /// Colours one answer and adds to the counters. Checked and correct turns green and counts
        /// as right. Checked and wrong turns salmon and counts as wrong. An unchecked correct
        /// answer also turns green so the player sees it, while an unchecked wrong answer stays
        /// lavender.
        /// </summary>
        private void DisplayAnswer(Control answerControl, int answerNumber, ref int answeredCorrectly, ref int answeredWrong)
        {
            int answerIndex = answerNumber - 1;

            if (IsAnswerControlChecked(answerControl))
            {
                if (currentQuestion.GetAnswerByIndex(answerIndex).Correct)
                {
                    answeredCorrectly = answeredCorrectly + 1;
                    answerControl.BackColor = Color.LimeGreen;
                }
                else
                {
                    answeredWrong = answeredWrong + 1;
                    answerControl.BackColor = Color.Salmon;
                }
            }
            else if (currentQuestion.GetAnswerByIndex(answerIndex).Correct)
            {
                answerControl.BackColor = Color.LimeGreen;
            }
        }

        /// <summary>
        /// Paused is toggled on each press. When it becomes true the answers are marked and the
        /// button turns into an arrow; the next press, turning it false, starts the next question
        /// and restores the mark image. Pressing with nothing selected, unless sent by the timer,
        /// buzzes and puts Paused back to false so the next press tries again. GameOver may be set
        /// by the end-of-game handlers during the calls in the marking branch, and in that case the
        /// arrow and next-player blurb are skipped. The replaced image is disposed after the new
        /// one is set.
        /// </summary>
        private void btnMark_Click(object sender, System.EventArgs e)
        {
            currentGame.Paused = !currentGame.Paused;
            if (currentGame.Paused)
            {
                if (IsAtLeastOneAnswerSelected() || sender is System.Windows.Forms.Timer)
                {
                    this.MarkQuestion();
                    currentGame.IncrementQuestionNumber(true);

                    if (!currentGame.GameOver)
                    {
                        if (currentGame.CurrentGameOptions.NumPlayers > 1)
                        {
                            lblBlurb.ForeColor = currentGame.GetNextPlayer(true).PlayerColor;
                            lblBlurb.Text = currentGame.GetNextPlayer(true).PlayerName + ":\n Get Ready";
                            lblBlurb.Visible = true;
                        }
                        Image markImage = this.btnMark.Image;
                        this.btnMark.Image = GetImage("QuizMaster.Images.RightArrow.bmp");
                        markImage.Dispose();
                    }
                }
                else
                {
                    SoundUtilities s = new SoundUtilities();
                    s.PlaySound(SoundEffect.WrongMove);
                    currentGame.Paused = false;
                }
            }
            else
            {
                this.StartNextQuestion();
                Image arrowImage = this.btnMark.Image;
                this.btnMark.Image = GetImage("QuizMaster.Images.Mark.bmp");
                arrowImage.Dispose();
            }
        }

        #endregion

        #region Remove code
        //////////////////////// Remove code ////////////////////////
        private void RemoveWrongAnswer()
        {
            // Hides at most one answer per call, the first visible wrong one. With answer 2 wrong
            // but already hidden and answer 3 wrong, answer 3 is hidden. If no wrong answer is
            // left visible, nothing changes.
            for (int i = 1; i < 5; i++)
            {
                if (!currentQuestion.GetAnswerByIndex(i - 1).Correct && this.GetAnswerControl(i).Visible)
                {
                    this.GetAnswerControl(i).Visible = false;
                    break;
                }
            }
        }

        #region Remove Control Event Handler
        /// <summary>
        /// Uses one of the player's remove cards; the button hides once the count reaches zero.
        /// </summary>
        private void btnRemoveAnswer_Click(object sender, System.EventArgs e)
        {
            SoundUtilities s = new SoundUtilities();
            s.PlaySound(SoundEffect.Helpline);
            lblBlurb.Text = "Removed a\nwrong answer";
            lblBlurb.Visible = true;
            currentPlayer.DecrementWrongAnswerCard();
            RemoveWrongAnswer();
            UpdateWrongAnswersHelpLine();
        }
        #endregion

        /// <summary>
        /// The button is hidden when helplines are off or the player has no cards left; otherwise
        /// its text shows the cards remaining.
        /// </summary>
        private void UpdateWrongAnswersHelpLine()
        {
            if (!currentGame.CurrentGameOptions.AllowHelplines || currentPlayer.WrongAnswerCards == 0)
            {
                btnRemoveAnswer.Visible = false;
            }
            else
            {
                btnRemoveAnswer.Text = currentPlayer.WrongAnswerCards.ToString();
                btnRemoveAnswer.Visible = true;
            }
        }

        #endregion

        #region Pass code
        //////////////////////// Pass code ////////////////////////

        private void UpdatePassesHelpLine()
        {
            // Same rule as the remove button, applied to the player's pass cards.
            if (!currentGame.CurrentGameOptions.AllowHelplines || currentPlayer.PassCards == 0)
            {
                btnPass.Visible = false;
            }
            else
            {
                btnPass.Text = currentPlayer.PassCards.ToString();
                btnPass.Visible = true;
            }
        }

        #region Pass Control Event Handler
        /// <summary>
        /// Uses a pass card by checking every correct answer and unchecking the rest. The question
        /// is still marked only when the mark button is pressed, and it then scores as right.
        /// </summary>
        private void btnPass_Click(object sender, System.EventArgs e)
        {
            SoundUtilities s = new SoundUtilities();
            s.PlaySound(SoundEffect.Helpline);
            lblBlurb.Text = "Pass?\nTry this...";
            lblBlurb.Visible = true;
            currentPlayer.DecrementPassCard();
            SelectCorrectAnswers();
            UpdatePassesHelpLine();
        }
        #endregion

        /// <summary>
        /// Moves all four answer controls left by the scroll value. Value 0 puts them at x 2, and
        /// value 248 puts them at -246, so a 474-pixel answer ends at x 228 inside the 232-pixel
        /// panel.
        /// </summary>
        private void scrollAnswer_ValueChanged(object sender, System.EventArgs e)
        {
            for (int i = 0; i < 4; i++)
            {
                GetAnswerControl(i + 1).Left = -this.scrollAnswer.Value + 2;
            }
        }
        #endregion
        #region Answer controls

        /// <summary>
        /// Reads currentQuestion, so it must not be called before the first question is loaded.
        /// </summary>
        private Control GetAnswerControl(int answerNumber)
        {
            return GetAnswerControl(answerNumber, currentQuestion.MultipleAnswers);
        }

        /// <summary>
        /// Numbers outside 1 to 4 return optAnswerOne, the initial value, for either kind of
        /// question.
        /// </summary>
        private Control GetAnswerControl(int answerNumber, bool hasMultipleAnswers)
        {
            Control chosenAnswerControl = optAnswerOne;
            if (hasMultipleAnswers)
            {
                switch (answerNumber)
                {
                    case 1:
                        chosenAnswerControl = chkAnswerOne;
                        break;
                    case 2:
                        chosenAnswerControl = chkAnswerTwo;
                        break;
                    case 3:
                        chosenAnswerControl = chkAnswerThree;
                        break;
                    case 4:
                        chosenAnswerControl = chkAnswerFour;
                        break;
                }
            }
            else
            {
                switch (answerNumber)
                {
                    case 1:
                        chosenAnswerControl = optAnswerOne;
                        break;
                    case 2:
                        chosenAnswerControl = optAnswerTwo;
                        break;
                    case 3:
                        chosenAnswerControl = optAnswerThree;
                        break;
                    case 4:
                        chosenAnswerControl = optAnswerFour;
                        break;
                }
            }

            return chosenAnswerControl;
        }

        /// <summary>
        /// Runs over all four controls, including any hidden by a remove card.
        /// </summary>
        private void SelectCorrectAnswers()
        {
            for (int y = 1; y < 5; y++)
            {
                CheckAndSelectAnswerControl(GetAnswerControl(y), y);
            }
        }

        /// <summary>
        /// Any control that is not a RadioButton is treated as a CheckBox.
        /// </summary>
        private bool IsAnswerControlChecked(Control control)
        {
            bool result = false;
            if (control is RadioButton)
            {
                result = ((RadioButton)control).Checked;
            }
            else
            {
                result = ((CheckBox)control).Checked;
            }
            return result;
        }

        /// <summary>
        /// True as soon as any of the four current answer controls is checked; the count is only
        /// compared with zero.
        /// </summary>
        private bool IsAtLeastOneAnswerSelected()
        {
            bool selected = false;
            int numAnswersSelected = 0;
            for (int i = 1; i < 5; i++)
            {
                if (IsAnswerControlChecked(GetAnswerControl(i)))
                {
                    numAnswersSelected++;
                }
            }
            if (numAnswersSelected > 0)
            {
                selected = true;
            }
            return selected;
        }

        /// <summary>
        /// Sets the control to match the answer at the same shuffled index: checked when correct,
        /// unchecked when wrong.
        /// </summary>
        private void CheckAndSelectAnswerControl(Control answerControl, int answerNumber)
        {
            if (currentQuestion.GetAnswerByIndex(answerNumber - 1).Correct)
            {
                if (answerControl is RadioButton)
                {
                    ((RadioButton)answerControl).Checked = true;
                }
                else
                {
                    ((CheckBox)answerControl).Checked = true;
                }
            }
            else
            {
                if (answerControl is RadioButton)
                {
                    ((RadioButton)answerControl).Checked = false;
                }
                else
                {
                    ((CheckBox)answerControl).Checked = false;
                }
            }

        }
        #endregion

        /// <summary>
        /// Hides the whole unused set. The used set's visibility was already decided from each
        /// answer's text.
        /// </summary>
        private void RemoveRedundantAnswerControls(bool multipleAnswers)
        {
            if (multipleAnswers)
            {
                this.optAnswerOne.Visible = false;
                this.optAnswerTwo.Visible = false;
                this.optAnswerThree.Visible = false;
                this.optAnswerFour.Visible = false;
            }
            else
            {
                this.chkAnswerOne.Visible = false;
                this.chkAnswerTwo.Visible = false;
                this.chkAnswerThree.Visible = false;
                this.chkAnswerFour.Visible = false;
            }

        }

    }
}
