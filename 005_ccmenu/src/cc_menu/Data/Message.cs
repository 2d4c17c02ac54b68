/*
 * A value type that bundles a message's kind, a title, an optional description and a payload of
 * any type. The two-argument constructor sets Description to an empty string, and both shorter
 * constructors set Data to null.
 */
using cc_menu.Enums;

namespace cc_menu.Data
{
    public struct Message
    {
        public MessageTypeEnum MessageType;
        public string Title;
        public string Description;
        /// <summary>
        /// Data is typed as object, so a reader must cast it to whatever type the sender stored.
        /// </summary>
        public object Data;

        public Message(MessageTypeEnum messageType, string title, string description, object data)
        {
            MessageType = messageType;
            Title = title;
            Description = description;
            Data = data;
        }

        public Message(MessageTypeEnum messageType, string title, string description)
        {
            MessageType = messageType;
            Title = title;
            Description = description;
            Data = null;
        }

        public Message(MessageTypeEnum messageType, string title)
        {
            MessageType = messageType;
            Title = title;
            Description = "";
            Data = null;
        }
    }
}
