namespace torbeto_sql.Properties
{
    /// <summary>The report type's resources (its icon), read from the library.</summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("torbeto_sql.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon SQLServer
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("SQLServer"); }
        }
    }
}
