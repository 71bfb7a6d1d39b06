/*
 * Defines the data contracts the fingerprint service returns: an enrollment result holding a
 * fingerprint template as text and as bytes with a finger count and error flag, a general result
 * for verify and extract calls, and a device descriptor. Each class keeps private fields behind
 * read/write DataMember properties and offers an empty constructor plus one that sets the fields.
 * DataContractSerializer does not run constructors or field initializers when it deserializes, so
 * a received instance carries only the values that were sent.
 */
using System.Net.Security;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace NBioServicex32
{
    [DataContract]
    public class NBioEnrolledFP
    {
        private string m_TextEncodedFir = "";
        /// <summary>
        /// A new instance starts with an 8080-byte zero-filled buffer; the three-argument
        /// constructor replaces this reference with the caller's array instead of copying into it,
        /// so both share one array.
        /// </summary>
        private byte[] m_ByteFir = new byte[8080];
        private int m_FingerCount = 0;
        /// <summary>
        /// No constructor takes this flag, so callers set Error after construction, as EnrollFP in
        /// the service does with an object initializer.
        /// </summary>
        private bool mError = false;

        public NBioEnrolledFP()
        {

        }

        public NBioEnrolledFP(string iTextEncodedFir, byte[] iByteFir, int iFingerCount)
        {
            m_TextEncodedFir = iTextEncodedFir;
            m_ByteFir = iByteFir;
            m_FingerCount = iFingerCount;
        }

        [DataMember]
        public string TextEncodedFir
        {
            get { return m_TextEncodedFir; }
            set { m_TextEncodedFir = value; }
        }

        [DataMember]
        public byte[] ByteFir
        {
            get { return m_ByteFir; }
            set { m_ByteFir = value; }
        }

        [DataMember]
        public int FingerCount
        {
            get { return m_FingerCount; }
            set { m_FingerCount = value; }
        }

        [DataMember]
        public bool Error
        {
            get { return mError; }
            set { mError = value; }
        }
    }

    [DataContract]
    public class NBioReturnType
    {
        private bool m_Result = false;
        /// <summary>
        /// Holds the matched FirID after a verify call, but the whole text-encoded template after
        /// ExtractOnly.
        /// </summary>
        private string m_MatchKey = "";
        private bool m_Error = false;
        private int m_ErrorCode = 0;
        private string m_ErrorDesc = "";

        public NBioReturnType()
        {

        }

        public NBioReturnType(bool iResult, string iMatchKey, bool iError, int iErrorCode, string iErrorDesc)
        {
            m_Result = iResult;
            m_MatchKey = iMatchKey;
            m_Error = iError;
            m_ErrorCode = iErrorCode;
            m_ErrorDesc = iErrorDesc;
        }

        [DataMember]
        public bool Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }

        [DataMember]
        public string MatchKey
        {
            get { return m_MatchKey; }
            set { m_MatchKey = value; }
        }

        [DataMember]
        public bool Error
        {
            get { return m_Error; }
            set { m_Error = value; }
        }

        [DataMember]
        public int ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }

        [DataMember]
        public string ErrorDesc
        {
            get { return m_ErrorDesc; }
            set { m_ErrorDesc = value; }
        }

    }

    [DataContract]
    public class NBioDevice
    {
        /// <summary>
        /// These fields have no initializers, so the empty constructor leaves the id at zero, the
        /// flag false and the description null.
        /// </summary>
        private int m_devid;
        private bool m_allowautoon;
        private string m_devdesc;

        public NBioDevice()
        {

        }

        public NBioDevice(int iDevId, bool iDevAllowAutoOn, string iDevDesc)
        {
            m_devid = iDevId;
            m_allowautoon = iDevAllowAutoOn;
            m_devdesc = iDevDesc;
        }

        [DataMember]
        public int DeviceId
        {
            get { return m_devid; }
            set { m_devid = value; }
        }

        [DataMember]
        public bool AllowAutoOn
        {
            get { return m_allowautoon; }
            set { m_allowautoon = value; }
        }

        /// <summary>
        /// The serialized member name comes from this property name, so renaming it changes the
        /// contract that clients see.
        /// </summary>
        [DataMember]
        public string DeviceDescricption
        {
            get { return m_devdesc; }
            set { m_devdesc = value; }
        }
    }

}
