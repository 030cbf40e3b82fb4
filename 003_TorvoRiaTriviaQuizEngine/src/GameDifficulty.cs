/*
 * QuizInfo takes one QuizDifficulty for Easy, Medium and Hardest, and every question for Random
 * and DoublePoints.
 */
namespace TorvoRia.Trivia.QuizEngine
{
	public enum GameDifficulty
	{
		Easy,
		Medium,
		Hardest,
		Random,
		DoublePoints
	}
}
