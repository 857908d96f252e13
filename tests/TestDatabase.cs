using System;
using System.IO;

// Tests share CFC.mdb copies beside the test host's executable, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FileCourier.Tests
{
	/// <summary>
	/// Fresh databases made from 001_FendaLixAccessDB/CFC.sql, as the build makes out/CFC.mdb,
	/// so runs of the programs in out/ do not leak into the tests.
	/// </summary>
	public static class TestDatabase
	{
		/// <summary>
		/// Under the test host the product runs in a second AppDomain. There Mono's web services
		/// switch the configuration over to the web configuration system once the first proxy is
		/// made, and that system does not read this assembly's .config (the product's settings).
		/// Making one proxy first and then putting the client configuration system back keeps the
		/// settings readable for every later proxy and read.
		/// </summary>
		static TestDatabase()
		{
			new ZalsaTra.CourierService();
			ReloadSettings();
		}

		/// <summary>Puts a new client configuration system in place, which reads the settings file again.</summary>
		public static void ReloadSettings()
		{
			Type client = typeof(System.Configuration.ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
			typeof(System.Configuration.ConfigurationManager).GetMethod("ChangeConfigurationSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
				.Invoke(null, new object[] {Activator.CreateInstance(client, true)});
		}

		/// <summary>The product output folder, tests/bin/Debug/../../../out.</summary>
		public static string OutDir
		{
			get { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(TestDatabase).Assembly.CodeBase).LocalPath), "..", "..", "..", "out")); }
		}

		/// <summary>Makes the database in a new temp folder; returns its connection string.</summary>
		public static string FreshCopy()
		{
			string folder = Path.Combine(Path.GetTempPath(), "fc-db-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return MakeAt(Path.Combine(folder, "CFC.mdb"));
		}

		/// <summary>
		/// Makes the database beside Application.ExecutablePath (the SDK's testhost folder under
		/// dotnet test), where the product code such as FTDataBase.GetStrConn() looks for it.
		/// </summary>
		public static string BesideExecutable()
		{
			return MakeAt(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "/CFC.mdb");
		}

		private static string MakeAt(string path)
		{
			File.Delete(path);
			System.Diagnostics.Process sqlite = System.Diagnostics.Process.Start("sqlite3", "\"" + path + "\" \".read '" + Path.Combine(OutDir, "..", "001_FendaLixAccessDB", "CFC.sql") + "'\"");
			sqlite.WaitForExit();
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Mode=Share Deny None;Jet OLEDB:Database Locking Mode=1;";
		}
	}
}
