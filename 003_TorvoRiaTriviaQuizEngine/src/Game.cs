/*
 * Runs the turn state of one quiz game: it cycles through the players held in GameOptions, counts
 * questions up to TotalQuestions and counts the timer down from TimerSeconds, raising
 * EndOfQuestions and TimeUp when those limits are reached. CalculateScoreForQuestion scores the
 * current player's answer from CurrentQuestionDifficulty, the remaining timer and the player's
 * lives and pass cards, then adds it to that player's Score. GetNextPlayer must be called before
 * scoring, because the player index starts at -1. Callers set CurrentQuestionDifficulty for each
 * question, and the timer goes back up only through the Timer setter.
 */
using System;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Summary description for Game.
	/// </summary>
	public class Game
	{
		private string name ;
		private QuizInfo quizInfo ;
		private Quiz quiz ;
		private GameOptions currentGameOptions ;
		private int timer ;
		private int currentQuestionNumber ;
		private QuizDifficulty currentQuestionDifficulty ;
		private bool paused ;
		private int currentPlayerIndex ;
		private bool gameOver ;

		public event EndOfQuestionsHandler EndOfQuestions ;
		public event TimeUpHandler TimeUp ;

		public Game(string name, GameOptions currentGameOptions, QuizInfo quizInfo, Quiz quiz)
		{
			this.name = name ;
			this.currentGameOptions = currentGameOptions ;
			this.timer = currentGameOptions.TimerSeconds ;
			this.currentQuestionNumber = 0 ;
			this.Paused = false ;
			this.quizInfo = quizInfo;
			this.quiz = quiz ;
			// -1 means no turn has been taken yet, so the first GetNextPlayer call returns index
			// 0.
			this.currentPlayerIndex = -1 ;
			this.gameOver = false ;
		}

		public bool GameOver
		{
			get
			{
				return gameOver ;
			}
			set
			{
				gameOver = value ;
			}
		}

		public QuizInfo CurrentQuizInfo
		{
			get
			{
				return quizInfo ;
			}
			set
			{
				quizInfo = value ;
			}
		}

		public Quiz CurrentQuiz
		{
			get
			{
				return quiz ;
			}
			set
			{
				quiz = value ;
			}
		}

		public GameOptions CurrentGameOptions
		{
			get
			{
				return currentGameOptions;
			}
			set
			{
				currentGameOptions = value ;
			}
		}

		public int Timer
		{
			get
			{
				return timer;
			}
			set
			{
				timer = value ;
			}
		}

		public QuizDifficulty CurrentQuestionDifficulty
		{
			get {return currentQuestionDifficulty;}
			set{currentQuestionDifficulty = value;}
		}

		public int CurrentQuestionNumber
		{
			get
			{
				return currentQuestionNumber ;
			} 
			set
			{
				currentQuestionNumber = value ;
			}
		}

		public bool Paused
		{
			get
			{
				return paused;
			}
			set
			{
				paused = value;
			}
		}

		public PlayerInfo GetNextPlayer()
		{
			return GetNextPlayer(false);
		}

		public PlayerInfo GetNextPlayer(bool peekAheadOnly)
		{
			int nextPlayerIndex = currentPlayerIndex ;
			nextPlayerIndex= nextPlayerIndex + 1;
			// Wraps past the last player back to the first; with 3 players, index 2 advances to 0.
			if((nextPlayerIndex >= currentGameOptions.NumPlayers) || nextPlayerIndex == -1)
			{
				nextPlayerIndex = 0;
			}
			// With peekAheadOnly set, the next player is returned but the turn does not move.
			if(!peekAheadOnly)
			{
				currentPlayerIndex = nextPlayerIndex;
			}
			return currentGameOptions.GetPlayerByIndex (nextPlayerIndex);
		}

		public void SortPlayersByScore()
		{
			// Sort orders ascending by PlayerInfo.CompareTo, and the reverse puts the highest
			// score at index 0. This reorders the shared Players list in place, so
			// currentPlayerIndex then refers to whoever now sits at that index.
			currentGameOptions.Players.Sort();
			currentGameOptions.Players.Reverse();
		}

		public bool IsTopScoreTied()
		{
			bool tied = false;
			// Compares the first two entries in their current order, so the answer is only about
			// the top score after SortPlayersByScore.
			if(currentGameOptions.NumPlayers > 1)
			{
				if(currentGameOptions.GetPlayerByIndex(0).Score == currentGameOptions.GetPlayerByIndex(1).Score)
				{
					tied = true;
				}
			}
			return tied;
		}

		public PlayerInfo GetPlayerWithHighestScore()
		{
			// A single player is returned without sorting. With no players, GetPlayerByIndex(0)
			// throws, because the ArrayList is empty.
			if(currentGameOptions.NumPlayers > 1)
			{
				SortPlayersByScore();
			}
			return currentGameOptions.GetPlayerByIndex(0);
		}

		/// <summary>
		/// Calculate the score given for answering the current question.
		/// All parameters taken from the current game options and player info objects.
		/// </summary>
		/// <returns>The score given for answering the current question.</returns>
		public int CalculateScoreForQuestion(bool answeredCorrectly)
		{
			//Get the base score
			int questionScore = 0 ;
			int baseScore = 0 ;
			// A difficulty outside these three cases leaves baseScore at 0.
			switch (this.currentQuestionDifficulty)
			{
				case QuizDifficulty.Easy:
					baseScore = 20 ;
					break ;
				case QuizDifficulty.Medium:
					baseScore = 25 ;
					break ;
				case QuizDifficulty.Hard:
					baseScore = 30 ;
					break ;
			}

			//Take into account the remaining timer
			int clockedScore = baseScore;
			int secondsPercent = 0 ;
			if (currentGameOptions.ScoringMode == ScoreMode.Clocked)
			{
				// Scales by remaining time in integer percent: Hard (30) with 7 of 10 seconds left
				// gives 70, then 70*30/100 = 21. A TimerSeconds of 0 throws DivideByZeroException
				// here.
				secondsPercent = 100 * this.timer / currentGameOptions.TimerSeconds ;
				clockedScore = secondsPercent * baseScore / 100 ;
			}
			else
			{
				// Outside Clocked mode one point is taken off, so Medium gives 24.
				clockedScore -= 1 ;
			}
			questionScore += clockedScore ;

			//Take into account the player lives
			int livesDeduction = currentGameOptions.GetPlayerByIndex(currentPlayerIndex).Lives * -1 ;
			questionScore += livesDeduction ;

			//Take into account the players passcards
			int passCardDeduction = 0 ;
			// Pass cards cost points only when helplines are allowed; 21 with 2 pass cards becomes
			// 19.
			if (currentGameOptions.AllowHelplines)
			{
				passCardDeduction = currentGameOptions.GetPlayerByIndex(currentPlayerIndex).PassCards * -1;
			}
			questionScore += passCardDeduction ;

			//Take into account the scoring mode and wrong answer
			if(!answeredCorrectly)
			{
				questionScore = CalculateScoreForScoringModeAndWrongAnswer(questionScore) ;
			}
			else
			{
				// A correct answer always earns at least 1, even when the deductions bring the
				// total to zero or below.
				if(questionScore < 1)
				{
					questionScore = 1 ;
				}
			}
			
			//Give the scores to the player
			((PlayerInfo)currentGameOptions.Players[currentPlayerIndex]).Score += questionScore ;
			return questionScore ;
		}

		private int CalculateScoreForScoringModeAndWrongAnswer(int questionScore)
		{
			// Normal and Clocked give nothing for a wrong answer, while Negative subtracts what a
			// right answer would have earned, e.g. 19 becomes -19. A mode outside these cases
			// returns the score unchanged.
			switch (currentGameOptions.ScoringMode)
			{
				case ScoreMode.Normal:
					questionScore = 0 ;
					break ;
				case ScoreMode.Clocked:
					questionScore = 0 ;
					break ;
				case ScoreMode.Negative:
					questionScore = questionScore * -1;
					break ;
			}
			return questionScore ;
		}

		public int IncrementQuestionNumber()
		{
			return IncrementQuestionNumber(false);
		}

		public int IncrementQuestionNumber(bool peekAheadOnly)
		{
			int i = currentQuestionNumber ;
			i++ ;
			// Clamps at TotalQuestions and raises EndOfQuestions whenever the next number would
			// pass it. This includes a peek, so peeking past the last question also fires the
			// event.
			if (i > currentGameOptions.TotalQuestions)
			{
				i = currentGameOptions.TotalQuestions ;
				if(EndOfQuestions != null)
				{
					EndOfQuestions(this, new EventArgs());
				}
			}
			if(!peekAheadOnly)
			{
				currentQuestionNumber = i ;
			}
			return i ;
		}

		public int DecrementTimer()
		{
			timer-- ;
			// Holds at 0 and raises TimeUp on every call made once the timer is at or below zero,
			// not only the first.
			if (timer <= 0)
			{
				timer = 0;
				if(TimeUp != null)
				{
					TimeUp (this, new EventArgs());
				}
			}
			return timer ;
		}

		public delegate void EndOfQuestionsHandler(object sender, EventArgs e) ;
		public delegate void TimeUpHandler(object sender, EventArgs e) ;

	}
}
