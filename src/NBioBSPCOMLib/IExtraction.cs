/*
 * Declares a COM interface, matched by GUID and dispatch IDs, for starting a capture and reading
 * its text-encoded result as a BSTR string.
 */
using System;
using System.Runtime.InteropServices;

namespace NBioBSPCOMLib
{
    [TypeIdentifier]
    [Guid("FB907640-E03F-4B58-AA0C-2699F3F64445")]
    [ComImport]
    public interface IExtraction
    {
        string TextEncodeFIR
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get;
        }

        int WindowStyle
        {
            [DispId(13)]
            get;
            [param: In]
            [DispId(13)]
            set;
        }

        /// <summary>
        /// Callers may omit the purpose argument.
        /// </summary>
        [DispId(22)]
        void Capture([In][Optional] int nPurpose);
    }
}
