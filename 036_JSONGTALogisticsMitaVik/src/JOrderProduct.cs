/*
 * Holds one SKU and quantity line of an order as a bindable object for the product grid. The
 * constructor copies both values from a LogisticsProduct2. Each setter raises PropertyChanged only
 * when the value really changes. IDataErrorInfo reports a blank SKU or a quantity that is not
 * positive, and Error combines both messages. JOrder builds these objects and adds to Quantity
 * when it merges duplicate SKUs.
 */
using System;
using System.Linq;
using System.ComponentModel;
using JSON.GTA.ControlLibrary;
namespace JSON.GTA.Logistics.MitaVik
{
    public class JOrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        private string _sku;
        private int _quantity;
        #region ==============属性==============
        /// <summary>
        /// The argument is not null-checked, so a null product throws NullReferenceException when
        /// its SkuCode is read.
        /// </summary>
        public JOrderProduct(LogisticsProduct2 logisticsProduct)
        {
            Sku = logisticsProduct.SkuCode;
            Quantity = logisticsProduct.Quantity;
        }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string Sku
        {
            get
            {
                return _sku;
            }
            set
            {
                if (_sku != value)
                {
                    _sku = value;
                    this.OnPropertyChanged("Sku");
                }
            }
        }

        /// <summary>
        /// 件数
        /// </summary>
        public int Quantity
        {
            get { return _quantity; }
            // JOrder changes this through +=, so each merge raises a Quantity change like an edit
            // in the form does.
            set
            {
                if (_quantity != value)
                {
                    _quantity = value;
                    this.OnPropertyChanged("Quantity");

                }
            }
        }


        #endregion
        #region ==============事件==============
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region ==============错误状态==============
        public string Error
        {
            get
            {
                // Messages are joined with newlines in the order Sku, Quantity, and empty ones are
                // dropped. A valid line gives an empty string.
                return string.Join(Environment.NewLine,
                     new string[]{
                    this["Sku"],
                    this["Quantity"]}.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Sku":
                        if (string.IsNullOrWhiteSpace(this.Sku)) { return "商品编码不能为空"; }
                        break;
                    case "Quantity":
                        // Zero and negative counts both fail. For example, 0 or -1 gives the
                        // message, while 1 passes.
                        if (this.Quantity <= 0) { return "数量不能为空,并且应该大于0"; }
                        break;
                }
                // Valid values and column names with no case both return an empty string, which
                // WPF takes as no error.
                return string.Empty;
            }
        }
        #endregion
    }
}
