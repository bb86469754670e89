/*
 * Wraps a native PDF interactive form dictionary object for .NET code. It forwards type queries
 * and creation to TD_PDFToolkit_GlobalsPINVOKE and turns a pending native error into a managed
 * exception after each call. The createObject overloads choose whether the returned wrapper or the
 * current memory transaction owns the native object. Dispose deletes the native object only when
 * this wrapper is the owner, and it then passes teardown on to the dictionary base.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit
{
    public class TD_PDF_PDFInteractiveFormDictionary : TD_PDF_PDFDictionary
    {
        private HandleRef swigCPtr;
        private object locker = new object();

        /// <summary>
        /// The dictionary base is given the native upcast of cPtr, while this class keeps cPtr
        /// itself in swigCPtr. The ownership flag goes to the base constructor.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public TD_PDF_PDFInteractiveFormDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteractiveFormDictionary_SWIGUpcast(cPtr), cMemoryOwn)
        {
            // The HandleRef keeps this wrapper alive while a native call is using the pointer.
            swigCPtr = new HandleRef(this, cPtr);
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static HandleRef getCPtr(TD_PDF_PDFInteractiveFormDictionary obj) {
            // A null argument yields a zero handle instead of a NullReferenceException.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        protected override void Dispose(bool disposing) {
            // Holding the instance lock keeps two Dispose calls from interleaving, and
            // base.Dispose runs under the same lock.
            lock(this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    // Deletion happens only when this wrapper owns the native object. The flag is
                    // reset first, so later checks in this object skip deletion.
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFInteractiveFormDictionary(swigCPtr);
                    }
                    // The handle is zeroed, so a second Dispose skips straight to base.Dispose.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }

        public override bool isKindOf(TD_PDF_PDFTypeId objType) {
            // The type id is passed as its int value, and the native object answers the check.
            bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteractiveFormDictionary_isKindOf(swigCPtr, (int)objType);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public override TD_PDF_PDFTypeId type() {
            int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteractiveFormDictionary_type(swigCPtr);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            // The returned int is cast to the enum unchecked, so values outside its named members
            // pass through as they are.
            return (TD_PDF_PDFTypeId)ret;
        }

        public static TD_PDF_PDFInteractiveFormDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
            // When a memory transaction is active, ownership of the new native dictionary goes to
            // the transaction.
            QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
            IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteractiveFormDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
            TD_PDF_PDFInteractiveFormDictionary ret = null;
            if (mtr != null) {
                // Two wrappers share one pointer: the owning wrapper is registered with the
                // transaction, and the non-owning one is returned. For example, if the caller
                // disposes the returned wrapper, the flag is false, so the native dictionary is
                // not deleted.
                mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteractiveFormDictionary>(typeof(TD_PDF_PDFInteractiveFormDictionary), cPtr, true));
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteractiveFormDictionary>(typeof(TD_PDF_PDFInteractiveFormDictionary), cPtr, false);
            }
            else {
                // Without a transaction, the returned wrapper owns the native dictionary, and its
                // Dispose deletes it.
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteractiveFormDictionary>(typeof(TD_PDF_PDFInteractiveFormDictionary), cPtr, true);
            }
            // The error check follows the wrapping, so a native failure surfaces only after the
            // wrappers are built.
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Uses the same ownership logic as the overload above, but calls the native entry point
        /// without isIndirect.
        /// </summary>
        public static TD_PDF_PDFInteractiveFormDictionary createObject(TD_PDF_PDFDocument pDoc) {
            QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
            IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteractiveFormDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
            TD_PDF_PDFInteractiveFormDictionary ret = null;
            if (mtr != null) {
                mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteractiveFormDictionary>(typeof(TD_PDF_PDFInteractiveFormDictionary), cPtr, true));
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteractiveFormDictionary>(typeof(TD_PDF_PDFInteractiveFormDictionary), cPtr, false);
            }
            else {
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteractiveFormDictionary>(typeof(TD_PDF_PDFInteractiveFormDictionary), cPtr, true);
            }
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Works from a raw pointer, not an instance, and returns the class name string reported by
        /// native code.
        /// </summary>
        protected static string getRealClassName(IntPtr ptr) {
            string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteractiveFormDictionary_getRealClassName(ptr);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

    }
}
