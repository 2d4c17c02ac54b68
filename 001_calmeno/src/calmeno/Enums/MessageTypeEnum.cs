/*
 * Message kinds, numbered upward from Debug at -1 to Question.
 */
namespace calmeno.Enums
{
    public enum MessageTypeEnum
    {
        Debug = -1,        
        Info = 0,
        Warning = 1,
        Error = 2,
        Critical = 3,
        Question = 4
    }
}
