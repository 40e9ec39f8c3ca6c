/*
 * Supplies the fixed English interface text for the mobile client as read-only static properties
 * on one class. The properties are grouped roughly by screen: keyboard menu, buttons, login, main
 * and about screens, device information, printer selection, custom field labels, data download and
 * synchronisation, and record lookups. Each property has only a getter that returns a string
 * literal, so there is no shared state, no initialisation order and nothing to reset, and callers
 * read a property wherever the text is needed. Some values are composite format strings with {0}
 * or {1} placeholders that callers fill through string.Format. Several values begin or end with a
 * newline or space so they can be joined to other text.
 */
namespace Pelmevia.Mobile.Resources
{
		
	/// <summary>
	/// Summary description for WtLanguageStrings.
	/// </summary>
	public class WtLanguageStrings
	{
 		
		/// <summary>
		/// Every member below follows this pattern: a static property with a getter only, no
		/// backing field and no setter, returning a literal. Reads cannot fail and cannot change
		/// the value, and since C# literals are interned, repeated reads give the same string
		/// instance.
		/// </summary>
		public static string  MENU_SHOW_KEYBOARD 			
		{
			get{return "Show Keyboard" ;}
		}
		public static string  MENU_HIDE_KEYBOARD 			
		{
			get{return "Hide Keyboard" ;}
		}
		public static string  OK_BUTTON 			
		{
			get{return "OK" ;}
		}
		public static string  CANCEL_BUTTON 			
		{
			get{return "Cancel" ;}
		}
		public static string  CLOSE_BUTTON 			
		{
			get{return "Close" ;}
		}
		public static string  SAVE_BUTTON 			
		{
			get{return "Save" ;}
		}
		public static string  EXIT_BUTTON 			
		{
			get{return "Exit" ;}
		}
		public static string  LOGIN_BUTTON 			
		{
			get{return "Login" ;}
		}
		public static string  CLEAR_BUTTON 			
		{
			get{return "Clear" ;}
		}
		public static string  RESET_SAVED_USER_BUTTON 			
		{
			get{return "Reset Saved User" ;}
		}

		/// <summary>
		/// The remember caption speaks of an email, which matches the login user label "Email:"
		/// further down rather than a user name, so both texts should change together.
		/// </summary>
		public static string  CHK_ACTIVATE_ONLY 			
		{
			get{return "Activate Only" ;}
		}
		public static string  CHK_REMEMBER 			
		{
			get{return "Remember Email" ;}
		}
		/// <summary>
		/// The two login titles differ only by authentication mode, so the text shown tells the
		/// user which login path is active.
		/// </summary>
		public static string  LOGON_WINDOWS_AUTH_TITLE 			
		{
			get{return "Windows Authentication Login" ;}
		}
		public static string  LOGON_REGULAR_TITLE 			
		{
			get{return "Package Tracker Login" ;}
		}
		public static string  PACKAGETRACKER_PPC_LOGON_TITLE 			
		{
			get{return "Package Tracker" ;}
		}
		public static string  PACKAGETRACKER_PPC_LOGON_INSTRUCTION 			
		{
			get{return "Log On" ;}
		}
		/// <summary>
		/// These login field labels end with a colon, so a caption placed beside an input box needs
		/// no punctuation of its own.
		/// </summary>
		public static string  PACKAGETRACKER_PPC_LOGON_DOMAIN 			
		{
			get{return "Domain:" ;}
		}
		public static string  PACKAGETRACKER_PPC_LOGON_USER 			
		{
			get{return "Email:" ;}
		}
		public static string  PACKAGETRACKER_PPC_LOGON_PASSWORD 			
		{
			get{return "Password:" ;}
		}
		public static string  PACKAGETRACKER_PPC_MAIN_TITLE 			
		{
			get{return "Package Tracker" ;}
		}
		/// <summary>
		/// This text is identical to the one returned by the mobile already-running property below;
		/// editing one without the other leaves two screens with different wording.
		/// </summary>
		public static string  PACKAGETRACKER_PPC_ALREADY_RUNNING 			
		{
			get{return "Package Tracker is already running." ;}
		}
		public static string  PACKAGETRACKER_PPC_MAIN_MENU_HELP 			
		{
			get{return "Help" ;}
		}
		public static string  PACKAGETRACKER_PPC_MAIN_MENU_ABOUT 			
		{
			get{return "About" ;}
		}
		/// <summary>
		/// The two status texts end with an ellipsis and hold no placeholders, so they can be shown
		/// as they are while a step is in progress.
		/// </summary>
		public static string  LOGIN_STATUS_CONNECTION 			
		{
			get{return "Testing connection..." ;}
		}
		public static string  LOGIN_STATUS_LOGGING_IN 			
		{
			get{return "Logging in..." ;}
		}
		public static string  GRID_NO_RECORDS_FOUND 			
		{
			get{return "No records found." ;}
		}
		public static string  FIND_BUTTON 			
		{
			get{return "Find" ;}
		}
		public static string  NEW_BUTTON 			
		{
			get{return "New" ;}
		}
		public static string  PACKAGETRACKER_PPC_SEARCH_TITLE 			
		{
			get{return "Search Info" ;}
		}
		/// <summary>
		/// The 500 in this message is fixed text, not a placeholder, so the number shown does not
		/// change if a threshold is changed anywhere else. The question is worded for a Yes/No
		/// answer, with No meaning the user goes back to change the search criteria.
		/// </summary>
		public static string  PACKAGETRACKER_PPC_SEARCH_OVER_500 			
		{
			get{return "The search has returned more than 500 matches, which will take a couple of minutes to process. Do you wish to proceed? If not, select No and modify your search criteria." ;}
		}
		public static string  PACKAGETRACKER_SET_UP_PRINTER_TITLE 			
		{
			get{return "Set Up Printer" ;}
		}
		public static string  PACKAGETRACKER_SET_UP_PRINTER 			
		{
			get{return "Please let us know your mobile label printer configuration information." ;}
		}
		public static string  PACKAGETRACKER_MOBILE_MAIN_TITLE 			
		{
			get{return "Package Tracker" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_PRODUCT_NAME 			
		{
			get{return "Package Tracker" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_ERROR_TITLE 			
		{
			get{return "Package Tracker Error" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_NO_INTERNET_DOWNLOAD_DATA 			
		{
			get{return "No internet connection to download data from service." ;}
		}
		public static string  PACKAGETRACKER_MOBILE_ALREADY_RUNNING 			
		{
			get{return "Package Tracker is already running." ;}
		}
		/// <summary>
		/// These three messages name the service.config file inside the text itself; if that file
		/// is renamed, all three literals need editing by hand.
		/// </summary>
		public static string  PACKAGETRACKER_MOBILE_SERVICECONFIG_NO_URL 			
		{
			get{return "Unable to find service url in service.config file." ;}
		}
		public static string  PACKAGETRACKER_MOBILE_SERVICECONFIG_NO_PASSWORD 			
		{
			get{return "Unable to find service login password in service.config file." ;}
		}
		public static string  PACKAGETRACKER_MOBILE_SERVICECONFIG_NO_LOGIN 			
		{
			get{return "Unable to find serivce login user in service.config file." ;}
		}
		public static string  PACKAGETRACKER_MOBILE_ERROR_UNKNOWN 			
		{
			get{return "Unknown error" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_VERSION 			
		{
			get{return "Application Version" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DB_VERSION 			
		{
			get{return "Database Version" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_BUILD_NO 			
		{
			get{return "Build" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_LOGGED_IN_AS 			
		{
			get{return "User Logged In" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_LICENSE 			
		{
			get{return "License" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_LICENSED_USER_COUNT 			
		{
			get{return "Licensed Users" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_COMPANY 			
		{
			get{return "Pelmevia Barcode Technologies" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_COPYRIGHT 			
		{
			get{return "(c) 2012 - 2014" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_NO_CONFIG 			
		{
			get{return "Failed to find service info.config." ;}
		}
		/// <summary>
		/// Long messages like this one contain no line breaks, so any wrapping depends on the
		/// control that shows them.
		/// </summary>
		public static string  PACKAGETRACKER_MOBILE_FAIL_TO_CONNECT_TO_SERVICE 			
		{
			get{return "Package Tracker failed to connect to the service on the server. Please make sure the Package Tracker Service is running and this device is accessible to the service via the networks." ;}
		}
		public static string  PACKAGETRACKER_MOBILE_FAIL_TO_DOWNLOAD_DATA 			
		{
			get{return "Package Tracker failed to download data from server." ;}
		}
		public static string  PACKAGETRACKER_MOBILE_MAIN_MENU_TOOL 			
		{
			get{return "Tools" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_MAIN_MENU_SETUP_PRINTER 			
		{
			get{return "Configure Printer" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_MAIN_MENU_DEVICE_INFO 			
		{
			get{return "Device Info" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_MAIN_MENU_HELP 			
		{
			get{return "Help" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_MAIN_MENU_ABOUT 			
		{
			get{return "About" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_WEB 			
		{
			get{return "http://www.waspbarcode.example" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_TITLE 			
		{
			get{return "Device Info" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_NA 			
		{
			get{return "N/A" ;}
		}
		/// <summary>
		/// Power status, platform, device name and unique ID labels end with a newline, so a value
		/// appended after them lands on its own line. For example, the power status label followed
		/// by "AC" shows "Device Power Status:" with "AC" on the next line.
		/// </summary>
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_POWER_STATUS 			
		{
			get{return "Device Power Status: \n" ;}
		}
		/// <summary>
		/// The battery labels end with a colon and a space instead, so an appended value such as
		/// "80%" stays on the same line as the label.
		/// </summary>
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_BATTERY_LIFE 			
		{
			get{return "Battery Life: " ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_BACKUP_BATTERY_LIFE 			
		{
			get{return "Backup Battery Life: " ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_PLATFORM 			
		{
			get{return "Device Platform: \n" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_8800CE 			
		{
			get{return "PPT8800 Windows CE" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_8800PPC 			
		{
			get{return "PPT8800 PocketPC" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_UNITECH 			
		{
			get{return "WPA 206" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_UNKNOWN 			
		{
			get{return "Unknown" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_NAME 			
		{
			get{return "Device Name: \n" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_DEVICE_INFO_UUID 			
		{
			get{return "Unique Unit ID: \n" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_HELP_TITLE 			
		{
			get{return "About" ;}
		}

		public static string  PACKAGETRACKER_MOBILE_YES 			
		{
			get{return "Yes" ;}
		}
		public static string  SELECT_A_LABEL_PRINTER 			
		{
			get{return "Select A Label Printer" ;}
		}
		public static string  SELECT_A_RECEIPT_PRINTER 			
		{
			get{return "Select A Receipt Printer" ;}
		}
		/// <summary>
		/// The three detail levels for each printer kind add to each other: level 0 only asks for a
		/// choice, level 1 also explains how to change the default later, and level 2 adds that the
		/// last printer is unavailable.
		/// </summary>
		public static string  SELECT_A_LABEL_PRINTER_DETAIL_0 			
		{
			get{return "Select the printer used to print labels. This printer will be your default label printer until it is changed." ;}
		}
		public static string  SELECT_A_RECEIPT_PRINTER_DETAIL_0 			
		{
			get{return "Select the printer used to print receipts. This printer will be your default receipt printer until it is changed." ;}
		}
		public static string  SELECT_A_LABEL_PRINTER_DETAIL_1 			
		{
			get{return "Select the printer used to print labels. This printer will be your default label printer until it is changed. You can change your default label printer by clicking on main menu and select 'Select Label Printer'." ;}
		}
		public static string  SELECT_A_RECEIPT_PRINTER_DETAIL_1 			
		{
			get{return "Select the printer used to print receipts. This printer will be your default receipt printer until it is changed. You can change your default receipt printer by clicking on main menu and select 'Select Receipt Printer'." ;}
		}
		/// <summary>
		/// {0} appears twice here, and string.Format fills both with the same argument. For
		/// example, with "P1" the text starts "P1 is your last selected label printer. P1 is not
		/// available at this moment." Calling string.Format with no arguments throws a
		/// FormatException, and showing the raw text leaves the braces visible.
		/// </summary>
		public static string  SELECT_A_LABEL_PRINTER_DETAIL_2 			
		{
			get{return "{0} is your last selected label printer. {0} is not available at this moment. Please select a printer listed below. This printer will be your default label printer until it is changed. You can change your default printer by clicking on main menu and select 'Select Label Printer'." ;}
		}
		public static string  SELECT_A_RECEIPT_PRINTER_DETAIL_2 			
		{
			get{return "{0} is your last selected receipt printer. {0} is not available at this moment. Please select a printer listed below. This printer will be your default receipt printer until it is changed. You can change your default printer by clicking on main menu and select 'Select Receipt Printer'." ;}
		}
		public static string  SELECT_A_PRINTER_WARNING 			
		{
			get{return "Please select a printer" ;}
		}
		/// <summary>
		/// These texts tell the user to press Yes or No, so the dialog that shows them should offer
		/// exactly those buttons. Yes means carrying on without printing, and No means stopping.
		/// </summary>
		public static string  PRINTER_NOTFOUND_CONTINUE_CHECKIN 			
		{
			get{return "There is either no printer available or you did not select a printer. Do you want to check in the item without printing the receipt? Click Yes button to continue, or No button to abort." ;}
		}
		public static string  PRINTER_NOTFOUND_CONTINUE_CHECKOUT 			
		{
			get{return "There is either no printer available or you did not select a printer. Do you want to check out the item without printing the receipt? Click Yes button to continue, or No button to abort." ;}
		}
		public static string  PRINTER_NOTFOUND_CONTINUE_ADD 			
		{
			get{return "There is either no printer available or you did not select a printer. Do you want to add the item without printing the label? Click Yes button to continue, or No button to abort." ;}
		}
		public static string  LABEL_PRINTER_NOTFOUND_CONTINUE_RECEIVE 			
		{
			get{return "There is either no printer available or you did not select a label printer. Do you want to receive the item without printing the label? Click Yes button to continue, or No button to abort." ;}
		}
		public static string  RECEIPT_PRINTER_NOTFOUND_CONTINUE_RECEIVE 			
		{
			get{return "There is either no printer available or you did not select a receipt printer. Do you want to receive the item without printing the receipt? Click Yes button to continue, or No button to abort." ;}
		}
		public static string  PRINTER_NOTFOUND_ITEMLABEL 			
		{
			get{return "There is either no printer available or you did not select a printer. Print label failed." ;}
		}
		public static string  CONNECT_PRINTER_FAILED 			
		{
			get{return "Failed to connect to printer. Please make sure your device can communicate with your printer." ;}
		}
		/// <summary>
		/// {0} takes the failure detail. For example, formatting with "Paper out" gives "Failed to
		/// print receipt : Paper out", including the space before the colon.
		/// </summary>
		public static string  PRINT_RECEIPT_FAILED 			
		{
			get{return "Failed to print receipt : {0}" ;}
		}
		public static string  PRINT_RECEIPT_LABEL 			
		{
			get{return "Print Receipt" ;}
		}
		public static string  NO_PRINTER_FOUND 			
		{
			get{return "Cannot find accessible printers." ;}
		}
		public static string  SELECT_PRINTER_LABEL 			
		{
			get{return "Select Printer" ;}
		}

		/// <summary>
		/// The custom field labels run from 1 to 10 for text, 1 to 5 for numbers and 1 to 5 for
		/// dates. The digit in each value matches the digit in its property name, and each ends
		/// with a colon like the login labels.
		/// </summary>
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT1_LABEL 			
		{
			get{return "Custom Text 1:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT2_LABEL 			
		{
			get{return "Custom Text 2:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT3_LABEL 			
		{
			get{return "Custom Text 3:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT4_LABEL 			
		{
			get{return "Custom Text 4:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT5_LABEL 			
		{
			get{return "Custom Text 5:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT6_LABEL 			
		{
			get{return "Custom Text 6:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT7_LABEL 			
		{
			get{return "Custom Text 7:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT8_LABEL 			
		{
			get{return "Custom Text 8:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT9_LABEL 			
		{
			get{return "Custom Text 9:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFTEXT10_LABEL 			
		{
			get{return "Custom Text 10:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFNUM1_LABEL 			
		{
			get{return "Custom No 1:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFNUM2_LABEL 			
		{
			get{return "Custom No 2:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFNUM3_LABEL 			
		{
			get{return "Custom No 3:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFNUM4_LABEL 			
		{
			get{return "Custom No 4:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFNUM5_LABEL 			
		{
			get{return "Custom No 5:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFDATE1_LABEL 			
		{
			get{return "Custom Date 1:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFDATE2_LABEL 			
		{
			get{return "Custom Date 2:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFDATE3_LABEL 			
		{
			get{return "Custom Date 3:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFDATE4_LABEL 			
		{
			get{return "Custom Date 4:" ;}
		}
		public static string  PACKAGETRACKER_MOBILE_USRDEFDATE5_LABEL 			
		{
			get{return "Custom Date 5:" ;}
		}

		/// <summary>
		/// The message tells the user that downloading is blocked until they upgrade, and it asks a
		/// yes-or-no question, so it fits a Yes/No prompt.
		/// </summary>
		public static string  MOBILE_UPGRADE_AVAILABLE_ASK_UPGRADE 			
		{
			get{return "A Package Tracker update is available for this mobile device. You must upgrade before you can download data. Would you like to upgrade now?" ;}
		}
		public static string  IPSYNC_PROGRESS_GET_CAB_FILE 			
		{
			get{return "Download CAB to My Documents.." ;}
		}
		public static string  IPSYNC_DOWNLOAD_CAB_SUCCESS 			
		{
			get{return "Download completed. The program will close and install the latest version." ;}
		}
		public static string  PACKAGETRACKER_PPC_ERROR_TITLE 			
		{
			get{return "Package Tracker" ;}
		}
		/// <summary>
		/// The trailing space keeps a separator when further text, such as an error detail, is
		/// joined after this message.
		/// </summary>
		public static string  ERROR_RETRIEVING_PRIVILEGES 			
		{
			get{return "Error retrieving privileges. " ;}
		}
		public static string  ERROR_NO_MOBILE_PRIVILEGES 			
		{
			get{return "You don't have any privileges on the mobile device." ;}
		}
		public static string  PACKAGETRACKER_PPC_SELECT_ONE_RECORD 			
		{
			get{return "Please select a record from the list and click OK." ;}
		}
		/// <summary>
		/// {0} takes the kind of record that was looked up. For example, formatting with "Location"
		/// gives "No Location matches. Would you like to search for one?" The recipients text is
		/// the same literal, so only the argument tells the two apart.
		/// </summary>
		public static string  LOCATIONS_NO_MATCHING_TRY_SEARCH 			
		{
			get{return "No {0} matches. Would you like to search for one?" ;}
		}
		public static string  RECIPIENTS_NO_MATCHING_TRY_SEARCH 			
		{
			get{return "No {0} matches. Would you like to search for one?" ;}
		}
		/// <summary>
		/// Unlike the two texts above, this one offers no search and points the user to the
		/// drop-down list instead.
		/// </summary>
		public static string  CARRIERS_NO_MATCHING 			
		{
			get{return "No {0} matches. Please select one from the drop down list." ;}
		}
		public static string  SIGNATURE_FAILED_TO_SAVE 			
		{
			get{return "Error saving the signature." ;}
		}
		public static string  PACKAGETRACKER_MOBILE_RECIPIENT_EMAIL_EXISTED 			
		{
			get{return "This email address already exists for another {0}." ;}
		}
		public static string  PACKAGETRACKER_MOBILE_RECIPIENT_EXISTED 			
		{
			get{return "This {0} already exists." ;}
		}
		/// <summary>
		/// Two placeholders split by a newline. For example, formatting with "Item" and "Custom
		/// Text 1" gives "Item:" on one line and "Custom Text 1 required." on the next. Supplying
		/// only one argument makes string.Format throw a FormatException.
		/// </summary>
		public static string  PACKAGETRACKER_MOBILE_CUSTOM_FIELD_REQUIRED 			
		{
			get{return "{0}:\n{1} required." ;}
		}
		public static string  PACKAGETRACKER_PPC_SAVE_RECIPIENT_FAILED 			
		{
			get{return "Save {0} failed." ;}
		}
		public static string  RECEIVE_TRACKNUMBER_NOT_VALID 			
		{
			get{return "{0} is not valid." ;}
		}
		/// <summary>
		/// The placeholders are filled in order: {0} is the kind of record and {1} the field that
		/// was searched. For example, "Package" and "tracking number" give "A Package with this
		/// tracking number was not found."
		/// </summary>
		public static string  TRANX_TRACKNUMBER_NOT_VALID 			
		{
			get{return "A {0} with this {1} was not found." ;}
		}
		public static string  MOBILE_PRINTER_CONNECT_FAILED 			
		{
			get{return "Failed to connect to mobile printer. Please make sure your printer is on and your device can connect to the printer." ;}
		}
		/// <summary>
		/// The text says pending data must sync first and that a download can be tried again later,
		/// so it fits a plain notice rather than a question.
		/// </summary>
		public static string  IPSYNC_TRANX_PENDING_CANNOT_DOWNLOAD 			
		{
			get{return "Cannot download data at this time. There is data on the mobile device that needs to be synchronized first. Please wait for the synchronization to complete before you can try to download data." ;}
		}
		public static string  IPSYNC_DOWNLOAD_TITLE 			
		{
			get{return "Download Data" ;}
		}
		public static string  IPSYNC_PROGRESS_CONNECTING 			
		{
			get{return "Connecting..." ;}
		}
		public static string  IPSYNC_PROGRESS_COPYING 			
		{
			get{return "Copying..." ;}
		}
		public static string  IPSYNC_DOWNLOAD_DATA_FILE 			
		{
			get{return "Getting data file" ;}
		}
		public static string  IPSYNC_DOWNLOAD_TRANS_FILE 			
		{
			get{return "Getting transaction file" ;}
		}
		public static string  IPSYNC_DOWNLOAD_SUCCESS 			
		{
			get{return "Download Data completed." ;}
		}
		/// <summary>
		/// Unlike the message below, this one only says that a connection and a download are
		/// needed; it says nothing about logging out.
		/// </summary>
		public static string  USER_LICENSE_INVALID_MUST_DNLD 			
		{
			get{return "Since your user licenses have changed, you must have a valid connection to download data." ;}
		}
		/// <summary>
		/// The leading newline means this sentence starts on a fresh line when it is appended after
		/// another message, such as an error detail.
		/// </summary>
		public static string  USER_LICENSE_INVALID_EXIT_APP 			
		{
			get{return "\nYou do not have a valid user license. The application will now log out." ;}
		}

		/// <summary>
		/// The request to check an item fits a list where rows are chosen with check boxes rather
		/// than by highlighting one row.
		/// </summary>
		public static string  SEARCH_FORM_PLEASE_SELECT_ITEM 			
		{
			get{return "Please select an item by checking it." ;}
		}
	}
		
}
