/*
 * One row of the high score table: an ID, a name, a score and an update date. Rows compare by
 * score alone, so an ArrayList of them sorts ascending, and Highscores reverses that list to put
 * the best score first.
 */
using System;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Summary description for Highscore.
	/// </summary>
	public class Highscore : IComparable
	{
		private int highscoreID;
		private string name;
		private int score;
		private DateTime updated;

		public Highscore(int highscoreID, string name, int score, DateTime updated)
		{
			this.highscoreID = highscoreID;
			this.name = name;
			this.score = score;
			this.updated = updated;
		}

		public int HighscoreID
		{
			get	{return highscoreID;}
			set	{highscoreID = value ; }
		}

		public string Name
		{
			get	{return name;}
			set	{name = value ; }
		}

		public int Score
		{
			get	{return score;}
			set	{score = value ; }
		}
		
		public DateTime Updated
		{
			get	{return updated;}
			set	{updated = value ; }
		}

		#region IComparable Members

		public int CompareTo(object obj)
		{
			//Sort by score
			if(!(obj is Highscore))
			{
				throw new InvalidCastException("This object is not of type Highscore") ;
			}

			Highscore highscore = (Highscore)obj ;

			// Ascending by score. Equal scores compare as 0, and ArrayList.Sort is not stable, so
			// rows with the same score can come out in any order.
			return this.Score.CompareTo(highscore.score) ;
		}

		#endregion

	}
}
