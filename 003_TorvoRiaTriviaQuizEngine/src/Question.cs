/*
 * Holds one multiple-choice question with four Answer objects, its difficulty and category, and
 * its correct answers as a bitmask in CorrectAnswers. AssignCorrectAnswers turns that mask into
 * each answer's Correct flag and a count of correct answers. It also builds the answer list that
 * ShuffleAnswerArray reorders and GetAnswerByIndex reads, so it must run before either of them.
 * Question text is stored as given and decrypted on read through QuestionText when DecryptOnGet is
 * set, with the same done by each Answer. GetQuestionString writes the question out as tagged
 * text.
 */
using System;
using System.Text;
using System.Collections ;
using TorvoRia.Common.CompactFramework;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Summary description for Question.
	/// </summary>
	public class Question
	{
		private int questionID ;
		private string questionText ;
		private int numberOfCorrectAnswers ;
		private Answer answerOne ;
		private Answer answerTwo ;
		private Answer answerThree ;
		private Answer answerFour ;
		/// <summary>
		/// Null until AssignCorrectAnswers builds it.
		/// </summary>
		private ArrayList answerArray ;
		private int correctAnswers ;
		private QuizDifficulty difficulty ;
		private QuizCategory questionCategory ;
		private bool decryptOnGet ;
		private EncryptionUtilities encryptionUtilities ;
		// One generator for all shuffles, so questions shuffled in a quick loop get their own orders.
		private static Random rnd = new Random() ;

		/// <summary>
		/// Creates the four answers with IDs 1 to 4 and empty text, passing each one this decrypt
		/// setting. Changing DecryptOnGet later leaves the answers' own flags as they were.
		/// </summary>
		public Question(bool decryptOnGet, EncryptionUtilities encryptionUtilities)
		{
			this.decryptOnGet = decryptOnGet ;
			answerOne = new Answer(1, "", decryptOnGet, encryptionUtilities) ;
			answerTwo = new Answer(2, "", decryptOnGet, encryptionUtilities) ;
			answerThree = new Answer(3, "", decryptOnGet, encryptionUtilities) ;
			answerFour = new Answer(4, "", decryptOnGet, encryptionUtilities) ;
			this.encryptionUtilities = encryptionUtilities ;
		}

		public bool DecryptOnGet
		{
			get
			{
				return decryptOnGet ;
			}
			set
			{
				decryptOnGet = value ;
			}
		}

		public int QuestionID
		{
			get
			{
				return questionID;
			}
			set
			{
				questionID = value;
			}
		}

		public string QuestionText
		{
			get
			{
				string tempString = questionText ;
				if (decryptOnGet== true)
				{
					tempString = encryptionUtilities.DecryptString(tempString) ;
				}
				return tempString;
			}
			set
			{
				questionText = value;
			}
		}

		public Answer AnswerOne
		{
			get
			{
				return answerOne;
			}
			set
			{
				answerOne = value;
			}
		}

		public Answer AnswerTwo
		{
			get
			{
				return answerTwo;
			}
			set
			{
				answerTwo = value;
			}
		}

		public Answer AnswerThree
		{
			get
			{
				return answerThree;
			}
			set
			{
				answerThree = value;
			}
		}

		public Answer AnswerFour
		{
			get
			{
				return answerFour;
			}
			set
			{
				answerFour = value;
			}
		}

		public int CorrectAnswers
		{
			get
			{
				return correctAnswers;
			}
			set
			{
				correctAnswers = value;
			}
		}

		public int NumberOfCorrectAnswers
		{
			get
			{
				return numberOfCorrectAnswers;
			}
			set
			{
				numberOfCorrectAnswers = value;
			}
		}

		public bool MultipleAnswers
		{
			get
			{
				bool multipleAnswers = true;
				// A single power of two means one correct answer; any other value, including 0 or
				// 3, counts as multiple.
				if(CorrectAnswers == 1 || CorrectAnswers == 2 || 
					CorrectAnswers == 4 || CorrectAnswers == 8)
				{
					multipleAnswers = false;
				}
				return multipleAnswers;
			}
		}

		public QuizCategory Category
		{
			get{return questionCategory;}
			set{questionCategory = value;}
		}

		public QuizDifficulty Difficulty
		{
			get {return difficulty;}
			set{difficulty = value;}
		}

		public string GetQuestionString(bool encryptQuestion, int overRideQuestionID)
		{
			StringBuilder sb = new StringBuilder(8);
			// -1 keeps the question's own ID; any other value replaces it in the output only.
			if(overRideQuestionID == -1)
			{
				overRideQuestionID = this.questionID;
			}
			//append the question id
			sb.Append("<QUI>");
			sb.Append(overRideQuestionID.ToString());
			sb.Append("</QUI>");
			//append the question text
			sb.Append("<QT>");
			// Appends the stored field rather than QuestionText, so this text is written as
			// stored, while the answer texts below go through AnswerText and are decrypted when
			// their flags are set.
			sb.Append(this.questionText);
			sb.Append("</QT>");
			//append the AnswerOne answer text
			sb.Append("<A1>");
			sb.Append(this.AnswerOne.AnswerText);
			sb.Append("</A1>");				
			//append the AnswerTwo answer text
			sb.Append("<A2>");
			sb.Append(this.AnswerTwo.AnswerText);
			sb.Append("</A2>");	
			//append the AnswerThree answer text
			sb.Append("<A3>");
			sb.Append(this.AnswerThree.AnswerText);
			sb.Append("</A3>");				
			//append the AnswerFour answer text
			sb.Append("<A4>");
			sb.Append(this.AnswerFour.AnswerText);
			sb.Append("</A4>");	
			//append the correct answer (an integer holding 1(1) 2(2) 3(4) 4(8)
			sb.Append("<CA>");
			sb.Append(this.CorrectAnswers.ToString());
			sb.Append("</CA>");
			//append the difficulty (an integer holding 1 - 3)
			sb.Append("<D>");
			sb.Append(Convert.ToInt32(Difficulty).ToString());
			sb.Append("</D>");

			string returnXmlString = sb.ToString() ;
			return returnXmlString;
		}

		public void AssignCorrectAnswers()
		{
			numberOfCorrectAnswers = 0 ;
			// Each answer is tested against its own CorrectAnswerEnum flag, and every flag found
			// set marks that answer correct and adds one to the count.
			CorrectAnswer corrAnswer = new CorrectAnswer(correctAnswers);
			if(corrAnswer.IsCorrectAnswer(CorrectAnswerEnum.AnswerOne) == true)
			{
				answerOne.Correct = true ;
				numberOfCorrectAnswers ++;
			}
			else
			{
				answerOne.Correct = false;
			}
			if(corrAnswer.IsCorrectAnswer(CorrectAnswerEnum.AnswerTwo) == true)
			{
				answerTwo.Correct = true ;
				numberOfCorrectAnswers ++ ;
			}
			else
			{
				answerTwo.Correct = false ;
			}
			if(corrAnswer.IsCorrectAnswer(CorrectAnswerEnum.AnswerThree) == true)
			{
				answerThree.Correct = true ;
				numberOfCorrectAnswers ++ ;
			}
			else
			{
				answerThree.Correct = false ;
			}
			if(corrAnswer.IsCorrectAnswer(CorrectAnswerEnum.AnswerFour) == true)
			{
				answerFour.Correct = true ;
				numberOfCorrectAnswers ++ ;
			}
			else
			{
				answerFour.Correct = false ;
			}
			// Rebuilds the list in order one to four, so any earlier shuffle is lost.
			CreateAnswerArray() ;
		}

		public void ShuffleAnswerArray()
		{
			// Fisher-Yates shuffle: each slot swaps with a random slot from itself to the end,
			// since Next's upper bound is exclusive. Throws if AssignCorrectAnswers has not yet
			// built the list.
			for(int i = 0 ; i < answerArray.Count; i++)
			{
				Answer temp = (Answer)answerArray[i] ;
				int indexTo = rnd.Next(i, answerArray.Count) ;
				answerArray[i] = answerArray[indexTo];
				answerArray[indexTo] = temp ;
			}
		}
		public Answer GetAnswerByIndex(int index)
		{
			// The index is into the possibly shuffled list, so 0 is not necessarily AnswerOne.
			return (Answer)answerArray[index];
		}
		private void CreateAnswerArray()
		{
			answerArray = new ArrayList(4) ;
			answerArray.Add(answerOne) ;
			answerArray.Add(answerTwo) ;
			answerArray.Add(answerThree) ;
			answerArray.Add(answerFour) ;
		}
	}
}
