/*
 * Collects messages per instance and tracks one priority message shared by all instances.
 * SendMessage appends to MessageList, updates the priority message and then raises
 * NewMessageReceived; the overload with caller attributes first wraps its arguments, including the
 * caller's file, member and line, into a Message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using calmeno.Data;
using calmeno.Enums;
using calmeno.Interfaces;


namespace calmeno.Services
{
    public class MessageService
        : IMessageService
    {
        #region Fields

        public List<IMessage> MessageList { get; } = new List<IMessage>();

        /// <summary>
        /// Static, so every MessageService instance reads and updates the same priority message;
        /// ClearMessages leaves it in place.
        /// </summary>
        private static IMessage _internalPriorityMessage;

        #endregion


        #region Properties

        public Action<IMessage> NewMessageReceived { get; set; }

        public IMessage PriorityMessage
        {
            get { return _internalPriorityMessage; }
        }

        #endregion


        #region Methods

        public void SendMessage(IMessage message)
        {
            MessageList.Add(message);

            SetPriorityMessage(message);

            // The callback runs after the list and priority are updated, so a handler sees the new
            // message in both.
            NewMessageReceived?.Invoke(message);
        }

        public void SendMessage(MessageTypeEnum type, string title, string description, Exception ex = null,
                                [CallerFilePath] string sourceFile = "",
                                [CallerMemberName] string sourceMethod = "",
                                [CallerLineNumber] int sourceLineNumber = -1)
        {
            SendMessage(new Message(type, title, description, ex, sourceFile, sourceMethod, sourceLineNumber));
        }

        public void ClearMessages()
        {
            MessageList.Clear();
        }

        /// <summary>
        /// Keeps the message with the highest Type; an equal Type lets the newer message replace
        /// the older one, and a null message changes nothing.
        /// </summary>
        private static void SetPriorityMessage(IMessage message)
        {
            if (message == null)
            {
                return;
            }

            if (_internalPriorityMessage == null)
            {
                _internalPriorityMessage = message;
            }

            if (message.Type >= _internalPriorityMessage.Type)
            {
                _internalPriorityMessage = message;
            }

        }

        #endregion
    }
}
