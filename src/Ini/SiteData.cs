/*
 * Holds the download site's base address, which starts at DMData's default value.
 */
namespace GalsaTra.Ini
{
    public class SiteData
    {
        public string baseURL = DMData._DEFAULT_SITE_BASE_URL_;
    }
}
