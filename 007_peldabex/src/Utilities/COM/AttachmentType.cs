namespace peldabex.Utilities.COM
{
    /// <summary>
    /// Where BentleyToolBase.StartCommand attaches its form: nowhere, as a top-level window, below
    /// the tool settings, as a dockable window or as a popup.
    /// </summary>
    internal enum AttachmentType
    {
        None,
        TopLevel,
        Settings,
        GuiDockable,
        PopupWindow
    }
}
