namespace SQLRemotingKonfig.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SQLRemotingKonfig.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap en
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("en"); }
        }

        internal static System.Drawing.Bitmap pl
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pl"); }
        }
    }
}
