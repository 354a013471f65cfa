namespace CCS2012
{
    partial class frmGeneralChoose
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dalberoDataGridView1 = new CCSControl.DalberoDataGridView();
            this.dalberoLabel1 = new CCSControl.DalberoLabel();
            this.txt_find = new CCSControl.DalberoTextBox();
            this.panel9 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.mDts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dalberoDataGridView1)).BeginInit();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSelect1
            // 
            this.buttonSelect1.Location = new System.Drawing.Point( 116,450);
            this.buttonSelect1.Click += new System.EventHandler(this.buttonSelect1_Click);
            // 
            // buttonEsc1
            // 
            this.buttonEsc1.HighlightColor = System.Drawing.Color.Firebrick;
            this.buttonEsc1.Location = new System.Drawing.Point( 295, 450);
            // 
            // loadState1
            // 
            this.loadState1.Size = new System.Drawing.Size(184, 72);
            // 
            // dalberoDataGridView1
            // 
            this.dalberoDataGridView1.AllowUserToAddRows = false;
            this.dalberoDataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dalberoDataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dalberoDataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dalberoDataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dalberoDataGridView1.EnableHeadersVisualStyles = false;
            this.dalberoDataGridView1.Location = new System.Drawing.Point(6, 85);
            this.dalberoDataGridView1.Name = "dalberoDataGridView1";
            this.dalberoDataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dalberoDataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dalberoDataGridView1.RowHeadersWidth = 10;
            this.dalberoDataGridView1.RowTemplate.Height = 23;
            this.dalberoDataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dalberoDataGridView1.Size = new System.Drawing.Size(514, 359);
            this.dalberoDataGridView1.TabIndex = 2;
            // 
            // dalberoLabel1
            // 
            this.dalberoLabel1.AutoSize = true;
            this.dalberoLabel1.Font = new System.Drawing.Font("宋体", 10F);
            this.dalberoLabel1.Location = new System.Drawing.Point(12, 14);
            this.dalberoLabel1.Name = "dalberoLabel1";
            this.dalberoLabel1.Size = new System.Drawing.Size(140, 14);
            this.dalberoLabel1.TabIndex = 25;
            this.dalberoLabel1.Text = "请输入要搜索的内容:";
            // 
            // txt_find
            // 
            this.txt_find.Font = new System.Drawing.Font("宋体", 12F);
            this.txt_find.Location = new System.Drawing.Point(160, 8);
            this.txt_find.Name = "txt_find";
            this.txt_find.Size = new System.Drawing.Size(352, 26);
            this.txt_find.TabIndex = 26;
            this.txt_find.TextChanged += new System.EventHandler(this.txt_find_TextChanged);
            // 
            // panel9
            // 
            this.panel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel9.Controls.Add(this.dalberoLabel1);
            this.panel9.Controls.Add(this.txt_find);
            this.panel9.Location = new System.Drawing.Point(5, 31);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(518, 48);
            this.panel9.TabIndex = 28;
            // 
            // frmGeneralChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(529, 501);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.dalberoDataGridView1);
            this.Name = "frmGeneralChoose";
            this.Controls.SetChildIndex(this.buttonSelect1, 0);
            this.Controls.SetChildIndex(this.dalberoDataGridView1, 0);
            this.Controls.SetChildIndex(this.buttonEsc1, 0);
            this.Controls.SetChildIndex(this.panel9, 0);
            this.Controls.SetChildIndex(this.loadState1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mDts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dalberoDataGridView1)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CCSControl.DalberoDataGridView dalberoDataGridView1;
        private CCSControl.DalberoLabel dalberoLabel1;
        private CCSControl.DalberoTextBox txt_find;
        private System.Windows.Forms.Panel panel9;
    }
}
