/*
 * Numbered failure codes for the console installer, with explicit values starting at 1 and no zero
 * member.
 */
namespace Pelmevia.Mobile.AppInstaller
{
	/// <summary>
	/// Error code for console
	/// </summary>
	public enum ERRORCODE
	{
		NOT_ENOUGH_SPACE		= 1,
		DEVICE_NOT_CONNECT		= 2,
		PROGRAM_RUNNING			= 3,
		PATH_NOT_FOUND			= 4,
		FILE_NOT_FOUND			= 5,
		INSTALL_TIMEOUT			= 6,
		INSTALL_FAIL			= 7,
		EXCEPTION_ERROR			= 8,
		DB_NOT_INSTALL_PATH		= 9,
		DB_INSTALL_PATH_NOT_FOUND= 10		
	};
}
