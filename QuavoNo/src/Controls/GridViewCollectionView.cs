using Xamarin.Forms;

namespace QuavoNo.Controls
{
    /// <summary>
    /// CollectionView laid out as a grid by its ItemsLayout; the platform renderers tune its
    /// scrolling.
    /// </summary>
    public class GridViewCollectionView : CollectionView { }
}
