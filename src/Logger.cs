using System;
using System.IO;

namespace AtherisCustomerFWU
{
	/// <summary>
	/// Appends each line, with its level, to AtherisCustomerFWU.log in the temp folder.
	/// </summary>
	public class Logger
	{
		public static Logger getInstance()
		{
			if (Logger.instance == null)
			{
				Logger.instance = new Logger();
			}
			return Logger.instance;
		}

		public void writeLog(string message, int level)
		{
			File.AppendAllText(Path.Combine(Path.GetTempPath(), "AtherisCustomerFWU.log"), level + " " + message + Environment.NewLine);
		}

		private static Logger instance;
	}
}
