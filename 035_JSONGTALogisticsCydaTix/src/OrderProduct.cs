/*
 * Turns one LogisticsProduct2 into an editable, change-notifying declaration line. The constructor
 * copies the declared names, price, quantity and weight, filling defaults where values are
 * missing, and builds a product page link from SkuCode and ProductId. IDataErrorInfo checks the
 * English name, the price and the quantity, and Error joins their messages. HsCode is never set or
 * checked here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.CydaTix
{
	public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
	{
		[NonSerialized]
		private PropertyChangedEventHandler _propertyChanged;
		private string _skuCode;
		private string _productUrl;
		private string _declareNameEn;
		private string _declareNameCn;
		private double _declarePrice;
		private int _declareQuantity;
		private double _declareWeight;
		private string _hsCode;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this._propertyChanged += value;
			}
			remove
			{
				this._propertyChanged -= value;
			}
		}

		protected void OnPropertyChanged(string propertyName)
		{
			if (this._propertyChanged != null)
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// source must be non-null. A missing DeclareValue becomes 0.0, which the DeclarePrice
		/// check rejects, so such a product shows an error until a price is entered. A missing
		/// DeclareWeight becomes 0.3.
		/// </summary>
		public OrderProduct(LogisticsProduct2 source)
		{
			bool hasValue = source.DeclareValue.HasValue;
			if (hasValue)
			{
				this.DeclarePrice = source.DeclareValue.Value;
			}
			else
			{
				this.DeclarePrice = 0.0;
			}
			this.DeclareNameCn = source.TradeNameCn;
			this.DeclareNameEn = source.TradeNameEn;
			this.DeclareQuantity = source.Quantity;
			this.DeclareWeight = (source.DeclareWeight.HasValue ? source.DeclareWeight.Value : 0.3);
			// SkuCode fills the first placeholder and ProductId the second. A null value formats
			// as an empty segment.
			this.ProductUrl = string.Format("https://www.aliexpress.com/item/{0}/{1}.html", source.SkuCode, source.ProductId);
			this.SkuCode = source.SkuCode;
		}

		public string SkuCode
		{
			get
			{
				return this._skuCode;
			}
			set
			{
				if (this._skuCode != value)
				{
					this._skuCode = value;
					this.OnPropertyChanged("SkuCode");
				}
			}
		}

		public string ProductUrl
		{
			get
			{
				return this._productUrl;
			}
			set
			{
				if (this._productUrl != value)
				{
					this._productUrl = value;
					this.OnPropertyChanged("ProductUrl");
				}
			}
		}

		public string DeclareNameEn
		{
			get
			{
				return this._declareNameEn;
			}
			set
			{
				if (this._declareNameEn != value)
				{
					this._declareNameEn = value;
					this.OnPropertyChanged("DeclareNameEn");
				}
			}
		}

		public string DeclareNameCn
		{
			get
			{
				return this._declareNameCn;
			}
			set
			{
				if (this._declareNameCn != value)
				{
					this._declareNameCn = value;
					this.OnPropertyChanged("DeclareNameCn");
				}
			}
		}

		public double DeclarePrice
		{
			get
			{
				return this._declarePrice;
			}
			set
			{
				if (this._declarePrice != value)
				{
					this._declarePrice = value;
					this.OnPropertyChanged("DeclarePrice");
				}
			}
		}

		public int DeclareQuantity
		{
			get
			{
				return this._declareQuantity;
			}
			set
			{
				if (this._declareQuantity != value)
				{
					this._declareQuantity = value;
					this.OnPropertyChanged("DeclareQuantity");
				}
			}
		}

		public double DeclareWeight
		{
			get
			{
				return this._declareWeight;
			}
			set
			{
				if (this._declareWeight != value)
				{
					this._declareWeight = value;
					this.OnPropertyChanged("DeclareWeight");
				}
			}
		}

		public string HsCode
		{
			get
			{
				return this._hsCode;
			}
			set
			{
				if (this._hsCode != value)
				{
					this._hsCode = value;
					this.OnPropertyChanged("HsCode");
				}
			}
		}

		/// <summary>
		/// Returns null, not an empty string, when all three checks pass, and otherwise joins the
		/// messages with "、". Example: an empty English name with quantity 0 gives two messages
		/// joined by that separator.
		/// </summary>
		public string Error
		{
			get
			{
				List<string> list = new List<string>
				{
					this["DeclareNameEn"],
					this["DeclarePrice"],
					this["DeclareQuantity"]
				};
				list.RemoveAll((string e) => string.IsNullOrEmpty(e));
				bool flag = list.Count > 0;
				string result;
				if (flag)
				{
					result = string.Join("、", list);
				}
				else
				{
					result = null;
				}
				return result;
			}
		}

		/// <summary>
		/// Only null or empty counts as missing for DeclareNameEn, so a whitespace-only name
		/// passes. Price and quantity must be strictly above zero, so 0 fails. Unknown names and
		/// null return an empty string.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				string text = columnName;
				if (text != null)
				{
					if (text == "DeclareNameEn")
					{
						if (string.IsNullOrEmpty(this.DeclareNameEn))
						{
							return string.Format(Formats.NotNull, Keywords.DeclareNameEn);
						}
					}
					else if (text == "DeclarePrice")
					{
						if (this.DeclarePrice <= 0.0)
						{
							return string.Format(Formats.GreaterThanZero, Keywords.DeclarePrice);
						}
					}
					else if (text == "DeclareQuantity")
					{
						if (this.DeclareQuantity <= 0)
						{
							return string.Format(Formats.GreaterThanZero, Keywords.DeclareQuantity);
						}
					}
				}
				return string.Empty;
			}
		}
	}
}
