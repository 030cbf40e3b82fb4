/*
 * Reports whether a date of birth falls on today's day and month, ignoring the year and using the
 * local clock.
 */
using System;
namespace TorvoRia.Common.Utilities
{
	public class DateUtils
	{
		
		//constructor
		public DateUtils()
		{
		}
		
		//class methods
		public static bool IsBirthday(DateTime dob)
		{
			bool outcome = false;
			if (dob.Day == DateTime.Today.Day)
			{
				if (dob.Month == DateTime.Today.Month)
				{
					outcome = true;
				}
			}
		    return outcome;
		}
	}
}
