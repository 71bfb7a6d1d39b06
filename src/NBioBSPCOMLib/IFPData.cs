using System;
using System.Runtime.InteropServices;

namespace NBioBSPCOMLib
{
    /// <summary>
    /// The service only casts the SDK's FPData object to this type and calls none of its members.
    /// </summary>
    [TypeIdentifier]
    [Guid("93D5E128-6A9C-449B-ADB6-14C4990310CE")]
    [ComImport]
    public interface IFPData
    {
    }
}
