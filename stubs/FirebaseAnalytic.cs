// Stand-in for the analytics plugin (namespace google.service.game), a service that can't be had
// here: an event is printed to standard output with its name and data.
using System;

namespace google.service.game
{
	public class FirebaseAnalytic
	{
		static readonly FirebaseAnalytic instance = new FirebaseAnalytic();

		public static FirebaseAnalytic Instance()
		{
			return instance;
		}

		public void logEvent(string eventName, string data)
		{
			Console.WriteLine("analytics: " + eventName + " " + data);
		}
	}
}
