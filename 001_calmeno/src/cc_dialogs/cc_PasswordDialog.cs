/*
 * A dialog that asks for a user name, a password and, optionally, a new password typed twice. The
 * ShowUserName and ShowNewPassword setters call UpdateInterface, which collapses table rows to
 * zero height and resizes the form. When OK is clicked, the typed password is checked against
 * Password2Check if CheckPassword is set. Any failed check shows a tooltip and leaves the dialog
 * open. A passing check copies the texts into the public fields and closes with DialogResult.OK,
 * so callers set Password2Check and the flags before showing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using cc_controls;

namespace cc_dialogs
{
    public partial class cc_PasswordDialog : Form
    {
        private bool _ShowUserName = true;
        public bool ShowUserName{
            set{
                _ShowUserName = value;
                UpdateInterface();
            }
            get{
                return _ShowUserName;
            }
        }
        
        private bool _ShowNewPassword = false;
        public bool ShowNewPassword {
            set{
                _ShowNewPassword = value;
                UpdateInterface();
            }
            get{
                return _ShowNewPassword;
            }
        }

        private bool _CheckPassword = true;
        public bool CheckPassword{
            set{
                _CheckPassword = value;
            }
            get{
                return _CheckPassword;
            }
        }

        public string UserName;
        public string Password;

        public string Password2Check;
        public string NewPassword;

        public cc_PasswordDialog()
        {
            InitializeComponent();
            // Starts as Cancel, so any close other than a passing OK reports Cancel.
            DialogResult = DialogResult.Cancel;
            Text = "Passworteingabe";
            UpdateInterface();
        }

        private void UpdateInterface()
        {
            // Rows 0-1 hold the name label and box, 2-3 the current password, 4-7 the two
            // new-password pairs, and row 8 takes the rest.
            tableLayoutPanel1_Input.RowStyles[0].Height = _ShowUserName ? 25 : 0;
            tableLayoutPanel1_Input.RowStyles[1].Height = _ShowUserName ? 30 : 0;
            textBox_UserName.Visible = _ShowUserName;

            tableLayoutPanel1_Input.RowStyles[4].Height = _ShowNewPassword ? 25 : 0;
            tableLayoutPanel1_Input.RowStyles[5].Height = _ShowNewPassword ? 30 : 0;
            tableLayoutPanel1_Input.RowStyles[6].Height = _ShowNewPassword ? 25 : 0;
            tableLayoutPanel1_Input.RowStyles[7].Height = _ShowNewPassword ? 30 : 0;
            textBox_NewPassword.Visible = _ShowNewPassword;
            textBox_ConfirmNewPassword.Visible = _ShowNewPassword;

            // Hiding the name removes 25+30=55 pixels and hiding the new password removes
            // 25+30+25+30=110. The defaults give 310-0-110=200.
            Height = 310 - (_ShowUserName ? 0 : 55) - (_ShowNewPassword ? 0 : 110);
        }

        private Point GetControlLocation(Control c){
            // Converts the control's Location to screen coordinates and moves it right by its
            // width, so the tooltip appears beside the box.
            Point p = PointToScreen(c.Location);
            p.X += c.Width;
            return p;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // With CheckPassword set, a null Password2Check never equals the text box's string, so
            // the check fails.
            if (CheckPassword && Password2Check != textBox_Password.Text){
                EnhancedToolTip tt = new EnhancedToolTip();
                tt.ToolTipFadeInSpeed = 0.1;
                tt.Show("Passwort nicht korrekt!", textBox_Password, GetControlLocation(textBox_Password), 5000);
                return;
            }

            if (_ShowNewPassword)
            {
                if (textBox_NewPassword.Text != textBox_ConfirmNewPassword.Text)
                {
                    EnhancedToolTip tt = new EnhancedToolTip();
                    tt.ToolTipFadeInSpeed = 0.1;
                    tt.Show("Neues Passwort stimmt nicht überein!", textBox_ConfirmNewPassword, GetControlLocation(textBox_ConfirmNewPassword), 5000);
                    return;
                }

                NewPassword = textBox_NewPassword.Text;
            }

            UserName = textBox_UserName.Text;
            Password = textBox_Password.Text;

            NewPassword = textBox_NewPassword.Text;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
