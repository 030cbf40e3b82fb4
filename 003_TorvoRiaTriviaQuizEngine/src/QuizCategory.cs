/*
 * Quiz files store the category as its member name, which QuizHeader reads back with Enum.Parse.
 */
namespace TorvoRia.Trivia.QuizEngine
{
	public enum QuizCategory
	{
		General,
		Mathematics
	}
}
