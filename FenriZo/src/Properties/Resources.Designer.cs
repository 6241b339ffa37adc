namespace FenriZo.Properties
{
    /// <summary>
    /// The library's images, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("FenriZo.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap Close => (System.Drawing.Bitmap)ResourceManager.GetObject("Close", Culture);

        internal static System.Drawing.Bitmap Maximise => (System.Drawing.Bitmap)ResourceManager.GetObject("Maximise", Culture);

        internal static System.Drawing.Bitmap Minimise => (System.Drawing.Bitmap)ResourceManager.GetObject("Minimise", Culture);

        internal static System.Drawing.Bitmap Restore => (System.Drawing.Bitmap)ResourceManager.GetObject("Restore", Culture);

        internal static System.Drawing.Bitmap None => (System.Drawing.Bitmap)ResourceManager.GetObject("None", Culture);

        internal static System.Drawing.Bitmap arrow_n => (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_n", Culture);

        internal static System.Drawing.Bitmap arrow_s => (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_s", Culture);

        internal static System.Drawing.Bitmap arrow_e => (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_e", Culture);

        internal static System.Drawing.Bitmap arrow_w => (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_w", Culture);
    }
}
