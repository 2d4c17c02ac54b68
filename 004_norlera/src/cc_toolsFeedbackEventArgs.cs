using System;

/// <summary>
/// Eventargs für cc_errorcodes
/// </summary>
public class cc_toolsFeedbackEventArgs : EventArgs
{
    /// <summary>
    /// Fehlermeldung gemäss Vorgaben des cc_errorcodes
    /// </summary>
    public CErrorCodes Message { get; private set; }

    /// <summary>
    /// Message is only set here, so the carried report cannot be swapped by event handlers.
    /// </summary>
    public cc_toolsFeedbackEventArgs(CErrorCodes message) : base()
    {
        Message = message;
    }
}
