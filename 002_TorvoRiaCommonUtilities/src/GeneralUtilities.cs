using System;

namespace TorvoRia.Common.CompactFramework
{
	/// <summary>
	/// The handheld's owner is, on this platform, the user who runs the program.
	/// </summary>
	public class GeneralUtilities
	{
		//constructor
		public GeneralUtilities()
		{
		}

		//class methods
		public string GetOwnerName()
		{
			return Environment.UserName ;
		}
	}
}
