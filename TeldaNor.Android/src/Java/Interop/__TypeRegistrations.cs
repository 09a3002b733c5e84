/*
 * Resolves Java class names in two packages to managed binding types. RegisterPackages hands
 * TypeManager the two package prefixes together with one lookup delegate per prefix. When a class
 * in one of those packages is asked for, its delegate builds that package's "javaName:managedName"
 * table on first use. It then passes the table to Lookup, which finds the matching entry and loads
 * the managed type by name.
 */
using System;
using System.Linq;
using Java.Interop;

namespace Java.Interop {
	class __TypeRegistrations {

		static string[] package_com_teldanor_dlplayer_mappings;
		static string[] package_com_ralvitix_teldanor_core_util_mappings;

		public static void RegisterPackages ()
		{
			// The two arrays are paired by position: the prefix at index 0 uses the first
			// converter and the prefix at index 1 uses the second, so reordering one array without
			// the other misroutes lookups.
			TypeManager.RegisterPackages (new []{ "com/teldanor/dlplayer", "com/ralvitix/teldanor/core/util" }, new Converter<string, System.Type>[]{ lookup_com_teldanor_dlplayer_package, lookup_com_ralvitix_teldanor_core_util_package });
		}

		[System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage ("Trimming", "IL2057")]
		static System.Type Lookup (string[] mappings, string javaType)
		{
			var typeMapping = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unlisted Java class returns null instead of attempting a type load.
			if (typeMapping == null)
				return null;
			// This returns null or throws, depending on GetType's defaults, if the mapped managed
			// name cannot be loaded.
			return System.Type.GetType (typeMapping);
		}

		static System.Type lookup_com_teldanor_dlplayer_package (string klass)
		{
			// The table is built once, on first lookup, and is reused on every later call.
			if (package_com_teldanor_dlplayer_mappings == null) {
				package_com_teldanor_dlplayer_mappings = new [] {
					"com/teldanor/dlplayer/Disposable$Companion:Com.Teldanor.Dlplayer.IDisposable/Companion",
					"com/teldanor/dlplayer/TeldaNorPlayerInterface$Companion:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface/Companion",
					"com/teldanor/dlplayer/FfiConverter$DefaultImpls:Com.Teldanor.Dlplayer.IFfiConverter/DefaultImpls",
					"com/teldanor/dlplayer/Observer$Companion:Com.Teldanor.Dlplayer.IObserver/Companion",
					"com/teldanor/dlplayer/StateMachineObserver$Companion:Com.Teldanor.Dlplayer.IStateMachineObserver/Companion",
					"com/teldanor/dlplayer/UniffiCleaner$Companion:Com.Teldanor.Dlplayer.IUniffiCleaner/Companion",
				};
			}
			return Lookup (package_com_teldanor_dlplayer_mappings, klass);
		}

		static System.Type lookup_com_ralvitix_teldanor_core_util_package (string klass)
		{
			if (package_com_ralvitix_teldanor_core_util_mappings == null) {
				package_com_ralvitix_teldanor_core_util_mappings = new [] {
					"com/ralvitix/teldanor/core/util/TeldaNorEventListener$DefaultImpls:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener/DefaultImpls",
					"com/ralvitix/teldanor/core/util/StateMachineEventListener$DefaultImpls:Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener/DefaultImpls",
				};
			}
			return Lookup (package_com_ralvitix_teldanor_core_util_mappings, klass);
		}
	}
}
