// Stand-in for the GA analytics plug-in (not its code): sends nothing; it keeps and prints each
// design event.
using System;
using System.Collections.Generic;

public class GA
{
	public static GA API = new GA();

	internal static List<string> events = new List<string>();

	public DesignEvents Design = new DesignEvents();

	public class DesignEvents
	{
		public void NewEvent(string eventName)
		{
			events.Add(eventName);
			Console.WriteLine("[analytics] " + eventName);
		}
	}
}
