/*
 * Shows a borderless, topmost form as a tooltip that fades in, stays for a set time, then fades
 * out and closes itself. An optional second form sits behind it as a drop shadow. Show sets the
 * caption and position, sizes the client area from the caption, text fields and images when
 * AutoSize is on, clips the form to rounded corners and places the shadow. Three WinForms timers
 * run in turn: fade-in raises Opacity to ToolTipOpacity and starts the lifetime timer, whose tick
 * starts fade-out, which closes both forms at zero opacity. A controller instance registers
 * controls with SetToolTip and, on mouse enter, shows a fresh popup that copies its settings.
 */
using calmeno.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace calmeno.Controls
{
	/* This Class implementes a Custom ToolTip. It's fully graphiccontrolled.
	 * 
	 */

	public class EnhancedToolTip : Form
	{
		# region FORM Declaration

		/// <summary>
		/// Sets every default and builds the timers. Timer_FadeIn is enabled here, so fade-in ticks
		/// start when the object is constructed, not when Show is called. The lifetime and fade-out
		/// timers start disabled. Assigning the timers through their properties hooks up their Tick
		/// handlers. ToolTipTimeSpan is left at 0, so no lifetime countdown runs unless Show passes
		/// a positive duration.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.Images = new List<EnhImage>();
			ToolTipSize = new System.Drawing.Size(10, 10);
			TextFields = new List<calmeno.Controls.EnhancedToolTip.TextField>();
			ToolTipText = "";
			ToolTipTextMargin = new System.Windows.Forms.Padding(5);
			ToolTipFadeInSpeed = 0.01d;
			ToolTipFadeOutSpeed = 0.01d;
			this.toolTipOpacity = 0.8d;
			ToolTipCloseMouseDistance = new Point(20, 20);
			ToolTipDropShadow = false;
			ToolTipDropShadowColored = true;
			ToolTipDropShadowDistance = new Point(5, 5);
			ToolTipDropShadowScale = 1d;
			ToolTipRoundedRectangle = true;
			ToolTipRoundedRectangleRadius = 10;
			ToolTipTimeSpanAutoAdjust = true;
			ToolTipShowImages = true;
			components = new System.ComponentModel.Container();
			Timer_FadeIn = new System.Windows.Forms.Timer(components);
			Timer_Lifetime = new System.Windows.Forms.Timer(components);
			Timer_FadeOut = new System.Windows.Forms.Timer(components);
			this.SuspendLayout();
			//
			//Timer_FadeIn
			//
			this.Timer_FadeIn.Enabled = true;
			this.Timer_FadeIn.Interval = 10;
			//
			//CustomToolTip
			//
			this.AutoSize = true;
			this.BackColor = Color.Black;
			this.ForeColor = Color.White;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(88, 20);
			this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "CustomToolTip";
			this.Opacity = 0d;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			//
			//Shadow Form
			//
			this.ResumeLayout(false);
			if ((shadow == null))
			{
				shadow = new ShadowForm();
			}
			this.shadow.StartPosition = FormStartPosition.Manual;
			this.shadow.FormBorderStyle = FormBorderStyle.None;
			this.shadow.ShowInTaskbar = false;
			this.shadow.BackColor = Color.Black;
			this.shadow.Opacity = 0d;
			this.shadow.MouseDown += new MouseEventHandler(shadow_Behind_ToolTip);
			this.shadow.MouseUp += new MouseEventHandler(shadow_Behind_ToolTip);
		}

		/// <summary>
		/// Read only by control_MouseEnter on the controller instance. When false, the previous
		/// popup is still disposed and a new one is still created, but it is not shown.
		/// </summary>
		public bool EnableTooltips
		{
			get { return this.enableTooltips_; }
			set { this.enableTooltips_ = value; }
		}

		bool enableTooltips_ = true;

		/// <summary>
		/// Disposes the shared popup and empties the shared registration map. MouseEnter handlers
		/// already attached to controls stay attached, but control_MouseEnter then finds no key and
		/// shows nothing.
		/// </summary>
		public void ClearToolTips()
		{
			if (internal_EnhToolTip != null)
				internal_EnhToolTip.Dispose();
			if (tooltips != null)
				tooltips.Clear();
		}
		/// <summary>
		/// Dictionary.Add throws ArgumentException for a control that is already registered, and it
		/// does so before a second MouseEnter handler could be attached.
		/// </summary>
		public void SetToolTip(Control control, string text)
		{
			if (tooltips == null)
				tooltips = new Dictionary<Control, string>();
			tooltips.Add(control, text);
			control.MouseEnter += new EventHandler(control_MouseEnter);
		}
		/// <summary>
		/// Both fields are static, so every EnhancedToolTip instance shares one registration map
		/// and one live popup.
		/// </summary>
		static Dictionary<Control, string> tooltips;
		static EnhancedToolTip internal_EnhToolTip;
		/// <summary>
		/// Disposes any previous popup before creating the next one, so this path leaves at most
		/// one popup alive. Images, TextFields and ToolTipShowImages are not copied, so the popup
		/// shows only the registered caption. With ToolTipTimeSpan 0 and auto-adjust on, a caption
		/// counted as 4 words gives 0 + 4 × 500 = 2000 ms.
		/// </summary>
		void control_MouseEnter(object sender, EventArgs e)
		{
			if (internal_EnhToolTip != null)
				internal_EnhToolTip.Dispose();

			internal_EnhToolTip = new EnhancedToolTip();
			if (this != null)
			{
				internal_EnhToolTip.AutoSize = AutoSize;
				internal_EnhToolTip.BackColor = BackColor;
				internal_EnhToolTip.ForeColor = ForeColor;
				internal_EnhToolTip.ToolTipFadeInSpeed = ToolTipFadeInSpeed;
				internal_EnhToolTip.ToolTipFadeOutSpeed = ToolTipFadeOutSpeed;
				internal_EnhToolTip.ToolTipOpacity = ToolTipOpacity;
				internal_EnhToolTip.ToolTipDropShadow = ToolTipDropShadow;
				internal_EnhToolTip.ToolTipDropShadowColored = ToolTipDropShadowColored;
				internal_EnhToolTip.ToolTipDropShadowDistance = ToolTipDropShadowDistance;
				internal_EnhToolTip.ToolTipDropShadowScale = ToolTipDropShadowScale;
				internal_EnhToolTip.ToolTipRoundedRectangle = ToolTipRoundedRectangle;
				internal_EnhToolTip.ToolTipRoundedRectangleRadius = ToolTipRoundedRectangleRadius;
				internal_EnhToolTip.ToolTipCloseMouseDistance = ToolTipCloseMouseDistance;
				internal_EnhToolTip.ToolTipSize = ToolTipSize;
				internal_EnhToolTip.ToolTipTextMargin = ToolTipTextMargin;
				internal_EnhToolTip.ToolTipTimeSpan = ToolTipTimeSpan;
				internal_EnhToolTip.ToolTipTimeSpanAutoAdjust = ToolTipTimeSpanAutoAdjust;
			}

			if (tooltips != null)
			{
				if (tooltips.ContainsKey((sender as Control)) && this.enableTooltips_)
				{
					internal_EnhToolTip.Show(tooltips[(sender as Control)], (sender as Control), Cursor.Position, internal_EnhToolTip.ToolTipTimeSpan, internal_EnhToolTip.ToolTipTimeSpanAutoAdjust);
				}
			}
		}

		#endregion // FORM Declaration

		#region EXTENDED Form Design

		/// <summary>
		/// ORed into the extended window style in CreateParams, which is read when the window
		/// handle is created.
		/// </summary>
		private const int WS_EX_TOPMOST = 0x00000008;

		protected override CreateParams CreateParams
		{
			get
			{
				// Turn on WS_EX_TOPMOST
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= WS_EX_TOPMOST;
				return createParams;
			}
		}

		/// <summary>
		/// Returning true lets the form appear without taking focus from the window the user is
		/// working in.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			//Activate without bringing to front until shown
			get { return true; }
		}

		/// <summary>
		/// A plain form with the same topmost and no-activation settings. Show gives it a region
		/// and places it behind the tooltip.
		/// </summary>
		private class ShadowForm : Form
		{
			// No Activate
			private const int WS_EX_TOPMOST = 0x00000008;

			protected override bool ShowWithoutActivation
			{
				//Activate without bringing to front until shown
				get { return true; }
			}

			protected override CreateParams CreateParams
			{
				get
				{
					// Turn on WS_EX_TOPMOST
					CreateParams createParams = base.CreateParams;
					createParams.ExStyle |= WS_EX_TOPMOST;
					return createParams;
				}
			}
		}

		public class TextField
		{
			public string text { get; set; } = "";
			public Point position { get; set; } = new Point(0, 0);
			public Color color { get; set; } = Color.White;
			public Font font { get; set; } = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, 0);

			public Size TextSize
			{
				get
				{
					return TextRenderer.MeasureText(this.text, this.font);
				}
			}
		}

		#endregion // Extended Form Design

		#region TOOLTIP - Settings

		//Content

		//		Customizeable ToolTip.
		//		Images is of Type <List> and can contain EnhImageObject(s).
		//		This objects hold information about an Image and the position where the image is to be placed.
		//		'Images' can be null or empty if the ToolTip is not supposed to show an Image.
		public List<EnhImage> Images { get; set; }

		/// <summary>
		/// Drawn by OnPaint after the images. Show reads its Count for word counting and sizing
		/// without checking for null, so it must stay non-null.
		/// </summary>
		public List<TextField> TextFields { get; set; }

		//		'ToolTipTimeSpan' is the amount of time in milliseconds the ToolTip should be visible after Fades In
		//		'ToolTipTimeSpanAutoAdjust' = true Automatically adjust the viewing time based on the amount of words on the Tooltip
		public int ToolTipTimeSpan { get; set; }
		/// <summary>
		/// Used only when control_MouseEnter passes it on. The five-argument Show takes its own
		/// flag.
		/// </summary>
		public bool ToolTipTimeSpanAutoAdjust { get; set; }

		//		'ToolTipCloseMouseDistance' indicates a distance in X and Y axis which the mouse must travel from
		//		its current position to make the ToolTip fade out
		public Point ToolTipCloseMouseDistance { get; set; }

		///' 'ToolTipText' is the description text of the ToolTip.
		public string ToolTipText
		{
			get;
			set;
		}

		//'ToolTipTextMargin' indicates the distance of the text from the borders inside of the tooltip
		public System.Windows.Forms.Padding ToolTipTextMargin { get; set; }

		//Shadow of Form

		public bool ToolTipDropShadow { get; set; }
		public bool ToolTipDropShadowColored { get; set; }
		public Point ToolTipDropShadowDistance { get; set; }
		/// <summary>
		/// See Show for how scale and distance place the shadow.
		/// </summary>
		public double ToolTipDropShadowScale { get; set; }

		//'ToolTipRoundedRectangle' indicates if the tooltip should be drawn with rounded corners
		//'ToolTipRoundedRectangleRadius' specifies how big the corners should be
		public bool ToolTipRoundedRectangle { get; set; }
		/// <summary>
		/// Show lowers this to half the width or height when the form is smaller than twice the
		/// radius, and the lowered value stays on the property for later calls.
		/// </summary>
		public int ToolTipRoundedRectangleRadius { get; set; }

		//ToolTip Behaviour

		public bool ToolTipElapsed { get { return toolTipElapsed; } }
		/// <summary>
		/// Set to true when fade-out finishes. Show resets it to false only when it is given a
		/// positive duration.
		/// </summary>
		private bool toolTipElapsed = false;

		//'ToolTipFadeInSpeed' is the speed in which the ToolTip should pop up. This is steady for now.
		//'ToolTipFadeOutSpeed' Determines how fast the ToolTip will fade out again after 'toolTipDuration' has elapsed
		public double ToolTipFadeInSpeed { get; set; }
		/// <summary>
		/// Both speeds are opacity steps per tick of a 10 ms timer. With the default 0.01, fading
		/// in to 0.8 takes roughly 80 ticks.
		/// </summary>
		public double ToolTipFadeOutSpeed { get; set; }

		//'ToolTipOpacity' contains the opacity value the ToolTip fades in.
		public double ToolTipOpacity
		{
			get { return toolTipOpacity; }
			// Values above 1 are clamped to 1 and values below 0 to 0, so 1.5 becomes 1. A NaN
			// passes none of the tests and leaves the value unchanged.
			set
			{
				if (value >= 0 && value <= 1)
				{
					toolTipOpacity = value;
				}
				else
				{
					if (value > 1)
						toolTipOpacity = 1;
					if (value < 0)
						toolTipOpacity = 0;
				}
			}
		}
		private double toolTipOpacity = 0.8;

		//'ToolTipShowImages' will define wether the Image should be shown.
		//'Images' is of Type <List> and can contain EnhImageObject(s).
		//'Keeping the Image list with the ToolTip makes it more customizable.
		public bool ToolTipShowImages { get; set; }

		//'ToolTipSize' is the size of the ToolTip if AutoSize is off.
		//'If AutoSize is on, the ToolTip will size to fit the content and ToolTipSize.Width and ToolTipSize.Height are added to it.
		public System.Drawing.Size ToolTipSize { get; set; }
		//'ToolTipPosition'
		public Point ToolTipPosition { get; set; }

		# endregion // TOOLTIP - Settings

		#region TOOLTIP - INIT

		/// <summary>
		/// Defaults, timers and the shadow form all come from InitializeComponent, so fade-in
		/// ticking begins here.
		/// </summary>
		public EnhancedToolTip()
		{
			InitializeComponent();
		}

		#endregion // TOOLTIP - INIT

		#region TOOLTIP - Components

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the three timers created in InitializeComponent. The shadow is a
			// separate top-level form and is disposed explicitly.
			if ((disposing))
			{
				if (components != null)
				{
					components.Dispose();
				}
				if ((shadow != null))
					shadow.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Created once in InitializeComponent and reused for every Show of this instance.
		/// </summary>
		private ShadowForm shadow;

		//Designer
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Timer withEventsField_Timer_FadeIn;
		/// <summary>
		/// Each timer property unhooks Tick from the old timer before hooking the new one, so
		/// replacing a timer leaves exactly one handler attached.
		/// </summary>
		internal System.Windows.Forms.Timer Timer_FadeIn
		{
			get { return withEventsField_Timer_FadeIn; }
			set
			{
				if (withEventsField_Timer_FadeIn != null)
				{
					withEventsField_Timer_FadeIn.Tick -= Timer_FadeIn_Tick;
				}
				withEventsField_Timer_FadeIn = value;
				if (withEventsField_Timer_FadeIn != null)
				{
					withEventsField_Timer_FadeIn.Tick += Timer_FadeIn_Tick;
				}
			}
		}
		private System.Windows.Forms.Timer withEventsField_Timer_Lifetime;
		internal System.Windows.Forms.Timer Timer_Lifetime
		{
			get { return withEventsField_Timer_Lifetime; }
			set
			{
				if (withEventsField_Timer_Lifetime != null)
				{
					withEventsField_Timer_Lifetime.Tick -= Timer_Lifetime_Tick;
				}
				withEventsField_Timer_Lifetime = value;
				if (withEventsField_Timer_Lifetime != null)
				{
					withEventsField_Timer_Lifetime.Tick += Timer_Lifetime_Tick;
				}
			}
		}
		private System.Windows.Forms.Timer withEventsField_Timer_FadeOut;
		internal System.Windows.Forms.Timer Timer_FadeOut
		{
			get { return withEventsField_Timer_FadeOut; }
			set
			{
				if (withEventsField_Timer_FadeOut != null)
				{
					withEventsField_Timer_FadeOut.Tick -= Timer_FadeOut_Tick;
				}
				withEventsField_Timer_FadeOut = value;
				if (withEventsField_Timer_FadeOut != null)
				{
					withEventsField_Timer_FadeOut.Tick += Timer_FadeOut_Tick;
				}
			}
		}

		# endregion // TOOLTIP - Components

		#region TOOLTIP - SHOW

		/// <summary>
		/// Handles mouse down and up on the shadow so that clicking it raises the tooltip back
		/// above it.
		/// </summary>
		private void shadow_Behind_ToolTip(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.BringToFront();
		}

		/// <summary>
		/// Draws in layers: images at their Location in native size, then text fields, then the
		/// caption at the margin's top-left in ForeColor. Later layers paint over earlier ones
		/// where they overlap.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
			if ((ToolTipShowImages))
			{
				if ((this.Images != null))
				{
					if (this.Images.Count > 0)
					{
						for (int i = 0; i <= this.Images.Count - 1; i++)
						{
							if (this.Images[i].Image != null)
							{
								Rectangle r = new Rectangle(this.Images[i].Location.X, this.Images[i].Location.Y, this.Images[i].Image.Width, this.Images[i].Image.Height);
								e.Graphics.DrawImage(this.Images[i].Image, r);
							}
						}
					}
				}
			}

			if (this.TextFields != null && this.TextFields.Count > 0)
			{
				for (int i = 0; i <= this.TextFields.Count - 1; i++)
				{
					e.Graphics.DrawString(this.TextFields[i].text, this.TextFields[i].font, new SolidBrush(this.TextFields[i].color), this.TextFields[i].position);
				}
			}

			if ((ToolTipText != ""))
			{
				e.Graphics.DrawString(ToolTipText, this.Font, new SolidBrush(this.ForeColor), ToolTipTextMargin.Left, ToolTipTextMargin.Top);
			}
		}

		private void Timer_FadeIn_Tick(System.Object sender, EventArgs e)
		{
			// The shadow fades at half speed, so its opacity stays at about half the tooltip's.
			if ((this.Opacity < toolTipOpacity))
			{
				this.Opacity += ToolTipFadeInSpeed;
				if ((this.shadow != null))
				{
					shadow.Opacity += ToolTipFadeInSpeed / 2;
					if (ToolTipDropShadowColored)
					{
						// The shadow colour darkens the back colour as the shadow grows more
						// opaque. With BackColor (200, 100, 0) and shadow opacity 0.25, each
						// channel is scaled by 0.75, giving (150, 75, 0).
						Byte shadowNewR = (byte)(((this.BackColor.R) * (1 - shadow.Opacity)));
						Byte shadowNewG = (byte)(((this.BackColor.G) * (1 - shadow.Opacity)));
						Byte shadowNewB = (byte)(((this.BackColor.B) * (1 - shadow.Opacity)));
						shadow.BackColor = Color.FromArgb(shadowNewR, shadowNewG, shadowNewB);
					}
				}
			}
			else
			{
				Timer_FadeIn.Stop();
				// With no positive ToolTipTimeSpan, no lifetime timer starts, and the tooltip
				// stays at full opacity until a mouse-leave or mouse-distance trigger starts
				// fade-out.
				if ((ToolTipTimeSpan > 0))
				{
					Timer_Lifetime.Enabled = true;
					Timer_Lifetime.Interval = ToolTipTimeSpan;
				}
			}
		}

		/// <summary>
		/// One-shot: the lifetime tick stops its own timer and hands over to fade-out.
		/// </summary>
		private void Timer_Lifetime_Tick(System.Object sender, EventArgs e)
		{
			Timer_Lifetime.Stop();
			Timer_FadeOut.Enabled = true;
			Timer_FadeOut.Interval = 10;
		}

		/// <summary>
		/// Restarts the full ToolTipTimeSpan countdown, but only while the lifetime timer is
		/// running. It does nothing during fade-in or fade-out.
		/// </summary>
		public void Timer_Lifetime_Reset()
		{
			if (Timer_Lifetime.Enabled)
			{
				Timer_Lifetime.Stop();
				Timer_Lifetime.Start();
			}
		}

		private void Timer_FadeOut_Tick(System.Object sender, EventArgs e)
		{
			// Form.Opacity clamps to the range 0 to 1, so the last step lands on 0 and the close
			// branch runs on the next tick.
			if ((this.Opacity > 0))
			{
				this.Opacity -= ToolTipFadeOutSpeed;
				if ((this.shadow != null))
					shadow.Opacity -= ToolTipFadeOutSpeed / 2;
				if (ToolTipDropShadowColored)
				{
					Byte shadowNewR = (byte)(((this.BackColor.R) * (1 - shadow.Opacity)));
					Byte shadowNewG = (byte)(((this.BackColor.G) * (1 - shadow.Opacity)));
					Byte shadowNewB = (byte)(((this.BackColor.B) * (1 - shadow.Opacity)));
					shadow.BackColor = Color.FromArgb(shadowNewR, shadowNewG, shadowNewB);
				}
			}
			else
			{
				// Closing a form that was shown modelessly also disposes it, which is what makes
				// GlobalForm create a new instance afterwards.
				toolTipElapsed = true;
				Timer_FadeOut.Stop();
				if (this.shadow != null)
					shadow.Close();
				this.Close();
			}

		}

		/// <summary>
		/// Adds 500 ms per counted word to minDuration. With minDuration 1000, if CountWords
		/// returns 2 and 3 for two text fields and 4 for the caption, that is 9 words, so the
		/// duration is 1000 + 4500 = 5500 ms.
		/// </summary>
		public void Show(string caption, Control parentcontrol, Point p, Int32 minDuration, Boolean AutoAdjustDuration)
		{
			Int32 words = 0;
			for (int i = 0; i <= this.TextFields.Count - 1; i++)
			{
				words += cc_tools.CountWords(TextFields[i].text);
			}
			words += cc_tools.CountWords(caption);

			int duration = minDuration;

			if (AutoAdjustDuration)
			{
				duration += words * 500; //500msec per word
			}

			Show(caption, parentcontrol, p, duration);
		}

		/// <summary>
		/// The close trigger depends on ToolTipCloseMouseDistance. With both components 0, leaving
		/// parentcontrol starts fade-out. With both positive, a poll measures how far the cursor
		/// has moved. With any other mix, only the lifetime timer ends the tooltip.
		/// </summary>
		public void Show(string caption, Control parentcontrol, Point p, Int32 duration)
		{
			if (ToolTipCloseMouseDistance.X == 0)
			{
				if (ToolTipCloseMouseDistance.Y == 0)
				{
					if ((parentcontrol != null))
					{
						parentcontrol.MouseLeave += new EventHandler(this.parentcontrol_MouseLeave);
					}
				}
			}
			if (ToolTipCloseMouseDistance.X > 0)
			{
				if (ToolTipCloseMouseDistance.Y > 0)
				{
					StartMouseLocation = Cursor.Position;
					// Each Show call with positive distances creates a new poll timer and stores
					// it in the field.
					ToolTipCloseMouseTimer = new System.Windows.Forms.Timer();
					ToolTipCloseMouseTimer.Interval = 300;
					ToolTipCloseMouseTimer.Tick += new System.EventHandler(ToolTipCloseMouseTimer_Tick);
					ToolTipCloseMouseTimer.Start();
				}
			}

			ToolTipText = caption;
			this.ToolTipPosition = p;
			// A duration of 0 or less keeps the current ToolTipTimeSpan and ToolTipElapsed.
			if ((duration > 0))
			{
				this.ToolTipTimeSpan = duration;
				this.toolTipElapsed = false;
			}
			this.Location = p;

			// Client size is the furthest extent of the caption with its margins, the text fields
			// and the images, plus ToolTipSize. A caption measuring 60.4 x 13.2 with 5 px margins
			// gives 71 x 24; adding the default 10 x 10 makes 81 x 34. Images may be null
			// here.
			if ((this.AutoSize))
			{
				System.Drawing.Graphics g = this.CreateGraphics();
				int Width = 0;
				int Height = 0;

				//Calculate Size of ToolTip for ToolTipText
				if ((ToolTipText != ""))
				{
					System.Drawing.SizeF stringSize = g.MeasureString(ToolTipText, this.Font);
					if (Width < ToolTipTextMargin.Left + stringSize.Width + ToolTipTextMargin.Right)
						Width = (int)(stringSize.Width + 1) + ToolTipTextMargin.Left + ToolTipTextMargin.Right;
					if (Height < ToolTipTextMargin.Top + stringSize.Height + ToolTipTextMargin.Bottom)
						Height = (int)(stringSize.Height + 1) + ToolTipTextMargin.Top + ToolTipTextMargin.Bottom;
				}

				//Calculate Size of ToolTip for TextFields

				for (int i = 0; i <= this.TextFields.Count - 1; i++)
				{
					// Text fields add no margins. Their extent is their position plus the measured
					// text size plus 1.
					System.Drawing.SizeF stringSize = g.MeasureString(this.TextFields[i].text, this.TextFields[i].font);
					if (Width < this.TextFields[i].position.X + stringSize.Width)
						Width = (int)(this.TextFields[i].position.X + stringSize.Width + 1);
					if (Height < this.TextFields[i].position.Y + stringSize.Height)
						Height = (int)(this.TextFields[i].position.Y + stringSize.Height + 1);
				}

				//Calculate Size of ToolTip for Images
				for (int i = 0; this.Images != null && i <= this.Images.Count - 1; i++)
				{
					// Images count at their native pixel size from their Location, with no
					// rounding added.
					if ((this.Images[i].Image != null))
					{
						if (Width < this.Images[i].Location.X + this.Images[i].Image.Width)
							Width = this.Images[i].Location.X + this.Images[i].Image.Width;
						if (Height < this.Images[i].Location.Y + this.Images[i].Image.Height)
							Height = this.Images[i].Location.Y + this.Images[i].Image.Height;
					}
				}

				this.ClientSize = new System.Drawing.Size(Width + ToolTipSize.Width, Height + ToolTipSize.Height);
			}
			else
			{
				this.ClientSize = this.ToolTipSize;
			}

			if ((this.ToolTipRoundedRectangle))
			{
				GraphicsPath path = new GraphicsPath();
				// With radius 10 and a form 81 × 16, the height is below 20, so the radius becomes
				// 8. The Width and Height used here are the outer size.
				if ((this.Width < (ToolTipRoundedRectangleRadius * 2)))
					ToolTipRoundedRectangleRadius = this.Width / 2;
				if ((this.Height < (ToolTipRoundedRectangleRadius * 2)))
					ToolTipRoundedRectangleRadius = this.Height / 2;
				path = cc_tools.RoundedRectangle.Create(new System.Drawing.Rectangle(0, 0, this.Width, this.Height), ToolTipRoundedRectangleRadius);
				this.Region = new Region(path);
			}
			if ((ToolTipDropShadow))
			{
				// Copies this.Region, which the rounded-rectangle step sets; otherwise it covers
				// the whole form.
				if (this.Region == null)
					this.Region = new Region(new System.Drawing.Rectangle(0, 0, this.Width, this.Height));
				// The shadow starts from a copy of the tooltip's shape, so each form keeps its own
				// Region.
				this.shadow.Region = this.Region.Clone();

				//move the shadow
				int shadowScaleLeft = (int)(this.Width - this.Width * ToolTipDropShadowScale) / 2;
				int shadowScaleTop = (int)(this.Height - this.Height * ToolTipDropShadowScale) / 2;
				shadow.Location = new System.Drawing.Point(this.Location.X + ToolTipDropShadowDistance.X + shadowScaleLeft, this.Location.Y + ToolTipDropShadowDistance.Y + shadowScaleTop);
				shadow.Width = (int)(this.Width * ToolTipDropShadowScale);
				shadow.Height = (int)(this.Height * ToolTipDropShadowScale);
				System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
				// Shrinks or grows the copied shape to match the shadow's new size.
				m.Scale((float)ToolTipDropShadowScale, (float)ToolTipDropShadowScale);
				shadow.Region.Transform(m);

				// Moves the tooltip's shape into the shadow's coordinates and cuts it out, so the
				// shadow paints only where it shows past the tooltip's edge.
				System.Drawing.Region shadowReg = this.Region.Clone();
				shadowReg.Translate(-ToolTipDropShadowDistance.X - shadowScaleLeft, -ToolTipDropShadowDistance.Y - shadowScaleTop);
				shadow.Region.Exclude(shadowReg);

				// Showing a disposed form throws, so each form is shown only while it is still
				// undisposed.
				if ((!shadow.IsDisposed))
					shadow.Show();
			}
			if ((!this.IsDisposed))
				this.Show();
		}

		/// <summary>
		/// Detaches itself so it runs once per Show. It stops the lifetime and fade-in timers and
		/// fades out from whatever opacity the form has reached.
		/// </summary>
		private void parentcontrol_MouseLeave(object sender, EventArgs e)
		{
			if (sender is Control)
				((Control)sender).MouseLeave -= this.parentcontrol_MouseLeave;
			this.Timer_Lifetime.Stop();
			this.Timer_FadeIn.Stop();

			this.Timer_FadeOut.Enabled = true;
			this.Timer_FadeOut.Interval = 10;

		}

		System.Windows.Forms.Timer ToolTipCloseMouseTimer;
		/// <summary>
		/// Runs every 300 ms, and movement on either axis is enough. Starting at (100, 100) with
		/// distance (20, 20), a cursor at (115, 130) is 30 away in Y, which exceeds 20, so fade-out
		/// starts.
		/// </summary>
		private void ToolTipCloseMouseTimer_Tick(object sender, EventArgs e)
		{
			if (Math.Abs(Cursor.Position.X - StartMouseLocation.X) > ToolTipCloseMouseDistance.X || Math.Abs(Cursor.Position.Y - StartMouseLocation.Y) > ToolTipCloseMouseDistance.Y)
			{
				this.ToolTipCloseMouseTimer.Stop();
				Timer_Lifetime.Stop();
				Timer_FadeIn.Stop();

				Timer_FadeOut.Enabled = true;
				Timer_FadeOut.Interval = 10;
			}

		}
		/// <summary>
		/// Captured in Show as the cursor position when the poll timer starts.
		/// </summary>
		System.Drawing.Point StartMouseLocation;


		#endregion // TOOLTIP - SHOW

		#region GLOBALFORM
		// Creates a global form instance for displaying tooltips
		private static EnhancedToolTip m_GlobalForm;
		/// <summary>
		/// Created lazily. Because a tooltip disposes itself when it closes after fade-out, the
		/// next read after that builds a fresh instance. Setting null also forces a new one.
		/// </summary>
		public static EnhancedToolTip GlobalForm
		{
			get
			{
				if (m_GlobalForm == null || m_GlobalForm.IsDisposed)
					m_GlobalForm = new EnhancedToolTip();

				return m_GlobalForm;
			}
			set
			{
				m_GlobalForm = value;
			}
		}
		#endregion
	}
}
