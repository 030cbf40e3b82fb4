namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// LeastAskedFirst and SequenceNoAsc are the names GameOptionsForm uses for the same two orders.
	/// </summary>
	public enum QuizInfoSortOrder
	{
		LeastAskedCounter,
		QuizOrder,
		Random,
		LeastAskedFirst = LeastAskedCounter,
		SequenceNoAsc = QuizOrder
	}
}
