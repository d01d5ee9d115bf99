using Localization.Cultures;

namespace Localization
{
    // just because Resources needs to be within another CS file than the LocalizationHandler
    public class ResourcesWrapper : Resources
    {
    }
}
