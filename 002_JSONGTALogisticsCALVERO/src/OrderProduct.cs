/*
 * Editable declared product for data binding: each setter stores the value and raises
 * PropertyChanged with the property's name only when the new value differs from the old. Its
 * fields match the invoice fields of HualeiOrderProductForJson except sku_code.
 */
using System;
using System.ComponentModel;

namespace JSON.GTA.Logistics.CALVERO
{
    /// <summary>
    /// 海关申报品
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged
    {
        /// <summary>
        /// The explicit event accessors let the NonSerialized attribute sit on the delegate field,
        /// so subscribers are not serialized with the object.
        /// </summary>
        [NonSerialized]
        PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Nullable so that "not entered" stays distinct from 0.
        /// </summary>
        private double? _invoiceAmount;
        public double? InvoiceAmount
        {
            get { return _invoiceAmount; }
            // Comparing nullable values: null to null is equal and raises nothing, while null to 0
            // differs and raises the event.
            set { if (_invoiceAmount != value) { _invoiceAmount = value; OnPropertyChanged(nameof(InvoiceAmount)); } }
        }

        private int _invoicePcs;
        public int InvoicePcs
        {
            get { return _invoicePcs; }
            set { if (_invoicePcs != value) { _invoicePcs = value; OnPropertyChanged(nameof(InvoicePcs)); } }
        }

        private string _invoiceTitle;
        public string InvoiceTitle
        {
            get { return _invoiceTitle; }
            set { if (_invoiceTitle != value) { _invoiceTitle = value; OnPropertyChanged(nameof(InvoiceTitle)); } }
        }

        private double? _invoiceWeight;
        public double? InvoiceWeight
        {
            get { return _invoiceWeight; }
            set { if (_invoiceWeight != value) { _invoiceWeight = value; OnPropertyChanged(nameof(InvoiceWeight)); } }
        }

        private string _sku;
        public string Sku
        {
            get { return _sku; }
            set { if (_sku != value) { _sku = value; OnPropertyChanged(nameof(Sku)); } }
        }
    }
}
