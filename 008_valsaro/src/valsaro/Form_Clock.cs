/*
 * Hosts a docked clock control in a window that can be dragged by its face, resized under an
 * aspect rule, and reconfigured through a right-click menu. WndProc edits the proposed rectangle
 * of each sizing message while LockAspect is set. MouseDown records the grab point that MouseMove
 * reads, and it rebuilds the menu. The menu handlers toggle the border, the aspect lock, the clock
 * mode and the maximized state, or close the form.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace valsaro
{
    public class Form_Clock : Form
    {
        private System.ComponentModel.IContainer components;
        private TextEnvironment.cc_clock cc_clock1;
        /// <summary>
        /// Grab point in cc_clock1 client coordinates, set on a left MouseDown and read by
        /// MouseMove while the left button stays down.
        /// </summary>
        private Point MousePos;
        /// <summary>
        /// Mirrors the Win32 RECT layout so Marshal can read and write the sizing rectangle that
        /// LParam points to; the field order must stay Left, Top, Right, Bottom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Bounds saved just before maximizing through the menu and reapplied when the menu returns
        /// the window to normal.
        /// </summary>
        private Rectangle oldFormLocation;

        /// <summary>
        /// Both ratios are 1.0, so the sizing expressions reduce to the form's current Width or
        /// Height.
        /// </summary>
        private const double widthRatio = 1.0;
        private const double heightRatio = 1.0;
        /// <summary>
        /// WM_SIZING and its WParam codes from the Win32 API; WParam tells which edge or corner is
        /// being dragged.
        /// </summary>
        private const int WM_SIZING = 0x214;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;
        /// <summary>
        /// Releases the designer container when managed resources are being disposed, then lets the
        /// base Form release its window and controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Clock));
            this.cc_clock1 = new TextEnvironment.cc_clock();
            this.SuspendLayout();
            // 
            // cc_clock1
            // 
            this.cc_clock1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(35)))), ((int)(((byte)(47)))));
            this.cc_clock1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cc_clock1.Location = new System.Drawing.Point(0, 0);
            this.cc_clock1.Name = "cc_clock1";
            this.cc_clock1.Size = new System.Drawing.Size(292, 268);
            this.cc_clock1.TabIndex = 0;
            // 
            // Form_Clock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 268);
            this.Controls.Add(this.cc_clock1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_Clock";
            this.Text = "cc_uhr";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// While true, WndProc rewrites each sizing rectangle; the aspect menu item toggles it.
        /// </summary>
        private Boolean LockAspect = true;
        public Form_Clock()
        {
            InitializeComponent();
            // Mouse events are taken from the child control because it fills the whole client
            // area, so the form itself receives no mouse input there.
            cc_clock1.MouseDown += new MouseEventHandler(cc_clock1_MouseDown);
            cc_clock1.MouseMove += new MouseEventHandler(cc_clock1_MouseMove);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (this.LockAspect)
            {
                // LParam points to the proposed window rectangle in screen coordinates, and
                // whatever is written back becomes the size Windows applies.
                if (m.Msg == WM_SIZING)
                {
                    System.Int32 p_nInt = m.WParam.ToInt32();
                    Form_Clock.RECT p_nRect = (Form_Clock.RECT)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(Form_Clock.RECT));

                    if (p_nInt == WMSZ_LEFT || p_nInt == WMSZ_RIGHT)
                    {
                        // A drag on the left or right edge keeps the new width but sets the height
                        // to the form's current Width; for example, Width 300 and Top 100 give
                        // Bottom 400.
                        p_nRect.Bottom = p_nRect.Top + (int)(widthRatio * Width / widthRatio);
                    }
                    else if (p_nInt == WMSZ_TOP || p_nInt == WMSZ_BOTTOM)
                    {
                        // A drag on the top or bottom edge sets the width from the current Height
                        // in the same way, so Right becomes Left plus Height.
                        p_nRect.Right = p_nRect.Left + (int)(heightRatio * Height / heightRatio);
                    }
                    else if (p_nInt == 8) // Corner Sizing
                    {
                        // Code 8 adjusts only the bottom edge, from the current Width, as in the
                        // left/right edge case.
                        p_nRect.Bottom = p_nRect.Top + (int)(widthRatio * Width / widthRatio);
                    }
                    else if (p_nInt == 4) // Corner Sizing
                    {
                        // Code 4 moves the left edge so that the width equals the current Height,
                        // with Right kept fixed; other corner codes pass through unchanged.
                        p_nRect.Left = p_nRect.Right - (int)(heightRatio * Height / heightRatio);
                    }
                    
                    // Writes the edited rectangle back into the message buffer before the base
                    // handler processes the message.
                    System.Runtime.InteropServices.Marshal.StructureToPtr(p_nRect, m.LParam, true);
                }
            }
            // Reached for every message, sizing or not, so default handling always runs.
            base.WndProc(ref m);
        }

        private void cc_clock1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The offset from the grab point moves the window by the same amount; the grab
                // point stays, since the window (and with it e) has moved along.
                Point InPos = new Point(e.X-MousePos.X, e.Y-MousePos.Y);
                this.Location = new Point(Location.X+InPos.X,Location.Y+InPos.Y);
            }
        }
        
        private void cc_clock1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MousePos = new Point(e.X, e.Y);
            }
            if (e.Button == MouseButtons.Right)
            {
                // A fresh menu is built on every right press, so each label names the action that
                // fits the current state; it is attached to the control before the control handles
                // the context-menu request.
                ContextMenu MainMnu = new ContextMenu();
                //Menüpunkte einfügen
                if (FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
                {
                    MainMnu.MenuItems.Add("Fensterrahmen ein");
                }
                else
                {
                    MainMnu.MenuItems.Add("Fensterrahmen aus");
                }
                if (LockAspect == true)
                {
                    MainMnu.MenuItems.Add("Seitenverhältnis frei");
                }
                else
                {
                    MainMnu.MenuItems.Add("Seitenverhältnis sperren");
                }
                if (cc_clock1.EastMode == true)
                {
                    MainMnu.MenuItems.Add("Westliche Zeitdarstellung");
                }
                else
                {
                    MainMnu.MenuItems.Add("Östliche Zeitdarstellung");
                }
                if (WindowState == FormWindowState.Maximized)
                {
                    MainMnu.MenuItems.Add("Fenster normal");
                }
                else
                {
                    MainMnu.MenuItems.Add("Fenster maximieren");
                }
                MainMnu.MenuItems.Add("Beenden");
                // Menü einhängen
                MainMnu.MenuItems[0].Click += new EventHandler(Rahmen_EinAus_Click);
                MainMnu.MenuItems[1].Click += new EventHandler(AspectRatio_Click);
                MainMnu.MenuItems[2].Click += new EventHandler(EastMode_Click);
                MainMnu.MenuItems[3].Click += new EventHandler(Maximize_Click);
                MainMnu.MenuItems[4].Click += new EventHandler(cm_Close_Click);

                cc_clock1.ContextMenu = MainMnu;
            }
        }

        /// <summary>
        /// Switches between a borderless window and a sizable frame; the borderless window can
        /// still be moved by dragging the clock.
        /// </summary>
        void Rahmen_EinAus_Click(object sender, EventArgs e)
        {
            if (FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
            {
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            }
            else
            {
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            }
        }

        void AspectRatio_Click(object sender, EventArgs e)
        {
            // With the lock off, WndProc passes sizing rectangles through unchanged.
            LockAspect = !LockAspect;
        }

        void EastMode_Click(object sender, EventArgs e)
        {
            // The label for this item is recomputed on the next right press.
            cc_clock1.EastMode = !cc_clock1.EastMode;
        }

        void Maximize_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                // Location and Size are reapplied after leaving the maximized state, because the
                // maximized bounds would otherwise remain.
                Location = oldFormLocation.Location;
                Size = oldFormLocation.Size;
           }
            else
            {
                // The normal bounds are captured before maximizing, since they are lost once the
                // window fills the screen.
                oldFormLocation = new Rectangle(Location, Size);
                WindowState = FormWindowState.Maximized;
            }
        }

        void cm_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
