/*
 * Wraps a LogisticsOrder2 as an editable, bindable shipping order. The constructor stores the
 * source and calls reset, which copies the order number, tracking number, receiver details,
 * declared weight and product lines into properties that raise PropertyChanged only when a value
 * really changes. Each OrderProduct built by reset keeps a back reference to this order and calls
 * UpdatePrice when its weight or price changes, so Totleweight is recalculated from the product
 * weights. Validation goes through IDataErrorInfo: the indexer checks one property by name, and
 * Error gathers the messages for a fixed set of properties.
 */
using JSON.GTA.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.ChinaPostGuangzhou
{
	//订单实体类
	public  class Order : INotifyPropertyChanged, IDataErrorInfo
	{
		//物流订单号  
		private string _logisticsOrderId;

		//交易订单号
		private string _tradeId;

		//邮件号
		private string _mailNo;

		//国家
		private string _rcountry;

		//收件人省份
		private string _rprovince;

		//收件人城市(中文)
		private string _rcity;

		//收件人详细地址(中文)
		private string _raddress;

		//收件人邮编
		private string _rpostcode;

		//收件人姓名(中文)
		private string _rname;

		//收件人电话
		private string _rphone;

		//收代人固定电话
		private string _rtel;

		//寄件人地址类
		private SenderAddress _address;

		private string _remark;

		//总重量               
		private double _totleweight;

		//订单商品 
		private System.Collections.ObjectModel.ObservableCollection<OrderProduct> _containProduct;

		/// <summary>
		/// Explicit backing delegate for PropertyChanged, so the field can carry [NonSerialized];
		/// it is null until the first handler subscribes.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler _propertyChanged;

		private string _errorMessage;

		private bool _isSubmitted;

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
		/// The null check is needed because the delegate is null when nobody has subscribed.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this._propertyChanged != null)
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// A null source is rejected before any state is set. reset then dereferences
		/// Source.OldLogistics, Source.Receiver and Receiver.Country without checks, so any of
		/// those being null throws NullReferenceException here.
		/// </summary>
		public Order(LogisticsOrder2 data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			Source = data;
			// Can be called again later to discard edits and reload from Source. Each assignment
			// raises PropertyChanged only for values that differ from the current ones.
			reset();
		}

		public void reset()
		{
			//物流订单号(订单号)
            LogisticsOrderId = Source.Number;

            //物流追踪号
            TrackNum = Source.OldLogistics.TrackingNumber;

			//国家
            if (String.Compare(Source.Receiver.Country.Code, "SRB", true) == 0)
            {
                // The country code "SRB" is compared ignoring case, so "srb" also becomes "RS".
                // Every other code passes through unchanged.
                Rcountry = "RS";
            }
            else
            {
                Rcountry = Source.Receiver.Country.Code;
            }

			//省
            Rprovince = Source.Receiver.Province;

			//城市
            Rcity = Source.Receiver.City;
			
			//地址
            Raddress = Helper.GetStreet(Source.Receiver.Street1, Source.Receiver.Street2);

			//邮编
            Rpostcode = Source.Receiver.Postcode;

			//收件人姓名  
            Rname = Source.Receiver.Name;

			//电话
            Rtel = Source.Receiver.Tel;

			//电话2
            Rphone = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) ? Rtel : Source.Receiver.Mobile;

			//总重量
            Totleweight = Source.DeclareWeight;

			// When the source has no products (null or empty), ContainProduct is left as it was:
			// null on first construction, or the previous collection on a later reset.
			if (Source.Products!=null && Source.Products.Count() > 0)
			{
				OrderProduct[] tmpProducts = new OrderProduct[Source.Products.Count];

                for (int i = 0; i < Source.Products.Count(); i++)
                {
                    // Product IDs are the order number followed by the zero-based index. For
                    // example, Number "A100" with three products gives "A1000", "A1001" and
                    // "A1002". OrderProduct sets its owner last, so building it does not call
                    // UpdatePrice while ContainProduct is still being filled.
                    tmpProducts[i] = new OrderProduct(Source.Products[i], this, Source.Number + i.ToString());
                }

				// The collection is assigned only after all items exist, so listeners get a single
				// ContainProduct notification. Totleweight keeps the source's DeclareWeight until
				// a product's weight or price changes.
				ContainProduct
					= new System.Collections.ObjectModel.ObservableCollection<
						OrderProduct>(tmpProducts);
			}
		}

        /// <summary>
        /// 重新计算商品的申报总价和总重
        /// </summary>
        public void UpdatePrice()
        {
            // Sums ProductWeight over every line and passes the total to GetDeclareWeight; the
            // returned value becomes Totleweight. For example, weights 0.1 and 0.25 pass 0.35.
            // ContainProduct must be non-null here, otherwise Sum throws.
            var dgs = DeclareSetterInfo.GetInstance();
            Totleweight = dgs.GetDeclareWeight(Convert.ToDouble(ContainProduct.Sum(s => s.ProductWeight)));
        }

        private Channel shipWay;
        public Channel ShipWay
        {
            get  {
                return shipWay;
            }
            set {
                // Reference comparison on Channel, unless Channel overloads !=. Validation treats
                // a null ShipWay as an error.
                if (shipWay != value)
                {
                    shipWay = value;
                    OnPropertyChanged("ShipWay");
                }
            }
        }

		/// <summary>
		/// 物流订单号  
		/// </summary>
		public string LogisticsOrderId
		{
			get { return _logisticsOrderId; }
			set {
				if (_logisticsOrderId != value)
				{
					_logisticsOrderId = value;
					OnPropertyChanged( "LogisticsOrderId");
				}
			}
		}

		/// <summary>
		/// 交易订单号
		/// </summary>
		public string TradeId
		{
			get { return _tradeId; }
			set {
				if (_tradeId != value)
				{
					_tradeId = value;
					OnPropertyChanged( "TradeId");
				}
			}
		}

        /// <summary>
        /// 跟踪号
        /// </summary>
		public string TrackNum
		{
			// TrackNum is stored in _mailNo and notifies under the name "TrackNum".
			get { return _mailNo; }
			set
			{
				if (_mailNo != value)
				{
					_mailNo = value;
					OnPropertyChanged("TrackNum");
				}
			}
		}

		/// <summary>
		/// 国家
		/// </summary>
		public string Rcountry
		{
			get { return _rcountry; }
			set {
				if (_rcountry != value)
				{
					_rcountry = value;
					OnPropertyChanged( "Rcountry");
				}
			}
		}

		/// <summary>
		/// 收件人省份
		/// </summary>
		public string Rprovince
		{
			get { return _rprovince; }
			set {
				if (_rprovince != value)
				{
					_rprovince = value;
					OnPropertyChanged( "Rprovince");
				}
			}
		}

		/// <summary>
		/// 收件人城市(中文)
		/// </summary>
		public string Rcity
		{
			get { return _rcity; }
			set {
				if (_rcity != value)
				{
					_rcity = value;
					OnPropertyChanged( "Rcity");
				}
			}
		}

		/// <summary>
		/// 收件人详细地址
		/// </summary>
		public string Raddress
		{
			get { return _raddress; }
			set {
				if (_raddress != value)
				{
					_raddress = value;
					OnPropertyChanged( "Raddress");
				}
			}
		}

		/// <summary>
		/// 收件人邮编
		/// </summary>
		public string Rpostcode
		{
			get { return _rpostcode; }
			set {
				if (_rpostcode != value)
				{
					_rpostcode = value;
					OnPropertyChanged( "Rpostcode");
				}
			}
		}

		/// <summary>
		/// 收件人姓名(中文)
		/// </summary>
		public string Rname
		{
			get { return _rname; }
			set {
				if (_rname != value)
				{
					_rname = value;
					OnPropertyChanged( "Rname");
				}
			}
		}

		/// <summary>
		/// 收件人电话
		/// </summary>
		public string Rphone
		{
			get { return _rphone; }
			set {
				if (_rphone != value)
				{
					_rphone = value;
					OnPropertyChanged( "Rphone");
				}
			}
		}

		/// <summary>
		/// 收件人固定电话
		/// </summary>
		public string Rtel
		{
			get { return _rtel; }
			set {
				if (_rtel != value)
				{
					_rtel = value;
					OnPropertyChanged( "Rtel");
				}
			}
		}

		/// <summary>
		/// 寄件人地址
		/// </summary>
		public SenderAddress Address
		{
			get { return _address; }
			set {
				if (_address != value)
				{
					_address = value;
					OnPropertyChanged( "Address");
				}
			}
		}

		public string Remark
		{
			get { return _remark; }
			set {
				if (_remark != value)
				{
					_remark = value;
					OnPropertyChanged( "Remark");
				}
			}
		}

		/// <summary>
		/// 总重量
		/// </summary>
		public double Totleweight
		{
			get { return _totleweight; }
			set {
				// Exact double comparison, so any tiny difference counts as a change and raises
				// the notification.
				if (_totleweight != value)
				{
					_totleweight = value;
					OnPropertyChanged("Totleweight");
				}
			}
		}

		/// <summary>
		/// 订单商品 
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<OrderProduct>
			ContainProduct
		{
			get { return _containProduct; }
			set {
				if (_containProduct != value)
				{
					_containProduct = value;
					OnPropertyChanged( "ContainProduct");
				}
			}
		}

		/// <summary>
		/// Set only by the constructor; reset reads from it each time it runs.
		/// </summary>
		public LogisticsOrder2 Source
		{
			get;
			private set;
		}

		public string ErrorMessage
		{
			get { return _errorMessage; }
			set {
				if (_errorMessage != value)
				{
					_errorMessage = value;
					OnPropertyChanged( "ErrorMessage");
					// HasErrorMessage is computed from ErrorMessage and has no setter, so it must
					// be announced here for bindings to refresh it.
					OnPropertyChanged( "HasErrorMessage");
				}
			}
		}

		/// <summary>
		/// Blank or whitespace-only messages count as no error.
		/// </summary>
		public bool HasErrorMessage
		{
			get { return !string.IsNullOrWhiteSpace(ErrorMessage); }
		}

		public bool IsSubmitted
		{
			get { return _isSubmitted; }
			set {
				if (_isSubmitted != value)
				{
					_isSubmitted = value;
					OnPropertyChanged( "IsSubmitted");
				}
			}
		}

		#region IDataErrorInfo 成员

		public string Error
		{
			get
			{
				// Checks only these eight properties. TradeId, Rpostcode, Rtel, Remark and Address
				// are never validated.
				var errors = new List<string>();
				errors.Add(this["LogisticsOrderId"]);
				errors.Add(this["Rcountry"]);
				errors.Add(this["Rprovince"]);
				errors.Add(this["Rcity"]);
				errors.Add(this["Raddress"]);
				errors.Add(this["Rname"]);
				errors.Add(this["Rphone"]);
				errors.Add(this["ShipWay"]);
			    // Empty results are dropped, and the rest are joined one per line. A fully valid
			    // order yields an empty string.
			    return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
			}
		}

		public string this[string columnName]
		{
			get
			{
				// Only LogisticsOrderId, Rcountry, Rcity and ShipWay are required. The other
				// fields get a length limit only when non-blank, and unknown names fall through to
				// an empty string.
				switch (columnName)
				{
					case "LogisticsOrderId":
                        if (string.IsNullOrWhiteSpace(LogisticsOrderId))
                            return Properties.Resources.OrderID;
						break;
					case "Rcountry":
                        // The checks run in order and the first failure wins: a blank country
                        // reports RCoutryNotNull, and only a non-blank one over 32 characters
                        // reports OverLength.
                        if (string.IsNullOrWhiteSpace(Rcountry))
                            return Properties.Resources.RCoutryNotNull;
                        if(Rcountry.Length > 32)
							return Properties.Resources.OverLength ;
						break;
					case "Rprovince":
						if (!string.IsNullOrWhiteSpace(Rprovince) && Rprovince.Length > 64)
							return Properties.Resources.OverLength ;
						break;
					case "Rcity":
                        if (string.IsNullOrWhiteSpace(Rcity))
                            return Properties.Resources.RCityNotNull;
                        // For example, a 65-character city passes the blank check and fails here
                        // with OverLength.
                        if (Rcity.Length > 64)
							return Properties.Resources.OverLength;
						break;
					case "Raddress":
						if (!string.IsNullOrWhiteSpace(Raddress) && Raddress.Length > 512)
							return Properties.Resources.OverLength ;
						break;
					case "Rname":
						if (!string.IsNullOrWhiteSpace(Rname) && Rname.Length > 128)
							return Properties.Resources.OverLength ;
						break;
					case "Rphone":
						if (!string.IsNullOrWhiteSpace(Rphone) && Rphone.Length > 64)
							return Properties.Resources.OverLength;
						break;
                    case "ShipWay":
                        if(ShipWay == null)
                            return Properties.Resources.NotNull;
                        break;
		
				}
				return string.Empty;
			}
		}

		#endregion
	}
}
