/*
 * Hosts a LabelTextBoxControl in a ToolStrip and forwards read-only state, label text, entered
 * value and the two widths to it. Each width setter then resizes the item from the control's
 * MinimumSize, and the inner text box's TextChanged is relayed as ValueChanged.
 */
using System;
using System.Windows.Forms;

namespace calmeno.Controls {
    public class ToolStripLabelTextBox : ToolStripControlHost {
        public ToolStripLabelTextBox() : base(new LabelTextBoxControl()) { }

        public bool ReadOnly {
            get { return LabelTextBoxControl.ReadOnly; }
            set { LabelTextBoxControl.ReadOnly = value; }
        }

        /// <summary>
        /// Text maps to the label caption, not to the typed text, which is exposed as Value.
        /// </summary>
        public override string Text {
            get { return LabelTextBoxControl.Label; }
            set { LabelTextBoxControl.Label = value; }
        }

        public string Value {
            get { return LabelTextBoxControl.Text; }
            set { LabelTextBoxControl.Text = value; }
        }

        public int Width_Label {
            get { return LabelTextBoxControl.Width_Label; }
            set {
                LabelTextBoxControl.Width_Label = value;
                // Item width is taken from the hosted control's MinimumSize.Width as read after
                // the new width is applied.
                Width = LabelTextBoxControl.MinimumSize.Width;
            }
        }
        public int Width_TextBox {
            get { return LabelTextBoxControl.Width_TextBox; }
            set {
                LabelTextBoxControl.Width_TextBox = value;
                Width = LabelTextBoxControl.MinimumSize.Width;
            }
        }

        public event EventHandler ValueChanged;

        #region Properties
        public LabelTextBoxControl LabelTextBoxControl {
            get { return Control as LabelTextBoxControl; }
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// The added handler is removed in OnUnsubscribeControlEvents; equal delegates to the same
        /// method let -= match it.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control c) {
            base.OnSubscribeControlEvents(c);
            (c as LabelTextBoxControl).TextBox_Control.TextChanged += new EventHandler(OnValueChanged);
        }
        protected override void OnUnsubscribeControlEvents(Control c) {
            base.OnUnsubscribeControlEvents(c);
            (c as LabelTextBoxControl).TextBox_Control.TextChanged -= new EventHandler(OnValueChanged);
        }
        #endregion

        #region Private methods
        private void OnValueChanged(object sender, EventArgs e) {
            // Sender is this item rather than the inner text box, and nothing is raised when no
            // handler is attached.
            ValueChanged?.Invoke(this, e);
        }
        #endregion
    }
}
