/*
 * A modal dialog where the user picks one shipment type for each destination country. The nested
 * ViewModel loads the saved country-to-shipping map from a per-shop JSON file and builds a
 * ShipMaps row for each country it is given, pre-filled from that file. OK merges the rows back
 * into SettingMaps, saves them, and sets DialogResult. Closing the window any other way asks the
 * user whether to apply the changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO;
using System.ComponentModel;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.Express139.Views
{
	/// <summary>
	/// Mapping.xaml 的交互逻辑
	/// </summary>
	public partial class Mapping : BaseWindow
	{
		/// <summary>
		/// Public so the caller can read Maps after ShowDialog returns.
		/// </summary>
		public ViewModel _viewModels;
		public Mapping(Dictionary<AcceptCountry, List<string>> sourceMaps,ShopType ShopType)
		{
            InitializeComponent();
            DataContext = _viewModels = new ViewModel(sourceMaps, ShopType);
		}


		public Dictionary<AcceptCountry, string> Maps { get; set; }

		private void OK_Click(object sender, RoutedEventArgs e)
		{
			OK();
		}

		/// <summary>
		/// Rows with an empty choice remove that country's saved entry instead of storing a blank
		/// value.
		/// </summary>
		private bool OK(){
			foreach (ShipMaps map in _viewModels.Maps)
			{
				if (_viewModels.SettingMaps != null)
				{
					// The old entry is removed before the add, because Dictionary.Add throws on a
					// key that already exists.
					var result = _viewModels.SettingMaps.Where(m => m.Key == map.Country.RUtitile);
                    if (result.Any())
					    _viewModels.SettingMaps.Remove(result.First().Key);
				}
				else
				{
					_viewModels.SettingMaps = new Dictionary<string, string>();
				}
                if (!string.IsNullOrWhiteSpace(map.Shipping))
				    _viewModels.SettingMaps.Add(map.Country.RUtitile, map.Shipping);
			}
            // An empty map is never written, yet it is not treated as a failure; the dialog still
            // closes with true.
            if (!_viewModels.SaveMapping(_viewModels.ShopType, LogisticsCompany.Express139, _viewModels.SettingMaps)
                && _viewModels.SettingMaps != null && _viewModels.SettingMaps.Count > 0)
            {
                MessageBoxHelper.ShowMessage("保存映射失败。");
                return false;
            }
			// In WPF, setting DialogResult closes a window shown with ShowDialog, so OnClosing
			// runs next and skips the prompt.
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
			// DialogResult is still null only when the window is closed without OK or Cancel, for
			// example from the title bar.
			if (DialogResult==null)
			{
				var re=MessageBoxHelper.Confirm("是否修改当前？");
                if (re)
                {
                    if (!OK())
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // When the user declines the changes, closing is blocked only if the Cancel
                    // button is hidden.
                    if (!cancel.IsVisible)
                    {
                        e.Cancel = true;
                    }
                }
			}
		}

		/// <summary>
		/// Owns the saved mapping for one shop type and the rows the dialog binds to.
		/// </summary>
		public class ViewModel : IDataErrorInfo
		{
			private string SettingPath;
			public Dictionary<string, string> SettingMaps { get; set; }

		    public ShopType ShopType;

			public List<ShipMaps> Maps { get; private set; }
            
			public ViewModel(Dictionary<AcceptCountry, List<string>> sourceMaps, ShopType shopType)
			{
				ShopType = shopType;
				// Settings are kept under Logistics/Setting beside the executable, and the folder
				// is created if it is missing.
				SettingPath = Path.Combine(AppUtility.ExecPath, "Logistics", "Setting");
				if (!Directory.Exists(SettingPath))
				{
					Directory.CreateDirectory(SettingPath);
				}
				// Null when the file is missing or cannot be read, because ReadMapping swallows
				// every exception.
				SettingMaps = ReadMapping(ShopType, LogisticsCompany.Express139);

				Maps = new List<ShipMaps>();
				foreach (var item in sourceMaps)
				{
					ShipMaps map = new ShipMaps();
				        map.ShippingAll = item.Value;
						map.Country = item.Key;
                    if (SettingMaps != null)
                    {
                        // For a country with no saved entry this gives the default pair, so
                        // Shipping stays null.
                        var value = SettingMaps.FirstOrDefault(m => m.Key == item.Key.RUtitile);
                            map.Shipping = value.Value;
                    }
				    Maps.Add(map);
				}
			}
			private string GetMappingFile(ShopType shopType, LogisticsCompany company)
			{
				// For example, a shop type named X gives the file XToExpress139.json.
				return Path.Combine(SettingPath, shopType.ToString() + "To" + company.ToString() + ".json");
			}
			private Dictionary<string, string> ReadMapping(ShopType shopType, LogisticsCompany company)
			{
				try
				{
					return SerializeHelper.Deserialize<Dictionary<string, string>>(GetMappingFile(shopType, company), SerializeType.Json);
				}
				catch { }
				return null;
			}
            public bool SaveMapping(ShopType shopType, LogisticsCompany company, Dictionary<string, string> maps)
			{
				try
				{
                    // Writes only when there is at least one entry; an empty map or a failed write
                    // returns false.
                    if (maps != null && maps.Count > 0)
                    {
                        SerializeHelper.Serialize(maps, GetMappingFile(shopType, company), SerializeType.Json);
					    return true;
                    }
				}
				catch { }
				return false;
			}
			public string Error
			{
				// IDataErrorInfo members: the indexer returns an empty string for every column, so
				// the dialog never shows a validation error.
				get { return this["Maps"]; }
			}

			public string this[string columnName]
			{
				get
				{
					if (columnName == "Maps")
					{
						var msg = new StringBuilder();
						return msg.ToString();
					}
					return string.Empty;
				}
			}
		}
		/// <summary>
		/// One dialog row: the country, its allowed shipping types, and the bound selection.
		/// </summary>
		public class ShipMaps : INotifyPropertyChanged
		{
			private AcceptCountry _acceptCountry;
			private string _shipping;
			[NonSerialized]
			private PropertyChangedEventHandler _propertyChanged;
			public List<string> ShippingAll { get; set; }

			public AcceptCountry Country
			{
				get
				{
					return _acceptCountry;
				}
				set
				{
					if (_acceptCountry != value)
					{
						_acceptCountry = value;
						OnPropertyChanged("Country");
					}
				}
			}

			public string Shipping
			{
				get
				{
					return _shipping;
				}
				set
				{
					if (_shipping != value)
					{
						_shipping = value;
						OnPropertyChanged("Shipping");
					}
				}
			}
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
