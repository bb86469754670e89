/*
 * Exposes static wrappers over native entry points: throw helpers that hand a message or an error
 * object's native pointer to native code, a factory for the DWF importer, and read-only values
 * fetched from native getters. After each native call, the wrappers check SWIGPendingException and
 * rethrow any exception recorded during that call, so a native failure surfaces as a managed
 * exception at the caller.
 */
namespace QUALENIX.Drawings.TD_Dwf7Import {
    public class TD_Dwf7Import_Globals {
        /// <summary>
        /// The string goes straight to native code; control returns here only if nothing escapes
        /// natively, and a recorded pending exception is then rethrown.
        /// </summary>
        public static void throw_native_exception_string(string msg) {
            TD_Dwf7Import_GlobalsPINVOKE.throw_native_exception_string(msg);
            if (TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// The overloads differ only in the native entry they call; C# overload resolution picks
        /// one by the argument's static type, and getCPtr passes the wrapped native pointer.
        /// </summary>
        public static void throw_native_OdError(QUALENIX.Kernel.TD_RootIntegrated.OdEdEmptyInput err) {
            TD_Dwf7Import_GlobalsPINVOKE.throw_native_OdError__SWIG_0(QUALENIX.Kernel.TD_RootIntegrated.OdEdEmptyInput.getCPtr(err));
            if (TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Retrieve();
        }

        public static void throw_native_OdError(QUALENIX.Kernel.TD_RootIntegrated.OdEdOtherInput err) {
            TD_Dwf7Import_GlobalsPINVOKE.throw_native_OdError__SWIG_1(QUALENIX.Kernel.TD_RootIntegrated.OdEdOtherInput.getCPtr(err));
            if (TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Retrieve();
        }

        public static void throw_native_OdError(QUALENIX.Kernel.TD_RootIntegrated.OdError err) {
            TD_Dwf7Import_GlobalsPINVOKE.throw_native_OdError__SWIG_2(QUALENIX.Kernel.TD_RootIntegrated.OdError.getCPtr(err));
            if (TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Retrieve();
        }

        public static TD_DWF_IMPORT_OdDwfImport createDwfImporter() {
			// The transaction is read before the native call. With a transaction, the wrapper
			// built with true is handed to the transaction and the caller gets a second wrapper
			// over the same pointer built with false. Without one, the caller gets the true
			// wrapper.
			QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
			System.IntPtr ret = TD_Dwf7Import_GlobalsPINVOKE.createDwfImporter();
			TD_DWF_IMPORT_OdDwfImport res = null;
			if (mtr != null) {
				mtr.AddObject(((TD_DWF_IMPORT_OdDwfImport)QUALENIX.Kernel.TD_RootIntegrated.Helpers.odrxCreateObjectInternalUniversal(typeof(TD_DWF_IMPORT_OdDwfImport), ret, true)));
				res = (TD_DWF_IMPORT_OdDwfImport)QUALENIX.Kernel.TD_RootIntegrated.Helpers.odrxCreateObjectInternalUniversal(typeof(TD_DWF_IMPORT_OdDwfImport), ret, false);
			} else {
				res = (TD_DWF_IMPORT_OdDwfImport)QUALENIX.Kernel.TD_RootIntegrated.Helpers.odrxCreateObjectInternalUniversal(typeof(TD_DWF_IMPORT_OdDwfImport), ret, true);
			}
			// The check runs after wrapping, so any wrappers are already built and registered when
			// a pending exception is rethrown.
			if (TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Retrieve();
			return res;
        }

        /// <summary>
        /// These fields are read from native getters once, during type initialization, in
        /// declaration order. The PRI and HANDLEFORMAT strings are used exactly as returned.
        /// </summary>
        public readonly static uint UINT_MAX = TD_Dwf7Import_GlobalsPINVOKE.UINT_MAX_get();
        public readonly static uint ULONG_MAX = TD_Dwf7Import_GlobalsPINVOKE.ULONG_MAX_get();
        public readonly static int _MSC_VER = TD_Dwf7Import_GlobalsPINVOKE._MSC_VER_get();
        public readonly static int ODCHAR_IS_INT16LE = TD_Dwf7Import_GlobalsPINVOKE.ODCHAR_IS_INT16LE_get();
        public readonly static int OD_SIZEOF_INT = TD_Dwf7Import_GlobalsPINVOKE.OD_SIZEOF_INT_get();
        public readonly static int OD_SIZEOF_LONG = TD_Dwf7Import_GlobalsPINVOKE.OD_SIZEOF_LONG_get();
        public readonly static string PERCENT18LONG = TD_Dwf7Import_GlobalsPINVOKE.PERCENT18LONG_get();
        public readonly static string HANDLEFORMAT = TD_Dwf7Import_GlobalsPINVOKE.HANDLEFORMAT_get();
        public readonly static string PRId64 = TD_Dwf7Import_GlobalsPINVOKE.PRId64_get();
        public readonly static string PRIu64 = TD_Dwf7Import_GlobalsPINVOKE.PRIu64_get();
        public readonly static string PRIx64 = TD_Dwf7Import_GlobalsPINVOKE.PRIx64_get();
        public readonly static string PRIX64 = TD_Dwf7Import_GlobalsPINVOKE.PRIX64_get();
        public readonly static int OD_SIZEOF_PTR = TD_Dwf7Import_GlobalsPINVOKE.OD_SIZEOF_PTR_get();
    }

}
