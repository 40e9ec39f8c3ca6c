/*
 * Declares the two types the IPSync service exchanges and a SOAP client whose methods each send
 * one wrapped, literal request through the base class's Invoke and unpack the answer. Invoke
 * returns an object array that holds the method's return value first, when there is one, and then
 * the out values in declaration order; each wrapper casts those slots back. The target address
 * comes from the base class's Url property.
 */
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Pelmevia.IPSyncMobile.IPSyncService
{
    /// <summary>
    /// One request to the IPSync service and, as the service hands it back, its answer: the
    /// command, the file moved and its size and MD5 on the service, and any errors.
    /// </summary>
    [XmlType(Namespace = PackageTrackerServiceM.DataContractNamespace)]
    public class IPSyncOperation
    {
        public string OperationId { get; set; }
        public string OperationName { get; set; }
        public int Command { get; set; }
        /// <summary>
        /// Under the XmlSerializer convention, Command is written only when CommandSpecified is
        /// true, and on reading, the flag tells whether the answer held it; the same holds for
        /// DataTransferDirection here and for ErrorCode below.
        /// </summary>
        [XmlIgnore]
        public bool CommandSpecified { get; set; }
        public IPSyncOperationIPSyncDataTransferDirection DataTransferDirection { get; set; }
        [XmlIgnore]
        public bool DataTransferDirectionSpecified { get; set; }
        public string DeviceFileName { get; set; }
        public string ServiceFileName { get; set; }
        public long ServiceFileSize { get; set; }
        public string ServiceFileMD5 { get; set; }
        public string InCommandBytes { get; set; }
        public string OutCommandBytes { get; set; }
        public int ProgressPercent { get; set; }
        public PelmeviaError[] ErrorList { get; set; }
    }

    /// <summary>
    /// An error the service or the engine reports; ErrorCode holds the service's code where
    /// ErrorCodeSpecified is set.
    /// </summary>
    [XmlType(Namespace = PackageTrackerServiceM.DataContractNamespace)]
    public class PelmeviaError
    {
        public int ErrorCode { get; set; }
        [XmlIgnore]
        public bool ErrorCodeSpecified { get; set; }
        public string ErrorDesc { get; set; }
        public string Source { get; set; }
        public string StackTrace { get; set; }
    }

    /// <summary>
    /// SOAP 1.1 client of the IPSync service (contract IIPSync).
    /// </summary>
    [WebServiceBinding(Name = "BasicHttpBinding_IPackageTrackerServiceM", Namespace = ServiceNamespace)]
    public class PackageTrackerServiceM : SoapHttpClientProtocol
    {
        /// <summary>
        /// SOAP action and wrapper element names are built from ServiceNamespace, and the two data
        /// types are serialized in DataContractNamespace; both have to be the namespaces the
        /// service declares.
        /// </summary>
        public const string ServiceNamespace = "http://tempuri.org/";
        public const string DataContractNamespace = "http://schemas.datacontract.org/2004/07/Pelmevia.IPSync";

        /// <summary>
        /// Each SoapDocumentMethod gives the action as ServiceNamespace plus the contract and
        /// method name, with request and response elements in ServiceNamespace.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "IPackageTrackerServiceM/Login", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Login(string token, string login, string password, out int userId, out bool isAdmin, out PelmeviaError error)
        {
            // Slots 0 to 2 are the three out values in order, since Login itself returns nothing.
            object[] results = Invoke("Login", new object[] { token, login, password });
            userId = (int)results[0];
            isAdmin = (bool)results[1];
            error = (PelmeviaError)results[2];
        }

        [SoapDocumentMethod(ServiceNamespace + "IPackageTrackerServiceM/TestServiceConnection", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void TestServiceConnection(out bool connected, out bool isAdmin)
        {
            // Sends an empty request; unlike the other calls, it takes no token.
            object[] results = Invoke("TestServiceConnection", new object[0]);
            connected = (bool)results[0];
            isAdmin = (bool)results[1];
        }

        [SoapDocumentMethod(ServiceNamespace + "IPackageTrackerServiceM/TestTokenConnection", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void TestTokenConnection(string token, out bool tokenValid, out bool isAdmin)
        {
            object[] results = Invoke("TestTokenConnection", new object[] { token });
            tokenValid = (bool)results[0];
            isAdmin = (bool)results[1];
        }

        [SoapDocumentMethod(ServiceNamespace + "IPackageTrackerServiceM/RunCommand", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IPSyncOperation RunCommand(string token, IPSyncOperation op)
        {
            // RunCommand, RunCommandCompleted and IPSyncUploadFileEnded each send the operation
            // and return the service's copy of it from slot 0, a new object rather than the one
            // passed in.
            return (IPSyncOperation)Invoke("RunCommand", new object[] { token, op })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "IPackageTrackerServiceM/RunCommandCompleted", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IPSyncOperation RunCommandCompleted(string token, IPSyncOperation op)
        {
            return (IPSyncOperation)Invoke("RunCommandCompleted", new object[] { token, op })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "IPackageTrackerServiceM/IPSyncUploadFile", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void IPSyncUploadFile(string token, IPSyncOperation op, [XmlElement(DataType = "base64Binary")] byte[] data, out int uploaded, out bool valid)
        {
            // The bytes travel as base64 text in the SOAP body, so the message is about a third
            // larger than the chunk; the answer gives the uploaded count and a validity flag.
            object[] results = Invoke("IPSyncUploadFile", new object[] { token, op, data });
            uploaded = (int)results[0];
            valid = (bool)results[1];
        }

        [SoapDocumentMethod(ServiceNamespace + "IPackageTrackerServiceM/IPSyncUploadFileEnded", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IPSyncOperation IPSyncUploadFileEnded(string token, IPSyncOperation op)
        {
            return (IPSyncOperation)Invoke("IPSyncUploadFileEnded", new object[] { token, op })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "IPackageTrackerServiceM/IPSyncDownloadChunk", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] IPSyncDownloadChunk(string token, IPSyncOperation op, long position, bool lastReturnedBlock, int chunkSize, bool incremental, out PelmeviaError error)
        {
            // Here the returned byte array takes slot 0, so the out error is read from slot 1.
            object[] results = Invoke("IPSyncDownloadChunk", new object[] { token, op, position, lastReturnedBlock, chunkSize, incremental });
            error = (PelmeviaError)results[1];
            return (byte[])results[0];
        }
    }
}
