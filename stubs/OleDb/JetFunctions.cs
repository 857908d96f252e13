// Stand-in for the Microsoft Jet 4.0 expression service: the Jet functions the given SQL calls,
// Now(), DateAdd('d', n, date), IIf(c, a, b), String(n, c) and Len(s), registered as SQLite functions
// with Mono.Data.Sqlite. Dates are kept as sortable text "yyyy-MM-dd HH:mm:ss" (local time, as Jet's
// Now()), the form the OleDb stand-in stores and CFC.sql's defaults write, so comparisons order them.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal static class JetFunctions
	{
		internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		internal static string ToText(DateTime date)
		{
			return date.ToString(DateFormat, CultureInfo.InvariantCulture);
		}

		internal static void Register()
		{
			SqliteFunction.RegisterFunction(typeof(Now));
			SqliteFunction.RegisterFunction(typeof(DateAdd));
			SqliteFunction.RegisterFunction(typeof(IIf));
			SqliteFunction.RegisterFunction(typeof(JetString));
			SqliteFunction.RegisterFunction(typeof(Len));
		}

		[SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
		internal class Now : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				return ToText(DateTime.Now);
			}
		}

		/// <summary>Only the day interval, the one the given SQL uses.</summary>
		[SqliteFunction(Name = "DateAdd", Arguments = 3, FuncType = FunctionType.Scalar)]
		internal class DateAdd : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (Convert.ToString(args[0]) != "d")
					throw new ArgumentException("DateAdd interval " + args[0] + " is not supported.");
				DateTime date = DateTime.ParseExact(Convert.ToString(args[2]), DateFormat, CultureInfo.InvariantCulture);
				return ToText(date.AddDays(Convert.ToDouble(args[1])));
			}
		}

		/// <summary>A Null condition counts as false, as in Jet.</summary>
		[SqliteFunction(Name = "IIf", Arguments = 3, FuncType = FunctionType.Scalar)]
		internal class IIf : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				return !(args[0] is DBNull) && Convert.ToBoolean(args[0]) ? args[1] : args[2];
			}
		}

		/// <summary>String(n, c): n times the first character of c.</summary>
		[SqliteFunction(Name = "String", Arguments = 2, FuncType = FunctionType.Scalar)]
		internal class JetString : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				return new string(Convert.ToString(args[1])[0], Convert.ToInt32(args[0]));
			}
		}

		[SqliteFunction(Name = "Len", Arguments = 1, FuncType = FunctionType.Scalar)]
		internal class Len : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				return Convert.ToString(args[0]).Length;
			}
		}
	}
}
