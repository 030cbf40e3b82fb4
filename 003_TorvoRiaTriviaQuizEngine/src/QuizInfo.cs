using System;
using System.Collections;
using System.Xml;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// The quiz information file: each question's ID, difficulty and how often it was asked. It
	/// picks the questions of a game difficulty in the chosen order.
	/// </summary>
	public class QuizInfo
	{
		private string infoFileName ;
		private GameDifficulty gameDifficulty ;
		private QuizInfoSortOrder sortOrder ;
		private ArrayList questionInfos ;
		private ArrayList questionsForDifficulty ;
		private bool validQuizInfoFile ;

		public QuizInfo(string infoFileName, GameDifficulty gameDifficulty, int totalQuestions, QuizInfoSortOrder sortOrder)
		{
			this.infoFileName = infoFileName ;
			this.gameDifficulty = gameDifficulty ;
			this.sortOrder = sortOrder ;
			this.questionInfos = new ArrayList() ;
			try
			{
				XmlDocument doc = new XmlDocument() ;
				doc.XmlResolver = null ;
				doc.Load(infoFileName) ;
				foreach (XmlNode node in doc.GetElementsByTagName("Q"))
				{
					QuestionInfo questionInfo = new QuestionInfo() ;
					questionInfo.QuestionID = Convert.ToInt32(node["ID"].InnerText) ;
					questionInfo.Difficulty = (QuizDifficulty)Convert.ToInt32(node["D"].InnerText) ;
					questionInfo.Counter = Convert.ToInt32(node["C"].InnerText) ;
					questionInfos.Add(questionInfo) ;
				}
				validQuizInfoFile = true ;
			}
			catch (Exception)
			{
				validQuizInfoFile = false ;
			}
			OrderQuestions() ;
		}

		public bool ValidQuizInfoFile
		{
			get
			{
				return validQuizInfoFile ;
			}
		}

		/// <summary>
		/// All questions in the file, whatever their difficulty.
		/// </summary>
		public int TotalQuestions
		{
			get
			{
				return questionInfos.Count ;
			}
		}

		public int TotalQuestionsForDifficulty
		{
			get
			{
				return questionsForDifficulty.Count ;
			}
		}

		/// <summary>
		/// questionNumber runs from 1 and wraps round when the difficulty holds fewer questions.
		/// The question is counted as asked and the file saved, so a later game asks the least
		/// asked first.
		/// </summary>
		public int GetNextQuestionIDForDifficulty(int questionNumber, QuizInfoSortOrder sortOrder, GameDifficulty gameDifficulty)
		{
			if (sortOrder != this.sortOrder || gameDifficulty != this.gameDifficulty)
			{
				this.sortOrder = sortOrder ;
				this.gameDifficulty = gameDifficulty ;
				OrderQuestions() ;
			}
			QuestionInfo questionInfo = (QuestionInfo)questionsForDifficulty[(questionNumber - 1) % questionsForDifficulty.Count] ;
			questionInfo.Counter++ ;
			SaveQuizInfoFile(infoFileName, questionInfos) ;
			return questionInfo.QuestionID ;
		}

		/// <summary>
		/// Easy, Medium and Hardest take the questions of QuizDifficulty Easy, Medium and Hard;
		/// Random and DoublePoints take all. Random shuffles them before the sort, which keeps
		/// the least asked first.
		/// </summary>
		private void OrderQuestions()
		{
			questionsForDifficulty = new ArrayList() ;
			foreach (QuestionInfo questionInfo in questionInfos)
			{
				if ((gameDifficulty == GameDifficulty.Easy && questionInfo.Difficulty != QuizDifficulty.Easy) ||
					(gameDifficulty == GameDifficulty.Medium && questionInfo.Difficulty != QuizDifficulty.Medium) ||
					(gameDifficulty == GameDifficulty.Hardest && questionInfo.Difficulty != QuizDifficulty.Hard))
				{
					continue ;
				}
				questionsForDifficulty.Add(questionInfo) ;
			}
			if (sortOrder == QuizInfoSortOrder.Random)
			{
				Random rnd = new Random() ;
				for (int i = 0; i < questionsForDifficulty.Count; i++)
				{
					int indexTo = rnd.Next(i, questionsForDifficulty.Count) ;
					object temp = questionsForDifficulty[i] ;
					questionsForDifficulty[i] = questionsForDifficulty[indexTo] ;
					questionsForDifficulty[indexTo] = temp ;
				}
			}
			QuestionInfo.SortBy = sortOrder ;
			questionsForDifficulty.Sort() ;
		}

		internal static void SaveQuizInfoFile(string infoFileName, ArrayList questionInfos)
		{
			XmlTextWriter tw = new XmlTextWriter(infoFileName, null) ;
			try
			{
				tw.Formatting = Formatting.Indented ;
				tw.WriteStartDocument() ;
				tw.WriteStartElement("QuizInfo") ;
				foreach (QuestionInfo questionInfo in questionInfos)
				{
					tw.WriteStartElement("Q") ;
					tw.WriteElementString("ID", questionInfo.QuestionID.ToString()) ;
					tw.WriteElementString("D", Convert.ToInt32(questionInfo.Difficulty).ToString()) ;
					tw.WriteElementString("C", questionInfo.Counter.ToString()) ;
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
