/*
 * Base user control that only stores configuration values through plain get/set properties, with
 * no validation or side effects. It supplies getValue and ClearValue as virtual members for
 * derived controls to override. On its own, it reports an empty value and clears nothing. Its
 * integers start at zero and its strings and arrays at null, except Check, which starts true.
 */
using System;
using System.Windows.Forms;

namespace CCS2012
{
	public class UserControlBox : System.Windows.Forms.UserControl
	{
		private int nIndex;

		/// <summary>
		/// Holds whatever array reference the setter receives; assigning an array does not copy it,
		/// so later changes by the caller show through this property.
		/// </summary>
		private String[] mFilterIndex;

		private String[] mClearIndex;

		private String[] mEnabledIndex;

		private String sFrmName;

		private String sGridTitle;

		private int nChooseValueIndex;

		private int nChooseTextIndex;

		private String _Type;

		private String _FieldName;

		private String _Mark;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Defaults to true, unlike every other setting here.
		/// </summary>
		private bool _check = true;

		public int Index
		{
			get
			{
				return this.nIndex;
			}
			set
			{
				this.nIndex = value;
			}
		}

		public String[] FilterIndex
		{
			get
			{
				return this.mFilterIndex;
			}
			set
			{
				this.mFilterIndex = value;
			}
		}

		public String[] ClearIndex
		{
			get
			{
				return this.mClearIndex;
			}
			set
			{
				this.mClearIndex = value;
			}
		}

		public String[] EnabledIndex
		{
			get
			{
				return this.mEnabledIndex;
			}
			set
			{
				this.mEnabledIndex = value;
			}
		}

		public String frmName
		{
			get
			{
				return this.sFrmName;
			}
			set
			{
				this.sFrmName = value;
			}
		}

		public String GridTitle
		{
			get
			{
				return this.sGridTitle;
			}
			set
			{
				this.sGridTitle = value;
			}
		}

		public int ChooseValueIndex
		{
			get
			{
				return this.nChooseValueIndex;
			}
			set
			{
				this.nChooseValueIndex = value;
			}
		}

		public int ChooseTextIndex
		{
			get
			{
				return this.nChooseTextIndex;
			}
			set
			{
				this.nChooseTextIndex = value;
			}
		}

		public String Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
			}
		}

		public String FieldName
		{
			get
			{
				return this._FieldName;
			}
			set
			{
				this._FieldName = value;
			}
		}

		public String Mark
		{
			get
			{
				return this._Mark;
			}
			set
			{
				this._Mark = value;
			}
		}

		public bool Check
		{
			get
			{
				return this._check;
			}
			set
			{
				this._check = value;
			}
		}

		public UserControlBox()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Returns an empty string unless a derived control overrides it, so callers cannot tell
		/// "no value" apart from a control that never overrides this method.
		/// </summary>
		public virtual String getValue()
		{
			return "";
		}

		/// <summary>
		/// Does nothing here; clearing behaviour comes only from overrides.
		/// </summary>
		public virtual void ClearValue()
		{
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
			base.SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Name = "UserControlBox";
			base.Size = new System.Drawing.Size(175, 41);
			base.ResumeLayout(false);
		}
	}
}
