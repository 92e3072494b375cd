using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using onlyconnect;

namespace MibeNo.UI {
    /// <summary>
    /// Limited version of the unmanaged IOleCommandTarget (from MSHTML libame)
    /// </summary>
    [ComVisible(true), ComImport]
    [Guid("b722bccb-4e68-101b-a2bc-00aa00404770")]  // n.b. this is IID_IOLECommandTarget, but we declare it just as an IUnknown since the interface is incomplete
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleCommandTargetSimple {
        /// <summary>
        /// Methods are declared in the vtable order of the native interface. Reordering them would
        /// call the wrong slot.
        /// </summary>
        void QueryStatus(ref Guid pguidCmdGroup, int cCmds,[In(), Out()] onlyconnect.OLECMD prgCmds, [In(), Out()]int pCmdText);
        /// <summary>
        /// pvaOut is marked In/Out so the result written by the native side is marshalled back into
        /// the caller's variant.
        /// </summary>
        void Exec(ref Guid pguidCmdGroup, int nCmdId, int nCmdExecOpt, OLEVARIANT pvaIn, [In(), Out()] OLEVARIANT pvaOut);
    }
}
