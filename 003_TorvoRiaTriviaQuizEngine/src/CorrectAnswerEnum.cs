namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// One bit an answer, as in Question.CorrectAnswers.
	/// </summary>
	public enum CorrectAnswerEnum
	{
		AnswerOne = 1,
		AnswerTwo = 2,
		AnswerThree = 4,
		AnswerFour = 8
	}
}
