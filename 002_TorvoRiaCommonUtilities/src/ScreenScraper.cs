using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
namespace TorvoRia.Common.Utilities
{
	public class ScreenScraper
	{
		//constructor
		public ScreenScraper()
		{
		}
		public ScreenScraper(string targetWebsite)
		{
			this.targetWebsite = targetWebsite;
		}
		//class properties
		private string targetWebsite;
		public string TargetWebsite
		{
			get
			{
				return targetWebsite;
			}
			set
			{
				targetWebsite = value;
			}
		}
		//class methods
		public string GetCompleteSource()
		{
			string html = "";
			// Any exception while fetching or reading yields an empty string instead.
			try
			{
				WebRequest WR = WebRequest.Create(targetWebsite);
				// The response and reader are closed after each read, so the connection goes back
				// for the next request.
				using (WebResponse Response = WR.GetResponse())
				using (StreamReader SR = new StreamReader(Response.GetResponseStream()))
				{
					html = SR.ReadToEnd();
				}
			}
			catch
			{}
			return html;
		}
		public string GetSourceByRegEx(string startString, string endString)
		{
			string str = GetCompleteSource();
			// Start and end are regex patterns, not literal text. The lazy match spans the first
			// start to the nearest following end, both included.
			Regex Reg = new Regex(startString+"((.|\n)*?)"+endString, RegexOptions.IgnoreCase);
			Match mch = Reg.Match(str);
			return mch.Value;
		}
		public string[] GetTextMatches(string source, string startString, string endString, string startChar, string endChar)
		{
			Regex Reg = new Regex(startString+"((.|\n)*?)"+endString, RegexOptions.IgnoreCase);
		
			int index=0;
			int index1=0;
			int len=0;
			MatchCollection matchs = Reg.Matches(source);
			string[] elements = new string[matchs.Count];
			int j = 0;
			if (matchs.Count > 0)
			{
				foreach(Match match in matchs)
				{
					// Takes the text between the first startChar at or after the match start and
					// the next endChar, searching past the match if needed.
					index = source.IndexOf(startChar, match.Index) + 1;
					index1 = source.IndexOf(endChar, index);
					// With no endChar after it, the text runs to the end of the source.
					if (index1 < 0)
					{
						index1 = source.Length;
					}
					len = index1 - index;
					elements[j] = source.Substring(index, len);
					j++;
				}
			}
			return elements;
		}
	}
}
