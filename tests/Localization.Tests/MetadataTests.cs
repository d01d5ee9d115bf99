/*
 * Reads the built assembly's attributes and its file version resource, checking that the
 * assembly-level attributes surface as the expected assembly, file and informational versions,
 * company and product name.
 */
using System.Diagnostics;
using System.Reflection;
using Xunit;

namespace Localization.Tests
{
    public class MetadataTests
    {
        [Fact]
        public void TheAssemblyCarriesTheProductsNameAndVersion()
        {
            var assembly = typeof(LocalizationHandler).Assembly;
            var file = FileVersionInfo.GetVersionInfo(assembly.Location);

            Assert.Equal("2.5.169.0", assembly.GetName().Version.ToString());
            Assert.Equal("2.5.169.0", file.FileVersion);
            Assert.Equal("2.5.169.0 Custom;2.5.3.169", file.ProductVersion);
            Assert.Equal("IxreVex A/S", assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company);
            Assert.Equal("Ixrevex", file.ProductName);
        }
    }
}
