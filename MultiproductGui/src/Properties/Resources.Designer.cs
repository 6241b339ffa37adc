namespace MultiproductGui.Properties
{
    /// <summary>
    /// The main window's images, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("MultiproductGui.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap Message => (System.Drawing.Bitmap)ResourceManager.GetObject("Message", Culture);

        internal static System.Drawing.Bitmap MessageOn => (System.Drawing.Bitmap)ResourceManager.GetObject("MessageOn", Culture);

        internal static System.Drawing.Bitmap Record => (System.Drawing.Bitmap)ResourceManager.GetObject("Record", Culture);

        internal static System.Drawing.Bitmap RecordStop => (System.Drawing.Bitmap)ResourceManager.GetObject("RecordStop", Culture);
    }
}
