using calmeno.Enums;
using calmeno.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace calmeno.Services
{
    /// <summary>
    /// The caller-info overload fills file, member and line at compile time; callers should omit
    /// those arguments so the attributes supply them.
    /// </summary>
    public interface IMessageService
    {
        // In order to be notified of new messages
        Action<IMessage> NewMessageReceived { get; set; }

        // Send message with IMessage as an input
        void SendMessage(IMessage message);

        // Send message with MessageTypeEnum as an input
        void SendMessage(MessageTypeEnum type,
                         string title,
                         string description,
                         Exception ex = null,
                         [CallerFilePath] string sourceFile = "",
                         [CallerMemberName] string sourceMethod = "",
                         [CallerLineNumber] int sourceLineNumber = -1);

        // Get message list and priority message
        List<IMessage> MessageList { get; }
        /// <summary>
        /// Only a getter is declared, so which message counts as the priority one is decided by
        /// each implementation, not by callers.
        /// </summary>
        IMessage PriorityMessage { get; }

        // Clear the message list
        void ClearMessages();
    }
}
