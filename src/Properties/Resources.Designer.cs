namespace telmeren.Ikelo.ConfigUpdate.Properties
{
    /// <summary>
    /// Strongly typed access to the resources in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("telmeren.Ikelo.ConfigUpdate.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The program's logo, a blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap icon
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon");
            }
        }
    }
}
