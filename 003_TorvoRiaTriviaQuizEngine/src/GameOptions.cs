/*
 * Holds the settings of one game (difficulty, question count, timer length, helplines, scoring
 * mode and question order) together with the list of players that Game takes turns over and
 * scores. The class is abstract, so concrete option sets derive from it. The player list starts
 * empty and is exposed directly, so Game's sort reorders it in place.
 */
using System.Collections;
using System.Drawing;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Summary description for GameOptions.
	/// </summary>
	public abstract class GameOptions
	{
		private GameDifficulty gameDifficulty ;
		private int totalQuestions ;
		private int timerSeconds ;
		private bool allowHelplines ;
		private ArrayList players ;
		private ScoreMode scoringMode ;
		private QuizInfoSortOrder questionOrder ;

		public GameOptions(bool allowHelplines, GameDifficulty gameDifficulty, int totalQuestions,
			int timerSeconds, ScoreMode scoringMode, QuizInfoSortOrder questionOrder)
		{
			this.allowHelplines = allowHelplines;
			this.gameDifficulty = gameDifficulty ;
			this.totalQuestions = totalQuestions ;
			this.timerSeconds = timerSeconds ;
			this.scoringMode = scoringMode;
			this.questionOrder = questionOrder;
			this.players = new ArrayList();
		}

		public bool AllowHelplines
		{
			get
			{
				return allowHelplines;
			}
			set
			{
				allowHelplines = value;
			}
		}
		
		public QuizInfoSortOrder QuestionOrder
		{
			get
			{
				return questionOrder;
			}
			set
			{
				questionOrder = value ;
			}
		}

		public ScoreMode ScoringMode
		{
			get
			{
				return scoringMode;
			}
			set
			{
				scoringMode = value ;
			}
		}

		public GameDifficulty DifficultyLevel
		{
			get 
			{
				return gameDifficulty ;
			}
			set
			{
				gameDifficulty = value ;
			}
		}

		public int TotalQuestions
		{
			get
			{
				return totalQuestions ;
			}
			set
			{
				totalQuestions = value ;
			}
		}

		public int TimerSeconds
		{
			get
			{
				return timerSeconds ;
			}
			set
			{
				timerSeconds = value ;
			}
		}

		public int NumPlayers
		{
			// Counts only players that AddPlayer accepted, so turns in Game rotate over active,
			// named players.
			get{return players.Count;}
		}

		public ArrayList Players
		{
			get{return players;}
		}

		public PlayerInfo GetPlayerByIndex(int index)
		{
			// The index must be 0 to NumPlayers-1; ArrayList throws for anything else.
			return (PlayerInfo)this.players[index];
		}

		public void AddPlayer(int playerID, string playerName, int lives, int totalPassCards, 
								int totalWrongAnswerCards, bool active, Color playerColor)
		{
			AddPlayer(new PlayerInfo(playerID, playerName, lives, totalPassCards, 
				totalWrongAnswerCards, active, playerColor)) ;
		}
		
		public void AddPlayer(PlayerInfo playerInfo)
		{
			// Drops players that are inactive or have an empty name without reporting it; a null
			// name throws on Length.
			if(playerInfo.Active && playerInfo.PlayerName.Length > 0)
			{
				players.Add(playerInfo) ;
			}
		}

	}
}
