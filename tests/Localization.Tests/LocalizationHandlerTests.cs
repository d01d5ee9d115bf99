/*
 * Checks the static side of LocalizationHandler: which cultures it reports, how TranslateHardKey
 * looks up a resource string in whatever culture Resources.Culture selects and fills its
 * arguments, how FormatTranslation passes nulls through, and that an instance hands out an object
 * whose properties bindings can read.
 */
using System.Globalization;
using System.Linq;
using Localization;
using Localization.Cultures;
using Xunit;

namespace Localization.Tests
{
    public class LocalizationHandlerTests
    {
        [Fact]
        public void FindsTheCulturesInstalledBesideTheAssembly()
        {
            var names = LocalizationHandler.SupportedCultures.Select(c => c.Name).OrderBy(n => n);

            Assert.Equal(new[] { "da-DK", "en-US" }, names);
            Assert.Equal("en-US", LocalizationHandler.DefaultCulture.Name);
        }

        [Fact]
        public void TranslatesKeysInTheCurrentResourcesCulture()
        {
            Assert.Equal("a.txt was saved to C:", LocalizationHandler.TranslateHardKey("FileSaved", "a.txt", "C:"));
            Assert.Null(LocalizationHandler.TranslateHardKey("NoSuchKey"));

            // Resources.Culture is shared static state, so the finally block resets it to null and
            // later tests read default-culture strings again.
            Resources.Culture = new CultureInfo("da-DK");
            try
            {
                Assert.Equal("a.txt blev gemt i C:", LocalizationHandler.TranslateHardKey("FileSaved", "a.txt", "C:"));
            }
            finally
            {
                Resources.Culture = null;
            }
        }

        [Fact]
        public void FormatTranslationLeavesNullsAlone()
        {
            Assert.Null(LocalizationHandler.FormatTranslation(null, "x"));
            // With a null argument array the template comes back unchanged, placeholders included.
            Assert.Equal("%0 of %1", LocalizationHandler.FormatTranslation("%0 of %1", null));
        }

        [Fact]
        public void GetResourceInstanceHandsXamlItsBindingSource()
        {
            var source = new LocalizationHandler().GetResourceInstance();

            Assert.Equal("Save", source.GetType().GetProperty("Save").GetValue(source));
        }
    }
}
