/*
 * Starts the Windows Forms app, handing the command-line arguments to the main form.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("ccanalyse.Tests")]

namespace cc_analyse {
    static class Program {
        /// <summary>
        /// Windows Forms needs a single-threaded COM apartment on its UI thread.
        /// </summary>
        [STAThread]
        static void Main(String[] args) {
            Application.Run(new FormMain(args));
        }
    }
}
