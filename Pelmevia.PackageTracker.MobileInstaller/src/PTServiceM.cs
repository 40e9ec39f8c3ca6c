/*
 * Declares the installer's client for two IPSync service operations over WCF. PelmeviaError is the
 * error data a reply carries, and IIPSync names each operation with the SOAP actions its messages
 * use. IPSyncClient sends every call through the channel that ClientBase builds from the binding
 * and address passed to its constructor. The error, and for GetIPSyncUser the logon and password,
 * come back as out parameters read from the reply.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MobileDeviceAppInstaller.PTServiceM
{
    /// <summary>An error the IPSync service reports.</summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Pelmevia.IPSync")]
    public class PelmeviaError
    {
        /// <summary>
        /// Each DataMember is matched by name within the contract namespace above, so a renamed
        /// property no longer receives the service's value.
        /// </summary>
        [DataMember]
        public int ErrorCode { get; set; }
        [DataMember]
        public string ErrorDesc { get; set; }
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public string StackTrace { get; set; }
    }

    /// <summary>The IPSync service's operations the installer calls.</summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "PTServiceM.IIPSync")]
    public interface IIPSync
    {
        /// <summary>
        /// The request goes out under Action and the reply is expected under ReplyAction, so both
        /// must match the strings the service uses.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IIPSync/Login", ReplyAction = "http://tempuri.org/IIPSync/LoginResponse")]
        int Login(out PelmeviaError error, string connectionId, string login, string password);

        [OperationContract(Action = "http://tempuri.org/IIPSync/GetIPSyncUser", ReplyAction = "http://tempuri.org/IIPSync/GetIPSyncUserResponse")]
        int GetIPSyncUser(out string logon, out string password, out PelmeviaError error, string connectionId);
    }

    /// <summary>WCF client of the IPSync service.</summary>
    public class IPSyncClient : ClientBase<IIPSync>, IIPSync
    {
        /// <summary>
        /// The binding and address fixed here are the only ones the channel uses.
        /// </summary>
        public IPSyncClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public int Login(out PelmeviaError error, string connectionId, string login, string password)
        {
            // Each call is forwarded unchanged over ClientBase's channel.
            return Channel.Login(out error, connectionId, login, password);
        }

        public int GetIPSyncUser(out string logon, out string password, out PelmeviaError error, string connectionId)
        {
            return Channel.GetIPSyncUser(out logon, out password, out error, connectionId);
        }
    }
}
