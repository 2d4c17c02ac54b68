/*
 * Tests drive the valsaro program through reflection. RunMain starts Program.Main on the calling
 * thread and hooks Application.Idle, so a check runs once the first form is visible and then
 * closes it. Mouse calls protected mouse handlers directly. Words sets the clock's private time,
 * recomputes the lit cells and reads them back as text. The tests cover dragging the window, the
 * context menu, the about box text, and the German wording of times, including east and west
 * modes, minute dots and the windows in which PartyMode switches on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TextEnvironment;
using Xunit;

namespace valsaro.Tests
{
    public class ValsaroTests
    {
        /// <summary>
        /// Reaches public and non-public, instance and static members, so the private Main,
        /// protected handlers and private fields can all be found.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Runs Program.Main(args); once its window is up, look(form) runs on the UI thread and must close it.</summary>
        static void RunMain(string[] args, Action<Form> look)
        {
            Exception err = null;
            EventHandler idle = null;
            // The handler removes itself on its first call with a visible form, so look runs once.
            // Idle events that fire before the form is shown are skipped.
            idle = (s, e) =>
            {
                if (Application.OpenForms.Count == 0 || !Application.OpenForms[0].Visible) return;
                Application.Idle -= idle;
                Form f = Application.OpenForms[0];
                // The exception is stored rather than thrown inside the event, and the form is
                // closed so Main can return. The stored error is rethrown after Invoke.
                try { look(f); } catch (Exception ex) { err = ex; f.Close(); }
            };
            Application.Idle += idle;
            // Invoke is synchronous, so this line blocks until Main returns after the form has
            // been closed.
            typeof(Form_Clock).Assembly.GetType("valsaro.Program").GetMethod("Main", Any).Invoke(null, new object[] { args });
            if (err != null) throw err;
        }

        static void Mouse(Control c, string what, MouseButtons b, int x, int y)
        {
            // Sends a single-click MouseEventArgs at client point (x, y) straight to the named
            // handler, without real input.
            c.GetType().GetMethod(what, Any).Invoke(c, new object[] { new MouseEventArgs(b, 1, x, y, 0) });
        }

        /// <summary>The lit letters of the clock at the given time, words (runs of lit cells) row by row.</summary>
        static string Words(cc_clock c, int h, int m, int s = 1)
        {
            // Setting dt and then calling SetTextOnOff recomputes TextOnOff for that time. The
            // seconds value matters in the 17:20 cases below.
            typeof(cc_clock).GetField("dt", Any).SetValue(c, new DateTime(2024, 5, 6, h, m, s));
            typeof(cc_clock).GetMethod("SetTextOnOff", Any).Invoke(c, null);
            var text = (char[,])typeof(cc_clock).GetField("TextMatrix", Any).GetValue(c);
            var on = (bool[,])typeof(cc_clock).GetField("TextOnOff", Any).GetValue(c);
            var words = new List<string>();
            // The matrices are indexed [column, row], so j walks the rows and i the columns. i
            // runs one past the width so a run touching the right edge is still flushed. For
            // example, lit cells 0–1 and 4–7 in one row give two words.
            for (int j = 0; j < text.GetLength(1); j++)
            {
                string run = "";
                for (int i = 0; i <= text.GetLength(0); i++)
                {
                    if (i < text.GetLength(0) && on[i, j]) run += text[i, j];
                    else if (run != "") { words.Add(run); run = ""; }
                }
            }
            return string.Join(" ", words);
        }

        [Fact]
        public void Uhr_ShowsClock_DragsWithMouse_MenuTogglesAndQuits()
        {
            bool seen = false;
            RunMain(new[] { "uhr" }, f =>
            {
                var clock = Assert.IsType<cc_clock>(Assert.IsType<Form_Clock>(f).Controls[0]);
                Point start = f.Location;
                Mouse(clock, "OnMouseDown", MouseButtons.Left, 10, 10);
                Mouse(clock, "OnMouseMove", MouseButtons.Left, 25, 17);
                Mouse(clock, "OnMouseMove", MouseButtons.Left, 15, 12);
                // The expected offset (20, 9) is the sum of the two moves measured from the press
                // point: (15, 7) and (5, 2).
                Assert.Equal(new Point(start.X + 20, start.Y + 9), f.Location);

                Mouse(clock, "OnMouseDown", MouseButtons.Right, 10, 10);
                Menu.MenuItemCollection items = clock.ContextMenu.MenuItems;
                Assert.Equal(new[] { "Fensterrahmen aus", "Seitenverhältnis frei", "Westliche Zeitdarstellung", "Fenster maximieren", "Beenden" },
                    new[] { items[0].Text, items[1].Text, items[2].Text, items[3].Text, items[4].Text });
                items[0].PerformClick();
                items[1].PerformClick();
                items[2].PerformClick();
                Assert.Equal(FormBorderStyle.None, f.FormBorderStyle);
                Assert.False(clock.EastMode);
                // After another right click and a fresh read of the items, the first three labels
                // show the opposite state.
                Mouse(clock, "OnMouseDown", MouseButtons.Right, 10, 10);
                items = clock.ContextMenu.MenuItems;
                Assert.Equal(new[] { "Fensterrahmen ein", "Seitenverhältnis sperren", "Östliche Zeitdarstellung" },
                    new[] { items[0].Text, items[1].Text, items[2].Text });
                seen = true;
                // seen is set before quitting, so the assertion after RunMain proves look actually
                // ran.
                items[4].PerformClick();
            });
            Assert.True(seen);
        }

        [Theory]
        [InlineData(new string[0], null)]
        [InlineData(new[] { "eins", "zwei drei" }, "\n0:eins\n1:zwei drei")]
        public void AboutBox_ListsProgramStartParametersAndSystem(string[] args, string parameters)
        {
            string text = null;
            RunMain(args, f =>
            {
                Assert.IsType<cc_AboutBox>(f);
                // Line endings are normalised so the assertions can use \n whatever the
                // RichTextBox returns.
                text = FindText(f).Replace("\r\n", "\n").Replace('\r', '\n');
                f.Close();
            });
            Assert.Contains("Produkt Name: \tvalsaro\nVersion: \t\t", text);
            Assert.Contains("support@vendor.example", text);
            // With no arguments the parameter section is absent. Otherwise each argument is listed
            // as index:value on its own line, with inner spaces kept.
            if (args.Length == 0)
                Assert.DoesNotContain("Startparameter", text);
            else
                Assert.Contains("Dem Programm übergebene Startparameter:" + parameters, text);
            Assert.Contains("Prozessoren: " + Environment.ProcessorCount, text);
            Assert.Contains("Benutzername: " + Environment.UserName, text);
            Assert.Contains("Gefundene Monitore: " + Screen.AllScreens.Length, text);
        }

        /// <summary>
        /// Depth-first search that returns the text of the first RichTextBox found, or null if
        /// there is none.
        /// </summary>
        static string FindText(Control c)
        {
            if (c is RichTextBox) return c.Text;
            foreach (Control child in c.Controls)
            {
                string t = FindText(child);
                if (t != null) return t;
            }
            return null;
        }

        [Theory]
        [InlineData(7, 0, true, "ES IST SIEBEN UHR")]
        [InlineData(13, 0, true, "ES IST EIN UHR")]
        [InlineData(13, 5, true, "FÜNF NACH EINS")]
        [InlineData(10, 20, true, "ZWANZIG NACH ZEHN")]
        [InlineData(7, 25, true, "FÜNF VOR HALB ACHT")]
        [InlineData(10, 40, true, "ZWANZIG VOR ELF")]
        [InlineData(4, 50, true, "ZEHN VOR FÜNF")]
        [InlineData(23, 58, true, "FÜNF VOR ZWÖLF")]
        [InlineData(7, 15, true, "ES IST VIERTEL ACHT")]
        [InlineData(7, 15, false, "VIERTEL NACH SIEBEN")]
        [InlineData(7, 45, true, "ES IST DREIVIERTEL ACHT")]
        [InlineData(7, 45, false, "VIERTEL VOR ACHT")]
        public void Clock_LightsTheWordsOfTheTime(int h, int m, bool east, string words)
        {
            // The hour is named on a 12-hour scale. For example, 13:00 gives EIN UHR and 13:05
            // gives EINS. At 7:15, east mode reads VIERTEL ACHT, and west mode reads VIERTEL NACH
            // SIEBEN.
            var c = new cc_clock { EastMode = east };
            Assert.Equal(words, Words(c, h, m));
        }

        [Fact]
        public void Clock_MinuteDotsCountPastTheFive()
        {
            var c = new cc_clock();
            // 7:37 is shown as 7:35 with two dots for the two extra minutes. At 7:44 all four dots
            // are lit.
            Assert.Equal("FÜNF NACH HALB ACHT", Words(c, 7, 37));
            Assert.Equal(new[] { true, true, false, false }, (bool[])typeof(cc_clock).GetField("Minutes", Any).GetValue(c));
            Words(c, 7, 44);
            Assert.Equal(new[] { true, true, true, true }, (bool[])typeof(cc_clock).GetField("Minutes", Any).GetValue(c));
        }

        [Fact]
        public void Clock_PartyWindowsSwitchGridOnAndOff()
        {
            var c = new cc_clock();
            // 11:49 is still normal. From 11:50 PartyMode is on, and by 13:00 it is off again.
            Assert.Equal("ES IST DREIVIERTEL ZWÖLF", Words(c, 11, 49));
            Assert.False(c.PartyMode);
            Assert.Equal("ES IST ZEHN VOR MITTAGSZEIT", Words(c, 11, 50));
            Assert.True(c.PartyMode);
            Assert.Equal("ES IST FÜNF VOR MITTAGSZEIT", Words(c, 11, 55));
            Assert.Equal("ES IST MITTAGSZEIT", Words(c, 12, 30));
            Assert.Equal("ES IST EIN UHR", Words(c, 13, 0));
            Assert.False(c.PartyMode);
            // A fresh west-mode clock at 17:19 is outside the evening window and shows ordinary
            // words.
            Assert.Equal("VIERTEL NACH FÜNF", Words(new cc_clock { EastMode = false }, 17, 19));
            Assert.Equal("ES IST ZEHN VOR FEIERABEND", Words(c, 17, 20, 1));
            // Inside the window, the seconds change the lit words: at 17:20 an extra word appears
            // only on even second 2. By 17:51 the clock is back to normal and PartyMode is off.
            Assert.Equal("ES IST ZEHN VOR CADCOM FEIERABEND", Words(c, 17, 20, 2));
            Assert.Equal("ES IST FÜNF NACH FEIERABEND", Words(c, 17, 35, 1));
            Assert.Equal("ES IST FEIERABEND", Words(c, 17, 50, 1));
            Assert.Equal("ZEHN VOR SECHS", Words(c, 17, 51));
            Assert.False(c.PartyMode);
        }
    }
}
