/*
 * Wraps one product of a logistics order as an editable, change-notifying line item. The product
 * constructor copies quantity, declared price, SKU code, English trade name and remark from the
 * source product and keeps it as Owner. IDataErrorInfo reports a blank ItemId or Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.TELBEDEX
{
    public class OrderProduct : IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields; Quantity starts at 1, so an item built with the empty constructor counts
        /// as one piece.
        /// </summary>
        private string _itemId;
        private string _name;
        private int _nds;
        private string _comment;
        private uint _quantity = 1;
        private double _price;

        public OrderProduct()
        {
        }

        /// <summary>
        /// The source product must be non-null, since its members are read directly.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            Owner = product;

            Quantity = (uint)product.Quantity;
            // When DeclareValue's text form is empty the price falls back to 2; otherwise it is
            // converted to double and rounded to two decimals, so 3.456 gives 3.46.
            Price = string.IsNullOrEmpty(product.DeclareValue.ToString()) ? 2 : Math.Round(Convert.ToDouble(product.DeclareValue), 2);
            ItemId = product.SkuCode;
            Name = product.TradeNameEn;
            Comment = product.Remark;
        }

        /// <summary>
        /// The product this item was built from; it is null for items made with the empty
        /// constructor.
        /// </summary>
        public LogisticsProduct2 Owner { get; private set; }

        public string ItemId
        {
            get
            {
                return _itemId;
            }

            set
            {
                if (_itemId != value)
                {
                    _itemId = value;
                    OnPropertyChanged("ItemId");
                }
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public int Nds
        {
            get
            {
                return _nds;
            }

            set
            {
                if (_nds != value)
                {
                    _nds = value;
                    OnPropertyChanged("Nds");
                }
            }
        }

        public string Comment
        {
            get
            {
                return _comment;
            }

            set
            {
                if (_comment != value)
                {
                    _comment = value;
                    OnPropertyChanged("Comment");
                }
            }
        }

        public uint Quantity
        {
            get
            {
                return _quantity;
            }

            set
            {
                // Unlike the other setters there is no equality check, so every assignment raises
                // PropertyChanged, even with an unchanged value.
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }

        public double Price
        {
            get
            {
                return _price;
            }

            set
            {
                if (_price != value)
                {
                    _price = value;
                    OnPropertyChanged("Price");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region IDataErrorInfo 成员
        /// <summary>
        /// Joins the Name and ItemId messages with line breaks, leaving out the blank ones.
        /// </summary>
        public string Error
        {
            get {
                List<string> errors = new List<string>();
                errors.Add(this["Name"]);
                errors.Add(this["ItemId"]);
                return string.Join(Environment.NewLine, errors.Where((e) => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns the message for a blank ItemId or Name, and an empty string for valid values or
        /// any other property name.
        /// </summary>
        public string this[string columnName]
        {
            get {
                string error = string.Empty;
                switch (columnName) {
                    case "ItemId":
                        if (string.IsNullOrWhiteSpace(ItemId)) {
                            return "产品代码不能为空";
                        }

                        break;
                    case "Name":
                        if (string.IsNullOrWhiteSpace(Name)) {
                            return "产品名称不能为空";
                        }

                        break;
                }

                return error;
            }
        }
        #endregion
    }
}
