/*
 * A modal dialog that asks for a user name, the current password and, optionally, a new password
 * typed twice. Callers set ShowUserName and ShowNewPassword, which re-run UpdateInterface to
 * collapse or restore rows and resize the form. They also set Password2Check with CheckPassword.
 * On OK the typed password is compared against it, and any failed check shows a tooltip beside the
 * box and keeps the dialog open. Success copies the box texts into the public fields and closes
 * with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using calmeno.Controls;

namespace calmeno.Dialogs
{
	public class NorvidexPasswordDialog : Form
	{
		bool _showUserName = true;
		public bool ShowUserName
		{
			get {return _showUserName;}
			set
			{	_showUserName = value;
				UpdateInterface();
			}
		}

		bool _showNewPassword = false;
		public bool ShowNewPassword
		{
			get {return _showNewPassword;}
			set
			{	_showNewPassword = value;
				UpdateInterface();
			}
		}

		/// <summary>
		/// When true, OK accepts only if the password box text equals Password2Check exactly.
		/// </summary>
		bool _checkPassword = true;
		public bool CheckPassword
		{
			get {return _checkPassword;}
			set {_checkPassword = value;}
		}

		/// <summary>
		/// Password2Check is input from the caller; UserName, Password and NewPassword are written
		/// only on a successful OK.
		/// </summary>
		public string UserName;
		public string Password;
		public string Password2Check;
		public string NewPassword;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1_Input;
		private System.Windows.Forms.TextBox textBox_ConfirmNewPassword;
		private System.Windows.Forms.TextBox textBox_NewPassword;
		private System.Windows.Forms.TextBox textBox_Password;
		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.Label label_Password;
		private System.Windows.Forms.Label label_NewPasswordA;
		private System.Windows.Forms.Label label_NewPasswordB;
		private System.Windows.Forms.TextBox textBox_UserName;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2_OKCancel;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_OK;

		//------------------------------------------------------------------
		public NorvidexPasswordDialog()
		{
			InitializeComponent();
			// Cancel is the default so any close other than a successful OK reports Cancel.
			this.DialogResult = DialogResult.Cancel;
			this.Text = "Passworteingabe";
			// Applies the initial flags: the name rows shown and the new-password rows hidden.
			UpdateInterface();
		}

		//------------------------------------------------------------------
		private void  UpdateInterface()
		{
			// Rows 0 to 1 hold the name label and box, and rows 4 to 7 hold the new-password
			// pairs. A height of 0 hides a row, and the percent row 8 takes up the freed space.
			tableLayoutPanel1_Input.RowStyles[0].Height = (this._showUserName ? 25 : 0);
			tableLayoutPanel1_Input.RowStyles[1].Height = (this._showUserName ? 30 : 0);
			this.textBox_UserName.Visible =				 _showUserName;
			tableLayoutPanel1_Input.RowStyles[4].Height = (this._showNewPassword ? 25 : 0);
			tableLayoutPanel1_Input.RowStyles[5].Height = (this._showNewPassword ? 30 : 0);
			tableLayoutPanel1_Input.RowStyles[6].Height = (this._showNewPassword ? 25 : 0);
			tableLayoutPanel1_Input.RowStyles[7].Height = (this._showNewPassword ? 30 : 0);
			this.textBox_NewPassword.Visible =			 _showNewPassword;
			this.textBox_ConfirmNewPassword.Visible =	 _showNewPassword;
			// 55 is 25+30 for the name rows and 110 is two such pairs. With the defaults the
			// height is 310-110=200, and with both hidden it is 145.
			this.Height = 310 - (_showUserName ? 0 : 55) - (_showNewPassword ? 0 : 110);
		}

		/// <summary>
		/// Converts the Location through the form's client coordinates and shifts right by the
		/// control's width, so the tooltip is placed beside the box.
		/// </summary>
		private Point GetControlLocation(Control c)
		{	Point p = this.PointToScreen(c.Location);
			p.X += c.Width;
			return p;
		}

		//------------------------------------------------------------------
		private void button_OK_Click(object sender, EventArgs e)
		{	if (this.CheckPassword && this.Password2Check != this.textBox_Password.Text)
			{	EnhancedToolTip ett = new EnhancedToolTip();
				ett.ToolTipFadeInSpeed = 0.1;
				// The message stays for 5000 ms and the dialog stays open.
				ett.Show("Passwort nicht korrekt!", this.textBox_Password, GetControlLocation(this.textBox_Password), 5000);
				return;
			}
			// The confirmation must match only while the new-password rows are shown.
			if (this._showNewPassword)
			{	if (this.textBox_NewPassword.Text != this.textBox_ConfirmNewPassword.Text)
				{	EnhancedToolTip ett = new EnhancedToolTip();
					ett.ToolTipFadeInSpeed = 0.1;
					ett.Show("Neues Passwort stimmt nicht überein!", this.textBox_ConfirmNewPassword, GetControlLocation(this.textBox_ConfirmNewPassword), 5000);
					return;
				}
				this.NewPassword = this.textBox_NewPassword.Text;
			}
			this.UserName	 = this.textBox_UserName.Text;
			this.Password	 = this.textBox_Password.Text;
			this.NewPassword = this.textBox_NewPassword.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		//------------------------------------------------------------------
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1_Input = new System.Windows.Forms.TableLayoutPanel();
			this.textBox_ConfirmNewPassword = new System.Windows.Forms.TextBox();
			this.textBox_NewPassword = new System.Windows.Forms.TextBox();
			this.textBox_Password = new System.Windows.Forms.TextBox();
			this.textBox_UserName = new System.Windows.Forms.TextBox();
			this.label_NewPasswordB = new System.Windows.Forms.Label();
			this.label_NewPasswordA = new System.Windows.Forms.Label();
			this.label_Password = new System.Windows.Forms.Label();
			this.label_Name = new System.Windows.Forms.Label();
			this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2_OKCancel = new System.Windows.Forms.TableLayoutPanel();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.tableLayoutPanel1_Input.SuspendLayout();
			this.tableLayoutPanel_Main.SuspendLayout();
			this.tableLayoutPanel2_OKCancel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1_Input
			// 
			this.tableLayoutPanel1_Input.ColumnCount = 1;
			this.tableLayoutPanel1_Input.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1_Input.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1_Input.Controls.Add(this.textBox_ConfirmNewPassword, 0, 7);
			this.tableLayoutPanel1_Input.Controls.Add(this.textBox_NewPassword, 0, 5);
			this.tableLayoutPanel1_Input.Controls.Add(this.textBox_Password, 0, 3);
			this.tableLayoutPanel1_Input.Controls.Add(this.textBox_UserName, 0, 1);
			this.tableLayoutPanel1_Input.Controls.Add(this.label_NewPasswordB, 0, 6);
			this.tableLayoutPanel1_Input.Controls.Add(this.label_NewPasswordA, 0, 4);
			this.tableLayoutPanel1_Input.Controls.Add(this.label_Password, 0, 2);
			this.tableLayoutPanel1_Input.Controls.Add(this.label_Name, 0, 0);
			this.tableLayoutPanel1_Input.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1_Input.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1_Input.Name = "tableLayoutPanel1_Input";
			this.tableLayoutPanel1_Input.RowCount = 9;
			this.tableLayoutPanel1_Input.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1_Input.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1_Input.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1_Input.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1_Input.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1_Input.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1_Input.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1_Input.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1_Input.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1_Input.Size = new System.Drawing.Size(218, 225);
			this.tableLayoutPanel1_Input.TabIndex = 0;
			// 
			// textBox_ConfirmNewPassword
			// 
			this.textBox_ConfirmNewPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_ConfirmNewPassword.Location = new System.Drawing.Point(3, 193);
			this.textBox_ConfirmNewPassword.Name = "textBox_ConfirmNewPassword";
			this.textBox_ConfirmNewPassword.Size = new System.Drawing.Size(212, 20);
			this.textBox_ConfirmNewPassword.TabIndex = 7;
			this.textBox_ConfirmNewPassword.UseSystemPasswordChar = true;
			// 
			// textBox_NewPassword
			// 
			this.textBox_NewPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_NewPassword.Location = new System.Drawing.Point(3, 138);
			this.textBox_NewPassword.Name = "textBox_NewPassword";
			this.textBox_NewPassword.Size = new System.Drawing.Size(212, 20);
			this.textBox_NewPassword.TabIndex = 6;
			this.textBox_NewPassword.UseSystemPasswordChar = true;
			// 
			// textBox_Password
			// 
			this.textBox_Password.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_Password.Location = new System.Drawing.Point(3, 83);
			this.textBox_Password.Name = "textBox_Password";
			this.textBox_Password.Size = new System.Drawing.Size(212, 20);
			this.textBox_Password.TabIndex = 5;
			this.textBox_Password.UseSystemPasswordChar = true;
			// 
			// textBox_UserName
			// 
			this.textBox_UserName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_UserName.Location = new System.Drawing.Point(3, 28);
			this.textBox_UserName.Name = "textBox_UserName";
			this.textBox_UserName.Size = new System.Drawing.Size(212, 20);
			this.textBox_UserName.TabIndex = 4;
			// 
			// label_NewPasswordB
			// 
			this.label_NewPasswordB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_NewPasswordB.AutoSize = true;
			this.label_NewPasswordB.Location = new System.Drawing.Point(3, 177);
			this.label_NewPasswordB.Name = "label_NewPasswordB";
			this.label_NewPasswordB.Size = new System.Drawing.Size(133, 13);
			this.label_NewPasswordB.TabIndex = 3;
			this.label_NewPasswordB.Text = "bestätige Neues Passwort:";
			// 
			// label_NewPasswordA
			// 
			this.label_NewPasswordA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_NewPasswordA.AutoSize = true;
			this.label_NewPasswordA.Location = new System.Drawing.Point(3, 122);
			this.label_NewPasswordA.Name = "label_NewPasswordA";
			this.label_NewPasswordA.Size = new System.Drawing.Size(87, 13);
			this.label_NewPasswordA.TabIndex = 2;
			this.label_NewPasswordA.Text = "Neues Passwort:";
			// 
			// label_Password
			// 
			this.label_Password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_Password.AutoSize = true;
			this.label_Password.Location = new System.Drawing.Point(3, 67);
			this.label_Password.Name = "label_Password";
			this.label_Password.Size = new System.Drawing.Size(53, 13);
			this.label_Password.TabIndex = 1;
			this.label_Password.Text = "Passwort:";
			// 
			// label_Name
			// 
			this.label_Name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_Name.AutoSize = true;
			this.label_Name.Location = new System.Drawing.Point(3, 12);
			this.label_Name.Name = "label_Name";
			this.label_Name.Size = new System.Drawing.Size(67, 13);
			this.label_Name.TabIndex = 0;
			this.label_Name.Text = "Nutzername:";
			// 
			// tableLayoutPanel_Main
			// 
			this.tableLayoutPanel_Main.ColumnCount = 1;
			this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_Main.Controls.Add(this.tableLayoutPanel1_Input, 0, 0);
			this.tableLayoutPanel_Main.Controls.Add(this.tableLayoutPanel2_OKCancel, 0, 1);
			this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
			this.tableLayoutPanel_Main.RowCount = 2;
			this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel_Main.Size = new System.Drawing.Size(224, 271);
			this.tableLayoutPanel_Main.TabIndex = 1;
			// 
			// tableLayoutPanel2_OKCancel
			// 
			this.tableLayoutPanel2_OKCancel.ColumnCount = 3;
			this.tableLayoutPanel2_OKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel2_OKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2_OKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel2_OKCancel.Controls.Add(this.button_Cancel, 0, 0);
			this.tableLayoutPanel2_OKCancel.Controls.Add(this.button_OK, 2, 0);
			this.tableLayoutPanel2_OKCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2_OKCancel.Location = new System.Drawing.Point(3, 234);
			this.tableLayoutPanel2_OKCancel.Name = "tableLayoutPanel2_OKCancel";
			this.tableLayoutPanel2_OKCancel.RowCount = 1;
			this.tableLayoutPanel2_OKCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2_OKCancel.Size = new System.Drawing.Size(218, 34);
			this.tableLayoutPanel2_OKCancel.TabIndex = 1;
			// 
			// button_Cancel
			// 
			this.button_Cancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button_Cancel.Location = new System.Drawing.Point(3, 3);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(94, 28);
			this.button_Cancel.TabIndex = 1;
			this.button_Cancel.Text = "Abbrechen";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// button_OK
			// 
			this.button_OK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button_OK.Location = new System.Drawing.Point(121, 3);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(94, 28);
			this.button_OK.TabIndex = 0;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// NorvidexPasswordDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(224, 271);
			this.Controls.Add(this.tableLayoutPanel_Main);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(240, 140);
			this.Name = "NorvidexPasswordDialog";
			this.Text = "cc_PasswordDialog";
			this.tableLayoutPanel1_Input.ResumeLayout(false);
			this.tableLayoutPanel1_Input.PerformLayout();
			this.tableLayoutPanel_Main.ResumeLayout(false);
			this.tableLayoutPanel2_OKCancel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
