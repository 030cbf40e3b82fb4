/*
 * Normal has the value zero, so an unset ScoreMode field reads as Normal.
 */
namespace TorvoRia.Trivia.QuizEngine
{
	public enum ScoreMode
	{
		Normal,
		Clocked,
		Negative
	}
}
