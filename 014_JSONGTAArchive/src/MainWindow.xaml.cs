/*
 * Lists the shop databases and deletes orders older than a chosen number of months from the
 * selected ones. The constructor builds a private view model that immediately loads the database
 * list through ThreadProxy.Execute. Assigning DBs then counts all orders and, by setting
 * SelectedMonth to 3, counts the orders before that cutoff. The delete button hands the selected
 * ShopDB objects and the month to DeleteHistory, which backs up each affected file, deletes
 * through OrderDAL, re-counts and refreshes the file size, while IsWaiting and WaitMessage report
 * progress.
 */
using JSON.GTA.Archive.DAL;
using JSON.GTA.Archive.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JSON.GTA.Archive
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Bindable state for the window; setters raise PropertyChanged only when the value
        /// actually changes, and the SelectedMonth and DBs setters also start count queries.
        /// </summary>
        private class ViewModel : INotifyPropertyChanged
        {
            #region PropertyChanged event (with OnPropertyChanged)
            [field: NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { this._propertyChanged += value; }
                remove { this._propertyChanged -= value; }
            }
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (_propertyChanged != null)
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion

            private int _selectedMonth;
            public int SelectedMonth
            {
                get { return _selectedMonth; }
                set
                {
                    if (_selectedMonth != value)
                    {
                        _selectedMonth = value;
                        OnPropertyChanged("SelectedMonth");

                        QueryOrderQtd(SelectedMonth);
                    }
                }
            }

            public int[] MonthQtds { get; private set; } = new int[] { 1, 2, 3, 4, 5, 6, 12 };

            private bool _isWaiting;
            public bool IsWaiting
            {
                get { return _isWaiting; }
                set
                {
                    if (_isWaiting != value)
                    {
                        _isWaiting = value;
                        OnPropertyChanged("IsWaiting");
                    }
                }
            }

            private string _waitMessage;
            public string WaitMessage
            {
                get { return _waitMessage; }
                set
                {
                    if (_waitMessage != value)
                    {
                        _waitMessage = value;
                        OnPropertyChanged("WaitMessage");
                    }
                }
            }

            private ShopDB[] _dbs;
            public ShopDB[] DBs
            {
                get { return _dbs; }
                private set
                {
                    if (_dbs != value)
                    {
                        _dbs = value;
                        OnPropertyChanged("DBs");

                        // First counts every order (month 0 fills OrderQtd), then sets 3 months
                        // through the SelectedMonth setter, which counts against that cutoff; that
                        // second query only runs if SelectedMonth was not already 3.
                        QueryOrderQtd();
                        this.SelectedMonth = 3;
                    }
                }
            }

            private readonly MainWindow _owner;
            /// <summary>
            /// Starts loading the database list straight away, so IsWaiting is already true once
            /// construction ends.
            /// </summary>
            public ViewModel(MainWindow owner)
            {
                this._owner = owner;
                QueryDBs();
            }

            #region 查询订单数据库
            private void QueryDBs()
            {
                this.IsWaiting = true;
                this.WaitMessage = "正在获取订单数据库列表……";
                ThreadProxy.Execute(new ShopDAL().Query, QueryDBsCallback);
            }

            /// <summary>
            /// On failure the error is shown and the window closes. Result is read only after
            /// HasError is checked, because reading it on error rethrows.
            /// </summary>
            private void QueryDBsCallback(ThreadProxyCallbackResult obj)
            {
                this.IsWaiting = false;
                if (obj.HasError)
                {
                    MessageBox.Show(obj.Error.ToString());
                    _owner.Close();
                    return;
                }

                ShopDB[] result = obj.Result as ShopDB[];
                this.DBs = result;
            }

            /// <summary>
            /// With beforeMonth 0, every order is counted into OrderQtd; with a positive value,
            /// orders older than that many months are counted into ExpectedDeleteOrderQtd.
            /// </summary>
            private void QueryOrderQtd(int beforeMonth = 0)
            {
                ThreadProxy.Execute((int month) =>
                {
                    DateTime? beforeDate = null;
                    if (month != 0)
                        beforeDate = DateTime.Now.AddMonths(-month);

                    foreach (ShopDB db in this.DBs)
                    {
                        int qtd = 0;
                        if (db.ShopType == 7)
                        {
                            qtd = OrderDAL.QueryWishQtd(db, beforeDate);
                        }
                        else
                        {
                            qtd = OrderDAL.QueryQtd(db, beforeDate);
                        }
                        if (month > 0)
                        {
                            // A count is kept only if its month is still the selected one, so a
                            // slower query for a month the user has since left can't overwrite the
                            // newer figure; for example, after switching from 3 to 6 months, a
                            // late 3-month result is dropped.
                            if (month == this.SelectedMonth)
                                db.ExpectedDeleteOrderQtd = qtd;
                        }
                        else
                            db.OrderQtd = qtd;
                    }
                }, beforeMonth);
            }
            #endregion

            #region 删除历史订单

            /// <summary>
            /// Runs the clean-up for the given databases and month count through
            /// ThreadProxy.Execute; the callback clears IsWaiting and shows any error.
            /// </summary>
            internal void DeleteHistory(ShopDB[] shopDBs, int beforeMonth)
            {
                this.IsWaiting = true;
                this.WaitMessage = "开始清理……";
                ThreadProxy.Execute((ShopDB[] dbs, int month) =>
                {
                    DateTime beforeDate = DateTime.Now.AddMonths(-month);
                    int qtd = 0;
                    foreach (ShopDB db in dbs)
                    {
                        qtd++;
                        // Only databases with a positive counted number of old orders are touched;
                        // a null count compares false and is skipped, though it still advances the
                        // progress number.
                        if (db.ExpectedDeleteOrderQtd > 0)
                        {
                            this.WaitMessage = string.Format("正在备份第 {0}/{1} 个网店({2})……", qtd, dbs.Length, db.DisplayShop);
                            int backupQtd = 0;
                            string backDbFile;
                            // Picks the first free backup name beside the database: shop.db
                            // becomes shop.bak, or shop.bak_1 if that exists, then shop.bak_2 and
                            // so on, so earlier backups are kept.
                            do
                            {
                                if (backupQtd == 0)
                                    backDbFile = System.IO.Path.ChangeExtension(db.DBFile, ".bak");
                                else
                                    backDbFile = System.IO.Path.ChangeExtension(db.DBFile, ".bak_" + backupQtd);

                                backupQtd++;
                            }
                            while (System.IO.File.Exists(backDbFile));
                            // The copy is made before any delete, so the backup holds the file as
                            // it was before clean-up.
                            System.IO.File.Copy(db.DBFile, backDbFile);

                            this.WaitMessage = String.Format("正在清理第 {0}/{1} 个网店({2})里 {3}个月之前的订单……", qtd, dbs.Length, db.DisplayShop, month);
                            if (db.ShopType == 7)
                            {
                                OrderDAL.DelWishHistory(db, beforeDate);
                            }
                            else
                            {
                                OrderDAL.DelHistory(db, beforeDate);
                            }

                            // Re-counts with no cutoff and with the same cutoff, so the list shows
                            // the remaining total and how many rows still fall before the cutoff.
                            if (db.ShopType == 7)
                            {
                                db.OrderQtd = OrderDAL.QueryWishQtd(db, null);
                                db.ExpectedDeleteOrderQtd = OrderDAL.QueryWishQtd(db, beforeDate);
                            }
                            else
                            {
                                db.OrderQtd = OrderDAL.QueryQtd(db, null);
                                db.ExpectedDeleteOrderQtd = OrderDAL.QueryQtd(db, beforeDate);
                            }

                            // Picks up the new size after the vacuum run by the delete.
                            db.RefreshFileSize();
                        }
                    }
                }, shopDBs, beforeMonth, (ThreadProxyCallbackResult result) =>
                {
                    this.IsWaiting = false;
                    if (result.HasError)
                    {
                        MessageBox.Show(result.Error.ToString());
                    }
                });
            }

            #endregion
        }

        private readonly ViewModel _viewModel;
        public MainWindow()
        {
            // The view model is assigned before InitializeComponent, so bindings declared in XAML
            // find it as soon as they are created.
            this.DataContext = _viewModel = new ViewModel(this);
            InitializeComponent();

            this.Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Gathers running processes that share a name with any other executable in the
            // program's folder, comparing names without case and skipping this program's own name.
            string[] exeFiles = Directory.GetFiles(AppContext.RootPath, "*.exe");
            string curFileName = Path.GetFileNameWithoutExtension(AppContext.ExceFile);
            var processes = new List<Process>();
            foreach (string exeFile in exeFiles)
            {
                string name = Path.GetFileNameWithoutExtension(exeFile);
                if (string.Compare(name, curFileName, true) != 0)
                {
                    Process[] ary = Process.GetProcessesByName(name);
                    if (ary != null && ary.Length > 0)
                        processes.AddRange(ary);
                }
            }
        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            // The checkbox selects every row in the list when checked and clears the selection
            // otherwise.
            if (((CheckBox)sender).IsChecked == true)
            {
                this.listView.SelectAll();
            }
            else
            {
                this.listView.UnselectAll();
            }
        }

        private void DeleteSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.listView.SelectedItems.Count > 0)
            {
                ShopDB[] shopDBs = this.listView.SelectedItems.Cast<ShopDB>().ToArray();
                // The format placeholders are in swapped order: {1} is the number of shops and {0}
                // the month count.
                if (MessageBox.Show(string.Format("确定清理选中 {1} 个网店里 {0}个月之前的订单？", this._viewModel.SelectedMonth, shopDBs.Length), "确定", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // The month is read at confirmation time and passed on, so the clean-up uses
                    // the value the user confirmed.
                    this._viewModel.DeleteHistory(shopDBs, this._viewModel.SelectedMonth);
                }
            }
            else
            {
                MessageBox.Show("请选择需要清理的网店");
            }
        }
    }
}
