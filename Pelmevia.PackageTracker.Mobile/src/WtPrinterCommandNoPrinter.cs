/*
 * Implements IWtPrinterCommand with members that do nothing and keep no state. Every int method
 * returns 0 without using its arguments, and the void methods have empty bodies. GetSerialPort
 * returns an empty string, and the Parity, StopBits and Handshake getters each return their enum's
 * zero value, which is None for all three. Because nothing is stored, a value passed to a setter
 * such as SerialBaud is not reflected by the matching getter, which still returns 0.
 */
using System;
using System.IO.Ports;

namespace Pelmevia.PackageTracker.Mobile
{
    public class WtPrinterCommandNoPrinter : IWtPrinterCommand 
    {
        public int prnConnect(int nLicenseCode)
        {
            return 0;
        }


        public int ConnectPrinter()
        {
            return 0;
        }




        public int DisconnectPrinter()
        {
            return 0;
        }




        public int PrintBytes(byte[] sData, int nLen)
        {
            return 0;
        }

        public int PrintWString(String sData, int nLen)
        {
            return 0;
        }




        public void prnNewLine()
        {
        }




        public void prnPrintLine(String sText, int nLen)
        {
        }




        public void prnClosePrinter()
        {
        }



        public void PrintTest()
        {
        }




        public int SerialPort(String sPort)
        {
            return 0;
        }

        public int SerialBaud(int nBaud)
        {
            return 0;
        }

        public int SerialDataBits(int nBits)
        {
            return 0;
        }

        public int SerialParity(String sParity)
        {
            return 0;
        }

        public int SerialStopBits(String sBits)
        {
            return 0;
        }

        public int SerialHandshake(String sHandshake)
        {
            return 0;
        }

        public String GetSerialPort()
        {
            return "";
        }

        public int GetSerialBaud()
        {
            return 0;
        }

        public int GetSerialDataBits()
        {
            return 0;
        }

        public Parity GetSerialParity()
        {
            return new Parity();
        }

        public StopBits GetSerialStopBits()
        {
            return new StopBits();
        }

        public Handshake GetSerialHandshake()
        {
            return new Handshake();
        }


    }
}
