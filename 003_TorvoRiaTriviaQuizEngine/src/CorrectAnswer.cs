/*
 * Keeps a set of correct answers as bit flags in one integer: AddCorrectAnswer ORs a
 * CorrectAnswerEnum value in, and IsCorrectAnswer tests whether any of the tested bits are set.
 */
namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Summary description for CorrectAnswer.
	/// </summary>
	public class CorrectAnswer
	{
		private int allCorrectAnswers;

		public int CorrectAnswers 
		{
			get{return allCorrectAnswers;}
			set{allCorrectAnswers = value;}
		}


		public CorrectAnswer(int correctAnswers)
		{
			allCorrectAnswers = correctAnswers;
		}

		public void AddCorrectAnswer(CorrectAnswerEnum correctAnswer)
		{
			allCorrectAnswers = allCorrectAnswers | (int)correctAnswer;
		}

		public bool IsCorrectAnswer(CorrectAnswerEnum correctAnswerToTest)
		{
			return IsCorrectAnswer((int)correctAnswerToTest);
		}

		public bool IsCorrectAnswer(int correctAnswersToTest)
		{	
			bool correct = false;
			// True if any bit overlaps, not all of them: with 5 stored (1|4), testing 6 (2|4)
			// gives 4, so the result is true.
			if ((allCorrectAnswers & correctAnswersToTest) != 0)
			{
				correct = true;
			}
			return correct;
		}

	}
}
