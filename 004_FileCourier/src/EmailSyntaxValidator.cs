using System;
using System.Text.RegularExpressions;

namespace FileCourier
{
	/// <summary>
	/// Checks the form of an email address: name@domain, no spaces, quotes or brackets.
	/// </summary>
	public class EmailSyntaxValidator
	{
		private static Regex reAddress = new Regex(@"^[^@\s""\[\]{}<>()]+@([^@\s""\[\]{}<>().]+\.)*[^@\s""\[\]{}<>().]+$");

		/// <summary>
		/// With bTLDRequired the domain must have at least two labels, as in name@domain.com.
		/// </summary>
		public static bool Valid(string strEmail, bool bTLDRequired)
		{
			if (strEmail == null || !reAddress.IsMatch(strEmail))
				return false;
			return !bTLDRequired || strEmail.Substring(strEmail.IndexOf('@')).IndexOf('.') > 0;
		}
	}
}
