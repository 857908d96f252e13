/*
 * Logs one line at each of five LogUtil levels, sends customer 1001 a registration email through
 * EmailClient, and prints a price for a file size, then exits the process explicitly.
 */
using System;
using Common;

namespace CommonExample
{
	/// <summary>
	/// Shows the Common library's LogUtil, EmailClient and LanvitraUtil.
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			LogUtil.LogLine("An information line", LogUtil.INFORMATION);
			LogUtil.LogLine("A warning line", LogUtil.WARNING);
			LogUtil.LogLine("A production line", LogUtil.PRODUCTION);
			LogUtil.LogLine("An error line, also mailed to the system administrator", LogUtil.ERROR);
			LogUtil.LogLine("A log line", LogUtil.LOG);
			Console.WriteLine("Logged a line at each level in the log folder");

			EmailClient.GetInstance().SendMail(1001, "customer@localhost", CustomerEmailLabels.REGISTRATION_LABEL);
			Console.WriteLine("Queued a " + CustomerEmailLabels.REGISTRATION_LABEL + " email on " + LanvitraUtil.QueuePath());

			// Three HALF_MEG units plus 1000 bytes, so the size lands just past a whole multiple
			// of HALF_MEG.
			long fileSize = 3 * MisConstants.HALF_MEG + 1000;
			decimal price = LanvitraUtil.GetPrice(0.05m, fileSize);
			// ToCurrency formats the decimal price for display.
			Console.WriteLine("A file of " + fileSize + " bytes costs " + LanvitraUtil.ToCurrency(price));

			// Mono's RabbitMQ messaging provider keeps its connection threads running.
			Environment.Exit(0);
		}
	}
}
