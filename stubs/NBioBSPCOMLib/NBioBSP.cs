// Stand-in for the fingerprint SDK's COM object and its reader: there is no COM and no reader on
// this machine. The readers are the list below. The finger on the sensor is the text file named
// by the environment variable NBIOBSP_SENSOR: its trimmed text is the finger's text-encoded FIR,
// and a missing or empty file means no finger. Two FIRs match when they are the same text.
using System;
using System.IO;

namespace NBioBSPCOMLib
{
    public class NBioBSP : IDevice, IExtraction, IMatching, IFPData
    {
        /// <summary>
        /// Device ID, name ID and name of each reader.
        /// </summary>
        private static readonly object[][] m_readers =
        {
            new object[] { 1, 1, "Stand-in reader 1" },
            new object[] { 2, 2, "Stand-in reader 2" },
        };

        /// <summary>
        /// Passed to Open for whichever reader is there.
        /// </summary>
        private const int AnyDevice = 255;

        private int m_enumcount;
        private bool m_open;
        private int m_errorcode;
        private string m_errordesc = "";
        private string m_fir = "";
        private int m_matchingresult;

        public object Device { get { return this; } }
        public object Extraction { get { return this; } }
        public object Matching { get { return this; } }
        public object FPData { get { return this; } }

        public int this[int nIndex] { get { return (int)m_readers[nIndex][0]; } }
        public int EnumCount { get { return m_enumcount; } }
        public int ErrorCode { get { return m_errorcode; } }
        public string ErrorDescription { get { return m_errordesc; } }
        public int CheckFinger { get { return Sensor() == "" ? 0 : 1; } }
        public string TextEncodeFIR { get { return m_fir; } }
        public int WindowStyle { get; set; }
        public int MatchingResult { get { return m_matchingresult; } }
        public int SecurityLevel { get; set; }

        public int get_EnumDeviceNameID(int nIndex)
        {
            return (int)m_readers[nIndex][1];
        }

        public string get_EnumDeviceName(int nIndex)
        {
            return (string)m_readers[nIndex][2];
        }

        public void Enumerate()
        {
            m_enumcount = m_readers.Length;
        }

        public void Open(int nDeviceID)
        {
            m_open = nDeviceID == AnyDevice || Array.Exists(m_readers, r => (int)r[0] == nDeviceID);
            m_errorcode = m_open ? 0 : 1;
            m_errordesc = m_open ? "" : string.Format("No reader with device ID {0}", nDeviceID);
        }

        public void Close(int nDeviceID)
        {
            m_open = false;
        }

        public void Capture(int nPurpose)
        {
            m_fir = Sensor();
        }

        public void VerifyMatch(object processedFIR, object storedFIR)
        {
            m_matchingresult = Equals(processedFIR, storedFIR) ? 1 : 0;
        }

        /// <summary>
        /// The FIR of the finger on the open reader's sensor, or "" when there is none.
        /// </summary>
        private string Sensor()
        {
            string path = Environment.GetEnvironmentVariable("NBIOBSP_SENSOR");
            return m_open && File.Exists(path) ? File.ReadAllText(path).Trim() : "";
        }
    }
}
