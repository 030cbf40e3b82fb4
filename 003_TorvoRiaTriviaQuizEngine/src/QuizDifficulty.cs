namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Question.GetQuestionString writes the integer value, 1 to 3.
	/// </summary>
	public enum QuizDifficulty
	{
		Easy = 1,
		Medium = 2,
		Hard = 3
	}
}
