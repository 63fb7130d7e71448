/*
 * Binding model for a single-item order built from a LogisticsOrder2. The constructor stores the
 * source and calls Reset, which copies receiver data into change-notifying properties. Instead of
 * a product list it holds one declared item taken straight from the source order: two trade names,
 * price, weight and quantity. IDataErrorInfo validation covers the same four receiver fields and
 * limits as Order, with messages taken from ResxInfo.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.CydaTix
{
	public class OrderEUB : INotifyPropertyChanged, IDataErrorInfo
	{
		/// <summary>
		/// Backing delegate for PropertyChanged, filled by the explicit add/remove accessors and
		/// marked NonSerialized so the subscriber list is skipped by serializers that honour it.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler _propertyChanged;
		private string _cGoods;
		private string _cGoodsA;
		/// <summary>
		/// Plain double backing fields. On double, != treats NaN as unequal to itself, so assigning
		/// NaN raises FPrice or FWeight every time.
		/// </summary>
		private double fPrice;
		private double fWeight;
		/// <summary>
		/// Backing field for IQuantity, compared by value in its setter.
		/// </summary>
		private int iQuantity;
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

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this._propertyChanged != null)
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Source is set first because Reset reads from it. A null order throws before any property
		/// is assigned.
		/// </summary>
		public OrderEUB(LogisticsOrder2 order)
		{
			if (order == null)
			{
				throw new ArgumentNullException("data");
			}
			this.Source = order;
			this.Reset();
		}

		/// <summary>
		/// Refills the properties from Source, raising notifications only where values differ.
		/// Unlike Order, RPhone takes Tel alone and RSMS takes Mobile, and Street1 comes from
		/// Receiver.Street. Street2, EMSKIND, RuinitName, MD5, IsSubmitted and ErrorMessage keep
		/// their current values. Source.Receiver and Source.OldLogistics must be non-null.
		/// </summary>
		public void Reset()
		{
			this.NUM = this.Source.Number;
			this.Receiver = this.Source.Receiver.Name;
			// First country whose code matches, or null when none does.
			this.Rcountry = Country2Collection.Current.Where((Country2 p) => p.Code == this.Source.Receiver.Country.Code).FirstOrDefault<Country2>();
			this.Street1 = this.Source.Receiver.Street;
			this.RPhone = this.Source.Receiver.Tel;
			this.RSMS = this.Source.Receiver.Mobile;
			this.RCity = this.Source.Receiver.City;
			this.RProvince = this.Source.Receiver.Province;
			this.REmail = this.Source.Receiver.Email;
			this.RPostCode = this.Source.Receiver.Postcode;
			this.Memo = this.Source.Remark;
			this.TrackingNumber = this.Source.OldLogistics.TrackingNumber;
			// Declared goods are copied as single order-level values, so there is no per-product
			// collection to rebuild.
			this.CGoods = this.Source.TradeNameCN;
			this.CGoodsA = this.Source.TradeName;
			this.FPrice = this.Source.DeclareValue;
			this.FWeight = this.Source.DeclareWeight;
			this.IQuantity = this.Source.Quantity;
		}

		public LogisticsOrder2 Source { get; set; }

		public string CGoods
		{
			get
			{
				return this._cGoods;
			}
			set
			{
				if (this._cGoods != value)
				{
					this._cGoods = value;
					this.OnPropertyChanged("CGoods");
				}
			}
		}

		public string CGoodsA
		{
			get
			{
				return this._cGoodsA;
			}
			set
			{
				if (this._cGoodsA != value)
				{
					this._cGoodsA = value;
					this.OnPropertyChanged("CGoodsA");
				}
			}
		}

		public double FPrice
		{
			get
			{
				return this.fPrice;
			}
			set
			{
				if (this.fPrice != value)
				{
					this.fPrice = value;
					this.OnPropertyChanged("FPrice");
				}
			}
		}

		public double FWeight
		{
			get
			{
				return this.fWeight;
			}
			set
			{
				if (this.fWeight != value)
				{
					this.fWeight = value;
					this.OnPropertyChanged("FWeight");
				}
			}
		}

		public int IQuantity
		{
			get
			{
				return this.iQuantity;
			}
			set
			{
				if (this.iQuantity != value)
				{
					this.iQuantity = value;
					this.OnPropertyChanged("IQuantity");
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

		public bool HasErrorMessage
		{
			get
			{
				return this._hasErrorMessage;
			}
			// Private, and assigned only by the ErrorMessage setter, so callers cannot set it out
			// of step with the message.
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
					// A blank or whitespace message leaves HasErrorMessage false. The flag is
					// updated before ErrorMessage is announced.
					this.HasErrorMessage = !string.IsNullOrWhiteSpace(value);
					this.OnPropertyChanged("ErrorMessage");
				}
			}
		}

		/// <summary>
		/// Collects the indexer results for the four validated fields and joins the non-empty ones
		/// with newlines. The result is an empty string when everything passes.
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
		/// Same rules as Order: Receiver and RProvince must be non-blank and at most 63 characters,
		/// RPostCode non-blank and at most 15, RCity non-blank. The messages come from
		/// ResxInfo.NotNull and ResxInfo.Overlength. Unknown names and null return an empty string.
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
										return ResxInfo.NotNull;
									}
									if (this.RProvince.Length > 63)
									{
										return ResxInfo.Overlength;
									}
								}
							}
							else
							{
								if (string.IsNullOrWhiteSpace(this.RPostCode))
								{
									return ResxInfo.NotNull;
								}
								if (this.RPostCode.Length > 15)
								{
									return ResxInfo.Overlength;
								}
							}
						}
						else
						{
							if (string.IsNullOrWhiteSpace(this.RCity))
							{
								return ResxInfo.NotNull;
							}
						}
					}
					else
					{
						if (string.IsNullOrWhiteSpace(this.Receiver))
						{
							return ResxInfo.NotNull;
						}
						if (this.Receiver.Length > 63)
						{
							return ResxInfo.Overlength;
						}
					}
				}
				return string.Empty;
			}
		}
	}
}
