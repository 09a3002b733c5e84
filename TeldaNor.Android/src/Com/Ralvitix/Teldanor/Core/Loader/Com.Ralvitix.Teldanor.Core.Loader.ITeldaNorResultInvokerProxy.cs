using System;
using Android.Runtime;

namespace Com.Ralvitix.Teldanor.Core.Loader
{
	internal partial class ITeldaNorResultInvoker {

		/// <summary>
		/// What the debugger shows for an ITeldaNorResult invoker (see the DebuggerTypeProxy on the
		/// invoker class): the Java handle behind it.
		/// </summary>
		internal sealed class ITeldaNorResultInvokerProxy {
			readonly global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResult _instance;

			public ITeldaNorResultInvokerProxy (global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResult instance)
			{
				_instance = instance;
			}

			public IntPtr Handle {
				get { return _instance.Handle; }
			}
		}
	}
}
