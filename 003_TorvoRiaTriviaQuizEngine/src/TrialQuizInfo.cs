namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// A quiz that may be played in trial mode, known by its ID, name and question count.
	/// </summary>
	public class TrialQuizInfo
	{
		private int id ;
		private string name ;
		private int totalQuestions ;

		public TrialQuizInfo(int id, string name, int totalQuestions)
		{
			this.id = id ;
			this.name = name ;
			this.totalQuestions = totalQuestions ;
		}

		public int ID
		{
			get
			{
				return id ;
			}
		}

		public string Name
		{
			get
			{
				return name ;
			}
		}

		public int TotalQuestions
		{
			get
			{
				return totalQuestions ;
			}
		}
	}
}
