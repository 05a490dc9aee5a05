/*
 * Shows a key box and a sign-in button; a click compares the typed text with the key that
 * HardwareIdGenerator derives for this machine, and on a match records a registry subkey and sets
 * the shared ribbon's Issign and IsShiYong flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppInfrastructure;
using HardwareIdentity;
using Microsoft.Win32;

namespace ChemistryToolBoxForAddIn3
{
	public partial class UCSignIn : UserControl
	{
		public UCSignIn()
		{
			this.components = null;
			this.InitializeComponent();
		}

		/// <summary>
		/// A key equal to the one derived from this machine is kept as a subkey of the add-in's
		/// registry key, where CheckLogin finds it at every later start, and the login holds at once.
		/// </summary>
		private void button_登录_Click(object sender, EventArgs e)
		{
			string key = HardwareIdGenerator.DeriveKey();
			if (this.textBox_密钥.Text == key)
			{
				// CreateSubKey opens the subkey when it already exists, so signing in a second
				// time does not fail; Close frees the handle at once.
				Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\Word\Addins\WordAddin\" + key).Close();
				AddInHost.Ribbons.Ribbon_ToolBox.Issign = true;
				AddInHost.Ribbons.Ribbon_ToolBox.IsShiYong = true;
				return;
			}
			// A wrong key only shows this tip under the button for 1200 ms, and the typed text
			// stays in the box.
			this.toolTip1.Show("激活密钥错误。", this.button_登录, 1200);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.textBox_密钥 = new TextBox();
			this.button_登录 = new Button();
			this.toolTip1 = new ToolTip(this.components);
			base.SuspendLayout();
			this.textBox_密钥.BackColor = Color.FromArgb(255, 204, 153);
			this.textBox_密钥.Location = new Point(11, 11);
			this.textBox_密钥.Name = "textBox_密钥";
			this.textBox_密钥.Size = new Size(307, 21);
			this.textBox_密钥.TabIndex = 0;
			this.button_登录.BackColor = Color.FromArgb(153, 204, 153);
			this.button_登录.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.button_登录.Location = new Point(225, 42);
			this.button_登录.Name = "button_登录";
			this.button_登录.Size = new Size(93, 51);
			this.button_登录.TabIndex = 1;
			this.button_登录.Text = "登录";
			this.button_登录.UseVisualStyleBackColor = false;
			this.button_登录.Click += new EventHandler(this.button_登录_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(255, 255, 153);
			base.Controls.Add(this.button_登录);
			base.Controls.Add(this.textBox_密钥);
			base.Name = "UCSignIn";
			base.Size = new Size(330, 682);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		private TextBox textBox_密钥;

		private Button button_登录;

		private ToolTip toolTip1;
	}
}
