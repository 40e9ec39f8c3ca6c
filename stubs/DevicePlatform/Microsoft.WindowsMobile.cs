// Stand-in for Microsoft.WindowsMobile.Forms and Microsoft.WindowsMobile.Status: the device's
// camera is a folder of pictures, named by the environment variable CAMERA_FOLDER. A capture takes
// the newest picture in it as a new file under DefaultFileName in the temporary folder, as a
// camera writes a new file; without the folder there is no camera.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public enum CameraCaptureMode
    {
        Still,
        VideoOnly,
        VideoWithAudio
    }

    public class CameraCaptureDialog : Component
    {
        public Form Owner { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultFileName { get; set; }
        public string Title { get; set; }
        public CameraCaptureMode Mode { get; set; }
        public string FileName { get; private set; }

        internal static string Folder
        {
            get { return Environment.GetEnvironmentVariable("CAMERA_FOLDER"); }
        }

        public DialogResult ShowDialog()
        {
            if (string.IsNullOrEmpty(Folder) || !Directory.Exists(Folder)) return DialogResult.Cancel;
            FileInfo picture = new DirectoryInfo(Folder).GetFiles()
                .Where(f => new[] { ".jpg", ".jpeg", ".png", ".bmp", ".gif" }.Contains(f.Extension.ToLowerInvariant()))
                .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            if (picture == null) return DialogResult.Cancel;
            FileName = Path.Combine(Path.GetTempPath(), string.IsNullOrEmpty(DefaultFileName) ? Guid.NewGuid().ToString("N") + picture.Extension : DefaultFileName);
            picture.CopyTo(FileName, true);
            return DialogResult.OK;
        }
    }
}

namespace Microsoft.WindowsMobile.Status
{
    public static class SystemState
    {
        public static bool CameraPresent
        {
            get
            {
                string sFolder = Microsoft.WindowsMobile.Forms.CameraCaptureDialog.Folder;
                return !string.IsNullOrEmpty(sFolder) && Directory.Exists(sFolder);
            }
        }
    }
}
