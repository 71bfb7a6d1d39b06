/*
 * Exposes fingerprint device enumeration, capture and matching as a single-instance WCF service on
 * top of the NBioBSP COM objects, and forwards enrollment to a separate local service over a named
 * pipe. Templates to verify against are kept in memory. Callers register them per client with
 * AppendFPForVerify and prune them with ClearFPForVerify or RemoveFPByID, and the two verify
 * methods compare one captured or supplied template against that client's entries. Because one
 * service instance serves every call, the match list and the COM objects are shared by all
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.ServiceModel;
using System.Text;
using NBioBSPCOMLib;
using System.ServiceModel.Description;

namespace NBioServicex32
{
    /// <summary>
    /// One stored template for verification, identified by the pair of client id and FIR id;
    /// AppendFPForVerify keeps that pair unique within the list by overwriting Fir on a repeat.
    /// </summary>
    internal class Match
    {
        private string m_ClientId = "";
        private string m_FirID = "";
        private string m_Fir = "";

        public Match(string iClientId, string iFirId, string iFir)
        {
            m_ClientId = iClientId;
            m_FirID = iFirId;
            m_Fir = iFir;
        }

        public string ClientId
        {
            get { return m_ClientId; }
            set { m_ClientId = value; }
        }

        public string FirID
        {
            get { return m_FirID; }
            set { m_FirID = value; }
        }

        public string Fir
        {
            get { return m_Fir; }
            set { m_Fir = value; }
        }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class NBioSrvx32 : INBioSrvx32
    {
        #region "Variaveis Locais"
        private NBioBSP objNBioBSP;
        private IDevice objDevice;
        private IExtraction objExtraction;
        private IMatching objMatching;
        private IFPData objFPData;

        /// <summary>
        /// Created on the first CheckDevice call and rebuilt from scratch by each one; the
        /// dictionary is keyed by DeviceId, so two enumerated devices with the same id make Add
        /// throw.
        /// </summary>
        private Dictionary<int, NBioDevice> m_devices;
        private List<NBioDevice> m_devlist;
        /// <summary>
        /// Insertion order matters, because the verify methods scan this list from both ends to
        /// detect more than one matching template.
        /// </summary>
        private List<Match> m_MatchList;

        private int m_securitylevel = 5;
        private bool enrollret = false;
        #endregion


        /// <summary>
        /// Creates the COM root object once and caches its device, extraction, matching and FP-data
        /// interfaces; the other methods work through these shared references.
        /// </summary>
        public NBioSrvx32()
        {
            objNBioBSP = new NBioBSP();
            objDevice = (IDevice)objNBioBSP.Device;
            objExtraction = (IExtraction)objNBioBSP.Extraction;
            objMatching = (IMatching)objNBioBSP.Matching;
            objFPData = (IFPData)objNBioBSP.FPData;
            m_MatchList = new List<Match>();
        }

        /// <summary>
        /// Reports the attached devices after a fresh enumeration, setting AllowAutoOn on each
        /// entry whose indexed enumeration value equals DeviceID. For example, with two devices
        /// where only objDevice[1] equals DeviceID, the second entry gets true and the first false.
        /// The same m_devlist instance is returned on every call, so its contents change on the
        /// next call.
        /// </summary>
        public List<NBioDevice> CheckDevice(int DeviceID)
        {
            if (m_devices == null)
            {
                m_devices = new Dictionary<int, NBioDevice>();
            }

            if (m_devlist == null)
            {
                m_devlist = new List<NBioDevice>();
            }

            m_devices.Clear();
            m_devlist.Clear();

            // Enumerate must run first, since EnumCount and the per-index name and id getters read
            // its result.
            objDevice.Enumerate();
            for (int i = 0; i < objDevice.EnumCount; i++)
            {
                bool autoallow = false;
                if (objDevice[i] == DeviceID)
                {
                    autoallow = true;
                }
                NBioDevice nBioDevice = new NBioDevice(objDevice.get_EnumDeviceNameID(i), autoallow, objDevice.get_EnumDeviceName(i));
                m_devices.Add(nBioDevice.DeviceId, nBioDevice);
                m_devlist.Add(nBioDevice);
            }

            return m_devlist;
        }

        /// <summary>
        /// Builds a new unsecured named-pipe client per call and relays the request to the
        /// enrollment service. The reply is then copied into this service's own NBioEnrolledFP,
        /// because the generated proxy type is a separate class with the same members.
        /// </summary>
        public NBioEnrolledFP EnrollFP(int DeviceID, string StoredTextFIR, int MaxFingerCount, int SecurityLevel, int ParentWindowHandle)
        {
            
            NetNamedPipeBinding namedPipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            namedPipeBinding.Name = "NBioEnroll_NP";

            Uri serviceAddress = new Uri("net.pipe://localhost/NBioEnrollService");
            EndpointAddress endpoint = new EndpointAddress(serviceAddress);

            NBioServicex32.NBio32Enroll.NBio32EnrollClient nbioenroll = new NBio32Enroll.NBio32EnrollClient(namedPipeBinding, endpoint);

            try
            {
                NBio32Enroll.NBioEnrolledFP nbioenrconverted = nbioenroll.EnrollFP(DeviceID, StoredTextFIR, MaxFingerCount, SecurityLevel, ParentWindowHandle);
                return new NBioEnrolledFP(nbioenrconverted.TextEncodedFir, nbioenrconverted.ByteFir, nbioenrconverted.FingerCount) { Error = nbioenrconverted.Error };
            }
            catch (Exception)
            {
                // Any exception, including a pipe nobody is listening on, yields an instance with
                // Error true, an empty text template, a zero finger count and the default
                // 8080-byte zero buffer.
                NBioEnrolledFP empt = new NBioEnrolledFP();
                empt.Error = true;
                return empt;
            }
            finally
            {
                // Abort runs on success and failure alike and tears the client's channel factory
                // down without a graceful close; the reply has already been copied by this point.
                nbioenroll.ChannelFactory.Abort();
            }
        }

        /// <summary>
        /// Updates the stored template in place when the client already has this FirID, and
        /// otherwise appends a new entry at the end.
        /// </summary>
        public void AppendFPForVerify(string ClientID, string FirID, string StoredFIR)
        {
            for (int i = 0; i < m_MatchList.Count; i++)
            {
                if (m_MatchList[i].ClientId == ClientID)
                {
                    if (m_MatchList[i].FirID == FirID)
                    {
                        m_MatchList[i].Fir = StoredFIR;
                        return;
                    }
                }
            }

            m_MatchList.Add(new Match(ClientID, FirID, StoredFIR));
        }

        public void ClearFPForVerify(string ClientID)
        {
            // Walking from the end keeps the indexes not yet visited valid after each removal, so
            // every entry for the client is dropped.
            for (int i = m_MatchList.Count - 1; i > -1; i--)
            {
                if (m_MatchList[i].ClientId == ClientID)
                {
                    m_MatchList.Remove(m_MatchList[i]);
                }
            }
        }

        /// <summary>
        /// Removes at most one entry, which is enough because AppendFPForVerify never stores the
        /// same client and FirID twice.
        /// </summary>
        public void RemoveFPByID(string ClientID, string FirId)
        {
            for (int i= m_MatchList.Count - 1; i > -1; i--)
            {
                if (m_MatchList[i].ClientId == ClientID)
                {
                    if (m_MatchList[i].FirID == FirId)
                    {
                        m_MatchList.Remove(m_MatchList[i]);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the device, captures one template, closes the device, then compares the capture
        /// with each stored template of ClientID. If the device fails to open, its code and
        /// description are returned at once. A DeviceId of 0 is opened as 255, as in CheckFinger
        /// and ExtractOnly.
        /// </summary>
        public NBioReturnType VerifyMatchUsingHamster(string ClientID, int DeviceId, int SecurityLevel)
        {
            NBioReturnType retobj = new NBioReturnType();
            string capfir;
            int numret = 0;
            StringBuilder mstr = new StringBuilder();

            if (DeviceId == 0)
            {
                DeviceId = 255;
            }

            objDevice.Open(DeviceId);

            if (objDevice.ErrorCode != 0)
            {
                retobj.Result = false;
                retobj.Error = true;
                retobj.ErrorCode = objDevice.ErrorCode;
                retobj.ErrorDesc = objDevice.ErrorDescription;
                return retobj;
            }

            objExtraction.WindowStyle = 1;

            objExtraction.Capture(1);
            objDevice.Close(DeviceId);

            // The template is read after the device is closed, from the extraction object that
            // performed the capture.
            capfir = objExtraction.TextEncodeFIR;

            objMatching.SecurityLevel = SecurityLevel;

            // The forward pass stops at the first match and records its FirID. The backward pass
            // stops at the last match only if that FirID differs, so numret ends as 0, 1 or 2. For
            // entries A, B, C where A and C match, the passes find A and C, numret is 2 and
            // ErrorDesc lists both ids. If only B matches, both passes hit B and numret stays 1.
            for (int i = 0; i < m_MatchList.Count; i++)
            {
                if (m_MatchList[i].ClientId == ClientID)
                {
                    objMatching.VerifyMatch(capfir, m_MatchList[i].Fir);
                    if (objMatching.MatchingResult == 1)
                    {
                        retobj.MatchKey = m_MatchList[i].FirID;
                        numret++;

                        mstr.AppendFormat("Id: {0} \r\n", m_MatchList[i].FirID);

                        break;
                    }
                }

            }

            for (int i = m_MatchList.Count - 1; i > -1; i--)
            {
                if (m_MatchList[i].ClientId == ClientID)
                {
                    objMatching.VerifyMatch(capfir, m_MatchList[i].Fir);
                    if (objMatching.MatchingResult == 1)
                    {
                        if (retobj.MatchKey != m_MatchList[i].FirID)
                        {
                            mstr.AppendFormat("Id: {0} \r\n", m_MatchList[i].FirID);
                            numret++;
                            break;
                        }
                    }
                }

            }

            if (numret == 0)
            {
                retobj.Result = false;
                retobj.Error = false;
            }
            else if (numret == 1)
            {
                retobj.Result = true;
            }
            else if (numret > 1)
            {
                // With two hits Result and Error both stay false, MatchKey keeps the first hit's
                // FirID, and ErrorCode -100 marks the result as ambiguous.
                retobj.ErrorCode = -100;
                retobj.ErrorDesc = string.Format("Detectadas vários resultados possíveis \r\n{0}!", mstr.ToString());
            }


            return retobj;
        }

        /// <summary>
        /// Applies the same two-pass comparison and result rules as VerifyMatchUsingHamster to a
        /// template the caller already extracted, so no device is opened.
        /// </summary>
        public NBioReturnType VerifyMatchUsingFir(string ClientID, string ExtractedFir, int SecurityLevel)
        {
            NBioReturnType retobj = new NBioReturnType();
            objMatching.SecurityLevel = SecurityLevel;
            int numret = 0;
            StringBuilder mstr = new StringBuilder();

            for (int i = 0; i < m_MatchList.Count; i++)
            {
                if (m_MatchList[i].ClientId == ClientID)
                {
                    objMatching.VerifyMatch(ExtractedFir, m_MatchList[i].Fir);
                    if (objMatching.MatchingResult == 1)
                    {
                        retobj.MatchKey = m_MatchList[i].FirID;
                        numret++;

                        mstr.AppendFormat("Id: {0} \r\n", m_MatchList[i].FirID);
                        break;
                    }
                }

            }

            for (int i = m_MatchList.Count - 1; i > -1; i--)
            {
                if (m_MatchList[i].ClientId == ClientID)
                {
                    objMatching.VerifyMatch(ExtractedFir, m_MatchList[i].Fir);
                    if (objMatching.MatchingResult == 1)
                    {
                        if (retobj.MatchKey != m_MatchList[i].FirID)
                        {
                            mstr.AppendFormat("Id: {0} \r\n", m_MatchList[i].FirID);
                            numret++;
                            break;
                        }
                    }
                }

            }

            if (numret == 0)
            {
                retobj.Result = false;
                retobj.Error = false;
            }
            else if (numret == 1)
            {
                retobj.Result = true;
            }
            else if (numret > 1)
            {
                retobj.ErrorCode = -100;
                retobj.ErrorDesc = string.Format("Detectadas vários resultados possíveis \r\n{0}!", mstr.ToString());
            }

            return retobj;
        }

        /// <summary>
        /// Opens the device only long enough to read its CheckFinger value; any nonzero value
        /// counts as a finger being present.
        /// </summary>
        public bool CheckFinger(int DeviceId)
        {
            bool ret = false;
            int buff;

            if (DeviceId == 0)
            {
                DeviceId = 255;
            }

            objDevice.Open(DeviceId);
            buff = objDevice.CheckFinger;
            objDevice.Close(DeviceId);
            if (buff != 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Captures one template and returns it as text in MatchKey with Result true; a failed
        /// device open is reported the same way as in VerifyMatchUsingHamster.
        /// </summary>
        public NBioReturnType ExtractOnly(int DeviceId)
        {
            NBioReturnType retobj = new NBioReturnType();
            if (DeviceId == 0)
            {
                DeviceId = 255;
            }

            objDevice.Open(DeviceId);

            if (objDevice.ErrorCode != 0)
            {
                retobj.Result = false;
                retobj.Error = true;
                retobj.ErrorCode = objDevice.ErrorCode;
                retobj.ErrorDesc = objDevice.ErrorDescription;
                return retobj;
            }

            objExtraction.WindowStyle = 1;

            objExtraction.Capture(1);
            objDevice.Close(DeviceId);

            retobj.MatchKey = objExtraction.TextEncodeFIR;
            retobj.Result = true;

            return retobj;
        }

        /// <summary>
        /// Returns true without touching any device, so a successful call shows only that the
        /// service answered.
        /// </summary>
        public bool CheckService()
        {
            return true;
        }

    }
}
