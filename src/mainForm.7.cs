/*
 * Holds mainForm's shared state and its start-up. On load the form reads the binary and database
 * folders from the program's registry key. From them it builds the paths of the whitelist, log and
 * temp SQLite databases and of the user guide, attaches the column sorter and fills the view. Each
 * tab change reattaches the same sorter and fills the view again. The file also carries platform
 * helpers for the system drive root and for opening the guide, and a static PE entropy scorer that
 * uses no form state.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AppcGui_new_
{
    public partial class mainForm : System.Windows.Forms.Form
    {
        private string DBDir;
        private string helpDoc;
        private string keyVal;
        private string keyValjre;
        private int lastItm;
        /// <summary>
        /// The same instance is reattached on load and on every tab change, so the column and order
        /// it holds carry over from one refresh to the next.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter = new ListViewColumnSorter();
        public static int appOpr;
        public static int analyseOn;
        private bool dbOpr;
        public static SQLiteCommand sql_cmd2;
        public static SQLiteConnection sqlite_con_temp;
        public static SQLiteCommand sqlite_cmd_temp;
        public static SQLiteDataReader sqlite_DR_temp;
        private ListView listView;
        private int focus;
        private int selectedNoRow;
        private string[] rowAppName = new string[20];
        private string[] rowHash = new string[20];
        private string[] rowDetails = new string[20];
        private bool editVisible;
        // How long a start or stop of the enforcement service is waited for before it is reported.
        private static readonly TimeSpan ServiceTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Asks Windows File Protection whether a system file is protected. The DLL is loaded at
        /// the first call, not when the form is created.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("sfc.dll")]
        private static extern bool SfcIsFileProtected(IntPtr RpcHandle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string ProtFileName);

        /// <summary>
        /// The system drive's root: that of the system folder on Windows, the file-system root under
        /// Mono on Linux, where the system folder is "".
        /// </summary>
        private static string SystemDriveRoot
        {
            // On Windows a system folder of C:\Windows\System32 gives C:\.
            get { return Environment.OSVersion.Platform == PlatformID.Unix ? "/" : Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System)); }
        }

        private void OpenHelpDoc()
        {
            // On Linux the guide is handed to xdg-open, quoted so that a path with spaces stays
            // one argument. On Windows the shell opens the .html file with its associated program.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + helpDoc + "\"");
            else
                Process.Start(helpDoc);
        }

        public mainForm()
        {
            InitializeComponent();
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
            RegistryKey appcKey = Registry.LocalMachine.OpenSubKey("software\\SELLAZA Hyderabad\\AppSamvid\\");
            string AppcBinDir = (string)appcKey.GetValue("AppcBinPath");
            DBDir = (string)appcKey.GetValue("AppcDBPath");
            // The registry values are joined with no separator added, so AppcDBPath and
            // AppcBinPath must end in one. For example, a DB path of /var/appc/ gives
            // /var/appc/appc.db.
            ScanList = DBDir + "appc.db";
            helpDoc = AppcBinDir + "UserGuide.html";
            // New=False expects the log and temp databases to exist already. The connections are
            // only created here; they are not opened.
            sqlite_con_log = new SQLiteConnection("Data Source=" + DBDir + "log.db;Version=3;New=False;Compress=True;");
            sqlite_con_temp = new SQLiteConnection("Data Source=" + DBDir + "temp.db;Version=3;New=False;Compress=True;");
            scanListView.ListViewItemSorter = lvwColumnSorter;
            // Calls the refresh-link handler directly, with null event args, to fill the view once
            // at start.
            Refresh_LinkClicked(sender, null);
        }

        private void appctabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // editVisible is set before the refresh runs.
            editVisible = appctabControl.SelectedTab == Edit;
            scanListView.ListViewItemSorter = lvwColumnSorter;
            Refresh_LinkClicked(sender, null);
        }

        /// <summary>
        /// Reads a PE image and scores it by the highest Shannon entropy (bits per byte) of the raw
        /// data of its sections; packed or encrypted code scores above 7. Returns false, with score
        /// 0, when the file cannot be read or is not a PE image.
        /// </summary>
        public static bool IsFileMalicious(string path, out double score, out bool isMalicious)
        {
            score = 0.0;
            isMalicious = false;
            byte[] image;
            try
            {
                image = File.ReadAllBytes(path);
            }
            catch (Exception)
            {
                return false;
            }
            // A DOS header is at least 0x40 bytes long and starts with MZ; the offset of the PE
            // header is read from 0x3C.
            if (image.Length < 0x40 || image[0] != 'M' || image[1] != 'Z')
                return false;
            int pe = BitConverter.ToInt32(image, 0x3C);
            // The offset must leave room for the 4-byte signature and the 20-byte file header.
            // 0x00004550 is the signature PE\0\0 read little-endian.
            if (pe < 0 || pe > image.Length - 24 || BitConverter.ToUInt32(image, pe) != 0x00004550)
                return false;
            // NumberOfSections sits 6 bytes into the header and SizeOfOptionalHeader sits at 20.
            // The section table follows the 24 bytes of signature and file header plus the
            // optional header.
            int sections = BitConverter.ToUInt16(image, pe + 6);
            long table = pe + 24 + BitConverter.ToUInt16(image, pe + 20);
            // Each section header is 40 bytes. The loop stops at the declared count or when the
            // next header would run past the end of the file.
            for (int i = 0; i < sections && table + 40 * (i + 1) <= image.Length; i++)
            {
                // SizeOfRawData is at +16 of the section header and PointerToRawData at +20.
                long size = BitConverter.ToUInt32(image, (int)(table + 40 * i + 16));
                long offset = BitConverter.ToUInt32(image, (int)(table + 40 * i + 20));
                // The size is clipped to the end of the file. An offset past the end makes the
                // size negative, and the section is skipped.
                size = Math.Min(size, image.Length - offset);
                if (size <= 0)
                    continue;
                long[] counts = new long[256];
                for (long j = offset; j < offset + size; j++)
                    counts[image[j]]++;
                // H is minus the sum of p·log2 p over the byte values. For example, 256 bytes
                // holding each value once give 8.0, and a single repeated byte gives 0.
                double entropy = 0.0;
                foreach (long count in counts)
                {
                    if (count > 0)
                        entropy -= (double)count / size * Math.Log((double)count / size, 2);
                }
                // Only the highest-scoring section counts toward the result.
                score = Math.Max(score, entropy);
            }
            score = Math.Round(score, 2);
            // The score is rounded before the comparison, so 7.004 becomes 7.0 and is not flagged.
            isMalicious = score > 7.0;
            return true;
        }
    }
}
