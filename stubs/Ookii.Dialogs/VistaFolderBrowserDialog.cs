// Stand-in for Ookii.Dialogs.VistaFolderBrowserDialog (the Ookii.Dialogs package is not served here):
// the members that 009_ccanalyse calls, over WinForms' FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    public class VistaFolderBrowserDialog : IDisposable
    {
        private readonly FolderBrowserDialog _dialog = new FolderBrowserDialog();

        public string Description { get { return _dialog.Description; } set { _dialog.Description = value; } }
        /// <summary>The plain dialog has no title of its own; the description is shown in it either way.</summary>
        public bool UseDescriptionForTitle { get; set; }
        public bool ShowNewFolderButton { get { return _dialog.ShowNewFolderButton; } set { _dialog.ShowNewFolderButton = value; } }
        public string SelectedPath { get { return _dialog.SelectedPath; } set { _dialog.SelectedPath = value; } }

        public DialogResult ShowDialog(IWin32Window owner) { return _dialog.ShowDialog(owner); }

        public void Dispose() { _dialog.Dispose(); }
    }
}
