/*
 * Copies one LogisticsOrder2 into notifying properties so that the CreateOrder grid can edit it
 * without touching Source. Reset copies the receiver, tracking number and declaration fields, and
 * is called again whenever the user resets a row. IDataErrorInfo checks four receiver fields, and
 * Error collects their messages for the whole row. IsSubmitted and ErrorMessage are set by callers
 * to record a submission's result, and HasErrorMessage follows ErrorMessage.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Adakd2EUB
{
	/// <summary>
	/// One E邮宝 order as the CreateOrder dialog edits it: a single declared product kept as flat
	/// fields, and the declared category. Validation messages come from Properties.Resources.
	/// </summary>
	public class AdakdOrder : INotifyPropertyChanged, IDataErrorInfo
	{
		/// <summary>
		/// The explicit event accessors below let NonSerialized sit on this delegate field, so
		/// subscribers are not serialized.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler _propertyChanged;
		private MyType _itemType;
		private string _cGoods;
		private string _cGoodsA;
		private double fPrice;
		private double fWeight;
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
		private string _rPostCode;
		private string _rCity;
		private string _rProvince;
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
			// With no subscribers nothing is raised.
			if (this._propertyChanged != null)
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Declared categories; Name is the code sent as nItemType.
		/// </summary>
		public static readonly List<MyType> ItemTypes = new List<MyType>
		{
			new MyType("0", "文件"),
			new MyType("1", "包裹"),
			new MyType("2", "防水袋")
		};

		public AdakdOrder(LogisticsOrder2 order)
		{
			if (order == null)
			{
				// A null order is rejected before Reset, which dereferences Source.
				throw new ArgumentNullException("data");
			}
			this.Source = order;
			// Filling the fields here means a new row already matches its order before any edit.
			this.Reset();
		}

		/// <summary>
		/// Overwrites every field copied from Source, and selects the parcel category. Street2 and
		/// EMSKIND are left as they are.
		/// </summary>
		public void Reset()
		{
			// Picks the shared instance whose Name is "1", so a selector bound to ItemTypes finds
			// it; if that entry were missing, the result would be null.
			this.ItemType = AdakdOrder.ItemTypes.FirstOrDefault((MyType s) => s.Name == "1");
			this.NUM = this.Source.Number;
			this.Receiver = this.Source.Receiver.Name;
			// Rcountry becomes null when the receiver's country code has no match in
			// Country2Collection.Current; Source.Receiver and its Country must not be null here.
			this.Rcountry = Country2Collection.Current.Where((Country2 p) => p.Code == this.Source.Receiver.Country.Code).FirstOrDefault<Country2>();
			this.Street1 = this.Source.Receiver.Street;
			this.RPhone = this.Source.Receiver.Tel;
			this.RSMS = this.Source.Receiver.Mobile;
			this.RCity = this.Source.Receiver.City;
			this.RProvince = this.Source.Receiver.Province;
			this.RPostCode = this.Source.Receiver.Postcode;
			// Source.OldLogistics must not be null here.
			this.TrackingNumber = this.Source.OldLogistics.TrackingNumber;
			this.CGoods = this.Source.TradeNameCN;
			this.CGoodsA = this.Source.TradeName;
			// The declared value, weight and quantity are copied; bulk edits in the dialog change
			// these copies, never Source.
			this.FPrice = this.Source.DeclareValue;
			this.FWeight = this.Source.DeclareWeight;
			this.IQuantity = this.Source.Quantity;
		}

		public LogisticsOrder2 Source { get; set; }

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

		public string CGoods
		{
			get
			{
				return this._cGoods;
			}
			set
			{
				// String inequality compares values, so null to "" counts as a change.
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
				// NaN never equals itself, so assigning NaN raises the event every time.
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
			// Private so that only the ErrorMessage setter can change it.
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
					// A blank message counts as no error, for example "  " gives false and "x"
					// gives true; HasErrorMessage is raised before ErrorMessage.
					this.HasErrorMessage = !string.IsNullOrWhiteSpace(value);
					this.OnPropertyChanged("ErrorMessage");
				}
			}
		}

		public string Error
		{
			get
			{
				// Only these four columns ever contribute to the row error; the other properties
				// are not validated.
				string[] array = new string[]
				{
					this["Receiver"],
					this["RCity"],
					this["RPostCode"],
					this["RProvince"]
				};
				// Empty messages are dropped, so a fully valid row gives ""; with Receiver and
				// RCity both blank, the two messages are joined by a newline.
				return string.Join(Environment.NewLine, from e in array
				where !string.IsNullOrWhiteSpace(e)
				select e);
			}
		}

		/// <summary>
		/// Rules: Receiver is required and at most 63 chars, RCity is required with no length
		/// limit, RPostCode is required and at most 15 chars, and RProvince is required and at most
		/// 63 chars. A blank value fails as NotNull before its length is checked, so a 16-char
		/// postcode gives Overlength, while a blank one gives NotNull.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				string text = columnName;
				if (text != null)
				{
					// The nested tests are a switch on the column name; a null name or any other
					// name falls through to the empty result.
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
										return Properties.Resources.NotNull;
									}
									if (this.RProvince.Length > 63)
									{
										return Properties.Resources.Overlength;
									}
								}
							}
							else
							{
								if (string.IsNullOrWhiteSpace(this.RPostCode))
								{
									return Properties.Resources.NotNull;
								}
								if (this.RPostCode.Length > 15)
								{
									return Properties.Resources.Overlength;
								}
							}
						}
						else
						{
							if (string.IsNullOrWhiteSpace(this.RCity))
							{
								return Properties.Resources.NotNull;
							}
						}
					}
					else
					{
						if (string.IsNullOrWhiteSpace(this.Receiver))
						{
							return Properties.Resources.NotNull;
						}
						if (this.Receiver.Length > 63)
						{
							return Properties.Resources.Overlength;
						}
					}
				}
				// An empty string means valid for the binding.
				return string.Empty;
			}
		}
	}
}
