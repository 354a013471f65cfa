/*
 * Shows a read-only text box with a clickable picture beside it. A click opens a year-month
 * dialog, placed near the picture and reused after its first creation. When the dialog returns OK,
 * its YearMonth text is copied into the box and the parameterless Menology event is raised.
 */
using CCS2012.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCS2012
{
	public class DalberoMonthCalendar : System.Windows.Forms.UserControl
	{
		private int num;

		private int statu;

		private MyMenologyHandler menologyHandler;

		/// <summary>
		/// Created on the first click and kept, so later clicks reopen the same dialog instance.
		/// </summary>
		private CCS2012.libs.frmYearMonth frmYM;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TextBox txtthisTime;

		private System.Windows.Forms.PictureBox pictureBox1;

		public event MyMenologyHandler Menology
		{
			// Synchronized accessors lock on the control instance, so concurrent subscribe and
			// unsubscribe calls cannot lose a handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.menologyHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.menologyHandler -= value;
			}
		}

		public DalberoMonthCalendar()
		{
			this.InitializeComponent();
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			var form = this.pictureBox1.FindForm();
			if (this.frmYM == null)
			{
				this.frmYM = new CCS2012.libs.frmYearMonth();
			}
			// The offset adds the picture's position inside this control to the form's screen
			// position; for example, a form at (100,200) and the picture at (146,0) put the dialog
			// at (246,230).
			this.frmYM.Left = form.Left + this.pictureBox1.Left;
			this.frmYM.Top = form.Top + this.pictureBox1.Top + 30;
			if (this.frmYM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.txtthisTime.Text = this.frmYM.YearMonth;
				// Handlers run only on OK, after the text box already holds the new value.
				if (this.menologyHandler != null)
				{
					this.menologyHandler();
				}
			}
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
			this.txtthisTime = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.txtthisTime.Enabled = false;
			this.txtthisTime.Location = new System.Drawing.Point(0, 0);
			this.txtthisTime.Name = "txtthisTime";
			this.txtthisTime.Size = new System.Drawing.Size(146, 21);
			this.txtthisTime.TabIndex = 0;
			this.pictureBox1.Image = CCS2012.Properties.Resources.timePic;
			this.pictureBox1.Location = new System.Drawing.Point(146, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 21);
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.txtthisTime);
			base.Name = "DalberoMonthCalendar";
			base.Size = new System.Drawing.Size(179, 23);
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public delegate void MyMenologyHandler();
	}
}
