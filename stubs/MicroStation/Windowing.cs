// Stand-in for MicroStation's Bentley.Windowing API: docking a panel shows it as an ordinary window.
using System.Windows.Forms;

namespace Bentley.Windowing
{
    public enum DockLocation { Left, Floating }

    public class WindowManager
    {
        static readonly WindowManager host = new WindowManager();

        public static WindowManager GetForMicroStation() { return host; }

        /// <summary>Shows the form with the title; the location is not applied (no docking).</summary>
        public WindowContent DockPanel(Form form, string key, string title, DockLocation location = DockLocation.Left)
        {
            form.Text = title;
            form.Show();
            return new WindowContent(form);
        }
    }

    /// <summary>A shown panel.</summary>
    public class WindowContent
    {
        readonly Form form;

        internal WindowContent(Form form) { this.form = form; }

        public bool CanRollUpFloating { get; set; }
        public bool Undockable { get; set; }
        public bool CanDockHorizontally { get; set; }
        public bool CanDockVertically { get; set; }

        public void Close() { form.Close(); }
    }
}
