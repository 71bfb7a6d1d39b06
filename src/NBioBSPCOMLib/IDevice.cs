using System;
using System.Runtime.InteropServices;

namespace NBioBSPCOMLib
{
    /// <summary>
    /// The reader. This Guid and these DispId values were not read from the SDK's type library:
    /// check them against it before binding to the real COM object.
    /// </summary>
    [TypeIdentifier]
    [Guid("CB4B3248-C6C9-4960-BAC8-64B7562287D5")]
    [ComImport]
    public interface IDevice
    {
        /// <summary>
        /// The device ID of the enumerated reader at this index.
        /// </summary>
        int this[int nIndex]
        {
            [DispId(0)]
            get;
        }

        int EnumCount
        {
            [DispId(1)]
            get;
        }

        int ErrorCode
        {
            [DispId(2)]
            get;
        }

        string ErrorDescription
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Nonzero while a finger is on the sensor of the open reader.
        /// </summary>
        int CheckFinger
        {
            [DispId(4)]
            get;
        }

        [DispId(5)]
        int get_EnumDeviceNameID(int nIndex);

        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(6)]
        string get_EnumDeviceName(int nIndex);

        [DispId(7)]
        void Enumerate();

        [DispId(8)]
        void Open(int nDeviceID);

        [DispId(9)]
        void Close(int nDeviceID);
    }
}
