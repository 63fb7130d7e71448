/*
 * Pairs an identifier assigned by a third party with the shop identity it belongs to. The shop
 * identity is fixed by the constructor, which writes the backing field directly and so raises no
 * event. DRPProductId starts null and raises PropertyChanged whenever it is set to a different
 * value.
 */
using JSON.GTA.ComponentModel;
using JSON.GTA.Utilities;
using JSON.GTA.Verification;
using System;
using System.ComponentModel;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 存储第三方分配的ProductId与店铺标识
    /// </summary>
    public class DRPProductIds : INotifyPropertyChanged
    {
        public DRPProductIds(string shopIdentity)
        {
            // Writing the field instead of going through the setter skips the change check and
            // notification, and no listener can be attached at this point anyway.
            _onlineShop = shopIdentity;
        }
        private string _drpProductId = null;
        /// <summary>
        /// 第三方分配的productid
        /// </summary>
        public string DRPProductId
        {
            get { return _drpProductId; }
            set
            {
                // String equality here is ordinal, so setting null over null, or the same text
                // again, raises nothing.
                if (_drpProductId != value)
                {
                    _drpProductId = value;
                    OnPropertyChanged("DRPProductId");
                }
            }
        }

        private string _onlineShop;
        /// <summary>
        /// 平台-店铺标识
        /// </summary>
        public string ShopIdentity
        {
            get { return _onlineShop; }
            private set
            {
                if (_onlineShop != value)
                {
                    _onlineShop = value;
                    OnPropertyChanged("ShopIdentity");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
