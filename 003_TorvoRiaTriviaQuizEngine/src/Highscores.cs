using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Xml;

namespace TorvoRia.Trivia.QuizEngine
{
	/// <summary>
	/// Summary description for Highscores.
	/// </summary>
	public class Highscores
	{
		private ArrayList highScoreArray ;
		private bool validHighScores ;
		private string highScoresFileName ;
		// One generator for all inserts, so players inserted in one loop get different IDs.
		private static Random rnd = new Random() ;

		public Highscores()
		{
			this.validHighScores = false ;
			this.highScoreArray = new ArrayList();
			// The file lives beside the executing assembly's first module.
			string installPath = Path.GetDirectoryName(
				Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

			this.highScoresFileName = installPath + @"\Highscores.xml";
			LoadHighscores() ;
			// Sorting happens only after a good load.
			if(this.ValidHighScores == true)
			{
				SortAndReverse() ;
			}
		}

		public bool ValidHighScores
		{
			get
			{
				return this.validHighScores;
			}
		}

		public ArrayList HighScoreArray
		{
			get
			{
				return highScoreArray ;
			}
		}

		/// <summary>
		/// This method will create a new highscores file delete the old one.
		/// </summary>
		public void CreateHighscoresFile()
		{
			// Deletes any existing file first, then writes the whole table.
			XmlTextWriter tw = CreateNewHighscoreXMLFile() ;
			try
			{
				for (int q = 0; q < highScoreArray.Count; q++)
				{
					Highscore highscore = (Highscore)highScoreArray[q] ;
					tw.WriteStartElement("S");
					tw.WriteElementString("ID", highscore.HighscoreID.ToString() );
					tw.WriteElementString("Name", highscore.Name );
					tw.WriteElementString("Score", highscore.Score.ToString() );
					// Written in the current culture's date format and parsed back the same way,
					// so saving and loading need matching cultures.
					tw.WriteElementString("Updated", highscore.Updated.ToString() );
					tw.WriteEndElement();
				}
			}
			finally
			{
				// Closes the root and the file even when writing an entry throws.
				tw.WriteEndElement();
				tw.Flush() ;
				tw.Close() ;
			}
		}

		/// <summary>
		/// This method takes each player from the array list and checks if they deserve to be in the Highscores, and 
		/// inserts them there if needed
		/// </summary>
		/// <param name="players">Arraylist of PlayerInfo</param>
		/// <returns>The Highscore ID for the last player checked, -1 if that player got no highscore</returns>
		public int CheckAndInsertNewHighscore(ArrayList players)
		{
			// Sorts the caller's list in place, ascending, so the returned value is the highest
			// scorer's result.
			players.Sort() ; //Sort so the highest score comes last.
			int highScoreID = -1 ; //Return value
			for(int i = 0 ; i < players.Count; i++)
			{
				highScoreID = CheckAndInsertNewHighscore((PlayerInfo)players[i]) ;
			}
			return highScoreID ;
		}

		/// <summary>
		/// This method checks if the player need to place in the highscores and inserts him if needed.
		/// </summary>
		/// <param name="player">The player to check and insert into the highscores</param>
		/// <returns>The highscore ID if the player needs to be inserted</returns>
		public int CheckAndInsertNewHighscore(PlayerInfo player)
		{
			int highScoreID = -1 ;
			// A table that failed to load is left alone, so the file keeps its stored scores.
			if(!this.validHighScores)
			{
				return highScoreID ;
			}
			// With ten or more entries only a score above the tenth, the lowest in the descending
			// list, gets in; it overwrites that entry and keeps its ID.
			if(highScoreArray.Count > 9)
			{
				if(player.Score > GetHighscoreByIndex(9).Score)
				{
					highScoreID = GetHighscoreByIndex(9).HighscoreID;
					GetHighscoreByIndex(9).Score = player.Score;
					GetHighscoreByIndex(9).Name = player.PlayerName;
					GetHighscoreByIndex(9).Updated = DateTime.Now.Date;
				}
			}
			else
			{
				// Below ten entries every score is added. The ID is random from the current count
				// to 999999, e.g. 3 to 999999 with three entries.
				highScoreID = rnd.Next(highScoreArray.Count, 1000000);
				Highscore highscore = new Highscore (
					highScoreID,
					player.PlayerName,
					player.Score,
					DateTime.Now.Date
					) ;
				highScoreArray.Add(highscore) ;
			}
			// Any change re-sorts and rewrites the file at once.
			if(highScoreID != -1)
			{
				SortAndReverse() ;
				CreateHighscoresFile();
			}
			return highScoreID ;
		}

		public Highscore GetHighscoreByIndex(int index)
		{
			return (Highscore)highScoreArray[index] ;
		}

		public void RenameHighscoreFile()
		{
			if(File.Exists(highScoresFileName))
			{
				File.Move(highScoresFileName, highScoresFileName + "_" + rnd.Next().ToString());
			}
		}

		public void DeleteHighscores()
		{
			if(File.Exists(highScoresFileName))
			{
				File.Delete(highScoresFileName);
			}
		}

		private XmlTextWriter CreateNewHighscoreXMLFile()
		{
			DeleteHighscores();
			XmlTextWriter tw = new XmlTextWriter (highScoresFileName, null);
			tw.Formatting = Formatting.Indented;
			tw.WriteStartDocument() ;
			tw.WriteComment("Generated: " + System.DateTime.Now.ToString());
			tw.WriteStartElement("Highscores");
			return tw ;
		}

		private void SortAndReverse()
		{
			highScoreArray.Sort() ;
			highScoreArray.Reverse();
		}

		private void LoadHighscores()
		{
			XmlTextReader tr = null;

			this.validHighScores = false;
			try
			{
				// A missing file is first written as an empty table so the read below has
				// something to parse.
				if (File.Exists(highScoresFileName) == false)
				{
					CreateHighscoresFile();
				}
	
				tr = new XmlTextReader(highScoresFileName);
				tr.XmlResolver = null;
				tr.WhitespaceHandling = WhitespaceHandling.None;
				tr.MoveToContent();

				XmlDocument doc = new XmlDocument ();
				doc.XmlResolver = null;
				doc.Load(tr);
				
				tr.Close();

				this.LoadHighScoreElements(doc, "S"); 
				this.validHighScores = true;
			}
			catch (Exception)
			{
				this.validHighScores = false;
			}
			finally
			{
				if (tr != null)
				{
					tr.Close();
				}
			}
		}

		/// <summary>
		/// Loads the highscore elements into the highscore array.
		/// </summary>
		private void LoadHighScoreElements(XmlDocument xmlDoc, string nodeName)
		{
			XmlNodeList nodes = xmlDoc.GetElementsByTagName(nodeName);
			for(int i=0 ; i < nodes.Count ; i++)
			{
				Highscore highscore = new Highscore(
					Convert.ToInt32(nodes[i].ChildNodes[0].InnerText),
					nodes[i].ChildNodes[1].InnerText,
					Convert.ToInt32(nodes[i].ChildNodes[2].InnerText),
					Convert.ToDateTime(nodes[i].ChildNodes[3].InnerText)
					) ;
				highScoreArray.Add(highscore) ;
			}
		}
	
	}
}
