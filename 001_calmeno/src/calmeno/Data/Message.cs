/*
 * Holds one message as plain data: its type, title, description, an exception, and the source
 * file, method and line number where it arose. The constructor sets every property, each one can
 * be reassigned later through its public setter, and no value is checked.
 */
using System;
using calmeno.Enums;
using calmeno.Interfaces;

namespace calmeno.Data
{
    /// <summary>
    /// Eine Nachricht des MessageService, mit der Stelle im Quelltext, an der sie entstand.
    /// </summary>
    public class Message : IMessage
    {
        public Message(MessageTypeEnum type, string title, string description, Exception exception, string sourceFile, string sourceMethod, int sourceLineNumber)
        {
            Type = type;
            Title = title;
            Description = description;
            Exception = exception;
            SourceFile = sourceFile;
            SourceMethod = sourceMethod;
            SourceLineNumber = sourceLineNumber;
        }

        public MessageTypeEnum Type { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public Exception Exception { get; set; }
        public string SourceFile { get; set; }
        public string SourceMethod { get; set; }
        public int SourceLineNumber { get; set; }
    }
}
