/*
 * Checks for and installs updates to MelveLor before relaunching it. Startup kills any running
 * MelveLor, then compares the local update.xml with a fresh update2.xml fetched from the server.
 * It either restarts MelveLor at once or shows a Confirm prompt. On continue, a background worker
 * downloads the listed files into NewVersion, backs up the working directory to OldVersion, copies
 * the new files over it, promotes update2.xml to update.xml, restarts MelveLor and exits, while a
 * second thread shows throughput. Shared fields link these steps: updateLines is built before the
 * threads start, isbll records download failures, down counts bytes for the timer, and ReadXml can
 * rewrite ServerUrl.
 */
using Selvania.Common;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;

namespace UpDate
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow
    {
        private Confirm confirm = null;

        /// <summary>
        /// Entries are "name,lastUpdate,ver" strings from the server list that are absent locally
        /// or carry a higher version.
        /// </summary>
        List<string> updateLines = new List<string>();
        /// <summary>
        /// Set to true by any DownloadFile failure; it suppresses the retry in GetUpdateList and,
        /// after Work resets it, blocks installation.
        /// </summary>
        bool isbll = false;
        /// <summary>
        /// Only the starting value: ReadXml overwrites it with the defaultUrl of each updateUrls
        /// element, last one winning.
        /// </summary>
        string ServerUrl = ConfigurationManager.AppSettings["serverUrl"];

        /// <summary>
        /// Running byte total across all downloads, written by the worker thread and sampled each
        /// second by the timer thread.
        /// </summary>
        long down = 0;
        public MainWindow()
        {
            InitializeComponent();
            Process[] processes = System.Diagnostics.Process.GetProcessesByName("MelveLor");

            foreach (Process process in processes)
            {
                process.Kill();
            }
            // The window stays hidden unless there is something to confirm.
            this.Visibility = Visibility.Hidden;
            GetUpdateList();
            if (updateLines != null && updateLines.Count > 0)
            {
                confirm = new Confirm();
                confirm.continueFun += Confirm_continueFun;
                confirm.canceFun += Confirm_canceFun;
                mainGrid.Children.Add(confirm);
                this.Visibility = Visibility.Visible;
            }
            else
            {
                // Nothing to update: relaunch and exit. Since Invoke runs on the UI thread here,
                // Exit happens inline and the rest of the constructor never runs.
                System.Diagnostics.Process.Start("MelveLor.exe");
                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    Environment.Exit(0);
                }
                ));
            }
            this.ResizeMode = ResizeMode.CanMinimize;
        }

        /// <summary>
        /// Declining the update leaves the installed files untouched and restarts the current
        /// MelveLor.
        /// </summary>
        private void Confirm_canceFun()
        {
            if (confirm != null)
                mainGrid.Children.Remove(confirm);
            System.Diagnostics.Process.Start("MelveLor.exe");
            this.Dispatcher.Invoke(new System.Action(() =>
            {
                Environment.Exit(0);
            }
            ));
        }

        /// <summary>
        /// The worker and timer threads start only after the prompt is removed.
        /// </summary>
        private void Confirm_continueFun()
        {
            if (confirm != null)
                mainGrid.Children.Remove(confirm);
            StartThread();
        }
        /// <summary>
        /// 获取更新列表
        /// </summary>
        private void GetUpdateList()
        {
            // ReadXml returns an empty list for a missing or unreadable file, so with no local
            // update.xml every server entry counts as new.
            List<string> OldList = ReadXml("update.xml");
            DownloadFile(ServerUrl + "update.xml", "update2.xml",false);
            List<string> NewList = ReadXml("update2.xml");
            // One retry, only when the download raised no error yet yielded no entries.
            if (!isbll&& NewList.Count==0)
            {
                File.Delete("update2.xml");
                DownloadFile(ServerUrl + "update.xml", "update2.xml", false);
                NewList=ReadXml("update2.xml");
            }
      
            updateLines = new List<string>();
            //NewList ---> OldList
            for(int i = 0; i < NewList.Count; i++)
            {
                bool isitem = false;
                for (int j = 0; j < OldList.Count; j++)
                {
                    if (!string.IsNullOrEmpty(NewList[i]))
                    {
                        string[] newitems = NewList[i].Split(',');
                        string[] olditems = OldList[j].Split(',');

                        if (newitems.Length == 3 && olditems.Length == 3)
                        {
                            if (newitems[0] == olditems[0])
                            {
                                isitem = true;
                                Version newver = new Version(newitems[2]);
                                Version oldver = new Version(olditems[2]);
                                if (newver > oldver)
                                {
                                    updateLines.Add(NewList[i]);
                                    break;
                                }
                            }
                        }
                    }
                }
                if(!isitem)
                    updateLines.Add(NewList[i]);
            }
        }
        /// <summary>
        /// 启动线程
        /// </summary>
        private void StartThread()
        {
            // Both threads are background threads, so Environment.Exit ends the endless timer
            // loop.
            Thread work = new Thread(new ThreadStart(Work));
            work.IsBackground = true;
            work.Start();
            Thread timer = new Thread(new ThreadStart(this.timer));
            timer.IsBackground = true;
            timer.Start();
        }
        //下载文件
        public void DownloadFile(string URL, string filename,bool isshow)
        {
            try
            {
                // Streams the response to filename (created or overwritten) in 1 KB chunks, adding
                // each chunk to down. Any exception is logged and sets isbll.
                HttpWebRequest myrq = (HttpWebRequest)HttpWebRequest.Create(URL);
                HttpWebResponse myrp = (HttpWebResponse)myrq.GetResponse();
                long totalBytes = myrp.ContentLength;
                Stream st = myrp.GetResponseStream();
                Stream so = new FileStream(filename, FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                int osize = st.Read(by, 0, (int)by.Length);
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    down +=osize;
                    if(isshow)
                    this.Dispatcher.Invoke(new Action(() => {

                        // Percent of the reported length. For example, 512 of 2048 bytes gives 25.
                        this.bar.Value = Convert.ToDouble(totalDownloadedByte) / Convert.ToDouble(totalBytes) * 100;

                    }
                ));
                    so.Write(by, 0, osize);
                    osize = st.Read(by, 0, (int)by.Length);
                }
                so.Close();
                st.Close();
            }
            catch (Exception ex)
            {
                LogTextHelper.WriteLine("下载失败：" + ex);
                isbll = true;
            }
        }
        /// <summary>
        /// 读取xml
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private List<string> ReadXml(string url)
        {
            // Each file element under any dir element becomes "name,lastUpdate,ver", with missing
            // attributes giving empty fields. Exceptions are swallowed, so the caller gets
            // whatever was collected before the failure.
            List<string> updateList = new List<string>();
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            try
            {
                doc.Load(url);
                XmlElement root = doc.DocumentElement;
                //获取更新文件的地址
                XmlNodeList urlsnode = root.GetElementsByTagName("updateUrls");
                foreach (XmlElement updateUrl in urlsnode)
                {
                    ServerUrl = updateUrl.GetAttribute("defaultUrl");
                }
                XmlNodeList dirs = root.GetElementsByTagName("dir");
                foreach (XmlNode dir in dirs)
                {
                    XmlNodeList files = ((XmlElement)dir).GetElementsByTagName("file");
                    foreach (XmlNode file in files)
                    {
                        string name = ((XmlElement)file).GetAttribute("name");
                        string lastupdate = ((XmlElement)file).GetAttribute("lastUpdate");
                        string ver = ((XmlElement)file).GetAttribute("ver");
                        string item = string.Join(",", name, lastupdate, ver);
                        updateList.Add(item);
                    }
                }
            }
            catch (Exception)
            {

            }
            return updateList;
        }

        /// <summary>
        /// 进行更新操作
        /// </summary>
        private void Work()
        {
            try
            {
                //先关闭进程
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("MelveLor");
                System.Diagnostics.Process[] p1 = System.Diagnostics.Process.GetProcessesByName("MelveLor.vshost");
                System.Diagnostics.Process[] p2 = System.Diagnostics.Process.GetProcessesByName("SendKey");

                foreach (Process process in processes)
                {
                    process.Kill();
                }
                foreach (Process process in p1)
                {
                    process.Kill();
                }
                foreach (Process process in p2)
                {
                    process.Kill();

                }
            }
            catch(Exception e)
            {
                Selvania.Common.LogTextHelper.WriteLine("关闭程序错误："+e.Message);
            }
            try
            {
                if (!Directory.Exists("NewVersion"))
                {
                    Directory.CreateDirectory("NewVersion");
                }
                int count = 0;
                // Cleared so that only failures from this run's downloads block the install.
                isbll = false;
                if (updateLines != null && updateLines.Count > 0)
                {
                    this.Dispatcher.Invoke(new System.Action(() => { this.Visibility = Visibility.Visible; }));
                    foreach (string file in updateLines)
                    {
                        // Invoke is synchronous, so the lambda sees the current count, for example
                        // "3/7".
                        count++;
                        this.Dispatcher.Invoke(new System.Action(() =>
                        {
                            if (count > updateLines.Count)
                            {
                                this.label.Content = updateLines.Count + "/" + updateLines.Count;
                            }
                            else
                            {
                                this.label.Content = count + "/" + updateLines.Count;
                            }
                        }));
                        
                        if (!string.IsNullOrEmpty(file))
                        {
                            this.Dispatcher.Invoke(new System.Action(() => { this.Visibility = Visibility.Visible; }));
                            // The server name is the first field. Certain files are served with a
                            // .txt suffix, and the local name swaps that suffix for the real
                            // extension, for example "NLog.txt" becomes "NLog.config" and
                            // "MelveLor.exe.txt" becomes "MelveLor.exe.config".
                            string serverfile = file.Split(',')[0];
                            string clientfile = file.Split(',')[0];
                            //判断是否打印模板
                            if (clientfile.IndexOf("MelveLor.exe") >= 0)
                                clientfile = serverfile.Replace(".txt",".config");
                            else if (clientfile.IndexOf("AcquiescencePrintTemplate") >= 0)
                                clientfile = serverfile.Replace(".txt", ".Beldedex");
                            else if (clientfile == "LanServerBeldedex.exe.txt")
                                clientfile = serverfile.Replace(".txt", ".config");
                            else if (clientfile == "NLog.txt")
                                clientfile = serverfile.Replace(".txt", ".config");

                            string localfile = "NewVersion\\" + clientfile;
                            // A name resolving outside NewVersion, such as "..\\x.dll", is logged
                            // rather than downloaded.
                            if (IsInsideFolder("NewVersion", localfile))
                                DownloadFile(ServerUrl + serverfile, localfile, true);
                            else
                                LogTextHelper.WriteLine("下载文件：" + clientfile);
                            
                        }
                    }
                    if (!Directory.Exists("OldVersion"))
                    {
                        Directory.CreateDirectory("OldVersion");
                    }
                    DirectoryInfo d = new DirectoryInfo(System.Environment.CurrentDirectory);
                    // Visibility is read on the UI thread. Installation needs a visible window and
                    // no failed download in this run.
                    bool isVisible = (bool)this.Dispatcher.Invoke(new Func<bool>(() => this.Visibility == Visibility.Visible));
                    //备份原文件
                    if (isVisible && !isbll)
                    {
                        // Backs up only the top-level files of the working directory, overwriting
                        // earlier copies in OldVersion.
                        foreach (FileInfo fileInfo in d.GetFiles())
                        {
                            File.Copy(fileInfo.FullName, fileInfo.DirectoryName + "\\OldVersion\\" + fileInfo.Name, true);
                        }
                        //更新文件
                        d = new DirectoryInfo(System.Environment.CurrentDirectory + "\\NewVersion");
                        foreach (FileInfo fileInfo in d.GetFiles())
                        {
                            try
                            {
                                // Removing "NewVersion" from "C:\\app\\NewVersion" leaves
                                // "C:\\app\\", so each file lands in the working directory. Every
                                // file in NewVersion is copied, not just this run's downloads.
                                File.Copy(fileInfo.FullName, fileInfo.DirectoryName.Replace("NewVersion", "") + fileInfo.Name, true);
                            }
                            catch (Exception e)
                            {
                                LogTextHelper.WriteLine("下载文件：" + e.Message);
                            }
                        }
                        this.Dispatcher.Invoke(new System.Action(() =>
                        {
                            this.top.Visibility = Visibility.Visible;
                        }));
                        // update2.xml becomes the local baseline only after the copy, so the next
                        // comparison reflects the installed versions.
                        File.Copy(System.Environment.CurrentDirectory + "\\update2.xml", System.Environment.CurrentDirectory + "\\update.xml", true);
                    }
                }
                
            }
            catch (Exception e)
            {
                LogTextHelper.WriteLine("下载文件：" + e.Message);
            }
            //重新启动
            System.Diagnostics.Process.Start("MelveLor.exe");
            this.Dispatcher.Invoke(new System.Action(() =>
            {
                Environment.Exit(0);
            }
));
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                // The trailing separator keeps a sibling such as "NewVersion2\\a" from passing the
                // prefix test. The comparison ignores case, and any path error returns false.
                string baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The count includes this process, so more than one means another updater is already
            // running.
            Process[] processes_old = System.Diagnostics.Process.GetProcessesByName("UpDate");

            if (processes_old.Length > 1)
            {
                Environment.Exit(0);
            }
        }

        private void timer()
        {
            // Every second the label shows the bytes added since the last tick, in whole KB.
            // Integer division shows 0 for under 1024 bytes.
            long down2 = down;
            while (true)
            {
                Thread.Sleep(1000);
                this.Dispatcher.Invoke(new System.Action(() =>{this.label2.Content = ((down-down2) / 1024).ToString()+"Kb/s"; }));
                down2 = down;
            }
        }
    }
}
