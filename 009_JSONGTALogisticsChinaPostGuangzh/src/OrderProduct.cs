/*
 * Represents one product line of an Order, built from a LogisticsProduct2 with names cleaned by
 * Helper.ReplaceSpecialString, default weight and price, and origin fixed to "China". Setting a
 * Chinese or English name also copies it into the matching category property. Changing weight or
 * price calls back into the owning Order's UpdatePrice so its total weight stays current. Setters
 * notify only on real change, and IDataErrorInfo checks quantity, origin and both names.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Linq;
namespace JSON.GTA.Logistics.ChinaPostGuangzhou
{
	public class OrderProduct : INotifyPropertyChanged ,IDataErrorInfo
	{
		#region 成员
		/// <summary>
		/// Backing delegate for PropertyChanged; it stays null until a handler is added, which
		/// OnPropertyChanged checks.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// 商品名称(中文)
		/// </summary>
		private string _productNameCN;

		/// <summary>
		/// 商品名称(外文)
		/// </summary>
		private string _productNameEN;

		/// <summary>
		/// 商品数量
		/// </summary>
		private int _productQantity;

		/// <summary>
		/// 商品规格(中文)
		/// </summary>
		private string _productCateCN;

		/// <summary>
		/// 商品规格(外文)
		/// </summary>
		private string _productCateEN;

		private string _productId;

		/// <summary>
		/// 产地
		/// </summary>
		private string _producingArea;

		/// <summary>
		/// 商品重量
		/// </summary>
		private double _productWeight;

		/// <summary>
		/// 商品价钱
		/// </summary>
		private double _productPrice;
		#endregion

		#region INotifyPropertyChanged 成员

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { this._propertyChanged += value; }
			remove { this._propertyChanged -= value; }
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this._propertyChanged != null)
			{
				this._propertyChanged(this,
					new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#region ctor
		/// <summary>
		/// The order of assignments matters: OwnerOrder is set last, so the weight and price
		/// setters skip UpdatePrice while the line is being built. Names are set first, which also
		/// fills both category fields. A null product throws NullReferenceException.
		/// </summary>
		public OrderProduct(LogisticsProduct2 product,
			Order order,
			string productID)
		{
			ProductNameCN = Helper.ReplaceSpecialString(product.TradeNameCn);
			ProductNameEN = Helper.ReplaceSpecialString(product.TradeNameEn);
			ProductQantity = product.Quantity;
			ProductWeight = string.IsNullOrWhiteSpace(product.DeclareWeight.ToString())
				? 0.1
				: Convert.ToDouble(product.DeclareWeight);
			// The same pattern as weight, with a fallback price of 2.
			ProductPrice = string.IsNullOrWhiteSpace(product.DeclareValue.ToString())
				? 2
				: Convert.ToDouble(product.DeclareValue);
			ProducingArea = "China";
			ProductId = productID;
            OwnerOrder = order;
		}
		#endregion

        public Order OwnerOrder
        {
            get;
            private set;
        }

        #region 属性
        /// <summary>
		/// 中文物品名称  
		/// </summary>
		public string ProductNameCN
		{
			get { return _productNameCN; }
			set {
				if (_productNameCN != value)
				{
					_productNameCN = value;
					OnPropertyChanged( "ProductNameCN");
                    // The copy happens only when the name actually changes, so a category set
                    // directly is overwritten by the next different name.
                    ProductCateCN = value;
				}
			}
		}

		/// <summary>
		/// 英文物品名称  
		/// </summary>
		public string ProductNameEN
		{
			get { return _productNameEN; }
			set {
				if (_productNameEN != value)
				{
					_productNameEN = value;
					OnPropertyChanged( "ProductNameEN");
                    // Keeps ProductCateEN in step with the English name, under the same rule as
                    // the Chinese pair.
                    ProductCateEN = value;
				}
			}
		}

		/// <summary>
		///  物品数量
		/// </summary>
		public int ProductQantity
		{
			get { return _productQantity; }
			set {
				if (_productQantity != value)
				{
					_productQantity = value;
					OnPropertyChanged( "ProductQantity");
				}
			}
		}

		/// <summary>
		/// 中文概括(中文物品名)
		/// </summary>
		public string ProductCateCN
		{
			get { return _productCateCN; }
            set
            {
                if (_productCateCN != value)
                {
                    _productCateCN = value;
                    OnPropertyChanged("ProductCateCN");
                }
            }
		}

		/// <summary>
		/// 英文概括(英文物品类)
		/// </summary>
		public string ProductCateEN
		{
			get { return _productCateEN; }
            set
            {
                if (_productCateEN != value)
                {
                    _productCateEN = value;
                    OnPropertyChanged("ProductCateEN");
                }
            }
		}

		public string ProductId
		{
			get { return _productId; }
			set
			{
				if (_productId != value)
				{
					_productId = value;
					OnPropertyChanged("ProductId");
				}
			}
		}

		/// <summary>
		/// 产地
		/// </summary>
		public string ProducingArea
		{
			get { return _producingArea; }
			set {
				if (_producingArea != value)
				{
					_producingArea = value;
					OnPropertyChanged( "ProducingArea");
				}
			}
		}

		/// <summary>
		/// 物品重量
		/// </summary>
		public double ProductWeight
		{
			get { return _productWeight; }
			set {
				if (_productWeight != value)
				{
					_productWeight = value;
					OnPropertyChanged( "ProductWeight");
                    // OwnerOrder is null during construction, so only later edits trigger the
                    // recalculation of the order's total.
                    if (OwnerOrder != null)
                    {
                        OwnerOrder.UpdatePrice();
                    }
				}
			}
		}

		/// <summary>
		/// 物品价格
		/// </summary>
		public double ProductPrice
		{
			get { return _productPrice; }
			set {
				if (_productPrice != value)
				{
					_productPrice = value;
					OnPropertyChanged( "ProductPrice");
                    // A price change also calls UpdatePrice, which recomputes Totleweight from the
                    // product weights.
                    if (OwnerOrder != null)
                    {
                        OwnerOrder.UpdatePrice();
                    }
				}
			}
		}
		#endregion

		#region IDataErrorInfo 成员

		public string Error
		{
			get
			{
				// Only these four properties are validated. Weight, price, ProductId and the
				// category fields are not checked.
				var errors = new List<string>();
				errors.Add(this["ProductQantity"]);
				errors.Add(this["ProducingArea"]);
				errors.Add(this["ProductNameCN"]);
				errors.Add(this["ProductNameEN"]);
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
			}
		}

		/// <summary>
		/// Unknown property names return an empty string, meaning valid.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case "ProductQantity":
						// Zero and negative quantities both fail.
						if (ProductQantity <= 0)
							return Properties.Resources.ValueNotNull;
						break;
					case "ProducingArea":
						if (string.IsNullOrWhiteSpace(ProducingArea))
							return Properties.Resources.ProducingAreaNouNull ;
						if (ProducingArea.Length > 16)
							return Properties.Resources.OverLength;
						break;
					case "ProductNameCN":
						// The checks run in order and the first failure is returned. For example,
						// a 61-character name containing special characters reports OverLength,
						// not VerifySpecial.
						if (string.IsNullOrWhiteSpace(ProductNameCN))
                            return Properties.Resources.ProductNameCnNotNull;
						if (ProductNameCN.Length > 60)
							return Properties.Resources.OverLength ;
						// VerifySpecialStr returning false marks the name as invalid.
						if (!Helper.VerifySpecialStr(ProductNameCN))
							return Properties.Resources.VerifySpecial ;
						break;
					case "ProductNameEN":
						if (string.IsNullOrWhiteSpace(ProductNameEN))
							return Properties.Resources.ProductNameEnNotNull ;
						if (ProductNameEN.Length > 60)
							return Properties.Resources.OverLength;
						if (!Helper.VerifySpecialStr(ProductNameEN))
							return Properties.Resources.VerifySpecial;
						break;
		
				}
				return string.Empty;
			}
		}

		#endregion
	}
}
