/*
 * Base dialog for picking from a table of rows. On Load it shows the LoadState label, then fills
 * mDts, either from a copy of the DataTable the caller passed in or, when none was passed, by
 * calling getServerData. It then calls DisplayData and hides the label again. Both of those
 * virtual methods do nothing here, so subclasses override them to fetch and draw the data. Cancel
 * closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CCSControl;

namespace CCS2012
{
    /// <summary>
    /// 选择框窗体的基类: 有传入的数据表就显示它, 否则向服务器读取
    /// </summary>
    public class formBaseBoxChoose : Form
    {
        protected string mFilterPara = "";
        protected string mChooseItem = "";
        protected string mFromFormName = "";
        protected string mGridTitle = "";
        protected DataSet mDts = new DataSet();
        public DataTable dtPara;
        public int ChooseValueIndex = -1;
        public int ChooseTextIndex = -1;
        protected ToolButton2Type buttonSelect1;
        protected ToolButton2Type buttonEsc1;
        protected LoadState loadState1;

        public formBaseBoxChoose()
        {
            InitializeComponent();
        }

        public formBaseBoxChoose(string tFilterPara, string tChooseItem, string tFromFormName, string tGridTitle, DataTable mDt)
            : this()
        {
            mFilterPara = tFilterPara;
            mChooseItem = tChooseItem;
            mFromFormName = tFromFormName;
            mGridTitle = tGridTitle;
            dtPara = mDt;
        }

        /// <summary>
        /// Short form: tPara becomes the filter parameter, and the choose item and the grid title
        /// stay empty.
        /// </summary>
        public formBaseBoxChoose(string tPara, string tFromFormName, DataTable mDt)
            : this(tPara, "", tFromFormName, "", mDt)
        {
        }

        public virtual void getServerData()
        {
        }

        public virtual void DisplayData()
        {
        }

        private void formBaseBoxChoose_Load(object sender, EventArgs e)
        {
            loadState1.Visible = true;
            // Refresh paints the label at once, because the load that follows runs on the UI
            // thread and would otherwise hold back the repaint until Load returns.
            loadState1.Refresh();
            if (dtPara != null)
                mDts.Tables.Add(dtPara.Copy());
            else
                getServerData();
            DisplayData();
            loadState1.Visible = false;
        }

        private void buttonEsc1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.buttonSelect1 = new CCSControl.ToolButton2Type();
            this.buttonEsc1 = new CCSControl.ToolButton2Type();
            this.loadState1 = new CCSControl.LoadState();
            this.SuspendLayout();
            // 
            // buttonSelect1
            // 
            this.buttonSelect1.ButtonText = "确定";
            this.buttonSelect1.HighlightColor = System.Drawing.Color.SteelBlue;
            this.buttonSelect1.Location = new System.Drawing.Point(116, 450);
            this.buttonSelect1.Name = "buttonSelect1";
            this.buttonSelect1.Size = new System.Drawing.Size(75, 30);
            this.buttonSelect1.TabIndex = 0;
            // 
            // buttonEsc1
            // 
            this.buttonEsc1.ButtonText = "取消";
            this.buttonEsc1.Location = new System.Drawing.Point(295, 450);
            this.buttonEsc1.Name = "buttonEsc1";
            this.buttonEsc1.Size = new System.Drawing.Size(75, 30);
            this.buttonEsc1.TabIndex = 1;
            this.buttonEsc1.Click += new System.EventHandler(this.buttonEsc1_Click);
            // 
            // loadState1
            // 
            this.loadState1.Location = new System.Drawing.Point(166, 192);
            this.loadState1.Name = "loadState1";
            this.loadState1.Size = new System.Drawing.Size(180, 70);
            this.loadState1.TabIndex = 2;
            // 
            // formBaseBoxChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 501);
            this.Controls.Add(this.buttonSelect1);
            this.Controls.Add(this.buttonEsc1);
            this.Controls.Add(this.loadState1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formBaseBoxChoose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请选择";
            this.Load += new System.EventHandler(this.formBaseBoxChoose_Load);
            this.ResumeLayout(false);
        }
    }
}
