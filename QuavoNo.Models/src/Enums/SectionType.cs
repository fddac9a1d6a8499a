/*
 * How a section is shown: Page 0, PageFiltered 1, WebView 2; SectionTitle and Activity use it.
 */
namespace QuavoNo.Models.Enums
{
    public enum SectionType
    {
        Page = 0,
        PageFiltered = 1,
        WebView = 2
    }
}
