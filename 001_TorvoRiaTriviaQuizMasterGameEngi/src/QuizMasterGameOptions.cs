/*
 * Holds quiz-master game settings: the constructor hands every setting except the timer on/off
 * flag to the base options and keeps that flag itself.
 */
using TorvoRia.Trivia.QuizEngine;

namespace TorvoRia.Trivia.QuizMaster.GameEngine
{
public enum GameType
{
    /// <summary>
    /// Numbering starts at zero and counts up, so CustomGame is 4.
    /// </summary>
    Baseball=0,
    CaptureTheFlag,
    SuddenDeath,
    Clocked,
    CustomGame
}

   public class QuizMasterGameOptions:GameOptions
   {
	   private bool useTimer;

       public QuizMasterGameOptions(bool allowHelplines, bool useTimer,GameDifficulty gameDifficulty, int totalQuestions, int timerSeconds, ScoreMode scoringMode, QuizInfoSortOrder questionOrder):base(allowHelplines, gameDifficulty, totalQuestions, timerSeconds, scoringMode, questionOrder)
	   {
		   this.useTimer = useTimer;
	   }

	   public bool UseTimer
	   {
		   get
		   {
			   return useTimer;
		   }
		   set
		   {
			   useTimer = value;
		   }
	   }

   }
}
