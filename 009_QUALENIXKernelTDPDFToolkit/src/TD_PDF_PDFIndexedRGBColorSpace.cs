/*
 * Wraps a native PDF indexed RGB color space object for .NET code. Each method forwards to
 * TD_PDFToolkit_GlobalsPINVOKE and, right after the native call, rethrows any error the native
 * side left pending. Wrappers are built from a raw pointer plus an ownership flag. The
 * createObject factories set that flag from the current memory transaction, and Dispose deletes
 * the native object only when this wrapper holds ownership.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit
{
    public class TD_PDF_PDFIndexedRGBColorSpace : TD_PDF_PDFIndexedColorSpace
    {
        private HandleRef swigCPtr;
        private object locker = new object();

        /// <summary>
        /// The base constructor gets the pointer after the native upcast, while this class keeps
        /// the original pointer for its own native calls. The ownership flag goes to the base
        /// constructor.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public TD_PDF_PDFIndexedRGBColorSpace(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFIndexedRGBColorSpace_SWIGUpcast(cPtr), cMemoryOwn)
        {
            // HandleRef keeps this wrapper reachable until a native call that receives the handle
            // returns.
            swigCPtr = new HandleRef(this, cPtr);
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static HandleRef getCPtr(TD_PDF_PDFIndexedRGBColorSpace obj) {
            // A null wrapper becomes a zero handle, so native code receives a null pointer instead
            // of this method throwing.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        protected override void Dispose(bool disposing) {
            // Locking the instance makes concurrent Dispose calls run one at a time, and
            // base.Dispose also runs while the lock is held.
            lock(this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    // Only an owning wrapper deletes the native object. The flag is cleared before
                    // the delete, so later checks in this object see it as already released.
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFIndexedRGBColorSpace(swigCPtr);
                    }
                    // With the handle zeroed, any repeat Dispose skips this block.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }

        public override bool isKindOf(TD_PDF_PDFTypeId objType) {
            // The enum crosses to native code as its int value, and the native side gives the
            // answer.
            bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFIndexedRGBColorSpace_isKindOf(swigCPtr, (int)objType);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public override TD_PDF_PDFTypeId type() {
            int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFIndexedRGBColorSpace_type(swigCPtr);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            // The cast back to the enum has no range check, so an int with no named member comes
            // back as an unnamed enum value.
            return (TD_PDF_PDFTypeId)ret;
        }

        public static TD_PDF_PDFIndexedRGBColorSpace createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
            // If a memory transaction is active, the transaction takes ownership of the new native
            // object.
            QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
            IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFIndexedRGBColorSpace_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
            TD_PDF_PDFIndexedRGBColorSpace ret = null;
            if (mtr != null) {
                // The transaction receives an owning wrapper, and the caller gets a second,
                // non-owning wrapper over the same pointer. For example, if the caller disposes
                // the returned wrapper, its flag is false, so it only zeroes its handle and the
                // native object is left in place.
                mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFIndexedRGBColorSpace>(typeof(TD_PDF_PDFIndexedRGBColorSpace), cPtr, true));
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFIndexedRGBColorSpace>(typeof(TD_PDF_PDFIndexedRGBColorSpace), cPtr, false);
            }
            else {
                // With no transaction, the returned wrapper owns the native object, and its
                // Dispose deletes it.
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFIndexedRGBColorSpace>(typeof(TD_PDF_PDFIndexedRGBColorSpace), cPtr, true);
            }
            // The pending check runs after wrapping, so a native error throws only once the
            // wrappers exist and, when there is a transaction, are registered.
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Follows the same ownership flow as the overload above, but calls the native entry point
        /// that takes no isIndirect argument.
        /// </summary>
        public static TD_PDF_PDFIndexedRGBColorSpace createObject(TD_PDF_PDFDocument pDoc) {
            QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
            IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFIndexedRGBColorSpace_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
            TD_PDF_PDFIndexedRGBColorSpace ret = null;
            if (mtr != null) {
                mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFIndexedRGBColorSpace>(typeof(TD_PDF_PDFIndexedRGBColorSpace), cPtr, true));
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFIndexedRGBColorSpace>(typeof(TD_PDF_PDFIndexedRGBColorSpace), cPtr, false);
            }
            else {
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFIndexedRGBColorSpace>(typeof(TD_PDF_PDFIndexedRGBColorSpace), cPtr, true);
            }
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Takes a raw pointer rather than an instance, so no wrapper is needed; the class name
        /// string comes from native code.
        /// </summary>
        protected static string getRealClassName(IntPtr ptr) {
            string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFIndexedRGBColorSpace_getRealClassName(ptr);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

    }
}
