namespace SOLRINIX.Bases.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// 强类型资源类：图标和标题栏按钮图片（Resources.resx）
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SOLRINIX.Bases.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Icon Logo
        {
            get { return (Icon)ResourceManager.GetObject("Logo", resourceCulture); }
        }

        internal static Icon title
        {
            get { return (Icon)ResourceManager.GetObject("title", resourceCulture); }
        }

        internal static Bitmap min
        {
            get { return (Bitmap)ResourceManager.GetObject("min", resourceCulture); }
        }

        internal static Bitmap max
        {
            get { return (Bitmap)ResourceManager.GetObject("max", resourceCulture); }
        }

        internal static Bitmap resd
        {
            get { return (Bitmap)ResourceManager.GetObject("resd", resourceCulture); }
        }

        internal static Bitmap close
        {
            get { return (Bitmap)ResourceManager.GetObject("close", resourceCulture); }
        }
    }
}
