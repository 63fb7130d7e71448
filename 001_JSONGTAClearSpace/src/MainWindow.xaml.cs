/*
 * Code-behind for the main window of a disk clean-up tool. The constructor reads Config.xml from
 * the working directory into one FileModel per item, holding its path, name, suffixes, selection
 * and age options. ReadFile and LoadFile then scan those entries one at a time, each on a new
 * thread that starts the next scan when it finishes. FileHelper's load event adds every file found
 * to its model's list and totals. The delete button runs deleteFile on another thread, where the
 * delete event subtracts sizes before the configuration is saved back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
namespace JSON.GTA.ClearSpace
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        readonly ClearSpaceViewModel _viewModel;
        readonly FileHelper _fileHelper;
        /// <summary>
        /// 文件路径
        /// </summary>
        string CurrentPath = string.Empty;

        /// <summary>
        /// init sets this path, and deleteFile writes the configuration back to the same file.
        /// </summary>
        string XmlPath = string.Empty;
        public MainWindow()
        {
            InitializeComponent();
            this.DataContext = _viewModel = new ClearSpaceViewModel();
            // Config.xml and every entry path are resolved against the process's working
            // directory.
            CurrentPath = System.Environment.CurrentDirectory;
            _fileHelper = new FileHelper();
            // Both handlers are attached once here, and the sender properties set later decide
            // which model each event updates.
            _fileHelper.eventLoadFile += FileHelper_eventLoadFile;
            _fileHelper.eventDeleteFile += _fileHelper_eventDeleteFile;

            // The window is marked busy before init because the scan finishes asynchronously, and
            // only ReadFile clears these flags, at the end.
            _viewModel.IsLoad = true;
            _viewModel.IsShowMessage = true;
            _viewModel.Message = "正在扫描，请稍后...";
            init();
        }

        void ProcessCheck()
        {
        }

        /// <summary>
        /// This starts at -1 so the first ReadFile call advances it to 0, and it is shared by the
        /// UI thread and each scan thread in turn.
        /// </summary>
        int modelIndex = -1;
        void init()
        {
            ProcessCheck();
            try
            {
                _viewModel.Path = CurrentPath;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("未读取到配置的程序路径");
                this.Close();
            }
            XmlDocument doc = new XmlDocument();
            XmlPath = CurrentPath + "\\Config.xml";
            // A missing or malformed Config.xml makes Load throw out of the constructor.
            doc.Load(XmlPath);
            XmlNode node = doc.SelectSingleNode("config");
            if (node == null)
            {
                System.Windows.Forms.MessageBox.Show("配置文件错误");
                this.Close();
                // Returning keeps the item loop below from running without a config root.
                return;
            }
            var nodes = node.SelectNodes("item");
            foreach (XmlNode item in nodes)
            {
                XmlAttribute xa = item.Attributes["IsSelect"];
                // An item without IsSelect starts unselected, and a present value counts only if
                // it reads "true" in any letter case.
                bool? isSelect = xa == null ? (bool?)null : Convert.ToBool(xa.Value);
                // The name and path attributes are required, and reading .Value on a missing one
                // throws.
                string name = item.Attributes["name"].Value;
                string path = item.Attributes["path"].Value;
                int? selectItem = null;
                XmlNode optionsNode = item.SelectSingleNode("options");
                List<KeyValuePair<string, int>> options = new List<KeyValuePair<string, int>>();

                if (optionsNode != null)
                    foreach (XmlNode n in optionsNode)
                    {
                        string txt = n.InnerText;
                        int value = n.Attributes["value"].Value.ToInt();
                        bool? select = n.Attributes["IsSelect"] == null ? false : Convert.ToBool(n.Attributes["IsSelect"].Value);
                        // When several options are flagged, the last one wins, and when none is
                        // flagged SelectItem becomes 0, which turns off age filtering.
                        if (select == true)
                            selectItem = value;
                        options.Add(new KeyValuePair<string, int>(txt, value));
                    }
                // A missing Suffixs node leaves the list empty, so FileHelper keeps every file.
                // Entries are kept as written, so " .log" with a space matches no extension.
                string strSuffixs = item.SelectSingleNode("Suffixs")?.InnerText;
                List<string> suffixs = new List<string>();
                if (strSuffixs != null)
                    foreach (string suffix in strSuffixs.Split(','))
                    {
                        suffixs.Add(suffix);
                    }
                _viewModel.Datas.InsertOrReplaceForThread(new ClearSpaceViewModel.FileModel { FilePath = path, IsSelect = isSelect ?? false, Name = name, OptionAl = new List<KeyValuePair<string, int>>(options), SelectItem = selectItem ?? 0, Suffixs = suffixs, IsOption = options.Count > 0 });
            }
            // This starts the chained scan, and the constructor returns while the scan runs.
            ReadFile();
        }

        void ReadFile()
        {
            modelIndex++;
            // Each call advances to the next entry and starts a new thread; once the index passes
            // the last entry, the totals are set instead. With three entries, the calls see 0, 1
            // and 2, and the fourth call does the totals.
            if (_viewModel.Datas.Count > modelIndex)
            {
                Thread loadFile = new Thread(LoadFile);
                loadFile.Start();
            }
            else
            {
                _viewModel.IsLoad = false;
                _viewModel.IsShowMessage = false;
                _viewModel.TotalSize = _viewModel.Datas.Sum(d => d.FileSize);
            }
        }

        void LoadFile()
        {
            var m = _viewModel.Datas[modelIndex];
            _fileHelper.LoadFileSender = m;
            try
            {
                // The leading separator is trimmed because Path.Combine treats "\foo" as rooted
                // and would drop the base path.
                _fileHelper.ReadFile(System.IO.Path.Combine(_viewModel.Path, m.FilePath.TrimStart(System.IO.Path.DirectorySeparatorChar)),
                        m.Suffixs.ToArray());
            }
            catch (Exception ex)
            {
                // An error on one entry is reported, and the chain still moves on to the next
                // entry.
                ShowMessage(ex.Message);
            }
            // Calling ReadFile only after the walk finishes keeps the scans strictly one at a
            // time.
            ReadFile();
        }

        void FileHelper_eventLoadFile(object sender, FileConfig e)
        {
            var m = sender as ClearSpaceViewModel.FileModel;
            if (m != null)
            {
                m.FileList.Add(e);
                //忽略时间
                if (m.SelectItem > 0 && DateTime.Now.Subtract(e.UpdateTime).TotalDays < m.SelectItem)
                    return;
                m.FileSize += e.Size;
                m.FileCount++;
            }
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            if (link != null && link.Tag != null && !string.IsNullOrWhiteSpace(link.Tag.ToString()))
            {
                // The hyperlink's Tag holds an entry's relative path, which is trimmed and
                // combined like a scan path.
                string path = System.IO.Path.Combine(_viewModel.Path, link.Tag.ToString().TrimStart(System.IO.Path.DirectorySeparatorChar));
                openDirectory(path);
            }
        }

        void openDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                // Process.Start on a folder path opens that folder in the shell.
                Process.Start(path);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("文件夹已被删除，无法查看");
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            ProcessCheck();
            // IsLoad acts as the busy flag: it blocks a delete while a scan or another delete is
            // running, and deleteFile clears it.
            if (_viewModel.IsLoad)
                return;
            _viewModel.IsLoad = true;

            Thread t = new Thread(deleteFile);
            t.Start();
        }

        private static bool IsUIThread(System.Windows.Application application)
        {
            return application.Dispatcher.Thread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId;
        }

        //错误消息提示
        delegate void ShowMessageDelegate(string message);
        /// <summary>
        /// 公共消息提示
        /// </summary>
        /// <param name="message"></param>
        public void ShowMessage(string message)
        {
            if (IsUIThread(System.Windows.Application.Current))
            {
                System.Windows.Forms.MessageBox.Show(message);
            }
            else
            {
                // Dispatcher.Invoke runs this method again on the UI thread and blocks the worker
                // until the message box is closed.
                System.Windows.Application.Current.Dispatcher.Invoke(
                    (ShowMessageDelegate)ShowMessage, message);
            }
        }
        void deleteFile()
        {
            //开始清除工作
            foreach (var file in _viewModel.Datas)
            {
                if (file.IsSelect)
                {
                    //清除文件
                    var deleteLst = file.GetFileList();
                    // The sender is set before clearing so delete events reduce this entry's
                    // totals.
                    _fileHelper.DeleteFileSender = file;
                    try
                    {
                        _fileHelper.ClearFiles(deleteLst.Select(x => x.Path).ToArray());
                    }
                    catch (Exception ex)
                    {
                        // An UnauthorizedAccessException is neither of these types, so its own
                        // message is shown.
                        if (ex is System.Security.SecurityException)
                            ShowMessage("请用管理员权限打开软件");
                        else if (ex is System.IO.IOException)
                        {
                            ShowMessage("文件正在使用中");
                        }
                        else
                        { ShowMessage(ex.Message); }

                        // The break skips all later entries, but files already deleted stay
                        // deleted, and the save below still runs.
                        break;
                    }
                    //清除列表
                    foreach (var v in deleteLst)
                    {
                        // Records leave FileList only after ClearFiles succeeds, so on an error
                        // they stay listed.
                        file.FileList.Remove(v);
                    }
                    file.SelectItem = file.SelectItem;
                }
            }
            // The totals are recomputed from the per-entry sizes that the delete handler reduced.
            _viewModel.SaveConfig(XmlPath);
            _viewModel.IsLoad = false;
            _viewModel.TotalSize = _viewModel.Datas.Sum(d => d.FileSize);
            _viewModel.SelectSize = _viewModel.Datas.Where(d => d.IsSelect).Sum(d => d.FileSize);
        }

        void _fileHelper_eventDeleteFile(object sender, FileConfig e)
        {
            var m = sender as ClearSpaceViewModel.FileModel;
            if (m != null)
            {
                // This reverses the load handler's additions for each deleted file.
                m.FileSize -= e.Size;
                m.FileCount--;
            }
        }

        private void Check_Click(object sender, RoutedEventArgs e)
        {
            // Sums FileSize over the entries currently marked as selected.
            _viewModel.SelectSize = _viewModel.Datas.Where(d => d.IsSelect).Sum(d => d.FileSize);
        }
    }
}
