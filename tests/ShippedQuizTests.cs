/*
 * Plays the shipped multiplication quiz on Hardest, as a trial user would. It must match its
 * trial-list entry, keep the shipped owner, and give 48 questions from the 9 to 12 tables, each
 * with exactly one correct answer that equals the product.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using QuizMaster;
using TorvoRia.Trivia.QuizEngine;
using Xunit;

namespace QuizMaster.Tests
{
    public class ShippedQuizTests
    {
        [Fact]
        public void TheShippedQuizPlaysInTrialAndHardestAsksTablesNineToTwelve()
        {
            // The quiz is copied under its own name to a fresh folder, so the info file created
            // below lands there.
            string fileName = Path.Combine(TestQuizzes.NewFolder(), "MultiplicationTables1to12.quz");
            File.Copy(TestQuizzes.ShippedQuiz, fileName);
            QuizHeader header = TestQuizzes.Read(fileName);
            ArrayList trialQuizzes = new ArrayList();
            trialQuizzes.Add(new TrialQuizInfo(22005, "MultiplicationTables1to12", 144));

            Assert.True(QuizUtilities.IsQuizAllowedInTrial(trialQuizzes, new TrialQuizInfo(header.ID, header.Name, header.TotalQuestions)));
            Assert.Equal(Quiz.OwnerShippedQuizConst, header.Owner);
            Quiz quiz = new Quiz(header, GameDifficulty.Hardest);
            Assert.Equal(144, quiz.TotalQuestions);
            quiz.CreateQuizInfoFileFromQuiz();
            QuizInfo info = new QuizInfo(header.QuizInfoFileName, GameDifficulty.Hardest, 48, QuizInfoSortOrder.Random);
            // Hardest counts 48 of the 144 questions, which is four tables of 12.
            Assert.Equal(48, info.TotalQuestionsForDifficulty);

            for (int number = 1; number <= 48; number++)
            {
                Question question = quiz.GetQuestionByID(info.GetNextQuestionIDForDifficulty(number, QuizInfoSortOrder.Random, GameDifficulty.Hardest));
                Match match = Regex.Match(question.QuestionText, @"^What is (\d+) x (\d+)\?$");
                int table = Convert.ToInt32(match.Groups[1].Value);
                Assert.InRange(table, 9, 12);
                Assert.Equal(1, question.NumberOfCorrectAnswers);
                for (int index = 0; index < 4; index++)
                {
                    Answer answer = question.GetAnswerByIndex(index);
                    // An answer is correct exactly when its text is the product of the two factors
                    // in the question.
                    Assert.Equal(answer.Correct, answer.AnswerText == (table * Convert.ToInt32(match.Groups[2].Value)).ToString());
                }
            }
        }
    }
}
