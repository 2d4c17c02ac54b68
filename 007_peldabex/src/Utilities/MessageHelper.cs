/*
 * Sends messages to the platform message center, mapping a status to a message type and a display
 * style. A static record of the last message and its time suppresses a message with the same
 * caption, details and status repeated within MessageInterval, so repeated calls produce one
 * message. The prompt, command and warning methods write the status bar fields directly and skip
 * that check.
 */
using System;
using Bentley.MstnPlatformNET;
using peldabex.Enums;

namespace peldabex.Utilities
{
  public class MessageHelper
  {
    private static readonly TimeSpan MessageInterval = new TimeSpan(0, 0, 0, 10);
    private static MessageDetails _lastMessage = new MessageDetails();
    /// <summary>
    /// This starts at DateTime's default value, so the first call is never suppressed by the time
    /// check.
    /// </summary>
    private static DateTime _lastMessageTime;

    private class MessageDetails
    {
      public MessageDetails()
      {
        Caption = "";
        Details = "";
        Status = StatusEnum.Ok;
      }

      public MessageDetails(string caption, string details, StatusEnum status)
      {
        Caption = caption;
        Details = details;
        Status = status;
      }

      public string Caption { get; set; }
      public string Details { get; set; }
      public StatusEnum Status { get; set; }

      public bool IsSame(MessageDetails otherMessage)
      {
        return Caption == otherMessage.Caption && Details == otherMessage.Details && Status == otherMessage.Status;
      }
    }

    public static void ShowMessage(string caption, string details = "", bool showMessageBox = false,
                                   StatusEnum status = StatusEnum.Info)
    {
      var myMessage = new MessageDetails(caption, details, status);
      // The check comes before any clearing, so an empty caption repeated within the interval does
      // not clear the status message again.
      if (myMessage.IsSame(_lastMessage) && DateTime.Now - _lastMessageTime < MessageInterval)
        return;

      _lastMessage = myMessage;
      _lastMessageTime = DateTime.Now;

      var messageType = MessageType.OldStyle;
      var messageAlert = MessageAlert.None;
      switch (status)
      {
        case StatusEnum.Info:
          messageType = MessageType.Info;
          break;
        case StatusEnum.Warning:
          messageType = MessageType.Warning;
          break;
        case StatusEnum.Error:
          messageType = MessageType.Error;
          break;
        // StatusEnum.Ok and any other value fall back to the old-style message type.
        default:
          messageType = MessageType.OldStyle;
          break;
      }

      if (showMessageBox)
      {
        messageAlert = MessageAlert.Balloon;
        // Errors escalate to a dialog; every other type gets a balloon.
        if (messageType == MessageType.Error)
        {
          messageAlert = MessageAlert.Dialog;
        }
      }

      // With no alert, an empty caption clears the status message instead of showing an empty
      // entry.
      if (messageAlert == MessageAlert.None && string.IsNullOrEmpty(caption))
      {
        MessageCenter.Instance.StatusMessage = "";
      }
      else
      {
        MessageCenter.Instance.ShowMessage(messageType, caption, details, messageAlert);
      }
    }

    public static void ShowPrompt(string message)
    {
      MessageCenter.Instance.StatusPrompt = message;
    }

    public static void ShowCommand(string message)
    {
      MessageCenter.Instance.StatusCommand = message;
    }

    public static void ShowWarning(string message)
    {
      MessageCenter.Instance.StatusWarning = message;
    }
  }
}
