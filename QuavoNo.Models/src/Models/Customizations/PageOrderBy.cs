/*
 * How a section orders its pages: Alphabetical is 0 and OrderIndex is 1.
 */
namespace QuavoNo.Models.Models.Customizations
{
    public enum PageOrderBy
    {
        Alphabetical = 0,
        OrderIndex
    }
}
