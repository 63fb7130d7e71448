/*
 * Stores one eBay shop name and ID as a "name,ID" line in the text file at Helper.FileUri. The
 * window binds to an EbayShopConfig view model. The model is filled from Helper.GetSellerId when
 * that file exists and the eBay shop type is passed. Saving runs only after the model's
 * IDataErrorInfo checks pass. A new shop name is then appended as one line, and a known name has
 * its lines replaced with the whole file rewritten.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;

namespace JSON.GTA.Logistics.WinitMinPacket
{
    /// <summary>
    /// ebay配置弹窗
    /// </summary>
    public partial class SellerIdConfig : BaseWindow
    {
        /// <summary>
        /// Filled by the constructor and then validated and written by Save_Click. It is also the
        /// window's DataContext.
        /// </summary>
        private EbayShopConfig _viewModel { set; get; }
        public SellerIdConfig(ShopType type)
        {
            if (File.Exists(Helper.FileUri) && type == ShopType.Ebay)
            {
                // Element 0 is used as the shop name and element 1 as the shop ID. A null or empty
                // result falls back to a blank model.
                var array = Helper.GetSellerId();
                if (array != null && array.Length != 0)
                    _viewModel = new EbayShopConfig() { EbayShopName = array[0], EbayShopID = array[1] };
                else
                    _viewModel = new EbayShopConfig();
            }
            else
            {
                _viewModel = new EbayShopConfig();
            }
            // DataContext is set before InitializeComponent, so the XAML bindings see the model as
            // soon as they are created.
            DataContext = _viewModel;
            InitializeComponent();
        }
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Error is empty only when both name and ID are non-blank. Otherwise its joined
            // messages are shown and nothing is written.
            if (string.IsNullOrWhiteSpace(_viewModel.Error))
            {
                var info = _viewModel.EbayShopName + "," + _viewModel.EbayShopID;
                if (File.Exists(Helper.FileUri))
                {
                    // Each line is read as "name,ID", and only the text before the first comma is
                    // compared with the entered name.
                    var val = File.ReadAllLines(Helper.FileUri);
                    // When no line carries this name, one line is appended. For example, a file
                    // holding "shopA,1" and "shopB,2" gains "shopC,7" when shopC with ID 7 is
                    // saved.
                    if (val.Where(n => n.Split(',')[0] == _viewModel.EbayShopName).Count() == 0) _viewModel.Save(LogisticsCompany.WinitMinPacket, info);
                    else
                    {
                        // Every line whose name matches is replaced and the file is rewritten.
                        // Saving "shopB,9" over "shopA,1","shopB,2" yields "shopA,1","shopB,9".
                        for (int i = 0; i < val.Length; i++)
                        {
                            if (val[i].Split(',')[0] == _viewModel.EbayShopName)
                            {
                                val[i] = info;
                            }
                        }
                        _viewModel.Save(LogisticsCompany.WinitMinPacket, val);
                    }
                    Close();
                }
                else
                    _viewModel.Save(LogisticsCompany.WinitMinPacket, info);
            }
            else
                MessageBoxHelper.ShowMessage(_viewModel.Error);
        }
    }

    /// <summary>
    /// Holds the two dialog fields, raises change notifications for them, reports blank values
    /// through IDataErrorInfo and writes lines to Helper.FileUri.
    /// </summary>
    public class EbayShopConfig : INotifyPropertyChanged, IDataErrorInfo
    {
        private string _ebayShopID;
        public string EbayShopID
        {
            get
            { return _ebayShopID; }
            set
            {
                if (_ebayShopID != value)
                {
                    _ebayShopID = value;
                    OnPropertyChanged("EbayShopID");
                }
            }
        }
        private string _ebayShopName;
        public string EbayShopName
        {
            get
            { return _ebayShopName; }
            set
            {
                if (_ebayShopName != value)
                {
                    _ebayShopName = value;
                    OnPropertyChanged("EbayShopName");
                }
            }
        }

        #region INotifyPropertyChanged 成员
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region  IDataErrorInfo 成员
        /// <summary>
        /// Returns the message for one bound property, or an empty string when the value is present
        /// or the name has no case.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "EbayShopID":
                        if (string.IsNullOrWhiteSpace(EbayShopID))
                            return "Ebay店铺ID不能为空!";
                        break;
                    case "EbayShopName":
                        if (string.IsNullOrWhiteSpace(EbayShopName))
                            return "Ebay店铺名不能为空!";
                        break;
                }
                return string.Empty;
            }
        }

        public string Error
        {
            get
            {
                var messages = new string[]{
                    this["EbayShopID"],
                    this["EbayShopName"],
                };
                // Blank messages are dropped, so an empty result means valid. Two failures come
                // back as two lines.
                return string.Join(Environment.NewLine, messages.Where(n => !string.IsNullOrWhiteSpace(n)));
            }
        }
        #endregion
        /// <summary>
        /// Appends one line ending in CRLF and creates the file if it is absent.
        /// </summary>
        public void Save(LogisticsCompany name, string data)
        {
            File.AppendAllText(Helper.FileUri, data + "\r\n");
        }
        /// <summary>
        /// Replaces the whole file with the given lines.
        /// </summary>
        public void Save(LogisticsCompany name, string[] data)
        {
            File.WriteAllLines(Helper.FileUri, data);
        }
    }
}
