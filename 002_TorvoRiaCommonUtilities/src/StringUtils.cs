/*
 * Checks whether a string's length lies within an inclusive minimum and maximum; a null string
 * throws.
 */
namespace TorvoRia.Common.Utilities
{
	public class StringUtils
	{
		public StringUtils()
		{
		}
		public bool CheckLengthRange(string testString, int minLength, int maxlength)
		{
			bool outValue = false;
			if (testString.Length >= minLength && testString.Length <= maxlength)
			{
				outValue = true;
			}
			return outValue;
		}
	}
}
