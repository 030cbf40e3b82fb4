/*
 * Tracks one player during a game: identity, display colour, score, and counts of lives, pass
 * cards and wrong-answer cards. The decrement methods floor each count at zero and return what
 * remains, and DecrementLife also raises NoLivesLeft once lives reach zero. Players sort ascending
 * by score through CompareTo, and Game reverses that order to rank them.
 */
using System;
using System.Drawing;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Summary description for PlayerInfo.
	/// </summary>
	public class PlayerInfo : IComparable
	{
		private int playerID ;
		private string playerName ;
		private bool active ;
		private Color playerColor ;
		private int score ;
		private int lives ;
		private int passCards ;
		private int wrongAnswerCards ;

		public event NoLivesLeftHandler NoLivesLeft ;

		public PlayerInfo(int playerID, string playerName, int lives, int totalPassCards, 
			int totalWrongAnswerCards, bool active, Color playerColor)
		{
			this.playerID = playerID ;
			this.playerName = playerName;
			this.active = active;
			this.playerColor = playerColor;
			// Every player starts at zero; Game adds each question's score through the Score
			// setter.
			this.score = 0 ;
			this.lives = lives ;
			this.passCards = totalPassCards ;
			this.wrongAnswerCards = totalWrongAnswerCards ;
		}

		public int Lives
		{
			get
			{
				return lives ;
			}
			set
			{
				lives = value ;
			}
		}

		public int WrongAnswerCards
		{
			get{return wrongAnswerCards;}
		}

		public int PassCards
		{
			get{return passCards;}
		}

		public bool Active
		{
			get{return active ;}
		}

		public Color PlayerColor
		{
			get{return playerColor ;}
		}

		public int PlayerID
		{
			get{return playerID ; }
		}

		public string PlayerName
		{
			get{return playerName ; }
		}

		public int Score
		{
			get
			{
				return score ;
			}
			set
			{
				score = value;
			}
		}

		public int DecrementLife()
		{
			lives-- ;
			// Fires NoLivesLeft on every call made while lives are at or below zero, so a handler
			// can run more than once.
			if (lives <= 0)
			{
				lives = 0;
				if(NoLivesLeft != null)
				{
					NoLivesLeft (this, new EventArgs());
				}
			}
			return lives ;
		}


		public int DecrementWrongAnswerCard()
		{
			wrongAnswerCards-- ;
			// Running out of cards raises no event; the count just stays at 0.
			if (wrongAnswerCards < 0)
			{
				wrongAnswerCards = 0;
			}
			return wrongAnswerCards ;
		}

		public int DecrementPassCard()
		{
			passCards-- ;
			if (passCards < 0)
			{
				passCards = 0;
			}
			return passCards ;
		}

		#region IComparable Members
	
		public int CompareTo(object obj)
		{
			//Sort by score
			if(!(obj is PlayerInfo))
			{
				throw new InvalidCastException("This object is not of type PlayerInfo") ;
			}
			PlayerInfo playerInfo = (PlayerInfo)obj ;

			// Same ascending rule as Highscore, so a sorted list has the lowest score first.
			return this.Score.CompareTo(playerInfo.Score) ;
		}

		#endregion

		public delegate void NoLivesLeftHandler(object sender, EventArgs e) ;
	}
}
