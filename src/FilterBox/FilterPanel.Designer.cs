using CCSControl;

namespace CCS2012
{
    partial class FilterPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterPanel));
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.toolButton2Type2 = new ToolButton2Type();
            this.toolButton2Type1 = new ToolButton2Type();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.Panel();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::CCS2012.Properties.Resources.Box_top_Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(8, 30);
            this.panel2.TabIndex = 13;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackgroundImage = global::CCS2012.Properties.Resources.Box_top_right;
            this.panel3.Location = new System.Drawing.Point(366, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(9, 30);
            this.panel3.TabIndex = 14;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackgroundImage = global::CCS2012.Properties.Resources.Box_top;
            this.panel4.Controls.Add(this.label1);
            this.panel4.Location = new System.Drawing.Point(8, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(358, 30);
            this.panel4.TabIndex = 15;
            this.panel4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseMove);
            this.panel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseDown);
            this.panel4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(13, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "条件筛选器";
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel5.BackgroundImage = global::CCS2012.Properties.Resources.Box_bottom_left;
            this.panel5.Location = new System.Drawing.Point(0, 288);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(8, 47);
            this.panel5.TabIndex = 16;
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.BackgroundImage = global::CCS2012.Properties.Resources.Box_bottom_right;
            this.panel6.Location = new System.Drawing.Point(366, 288);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(9, 47);
            this.panel6.TabIndex = 17;
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.BackgroundImage = global::CCS2012.Properties.Resources.Box_bottom;
            this.panel7.Controls.Add(this.toolButton2Type2);
            this.panel7.Controls.Add(this.toolButton2Type1);
            this.panel7.Location = new System.Drawing.Point(8, 288);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(359, 47);
            this.panel7.TabIndex = 18;
            this.panel7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel7_MouseMove);
            this.panel7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel7_MouseDown);
            this.panel7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel7_MouseUp);
            // 
            // toolButton2Type2
            // 
            this.toolButton2Type2.BackColor = System.Drawing.Color.Transparent;
            this.toolButton2Type2.BackImage = null;
            this.toolButton2Type2.BaseColor = System.Drawing.Color.Empty;
            this.toolButton2Type2.ButtonColor = System.Drawing.Color.Empty;
            this.toolButton2Type2.ButtonText = "关闭";
            this.toolButton2Type2.DisEnabledColor = System.Drawing.Color.Gray;
            this.toolButton2Type2.GlowColor = System.Drawing.Color.Gainsboro;
            this.toolButton2Type2.HighlightColor = System.Drawing.Color.Firebrick;
            this.toolButton2Type2.Image = null;
            this.toolButton2Type2.ImageSplitX = 0;
            this.toolButton2Type2.ImageSplitY = 0;
            this.toolButton2Type2.Location = new System.Drawing.Point(182, 3);
            this.toolButton2Type2.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("toolButton2Type2.MouseDownImage")));
            this.toolButton2Type2.MouseUpImage = ((System.Drawing.Image)(resources.GetObject("toolButton2Type2.MouseUpImage")));
            this.toolButton2Type2.Name = "toolButton2Type2";
            this.toolButton2Type2.Size = new System.Drawing.Size(68, 35);
            this.toolButton2Type2.TabIndex = 12;
            this.toolButton2Type2.Click += new System.EventHandler(this.toolButton2Type2_Click);
            // 
            // toolButton2Type1
            // 
            this.toolButton2Type1.BackColor = System.Drawing.Color.Transparent;
            this.toolButton2Type1.BackImage = null;
            this.toolButton2Type1.BaseColor = System.Drawing.Color.Empty;
            this.toolButton2Type1.ButtonColor = System.Drawing.Color.Empty;
            this.toolButton2Type1.ButtonText = "确定";
            this.toolButton2Type1.DisEnabledColor = System.Drawing.Color.Gray;
            this.toolButton2Type1.GlowColor = System.Drawing.Color.Gainsboro;
            this.toolButton2Type1.HighlightColor = System.Drawing.Color.SteelBlue;
            this.toolButton2Type1.Image = null;
            this.toolButton2Type1.ImageSplitX = 0;
            this.toolButton2Type1.ImageSplitY = 0;
            this.toolButton2Type1.Location = new System.Drawing.Point(88, 3);
            this.toolButton2Type1.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("toolButton2Type1.MouseDownImage")));
            this.toolButton2Type1.MouseUpImage = ((System.Drawing.Image)(resources.GetObject("toolButton2Type1.MouseUpImage")));
            this.toolButton2Type1.Name = "toolButton2Type1";
            this.toolButton2Type1.Size = new System.Drawing.Size(68, 35);
            this.toolButton2Type1.TabIndex = 11;
            this.toolButton2Type1.Click += new System.EventHandler(this.toolButton2Type1_Click);
            // 
            // panel8
            // 
            this.panel8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.panel8.BackgroundImage = global::CCS2012.Properties.Resources.Box_left;
            this.panel8.Location = new System.Drawing.Point(0, 30);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(4, 258);
            this.panel8.TabIndex = 19;
            // 
            // panel9
            // 
            this.panel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel9.BackgroundImage = global::CCS2012.Properties.Resources.Box_right;
            this.panel9.Location = new System.Drawing.Point(371, 30);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(4, 258);
            this.panel9.TabIndex = 20;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(369, 257);
            this.tableLayoutPanel1.TabIndex = 21;
            // 
            // FilterPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel4);
            this.Name = "FilterPanel";
            this.Size = new System.Drawing.Size(376, 338);
            this.Load += new System.EventHandler(this.FilterPanel_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FilterPanel_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FilterPanel_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FilterPanel_MouseUp);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label1;
        private ToolButton2Type toolButton2Type1;
        private ToolButton2Type toolButton2Type2;
        private System.Windows.Forms.Panel tableLayoutPanel1;
    }
}
