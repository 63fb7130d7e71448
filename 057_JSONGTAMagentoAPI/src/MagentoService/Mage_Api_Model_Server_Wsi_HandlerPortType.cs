#pragma warning disable 1591

namespace JSON.GTA.Magento.API.MagentoService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class filters {
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderListEntity {
        
        private string increment_idField;
        
        private string order_idField;
        
        private string created_atField;
        
        private string updated_atField;
        
        private string statusField;
        
        private string store_nameField;
        
        private string order_currency_codeField;
        
        private string subtotalField;
        
        private string shipping_amountField;
        
        private string grand_totalField;
        
        private string total_paidField;
        
        private string total_refundedField;
        
        private string billing_nameField;
        
        private string shipping_nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string increment_id {
            get {
                return this.increment_idField;
            }
            set {
                this.increment_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string order_id {
            get {
                return this.order_idField;
            }
            set {
                this.order_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string updated_at {
            get {
                return this.updated_atField;
            }
            set {
                this.updated_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string store_name {
            get {
                return this.store_nameField;
            }
            set {
                this.store_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string order_currency_code {
            get {
                return this.order_currency_codeField;
            }
            set {
                this.order_currency_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string subtotal {
            get {
                return this.subtotalField;
            }
            set {
                this.subtotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string shipping_amount {
            get {
                return this.shipping_amountField;
            }
            set {
                this.shipping_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string grand_total {
            get {
                return this.grand_totalField;
            }
            set {
                this.grand_totalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string total_paid {
            get {
                return this.total_paidField;
            }
            set {
                this.total_paidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string total_refunded {
            get {
                return this.total_refundedField;
            }
            set {
                this.total_refundedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string billing_name {
            get {
                return this.billing_nameField;
            }
            set {
                this.billing_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string shipping_name {
            get {
                return this.shipping_nameField;
            }
            set {
                this.shipping_nameField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderEntity {
        
        private string increment_idField;
        
        private string order_idField;
        
        private string created_atField;
        
        private string updated_atField;
        
        private string statusField;
        
        private string store_nameField;
        
        private string order_currency_codeField;
        
        private string subtotalField;
        
        private string shipping_amountField;
        
        private string grand_totalField;
        
        private string total_paidField;
        
        private string total_refundedField;
        
        private string customer_firstnameField;
        
        private string customer_lastnameField;
        
        private string customer_group_idField;
        
        private string customer_emailField;
        
        private JSON.GTA.Magento.API.MagentoService.salesOrderAddressEntity shipping_addressField;
        
        private JSON.GTA.Magento.API.MagentoService.salesOrderAddressEntity billing_addressField;
        
        private JSON.GTA.Magento.API.MagentoService.salesOrderItemEntity[] itemsField;
        
        private JSON.GTA.Magento.API.MagentoService.salesOrderPaymentEntity paymentField;
        
        private JSON.GTA.Magento.API.MagentoService.salesOrderStatusHistoryEntity[] status_historyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string increment_id {
            get {
                return this.increment_idField;
            }
            set {
                this.increment_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string order_id {
            get {
                return this.order_idField;
            }
            set {
                this.order_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string updated_at {
            get {
                return this.updated_atField;
            }
            set {
                this.updated_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string store_name {
            get {
                return this.store_nameField;
            }
            set {
                this.store_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string order_currency_code {
            get {
                return this.order_currency_codeField;
            }
            set {
                this.order_currency_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string subtotal {
            get {
                return this.subtotalField;
            }
            set {
                this.subtotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string shipping_amount {
            get {
                return this.shipping_amountField;
            }
            set {
                this.shipping_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string grand_total {
            get {
                return this.grand_totalField;
            }
            set {
                this.grand_totalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string total_paid {
            get {
                return this.total_paidField;
            }
            set {
                this.total_paidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string total_refunded {
            get {
                return this.total_refundedField;
            }
            set {
                this.total_refundedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string customer_firstname {
            get {
                return this.customer_firstnameField;
            }
            set {
                this.customer_firstnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string customer_lastname {
            get {
                return this.customer_lastnameField;
            }
            set {
                this.customer_lastnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string customer_group_id {
            get {
                return this.customer_group_idField;
            }
            set {
                this.customer_group_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string customer_email {
            get {
                return this.customer_emailField;
            }
            set {
                this.customer_emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderAddressEntity shipping_address {
            get {
                return this.shipping_addressField;
            }
            set {
                this.shipping_addressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderAddressEntity billing_address {
            get {
                return this.billing_addressField;
            }
            set {
                this.billing_addressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=18)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderItemEntity[] items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderPaymentEntity payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=20)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderStatusHistoryEntity[] status_history {
            get {
                return this.status_historyField;
            }
            set {
                this.status_historyField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderAddressEntity {
        
        private string firstnameField;
        
        private string lastnameField;
        
        private string companyField;
        
        private string streetField;
        
        private string cityField;
        
        private string regionField;
        
        private string postcodeField;
        
        private string country_idField;
        
        private string telephoneField;
        
        private string faxField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string firstname {
            get {
                return this.firstnameField;
            }
            set {
                this.firstnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string lastname {
            get {
                return this.lastnameField;
            }
            set {
                this.lastnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string postcode {
            get {
                return this.postcodeField;
            }
            set {
                this.postcodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string country_id {
            get {
                return this.country_idField;
            }
            set {
                this.country_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderItemEntity {
        
        private string item_idField;
        
        private string product_idField;
        
        private string skuField;
        
        private string nameField;
        
        private string qty_orderedField;
        
        private string qty_invoicedField;
        
        private string qty_shippedField;
        
        private string qty_refundedField;
        
        private string base_original_priceField;
        
        private string base_priceField;
        
        private string tax_amountField;
        
        private string discount_amountField;
        
        private string row_totalField;
        
        private string product_optionsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string item_id {
            get {
                return this.item_idField;
            }
            set {
                this.item_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string sku {
            get {
                return this.skuField;
            }
            set {
                this.skuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string qty_ordered {
            get {
                return this.qty_orderedField;
            }
            set {
                this.qty_orderedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string qty_invoiced {
            get {
                return this.qty_invoicedField;
            }
            set {
                this.qty_invoicedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string qty_shipped {
            get {
                return this.qty_shippedField;
            }
            set {
                this.qty_shippedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string qty_refunded {
            get {
                return this.qty_refundedField;
            }
            set {
                this.qty_refundedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string base_original_price {
            get {
                return this.base_original_priceField;
            }
            set {
                this.base_original_priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string base_price {
            get {
                return this.base_priceField;
            }
            set {
                this.base_priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string tax_amount {
            get {
                return this.tax_amountField;
            }
            set {
                this.tax_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string discount_amount {
            get {
                return this.discount_amountField;
            }
            set {
                this.discount_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string row_total {
            get {
                return this.row_totalField;
            }
            set {
                this.row_totalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string product_options {
            get {
                return this.product_optionsField;
            }
            set {
                this.product_optionsField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderPaymentEntity {
        
        private string methodField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderStatusHistoryEntity {
        
        private string is_customer_notifiedField;
        
        private string statusField;
        
        private string commentField;
        
        private string created_atField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string is_customer_notified {
            get {
                return this.is_customer_notifiedField;
            }
            set {
                this.is_customer_notifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderShipmentEntity {
        
        private string increment_idField;
        
        private string parent_idField;
        
        private string store_idField;
        
        private string created_atField;
        
        private string updated_atField;
        
        private string is_activeField;
        
        private string shipping_address_idField;
        
        private string shipping_firstnameField;
        
        private string shipping_lastnameField;
        
        private string order_idField;
        
        private string order_increment_idField;
        
        private string order_created_atField;
        
        private string total_qtyField;
        
        private string shipment_idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string increment_id {
            get {
                return this.increment_idField;
            }
            set {
                this.increment_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string parent_id {
            get {
                return this.parent_idField;
            }
            set {
                this.parent_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string store_id {
            get {
                return this.store_idField;
            }
            set {
                this.store_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string updated_at {
            get {
                return this.updated_atField;
            }
            set {
                this.updated_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string is_active {
            get {
                return this.is_activeField;
            }
            set {
                this.is_activeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string shipping_address_id {
            get {
                return this.shipping_address_idField;
            }
            set {
                this.shipping_address_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string shipping_firstname {
            get {
                return this.shipping_firstnameField;
            }
            set {
                this.shipping_firstnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string shipping_lastname {
            get {
                return this.shipping_lastnameField;
            }
            set {
                this.shipping_lastnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string order_id {
            get {
                return this.order_idField;
            }
            set {
                this.order_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string order_increment_id {
            get {
                return this.order_increment_idField;
            }
            set {
                this.order_increment_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string order_created_at {
            get {
                return this.order_created_atField;
            }
            set {
                this.order_created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string total_qty {
            get {
                return this.total_qtyField;
            }
            set {
                this.total_qtyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string shipment_id {
            get {
                return this.shipment_idField;
            }
            set {
                this.shipment_idField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderInvoiceEntity {
        
        private string increment_idField;
        
        private string parent_idField;
        
        private string store_idField;
        
        private string created_atField;
        
        private string updated_atField;
        
        private string is_activeField;
        
        private string global_currency_codeField;
        
        private string base_currency_codeField;
        
        private string store_currency_codeField;
        
        private string order_currency_codeField;
        
        private string store_to_base_rateField;
        
        private string store_to_order_rateField;
        
        private string base_to_global_rateField;
        
        private string base_to_order_rateField;
        
        private string subtotalField;
        
        private string base_subtotalField;
        
        private string base_grand_totalField;
        
        private string discount_amountField;
        
        private string base_discount_amountField;
        
        private string shipping_amountField;
        
        private string base_shipping_amountField;
        
        private string tax_amountField;
        
        private string base_tax_amountField;
        
        private string billing_address_idField;
        
        private string billing_firstnameField;
        
        private string billing_lastnameField;
        
        private string order_idField;
        
        private string order_increment_idField;
        
        private string order_created_atField;
        
        private string stateField;
        
        private string grand_totalField;
        
        private string invoice_idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string increment_id {
            get {
                return this.increment_idField;
            }
            set {
                this.increment_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string parent_id {
            get {
                return this.parent_idField;
            }
            set {
                this.parent_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string store_id {
            get {
                return this.store_idField;
            }
            set {
                this.store_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string updated_at {
            get {
                return this.updated_atField;
            }
            set {
                this.updated_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string is_active {
            get {
                return this.is_activeField;
            }
            set {
                this.is_activeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string global_currency_code {
            get {
                return this.global_currency_codeField;
            }
            set {
                this.global_currency_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string base_currency_code {
            get {
                return this.base_currency_codeField;
            }
            set {
                this.base_currency_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string store_currency_code {
            get {
                return this.store_currency_codeField;
            }
            set {
                this.store_currency_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string order_currency_code {
            get {
                return this.order_currency_codeField;
            }
            set {
                this.order_currency_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string store_to_base_rate {
            get {
                return this.store_to_base_rateField;
            }
            set {
                this.store_to_base_rateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string store_to_order_rate {
            get {
                return this.store_to_order_rateField;
            }
            set {
                this.store_to_order_rateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string base_to_global_rate {
            get {
                return this.base_to_global_rateField;
            }
            set {
                this.base_to_global_rateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string base_to_order_rate {
            get {
                return this.base_to_order_rateField;
            }
            set {
                this.base_to_order_rateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string subtotal {
            get {
                return this.subtotalField;
            }
            set {
                this.subtotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string base_subtotal {
            get {
                return this.base_subtotalField;
            }
            set {
                this.base_subtotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string base_grand_total {
            get {
                return this.base_grand_totalField;
            }
            set {
                this.base_grand_totalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string discount_amount {
            get {
                return this.discount_amountField;
            }
            set {
                this.discount_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string base_discount_amount {
            get {
                return this.base_discount_amountField;
            }
            set {
                this.base_discount_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string shipping_amount {
            get {
                return this.shipping_amountField;
            }
            set {
                this.shipping_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string base_shipping_amount {
            get {
                return this.base_shipping_amountField;
            }
            set {
                this.base_shipping_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string tax_amount {
            get {
                return this.tax_amountField;
            }
            set {
                this.tax_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string base_tax_amount {
            get {
                return this.base_tax_amountField;
            }
            set {
                this.base_tax_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string billing_address_id {
            get {
                return this.billing_address_idField;
            }
            set {
                this.billing_address_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string billing_firstname {
            get {
                return this.billing_firstnameField;
            }
            set {
                this.billing_firstnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string billing_lastname {
            get {
                return this.billing_lastnameField;
            }
            set {
                this.billing_lastnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string order_id {
            get {
                return this.order_idField;
            }
            set {
                this.order_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string order_increment_id {
            get {
                return this.order_increment_idField;
            }
            set {
                this.order_increment_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string order_created_at {
            get {
                return this.order_created_atField;
            }
            set {
                this.order_created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string grand_total {
            get {
                return this.grand_totalField;
            }
            set {
                this.grand_totalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string invoice_id {
            get {
                return this.invoice_idField;
            }
            set {
                this.invoice_idField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderCreditmemoEntity {
        
        private string created_atField;
        
        private string base_shipping_amountField;
        
        private string base_grand_totalField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string base_shipping_amount {
            get {
                return this.base_shipping_amountField;
            }
            set {
                this.base_shipping_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string base_grand_total {
            get {
                return this.base_grand_totalField;
            }
            set {
                this.base_grand_totalField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class orderItemIdQty {
        
        private int order_item_idField;
        
        private double qtyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int order_item_id {
            get {
                return this.order_item_idField;
            }
            set {
                this.order_item_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double qty {
            get {
                return this.qtyField;
            }
            set {
                this.qtyField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class salesOrderCreditmemoData {
        
        private JSON.GTA.Magento.API.MagentoService.orderItemIdQty[] qtysField;
        
        private double shipping_amountField;
        
        private double adjustment_positiveField;
        
        private double adjustment_negativeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.orderItemIdQty[] qtys {
            get {
                return this.qtysField;
            }
            set {
                this.qtysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double shipping_amount {
            get {
                return this.shipping_amountField;
            }
            set {
                this.shipping_amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double adjustment_positive {
            get {
                return this.adjustment_positiveField;
            }
            set {
                this.adjustment_positiveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double adjustment_negative {
            get {
                return this.adjustment_negativeField;
            }
            set {
                this.adjustment_negativeField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class customerGroupEntity {
        
        private int customer_group_idField;
        
        private string customer_group_codeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int customer_group_id {
            get {
                return this.customer_group_idField;
            }
            set {
                this.customer_group_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string customer_group_code {
            get {
                return this.customer_group_codeField;
            }
            set {
                this.customer_group_codeField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class customerCustomerEntity {
        
        private int customer_idField;
        
        private bool customer_idFieldSpecified;
        
        private string created_atField;
        
        private string updated_atField;
        
        private string increment_idField;
        
        private int store_idField;
        
        private bool store_idFieldSpecified;
        
        private int website_idField;
        
        private bool website_idFieldSpecified;
        
        private string created_inField;
        
        private string emailField;
        
        private string firstnameField;
        
        private string middlenameField;
        
        private string lastnameField;
        
        private int group_idField;
        
        private bool group_idFieldSpecified;
        
        private string prefixField;
        
        private string suffixField;
        
        private string dobField;
        
        private string taxvatField;
        
        private bool confirmationField;
        
        private bool confirmationFieldSpecified;
        
        private string password_hashField;
        
        private string rp_tokenField;
        
        private string rp_token_created_atField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int customer_id {
            get {
                return this.customer_idField;
            }
            set {
                this.customer_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool customer_idSpecified {
            get {
                return this.customer_idFieldSpecified;
            }
            set {
                this.customer_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string updated_at {
            get {
                return this.updated_atField;
            }
            set {
                this.updated_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string increment_id {
            get {
                return this.increment_idField;
            }
            set {
                this.increment_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int store_id {
            get {
                return this.store_idField;
            }
            set {
                this.store_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool store_idSpecified {
            get {
                return this.store_idFieldSpecified;
            }
            set {
                this.store_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int website_id {
            get {
                return this.website_idField;
            }
            set {
                this.website_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool website_idSpecified {
            get {
                return this.website_idFieldSpecified;
            }
            set {
                this.website_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string created_in {
            get {
                return this.created_inField;
            }
            set {
                this.created_inField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string firstname {
            get {
                return this.firstnameField;
            }
            set {
                this.firstnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string middlename {
            get {
                return this.middlenameField;
            }
            set {
                this.middlenameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string lastname {
            get {
                return this.lastnameField;
            }
            set {
                this.lastnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int group_id {
            get {
                return this.group_idField;
            }
            set {
                this.group_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool group_idSpecified {
            get {
                return this.group_idFieldSpecified;
            }
            set {
                this.group_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string dob {
            get {
                return this.dobField;
            }
            set {
                this.dobField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string taxvat {
            get {
                return this.taxvatField;
            }
            set {
                this.taxvatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public bool confirmation {
            get {
                return this.confirmationField;
            }
            set {
                this.confirmationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool confirmationSpecified {
            get {
                return this.confirmationFieldSpecified;
            }
            set {
                this.confirmationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string password_hash {
            get {
                return this.password_hashField;
            }
            set {
                this.password_hashField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string rp_token {
            get {
                return this.rp_tokenField;
            }
            set {
                this.rp_tokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string rp_token_created_at {
            get {
                return this.rp_token_created_atField;
            }
            set {
                this.rp_token_created_atField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class customerCustomerEntityToCreate {
        
        private int customer_idField;
        
        private bool customer_idFieldSpecified;
        
        private string emailField;
        
        private string firstnameField;
        
        private string lastnameField;
        
        private string passwordField;
        
        private int website_idField;
        
        private bool website_idFieldSpecified;
        
        private int store_idField;
        
        private bool store_idFieldSpecified;
        
        private int group_idField;
        
        private bool group_idFieldSpecified;
        
        private string prefixField;
        
        private string suffixField;
        
        private string dobField;
        
        private string taxvatField;
        
        private int genderField;
        
        private bool genderFieldSpecified;
        
        private string middlenameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int customer_id {
            get {
                return this.customer_idField;
            }
            set {
                this.customer_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool customer_idSpecified {
            get {
                return this.customer_idFieldSpecified;
            }
            set {
                this.customer_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string firstname {
            get {
                return this.firstnameField;
            }
            set {
                this.firstnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string lastname {
            get {
                return this.lastnameField;
            }
            set {
                this.lastnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int website_id {
            get {
                return this.website_idField;
            }
            set {
                this.website_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool website_idSpecified {
            get {
                return this.website_idFieldSpecified;
            }
            set {
                this.website_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int store_id {
            get {
                return this.store_idField;
            }
            set {
                this.store_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool store_idSpecified {
            get {
                return this.store_idFieldSpecified;
            }
            set {
                this.store_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int group_id {
            get {
                return this.group_idField;
            }
            set {
                this.group_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool group_idSpecified {
            get {
                return this.group_idFieldSpecified;
            }
            set {
                this.group_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string dob {
            get {
                return this.dobField;
            }
            set {
                this.dobField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string taxvat {
            get {
                return this.taxvatField;
            }
            set {
                this.taxvatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool genderSpecified {
            get {
                return this.genderFieldSpecified;
            }
            set {
                this.genderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string middlename {
            get {
                return this.middlenameField;
            }
            set {
                this.middlenameField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class customerAddressEntityItem {
        
        private int customer_address_idField;
        
        private bool customer_address_idFieldSpecified;
        
        private string created_atField;
        
        private string updated_atField;
        
        private string increment_idField;
        
        private string cityField;
        
        private string companyField;
        
        private string country_idField;
        
        private string faxField;
        
        private string firstnameField;
        
        private string lastnameField;
        
        private string middlenameField;
        
        private string postcodeField;
        
        private string prefixField;
        
        private string regionField;
        
        private int region_idField;
        
        private bool region_idFieldSpecified;
        
        private string streetField;
        
        private string suffixField;
        
        private string telephoneField;
        
        private bool is_default_billingField;
        
        private bool is_default_billingFieldSpecified;
        
        private bool is_default_shippingField;
        
        private bool is_default_shippingFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int customer_address_id {
            get {
                return this.customer_address_idField;
            }
            set {
                this.customer_address_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool customer_address_idSpecified {
            get {
                return this.customer_address_idFieldSpecified;
            }
            set {
                this.customer_address_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string updated_at {
            get {
                return this.updated_atField;
            }
            set {
                this.updated_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string increment_id {
            get {
                return this.increment_idField;
            }
            set {
                this.increment_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string country_id {
            get {
                return this.country_idField;
            }
            set {
                this.country_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string firstname {
            get {
                return this.firstnameField;
            }
            set {
                this.firstnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string lastname {
            get {
                return this.lastnameField;
            }
            set {
                this.lastnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string middlename {
            get {
                return this.middlenameField;
            }
            set {
                this.middlenameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string postcode {
            get {
                return this.postcodeField;
            }
            set {
                this.postcodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public int region_id {
            get {
                return this.region_idField;
            }
            set {
                this.region_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool region_idSpecified {
            get {
                return this.region_idFieldSpecified;
            }
            set {
                this.region_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool is_default_billing {
            get {
                return this.is_default_billingField;
            }
            set {
                this.is_default_billingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_default_billingSpecified {
            get {
                return this.is_default_billingFieldSpecified;
            }
            set {
                this.is_default_billingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public bool is_default_shipping {
            get {
                return this.is_default_shippingField;
            }
            set {
                this.is_default_shippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_default_shippingSpecified {
            get {
                return this.is_default_shippingFieldSpecified;
            }
            set {
                this.is_default_shippingFieldSpecified = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class customerAddressEntityCreate {
        
        private string cityField;
        
        private string companyField;
        
        private string country_idField;
        
        private string faxField;
        
        private string firstnameField;
        
        private string lastnameField;
        
        private string middlenameField;
        
        private string postcodeField;
        
        private string prefixField;
        
        private int region_idField;
        
        private bool region_idFieldSpecified;
        
        private string regionField;
        
        private string[] streetField;
        
        private string suffixField;
        
        private string telephoneField;
        
        private bool is_default_billingField;
        
        private bool is_default_billingFieldSpecified;
        
        private bool is_default_shippingField;
        
        private bool is_default_shippingFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string country_id {
            get {
                return this.country_idField;
            }
            set {
                this.country_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string firstname {
            get {
                return this.firstnameField;
            }
            set {
                this.firstnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string lastname {
            get {
                return this.lastnameField;
            }
            set {
                this.lastnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string middlename {
            get {
                return this.middlenameField;
            }
            set {
                this.middlenameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string postcode {
            get {
                return this.postcodeField;
            }
            set {
                this.postcodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int region_id {
            get {
                return this.region_idField;
            }
            set {
                this.region_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool region_idSpecified {
            get {
                return this.region_idFieldSpecified;
            }
            set {
                this.region_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=11)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public string[] street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool is_default_billing {
            get {
                return this.is_default_billingField;
            }
            set {
                this.is_default_billingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_default_billingSpecified {
            get {
                return this.is_default_billingFieldSpecified;
            }
            set {
                this.is_default_billingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool is_default_shipping {
            get {
                return this.is_default_shippingField;
            }
            set {
                this.is_default_shippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_default_shippingSpecified {
            get {
                return this.is_default_shippingFieldSpecified;
            }
            set {
                this.is_default_shippingFieldSpecified = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class directoryCountryEntity {
        
        private string country_idField;
        
        private string iso2_codeField;
        
        private string iso3_codeField;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string country_id {
            get {
                return this.country_idField;
            }
            set {
                this.country_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string iso2_code {
            get {
                return this.iso2_codeField;
            }
            set {
                this.iso2_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string iso3_code {
            get {
                return this.iso3_codeField;
            }
            set {
                this.iso3_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class directoryRegionEntity {
        
        private string region_idField;
        
        private string codeField;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string region_id {
            get {
                return this.region_idField;
            }
            set {
                this.region_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class catalogCategoryTree {
        
        private int category_idField;
        
        private string nameField;
        
        private int positionField;
        
        private int levelField;
        
        private JSON.GTA.Magento.API.MagentoService.catalogCategoryEntity[] childrenField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int category_id {
            get {
                return this.category_idField;
            }
            set {
                this.category_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.catalogCategoryEntity[] children {
            get {
                return this.childrenField;
            }
            set {
                this.childrenField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:Magento")]
    public partial class catalogCategoryEntity {
        
        private int category_idField;
        
        private string nameField;
        
        private int positionField;
        
        private int levelField;
        
        private int is_activeField;
        
        private JSON.GTA.Magento.API.MagentoService.catalogCategoryEntity[] childrenField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int category_id {
            get {
                return this.category_idField;
            }
            set {
                this.category_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int is_active {
            get {
                return this.is_activeField;
            }
            set {
                this.is_activeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.catalogCategoryEntity[] children {
            get {
                return this.childrenField;
            }
            set {
                this.childrenField = value;
            }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:Magento", ConfigurationName="MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType")]
    public interface Mage_Api_Model_Server_Wsi_HandlerPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderListResponse salesOrderList(JSON.GTA.Magento.API.MagentoService.salesOrderListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInfoResponse salesOrderInfo(JSON.GTA.Magento.API.MagentoService.salesOrderInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderAddCommentResponse salesOrderAddComment(JSON.GTA.Magento.API.MagentoService.salesOrderAddCommentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderHoldResponse salesOrderHold(JSON.GTA.Magento.API.MagentoService.salesOrderHoldRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderUnholdResponse salesOrderUnhold(JSON.GTA.Magento.API.MagentoService.salesOrderUnholdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCancelResponse salesOrderCancel(JSON.GTA.Magento.API.MagentoService.salesOrderCancelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentListResponse salesOrderShipmentList(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentCreateResponse salesOrderShipmentCreate(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddCommentResponse salesOrderShipmentAddComment(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddCommentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddTrackResponse salesOrderShipmentAddTrack(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddTrackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentRemoveTrackResponse salesOrderShipmentRemoveTrack(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentRemoveTrackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceListResponse salesOrderInvoiceList(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCreateResponse salesOrderInvoiceCreate(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceAddCommentResponse salesOrderInvoiceAddComment(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceAddCommentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCaptureResponse salesOrderInvoiceCapture(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCaptureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCancelResponse salesOrderInvoiceCancel(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCancelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoListResponse salesOrderCreditmemoList(JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCreateResponse salesOrderCreditmemoCreate(JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoAddCommentResponse salesOrderCreditmemoAddComment(JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoAddCommentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCancelResponse salesOrderCreditmemoCancel(JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCancelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.customerGroupListResponse customerGroupList(JSON.GTA.Magento.API.MagentoService.customerGroupListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.customerCustomerInfoResponse customerCustomerInfo(JSON.GTA.Magento.API.MagentoService.customerCustomerInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.customerCustomerUpdateResponse customerCustomerUpdate(JSON.GTA.Magento.API.MagentoService.customerCustomerUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.customerAddressInfoResponse customerAddressInfo(JSON.GTA.Magento.API.MagentoService.customerAddressInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.customerAddressUpdateResponse customerAddressUpdate(JSON.GTA.Magento.API.MagentoService.customerAddressUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.directoryCountryListResponse directoryCountryList(JSON.GTA.Magento.API.MagentoService.directoryCountryListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.directoryRegionListResponse directoryRegionList(JSON.GTA.Magento.API.MagentoService.directoryRegionListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Mage_Api_Model_Server_Wsi_HandlerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Magento.API.MagentoService.catalogCategoryTreeResponse catalogCategoryTree(JSON.GTA.Magento.API.MagentoService.catalogCategoryTreeRequest request);
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderListRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public JSON.GTA.Magento.API.MagentoService.filters filters;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderListResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderListEntity[] result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInfoRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string orderIncrementId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInfoResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderEntity result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderAddCommentRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderAddCommentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string orderIncrementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public string status;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=3)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=4)]
        public string notify;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderAddCommentResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderAddCommentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderHoldRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderHoldRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string orderIncrementId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderHoldResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderHoldResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderUnholdRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderUnholdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string orderIncrementId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderUnholdResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderUnholdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCancelRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCancelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string orderIncrementId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCancelResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCancelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentListRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public JSON.GTA.Magento.API.MagentoService.filters filters;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentListResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderShipmentEntity[] result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentCreateRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentCreateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string orderIncrementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.orderItemIdQty[] itemsQty;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=3)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=4)]
        public int email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=5)]
        public int includeComment;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentCreateResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentCreateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentAddCommentRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentAddCommentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string shipmentIncrementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=3)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=4)]
        public string includeInEmail;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentAddCommentResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentAddCommentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentAddTrackRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentAddTrackRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string shipmentIncrementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public string carrier;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=3)]
        public string title;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=4)]
        public string trackNumber;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentAddTrackResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentAddTrackResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public int result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentRemoveTrackRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentRemoveTrackRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string shipmentIncrementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public string trackId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderShipmentRemoveTrackResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderShipmentRemoveTrackResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceListRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public JSON.GTA.Magento.API.MagentoService.filters filters;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceListResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceEntity[] result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceCreateRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceCreateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string orderIncrementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.orderItemIdQty[] itemsQty;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=3)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=4)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=5)]
        public string includeComment;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceCreateResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceCreateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceAddCommentRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceAddCommentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string invoiceIncrementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=3)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=4)]
        public string includeComment;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceAddCommentResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceAddCommentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceCaptureRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceCaptureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string invoiceIncrementId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceCaptureResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceCaptureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceCancelRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceCancelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string invoiceIncrementId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderInvoiceCancelResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderInvoiceCancelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCreditmemoListRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCreditmemoListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public JSON.GTA.Magento.API.MagentoService.filters filters;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCreditmemoListResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCreditmemoListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoEntity[] result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCreditmemoCreateRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCreditmemoCreateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string orderIncrementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoData creditmemoData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=3)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=4)]
        public int notifyCustomer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=5)]
        public int includeComment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=6)]
        public string refundToStoreCreditAmount;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCreditmemoCreateResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCreditmemoCreateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCreditmemoAddCommentRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCreditmemoAddCommentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string creditmemoIncrementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=3)]
        public int notifyCustomer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=4)]
        public int includeComment;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCreditmemoAddCommentResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCreditmemoAddCommentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCreditmemoCancelRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCreditmemoCancelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string creditmemoIncrementId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="salesOrderCreditmemoCancelResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class salesOrderCreditmemoCancelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerGroupListRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerGroupListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerGroupListResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerGroupListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.customerGroupEntity[] result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerCustomerInfoRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerCustomerInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public int customerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public string[] attributes;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerCustomerInfoResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerCustomerInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public JSON.GTA.Magento.API.MagentoService.customerCustomerEntity result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerCustomerUpdateRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerCustomerUpdateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public int customerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public JSON.GTA.Magento.API.MagentoService.customerCustomerEntityToCreate customerData;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerCustomerUpdateResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerCustomerUpdateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerAddressInfoRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerAddressInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public int addressId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerAddressInfoResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerAddressInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public JSON.GTA.Magento.API.MagentoService.customerAddressEntityItem result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerAddressUpdateRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerAddressUpdateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public int addressId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public JSON.GTA.Magento.API.MagentoService.customerAddressEntityCreate addressData;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="customerAddressUpdateResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class customerAddressUpdateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public bool result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="directoryCountryListRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class directoryCountryListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="directoryCountryListResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class directoryCountryListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.directoryCountryEntity[] result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="directoryRegionListRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class directoryRegionListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string country;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="directoryRegionListResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class directoryRegionListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("complexObjectArray", IsNullable=false)]
        public JSON.GTA.Magento.API.MagentoService.directoryRegionEntity[] result;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="catalogCategoryTreeRequestParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class catalogCategoryTreeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=1)]
        public string parentId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=2)]
        public string storeView;
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="catalogCategoryTreeResponseParam", WrapperNamespace="urn:Magento", IsWrapped=true)]
    public partial class catalogCategoryTreeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:Magento", Order=0)]
        public JSON.GTA.Magento.API.MagentoService.catalogCategoryTree result;
        
    }
    
}
