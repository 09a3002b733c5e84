using Android.Runtime;
using Com.Teldanor.Dlplayer;

namespace Com.Ralvitix.Teldanor.Core.Loader {
	/// <summary>
	/// Java callback for a load attempt, reached through ITeldaNorResultInvoker; one of OnError or
	/// OnSuccess reports the outcome.
	/// </summary>
	public partial interface ITeldaNorResult : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The JNI signature must match the Java method exactly, or the binding cannot find the
		/// method and the callback is never routed.
		/// </summary>
		[global::Android.Runtime.Register ("onSuccess", "(Lcom/ralvitix/teldanor/core/util/TeldaNorContent;)V", "GetOnSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_Handler:Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResultInvoker, TeldaNor.Android")]
		void OnSuccess (global::Com.Ralvitix.Teldanor.Core.Util.TeldaNorContent result);

	}
}
