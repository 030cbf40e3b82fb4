/*
 * How QuizInfo orders a difficulty's questions; Random shuffles first, then sorts by
 * QuestionInfo.SortBy.
 */
namespace TorvoRia.Trivia.QuizEngine
{
	public enum QuizInfoSortOrder
	{
		LeastAskedCounter,
		QuizOrder,
		Random
	}
}
