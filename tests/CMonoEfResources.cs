using System;
using System.Reflection;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// Mono's System.Data.Entity carries none of its embedded resources (the metadata schemas and
    /// the SQL Server provider manifest). When it asks for one, the test assembly is handed over,
    /// which embeds stand-ins under the same names (tests/EfResources). Under .NET the resources
    /// are found and this is never asked.
    /// </summary>
    internal static class CMonoEfResources
    {
        #region Constructor

        static CMonoEfResources()
        {
            AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Call before the first ObjectContext is created; the handler is added once.
        /// </summary>
        public static void Register()
        {
        }

        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            Assembly asmTests = typeof(CMonoEfResources).Assembly;
            return asmTests.GetManifestResourceInfo(args.Name) != null ? asmTests : null;
        }

        #endregion
    }
}
