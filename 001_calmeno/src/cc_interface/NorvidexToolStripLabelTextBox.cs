using System;
using System.Windows.Forms;


namespace cc_interface
{
    /// <summary>
    /// Custom ToolStripLabelTextBox
    /// </summary>
    public class NorvidexToolStripLabelTextBox : ToolStripControlHost
    {
        /// <summary>
        /// New NorvidexToolStripLabelTextBox
        /// </summary>
        public NorvidexToolStripLabelTextBox()
            : base(new LabelTextBox_UserControl())
        {
        }

        //--------------------------------------------------------------
        // Interface
        //--------------------------------------------------------------
        #region interface

        /// <summary>
        /// Get or set the ReadOnly status
        /// </summary>
        public bool ReadOnly
        {
            // Only the field's editability is forwarded; the caption is unaffected.
            get { return LabelTextBoxControl.ReadOnly; }
            set { LabelTextBoxControl.ReadOnly = value; }
        }

        /// <summary>
        /// Get or set the Text of the Label.
        /// </summary>
        public override string Text
        {
            // Text is overridden to mean the caption, not the field contents; use Value for the
            // editable text.
            get { return LabelTextBoxControl.Label; }
            set { LabelTextBoxControl.Label = value; }
        }

        /// <summary>
        /// Get or set the Text of the TextBox.
        /// </summary>
        public string Value
        {
            get { return LabelTextBoxControl.Text; }
            set { LabelTextBoxControl.Text = value; }
        }

        /// <summary>
        /// Get or set the Width of the Label
        /// This will reset the width of the LabelTextBox (this control).
        /// </summary>
        public int Width_Label
        {
            get { return LabelTextBoxControl.Width_Label; }
            set
            {
                LabelTextBoxControl.Width_Label = value;
                // The host item's width is synced to the hosted control's minimum width, so it
                // tracks label plus textbox widths after the label width changes.
                this.Width = LabelTextBoxControl.MinimumSize.Width;
            }
        }

        /// <summary>
        /// Get or set the Width of the TextBox
        /// This will reset the width of the LabelTextBox (this control).
        /// </summary>
        public int Width_TextBox
        {
            get { return LabelTextBoxControl.Width_TextBox; }
            set
            {
                LabelTextBoxControl.Width_TextBox = value;
                // Same resync as for the label: the item's width follows the hosted control's
                // minimum width after the textbox width changes.
                this.Width = LabelTextBoxControl.MinimumSize.Width;
            }
        }

        /// <summary>
        /// Event raised when the value in the textbox changes.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion


        //--------------------------------------------------------------
        // Hosted control access
        //--------------------------------------------------------------
        #region private

        /// <summary>
        /// Access to ToolStripControlHost.Control, cast as a LabelTextBox_UserControl
        /// </summary>
        public LabelTextBox_UserControl LabelTextBoxControl
        {
            // Returns null if Control is not a LabelTextBox_UserControl; the constructor always
            // hosts one, so every property here relies on that.
            get { return Control as LabelTextBox_UserControl; }
        }

        /// <summary>
        /// Called in the host control constructor to set up
        /// event handlers for the hosted control, etc.
        /// </summary>
        /// <param name="c">c The control to which to subscribe events.</param>
        protected override void OnSubscribeControlEvents
            (Control c)
        {
            //Call the base class
            base.OnSubscribeControlEvents(c);

            //Cast the control to a LabelTextBox control.
            var LabelTextBoxControl = (LabelTextBox_UserControl)c;

            //
            // Subscribe to events
            // 
            LabelTextBoxControl.TextBox_Control.TextChanged += OnValueChanged;
        }

        /// <summary>
        /// OnUnsubscribeControlEvents
        /// </summary>
        /// <param name="c">c The control from which to unsubscribe events.</param>
        protected override void OnUnsubscribeControlEvents
            (Control c)
        {
            //Call the base class
            base.OnUnsubscribeControlEvents(c);

            //Cast the control to a LabelTextBox control.
            var LabelTextBoxControl = (LabelTextBox_UserControl)c;

            //
            // Unsubscribe from events
            //
            LabelTextBoxControl.TextBox_Control.TextChanged -= OnValueChanged;
        }

        /// <summary>
        /// Subscribed in OnSubscribeControlEvents and removed in OnUnsubscribeControlEvents; both
        /// must touch the same TextBox_Control so the handler is not left attached or added twice.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            // Call the event handler for ValueChanged.
            if (ValueChanged != null)
            {
                // Re-raises the inner TextBox's TextChanged with this item as sender, so
                // subscribers see the toolstrip item, not the hosted TextBox. It fires on every
                // text change, including ones made through Value.
                ValueChanged(this, e);
            }
        }

        #endregion
    }
}
