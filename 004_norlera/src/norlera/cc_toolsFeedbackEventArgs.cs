using System;

namespace norlera
  {
  public class cc_toolsFeedbackEventArgs : EventArgs
    {
    // Declare a property to hold the Message
    public CErrorCodes Message { get; private set; }

    /// <summary>
    /// The message is only settable here, so handlers see the instance passed in at construction.
    /// </summary>
    public cc_toolsFeedbackEventArgs (CErrorCodes message)
      {
      this.Message = message;
      }
    }
  }
