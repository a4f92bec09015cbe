/*
 * Adds no members and requires an owner alongside either text or an existing exception.
 */
using System;

namespace EsbConfigurationTool.ApplicationEventArgs
{
	public class ValidationEventArgs : MessageEventArgs
	{
		public ValidationEventArgs(string message, string owner) : base(message, owner)
		{
		}

		public ValidationEventArgs(Exception exception, string owner) : base(exception, owner)
		{
		}
  }
}
