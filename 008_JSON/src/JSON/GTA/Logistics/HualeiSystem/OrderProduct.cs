/*
 * Builds a bindable invoice line from a LogisticsProduct2. The invoice amount is declared value
 * times quantity, the title is the English trade name and the SKU is the Chinese trade name. The
 * product message is a colour entry from the SKU properties plus the SKU code. Each settable
 * property raises PropertyChanged only when its value changes, through OnPropertyChanged and a
 * hand-written event backed by a delegate field.
 */
using System;

namespace JSON.GTA.Logistics.HualeiSystem
{
	public class OrderProduct : System.ComponentModel.INotifyPropertyChanged
	{
		public OrderProduct(LogisticsProduct2 product)
		{
			// A zero or negative declared value gives an amount of 0; for example, 2.5 with
			// quantity 4 gives 10.
			if (product.DeclareValue > 0)
				InvoiceAmount = product.DeclareValue * product.Quantity;
			else
				InvoiceAmount = 0;

			InvoicePcs = product.Quantity;
			InvoiceTitle = product.TradeNameEn;

			// Without a positive declared weight, InvoiceWeight stays null.
			if (product.DeclareWeight > 0)
				InvoiceWeight = product.DeclareWeight;

			Sku = product.TradeNameCn;

			// Entries are split on the Chinese enumeration comma, and empty pieces are dropped; a
			// null SkuProperties leaves info empty.
			var skuProperties = product.SkuProperties?.Split(new string[] { "、" }, System.StringSplitOptions.RemoveEmptyEntries);

			var info = string.Empty;
			if (skuProperties != null)
			{
				// The last matching entry wins; for example, "Size:L、Color:Red" yields
				// "Color:Red".
				foreach (var item in skuProperties)
				{
					if (item.Contains("颜色") || item.Contains("Color"))
					{
						info = item;
					}
				}
			}
			// When no colour entry is found, the message is a space followed by the SKU code.
			ProductMessage = info + " " + product.SkuCode;
			ProductUrl = $"https://www.aliexpress.com/item/{product.SkuCode}/{product.ProductId}.html";
		}

		#region INotifyPropertyChanged Members
		/// <summary>
		/// NonSerialized keeps the subscriber delegate out of formatter-based serialization of the
		/// object.
		/// </summary>
		[NonSerialized]
		System.ComponentModel.PropertyChangedEventHandler _PropertyChanged;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				_PropertyChanged += value;
			}
			remove
			{
				_PropertyChanged -= value;
			}
		}
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (_PropertyChanged != null)
				_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private double? _invoiceAmount;
		public double? InvoiceAmount
		{
			get
			{
				return _invoiceAmount;
			}
			set
			{
				if (_invoiceAmount != value)
				{
					_invoiceAmount = value;
					OnPropertyChanged(nameof(InvoiceAmount));
				}
			}
		}

		private int _invoicePcs;
		public int InvoicePcs
		{
			get
			{
				return _invoicePcs;
			}
			set
			{
				if (_invoicePcs != value)
				{
					_invoicePcs = value;
					OnPropertyChanged(nameof(InvoicePcs));
				}
			}
		}

		private string _invoiceTitle;
		public string InvoiceTitle
		{
			get
			{
				return _invoiceTitle;
			}
			set
			{
				if (_invoiceTitle != value)
				{
					_invoiceTitle = value;
					OnPropertyChanged(nameof(InvoiceTitle));
				}
			}
		}

		private double? _invoiceWeight;
		public double? InvoiceWeight
		{
			get
			{
				return _invoiceWeight;
			}
			set
			{
				if (_invoiceWeight != value)
				{
					_invoiceWeight = value;
					OnPropertyChanged(nameof(InvoiceWeight));
				}
			}
		}

		private string _sku;
		public string Sku
		{
			get
			{
				// A blank or whitespace-only SKU reads back as null, while the setter still stores
				// and compares the raw value.
				if (!string.IsNullOrWhiteSpace(_sku))
					return _sku;

				return null;
			}
			set
			{
				if (_sku != value)
				{
					_sku = value;
					OnPropertyChanged(nameof(Sku));
				}
			}
		}

		private string _productMessage;

		public string ProductMessage
		{
			get { return _productMessage; }
			set
			{
				if (_productMessage != value)
				{
					_productMessage = value;
					OnPropertyChanged(nameof(ProductMessage));
				}
			}
		}

		/// <summary>
		/// ProductUrl is get-only and set only in the constructor, so it never raises
		/// PropertyChanged.
		/// </summary>
		public string ProductUrl { get; }

		#endregion
	}
}
