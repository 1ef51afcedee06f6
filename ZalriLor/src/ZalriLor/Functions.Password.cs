using System;

namespace ZalriLor
{
	public partial class Functions
	{
		/// <summary>
		/// Compares a password given at log-in with the stored one: 0 when they match, else the
		/// sign of their ordinal comparison. ignoreCase compares without case.
		/// </summary>
		public static int ValidatePassword(string storedPassword, string password, bool ignoreCase)
		{
			return Math.Sign(string.Compare(storedPassword ?? "", password ?? "",
				ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
		}
	}
}
