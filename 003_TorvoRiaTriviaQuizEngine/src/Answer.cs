/*
 * Holds one answer choice of a question: an ID, its text and whether it counts as correct. The
 * text is kept as given and, when decryptOnGet is set, is run through the shared
 * EncryptionUtilities on each read of AnswerText, so the stored form stays as it was set.
 */
using TorvoRia.Common.CompactFramework;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Summary description for Answer.
	/// </summary>
	public class Answer
	{
		private int answerID ;
		private string answerText ;
		private bool correct ;
		private bool decryptOnGet ;
		private EncryptionUtilities encryptionUtilities ;

		/// <summary>
		/// Chains to the full constructor with correct set to false; Question.AssignCorrectAnswers
		/// later sets Correct from its bitmask.
		/// </summary>
		public Answer(int answerID, string answerText, bool decryptOnGet, EncryptionUtilities encryptionUtilities) : this(answerID, answerText, false, decryptOnGet, encryptionUtilities)
		{
		}

		public Answer(int answerID, string answerText, bool correct, bool decryptOnGet, EncryptionUtilities encryptionUtilities)
		{
			this.encryptionUtilities = encryptionUtilities ;
			this.answerID = answerID ;
			this.answerText = answerText ;
			this.correct = correct ;
			this.decryptOnGet = decryptOnGet ;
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

		public int AnswerID
		{
			get
			{
				return answerID;
			}
			set
			{
				answerID = value;
			}
		}

		public string AnswerText
		{
			get
			{
				// Decrypts on every read and leaves the field untouched, so the setter must
				// receive text in the form DecryptOnGet implies.
				string tempString  = answerText ;
				if (decryptOnGet == true)
				{
					tempString = encryptionUtilities.DecryptString(tempString) ;
				}
				return tempString;
			}
			set
			{
				answerText = value;
			}
		}

		public bool Correct
		{
			get
			{
				return correct;
			}
			set
			{
				correct = value;
			}
		}
	}
}
