namespace Pelmevia.IPSyncMobile.IPSyncService
{
    /// <summary>
    /// The values are flags but none is zero. A value such as Upload | Download matches neither
    /// equality check in OnOperationProgress and gets the plain percent text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="IPSyncOperation.IPSyncDataTransferDirection", Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.IPSync")]
    [System.FlagsAttribute()]
    public enum IPSyncOperationIPSyncDataTransferDirection {
        
        /// <remarks/>
        None = 1,
        
        /// <remarks/>
        Upload = 2,
        
        /// <remarks/>
        Download = 4,

        /// <summary>The device asks for a file (the server answers Download).</summary>
        Incomming = 8,

        /// <summary>The device sends its request in the operation itself.</summary>
        Outgoing = 16,

        /// <summary>The device sends a file (the server answers Upload).</summary>
        OutgoingFile = 32,
    }
}
