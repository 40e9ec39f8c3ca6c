// Part of the IPSync service stand-in: the operations the device's sync engine and the desktop
// installer call, doing the real work on the stand-in's own store.
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Linq;
using Pelmevia.IPSyncMobile.IPSyncService;
using Pelmevia.Utility;

namespace Pelmevia.IPSyncServer
{
    public class IPSyncService
    {
        public const int GET_DATA = 1000, GET_TRAN = 1001, PUSH_TRAN = 1002, PROC_TRAN = 1003, GET_PROC_XML = 1004, PUSH_TRAN_STRING = 1005, GET_CAB_FILE = 2000;
        public const int MobileVersionTooLow = -55001, UserLicenseInvalid = -52914;

        private class Session
        {
            public string Login;
            public int UserId;
            public int CompanyId;
            public bool IsAdmin;
        }

        private readonly Store m_Store;
        private readonly string m_sWorkFolder;
        private readonly Version m_MinimumAppVersion;
        private readonly string m_sCabFolder;
        private readonly Dictionary<string, Session> m_Sessions = new Dictionary<string, Session>();

        public IPSyncService(Store store, string sWorkFolder, Version minimumAppVersion, string sCabFolder)
        {
            m_Store = store;
            m_sWorkFolder = sWorkFolder;
            m_MinimumAppVersion = minimumAppVersion;
            m_sCabFolder = sCabFolder;
            Directory.CreateDirectory(sWorkFolder);
        }

        private static PelmeviaError Error(string sDesc, int nCode = 0)
        {
            return new PelmeviaError { ErrorDesc = sDesc, ErrorCode = nCode, ErrorCodeSpecified = nCode != 0, Source = "IPSyncServer" };
        }

        private Session Find(string sToken)
        {
            lock (m_Sessions)
            {
                Session session;
                return sToken != null && m_Sessions.TryGetValue(sToken, out session) ? session : null;
            }
        }

        private void Open(string sToken, Session session)
        {
            lock (m_Sessions) m_Sessions[sToken] = session;
        }

        /// <summary>The device's sync login: opens the token when login and encrypted password match.</summary>
        public void Login(string token, string login, string password, out int userId, out bool isAdmin, out PelmeviaError error)
        {
            object[] row = m_Store.Use(conn => Store.Query(conn, "SELECT password, user_id, company_id, is_admin FROM ipsync_users WHERE login = @p0", login).FirstOrDefault());
            userId = -1;
            isAdmin = false;
            error = null;
            if (row == null || PelmeviaCrypt.Encrypt(Convert.ToString(row[0])) != password)
            {
                error = Error("Invalid login or password.");
                return;
            }
            Session session = new Session { Login = login, UserId = Convert.ToInt32(row[1]), CompanyId = Convert.ToInt32(row[2]), IsAdmin = Convert.ToBoolean(row[3]) };
            Open(token, session);
            userId = session.UserId;
            isAdmin = session.IsAdmin;
        }

        public void TestServiceConnection(out bool connected, out bool isAdmin)
        {
            connected = true;
            isAdmin = true;
        }

        public void TestTokenConnection(string token, out bool tokenValid, out bool isAdmin)
        {
            Session session = Find(token);
            tokenValid = session != null;
            isAdmin = session != null && session.IsAdmin;
        }

        /// <summary>The installer's server login: a user of the data with its encrypted password.</summary>
        public int InstallerLogin(string connectionId, string login, string password, out PelmeviaError error)
        {
            error = null;
            object[] row = m_Store.Use(conn => Store.Query(conn, "SELECT user_password, user_id, company_id FROM users WHERE user_logon = @p0 AND record_status = 1", login).FirstOrDefault());
            if (row == null || PelmeviaCrypt.Encrypt(Convert.ToString(row[0])) != password)
            {
                error = Error("Invalid login or password.");
                return -1;
            }
            Open(connectionId, new Session { Login = login, UserId = Convert.ToInt32(row[1]), CompanyId = Convert.ToInt32(row[2]) });
            return Convert.ToInt32(row[1]);
        }

        /// <summary>The sync login a device of the logged-in user's company uses, with its encrypted password.</summary>
        public int GetIPSyncUser(string connectionId, out string logon, out string password, out PelmeviaError error)
        {
            logon = null;
            password = null;
            error = null;
            Session session = Find(connectionId);
            if (session == null)
            {
                error = Error("Not logged in.");
                return -1;
            }
            object[] row = m_Store.Use(conn => Store.Query(conn, "SELECT login, password FROM ipsync_users WHERE company_id = @p0 ORDER BY login", session.CompanyId).FirstOrDefault());
            if (row == null)
            {
                error = Error("The company has no IPSync user.");
                return 0;
            }
            logon = Convert.ToString(row[0]);
            password = PelmeviaCrypt.Encrypt(Convert.ToString(row[1]));
            return 1;
        }

        /// <summary>
        /// Whether the company's user licence covers this sync login: its logins, in order, are
        /// covered up to the company's licensed_users.
        /// </summary>
        private bool LicenceCovers(Session session)
        {
            return m_Store.Use(conn =>
            {
                object[] company = Store.Query(conn, "SELECT licensed_users FROM company WHERE company_id = @p0", session.CompanyId).FirstOrDefault();
                int nLicensed = company == null || company[0] is DBNull ? 0 : Convert.ToInt32(company[0]);
                List<string> logins = Store.Query(conn, "SELECT login FROM ipsync_users WHERE company_id = @p0 ORDER BY login", session.CompanyId).Select(r => Convert.ToString(r[0])).ToList();
                int nPosition = logins.FindIndex(l => string.Equals(l, session.Login, StringComparison.OrdinalIgnoreCase));
                return nPosition >= 0 && nPosition < nLicensed;
            });
        }

        private string WorkFile(string sName)
        {
            return Path.Combine(m_sWorkFolder, Path.GetFileName(sName));
        }

        private static string MD5Of(string sFile)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(sFile))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>Answers a file for the device to download in chunks.</summary>
        private void Serve(IPSyncOperation op, string sFile)
        {
            op.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Download;
            op.DataTransferDirectionSpecified = true;
            op.ServiceFileName = Path.GetFileName(sFile);
            op.ServiceFileSize = new FileInfo(sFile).Length;
            op.ServiceFileMD5 = MD5Of(sFile);
        }

        public IPSyncOperation RunCommand(string token, IPSyncOperation op)
        {
            op.ErrorList = new PelmeviaError[0];
            Session session = Find(token);
            try
            {
                if (session == null)
                {
                    op.ErrorList = new[] { Error("Not logged in.") };
                    return op;
                }
                Version version;
                if ((op.Command == GET_DATA || op.Command == GET_TRAN) && Version.TryParse(op.InCommandBytes, out version) && version < m_MinimumAppVersion)
                {
                    op.ErrorList = new[] { Error("The mobile version " + version + " is under the server's minimum " + m_MinimumAppVersion + ".", MobileVersionTooLow) };
                    return op;
                }
                if (op.Command >= GET_DATA && op.Command <= PUSH_TRAN_STRING && !LicenceCovers(session))
                {
                    op.ErrorList = new[] { Error("The user licence does not cover this device.", UserLicenseInvalid) };
                    return op;
                }
                switch (op.Command)
                {
                    case GET_DATA:
                    case GET_TRAN:
                        string sFile = WorkFile(Guid.NewGuid().ToString("N") + ".sdf");
                        m_Store.BuildDeviceFile(op.Command == GET_DATA ? Store.DataSchema : Store.TrSchema, session.CompanyId, sFile);
                        Serve(op, sFile);
                        break;
                    case PUSH_TRAN:
                        op.ServiceFileName = "UP" + Guid.NewGuid().ToString("N") + ".xml";
                        File.WriteAllBytes(WorkFile(op.ServiceFileName), new byte[0]);
                        op.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Upload;
                        op.DataTransferDirectionSpecified = true;
                        break;
                    case PROC_TRAN:
                        op.OutCommandBytes = TakeSnapshot(session, File.ReadAllText(WorkFile(op.ServiceFileName)));
                        break;
                    case PUSH_TRAN_STRING:
                        op.OutCommandBytes = TakeSnapshot(session, op.InCommandBytes);
                        break;
                    case GET_PROC_XML:
                        Serve(op, WorkFile(op.InCommandBytes));
                        break;
                    case GET_CAB_FILE:
                        string sCab = Directory.GetFiles(m_sCabFolder, "*.cab").FirstOrDefault();
                        if (sCab == null)
                        {
                            op.ErrorList = new[] { Error("No CAB file on the server.") };
                            break;
                        }
                        string sServed = WorkFile(Guid.NewGuid().ToString("N") + ".cab");
                        File.Copy(sCab, sServed);
                        Serve(op, sServed);
                        break;
                    default:
                        op.ErrorList = new[] { Error("Unknown command " + op.Command + ".") };
                        break;
                }
            }
            catch (Exception ex)
            {
                op.ErrorList = new[] { Error(ex.Message) };
            }
            return op;
        }

        public IPSyncOperation RunCommandCompleted(string token, IPSyncOperation op)
        {
            if (op.ErrorList == null) op.ErrorList = new PelmeviaError[0];
            return op;
        }

        public void IPSyncUploadFile(string token, IPSyncOperation op, byte[] data, out int uploaded, out bool valid)
        {
            uploaded = 0;
            valid = Find(token) != null && File.Exists(WorkFile(op.ServiceFileName));
            if (!valid) return;
            using (FileStream stream = new FileStream(WorkFile(op.ServiceFileName), FileMode.Append))
            {
                stream.Write(data, 0, data.Length);
            }
            uploaded = data.Length;
        }

        public IPSyncOperation IPSyncUploadFileEnded(string token, IPSyncOperation op)
        {
            string sFile = WorkFile(op.ServiceFileName);
            op.ServiceFileSize = new FileInfo(sFile).Length;
            op.ServiceFileMD5 = MD5Of(sFile);
            if (op.ErrorList == null) op.ErrorList = new PelmeviaError[0];
            return op;
        }

        public byte[] IPSyncDownloadChunk(string token, IPSyncOperation op, long position, bool lastReturnedBlock, int chunkSize, bool incremental, out PelmeviaError error)
        {
            error = null;
            if (Find(token) == null)
            {
                error = Error("Not logged in.");
                return null;
            }
            using (FileStream stream = File.OpenRead(WorkFile(op.ServiceFileName)))
            {
                stream.Position = position;
                byte[] buffer = new byte[Math.Max(0, Math.Min(chunkSize, stream.Length - position))];
                int nRead = 0;
                while (nRead < buffer.Length) nRead += stream.Read(buffer, nRead, buffer.Length - nRead);
                return buffer;
            }
        }

        /// <summary>
        /// Takes the rows of a device's snapshot (sdf_table elements of column elements) into the
        /// store, each replacing the row of the same row_id, and writes the file of the row_ids
        /// taken, as the device reads it. Returns that file's name.
        /// </summary>
        private string TakeSnapshot(Session session, string sXml)
        {
            XDocument snapshot = XDocument.Parse(sXml);
            HashSet<string> trTables = new HashSet<string>(Store.Tables(Store.TrSchema), StringComparer.OrdinalIgnoreCase);
            XElement result = new XElement("NewDataSet");
            CultureInfo en = new CultureInfo("en-US");
            m_Store.Use(conn =>
            {
                foreach (XElement row in snapshot.Root.Elements().Where(e => e.Name.LocalName.StartsWith("sdf_")))
                {
                    string sTable = row.Name.LocalName.Substring(4);
                    if (!trTables.Contains(sTable)) continue;
                    Dictionary<string, string> columns = Store.Columns(conn, sTable);
                    List<string> names = new List<string>();
                    List<object> values = new List<object>();
                    foreach (XElement cell in row.Elements().Where(c => columns.ContainsKey(c.Name.LocalName)))
                    {
                        string sType = columns[cell.Name.LocalName];
                        string sText = cell.Value;
                        object value;
                        if (sText.Length == 0) value = sType.Contains("char") ? (object)"" : DBNull.Value;
                        else if (sType == "datetime") value = DateTime.ParseExact(sText, "MM/dd/yyyy HH:mm:ss", en);
                        else if (sType == "image") value = Convert.FromBase64String(sText);
                        else if (sType == "bit") value = bool.Parse(sText);
                        else if (sType == "int") value = int.Parse(sText, CultureInfo.InvariantCulture);
                        else value = sText;
                        names.Add(cell.Name.LocalName);
                        values.Add(cell.Name.LocalName == "edit_status" ? (object)0 : value);
                    }
                    string sRowId = (string)row.Element("row_id");
                    if (string.IsNullOrEmpty(sRowId)) continue;
                    Store.Execute(conn, "DELETE FROM " + sTable + " WHERE row_id = @p0", sRowId.ToLowerInvariant());
                    Store.Execute(conn, "INSERT OR REPLACE INTO " + sTable + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", names.Select((n, i) => "@p" + i)) + ")", values.ToArray());
                    result.Add(new XElement(row.Name, new XElement("row_id", sRowId)));
                }
                return 0;
            });
            string sName = "DNProc" + Guid.NewGuid().ToString("N") + ".xml";
            result.Save(WorkFile(sName));
            return sName;
        }
    }
}
