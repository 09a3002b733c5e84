#pragma warning disable 1591

        namespace Talvotor.Android {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "12.0.0.4")]
            public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant {
                
                public Resource() {
                }
            }
        }
#pragma warning restore 1591
