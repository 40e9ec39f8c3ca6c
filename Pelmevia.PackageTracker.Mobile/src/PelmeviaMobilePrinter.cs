/*
 * Declares IWtPrinterCommand, the operations a printer driver implements: connecting and
 * disconnecting, sending raw bytes or text with an explicit length, printing lines, and reading
 * and setting serial-port options. The setters take strings for parity, stop bits and handshake,
 * while the getters return System.IO.Ports enums.
 */
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO.Ports;

namespace Pelmevia.PackageTracker.Mobile
{
    public interface IWtPrinterCommand
    {
        int ConnectPrinter();
        int DisconnectPrinter();

        int PrintBytes( byte[] sData, int nLen ); 
        int PrintWString( string sData, int nLen );
        int prnConnect( int nLicenseCode );
        
        void prnNewLine( );
        void prnPrintLine( string sText, int nLen );
        void prnClosePrinter();
        void PrintTest();

        int SerialPort(string sPort);
        int SerialBaud(int nBaud);
        int SerialDataBits(int nBits);
        int SerialParity(string sParity);
        int SerialStopBits(string sBits);
        int SerialHandshake(string sHandshake);
        string GetSerialPort();
        int GetSerialBaud();
        int GetSerialDataBits();
        Parity GetSerialParity();
        StopBits GetSerialStopBits();
        Handshake GetSerialHandshake();
    }

    /// <summary>
    /// Printer kinds; Unknown is 0, so a default value means unknown.
    /// </summary>
    public enum PelmeviaMobilePrinterType
    {
        Unknown = 0,
        NetworkLabelPrinter = 1,
        NetworkReceiptPrinter = 2
    }
}
