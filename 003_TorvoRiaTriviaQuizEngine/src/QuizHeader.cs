using System;
using System.IO;
using System.Xml;
using TorvoRia.Common.CompactFramework;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// The Header element of a quiz file. Text fields are kept as the file stores them and, with
	/// DecryptOnGet set, decrypted on every read. Owner keeps the text it is given, which
	/// Quiz.CreateQuizFileFromQuiz can encrypt as it writes the file.
	/// </summary>
	public class QuizHeader
	{
		private string fullFileName ;
		private bool decryptOnGet ;
		private EncryptionUtilities encryptionUtilities ;
		private bool validQuizHeaderFile ;
		private int id ;
		private string name ;
		private QuizCategory category ;
		private int totalQuestions ;
		private string version ;
		private string description ;
		private string author ;
		private string copyright ;
		private string owner ;

		/// <summary>
		/// An unreadable file, or one whose text does not decrypt with this key, gives
		/// ValidQuizHeaderFile false instead of an exception.
		/// </summary>
		public QuizHeader(string fileName, bool decryptOnGet, EncryptionUtilities encryptionUtilities)
		{
			this.fullFileName = fileName ;
			this.decryptOnGet = decryptOnGet ;
			this.encryptionUtilities = encryptionUtilities ;
			try
			{
				XmlDocument doc = new XmlDocument() ;
				doc.XmlResolver = null ;
				doc.Load(fileName) ;
				XmlElement header = doc.DocumentElement["Header"] ;
				id = Convert.ToInt32(header["ID"].InnerText) ;
				name = header["Name"].InnerText ;
				category = (QuizCategory)Enum.Parse(typeof(QuizCategory), header["Category"].InnerText) ;
				totalQuestions = Convert.ToInt32(header["TotalQuestions"].InnerText) ;
				version = header["Version"].InnerText ;
				description = header["Description"].InnerText ;
				author = header["Author"].InnerText ;
				copyright = header["Copyright"].InnerText ;
				owner = header["Owner"].InnerText ;
				// Reading every text field once proves that they decrypt.
				string allText = Name + Version + Description + Author + Copyright + Owner ;
				validQuizHeaderFile = true ;
			}
			catch (Exception)
			{
				validQuizHeaderFile = false ;
			}
		}

		public bool ValidQuizHeaderFile
		{
			get
			{
				return validQuizHeaderFile ;
			}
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

		internal EncryptionUtilities EncryptionUtilities
		{
			get
			{
				return encryptionUtilities ;
			}
		}

		public string FullFileName
		{
			get
			{
				return fullFileName ;
			}
		}

		/// <summary>
		/// The quiz information file lies beside the quiz, with the extension .qzi.
		/// </summary>
		public string QuizInfoFileName
		{
			get
			{
				return Path.ChangeExtension(fullFileName, ".qzi") ;
			}
		}

		public int ID
		{
			get
			{
				return id ;
			}
		}

		public string Name
		{
			get
			{
				return GetText(name) ;
			}
		}

		public QuizCategory Category
		{
			get
			{
				return category ;
			}
		}

		public int TotalQuestions
		{
			get
			{
				return totalQuestions ;
			}
		}

		public string Version
		{
			get
			{
				return GetText(version) ;
			}
		}

		public string Description
		{
			get
			{
				return GetText(description) ;
			}
		}

		public string Author
		{
			get
			{
				return GetText(author) ;
			}
		}

		public string Copyright
		{
			get
			{
				return GetText(copyright) ;
			}
		}

		public string Owner
		{
			get
			{
				return GetText(owner) ;
			}
			set
			{
				owner = value ;
			}
		}

		private string GetText(string storedText)
		{
			string tempString = storedText ;
			if (decryptOnGet == true)
			{
				tempString = encryptionUtilities.DecryptString(tempString) ;
			}
			return tempString ;
		}
	}
}
