/*
 * Defines the WCF service contract for device checks, enrollment, extraction and verification,
 * each exposed to clients through OperationContract. Per-client operations take a client ID
 * string, while device operations take an integer device ID.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace NBioServicex32
{
    [ServiceContract]
    public interface INBioSrvx32
    {
        [OperationContract]
        List<NBioDevice> CheckDevice(int DeviceID);

        [OperationContract]
        NBioEnrolledFP EnrollFP(int DeviceID, string StoredTextFIR, int MaxFingerCount, int SecurityLevel, int ParentWindowHandle);

        [OperationContract]
        void AppendFPForVerify(string ClientID, string FirID, string StoredFIR);

        [OperationContract]
        void ClearFPForVerify(string ClientID);

        [OperationContract]
        void RemoveFPByID(string ClientID, string FirId);

        /// <summary>
        /// Two verification variants share the NBioReturnType result: this one takes a device ID,
        /// the next an already extracted FIR string.
        /// </summary>
        [OperationContract]
        NBioReturnType VerifyMatchUsingHamster(string ClientID, int DeviceId, int SecurityLevel);

        [OperationContract]
        NBioReturnType VerifyMatchUsingFir(string ClientId, string ExtractedFir, int SecurityLevel);

        [OperationContract]
        bool CheckFinger(int DeviceId);

        [OperationContract]
        NBioReturnType ExtractOnly(int DeviceId);

        [OperationContract]
        bool CheckService();
    }
}
