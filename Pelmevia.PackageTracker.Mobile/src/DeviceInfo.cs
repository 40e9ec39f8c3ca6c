/*
 * A Windows CE form that, when loaded, builds one block of text showing main and backup battery
 * percentages and the device name, adds platform and id lines when Global.IsPelmeviaDevice is set,
 * and shows it in a single label. The battery figures come from the coredll power-status calls,
 * each wrapped in its own try so one failure still lets the other line print. Static helpers read
 * the HAL device id with KernelIoControl and render its preset and platform parts as hex.
 * DecodeHardwareProductID turns that hex back into characters and checks the platform part against
 * Global.PelmeviaDeviceList.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Shows battery and device information.
    /// </summary>
    public class DeviceInfo : Form
    {
        /// <summary>
        /// Win32 error codes that GetDeviceID checks after a failed KernelIoControl: 50 makes it
        /// throw NotSupportedException, and 122 makes it grow the buffer and retry.
        /// </summary>
        const int ERROR_NOT_SUPPORTED = 50;
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Receives the whole text built in DeviceInfo_Load; it is set once, so the figures do not
        /// refresh while the form stays open.
        /// </summary>
        private Label DeviceInfoLabel;
        private Button OKButton;

        /// <summary>
        /// Must match the native structure field by field, because DeviceInfo_Load counts the call
        /// as successful only when the call returns exactly Marshal.SizeOf of this class.
        /// Reordering or adding fields changes that size and turns the backup line into N/A. Only
        /// BackupBatteryLifePercent is read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SYSTEM_POWER_STATUS_EX2
        {
            public byte ACLineStatus;
            public byte BatteryFlag;
            public byte BatteryLifePercent;
            public byte Reserved1;
            public uint BatteryLifeTime;
            public uint BatteryFullLifeTime;
            public byte Reserved2;
            public byte BackupBatteryFlag;
            public byte BackupBatteryLifePercent;
            public byte Reserved3;
            public uint BackupBatteryLifeTime;
            public uint BackupBatteryFullLifeTime;
            public uint BatteryVoltage;
            public uint BatteryCurrent;
            public uint BatteryAverageCurrent;
            public uint BatteryAverageInterval;
            public uint BatterymAHourConsumed;
            public uint BatteryTemperature;
            public uint BackupBatteryVoltage;
            public byte BatteryChemistry;
        }

        /// <summary>
        /// Filled by GetSystemPowerStatusEx, and only BatteryLifePercent is read from it; it has
        /// the same leading fields as the EX2 class.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SYSTEM_POWER_STATUS_EX
        {
            public byte ACLineStatus;
            public byte BatteryFlag;
            public byte BatteryLifePercent;
            public byte Reserved1;
            public uint BatteryLifeTime;
            public uint BatteryFullLifeTime;
            public byte Reserved2;
            public byte BackupBatteryFlag;
            public byte BackupBatteryLifePercent;
            public byte Reserved3;
            public uint BackupBatteryLifeTime;
            public uint BackupBatteryFullLifeTime;
        }

        /// <summary>
        /// DeviceInfo_Load treats a return value of 1 as success and shows N/A for any other value.
        /// </summary>
        [DllImport("coredll")]
        private static extern uint GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, bool fUpdate);

        /// <summary>
        /// dwLen receives the marshaled size of the class, and the return value is compared with
        /// that same size.
        /// </summary>
        [DllImport("coredll")]
        private static extern uint GetSystemPowerStatusEx2(SYSTEM_POWER_STATUS_EX2 lpSystemPowerStatus, uint dwLen, bool fUpdate);

        /* Consts. */
        static int FILE_DEVICE_HAL = 0x101;
        static int FILE_ANY_ACCESS = 0;
        static int METHOD_BUFFERED = 0;
        /// <summary>
        /// Static initializers run in textual order, so the three constants above must stay
        /// declared before this field or it would be built from zeros. Traced: (0x101 &lt;&lt; 16)
        /// + (0 &lt;&lt; 14) + (21 &lt;&lt; 2) + 0 = 0x01010000 + 0x54 = 0x01010054.
        /// </summary>
        static int IOCTL_HAL_GET_DEVICEID =
                   ((FILE_DEVICE_HAL) << 16) +
                   ((FILE_ANY_ACCESS) << 14) +
                   ((21) << 2) +
                   (METHOD_BUFFERED);

        /// <summary>
        /// SetLastError = true is what lets GetDeviceID read the failure reason through
        /// Marshal.GetLastWin32Error. The native side writes its result into the managed
        /// OutputBuffer array.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        private extern static bool KernelIoControl(
                   int    IoControlCode,
                   IntPtr InputBuffer,
                   int    InputBufferSize,
                   byte[] OutputBuffer,
                   int    OutputBufferSize,
                   ref int BytesReturned);

        public DeviceInfo()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        /// <summary>
        /// Wires OKButton_Click and DeviceInfo_Load here, so the constructor must call this before
        /// the form is shown. The "_OK" caption and empty title are placeholders that
        /// DeviceInfo_Load replaces with localized strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new Button();
            this.DeviceInfoLabel = new Label();

            this.OKButton.Location = new System.Drawing.Point(176, 240);
            this.OKButton.Size = new System.Drawing.Size(48, 20);
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(OKButton_Click);
      
            this.DeviceInfoLabel.Location = new System.Drawing.Point(8, 16);
            this.DeviceInfoLabel.Size = new System.Drawing.Size(216, 216);

            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.DeviceInfoLabel);
            this.Controls.Add(this.OKButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.Text = "";
            this.Load += new System.EventHandler(DeviceInfo_Load);
           }

        /// <summary>
        /// Builds the message in a fixed order: main battery, backup battery, device name, then
        /// optional platform and id. A failing call or an exception in either battery section
        /// appends the N/A text and, for exceptions, reports through
        /// WtMobileUtility.HandleException; the rest of the message is still built.
        /// </summary>
        private void DeviceInfo_Load(object sender, System.EventArgs e)
        {
           //Screen
            this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_TITLE;
            OKButton.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.OK_BUTTON;

            WtMobileUtility.InitializeForm(this);

            SYSTEM_POWER_STATUS_EX          sysStatus = new SYSTEM_POWER_STATUS_EX();
            SYSTEM_POWER_STATUS_EX2         sysStatus2 = new SYSTEM_POWER_STATUS_EX2();
            string                          message = Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_POWER_STATUS;

            try
            {
                if (GetSystemPowerStatusEx(sysStatus, false) == 1)
                {
                    // Readings above 100 are capped at 100 (0x64), so a reported 255 displays as
                    // "100%".
                    if (100 < sysStatus.BatteryLifePercent)
                    {
                        sysStatus.BatteryLifePercent = 0x64;
                    }
                    message += "   " + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_BATTERY_LIFE + " " + String.Format("{0}", sysStatus.BatteryLifePercent) + "%";
                }
                else
                {
                    message += "   " + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_BATTERY_LIFE + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_NA;
                }
            }
            catch (Exception ex)
            {
                message += "   " + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_BATTERY_LIFE + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_NA;
                WtMobileUtility.HandleException(ex.Message, Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
            }

            // Puts the backup battery text on its own line below the main battery text.
            message += "\n";

            try
            {
                // Success means the returned length equals the class's marshaled size; a return of
                // 0, or any other size, falls to the N/A branch.
                if (Marshal.SizeOf(sysStatus2) == GetSystemPowerStatusEx2(sysStatus2, (uint)Marshal.SizeOf(sysStatus2), false))
                {
                    if (100 < sysStatus2.BackupBatteryLifePercent)
                    {
                        sysStatus2.BackupBatteryLifePercent = 0x64;
                    }
                    message += "   " + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_BACKUP_BATTERY_LIFE + String.Format("{0}%", sysStatus2.BackupBatteryLifePercent);
                }
                else
                {
                    message += "   " + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_BACKUP_BATTERY_LIFE + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_NA;
                }
            }
            catch (Exception ex)
            {
                message += "   " + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_BACKUP_BATTERY_LIFE + Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_NA;
                WtMobileUtility.HandleException(ex.Message, Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_ERROR_TITLE);
            }

            message += "\n\n";
            message += Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_NAME;
            // Global.DeviceName is appended as given; this line is shown on every device, unlike
            // the platform and id below.
            message += Global.DeviceName;

            // Platform and unique id are shown only on the maker's own devices, as decided
            // elsewhere by DecodeHardwareProductID through Global.IsPelmeviaDevice.
            if (Global.IsPelmeviaDevice)
            {
               message += "\n\n";
               message += Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_PLATFORM;
               message += Global.DevicePlatform;
               message += "\n\n";
               message += Pelmevia.Mobile.Resources.WtLanguageStrings.PACKAGETRACKER_MOBILE_DEVICE_INFO_UUID;
               message += Global.DeviceId;
            }
            
            message += "\n\n";           
         
            // The finished string replaces the label text in one assignment.
            this.DeviceInfoLabel.Text = message;
        }

        #region IOCtl stuff        
        /// <summary>
        /// Describes the return data structure from the 
        /// IOCTL_HAL_GET_DEVICEID IOCTL when used to get the
        /// Device ID.
        /// </summary>
        public class DEVICE_ID
        {
            /// <summary>
            /// GetDeviceID reads this same layout from raw bytes at offsets 0, 4, 8, 0xc and 0x10
            /// instead of through this class.
            /// </summary>
            private int dwSize;             // size of the structure. 
            private int dwPresetIDOffset;   // offset from the beginning of the structure to a null-terminated
                                            // string specifying the preset device id
            private int dwPresetIDBytes;    // total size of the preset device id
                                            // string, Null characters included
            private int dwPlatformIDOffset; // offset from the beginning of the structure to a null-terminated
                                            // string specifying the platform identifier
            private int dwPlatformIDBytes;  // total size of the platform id string,
                                            // Null characters included
        }
        #endregion

        /// <summary>
        /// Relies on GetDeviceID's "PRESET-PLATFORM" hex string: the part before the dash becomes
        /// serial and the part after it becomes terminal. Each pair of hex digits is decoded into
        /// one character, and zero characters are dropped. For example, "41420000" gives 0x41,
        /// 0x42, 0x00, 0x00, so the serial is "AB". Exceptions from GetDeviceID are not caught
        /// here.
        /// </summary>
        public static bool DecodeHardwareProductID(ref string terminal, ref string serial)
        {
         bool        isPelmeviaDevice = false;
          
         string      deviceId = GetDeviceID();
         char[]      serialArr = deviceId.Substring(0, deviceId.IndexOf('-')).ToCharArray();
      
         serial = String.Empty; 
         
         // Stepping by two up to Length - 1 pairs the digits. GetDeviceID writes two digits per
         // byte, so the count is even, and an odd trailing digit would be ignored.
         for (int i = 0 ; i < serialArr.Length - 1 ; i += 2)
         {
             Char c = (char)Convert.ToInt32(serialArr[i].ToString() + serialArr[i + 1].ToString(), 16);
          
             if (c != 0x00)
             {
                 serial += c;
             }
         }
      
         char[]      deviceArr = deviceId.Substring (deviceId.IndexOf('-') + 1).ToCharArray();
      
         terminal = String.Empty; 

         for (int i = 0 ; i < deviceArr.Length - 1 ; i += 2)
         {
             char c = (char)Convert.ToInt32(deviceArr[i].ToString() + deviceArr[i + 1].ToString(), 16);
          
             if (c != 0x00)
             {
                 terminal += c;
             }
         }

         // Only the platform part decides the result. It is upper-cased before the lookup, so list
         // entries must be upper case to match.
         if (Global.PelmeviaDeviceList.Contains(terminal.ToUpper()))
         {
            isPelmeviaDevice = true;
         }              
                  
         return isPelmeviaDevice;
      }
      
      /// <summary>
      /// Starts with a 20-byte buffer, exactly the five-int header of the DEVICE_ID layout, and
      /// grows it when the kernel asks for more. The result is the preset id bytes and the platform
      /// id bytes in uppercase hex, joined by "-".
      /// </summary>
      public static String GetDeviceID()
      {
         byte[]   outArray = new byte[20];
         int      outArraySize;
         bool     returnVal = false;
         int      dwBytesReturned;
      
         outArraySize = outArray.Length;
         // Stores the buffer length in the first four bytes, the dwSize position of the layout,
         // before every call.
         BitConverter.GetBytes(outArraySize).CopyTo(outArray,0);
      
         dwBytesReturned = 0;

         // Leaves the loop only after a successful call. Error 122 restarts the loop with a larger
         // buffer, and every other error throws.
         while (false == returnVal)
         {
            returnVal =
            KernelIoControl(
            IOCTL_HAL_GET_DEVICEID, // Code for the IoControl call
            IntPtr.Zero, // No input data needed, marshal NULL
            0,           // No input data needed
            outArray,    // The output buffer from unmanaged code.
            outArraySize, // Expected device ID string length
            ref dwBytesReturned); // Data length returned
      
            // Handle the returned information.
                  
            if (false == returnVal)  
            {
               int lastError;
               lastError = Marshal.GetLastWin32Error();
      
               // kernel device does not support IOCTL_HAL_GET_DEVICEID call
               switch (lastError)
               {
               case ERROR_NOT_SUPPORTED:
                  throw new NotSupportedException("IOCTL_HAL_GET_DEVICEID is not supported on this device", new Win32Exception(lastError));
      
               case ERROR_INSUFFICIENT_BUFFER:
                  // kernel device wrote the length needed for the output buffer
                  // into its first field, adjust the size
                  outArraySize = BitConverter.ToInt32(outArray, 0);
                  // Allocates the size the kernel reported and rewrites that size into the new
                  // buffer's first field before retrying.
                  outArray = new byte[outArraySize];
                  BitConverter.GetBytes(outArraySize).CopyTo(outArray, 0);
                  continue;
      
               default:
                  // Any other error ends the lookup with a Win32Exception carrying the code.
                  throw new Win32Exception(lastError, "Unexpected error");
               }
            }      
         }     
       
         int presetIdOffset;
         int presetIdLength;
         int platformIdOffset;
         int platformIdLength;
      
         // Reads the header ints at byte offsets 4, 8, 12 (0xc) and 16 (0x10): preset offset and
         // length, then platform offset and length.
         presetIdOffset = BitConverter.ToInt32(outArray, 4);
         presetIdLength = BitConverter.ToInt32(outArray, 8);
         platformIdOffset = BitConverter.ToInt32(outArray, 0xc);
         platformIdLength = BitConverter.ToInt32(outArray, 0x10);
      
         StringBuilder      sb = new StringBuilder();
      
         for (int i = presetIdOffset; i < (presetIdOffset + presetIdLength); i++)
         {
            // Each byte becomes two uppercase hex digits, so bytes 0x41 and 0x00 give "4100",
            // which DecodeHardwareProductID decodes back to "A".
            sb.Append(String.Format("{0:X2}", outArray[i]));
         }
         
         sb.Append("-");

         for (int i = platformIdOffset; i < (platformIdOffset + platformIdLength); i++)
         {
            sb.Append(String.Format("{0:X2}", outArray[i]));
         }
      
         return sb.ToString();
      }
        
      /// <summary>
      /// Makes one call with a 256-byte buffer and no retry, returning null on any failure. The
      /// preset id is printed as a grouped hex value from its first 10 bytes, whatever its stored
      /// length. The platform bytes follow as plain hex.
      /// </summary>
      public static String GetDeviceID2()     
      {

         int nInBufferSize = 256;
         byte[] outArray = new byte[nInBufferSize];
         int nArraySize = outArray.Length;

         int bytesReturned = 0;

         bool ret = KernelIoControl(
         IOCTL_HAL_GET_DEVICEID, // Code for the IoControl call
         IntPtr.Zero,   // No input data needed
         0,             // No input data needed
         outArray, // input buffer (pass unan array)
         nArraySize,// size of the array
         ref bytesReturned // Data length returned
         );


         if (!ret)
         {
             // failed
             return null;
         }

         int presetIdOffset, platformIdOffset, platformIdLength;
         presetIdOffset = System.BitConverter.ToInt32(outArray, 4);

         platformIdOffset = System.BitConverter.ToInt32(outArray, 12);
         platformIdLength = System.BitConverter.ToInt32(outArray, 16);
         // platform id maybe irrelevant unless you have a need to know what the 
         // platform of the device you are running on. Why you need this info is because
         // you might need to change some data structures to support different devices.

         StringBuilder myName = new StringBuilder();
         // BitConverter reads little-endian, so digits come out reversed within each group. For
         // example, preset bytes 01 02 03 04 05 06 give "04030201" for the first group and "0605"
         // for the second. The trailing dash is followed directly by the platform hex.
         myName.Append(String.Format("{0:X8}-{1:X4}-{2:X4}-{3:X4}-",
                                     System.BitConverter.ToInt32(outArray, presetIdOffset),
                                     System.BitConverter.ToInt16(outArray, presetIdOffset + 4),
                                     System.BitConverter.ToInt16(outArray, presetIdOffset + 6),
                                     System.BitConverter.ToInt16(outArray, presetIdOffset + 8)
                                     ));

         // append the platform id bytes
         for (int i = platformIdOffset; i < platformIdOffset + platformIdLength; ++i)
         {
             myName.Append(String.Format("{0:X2}", outArray[i]));
         }

         return myName.ToString();
      }    

      #region Event handlers
      /// <summary>
      /// This method is the handler for the Click event on the OKButton button.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void OKButton_Click(object sender, System.EventArgs e)
      {
         // Closing the form is the only action of the OK button.
         this.Close();
      }
      #endregion Event handlers

      }
    
}
