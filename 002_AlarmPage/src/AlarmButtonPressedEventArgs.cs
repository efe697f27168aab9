/*
 * Event data for an alarm button press; it carries no values.
 */
using System;

namespace AlarmPage
{
	public class AlarmButtonPressedEventArgs : EventArgs
	{
		public AlarmButtonPressedEventArgs()
		{

		}
	}
}
