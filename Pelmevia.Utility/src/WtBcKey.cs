/*
 * Checks product license keys through the native bckey32 library and records what a key unlocks in
 * static flags, which the Wt properties expose. Most methods normalize a key by removing dashes
 * and spaces and trimming it. They then pick an algorithm id, often from the key's two-digit
 * prefix, and pass the key's ASCII bytes to a library export. ValidateKey reads the
 * application-wide key from PelmeviaMembers.LicenseKey, resets some flags and sets others from the
 * code the library returns, calling SetFeatures and GetMobileUsers along the way. The flags only
 * describe a key after ValidateKey has run, and GetMobileUsers depends on the enterprise and
 * mobility flags already holding their values.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Pelmevia.Utility
{
    public class WtBcKey
	{
		public WtBcKey()
        {
		}

		/// <summary>
		/// Each algorithm id equals a key's two-digit version prefix, so in the prefix checks below
		/// a key starting "04" maps to ALGO_ID4.
		/// </summary>
		public const int ALGO_ID8 = 8;
		public const int ALGO_ID7 = 7;
		public const int ALGO_ID6 = 6;
		public const int ALGO_ID5 = 5;
		public const int ALGO_ID4 = 4;
		public const int ALGO_ID3 = 3;
		public const int MAX_DEMO_ITEM_COUNT = 10;
		public const int MAX_DEMO_ASSET_COUNT = 50;

		/// <summary>
		/// Values are numbered 0 to 5 by position, with NotAnUpgrade as 0.
		/// </summary>
		enum WtEnumUpgradeProduct {
			NotAnUpgrade,
			Nest,
			Pro,
			MobileInventory2,
			InventoryControlv3,
			InventoryControlv3Lite
		}

		/// <summary>
		/// GetMobileUsers gives a nonzero count only for NO_MOBILE_DEVICE, PDA_PALM_OS and
		/// PPC_Generic; every other member yields 0.
		/// </summary>
		public enum WtMobileDevices
		{	
			NO_MOBILE_DEVICE,
			PDA_PALM_OS,
			PDT_WDT2200,
			PDT_FALCON_3xx,
			PDT_PT_2000,
			PPC_Symbol_PocketPC,
			PPC_Symbol_Win_CE,
			PPC_Symbol_Unknown,
			PPC_Unitech_Win_CE,
			PPC_PSC_Win_CE,
			PPC_Generic
		}

		//DLL bckey32
		[DllImport("bckey32.dll", EntryPoint="bckey_ValKey_A", CharSet = CharSet.Ansi)]
		public static extern int bckey_ValKey_A(uint nAlgorId,[MarshalAs(UnmanagedType.LPArray)] byte[] lpBuffer);

		[DllImport("bckey32.dll", EntryPoint="bckey_GetNumLicenses_A")]
		public static extern int bckey_GetNumLicenses_A(uint nAlgorId,[MarshalAs(UnmanagedType.LPArray)] byte[] lpBuffer);
	
		[DllImport("bckey32.dll", EntryPoint="bckey_GetAlgoId_A")]
		public static extern int bckey_GetAlgoId_A();

		[DllImport("bckey32.dll", EntryPoint="bckey_Supports_Feat_A")]
		public static extern int bckey_Supports_Feat_A(uint nAlgorId, uint nFeat,[MarshalAs(UnmanagedType.LPArray)] byte[] lpBuffer);

		[DllImport("bckey32.dll", EntryPoint="bckey_Rsrv_bAdvancedTracking_A")]
		public static extern int bckey_Rsrv_bAdvancedTracking_A(uint nRsrv);
		
		[DllImport("bckey32.dll", EntryPoint="bckey_Rsrv_bInternet_A")]
		public static extern int bckey_Rsrv_bInternet_A(uint nRsrv);
		
		[DllImport("bckey32.dll", EntryPoint="bckey_Lot_bMobility_A")]
		public static extern int bckey_Lot_bMobility_A(uint nLotId);

		[DllImport("bckey32.dll", EntryPoint="bckey_Lot_nUPG_Product_A")]
		public static extern int bckey_Lot_nUPG_Product_A(uint nLotId);

		[DllImport("bckey32.dll", EntryPoint="bckey_ValidateKey_A")]
		public static extern int bckey_ValidateKey_A(
						uint nInAlgoId,
						[MarshalAs(UnmanagedType.LPArray)] byte[] lpBuffer,
		 				ref uint nRetRsrv,
						ref uint nRetLotID,
						ref uint nRetLicID,
						ref uint lRetSerNo);

		[DllImport("bckey32.dll", EntryPoint="bckey_Rsrv_bNonWin_A")]
		public static extern int bckey_Rsrv_bNonWin_A(uint nRsrv);

		[DllImport("bckey32.dll", EntryPoint="bckey_Rsrv_bCOMM_A")]
		public static extern int bckey_Rsrv_bCOMM_A(uint nRsrv);
		
		[DllImport("bckey32.dll", EntryPoint="bckey_Rsrv_b2D_A")]
		public static extern int bckey_Rsrv_b2D_A(uint nRsrv);
			
		[DllImport("bckey32.dll", EntryPoint="bckey_GetForcedActivationKey")]
		public static extern int bckey_GetForcedActivationKey(
						[MarshalAs(UnmanagedType.LPArray)] byte[] lpBuffer);

		[DllImport("bckey32.dll", EntryPoint = "bckey_IsValidActivationKey")]
		public static extern bool bckey_IsValidActivationKey(
			  [MarshalAs(UnmanagedType.LPArray)] byte[] lpBuffer1,
			  [MarshalAs(UnmanagedType.LPArray)] byte[] lpBuffer2);

		[DllImport("bckey32.dll", EntryPoint = "bckey_IsKeyActivated")]
		public static extern bool bckey_IsKeyActivated(
			  uint nInAlgoId,
			  [MarshalAs(UnmanagedType.LPArray)] byte[] lpBuffer1);

		/// <summary>
		/// Static result state. ValidateKey resets g_bDemoMode, g_nMobileUsers and g_bQuickBooks on
		/// each call. The other flags keep their previous values unless the matching case or
		/// SetFeatures assigns them, so a second validation can inherit settings from the first.
		/// </summary>
		private static int g_nMobileUsers = 0;
		private static bool g_bDemoMode = true;
		private static bool g_b1776Mode = true;
		private static bool g_bAdvancedTracking = false;
		private static bool g_bInventoryRequest = false;
		private static bool g_bEnterprise = false;
		private static bool g_bProfessional = false;
		private static bool g_bMobility = true;
		private static bool g_bNest = false;
		private static int g_nUpgradeProduct = 0;
		private static bool g_bQuickBooks = true;

		public static int WtMobileUsers	{
			get { return g_nMobileUsers; }
		}

		public static bool WtDemoMode	{
			get { return g_bDemoMode; }
			set { g_bDemoMode = value; }
		}
		public static bool Wt1776Mode {
			get { return g_b1776Mode; }
			set { g_b1776Mode = value; }
		}
		public static bool WtAdvancedTracking {
			get { return g_bAdvancedTracking; }
		}
		public static bool WtEnterprise {
			get	{ return g_bEnterprise; }
		}
		public static bool WtProfessional {
			get { return g_bProfessional; }
		}
		public static bool WtStandard {
			// True whenever neither professional nor enterprise is set, which includes the state
			// before ValidateKey has run.
			get { return ((g_bProfessional == false) && (g_bEnterprise == false)); }
		}
		public static bool WtMobility {
			get { return g_bMobility; }
		}
		public static bool WtNest {
			get { return g_bNest; }
			set { g_bNest = value; }
		}
		public static int WtUpgradeProduct {
			get	{ return g_nUpgradeProduct; }
		}

		public static bool WtQuickBooks {
			get { return g_bQuickBooks; }
			set { g_bQuickBooks = value; }
		}

		public static int GetKeyNumber( string sLicenseKey ) {
			return GetKeyNumber(sLicenseKey, false );
		}
		public static int GetKeyNumber( string sLicenseKey, bool bConsiderOlderVersionOK ) {
			// Uses ALGO_ID5 unless the older-version flag lets the key's prefix choose.
			int nAlgoId = ALGO_ID5;		// Always use the newest... we're checking for errors.
			return GetKeyNumber(nAlgoId, sLicenseKey, bConsiderOlderVersionOK );
		}

		public static int GetKeyNumber(int nAlgoId, string sLicenseKey)	{
			return GetKeyNumber(nAlgoId, sLicenseKey, false );
		}

		/// <summary>
		/// Returns the raw bckey_ValKey_A result, or 0 for an empty key. It only trims the key, so
		/// dashes and spaces stay in the bytes, unlike the methods below. With
		/// bConsiderOlderVersionOK, a "03", "04" or "05" prefix replaces nAlgoId; any other prefix
		/// keeps the caller's id.
		/// </summary>
		public static int GetKeyNumber(int nAlgoId, string sLicenseKey, bool bConsiderOlderVersionOK)	{
			int nRetVal = 0;
			if (sLicenseKey.Length>0) {
				if ( bConsiderOlderVersionOK ) {
					if ( sLicenseKey.StartsWith( "03" ) ) {
						nAlgoId = ALGO_ID3;
					} else if ( sLicenseKey.StartsWith( "04" ) ) {
						nAlgoId = ALGO_ID4;
					} else if ( sLicenseKey.StartsWith( "05" ) ) {
						nAlgoId = ALGO_ID5;
					} 
				}
				byte[] baLicense = System.Text.Encoding.ASCII.GetBytes(sLicenseKey.Trim());			
				nRetVal = bckey_ValKey_A((uint)nAlgoId, baLicense);
			} 
			return nRetVal;
		}
		
		public static int GetNumLicensesCode(int nAlgoId, string sLicenseKey)	{
			return GetNumLicensesCode(nAlgoId, sLicenseKey, false );
		}

		/// <summary>
		/// Strips dashes and spaces before encoding, so "05AB-CD 12" becomes "05ABCD12". With
		/// bConsiderOlderVersionOK, prefixes "03" through "08" select the matching algorithm id.
		/// Returns the library's raw license code, or 0 for an empty key.
		/// </summary>
		public static int GetNumLicensesCode(int nAlgoId, string sLicenseKey, bool bConsiderOlderVersionOK)	{
			int nRetVal = 0;
			byte [] baLicense = new byte[200];
			if (sLicenseKey.Length>0) {
				sLicenseKey = sLicenseKey.Replace("-","");
				sLicenseKey = sLicenseKey.Replace(" ","");
				sLicenseKey = sLicenseKey.Trim();
				baLicense = System.Text.Encoding.ASCII.GetBytes(sLicenseKey);
				if ( bConsiderOlderVersionOK ) {
					if ( sLicenseKey.StartsWith( "03" ) ) {
						nAlgoId = ALGO_ID3;
					} else if ( sLicenseKey.StartsWith( "04" ) ) {
						nAlgoId = ALGO_ID4;
					} else if ( sLicenseKey.StartsWith( "05" ) ) {
						nAlgoId = ALGO_ID5;
					} else if (sLicenseKey.StartsWith("06")) {
						nAlgoId = ALGO_ID6;
					} else if (sLicenseKey.StartsWith("07")) {
						nAlgoId = ALGO_ID7;
					} else if (sLicenseKey.StartsWith("08")) {
						nAlgoId = ALGO_ID8;
					} 
				}
				nRetVal = bckey_GetNumLicenses_A((uint)nAlgoId, baLicense);
			} 
			return nRetVal;

		}
		
		public static int GetNumLicensesCode(string sLicenseKey)	{
			int nAlgoId = ALGO_ID5;		// Always use the newest... we're checking for errors.
			// Unlike the other overloads, this one passes true, so the key's own prefix overrides
			// the ALGO_ID5 default.
			return GetNumLicensesCode(nAlgoId, sLicenseKey, true );
		}

		public static int GetPCLicenseNo(string sLicenseKey) {
			int nAlgoId = ALGO_ID5;
			return GetPCLicenseNo(nAlgoId, sLicenseKey, false );
		}

		public static int GetPCLicenseNo(int nAlgoId, string sLicenseKey) {
			return GetPCLicenseNo(nAlgoId, sLicenseKey, false );
		}

		public static int GetPCLicenseNo(int nAlgoId, string sLicenseKey, bool bConsiderOlderVersionOK)	{
			int nRetVal = 0;
			// Keeps the caller's id, because the prefix checks below may overwrite nAlgoId.
			int nAlgoId2 = nAlgoId;
			byte [] baLicense = new byte[200];
			if (sLicenseKey.Length>0) {
				sLicenseKey = sLicenseKey.Replace("-","");
				sLicenseKey = sLicenseKey.Replace(" ","");
				sLicenseKey = sLicenseKey.Trim();
				baLicense = System.Text.Encoding.ASCII.GetBytes(sLicenseKey);
				if ( bConsiderOlderVersionOK ) {
					if ( sLicenseKey.StartsWith( "03" ) ) {
						nAlgoId = ALGO_ID3;
					} else if ( sLicenseKey.StartsWith( "04" ) ) {
						nAlgoId = ALGO_ID4;
					} else if ( sLicenseKey.StartsWith( "05" ) ) {
						nAlgoId = ALGO_ID5;
					}
				}
				int nRetValTmp = bckey_GetNumLicenses_A((uint)nAlgoId, baLicense);
				// With the older-version flag, the library code always goes through
				// TranslateUserCode and is never rejected by prefix.
				if ( bConsiderOlderVersionOK ) {
					nRetVal = TranslateUserCode(nRetValTmp);
				} else {
					// The key must begin with the caller's id padded to two digits. For nAlgoId 5
					// it must start "05"; otherwise the result is -1, even if the library accepted
					// the key.
					if ( !sLicenseKey.StartsWith(nAlgoId2.ToString().PadLeft(2,'0'))) {
						if ( nRetVal == 0 ) {
							nRetVal = -1;
						}
					} else {
						nRetVal = TranslateUserCode(nRetValTmp);
					}
				}
			} 
			return nRetVal;
		}

		/// <summary>
		/// Derives two ids from fixed character positions of the stripped key. It then asks the
		/// library whether the lot id allows mobility and whether the reserved id allows advanced
		/// tracking. Mobility picks the mi types over the ic types, and tracking picks Standard
		/// over Light. An empty key returns miLight. Positions up to 11 are read, so the stripped
		/// key needs at least 12 characters.
		/// </summary>
		public static PelmeviaMembers.WtMIProductType GetProductType( string sLicenseKey ) {
			PelmeviaMembers.WtMIProductType eProdType = PelmeviaMembers.WtMIProductType.miLight;
			int nLotId, nResId;

			byte[] baLicense = new byte[200];
			sLicenseKey = sLicenseKey.Replace("-","");
			sLicenseKey = sLicenseKey.Replace(" ","");
			sLicenseKey = sLicenseKey.Trim();
			if (sLicenseKey.Length>0) 	
			{
				baLicense = System.Text.Encoding.ASCII.GetBytes(sLicenseKey);
				// Each character minus 48 is written as decimal text and the two texts are
				// concatenated, so '3' at index 5 and '7' at index 7 give 37. The reserved id
				// reads index 11 before index 9, so '4' at 9 and '2' at 11 give 24. A non-digit
				// such as 'A' gives 17, which adds a digit to the id.
				nLotId = Convert.ToInt32( ((baLicense[5]-48)).ToString() + (baLicense[7]-48).ToString() );
				nResId = Convert.ToInt32( ((baLicense[11]-48)).ToString() + (baLicense[9]-48).ToString() );
				if ( bckey_Lot_bMobility_A((uint)nLotId) == 1 ) {
					if ( (bckey_Rsrv_bAdvancedTracking_A((uint)nResId)) == 1 ) {
						eProdType = PelmeviaMembers.WtMIProductType.miStandard;
					} else {
						eProdType = PelmeviaMembers.WtMIProductType.miLight;
					}
				} else {
					if ( (bckey_Rsrv_bAdvancedTracking_A((uint)nResId)) == 1 ) {
						eProdType = PelmeviaMembers.WtMIProductType.icStandard;
					} else {
						eProdType = PelmeviaMembers.WtMIProductType.icLight;
					}
				}
			} 
			return eProdType;
		}

		/// <summary>
		/// Counts how many of the two library checks return 1: advanced tracking by reserved id and
		/// mobility by lot id. The result is 0, 1 or 2, and the ids come from the same character
		/// positions as in GetProductType.
		/// </summary>
		public static int GetFeatures( string sLicenseKey ) {
			int nNumFeatures = 0;
			int nLotId, nResId;

			byte[] baLicense = new byte[200];
			sLicenseKey = sLicenseKey.Replace("-","");
			sLicenseKey = sLicenseKey.Replace(" ","");
			sLicenseKey = sLicenseKey.Trim();
			if (sLicenseKey.Length>0) 	
			{
				baLicense = System.Text.Encoding.ASCII.GetBytes(sLicenseKey);
				nLotId = Convert.ToInt32( ((baLicense[5]-48)).ToString() + (baLicense[7]-48).ToString() );
				nResId = Convert.ToInt32( ((baLicense[11]-48)).ToString() + (baLicense[9]-48).ToString() );
				int nAdvancedTracking = bckey_Rsrv_bAdvancedTracking_A((uint)nResId);
				if ( nAdvancedTracking == 1 ) {
					nNumFeatures++;
				}
				int nMobility = bckey_Lot_bMobility_A((uint)nLotId);
				if ( nMobility == 1 ) {
					nNumFeatures++;
				}
			} 
			return nNumFeatures;
		}

		/// <summary>
		/// Checks the validity of the license key
		/// </summary>
		public static bool ValidateKey()	{
			// ALGO_ID4 is the starting id; the full overload may lower it to the key's version but
			// never raises it.
			int nAlgoId = ALGO_ID4;
			return ValidateKey(nAlgoId);
		}

		/// <summary>
		/// Checks the validity of the license key
		/// </summary>
		public static bool ValidateKey(int nAlgoId) {
			// PPC_Generic is one of the device types that gets a default mobile user count in
			// GetMobileUsers.
			return ValidateKey(false, WtBcKey.WtMobileDevices.PPC_Generic, nAlgoId);
		}
		/// <summary>
		/// Checks the validity of the license key
		/// </summary>
		public static bool ValidateKey(bool bAllowOldProductUseDemo, WtBcKey.WtMobileDevices mdDeviceType, int nAlgoId)	{
			bool bRetVal = false;
			// These three are reset on every call. A code that matches no case below leaves them
			// as set here and returns false.
			g_bDemoMode = true;
			g_nMobileUsers = 1;
			g_bQuickBooks = false;
			try {

				byte[] baLicense = new byte[200];
				string strLicense = PelmeviaMembers.LicenseKey;
				// The product type is set from the unstripped key because GetProductType does its
				// own stripping. A non-empty key shorter than 12 characters makes that call throw,
				// and then the outer catch reports it and the method returns false.
				PelmeviaMembers.strMIProductType = GetProductType( strLicense );
				
				strLicense = strLicense.Replace("-","");
				strLicense = strLicense.Replace(" ","");
				strLicense = strLicense.Trim();

				int nLicVer = -1;
				try {
					// A key shorter than two characters throws here. The message box is shown,
					// nLicVer stays -1 and the algorithm id is left unchanged.
					nLicVer = Convert.ToInt32( strLicense.Substring(0,2));
				} catch ( Exception exc ) {
					MessageBox.Show(exc.ToString(), "License Validatation Error");
				}

				// Lets an older key use its own algorithm: with nAlgoId 5, a key starting "04"
				// validates with 4, while "06" or "01" keeps 5.
				if ( nLicVer > 1 // Old License Keys should not have a 01
					&& nLicVer < nAlgoId ) {
					nAlgoId = nLicVer;
				}
				if (strLicense.Length>0) 	
				{
					baLicense = System.Text.Encoding.ASCII.GetBytes(strLicense);
					// Negative results are library error codes, which go to InvalidKeyError; zero
					// or positive results select the flag settings below.
					int nUserCodeVal = bckey_ValKey_A((uint)nAlgoId, baLicense);
					if (nUserCodeVal >= 0) 	
					{
						int nUserCode = bckey_GetNumLicenses_A((uint)nAlgoId, baLicense);
						
						// A license count of 0 sets enterprise and a count of 5 sets professional;
						// any other count clears enterprise.
						if (nUserCode==0) { // Enterprise
							g_bEnterprise = true;
						} else {
							g_bEnterprise = false;
							if (nUserCode==5) { // Inventory Control v3 Professional
								g_bProfessional = true;
							} else {
								g_bProfessional = false;
							}
						}
					
						int nLotId, nResId;

						nLotId = Convert.ToInt32( ((baLicense[5]-48)).ToString() + (baLicense[7]-48).ToString() );
						nResId = Convert.ToInt32( ((baLicense[11]-48)).ToString() + (baLicense[9]-48).ToString() );
						// Each recognized code returns true and sets demo mode and other flags.
						// Cases that call GetMobileUsers do so after the enterprise flag above is
						// set but before their own SetFeatures call. So the mobility flag
						// GetMobileUsers reads is the one left from earlier.
						switch (nUserCodeVal) 
						{
							// Sets zero mobile users and the nest flag, and g_b1776Mode follows
							// whether the stripped key ends in "01776".
							case 4:
								bRetVal = true;
								g_bDemoMode = true;
								g_b1776Mode = false;
								if ( strLicense.EndsWith( "01776" ) ) {
									g_b1776Mode = true;
								}
								g_nMobileUsers = 0;
								SetFeatures(nLotId, nResId);
								g_bNest = true;
								break;
							case 13:
								g_bQuickBooks = false;
								bRetVal = true;
								g_bDemoMode = true;
								g_b1776Mode = false;
								if ( strLicense.EndsWith( "01776" ) ) {
									g_b1776Mode = true;
								}
								g_nMobileUsers = GetMobileUsers(nAlgoId, mdDeviceType);
								SetFeatures(nLotId, nResId);
								break;
							// Codes 14 and 17 leave mobile users at the reset value of 1 and do
							// not call SetFeatures, so tracking and mobility keep their earlier
							// values unless set here.
							case 14:
								bRetVal = true;
								g_bDemoMode = false;
								g_bMobility = true;
								break;
							case 17:
								bRetVal = true;
								g_bDemoMode = false;
								break;
							case 20:
								bRetVal = true;
								g_bDemoMode = false;
								g_b1776Mode = false;
								g_nMobileUsers = 1;
								g_bAdvancedTracking = true;
								g_bMobility = true;	
								break;
							// Same as code 20, except that demo mode stays on and g_b1776Mode
							// comes from Check1776.
							case 21:
							case 48:
								bRetVal = true;
								g_bDemoMode = true;
								g_b1776Mode = Check1776(strLicense);
								g_nMobileUsers = 1;
								g_bAdvancedTracking = true;
								g_bMobility = true;	
								break;
							case 22:
							case 49:
								bRetVal = true;
								g_bDemoMode = false;
								g_b1776Mode = false;
								// Passes false, so GetMobileUsers keeps nAlgoId instead of
								// switching it by the key's prefix.
								g_nMobileUsers = GetMobileUsers(nAlgoId, mdDeviceType, false);
								g_bAdvancedTracking = true;
								g_bMobility = true;	
								break;
							case 24:
								bRetVal = true;
								g_bDemoMode = false;
								g_b1776Mode = false;
								g_bQuickBooks = false;
								g_nMobileUsers = GetMobileUsers(nAlgoId, mdDeviceType);
								SetFeatures(nLotId, nResId);
								break;
							case 28:
								bRetVal = true;
								g_bDemoMode = false;
								g_b1776Mode = false;
								g_nMobileUsers = 0;
								SetFeatures(nLotId, nResId);
								g_bNest = true;
								break;
							// Codes 34 and 35 change only the demo flag.
							case 34: // Inventory Control/Standard Demo Key
								g_bDemoMode = true;
								bRetVal = true;
								break;
							case 35: // Inventory Control/Standard
								bRetVal = true;
								g_bDemoMode = false;
								break;
							case 46: // QuickBooks Demo
								g_bQuickBooks = true;
								bRetVal = true;
								g_bDemoMode = true;
								g_b1776Mode = false;
								if ( strLicense.EndsWith( "01776" ) ) {
									g_b1776Mode = true;
								}
								g_nMobileUsers = GetMobileUsers(nAlgoId, mdDeviceType);
								SetFeatures(nLotId, nResId);
								break;
							case 47: // QuickBooks Full
								bRetVal = true;
								g_bDemoMode = false;
								g_b1776Mode = false;
								g_bQuickBooks = true;
								g_nMobileUsers = GetMobileUsers(nAlgoId, mdDeviceType);
								SetFeatures(nLotId, nResId);
								break;
							default:
								break;
						}
						
					}
					else 
					{
						InvalidKeyError(nUserCodeVal);
					}
				}
				else	// Assume blank key like demo key
				{
					// An empty stripped key logs code 0 and returns false with demo mode left on.
					InvalidKeyError(0);
				}
					
			} catch (Exception exc) {
				// Any exception is shown to the user and the method returns false. The flags keep
				// whatever was assigned before the throw.
				MessageBox.Show (exc.ToString(), "** License Validatation Error");
			}	
			return bRetVal;
		}

		/// <summary>
		/// Sets tracking and request flags from the reserved id and mobility from the lot id. Each
		/// flag is true only when the library returns exactly 1.
		/// </summary>
		public static void SetFeatures(int nLotId, int nResId) {
			int nARTRACVal;
			int nCOM;
			int nMOBILITY;
			nARTRACVal = bckey_Rsrv_bAdvancedTracking_A((uint)nResId);
			if (nARTRACVal==1) 
			{
				g_bAdvancedTracking = true;
			} 
			else 
			{
				g_bAdvancedTracking = false;
			}
			
			nCOM= bckey_Rsrv_bInternet_A((uint)nResId);
			if(nCOM==1) 
			{
				g_bInventoryRequest = true;
			} 
			else 
			{
				g_bInventoryRequest = false;
			}
			nMOBILITY = bckey_Lot_bMobility_A((uint)nLotId);
			if(nMOBILITY == 1)
				g_bMobility = true;
			else
				g_bMobility = false;
		}

		/// <summary>
		/// Maps library license codes to counts: 0 becomes 999, 1 to 5 pass through, 6 becomes
		/// MAX_DEMO_ITEM_COUNT (10) and 7 becomes 15. Anything else, including negative error
		/// codes, becomes 0.
		/// </summary>
		public static int TranslateUserCode( int nUserCode ) {
			int nRetVal = 0;
			switch ( nUserCode ) {
				case 0:
					nRetVal = 999;
					break;
				case 1:
					nRetVal = 1;
					break;
				case 2:
					nRetVal = 2;
					break;
				case 3:
					nRetVal = 3;
					break;
				case 4:
					nRetVal = 4;
					break;
				case 5:
					nRetVal = 5;
					break;
				case 6:
					nRetVal = MAX_DEMO_ITEM_COUNT;
					break;
				case 7:
					nRetVal = 15;
					break;
				default:
					nRetVal = 0;
					break;
			}
			return nRetVal;
		}

		private static void SetUpgradeProduct(int nLotId) {
			g_nUpgradeProduct = bckey_Lot_nUPG_Product_A((uint)nLotId);
		}
		
		public static int GetMobileUsers(int nAlgoId, WtBcKey.WtMobileDevices mdDeviceType)	{
			// Passes true, so a key's "03" to "05" prefix can override nAlgoId.
			return GetMobileUsers(nAlgoId, mdDeviceType, true);
		}

		/// <summary>
		/// Returns 0 for an empty key or for a device type outside the three listed below. For
		/// those three it returns 5 when enterprise is set, otherwise 1 when mobility is set,
		/// otherwise 0. It then walks the numbered registry licenses.
		/// </summary>
		public static int GetMobileUsers(int nAlgoId, WtBcKey.WtMobileDevices mdDeviceType, bool bHonorPrevVersion)	{
			int nRetVal=0;
			byte[] baLicense = new byte[200];
			string strLicense = "";

			strLicense = PelmeviaMembers.LicenseKey;
			strLicense = strLicense.Replace("-","");
			strLicense = strLicense.Replace(" ","");
			strLicense = strLicense.Trim();
            if ( strLicense.Length > 0 ) {
                baLicense = System.Text.Encoding.ASCII.GetBytes(strLicense);
                if ( bHonorPrevVersion ) {
                    if (strLicense.StartsWith("03")) {
                        nAlgoId = ALGO_ID3;
                    } else if (strLicense.StartsWith("04")) {
                        nAlgoId = ALGO_ID4;
                    } else if (strLicense.StartsWith("05")) {
                        nAlgoId = ALGO_ID5;
                    }
                }
                switch (mdDeviceType) {
                    case WtMobileDevices.NO_MOBILE_DEVICE:
                    case WtMobileDevices.PDA_PALM_OS:
                    case WtMobileDevices.PPC_Generic:
                        //------------------------------------------------------
                        // No mobile devices selected: set default to have
                        // at least one user
                        // PocketPC: we allow single user... so users can enter
                        // multiple records at once for bulk entry
                        // PDA PALM OS: No specific reason, unless we stop
                        // honoring v1 this might be a good place to remove
                        // that support.
                        //------------------------------------------------------
                        if (g_bEnterprise)
                        {
                            nRetVal = 5;
                        }
                        else if (WtMobility)
                        {
                            nRetVal = 1;
                        }
                        break;
                }
                //------------------------------------------------------
                // Check all the licenses in the registry for multiple
                // users.
                //------------------------------------------------------
                System.Collections.Hashtable htMobileNumbers = new Hashtable();
                // Asks PelmeviaRegistry for the values "License1", "License2" and so on under
                // "Options", stopping at the first one that is empty after stripping. The
                // hashtable makes each distinct key pass through bckey_ValKey_A only once, so
                // License1 and License3 holding the same key validate once. nAlgoId carries over
                // between passes, so a later key without a recognized prefix uses the id left by
                // an earlier one.
                int nProdCount = 1;
                while (true) {
                    strLicense = PelmeviaRegistry.GetRegistryValueAsString("Options", "License" + nProdCount.ToString(), "");
                    strLicense = strLicense.Replace("-", "");
                    strLicense = strLicense.Replace(" ", "");
                    strLicense = strLicense.Trim();
                    if ( bHonorPrevVersion ) {
                        if (strLicense.StartsWith("03")) {
                            nAlgoId = ALGO_ID3;
                        } else if (strLicense.StartsWith("04")) {
                            nAlgoId = ALGO_ID4;
                        } else if (strLicense.StartsWith("05")) {
                            nAlgoId = ALGO_ID5;
                        } else if (strLicense.StartsWith("06")) {
                            nAlgoId = ALGO_ID6;
                        } else if (strLicense.StartsWith("07")) {
                            nAlgoId = ALGO_ID7;
                        }
                    }
                    if (strLicense.Length == 0)
                    {
                        break;
                    }
                    if (!htMobileNumbers.ContainsKey(strLicense))
                    {
                        baLicense = System.Text.Encoding.ASCII.GetBytes(strLicense);
                        bckey_ValKey_A((uint)nAlgoId, baLicense);
                        WtMobileDevices mdType = mdDeviceType;
                        htMobileNumbers.Add(strLicense, strLicense);
                    }
                    nProdCount++;
                }
			}
			return nRetVal;
		}

		// v1 & v2
		public static bool IsPDA( int nAlgoId, string sLicenseKey ) {
			// The prefix override always applies here, before the empty check.
			if (sLicenseKey.StartsWith("03")) {
				nAlgoId = ALGO_ID3;
			} else if (sLicenseKey.StartsWith("04")) {
				nAlgoId = ALGO_ID4;
			} else if (sLicenseKey.StartsWith("05")) {
				nAlgoId = ALGO_ID5;
			}
			if (sLicenseKey.Length>0) 	{
				byte[] baLicense = System.Text.Encoding.ASCII.GetBytes(sLicenseKey);
				// Returns false for an empty key or when feature 2 is reported as 1. Any other
				// result, including a negative error, returns true.
				int nSupportsWindows = bckey_Supports_Feat_A((uint)nAlgoId, 2, baLicense);
				if ( nSupportsWindows == 1 ) {
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Lowercasing leaves the digit suffix unchanged, so this matches the EndsWith checks in
		/// ValidateKey: true only for keys ending in "01776".
		/// </summary>
		private static bool Check1776(string sKey) 
		{
			bool bRetVal=true;
			sKey = sKey.ToLower();
			if ( sKey.EndsWith( "01776" ) ) {
				bRetVal = true;
			} else {
				bRetVal = false;
			}
			return bRetVal;
		}

		/// <summary>
		/// Logs each library error at FATAL, which passes PelmeviaLogger's default ERROR threshold.
		/// It is still written only when LogFileName is set, and nothing is shown to the user.
		/// </summary>
		private static void InvalidKeyError(int nError) {
			
			switch (nError) 
			{
				case 0:   // no error
					// Blank key, assume ok, does not indicate demo mode
					PelmeviaLogger.Log(WtLogLevel.FATAL, "bcKeyError: 0 blank key");
					break;
				case -1:  // buffer does not contain exactly 25 bytes
					PelmeviaLogger.Log(WtLogLevel.FATAL, "bcKeyError: -1 invalid input string length"); 
					break;
				case -2:  // key algorithm ID not supported
					PelmeviaLogger.Log(WtLogLevel.FATAL, "bcKeyError: -2 invalid algorithm ID");					
					break;
				case -3:  // key generator internal error
					PelmeviaLogger.Log(WtLogLevel.FATAL, "bcKeyError: -3 error generating key");					
					break;
				case -4:  // key not generated for valid product and program
					PelmeviaLogger.Log(WtLogLevel.FATAL, "bcKeyError: -4 invalid product id");					
					break;
				case -5:  // verification of encryption failed; key is invalid
					PelmeviaLogger.Log(WtLogLevel.FATAL, "bcKeyError: -5 invalid verification key");					
					break;
				default: 
					PelmeviaLogger.Log(WtLogLevel.FATAL, "Unknown bcKey ErrorMsg: " + nError.ToString());					
					break;
			}
		}
	}
}
