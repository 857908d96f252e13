/*
 * Declares two parameterless delegate types for progress and thread-completion callbacks.
 */
namespace FileTicket_Wizard
{
	public delegate void DelegateUpdateProgress();
	public delegate void DelegateThreadFinished();
}
