/*
 * Carries a message, wrapped in an Exception, plus an optional owner string as event data. The
 * string constructors build a new Exception from the text, so every instance exposes its text
 * through ErrorMessage.
 */
using System;

namespace EsbConfigurationTool.ApplicationEventArgs
{
  public class MessageEventArgs : EventArgs
  {
    private readonly Exception errorMessage;
	  private readonly string owner;

    public MessageEventArgs(string errorMessage)
      : this(new Exception(errorMessage))
    {
    }

		public MessageEventArgs(string errorMessage, string owner)
			: this(new Exception(errorMessage), owner)
		{
		}

    public MessageEventArgs(Exception errorMessage)
    {
      this.errorMessage = errorMessage;
    }

	  public MessageEventArgs(Exception errorMessage, string owner)
	  {
		  this.errorMessage = errorMessage;
		  this.owner = owner;
	  }

		public string Owner
		{
			get { return owner; }
		}

    public Exception ErrorMessage
    {
      get { return errorMessage; }
    }

    public bool HasMessage
    {
      get { return ErrorMessage != null && !String.IsNullOrEmpty(ErrorMessage.Message); }
    }

    /// <summary>
    /// An Exception built from a string here has never been thrown, so its StackTrace is null and
    /// IsError is false. Only a caught exception passed in counts as an error.
    /// </summary>
    public bool IsError
    {
      get
      {
        return ErrorMessage != null && !string.IsNullOrEmpty(ErrorMessage.StackTrace);
      }
    }
  }
}
