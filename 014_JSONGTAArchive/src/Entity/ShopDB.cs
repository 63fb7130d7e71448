/*
 * Describes one shop's order database file and the figures shown for it. It raises PropertyChanged
 * when the file size text or either order count changes, so a bound view refreshes. The
 * constructor resolves the file against the program folder and reads its size at once. Callers
 * later fill OrderQtd and ExpectedDeleteOrderQtd and call RefreshFileSize after the file changes.
 * ConnectionString combines the path and password for the SQLite data layer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Archive.Entity
{
    class ShopDB : INotifyPropertyChanged
    {
        /// <summary>
        /// Shops linked to this database; DisplayShop builds its text from this list and yields an
        /// empty string while the list is empty.
        /// </summary>
        public List<Shop> RefShops { get; private set; } = new List<Shop>();
        public ShopDB(int shopId, string shopLoginId, string dbFile, string dbPassword, int shopType)
        {
            this.ShopId = shopId;
            this.ShopLoginId = shopLoginId;
            // Path.Combine makes a relative dbFile relative to the program's folder and keeps an
            // absolute one as given.
            this.DBFile = System.IO.Path.Combine(AppContext.RootPath, dbFile);
            this.DBPassword = dbPassword;
            this.ShopType = shopType;

            RefreshFileSize();
        }

        public void RefreshFileSize()
        {
            // If the file can't be read, the exception is swallowed and DBFileSize keeps its
            // previous value, which is null right after construction.
            try
            {
                var info = new System.IO.FileInfo(this.DBFile);
                // Bytes are integer-divided to KB before becoming a double. Below 1024 KB the text
                // is whole KB, otherwise MB to two decimals; for example, 1,536,000 bytes gives
                // 1500 KB and then '1.46 MB'.
                double kb = info.Length / 1024;
                if (kb < 1024)
                    this.DBFileSize = kb.ToString("#,##0 KB");
                else
                    this.DBFileSize = (kb / 1024.0).ToString("#,##0.## MB");
            }
            catch (Exception)
            {
            }
        }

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

        public int ShopId { get; private set; }
        public string ShopLoginId { get; private set; }
        public int ShopType { get; private set; }

        public string DBFile { get; private set; }

        private string _dbFileSize;
        public string DBFileSize
        {
            get { return _dbFileSize; }
            set
            {
                if (_dbFileSize != value)
                {
                    _dbFileSize = value;
                    OnPropertyChanged("DBFileSize");
                }
            }
        }

        public string DBPassword { get; private set; }
        public string DisplayShop
        {
            get
            {
                if (this.RefShops.Count == 1)
                {
                    return string.Format("{0}({1})", this.RefShops[0].Nickname, this.ShopLoginId);
                }
                else
                {
                    // With several shops, each gets its own 'nickname(login)' line, and duplicate
                    // nicknames collapse into one because every line uses this database's
                    // ShopLoginId.
                    return string.Join(Environment.NewLine, this.RefShops.Select(s => string.Format("{0}({1})", s.Nickname, this.ShopLoginId)).Distinct());
                }
            }
        }

        private int? _orderQtd;
        /// <summary>
        /// Null until a count is assigned; setting an equal value raises no event.
        /// </summary>
        public int? OrderQtd
        {
            get { return _orderQtd; }
            set
            {
                if (_orderQtd != value)
                {
                    _orderQtd = value;
                    OnPropertyChanged("OrderQtd");
                }
            }
        }

        private int? _expectedDeleteOrderQtd;
        public int? ExpectedDeleteOrderQtd
        {
            get { return _expectedDeleteOrderQtd; }
            set
            {
                if (_expectedDeleteOrderQtd != value)
                {
                    _expectedDeleteOrderQtd = value;
                    OnPropertyChanged("ExpectedDeleteOrderQtd");
                }
            }
        }

        public string ConnectionString
        {
            get
            {
                return string.Format("Data Source={0};Version=3;Password={1};", this.DBFile, this.DBPassword);
            }
        }
    }
}
