/*
 * Exercises the quiz engine on quiz files built by TestQuizzes.Write: reading encrypted headers,
 * creating the info file, picking question IDs by difficulty and order, decrypting questions,
 * stamping the owner, loading highscores and matching trial lists. StartInfo and Ask act as a
 * game: the first opens the info file, creating it once, and the second asks for question numbers
 * 1 to count in turn. Questions cycle Easy, Medium, Hard by ID, so the expected IDs follow from ID
 * arithmetic; for example, Medium in a 90-question quiz holds IDs 2, 5, ..., 89.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using QuizMaster;
using TorvoRia.Common.CompactFramework;
using TorvoRia.Trivia.QuizEngine;
using Xunit;

namespace QuizMaster.Tests
{
    public class QuizEngineTests
    {
        /// <summary>
        /// A second call on the same header reuses the file already made, together with anything
        /// recorded in it by earlier games.
        /// </summary>
        private static QuizInfo StartInfo(QuizHeader header, GameDifficulty difficulty, QuizInfoSortOrder order)
        {
            // As GameOptionsForm.btnStart_Click: the info file is made when the quiz is first played.
            if (!File.Exists(header.QuizInfoFileName))
            {
                new Quiz(header).CreateQuizInfoFileFromQuiz();
            }
            return new QuizInfo(header.QuizInfoFileName, difficulty, 10, order);
        }

        /// <summary>
        /// Returns the IDs handed out for question numbers 1 to count, in asking order.
        /// </summary>
        private static ArrayList Ask(QuizInfo info, int count, QuizInfoSortOrder order, GameDifficulty difficulty)
        {
            ArrayList ids = new ArrayList();
            for (int number = 1; number <= count; number++)
            {
                ids.Add(info.GetNextQuestionIDForDifficulty(number, order, difficulty));
            }
            return ids;
        }

        [Fact]
        public void AQuizFileIsListedWithItsEncryptedHeader()
        {
            string fileName = TestQuizzes.Write(TestQuizzes.NewFolder(), "Capitals", Quiz.OwnerShippedQuizConst, 12);
            QuizHeader header = TestQuizzes.Read(fileName);

            Assert.True(header.ValidQuizHeaderFile);
            // The writer always stores ID 7 and a total of 0 in the text, so reading back 12 shows
            // the header carries the count of questions actually written.
            Assert.Equal(new object[] { 7, "Capitals", QuizCategory.General, 12, "2.1", "A test quiz", "Tester", "None", Quiz.OwnerShippedQuizConst },
                new object[] { header.ID, header.Name, header.Category, header.TotalQuestions, header.Version, header.Description, header.Author, header.Copyright, header.Owner });
            Assert.Equal(Path.ChangeExtension(fileName, ".qzi"), header.QuizInfoFileName);
            // Neither the quiz name nor any question text appears in plain text, so both the
            // header and the questions are encrypted on disk.
            Assert.DoesNotContain("Capitals", File.ReadAllText(fileName));
            Assert.DoesNotContain("Question 1?", File.ReadAllText(fileName));
        }

        [Fact]
        public void ABrokenOrForeignFileIsInvalid()
        {
            string folder = TestQuizzes.NewFolder();
            string broken = Path.Combine(folder, "Broken.quz");
            File.WriteAllText(broken, "not a quiz");
            string foreign = TestQuizzes.Write(folder, "Foreign", Quiz.OwnerShippedQuizConst, 3);

            Assert.False(TestQuizzes.Read(broken).ValidQuizHeaderFile);
            Assert.False(new Quiz(TestQuizzes.Read(broken)).ValidQuiz);
            // A well-formed quiz read with a different key fails the same way as the broken file.
            Assert.False(new QuizHeader(foreign, true, new EncryptionUtilities(true, true, "another key")).ValidQuizHeaderFile);
            // An info file that does not exist gives an invalid info rather than an exception.
            Assert.False(new QuizInfo(Path.Combine(folder, "missing.qzi"), GameDifficulty.Easy, 10, QuizInfoSortOrder.Random).ValidQuizInfoFile);
        }

        [Fact]
        public void TheInfoFileIsMadeOnFirstPlayAndItsTotalsMatch()
        {
            QuizHeader header = TestQuizzes.Read(TestQuizzes.Write(TestQuizzes.NewFolder(), "Totals", Quiz.OwnerShippedQuizConst, 10));
            QuizInfo easy = StartInfo(header, GameDifficulty.Easy, QuizInfoSortOrder.QuizOrder);

            Assert.True(File.Exists(header.QuizInfoFileName));
            Assert.True(easy.ValidQuizInfoFile);
            Assert.Equal(new Quiz(header, GameDifficulty.Easy).TotalQuestions, easy.TotalQuestions);
            // With 10 questions, Easy holds IDs 1, 4, 7 and 10, and Hard holds 3, 6 and 9, while
            // Random and DoublePoints count all 10.
            Assert.Equal(4, easy.TotalQuestionsForDifficulty);
            Assert.Equal(3, StartInfo(header, GameDifficulty.Hardest, QuizInfoSortOrder.QuizOrder).TotalQuestionsForDifficulty);
            Assert.Equal(10, StartInfo(header, GameDifficulty.Random, QuizInfoSortOrder.QuizOrder).TotalQuestionsForDifficulty);
            Assert.Equal(10, StartInfo(header, GameDifficulty.DoublePoints, QuizInfoSortOrder.QuizOrder).TotalQuestionsForDifficulty);
        }

        [Fact]
        public void EachQuestionOrderGivesItsOrderAndLeastAskedCarriesOver()
        {
            QuizHeader header = TestQuizzes.Read(TestQuizzes.Write(TestQuizzes.NewFolder(), "Orders", Quiz.OwnerShippedQuizConst, 90));

            // Quiz order: ascending IDs of the difficulty, wrapping round after its 30 questions.
            QuizInfo medium = StartInfo(header, GameDifficulty.Medium, QuizInfoSortOrder.QuizOrder);
            // There are 31 asks on 30 Medium questions, so the last one wraps back to the first
            // ID.
            ArrayList inOrder = Ask(medium, 31, QuizInfoSortOrder.QuizOrder, GameDifficulty.Medium);
            Assert.Equal(new object[] { 2, 5, 8 }, inOrder.GetRange(0, 3).ToArray());
            Assert.Equal(89, inOrder[29]);
            Assert.Equal(2, inOrder[30]);

            // Random: every Easy question once, shuffled.
            ArrayList shuffled = Ask(StartInfo(header, GameDifficulty.Easy, QuizInfoSortOrder.Random), 30, QuizInfoSortOrder.Random, GameDifficulty.Easy);
            ArrayList sorted = new ArrayList(shuffled);
            sorted.Sort();
            // This fails only if the shuffle leaves all 30 IDs in ascending order.
            Assert.NotEqual(sorted.ToArray(), shuffled.ToArray());
            for (int i = 0; i < 30; i++)
            {
                // Sorted, the Easy IDs are 1, 4, ..., 88, so each one appears once and none is
                // skipped.
                Assert.Equal(i * 3 + 1, sorted[i]);
            }

            // Least asked: a later game first asks the Hard questions the earlier one did not.
            ArrayList firstGame = Ask(StartInfo(header, GameDifficulty.Hardest, QuizInfoSortOrder.LeastAskedCounter), 20, QuizInfoSortOrder.LeastAskedCounter, GameDifficulty.Hardest);
            // This is a fresh QuizInfo on the same file, so the first game's counts must carry
            // over to it. There are 30 Hard questions and 20 were asked, which leaves exactly the
            // 10 asked here.
            ArrayList nextGame = Ask(StartInfo(header, GameDifficulty.Hardest, QuizInfoSortOrder.LeastAskedCounter), 10, QuizInfoSortOrder.LeastAskedCounter, GameDifficulty.Hardest);
            foreach (int id in nextGame)
            {
                Assert.DoesNotContain(id, firstGame.ToArray());
            }
        }

        [Fact]
        public void AGamesQuestionsComeBackDecryptedWithTheirCorrectAnswers()
        {
            QuizHeader header = TestQuizzes.Read(TestQuizzes.Write(TestQuizzes.NewFolder(), "Answers", Quiz.OwnerShippedQuizConst, 6));
            Quiz quiz = new Quiz(header, GameDifficulty.Hardest);
            QuizInfo info = StartInfo(header, GameDifficulty.Hardest, QuizInfoSortOrder.QuizOrder);

            // Hardest uses the Hard IDs 3 and 6, so question number 2 is ID 6. Since 6 % 4 = 2,
            // the right answer sits at index 2 (AnswerThree) and Wrong 6 at AnswerOne.
            Question question = quiz.GetQuestionByID(info.GetNextQuestionIDForDifficulty(2, QuizInfoSortOrder.QuizOrder, GameDifficulty.Hardest));
            Assert.Equal("Question 6?", question.QuestionText);
            Assert.Equal(QuizDifficulty.Hard, question.Difficulty);
            Assert.Equal(QuizCategory.General, question.Category);
            Assert.False(question.MultipleAnswers);
            Assert.Equal(1, question.NumberOfCorrectAnswers);
            Assert.True(question.AnswerThree.Correct);
            Assert.Equal("Right 6", question.AnswerThree.AnswerText);
            Assert.Equal("Wrong 6", question.AnswerOne.AnswerText);
        }

        [Fact]
        public void TheOwnerIsStampedOnceAndAnotherOwnerIsRefused()
        {
            string folder = TestQuizzes.NewFolder();
            string unread = TestQuizzes.Write(folder, "Unread", Quiz.OwnerUnreadConst, 6);
            string shipped = TestQuizzes.Write(folder, "Shipped", Quiz.OwnerShippedQuizConst, 6);
            string foreign = TestQuizzes.Write(folder, "Foreign", "Somebody Else", 6);
            string shippedText = File.ReadAllText(shipped);
            TestQuizzes.InstallShippedQuiz();

            // DialogCloser closes any modal dialog the validation raises and counts it, so the
            // test does not block waiting for a click.
            using (GameOptionsForm options = new GameOptionsForm())
            using (DialogCloser closer = new DialogCloser())
            {
                // ValidateOwnerName is private and is called through reflection; on an unread quiz
                // it writes the current owner name into the file.
                Assert.True((bool)TestQuizzes.Call(options, "ValidateOwnerName", new Quiz(TestQuizzes.Read(unread))));
                Assert.Equal(Global.GetOwnerName(), TestQuizzes.Read(unread).Owner);
                string stampedText = File.ReadAllText(unread);
                // A second pass on the now-stamped quiz must leave the file text exactly as it
                // was.
                Assert.True((bool)TestQuizzes.Call(options, "ValidateOwnerName", new Quiz(TestQuizzes.Read(unread))));
                Assert.Equal(stampedText, File.ReadAllText(unread));

                // The shipped owner is accepted as it is, with no rewrite and no dialog.
                Assert.True((bool)TestQuizzes.Call(options, "ValidateOwnerName", new Quiz(TestQuizzes.Read(shipped))));
                Assert.Equal(shippedText, File.ReadAllText(shipped));
                Assert.Equal(0, closer.Closed);

                // Another owner's quiz is refused, and exactly one dialog was shown for it.
                Assert.False((bool)TestQuizzes.Call(options, "ValidateOwnerName", new Quiz(TestQuizzes.Read(foreign))));
                Assert.Equal(1, closer.Closed);
            }

            // The stamped quiz still plays.
            QuizHeader header = TestQuizzes.Read(unread);
            // Easy number 1 is ID 1, whose right answer sits at index 1 (AnswerTwo), so the
            // stamped rewrite can still be decrypted.
            Question question = new Quiz(header).GetQuestionByID(StartInfo(header, GameDifficulty.Easy, QuizInfoSortOrder.QuizOrder)
                .GetNextQuestionIDForDifficulty(1, QuizInfoSortOrder.QuizOrder, GameDifficulty.Easy));
            Assert.Equal("Question 1?", question.QuestionText);
            Assert.Equal("Right 1", question.AnswerTwo.AnswerText);
        }

        [Fact]
        public void AHighscoresFileThatFailsToLoadKeepsItsScores()
        {
            // The test places Highscores.xml beside the assembly holding Highscores and deletes it
            // at the end.
            string fileName = Path.Combine(Path.GetDirectoryName(typeof(Highscores).Assembly.Location), "Highscores.xml");
            const string cutShort = "<Highscores><S><ID>11</ID><Name>Bob</Name><Score>350</Score>";
            File.WriteAllText(fileName, cutShort);
            ArrayList players = new ArrayList();
            players.Add(new PlayerInfo(1, "Alice", 3, 0, 0, true, Color.Red));

            // The check returns -1 here, and the file text afterwards equals what was written, so
            // a failed load does not overwrite the stored scores.
            Assert.Equal(-1, new Highscores().CheckAndInsertNewHighscore(players));
            Assert.Equal(cutShort, File.ReadAllText(fileName));
            File.Delete(fileName);
        }

        [Fact]
        public void OnlyTheTrialListsQuizzesPassInTrial()
        {
            ArrayList trialQuizzes = new ArrayList();
            trialQuizzes.Add(new TrialQuizInfo(22001, "Famous Movie Quotes1", 100));
            trialQuizzes.Add(new TrialQuizInfo(22005, "MultiplicationTables1to12", 144));

            // A quiz passes only when its ID, name and question total all match one entry; each of
            // the next three changes a single field and fails.
            Assert.True(QuizUtilities.IsQuizAllowedInTrial(trialQuizzes, new TrialQuizInfo(22005, "MultiplicationTables1to12", 144)));
            Assert.False(QuizUtilities.IsQuizAllowedInTrial(trialQuizzes, new TrialQuizInfo(22006, "MultiplicationTables1to12", 144)));
            Assert.False(QuizUtilities.IsQuizAllowedInTrial(trialQuizzes, new TrialQuizInfo(22005, "Famous Movie Quotes1", 144)));
            Assert.False(QuizUtilities.IsQuizAllowedInTrial(trialQuizzes, new TrialQuizInfo(22005, "MultiplicationTables1to12", 100)));
        }
    }
}
