/*
 * Records MD5 hashes of the java.exe, javaw.exe and javaws.exe launchers of an installed JDK and
 * JRE in the Java table of a SQLite database. jInit reads the database directory from the
 * application's registry key under HKLM and must run before JavaExeScanlist, because SetConnection
 * builds its data source from ScanList. JavaExeScanlist finds the JavaHome of each given version,
 * walks every .exe below it, hashes only the launchers directly in its bin folder and inserts each
 * hash the table lacks. The connection, command and reader are static fields, so every instance
 * shares them.
 */
using System;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace AppcGui_new_
{
    internal class javaList
    {
        /// <summary>
        /// JavaHome of the JDK version being scanned; keyValjre below holds the JRE's.
        /// </summary>
        private string keyVal;
        private string keyValjre;
        /// <summary>
        /// Used only for the JDK hashes; the JRE section creates its own MD5 object.
        /// </summary>
        private MD5 md5 = new MD5CryptoServiceProvider();
        public static SQLiteConnection sql_con;
        public static SQLiteCommand sql_cmd;
        public static SQLiteDataReader sqlite_datareader;
        /// <summary>
        /// These keys are opened when the object is built and are null when absent, which the null
        /// checks in JavaExeScanlist use to skip a JDK or JRE section.
        /// </summary>
        private Microsoft.Win32.RegistryKey Jdk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\JavaSoft\\Java Development Kit\\");
        private Microsoft.Win32.RegistryKey Jre = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\JavaSoft\\Java Runtime Environment\\");
        private Microsoft.Win32.RegistryKey AppcKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\SELLAZA Hyderabad\\AppSamvid\\");
        /// <summary>
        /// ScanList is DBDir with "appc.db" appended directly, so the stored directory must end in
        /// a separator for the file to land inside it.
        /// </summary>
        private string AppcBinDir, DBDir, ScanList;
        // "\bin\" with the platform's separator, as Directory.GetFiles joins the paths it returns.
        private static readonly string bin = System.IO.Path.DirectorySeparatorChar + "bin" + System.IO.Path.DirectorySeparatorChar;

        /// <summary>
        /// Reads AppcBinPath and AppcDBPath from AppcKey, then derives the database file path that
        /// SetConnection uses.
        /// </summary>
        public void jInit()
        {
            AppcBinDir = (string)AppcKey.GetValue("AppcBinPath");
            DBDir = (string)AppcKey.GetValue("AppcDBPath");
            ScanList = DBDir + "appc.db";
        }

        /// <summary>
        /// strJre and strJdk name version subkeys under the JRE and JDK keys; the JDK is scanned
        /// first, then the JRE.
        /// </summary>
        public void JavaExeScanlist(string strJre, string strJdk)
        {
            // Becomes true once a JDK or JRE key exists and its section starts; it picks which
            // message box is shown at the end.
            bool flag = false;
            this.SetConnection();
            if (this.Jdk != null)
            {
                int value = -1;
                // Each section opens the shared connection and closes it after its loop.
                sql_con.Open();
                try
                {
                    flag = true;
                    // strJdk names a version subkey under the JDK key; its JavaHome value is the
                    // install root, with no trailing separator, which the path checks below rely
                    // on.
                    keyVal = (string)this.Jdk.OpenSubKey(strJdk).GetValue("JavaHome");
                    // GetFiles returns full paths, so a launcher passes only when its path equals
                    // home + bin + name exactly. With home C:\Java\jdk, C:\Java\jdk\bin\java.exe
                    // matches but C:\Java\jdk\jre\bin\java.exe does not.
                    foreach (string path in System.IO.Directory.GetFiles(keyVal, "*.exe", System.IO.SearchOption.AllDirectories))
                    {
                        if (path == (keyVal + bin + "java.exe") || path.ToString() == (keyVal + bin + "javaw.exe") || path.ToString() == (keyVal + bin + "javaws.exe"))
                        {
                            // FileShare.Read lets other processes keep reading the launcher while
                            // it is hashed.
                            System.IO.FileStream inputStream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                            byte[] buffer = this.md5.ComputeHash(inputStream);
                            inputStream.Close();
                            System.Text.StringBuilder builder = new System.Text.StringBuilder();

                            // "x2" writes each byte as two lowercase hex digits, so the 16-byte
                            // digest becomes a 32-character string; byte 0x0A becomes "0a".
                            for (int i = 0; i < buffer.Length; i++)
                            {
                                builder.Append(buffer[i].ToString("x2"));
                            }

                            sql_cmd = sql_con.CreateCommand();
                            // Rows are matched by hash alone, so a launcher that is byte-identical
                            // in the JDK and JRE is stored only once, under whichever path came
                            // first.
                            sql_cmd.CommandText = "Select COUNT(*) from Java Where Hash = @hash ";
                            sql_cmd.Parameters.AddWithValue("@hash", builder.ToString());
                            sqlite_datareader = sql_cmd.ExecuteReader();

                            if (sqlite_datareader.Read())
                            {
                                // SQLite names an unaliased result column after its expression,
                                // which is why the reader indexes "COUNT(*)".
                                value = int.Parse(sqlite_datareader["COUNT(*)"].ToString());
                            }

                            sqlite_datareader.Close();

                            // Inserts only when no row already holds this hash.
                            if (value == 0)
                            {
                                sql_cmd = sql_con.CreateCommand();
                                sql_cmd.CommandText = "Insert into Java (Path,Hash) Values (@path, @hash)";
                                sql_cmd.Parameters.AddWithValue("@path", path);
                                sql_cmd.Parameters.AddWithValue("@hash", builder.ToString());
                                sql_cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    return;
                }
                catch (NullReferenceException)
                {
                    return;
                }
                catch (ArgumentNullException)
                {
                    return;
                }
                catch (System.IO.IOException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                sql_con.Close();

            }
            // Same steps as the JDK section, using keyValjre and the JRE key.
            if (this.Jre != null)
            {
                int value = -1;
                sql_con.Open();
                try
                {
                    flag = true;
                    keyValjre = (string)this.Jre.OpenSubKey(strJre).GetValue("JavaHome");
                    foreach (string path in System.IO.Directory.GetFiles(keyValjre, "*.exe", System.IO.SearchOption.AllDirectories))
                    {
                        if (path == (keyValjre + bin + "java.exe") || path.ToString() == (keyValjre + bin + "javaw.exe") || path.ToString() == (keyValjre + bin + "javaws.exe"))
                        {
                            System.IO.FileStream inputStream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                            byte[] buffer = new MD5CryptoServiceProvider().ComputeHash(inputStream);
                            inputStream.Close();
                            System.Text.StringBuilder builder = new System.Text.StringBuilder();


                            for (int i = 0; i < buffer.Length; i++)
                            {
                                builder.Append(buffer[i].ToString("x2"));
                            }

                            sql_cmd = sql_con.CreateCommand();
                            sql_cmd.CommandText = "Select COUNT(*) from Java Where Hash = @hash ";
                            sql_cmd.Parameters.AddWithValue("@hash", builder.ToString());
                            sqlite_datareader = sql_cmd.ExecuteReader();

                            if (sqlite_datareader.Read())
                            {
                                value = int.Parse(sqlite_datareader["COUNT(*)"].ToString());
                            }

                            sqlite_datareader.Close();

                            if (value == 0)
                            {
                                sql_cmd = sql_con.CreateCommand();
                                sql_cmd.CommandText = "Insert into Java (Path,Hash) Values (@path, @hash)";
                                sql_cmd.Parameters.AddWithValue("@path", path);
                                sql_cmd.Parameters.AddWithValue("@hash", builder.ToString());
                                sql_cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    return;
                }
                catch (NullReferenceException)
                {
                    return;
                }
                catch (ArgumentNullException)
                {
                    return;
                }
                catch (System.IO.IOException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                sql_con.Close();
            }
            // The message reports only whether a JDK or JRE key was found, not how many hashes
            // were inserted.
            if (flag)
            {
                MessageBox.Show("Java Setting is configured", "AppSamvid: Java Settings", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("No Java (JRE/JDK) installation detected", "AppSamvid: Java Settings", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Creates a fresh connection object on each call, pointing at the SQLite 3 file named by
        /// ScanList.
        /// </summary>
        private void SetConnection()
        {
            sql_con = new SQLiteConnection("Data Source=" + ScanList + ";Version=3;New=False;Compress=True;");
        }
    }
}
