/*
 * Three xUnit facts drive the program's forms, reaching private fields and handlers by name
 * through TestQuizzes.Field and TestQuizzes.Call. Each form runs inside a DialogCloser, and its
 * Closed count is checked against the warnings that are expected. The facts check that failed
 * unlock codes leave the program locked, and that game options are saved and read back. They also
 * check that an emptied timer box blocks both closing and starting, and that a game played to its
 * end brings back the start screen and writes one highscore.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using QuizMaster;
using TorvoRia.Trivia.QuizEngine;
using Xunit;

namespace QuizMaster.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void RegistrationRefusesAWrongCodeAndStaysLocked()
        {
            using (SplashForm splash = new SplashForm())
            using (DialogCloser closer = new DialogCloser())
            {
                splash.Show();
                // A wrong code and an empty one both fail in Global.UnlockApp and each shows one
                // warning, so Closed ends at 2 and the splash is still visible.
                foreach (string code in new string[] { "WRONG", "" })
                {
                    ((TextBox)TestQuizzes.Field(splash, "txtUnlockCode")).Text = code;
                    ((Button)TestQuizzes.Field(splash, "btnUnlock")).PerformClick();
                }
                Assert.Equal(2, closer.Closed);
                Assert.True(splash.Visible);
            }
            // BaseForm's comment says CheckAppUnlocked counts any value in the registration key as
            // unlocked, so a false result means the failed attempts stored nothing there.
            Assert.False(Global.AppUnlocked);
            Assert.False(Global.CheckAppUnlocked());
        }

        [Fact]
        public void GameOptionsAreReadBackAndLeaveTheProgramLocked()
        {
            // The shipped quiz has to be in TestQuizzes.QuizFolder before the options form opens,
            // and a later assert checks that the file is still there.
            TestQuizzes.InstallShippedQuiz();
            using (GameOptionsForm options = new GameOptionsForm())
            using (DialogCloser closer = new DialogCloser())
            {
                ((NumericUpDown)TestQuizzes.Field(options, "numLives")).Value = 4;
                ((TextBox)TestQuizzes.Field(options, "txtPlayerOne")).Text = "Alice";
                // The handler is called directly, without showing the form, so it saves the
                // options and sets DialogResult to Yes.
                TestQuizzes.Call(options, "btnStart_Click", options, EventArgs.Empty);
                Assert.Equal(DialogResult.Yes, options.DialogResult);
            }
            using (GameOptionsForm options = new GameOptionsForm())
            using (DialogCloser closer = new DialogCloser())
            {
                // A new form reads back what the first one saved: four lives and Alice as player
                // one.
                Assert.Equal(4, ((NumericUpDown)TestQuizzes.Field(options, "numLives")).Value);
                Assert.Equal("Alice", ((TextBox)TestQuizzes.Field(options, "txtPlayerOne")).Text);

                // Closing with the timer's typing box emptied is refused: the form stays open
                // and the good quiz file stays in the list.
                NumericUpDown timerSeconds = (NumericUpDown)TestQuizzes.Field(options, "numTimerSeconds");
                options.Show();
                // Controls[1] of a NumericUpDown is its text box, so this empties the typed text
                // while leaving Value as it was.
                timerSeconds.Controls[1].Text = "";
                options.Close();
                // One warning was shown and closed, and the close was cancelled, so the form stays
                // visible.
                Assert.Equal(1, closer.Closed);
                Assert.True(options.Visible);
                Assert.NotEqual(DialogResult.Yes, options.DialogResult);
                Assert.True(File.Exists(Path.Combine(TestQuizzes.QuizFolder, "MultiplicationTables1to12.quz")));
                // Setting Text on the NumericUpDown fills the box again, and the start click then
                // succeeds.
                timerSeconds.Text = "15";
                TestQuizzes.Call(options, "btnStart_Click", options, EventArgs.Empty);
                Assert.Equal(DialogResult.Yes, options.DialogResult);
            }
            // Shown modally, as MainForm shows it, the start button with the timer's box emptied
            // keeps the form open and makes no game; filled in again, it starts one.
            using (GameOptionsForm options = new GameOptionsForm())
            using (DialogCloser closer = new DialogCloser())
            {
                // The current game is kept so the test can show that a refused start makes no new
                // Game and an accepted start replaces it.
                Game lastGame = Global.CurrentGame;
                NumericUpDown timerSeconds = (NumericUpDown)TestQuizzes.Field(options, "numTimerSeconds");
                Button start = (Button)TestQuizzes.Field(options, "btnStart");
                bool closed = false, keptOpen = false;
                options.FormClosed += delegate { closed = true; };
                // ShowDialog blocks, so both clicks run from the Shown handler inside the modal
                // loop, and the Yes from the second click ends ShowDialog.
                options.Shown += delegate
                {
                    timerSeconds.Controls[1].Text = "";
                    ((TabControl)TestQuizzes.Field(options, "tabGameOptions")).SelectedIndex = 2;
                    start.PerformClick();
                    // Records that the first click neither closed the form nor replaced
                    // Global.CurrentGame.
                    keptOpen = !closed && Global.CurrentGame == lastGame;
                    timerSeconds.Text = "15";
                    start.PerformClick();
                };
                Assert.Equal(DialogResult.Yes, options.ShowDialog());
                Assert.True(keptOpen);
                Assert.NotSame(lastGame, Global.CurrentGame);
            }
            Assert.False(Global.CheckAppUnlocked());
        }

        [Fact]
        public void AGameRunsToGameOverAndItsHighscoreIsWritten()
        {
            TestQuizzes.InstallShippedQuiz();
            // The highscores are cleared first so that Assert.Single counts only this game's
            // entry.
            new Highscores().DeleteHighscores();
            using (MainForm mainForm = new MainForm())
            using (DialogCloser closer = new DialogCloser())
            {
                mainForm.Show();
                Control startScreen = (Control)TestQuizzes.Field(mainForm, "_startScreenControl");
                ((Button)TestQuizzes.Field(startScreen, "btnStartGame")).PerformClick();
                // The start button hides the overlay and starts Global.CurrentGame at question 1.
                Assert.False(startScreen.Visible);
                Game game = Global.CurrentGame;
                Assert.Equal(1, game.CurrentQuestionNumber);
                // IncrementQuestionNumber(true) returns 2, yet CurrentQuestionNumber still reads 1
                // afterwards.
                Assert.Equal(2, game.IncrementQuestionNumber(true));
                Assert.Equal(1, game.CurrentQuestionNumber);

                object timer = TestQuizzes.Field(mainForm, "timerCountdown");
                // Each btnMark_Click call, sent with the countdown timer as sender, moves the game
                // on, and the 100-call bound makes a game that never ends fail the assert instead
                // of hanging.
                for (int i = 0; i < 100 && !game.GameOver; i++)
                {
                    TestQuizzes.Call(mainForm, "btnMark_Click", timer, null);
                }
                Assert.True(game.GameOver);
                // When the game is over, the start screen is shown again.
                Assert.True(startScreen.Visible);

                Highscores highscores = new Highscores();
                Assert.Single(highscores.HighScoreArray);
                // The single entry carries the first player's name.
                Assert.Equal(game.CurrentGameOptions.GetPlayerByIndex(0).PlayerName, highscores.GetHighscoreByIndex(0).Name);
            }
        }
    }
}
