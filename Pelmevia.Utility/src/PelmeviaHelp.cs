/*
 * Opens the application's help, either as a compiled HTML Help file or by launching a separate
 * executable; Initialize picks which one from the ending of the path. Initialize must run before
 * any Show method, because each one reads the stored path and type. Until then the type defaults
 * to Chm and the path is null. In the Chm case each Show method calls the Windows HTML Help APIs.
 * Otherwise it starts the stored file as a process with a fixed window argument, or shows a
 * message box if the file is missing. An empty catch swallows every exception, so failures are
 * silent.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;

namespace Pelmevia.Utility
{
	/// <summary>
	/// Manages popping up help
	/// </summary>
	public class PelmeviaHelp
	{
		/// <summary>
		/// Set when the static fields initialize and again after each CHM topic call that goes
		/// through. ShowHelpTopic ignores CHM requests that come less than one second after this
		/// time.
		/// </summary>
		public static DateTime m_LastRequest = DateTime.Now;
		private static string m_sHelpChmFile;
		enum HelpFileType { Chm, AdobeAirExe };
		private static HelpFileType m_helpFileType;

		#region public properties
		public static string HelpChmFile
		{
			get { return m_sHelpChmFile; }
		}
		#endregion

		#region constructor
		public PelmeviaHelp()
		{
		}

		/// <summary>
		/// The suffix test ignores case and has no dot, so "Guide.CHM" and even "notachm" select
		/// Chm, while "guide.exe" or any other ending selects the executable path. A null argument
		/// is stored first, and then ToLower throws.
		/// </summary>
		public static void Initialize(string sHelpChmFile)
		{
			m_sHelpChmFile = sHelpChmFile;
			if (sHelpChmFile.ToLower().EndsWith("chm"))
			{
				m_helpFileType = HelpFileType.Chm;
			}
			else
			{
				m_helpFileType = HelpFileType.AdobeAirExe;
			}
		}
		#endregion

		/// <summary>
		/// Shows the help to the user by opening a new help file
		/// </summary>
		[DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpA", CharSet=CharSet.Ansi)]
		private static extern long HtmlHelpA(IntPtr hWndCaller, string sHelpFileName, int lCommand, int dwData);		
		
		public static void ShowHelpTopic(int eTopicID)
		{
			try
			{
				if (m_helpFileType == HelpFileType.Chm)
				{
					// Requests inside the one-second window are dropped, not queued. The timestamp
					// moves only when a call is actually made.
					if ((DateTime.Now - m_LastRequest).TotalSeconds > 1)
					{
						// HH_HELP_CONTEXT asks HTML Help to open the topic mapped to the numeric
						// context id passed as the last argument, here eTopicID.
						const int HH_HELP_CONTEXT = 15;
						HtmlHelpA(IntPtr.Zero, m_sHelpChmFile, HH_HELP_CONTEXT, eTopicID);
						m_LastRequest = DateTime.Now;
					}
				}
				else
				{
					if (File.Exists(m_sHelpChmFile))
					{
						Process p = new Process();
						p.StartInfo.FileName = m_sHelpChmFile;
						// The topic id is appended after mapnumber, so id 120 gives the arguments
						// ending in "mapnumber 120".
						p.StartInfo.Arguments = @"-csh window ""PelmeviaHelpWindow"" mapnumber " + eTopicID;
						p.Start();
					}
					else
					{
						MessageBox.Show("Could not find " + m_sHelpChmFile, "Error", 
							MessageBoxButtons.OK, MessageBoxIcon.Error); 
					}
				}
			}
			catch {}
		}

		public static void ShowHelpKeyword(Control cControl, string sKeyword)
		{
			try
			{
				if (m_helpFileType == HelpFileType.Chm)
				{
					// The CHM index is searched for sKeyword; the executable branch opens its
					// window without the keyword.
					Help.ShowHelp(cControl, m_sHelpChmFile, HelpNavigator.KeywordIndex, sKeyword);
				}
				else
				{
					if (File.Exists(m_sHelpChmFile))
					{
						Process p = new Process();
						p.StartInfo.FileName = m_sHelpChmFile;
						p.StartInfo.Arguments = @"-csh window ""PelmeviaHelpWindow"" ";
						p.Start();
					}
					else
					{
						MessageBox.Show("Could not find " + m_sHelpChmFile, "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			} catch {}
		}

		/// <summary>
		/// Shows the help to the user by opening a new help file
		/// </summary>
		public static void ShowHelpIndex(Control cControl)
		{
			try
			{
				if (m_helpFileType == HelpFileType.Chm)
				{
					Help.ShowHelp(cControl, m_sHelpChmFile, HelpNavigator.Index);
				}
				else
				{
					if (File.Exists(m_sHelpChmFile))
					{
						Process p = new Process();
						p.StartInfo.FileName = m_sHelpChmFile;
						p.StartInfo.Arguments = @"-csh window ""PelmeviaHelpWindow"" ";
						p.Start();
					}
					else
					{
						MessageBox.Show("Could not find " + m_sHelpChmFile, "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			} catch {}
		}

		/// <summary>
		/// Shows the help to the user by opening a new help file
		/// </summary>
		public static void ShowHelpSearch(Control cControl)
		{
			try
			{
				if (m_helpFileType == HelpFileType.Chm)
				{
					Help.ShowHelp(cControl, m_sHelpChmFile, HelpNavigator.Find, "unused, but must be present for success");
				}
				else
				{
					if (File.Exists(m_sHelpChmFile))
					{
						Process p = new Process();
						p.StartInfo.FileName = m_sHelpChmFile;
						p.StartInfo.Arguments = @"-csh window ""PelmeviaHelpWindow"" ";
						p.Start();
					}
					else
					{
						MessageBox.Show("Could not find " + m_sHelpChmFile, "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			} catch {}

		}
		
		/// <summary>
		/// Shows the help to the user by opening a new help file
		/// </summary>
		public static void ShowHelpTableOfContents(Control cControl)
		{
			try
			{
				if (m_helpFileType == HelpFileType.Chm)
				{
					Help.ShowHelp(cControl, m_sHelpChmFile, HelpNavigator.TableOfContents);
				}
				else
				{
					if (File.Exists(m_sHelpChmFile))
					{
						Process p = new Process();
						p.StartInfo.FileName = m_sHelpChmFile;
						// Unlike the index and search methods, this branch passes map number 0
						// explicitly.
						p.StartInfo.Arguments = @"-csh window ""PelmeviaHelpWindow"" mapnumber 0";
						p.Start();
					}
					else
					{
						MessageBox.Show("Could not find " + m_sHelpChmFile, "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}

			}
			catch {}
		}
	}
}
