/*
 * Wraps a native PDF integer object for .NET code. It creates integers through createObject
 * overloads, reads and writes the value with getInt32 and setInt32, and writes it to a stream with
 * Export. Every call goes through TD_PDFToolkit_GlobalsPINVOKE, and a pending native error is
 * rethrown right after the call. Ownership of each native object sits with either the returned
 * wrapper or the current memory transaction. Dispose deletes the native object only while the
 * wrapper still owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit
{
    public class TD_PDF_PDFInteger : TD_PDF_PDFObject
    {
        private HandleRef swigCPtr;
        private object locker = new object();

        /// <summary>
        /// The base constructor is given the pointer after the native upcast, while swigCPtr keeps
        /// the original pointer for this class's own calls. The ownership flag is passed to the
        /// base constructor.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public TD_PDF_PDFInteger(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_SWIGUpcast(cPtr), cMemoryOwn)
        {
            // The HandleRef ties this wrapper to the pointer, so the wrapper cannot be collected
            // while a native call is using the handle.
            swigCPtr = new HandleRef(this, cPtr);
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static HandleRef getCPtr(TD_PDF_PDFInteger obj) {
            // If obj is null, a zero handle is returned in place of swigCPtr, so callers get a
            // null native pointer rather than an exception.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        protected override void Dispose(bool disposing) {
            // The instance lock covers the whole teardown, including base.Dispose.
            lock(this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    // The ownership flag is cleared before delete_TD_PDF_PDFInteger runs, so later
                    // checks in this object treat the native integer as already released.
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFInteger(swigCPtr);
                    }
                    // Once the handle is zeroed, a repeat Dispose finds IntPtr.Zero and does
                    // nothing here.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }

        public override bool isKindOf(TD_PDF_PDFTypeId objType) {
            // objType is passed as a plain int, and the native object decides the result.
            bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_isKindOf(swigCPtr, (int)objType);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public override TD_PDF_PDFTypeId type() {
            int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_type(swigCPtr);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            // The int from native code is cast to TD_PDF_PDFTypeId without validation.
            return (TD_PDF_PDFTypeId)ret;
        }

        public static TD_PDF_PDFInteger createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
            // An active memory transaction, if there is one, becomes the owner of the new native
            // integer.
            QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
            IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
            TD_PDF_PDFInteger ret = null;
            if (mtr != null) {
                // The transaction gets an owning wrapper, while the caller gets a non-owning one
                // over the same pointer. For example, after createObject(doc, 5) inside a
                // transaction, disposing the returned wrapper leaves the native integer in place,
                // because that wrapper's flag is false.
                mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, true));
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, false);
            }
            else {
                // Outside a transaction, the caller's wrapper is the sole owner, so disposing it
                // deletes the native integer.
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, true);
            }
            // The native error check comes after the wrappers are built, so an error still throws
            // here, after that work is done.
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Same flow as the overload above, but it calls the native entry point that takes no
        /// isIndirect argument.
        /// </summary>
        public static TD_PDF_PDFInteger createObject(TD_PDF_PDFDocument pDoc) {
            QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
            IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
            TD_PDF_PDFInteger ret = null;
            if (mtr != null) {
                mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, true));
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, false);
            }
            else {
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, true);
            }
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Passes the initial value i through to native code along with isIndirect, and ownership
        /// is then handled the same way as in the overloads above.
        /// </summary>
        public static TD_PDF_PDFInteger createObject(TD_PDF_PDFDocument pDoc, int i, bool isIndirect) {
            QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
            IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_createObject__SWIG_2(TD_PDF_PDFDocument.getCPtr(pDoc), i, isIndirect);
            TD_PDF_PDFInteger ret = null;
            if (mtr != null) {
                mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, true));
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, false);
            }
            else {
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, true);
            }
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Takes an initial value but no isIndirect argument, and calls its own native entry point.
        /// </summary>
        public static TD_PDF_PDFInteger createObject(TD_PDF_PDFDocument pDoc, int i) {
            QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
            IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_createObject__SWIG_3(TD_PDF_PDFDocument.getCPtr(pDoc), i);
            TD_PDF_PDFInteger ret = null;
            if (mtr != null) {
                mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, true));
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, false);
            }
            else {
                ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFInteger>(typeof(TD_PDF_PDFInteger), cPtr, true);
            }
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
            // A null stream or version wrapper reaches native code as a null pointer, through
            // getCPtr. The bool result comes from native code unchanged.
            bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public void setInt32(int value) {
            // The value is stored in the native object, and nothing is cached on the managed side,
            // so the next getInt32 reads it back from native code.
            TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_setInt32(swigCPtr, value);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
        }

        public int getInt32() {
            // The value is read from the native object on each call.
            int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_getInt32(swigCPtr);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Static and pointer-based, so it needs no wrapper instance; the class name string is
        /// returned from native code.
        /// </summary>
        protected static string getRealClassName(IntPtr ptr) {
            string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFInteger_getRealClassName(ptr);
            if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

    }
}
