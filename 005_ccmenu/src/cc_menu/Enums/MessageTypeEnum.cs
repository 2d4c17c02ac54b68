/*
 * Message kinds; an unset value (0) reads as KEYIN, not Info.
 */
namespace cc_menu.Enums
{
    public enum MessageTypeEnum
    {
        Error = 1,
        Warning = 2,
        Info = -1,
        KEYIN = 0
    }
}
