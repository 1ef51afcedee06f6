using System;
using BSource;

namespace LantaRio
{
    /// <summary>
    /// Reaches the project settings of the formula editor: the references held by its resolver
    /// and the settings form that lists and changes them.
    /// </summary>
    public static class frmProjectSettings
    {
        /// <summary>
        /// The assemblies the resolver refers to (an empty list without a resolver).
        /// </summary>
        public static ReferencedAssemblies GetGlobalReferences(ProjectResolver resolver)
        {
            if (resolver == null)
                return new ReferencedAssemblies();
            return resolver.ReferencedAssembliesData;
        }

        public static frmSettings GetSettingsForm()
        {
            return new frmSettings();
        }

        public static void SetProjectResolverToSettingsForm(frmSettings form, ProjectResolver resolver)
        {
            form.Resolver = resolver;
        }
    }
}
