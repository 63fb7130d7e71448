/*
 * Wraps a LogisticsOrder2 as a bindable order for editing before submission. The constructor
 * stores the source and calls Reset, which copies receiver, address, phone, remark and tracking
 * data into change-notifying properties. Reset also picks default choices from the static
 * ItemTypes, NLanguages and NPayWays lists, and wraps each source product as an OrderProduct in
 * ContainProducts. Every setter raises PropertyChanged only when the stored value actually
 * differs. Validation goes through IDataErrorInfo: the indexer checks four receiver fields, and
 * Error gathers their messages into one text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.CydaTix
{
	public class Order : INotifyPropertyChanged, IDataErrorInfo
	{
		/// <summary>
		/// Backing delegate for PropertyChanged; the explicit add/remove accessors route
		/// subscriptions here. It is marked NonSerialized so serializers that honour that attribute
		/// skip the subscriber list.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler _propertyChanged;
		/// <summary>
		/// Nullable so an unset value stays distinct from zero. Reset never assigns it, so it keeps
		/// whatever the caller set.
		/// </summary>
		private decimal? _fiValue;
		private string _cridCard;
		private string _taxNo;
		private ObservableCollection<OrderProduct> _containProducts;
		private MyType _itemType;
		private MyType _nLanuage;
		private MyType _npayWay;
		private string _trackingNumber;
		private string _num;
		private string _emskind;
		private string _receiver;
		private Country2 _rcountry;
		private string _street1;
		private string _street2;
		private string _rsms;
		private string _rphone;
		private string _ruinitName;
		private string _rPostCode;
		private string _rCity;
		private string _rProvince;
		private string _rEmail;
		private string _memo;
		private string _md5;
		private bool _isSubmitted;
		private bool _hasErrorMessage;
		private string _errorMessage;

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

		/// <summary>
		/// Raises the event synchronously and does nothing when no handler is attached. Setters
		/// call it only after the backing field holds the new value, so handlers that read the
		/// property see the update.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this._propertyChanged != null)
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Reset picks its defaults from these lists by Name: "1" in ItemTypes, "0" in NLanguages
		/// and NPayWays. If that entry is missing, FirstOrDefault yields null and the matching
		/// property becomes null.
		/// </summary>
		public static readonly List<MyType> ItemTypes = new List<MyType>
		{
			new MyType("0", "文件"),
			new MyType("1", "包裹"),
			new MyType("2", "防水袋")
		};

		public static readonly List<MyType> NLanguages = new List<MyType>
		{
			new MyType("0", "中国大陆"),
			new MyType("1", "华语"),
			new MyType("2", "其它地域")
		};

		public static readonly List<MyType> NPayWays = new List<MyType>
		{
			new MyType("0", "月结"),
			new MyType("1", "现付"),
			new MyType("2", "到付")
		};

		/// <summary>
		/// Source is assigned before Reset because Reset reads every value from it. A null order is
		/// rejected here, before any property is touched.
		/// </summary>
		public Order(LogisticsOrder2 order)
		{
			if (order == null)
			{
				throw new ArgumentNullException("data");
			}
			this.Source = order;
			this.Reset();
		}

		/// <summary>
		/// Overwrites the bound properties from Source, raising PropertyChanged only for those that
		/// change. FIValue, CridCard, TaxNo, EMSKIND, RSMS, RuinitName, MD5, IsSubmitted and
		/// ErrorMessage are never assigned here, so they survive a reset. Source.Receiver and
		/// Source.OldLogistics must be non-null.
		/// </summary>
		public void Reset()
		{
			this.ItemType = Order.ItemTypes.Where((MyType s) => s.Name == "1").FirstOrDefault<MyType>();
			this.NLanguage = Order.NLanguages.Where((MyType s) => s.Name == "0").FirstOrDefault<MyType>();
			this.NpayWay = Order.NPayWays.Where((MyType s) => s.Name == "0").FirstOrDefault<MyType>();
			this.NUM = this.Source.Number;
			this.Receiver = this.Source.Receiver.Name;
			// Takes the first entry in Country2Collection.Current whose code equals the receiver's
			// country code. Rcountry becomes null when no entry has that code.
			this.Rcountry = Country2Collection.Current.Where((Country2 p) => p.Code == this.Source.Receiver.Country.Code).FirstOrDefault<Country2>();
			this.Street1 = this.Source.Receiver.Street1;
			this.Street2 = this.Source.Receiver.Street2;
			// Tel "123" with Mobile "456" gives "123/456", and a blank Mobile leaves Tel alone. A
			// blank Tel falls back to Mobile as it is, even when Mobile is itself blank or null.
			if (string.IsNullOrWhiteSpace(this.Source.Receiver.Tel))
			{
				this.RPhone = this.Source.Receiver.Mobile;
			}
			else
			{
				this.RPhone = this.Source.Receiver.Tel;
				if (!string.IsNullOrWhiteSpace(this.Source.Receiver.Mobile))
				{
					this.RPhone = this.RPhone + "/" + this.Source.Receiver.Mobile;
				}
			}
			this.RCity = this.Source.Receiver.City;
			this.RProvince = this.Source.Receiver.Province;
			this.REmail = this.Source.Receiver.Email;
			this.RPostCode = this.Source.Receiver.Postcode;
			this.Memo = this.Source.Remark;
			this.TrackingNumber = this.Source.OldLogistics.TrackingNumber;
			// The collection is replaced only when the source has products. With a null or empty
			// list the previous ContainProducts stays, which is null right after construction.
			if (this.Source.Products != null && this.Source.Products.Count > 0)
			{
				this.ContainProducts = new ObservableCollection<OrderProduct>((from P in this.Source.Products
				select new OrderProduct(P)).ToArray<OrderProduct>());
			}
		}

		public decimal? FIValue
		{
			get
			{
				return this._fiValue;
			}
			set
			{
				decimal? fiValue = this._fiValue;
				decimal? num = value;
				// The value counts as unchanged only when both the underlying values and the
				// HasValue flags agree. Going from null to 0 therefore raises FIValue: both read 0
				// via GetValueOrDefault, but only one has a value.
				if (!(fiValue.GetValueOrDefault() == num.GetValueOrDefault() & (fiValue != null == (num != null))))
				{
					this._fiValue = value;
					this.OnPropertyChanged("FIValue");
				}
			}
		}

		public string CridCard
		{
			get
			{
				return this._cridCard;
			}
			set
			{
				// Like every string setter here, the event fires only on a real change. String !=
				// compares contents, so assigning an equal string raises nothing.
				if (this._cridCard != value)
				{
					this._cridCard = value;
					this.OnPropertyChanged("CridCard");
				}
			}
		}

		public string TaxNo
		{
			get
			{
				return this._taxNo;
			}
			set
			{
				if (this._taxNo != value)
				{
					this._taxNo = value;
					this.OnPropertyChanged("TaxNo");
				}
			}
		}

		public LogisticsOrder2 Source { get; set; }

		public ObservableCollection<OrderProduct> ContainProducts
		{
			get
			{
				return this._containProducts;
			}
			set
			{
				if (this._containProducts != value)
				{
					this._containProducts = value;
					this.OnPropertyChanged("ContainProducts");
				}
			}
		}

		public MyType ItemType
		{
			get
			{
				return this._itemType;
			}
			set
			{
				if (this._itemType != value)
				{
					this._itemType = value;
					this.OnPropertyChanged("ItemType");
				}
			}
		}

		public MyType NLanguage
		{
			get
			{
				return this._nLanuage;
			}
			set
			{
				if (this._nLanuage != value)
				{
					this._nLanuage = value;
					this.OnPropertyChanged("NLanguage");
				}
			}
		}

		public MyType NpayWay
		{
			get
			{
				return this._npayWay;
			}
			set
			{
				if (this._npayWay != value)
				{
					this._npayWay = value;
					this.OnPropertyChanged("NpayWay");
				}
			}
		}

		public string TrackingNumber
		{
			get
			{
				return this._trackingNumber;
			}
			set
			{
				if (this._trackingNumber != value)
				{
					this._trackingNumber = value;
					this.OnPropertyChanged("TrackingNumber");
				}
			}
		}

		public string NUM
		{
			get
			{
				return this._num;
			}
			set
			{
				if (this._num != value)
				{
					this._num = value;
					this.OnPropertyChanged("NUM");
				}
			}
		}

		public string EMSKIND
		{
			get
			{
				return this._emskind;
			}
			set
			{
				if (this._emskind != value)
				{
					this._emskind = value;
					this.OnPropertyChanged("EMSKIND");
				}
			}
		}

		public string Receiver
		{
			get
			{
				return this._receiver;
			}
			set
			{
				if (this._receiver != value)
				{
					this._receiver = value;
					this.OnPropertyChanged("Receiver");
				}
			}
		}

		public Country2 Rcountry
		{
			get
			{
				return this._rcountry;
			}
			set
			{
				if (this._rcountry != value)
				{
					this._rcountry = value;
					this.OnPropertyChanged("Rcountry");
				}
			}
		}

		public string Street1
		{
			get
			{
				return this._street1;
			}
			set
			{
				if (this._street1 != value)
				{
					this._street1 = value;
					this.OnPropertyChanged("Street1");
				}
			}
		}

		public string Street2
		{
			get
			{
				return this._street2;
			}
			set
			{
				if (this._street2 != value)
				{
					this._street2 = value;
					this.OnPropertyChanged("Street2");
				}
			}
		}

		public string RSMS
		{
			get
			{
				return this._rsms;
			}
			set
			{
				if (this._rsms != value)
				{
					this._rsms = value;
					this.OnPropertyChanged("RSMS");
				}
			}
		}

		public string RPhone
		{
			get
			{
				return this._rphone;
			}
			set
			{
				if (this._rphone != value)
				{
					this._rphone = value;
					this.OnPropertyChanged("RPhone");
				}
			}
		}

		public string RuinitName
		{
			get
			{
				return this._ruinitName;
			}
			set
			{
				if (this._ruinitName != value)
				{
					this._ruinitName = value;
					this.OnPropertyChanged("RuinitName");
				}
			}
		}

		public string RPostCode
		{
			get
			{
				return this._rPostCode;
			}
			set
			{
				if (this._rPostCode != value)
				{
					this._rPostCode = value;
					this.OnPropertyChanged("RPostCode");
				}
			}
		}

		public string RCity
		{
			get
			{
				return this._rCity;
			}
			set
			{
				if (this._rCity != value)
				{
					this._rCity = value;
					this.OnPropertyChanged("RCity");
				}
			}
		}

		public string RProvince
		{
			get
			{
				return this._rProvince;
			}
			set
			{
				if (this._rProvince != value)
				{
					this._rProvince = value;
					this.OnPropertyChanged("RProvince");
				}
			}
		}

		public string REmail
		{
			get
			{
				return this._rEmail;
			}
			set
			{
				if (this._rEmail != value)
				{
					this._rEmail = value;
					this.OnPropertyChanged("REmail");
				}
			}
		}

		public string Memo
		{
			get
			{
				return this._memo;
			}
			set
			{
				if (this._memo != value)
				{
					this._memo = value;
					this.OnPropertyChanged("Memo");
				}
			}
		}

		public string MD5
		{
			get
			{
				return this._md5;
			}
			set
			{
				if (this._md5 != value)
				{
					this._md5 = value;
					this.OnPropertyChanged("MD5");
				}
			}
		}

		public bool IsSubmitted
		{
			get
			{
				return this._isSubmitted;
			}
			set
			{
				if (this._isSubmitted != value)
				{
					this._isSubmitted = value;
					this.OnPropertyChanged("IsSubmitted");
				}
			}
		}

		/// <summary>
		/// Its setter is private and only ErrorMessage assigns it, so it always mirrors whether the
		/// last message was non-blank.
		/// </summary>
		public bool HasErrorMessage
		{
			get
			{
				return this._hasErrorMessage;
			}
			private set
			{
				if (this._hasErrorMessage != value)
				{
					this._hasErrorMessage = value;
					this.OnPropertyChanged("HasErrorMessage");
				}
			}
		}

		public string ErrorMessage
		{
			get
			{
				return this._errorMessage;
			}
			set
			{
				if (this._errorMessage != value)
				{
					this._errorMessage = value;
					// Updated before the ErrorMessage notification, so listeners on either name
					// see both values in step. A message of " " counts as no error and leaves the
					// flag false.
					this.HasErrorMessage = !string.IsNullOrWhiteSpace(value);
					this.OnPropertyChanged("ErrorMessage");
				}
			}
		}

		/// <summary>
		/// Runs the indexer for the four validated fields and joins the non-empty messages with
		/// newlines. The result is an empty string when all four pass, and at most four lines
		/// otherwise.
		/// </summary>
		public string Error
		{
			get
			{
				string[] array = new string[]
				{
					this["Receiver"],
					this["RCity"],
					this["RPostCode"],
					this["RProvince"]
				};
				return string.Join(Environment.NewLine, from e in array
				where !string.IsNullOrWhiteSpace(e)
				select e);
			}
		}

		/// <summary>
		/// Receiver and RProvince must be non-blank and at most 63 characters; RPostCode must be
		/// non-blank and at most 15; RCity only has to be non-blank. Blank means null, empty or
		/// whitespace, and it is checked before length, so .Length is never read on null. Any other
		/// name, or null, returns an empty string, meaning valid. Example: a 16-character RPostCode
		/// returns the length message, while a 15-character one passes.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				string text = columnName;
				if (text != null)
				{
					if (!(text == "Receiver"))
					{
						if (!(text == "RCity"))
						{
							if (!(text == "RPostCode"))
							{
								if (text == "RProvince")
								{
									if (string.IsNullOrWhiteSpace(this.RProvince))
									{
										return "该字段不能为空。";
									}
									if (this.RProvince.Length > 63)
									{
										return "此字段超出了指定的长度！";
									}
								}
							}
							else
							{
								if (string.IsNullOrWhiteSpace(this.RPostCode))
								{
									return "该字段不能为空。";
								}
								if (this.RPostCode.Length > 15)
								{
									return "此字段超出了指定的长度！";
								}
							}
						}
						else
						{
							if (string.IsNullOrWhiteSpace(this.RCity))
							{
								return "该字段不能为空。";
							}
						}
					}
					else
					{
						if (string.IsNullOrWhiteSpace(this.Receiver))
						{
							return "该字段不能为空。";
						}
						if (this.Receiver.Length > 63)
						{
							return "此字段超出了指定的长度！";
						}
					}
				}
				return string.Empty;
			}
		}
	}
}
