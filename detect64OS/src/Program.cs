/*
 * Launches a platform-specific installer that sits next to this executable, choosing it by whether
 * the running process is 64-bit. The first argument names the 32-bit installer, the second the
 * 64-bit one, and an optional third selects a mode. Outside unattended mode, files from the
 * matching "amd64" or "i386" subfolder are first copied one level up, into the parent of this
 * program's folder. The installer is then started and not waited on, so Main returns right after
 * launching it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Security.Principal;

namespace detect64OS
{
    class Program
    {
        static void Main(string[] args)
        {
            string startExe;

            // Both flags read the same third argument, case-insensitively, so "debug" and "u" also
            // match and at most one mode can be on at a time.
            bool debugMode = false;
            bool unattendMode = false;
            if (args.Length >= 3)
            {
                if (args[2].ToUpper() == "DEBUG")
                    debugMode = true;
            }

            if (args.Length >= 3)
            {
                if (args[2].ToUpper() == "U")
                    unattendMode = true;
            }
            string adminSTR = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator) ? "Yup" : "Nope";
            
            // Shows 8 for a 64-bit process or 4 for a 32-bit one, the value the branch below
            // tests.
            if (debugMode)
                MessageBox.Show(IntPtr.Size.ToString());

            startExe = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            
            // Drops the six-character "file:\" prefix that the CodeBase URI leaves behind, so
            // "file:\C:\setup\bin" becomes "C:\setup\bin".
            startExe = startExe.Substring(6);
            if (IntPtr.Size == 8)     //x64
            {
                // The 64-bit installer name is args[1], so at least two arguments are needed; with
                // fewer, nothing happens and no message is shown.
                if (args.Length >= 2)
                {
                    try
                    {
                        if (!unattendMode)
                        {
                            string srcDir = startExe + "\\amd64";
                            // Parent folder of the program's folder, e.g. "C:\setup\bin" gives
                            // "C:\setup"; a path with no backslash makes Substring throw, which
                            // the catch below reports.
                            string destDir = startExe.Substring(0, startExe.LastIndexOf('\\'));
                            if (Directory.Exists(srcDir))
                            {
                                foreach (string file in Directory.GetFiles(srcDir))
                                {
                                    string fileName = Path.GetFileName(file);
                                    string destFile = Path.Combine(destDir, fileName);
                                    // Overwrites files of the same name that are already in the
                                    // parent folder.
                                    File.Copy(file, destFile, true);

                                }
                            }
                            else
                            {
                                MessageBox.Show("Source Directory does not exist");
                            }
                        }
                        string xmlPath = startExe;
                        // The installer is resolved inside this program's own folder, not in the
                        // parent that the files were copied to.
                        startExe = startExe + "\\" + args[1];
                        if (debugMode)
                            MessageBox.Show("Starting Program " + startExe);
                       
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.StartInfo.FileName = startExe;
                            if (unattendMode)
                            {
                                // Unattended runs pass the XML file from this program's folder,
                                // e.g. /U "C:\setup\bin\dpinst.xml" /S.
                                string arg = "/U \"" + xmlPath + "\\dpinst.xml\" /S";
                                process.StartInfo.Arguments = arg;
                        }
                            process.Start();
                        
                    }
                    catch (Exception e)
                    {
                        // Any failure, from a missing argument to a failed copy or launch, ends
                        // here with the same message.
                        MessageBox.Show("Unable to start x64 Dalvitra SP Driver Install");
                    }

                }
            }
            else   //x86
            {
                // Needs only the first argument; unlike the 64-bit path, a missing "i386" folder
                // is skipped without a message.
                if (args.Length >= 1)
                {
                    try
                    {
                        if (!unattendMode)
                        {
                            string srcDir = startExe + "\\i386";
                            string destDir = startExe.Substring(0, startExe.LastIndexOf('\\'));
                            if (Directory.Exists(srcDir))
                            {
                                foreach (string file in Directory.GetFiles(srcDir))
                                {
                                    string fileName = Path.GetFileName(file);
                                    string destFile = Path.Combine(destDir, fileName);
                                    File.Copy(file, destFile, true);

                                }
                            }
                        }
                        string xmlPath = startExe;
                        startExe = startExe + "\\" + args[0];
                        if (debugMode)
                            MessageBox.Show("Starting Program " + startExe);
                    
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.StartInfo.FileName = startExe;
                            if (unattendMode)
                            {
                                string arg = "/U \"" + xmlPath + "\\dpinst.xml\" /S";
                                process.StartInfo.Arguments = arg;
                            }
                            process.Start();
                        
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Unable to start x86 Dalvitra SP Driver Install");
                    }
                }
            }
        }
    }
}
