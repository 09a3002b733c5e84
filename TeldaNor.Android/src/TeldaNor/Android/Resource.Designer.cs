#pragma warning disable 1591

namespace TeldaNor.Android {
	
	
	/// <summary>
	///  <summary>
	///  A specialized Resource class containing all the resources that are required at library load time.'
    ///           This includes things like string resources that are required to link managed results, etc.
	///           As such, it does not include things like layout and icon resources.
	///  </summary>
	///  </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MonoDroid.Tools.ResourceDesignerGenerator", "4.0.0.0")]
	[global::System.Runtime.CompilerServices.CompilerGenerated()]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	public class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
		
		public Resource() {
		}
	}
}
#pragma warning restore 1591
