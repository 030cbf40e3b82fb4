/*
 * Declares an empty public class that has only a parameterless constructor and no other members.
 */
namespace TorvoRia.Common.Utilities
{
	public class GeneralUtils
	{
		//constructor
		public GeneralUtils()
		{
		}
	}
}
