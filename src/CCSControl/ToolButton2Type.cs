/*
 * A flat, borderless button configured through properties. Setting MouseUpImage also shows that
 * image at once. When a MouseDownImage is set, pressing swaps the background to it and releasing
 * swaps back to MouseUpImage. GlowColor and HighlightColor map straight onto the flat hover and
 * pressed back colors. A disabled button takes DisEnabledColor as its text color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CCSControl
{
    /// <summary>
    /// 工具按钮: 平时显示 MouseUpImage, 按下时显示 MouseDownImage
    /// </summary>
    public class ToolButton2Type : Button
    {
        private Image mMouseUpImage;
        private Image mMouseDownImage;
        private Color mButtonColor;

        public ToolButton2Type()
        {
            // Flat style is needed for the FlatAppearance colors behind GlowColor and
            // HighlightColor to take effect.
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        public string ButtonText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public Image BackImage
        {
            get { return this.BackgroundImage; }
            set { this.BackgroundImage = value; }
        }

        public Image MouseUpImage
        {
            get { return mMouseUpImage; }
            set
            {
                mMouseUpImage = value;
                this.BackgroundImage = value;
            }
        }

        public Image MouseDownImage
        {
            get { return mMouseDownImage; }
            set { mMouseDownImage = value; }
        }

        public Color BaseColor { get; set; }

        public Color ButtonColor
        {
            get { return mButtonColor; }
            set
            {
                mButtonColor = value;
                // An empty Color, the default, leaves BackColor as it was.
                if (!value.IsEmpty)
                    this.BackColor = value;
            }
        }

        public Color DisEnabledColor { get; set; }

        public Color GlowColor
        {
            get { return this.FlatAppearance.MouseOverBackColor; }
            set { this.FlatAppearance.MouseOverBackColor = value; }
        }

        public Color HighlightColor
        {
            get { return this.FlatAppearance.MouseDownBackColor; }
            set { this.FlatAppearance.MouseDownBackColor = value; }
        }

        public int ImageSplitX { get; set; }

        public int ImageSplitY { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (mMouseDownImage != null)
                this.BackgroundImage = mMouseDownImage;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // The check is on MouseDownImage: if there is no pressed image, no swap happened on
            // press, so there is nothing to restore.
            if (mMouseDownImage != null)
                this.BackgroundImage = mMouseUpImage;
            base.OnMouseUp(mevent);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // ForeColor is set before the base raises EnabledChanged, so handlers see the new
            // color. An unset DisEnabledColor is Color.Empty, which makes ForeColor fall back to
            // the parent's color.
            this.ForeColor = this.Enabled ? SystemColors.ControlText : DisEnabledColor;
            base.OnEnabledChanged(e);
        }
    }
}
