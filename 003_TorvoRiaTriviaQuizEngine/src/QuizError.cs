/*
 * Three kinds of quiz error, told apart by member only; their values run 0 to 2.
 */
namespace TorvoRia.Trivia.QuizEngine
{
	public enum QuizError
	{
		ErrorOnGetInfo,
		ErrorOnLoad,
		ErrorOnDecrypt
	}
}
