/*
 * Contract for a message carrying a kind, title, description, optional exception and where it was
 * sent from.
 */
using calmeno.Enums;
using System;

namespace calmeno.Interfaces
{
    public interface IMessage
    {
        MessageTypeEnum Type { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        Exception Exception { get; set; }
        /// <summary>
        /// These three mirror the caller-info parameters of IMessageService.SendMessage.
        /// </summary>
        string SourceFile { get; set; }
        string SourceMethod { get; set; }
        int SourceLineNumber { get; set; }
    }
}
