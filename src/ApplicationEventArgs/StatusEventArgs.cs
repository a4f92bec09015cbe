/*
 * Adds a Status value to message event data whose text becomes an unthrown exception.
 */
namespace EsbConfigurationTool.ApplicationEventArgs
{
	public class StatusEventArgs : MessageEventArgs
	{
		private readonly Status status;

		public StatusEventArgs(string message, string owner, Status status)
			: base(message, owner)
		{
			this.status = status;
		}

		public Status Status
		{
			get { return status; }
		}
	}
}
