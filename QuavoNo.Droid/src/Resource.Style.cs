/*
 * Declares the nested Style resource class, which has ResourceIdManager update ID values once,
 * before the class is first used.
 */
#pragma warning disable 1591

namespace QuavoNo.Droid {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		
		public partial class Style {
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Being private, this constructor stops outside code from creating instances.
			/// </summary>
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
