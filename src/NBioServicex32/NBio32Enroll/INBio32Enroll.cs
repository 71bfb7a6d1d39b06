using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace NBioServicex32.NBio32Enroll
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "NBio32Enroll.INBio32Enroll")]
    public interface INBio32Enroll
    {
        [OperationContract(Action = "http://tempuri.org/INBio32Enroll/EnrollFP", ReplyAction = "http://tempuri.org/INBio32Enroll/EnrollFPResponse")]
        NBioEnrolledFP EnrollFP(int DeviceID, string StoredTextFIR, int MaxFingerCount, int SecurityLevel, int ParentWindowHandle);
    }
}
