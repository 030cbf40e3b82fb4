/*
 * Builds quiz files for the tests and lets them reach the program's non-public members and
 * dialogs. Write lays out a plain quiz whose questions follow a fixed pattern, then has the engine
 * re-save it encrypted with Global.EncryptionKey. Read opens such a file with the same key, and
 * DialogCloser dismisses modal dialogs so that tests calling form code do not wait for a click.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using QuizMaster;
using TorvoRia.Common.CompactFramework;
using TorvoRia.Trivia.QuizEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuizMaster.Tests
{
    /// <summary>
    /// Quiz files written with the engine's own writer, and the program's quiz folder.
    /// </summary>
    static class TestQuizzes
    {
        /// <summary>
        /// The path is rooted with no drive, so it resolves on the current drive.
        /// </summary>
        public const string QuizFolder = @"\Program Files\TorvoRia\Quizzes";

        public static string NewFolder()
        {
            // A GUID in N format gives each caller its own empty folder under the temp path.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Question n reads "Question n?", answer n+1 of it is "Right n", and its difficulty
        /// cycles Easy, Medium, Hard.
        /// </summary>
        public static string Write(string folder, string name, string owner, int totalQuestions)
        {
            string fileName = Path.Combine(folder, name + ".quz");
            StringBuilder sb = new StringBuilder("<Quiz><Header><ID>7</ID><Name>" + name + "</Name><Category>General</Category>"
                + "<TotalQuestions>0</TotalQuestions><Version>2.1</Version><Description>A test quiz</Description>"
                + "<Author>Tester</Author><Copyright>None</Copyright><Owner>" + owner + "</Owner></Header>");
            for (int id = 1; id <= totalQuestions; id++)
            {
                Question question = new Question(false, null);
                question.QuestionID = id;
                question.QuestionText = "Question " + id + "?";
                for (int a = 0; a < 4; a++)
                {
                    Answer answer = new Answer[] { question.AnswerOne, question.AnswerTwo, question.AnswerThree, question.AnswerFour }[a];
                    // Index id % 4 holds the right answer, so question 6 gets Right 6 at index 2
                    // and Wrong 6 at the other three.
                    answer.AnswerText = (a == id % 4 ? "Right " : "Wrong ") + id;
                }
                // The single bit sits at the same index as the Right answer.
                question.CorrectAnswers = 1 << (id % 4);
                // The expression (id - 1) % 3 + 1 gives 1, 2, 3, 1, ... for IDs 1, 2, 3, 4, which
                // the tests read as Easy, Medium, Hard.
                question.Difficulty = (QuizDifficulty)((id - 1) % 3 + 1);
                sb.Append("<Question>" + question.GetQuestionString(false, -1) + "</Question>");
            }
            File.WriteAllText(fileName, sb.Append("</Quiz>").ToString());
            // The file is read back unencrypted and re-saved through the engine, which, as the
            // tests show, writes the real question total and encrypts the file in place.
            new Quiz(new QuizHeader(fileName, false, null)).CreateQuizFileFromQuiz(true, true, true, false, Global.EncryptionKey, true);
            return fileName;
        }

        public static QuizHeader Read(string fileName)
        {
            return new QuizHeader(fileName, true, new EncryptionUtilities(true, true, Global.EncryptionKey));
        }

        public static void InstallShippedQuiz()
        {
            Directory.CreateDirectory(QuizFolder);
            File.Copy(ShippedQuiz, Path.Combine(QuizFolder, Path.GetFileName(ShippedQuiz)), true);
        }

        public static string ShippedQuiz
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Quizzes", "MultiplicationTables1to12.quz"); }
        }

        public static object Field(object target, string name)
        {
            // An unknown name makes GetField return null, so the call throws
            // NullReferenceException.
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // Anything the invoked method throws arrives wrapped in TargetInvocationException.
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }
    }

    /// <summary>
    /// Closes every modal dialog, message boxes included, the topmost first as a player would, and counts them.
    /// </summary>
    class DialogCloser : IDisposable
    {
        private Timer timer = new Timer();
        public int Closed;

        public DialogCloser()
        {
            // A Windows Forms timer ticks on the thread that created it, and only while that
            // thread pumps messages, as a modal dialog's own loop does.
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Scans from the last opened form back and closes at most one modal form per tick.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form form = Application.OpenForms[i];
                    if (form.Modal)
                    {
                        Closed++;
                        form.Close();
                        break;
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
