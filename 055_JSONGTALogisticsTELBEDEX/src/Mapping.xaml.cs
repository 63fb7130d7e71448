/*
 * Lets the user pair each shop city with one of its candidate logistics places, and stores the
 * pairs as JSON per shop type. The ViewModel reads the saved file and builds one ShipMaps row per
 * source city, holding its candidates and any saved choice. The window binds to that model. OK
 * merges the rows back into SettingMaps and writes the file. Closing the window other than through
 * OK or Cancel asks whether to save first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using JSON.GTA.ControlLibrary;
using System.IO;
using JSON.GTA.Utilities;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.TELBEDEX
{
    /// <summary>
    /// 商城城市与物流城市对应关系
    /// </summary>
    public partial class Mapping : BaseWindow
    {
        public ViewModel _viewModels;
        /// <summary>
        /// 商城城市与物流城市对应关系
        /// </summary>
        public Mapping(Dictionary<string, List<Place>> sourceMaps, ShopType ShopType)
        {
            InitializeComponent();
            // The same ViewModel is kept in _viewModels so that OK can reach the rows and
            // SettingMaps.
            this.DataContext = this._viewModels = new ViewModel(sourceMaps, ShopType);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            OK();
        }
        private bool OK()
        {
            // Each row first drops any saved entry for its city and then adds its current choice.
            // A cleared choice therefore removes the city, and Add never meets a duplicate key.
            foreach (var map in _viewModels.Maps)
            {
                if (_viewModels.SettingMaps != null)
                {
                                //移除重复
                    var items = from m in _viewModels.SettingMaps
                                where m.Key == map.CityName
                                select m;
                    if (items.Any())
                    {
                        _viewModels.SettingMaps.Remove(items.First().Key);
                    }
                }
                else
                {
                    // With no readable saved file, the merge starts from an empty dictionary.
                    _viewModels.SettingMaps = new Dictionary<string, Place>();
                }
                if(map.Shipping != null)
                _viewModels.SettingMaps.Add(map.CityName, map.Shipping);
            }
            // On failure the window stays open; an empty map is not written, so the old file stays
            // in that case.
            if (!_viewModels.SaveMapping(_viewModels.ShopType, LogisticsCompany.TELBEDEX, _viewModels.SettingMaps))
            {
                MessageBoxHelper.ShowMessage("保存失败！");
                return false;
            }
            DialogResult = true;
            return true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // DialogResult stays null when neither OK nor Cancel set it, as when the window's own
            // close button is used.
            if (DialogResult == null)
            {
                if (MessageBoxHelper.Confirm("是否修改当前？"))
                {
                    // A failed save cancels the closing, so the choices are not lost.
                    if (!OK())
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // Declining keeps the window open anyway whenever the element named cancel is
                    // hidden.
                    if (!cancel.IsVisible)
                        e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 数据绑定模型
        /// </summary>
        public class ViewModel : IDataErrorInfo
        {
            /// <summary>
            /// Maps a city name to its chosen place; null when the saved file could not be read.
            /// </summary>
            public Dictionary<string, Place> SettingMaps { get; set; }
            public List<ShipMaps> Maps { get; private set; }
            public ShopType ShopType;
            string SettingPath;
            /// <summary>
            /// 数据绑定模型
            /// </summary>
            public ViewModel(Dictionary<string, List<Place>> sourceMaps
                , ShopType shopType)
            {
                this.ShopType = shopType;
                // Settings live under the application's Logistics\Setting folder, which is created
                // here so that later writes find it.
                SettingPath = System.IO.Path.Combine(AppUtility.ExecPath, "Logistics", "Setting");
                if (!Directory.Exists(SettingPath))
                {
                    Directory.CreateDirectory(SettingPath);
                }
                //获取配置
                SettingMaps = ReadMapping(this.ShopType, LogisticsCompany.TELBEDEX);
                Maps = new List<ShipMaps>();
                foreach (var item in sourceMaps)
                {
                    var m = new ShipMaps()
                    {
                        ShippingAll = item.Value,
                        CityName = item.Key
                    };
                    if (SettingMaps != null)
                    {
                        // For a city with no saved entry, FirstOrDefault yields a default pair
                        // whose Value is null, so the row starts with no selection.
                        var vv = SettingMaps.FirstOrDefault(z => z.Key == item.Key);
                        m.Shipping = vv.Value;
                    }
                    Maps.Add(m);
                }
            }
            string GetMappingFile(ShopType shopType, LogisticsCompany company)
            {
                  // File name example: shop type X and company TELBEDEX give "XToTELBEDEX.json".
                  return   System.IO.Path.Combine(   SettingPath,  string.Format("{0}To{1}.json", shopType.ToString(), company.ToString()));
            }
            Dictionary<string, Place> ReadMapping(ShopType shopType, LogisticsCompany company)
            {
                try
                {
                   // Any exception while reading or parsing the file is swallowed and gives null.
                   return SerializeHelper.Deserialize<Dictionary<string, Place>>
                        (GetMappingFile(shopType, company), SerializeType.Json);
                } catch { }
                return null;

            }

            public bool SaveMapping(ShopType shopType, LogisticsCompany company, Dictionary<string, Place> maps)
            {
                try
                {
                    // A null map also counts as nothing to write. Any exception from the
                    // serializer is swallowed and reported as false.
                    if (maps != null && maps.Count > 0)
                    {
                        SerializeHelper.Serialize<Dictionary<string, Place>>(maps, GetMappingFile(shopType, company), SerializeType.Json);
                        return true;
                    }
                }
                catch { }
                return false;

            }

            public string Error
            {
                // Both indexer branches return an empty string, so the model never reports a
                // validation error.
                get { return this["Maps"]; }
            }
            public string this[string columnName]
            {
                get
                {
                    if (columnName == "Maps")
                    {
                        return new StringBuilder().ToString();
                    }
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// 数据绑定模型
        /// </summary>
        public class ShipMaps : INotifyPropertyChanged
        {
            /// <summary>
            /// Holds every place offered for this city, as given in the caller's source map.
            /// </summary>
            public List<Place> ShippingAll { get; set; }

            private string _cityName;

            public string CityName
            {
                get { return _cityName; }
                set
                {
                    if (_cityName != value)
                    {
                        _cityName = value;
                        OnPropertyChanged("CityName");
                    }
                }
            }
            private Place _shipping;

            public Place Shipping
            {
                get { return _shipping; }
                set
                {
                    // Places are compared by reference, so only assigning a different object
                    // raises the change.
                    if (_shipping != value)
                    {
                        _shipping = value;
                        OnPropertyChanged("Shipping");
                    }
                }
            }
            /// <summary>
            /// Keeps subscribers out of binary serialization. The attribute applies only to fields,
            /// so the event uses this field through explicit accessors.
            /// </summary>
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;
            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    _propertyChanged += value;
                }
                remove
                {
                    _propertyChanged -= value;
                }
            }
            /// <summary>
            /// Raises the event only when something has subscribed.
            /// </summary>
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
