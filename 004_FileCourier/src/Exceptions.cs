using System;

namespace FileCourier
{
	public delegate void DelegateUpdateProgress();
	public delegate void DelegateThreadFinished();

	/// <summary>
	/// The courier server has no room for this FileCourier.
	/// </summary>
	public class CourierFullException : ApplicationException
	{
	}

	/// <summary>
	/// The courier server cannot be reached.
	/// </summary>
	public class ServerConnectionException : ApplicationException
	{
		public ServerConnectionException(Exception inner) : base(inner.Message, inner)
		{
		}
	}

	/// <summary>
	/// The user left the setup wizard without registering.
	/// </summary>
	public class SetupCanceledException : ApplicationException
	{
	}

	/// <summary>
	/// Ends the program after the user has already been told why.
	/// </summary>
	public class SilentExitException : ApplicationException
	{
	}
}
