using System.Drawing;
using System.Resources;

namespace CCS2012.Properties
{
    /// <summary>
    /// 强类型资源类, 对应 Resources.resx
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CCS2012.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap Box_bottom
        {
            get { return (Bitmap)ResourceManager.GetObject("Box_bottom"); }
        }

        internal static Bitmap Box_bottom_left
        {
            get { return (Bitmap)ResourceManager.GetObject("Box_bottom_left"); }
        }

        internal static Bitmap Box_bottom_right
        {
            get { return (Bitmap)ResourceManager.GetObject("Box_bottom_right"); }
        }

        internal static Bitmap Box_left
        {
            get { return (Bitmap)ResourceManager.GetObject("Box_left"); }
        }

        internal static Bitmap Box_right
        {
            get { return (Bitmap)ResourceManager.GetObject("Box_right"); }
        }

        internal static Bitmap Box_top
        {
            get { return (Bitmap)ResourceManager.GetObject("Box_top"); }
        }

        internal static Bitmap Box_top_Left
        {
            get { return (Bitmap)ResourceManager.GetObject("Box_top_Left"); }
        }

        internal static Bitmap Box_top_right
        {
            get { return (Bitmap)ResourceManager.GetObject("Box_top_right"); }
        }

        internal static Bitmap timePic
        {
            get { return (Bitmap)ResourceManager.GetObject("timePic"); }
        }
    }
}
