using System;
using System.Collections;
using System.Xml;
using TorvoRia.Common.CompactFramework;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// The questions of a quiz file: a Quiz element holding a Header and one Question element a
	/// question, each the fragment Question.GetQuestionString writes.
	/// </summary>
	public class Quiz
	{
		/// <summary>
		/// The owner of a quiz that has not been stamped with the device owner's name yet.
		/// </summary>
		public const string OwnerUnreadConst = "UNREAD" ;
		/// <summary>
		/// The owner of a quiz shipped with the program, which any device owner may play.
		/// </summary>
		public const string OwnerShippedQuizConst = "SHIPPED" ;

		private QuizHeader quizHeader ;
		private bool validQuiz ;
		private ArrayList questions ;
		private Hashtable questionsByID ;

		public Quiz(QuizHeader quizHeader) : this(quizHeader, GameDifficulty.Random)
		{
		}

		/// <summary>
		/// Every question is held whatever the difficulty, since stamping the owner rewrites the
		/// file from them; QuizInfo picks the questions of the difficulty.
		/// </summary>
		public Quiz(QuizHeader quizHeader, GameDifficulty gameDifficulty)
		{
			this.quizHeader = quizHeader ;
			this.questions = new ArrayList() ;
			this.questionsByID = new Hashtable() ;
			try
			{
				XmlDocument doc = new XmlDocument() ;
				doc.XmlResolver = null ;
				doc.Load(quizHeader.FullFileName) ;
				foreach (XmlNode node in doc.GetElementsByTagName("Question"))
				{
					Question question = new Question(quizHeader.DecryptOnGet, quizHeader.EncryptionUtilities) ;
					question.QuestionID = Convert.ToInt32(node["QUI"].InnerText) ;
					question.QuestionText = node["QT"].InnerText ;
					question.AnswerOne.AnswerText = node["A1"].InnerText ;
					question.AnswerTwo.AnswerText = node["A2"].InnerText ;
					question.AnswerThree.AnswerText = node["A3"].InnerText ;
					question.AnswerFour.AnswerText = node["A4"].InnerText ;
					question.CorrectAnswers = Convert.ToInt32(node["CA"].InnerText) ;
					question.Difficulty = (QuizDifficulty)Convert.ToInt32(node["D"].InnerText) ;
					question.Category = quizHeader.Category ;
					question.AssignCorrectAnswers() ;
					questions.Add(question) ;
					questionsByID[question.QuestionID] = question ;
				}
				validQuiz = true ;
			}
			catch (Exception)
			{
				validQuiz = false ;
			}
		}

		public bool ValidQuiz
		{
			get
			{
				return validQuiz ;
			}
		}

		public int TotalQuestions
		{
			get
			{
				return questions.Count ;
			}
		}

		public QuizHeader QuizHeader
		{
			get
			{
				return quizHeader ;
			}
		}

		public Question GetQuestionByID(int questionID)
		{
			return (Question)questionsByID[questionID] ;
		}

		public void SetQuestionsToDecrypt(bool decryptOnGet)
		{
			foreach (Question question in questions)
			{
				question.DecryptOnGet = decryptOnGet ;
				question.AnswerOne.DecryptOnGet = decryptOnGet ;
				question.AnswerTwo.DecryptOnGet = decryptOnGet ;
				question.AnswerThree.DecryptOnGet = decryptOnGet ;
				question.AnswerFour.DecryptOnGet = decryptOnGet ;
			}
		}

		/// <summary>
		/// Writes the information file with every question asked no times yet.
		/// </summary>
		public void CreateQuizInfoFileFromQuiz()
		{
			ArrayList questionInfos = new ArrayList() ;
			foreach (Question question in questions)
			{
				QuestionInfo questionInfo = new QuestionInfo() ;
				questionInfo.QuestionID = question.QuestionID ;
				questionInfo.Difficulty = question.Difficulty ;
				questionInfos.Add(questionInfo) ;
			}
			QuizInfo.SaveQuizInfoFile(quizHeader.QuizInfoFileName, questionInfos) ;
		}

		/// <summary>
		/// Rewrites the quiz file from the header and questions as they are stored, encrypting
		/// with the key only the parts that the flags name, and stores back what it encrypts.
		/// The questions must be set not to decrypt first; the header's decryption is switched
		/// off here. Renumbering writes the questions' IDs as 1 up in their order.
		/// </summary>
		public void CreateQuizFileFromQuiz(bool encryptHeader, bool encryptQuestions, bool encryptAnswers, bool renumberQuestions, string encryptionKey, bool encryptOwner)
		{
			// Each flag switches the encrypting side of its own EncryptionUtilities on or off.
			EncryptionUtilities header = new EncryptionUtilities(encryptHeader, false, encryptionKey) ;
			EncryptionUtilities questionText = new EncryptionUtilities(encryptQuestions, false, encryptionKey) ;
			EncryptionUtilities answerText = new EncryptionUtilities(encryptAnswers, false, encryptionKey) ;
			quizHeader.DecryptOnGet = false ;
			quizHeader.Owner = new EncryptionUtilities(encryptOwner, false, encryptionKey).EncryptString(quizHeader.Owner) ;
			XmlTextWriter tw = new XmlTextWriter(quizHeader.FullFileName, null) ;
			try
			{
				tw.Formatting = Formatting.Indented ;
				tw.WriteStartDocument() ;
				tw.WriteStartElement("Quiz") ;
				tw.WriteStartElement("Header") ;
				tw.WriteElementString("ID", quizHeader.ID.ToString()) ;
				tw.WriteElementString("Name", header.EncryptString(quizHeader.Name)) ;
				tw.WriteElementString("Category", quizHeader.Category.ToString()) ;
				tw.WriteElementString("TotalQuestions", questions.Count.ToString()) ;
				tw.WriteElementString("Version", header.EncryptString(quizHeader.Version)) ;
				tw.WriteElementString("Description", header.EncryptString(quizHeader.Description)) ;
				tw.WriteElementString("Author", header.EncryptString(quizHeader.Author)) ;
				tw.WriteElementString("Copyright", header.EncryptString(quizHeader.Copyright)) ;
				tw.WriteElementString("Owner", quizHeader.Owner) ;
				tw.WriteEndElement() ;
				for (int q = 0; q < questions.Count; q++)
				{
					Question question = (Question)questions[q] ;
					question.QuestionText = questionText.EncryptString(question.QuestionText) ;
					question.AnswerOne.AnswerText = answerText.EncryptString(question.AnswerOne.AnswerText) ;
					question.AnswerTwo.AnswerText = answerText.EncryptString(question.AnswerTwo.AnswerText) ;
					question.AnswerThree.AnswerText = answerText.EncryptString(question.AnswerThree.AnswerText) ;
					question.AnswerFour.AnswerText = answerText.EncryptString(question.AnswerFour.AnswerText) ;
					tw.WriteStartElement("Question") ;
					tw.WriteRaw(question.GetQuestionString(encryptQuestions, renumberQuestions ? q + 1 : -1)) ;
					tw.WriteEndElement() ;
				}
			}
			finally
			{
				tw.WriteEndElement() ;
				tw.Flush() ;
				tw.Close() ;
			}
		}
	}
}
