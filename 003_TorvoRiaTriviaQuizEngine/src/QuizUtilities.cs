using System.Collections;

namespace TorvoRia.Trivia.QuizEngine
{
	public class QuizUtilities
	{
		/// <summary>
		/// True only when one entry of the list has the same ID, name and question count.
		/// </summary>
		public static bool IsQuizAllowedInTrial(ArrayList trialQuizzes, TrialQuizInfo quiz)
		{
			bool allowed = false ;
			foreach (TrialQuizInfo trialQuiz in trialQuizzes)
			{
				if (trialQuiz.ID == quiz.ID && trialQuiz.Name == quiz.Name && trialQuiz.TotalQuestions == quiz.TotalQuestions)
				{
					allowed = true ;
				}
			}
			return allowed ;
		}
	}
}
