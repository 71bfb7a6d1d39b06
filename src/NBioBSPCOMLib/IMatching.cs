/*
 * Declares a COM interface that compares a processed FIR with a stored one at a settable security
 * level and exposes an integer matching result.
 */
using System;
using System.Runtime.InteropServices;

namespace NBioBSPCOMLib
{
    [Guid("51C9F6C0-FE11-42E2-B0FD-32287D33FDAC")]
    [TypeIdentifier]
    [ComImport]
    public interface IMatching
    {
        int MatchingResult
        {
            [DispId(3)]
            get;
        }

        int SecurityLevel
        {
            [DispId(14)]
            get;
            [param: In]
            [DispId(14)]
            set;
        }

        /// <summary>
        /// Both FIR arguments are marshalled as VARIANTs.
        /// </summary>
        [DispId(25)]
        void VerifyMatch([MarshalAs(UnmanagedType.Struct)] object processedFIR, [MarshalAs(UnmanagedType.Struct)] object storedFIR);
    }
}
