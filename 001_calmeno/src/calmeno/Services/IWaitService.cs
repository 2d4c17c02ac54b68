using System.Drawing;

namespace calmeno.Services
{
    public interface IWaitService
    {
        // Use waitservice with this parent
        object DefaultParent { get; set; }

        // Check if shown
        bool IsShown { get; }

        // Show or hide the wait form with information strings
        void Show(object parent, string message = null);
        /// <summary>
        /// The message is optional; a null means only the busy indicator is shown.
        /// </summary>
        void Show(string message = null);
        void Show(Point location, string message = null);
        void Close();

        // Change waitform progressbars
        void SetProgress(int maxValue, int value, string text);
        void SetProgress2(int maxValue, int value, string text);
        void SetProgress3(int maxValue, int value, string text);

        // Show a cancel button or check iscanceled property
        bool ShowCancelButton { get; set; }
        /// <summary>
        /// Read-only; long-running work should poll this when a cancel button is shown and stop
        /// itself.
        /// </summary>
        bool IsCanceled { get; }

        // Show waitform always on top
        bool AlwaysOnTop { get; set; }
    }
}
