using System;
using System.IO;

// Tests share CFC.mdb copies beside the test host's executable, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FileCourier.Tests
{
	/// <summary>Fresh copies of out/CFC.mdb (made by the build from 001_FendaLixAccessDB/CFC.sql).</summary>
	public static class TestDatabase
	{
		/// <summary>The product output folder, tests/bin/Debug/../../../out.</summary>
		public static string OutDir
		{
			get { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(TestDatabase).Assembly.CodeBase).LocalPath), "..", "..", "..", "out")); }
		}

		/// <summary>Copies the database into a new temp folder; returns its connection string.</summary>
		public static string FreshCopy()
		{
			string folder = Path.Combine(Path.GetTempPath(), "fc-db-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return CopyTo(Path.Combine(folder, "CFC.mdb"));
		}

		/// <summary>
		/// Copies the database beside Application.ExecutablePath (the SDK's testhost folder under
		/// dotnet test), where the product code such as FTDataBase.GetStrConn() looks for it.
		/// </summary>
		public static string BesideExecutable()
		{
			return CopyTo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "/CFC.mdb");
		}

		private static string CopyTo(string path)
		{
			File.Copy(Path.Combine(OutDir, "CFC.mdb"), path, true);
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Mode=Share Deny None;Jet OLEDB:Database Locking Mode=1;";
		}
	}
}
