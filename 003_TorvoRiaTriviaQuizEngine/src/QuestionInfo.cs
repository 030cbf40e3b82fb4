/*
 * Describes a question for ordering: its ID, difficulty and a counter. CompareTo orders by the
 * counter or by question ID, depending on the static SortBy. That one setting applies to every
 * QuestionInfo in the process, so it must be set before sorting a list of them.
 */
using System;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Summary description for QuestionInfo.
	/// </summary>
	public class QuestionInfo : IComparable
	{
		private int questionID ;
		private QuizDifficulty difficulty ;
		private int counter ;
		/// <summary>
		/// Static, so changing it anywhere changes how all instances compare, including during a
		/// sort.
		/// </summary>
		private static QuizInfoSortOrder sortBy = QuizInfoSortOrder.LeastAskedCounter;

		public QuestionInfo()
		{
		}

		/// <summary>
		/// Gets or sets the current QuizInfoSortOrder (global all QuestionInfo objects).
		/// </summary>
		public static QuizInfoSortOrder SortBy
		{
			get
			{
				return sortBy;
			}
			set
			{
				sortBy = value;
			}
		}

		#region Properties
		public int QuestionID
		{
			get
			{
				return questionID ;
			}
			set
			{
				questionID = value ;
			}
		}
		public QuizDifficulty Difficulty
		{
			get
			{
				return difficulty ;
			}
			set
			{
				difficulty = value ;
			}
		}
		public int Counter
		{
			get
			{
				return counter ;
			}
			set
			{
				counter = value ;
			}
		}
		#endregion Properties

		#region IComparable Members

		public int CompareTo(object obj)
		{
			int retVal;
		
			//Sort by counter
			if(!(obj is QuestionInfo))
			{
				throw new InvalidCastException("This object is not of type QuestionInfo") ;
			}
			QuestionInfo qInfo = (QuestionInfo)obj ;

			switch (sortBy)
			{
				case QuizInfoSortOrder.LeastAskedCounter :
					retVal = this.Counter.CompareTo(qInfo.Counter) ;
					break ;
				case QuizInfoSortOrder.QuizOrder :
					// QuizOrder sorts ascending by question ID.
					retVal = this.questionID.CompareTo(qInfo.questionID) ;
					break ;
				// Random sorts the same way as LeastAskedCounter here, and any other value also
				// falls back to the counter.
				case QuizInfoSortOrder.Random :
					retVal = this.Counter.CompareTo(qInfo.Counter) ;
					break ;
				default :
					retVal = this.Counter.CompareTo(qInfo.Counter) ;
					break ;
			}

			return retVal ;
		}

		#endregion

	}
}
