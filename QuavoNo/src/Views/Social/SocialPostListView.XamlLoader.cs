using System.CodeDom.Compiler;
using QuavoNo.Controls;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Social
{
	public partial class SocialPostListView : ContentPage
	{
		[GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void __InitComponentRuntime()
		{
			this.LoadFromXaml(typeof(SocialPostListView));
			actionBar = this.FindByName<ActionBarControl>("actionBar");
			mainGrid = this.FindByName<PancakeView>("mainGrid");
			CollectionView = this.FindByName<Xamarin.Forms.CollectionView>("CollectionView");
			borderlessEntry = this.FindByName<BorderlessEditor>("borderlessEntry");
		}
	}
}
