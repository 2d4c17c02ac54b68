/*
 * Adapts the static WaitDialog to IWaitService: every property and method forwards to it, so all
 * WaitService instances share one dialog and its state. Its only own logic is choosing which
 * WaitDialog.Show overload to call from the parent object's runtime type, falling back to
 * DefaultParent when no parent is given.
 */
using calmeno.Dialogs;

using System.Drawing;
using System.Windows.Forms;


namespace calmeno.Services
{
    public class WaitService :
        IWaitService
    {
        #region Properties

        /// <inheritdoc/>
        public object DefaultParent { get; set; }

        /// <inheritdoc/>
        public bool IsShown
        {
            get { return WaitDialog.IsShown; }
        }

        /// <inheritdoc/>
        public bool AlwaysOnTop
        {
            get { return WaitDialog.AlwaysOnTop; }
            set { WaitDialog.AlwaysOnTop = value; }
        }

        /// <inheritdoc/>
        public bool ShowCancelButton
        {
            get { return WaitDialog.ShowCancelButton; }
            set { WaitDialog.ShowCancelButton = value; }
        }

        /// <inheritdoc/>
        public bool IsCanceled
        {
            get { return WaitDialog.IsCanceled; }
        }

        #endregion


        #region Methods

        /// <inheritdoc/>
        public void Show(object parent, string message = null)
        {
            // Form is matched before Control because a Form is also a Control; null or any other
            // object shows the dialog without an owner.
            switch (parent)
            {
                case Form f:
                    WaitDialog.Show(f, message);
                    break;
                case Control c:
                    WaitDialog.Show(c, message);
                    break;
                default:
                    WaitDialog.Show(message);
                    break;
            }
        }

        /// <inheritdoc/>
        public void Show(string message = null)
        {
            // DefaultParent goes through the same type switch, so it may hold a Form, any other
            // Control, or null.
            this.Show(DefaultParent, message);
        }

        /// <inheritdoc/>
        public void Show(Point location, string message = null)
        {
            // Positions the dialog by the given point instead of by a parent.
            WaitDialog.Show(location, message);
        }

        /// <inheritdoc/>
        public void Close()
        {
            WaitDialog.Close();
        }

        /// <inheritdoc/>
        public void SetProgress(int maxValue, int value, string text)
        {
            // SetProgress, SetProgress2 and SetProgress3 each forward to their own WaitDialog
            // counterpart with unchanged arguments.
            WaitDialog.SetProgress(maxValue, value, text);
        }

        /// <inheritdoc/>
        public void SetProgress2(int maxValue, int value, string text)
        {
            WaitDialog.SetProgress2(maxValue, value, text);
        }

        /// <inheritdoc/>
        public void SetProgress3(int maxValue, int value, string text)
        {
            WaitDialog.SetProgress3(maxValue, value, text);
        }

        #endregion
    }
}
