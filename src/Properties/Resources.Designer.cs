namespace velrarex.common.AspCloudInstaller.Properties
{
    using System.Drawing;
    using System.Resources;

    // Accesso tipizzato alle risorse di Resources.resx.
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(Resources));

        internal static Bitmap ASPCloud
        {
            get
            {
                return (Bitmap)resourceManager.GetObject("ASPCloud");
            }
        }

        internal static Icon ASPCloudIcon
        {
            get
            {
                return (Icon)resourceManager.GetObject("ASPCloudIcon");
            }
        }

        internal static byte[] ASP_Cloud
        {
            get
            {
                return (byte[])resourceManager.GetObject("ASP_Cloud");
            }
        }
    }
}
