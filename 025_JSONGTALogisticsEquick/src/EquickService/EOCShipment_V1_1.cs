namespace JSON.GTA.Logistics.Equick.EquickService {
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCShipmentResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private EOCBookingShipment bookingShipmentField;
        
        private EOCShipmentCompleted shipmentCompletedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EOCBookingShipment BookingShipment {
            get {
                return this.bookingShipmentField;
            }
            set {
                this.bookingShipmentField = value;
                this.RaisePropertyChanged("BookingShipment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EOCShipmentCompleted ShipmentCompleted {
            get {
                return this.shipmentCompletedField;
            }
            set {
                this.shipmentCompletedField = value;
                this.RaisePropertyChanged("ShipmentCompleted");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCBookingShipment : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime bookingCustDateField;
        
        private string bookingCustRefNoField;
        
        private string quickTypeField;
        
        private string returnQuestField;
        
        private string equickWBNoField;
        
        private string customNoField;
        
        private string toCustLinkmanField;
        
        private string toCompanyNameField;
        
        private string toCustAddressField;
        
        private string toCustAdd01Field;
        
        private string toCustAdd02Field;
        
        private string toCustAdd03Field;
        
        private string toCustAdd04Field;
        
        private string toCustCountryField;
        
        private string toCustCantonField;
        
        private string toCustCityField;
        
        private string toCustZipCodeField;
        
        private string toCustTelField;
        
        private string toCustMailField;
        
        private string toCustFaxField;
        
        private string goodsNameENGField;
        
        private string goodsNameCHSField;
        
        private string goodsScheduleField;
        
        private string whetherRegisterField;
        
        private string signreQuestField;
        
        private string goodsCountryField;
        
        private string goodsCurrencyField;
        
        private string goodsTermField;
        
        private string goodsKindField;
        
        private string goodsDescField;
        
        private string goodsSKUField;
        
        private string goodsQuoteKindField;
        
        private string hSCodeNoField;
        
        private float goodsValueField;
        
        private string goodsValueCurrencyField;
        
        private string goodsTaxPaymentField;
        
        private string goodsRiskWhetherField;
        
        private string goodsRiskTypeField;
        
        private string goodsRiskCurrencyField;
        
        private float goodsRiskAmountField;
        
        private int goodsPieceNumField;
        
        private string goodsPaymentField;
        
        private float wHTLengthField;
        
        private float wHTWidthField;
        
        private float wHTHeightField;
        
        private float wHTFactWHTField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime BookingCustDate {
            get {
                return this.bookingCustDateField;
            }
            set {
                this.bookingCustDateField = value;
                this.RaisePropertyChanged("BookingCustDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BookingCustRefNo {
            get {
                return this.bookingCustRefNoField;
            }
            set {
                this.bookingCustRefNoField = value;
                this.RaisePropertyChanged("BookingCustRefNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string QuickType {
            get {
                return this.quickTypeField;
            }
            set {
                this.quickTypeField = value;
                this.RaisePropertyChanged("QuickType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ReturnQuest {
            get {
                return this.returnQuestField;
            }
            set {
                this.returnQuestField = value;
                this.RaisePropertyChanged("ReturnQuest");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string EquickWBNo {
            get {
                return this.equickWBNoField;
            }
            set {
                this.equickWBNoField = value;
                this.RaisePropertyChanged("EquickWBNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CustomNo {
            get {
                return this.customNoField;
            }
            set {
                this.customNoField = value;
                this.RaisePropertyChanged("CustomNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ToCustLinkman {
            get {
                return this.toCustLinkmanField;
            }
            set {
                this.toCustLinkmanField = value;
                this.RaisePropertyChanged("ToCustLinkman");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ToCompanyName {
            get {
                return this.toCompanyNameField;
            }
            set {
                this.toCompanyNameField = value;
                this.RaisePropertyChanged("ToCompanyName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ToCustAddress {
            get {
                return this.toCustAddressField;
            }
            set {
                this.toCustAddressField = value;
                this.RaisePropertyChanged("ToCustAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string ToCustAdd01 {
            get {
                return this.toCustAdd01Field;
            }
            set {
                this.toCustAdd01Field = value;
                this.RaisePropertyChanged("ToCustAdd01");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string ToCustAdd02 {
            get {
                return this.toCustAdd02Field;
            }
            set {
                this.toCustAdd02Field = value;
                this.RaisePropertyChanged("ToCustAdd02");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string ToCustAdd03 {
            get {
                return this.toCustAdd03Field;
            }
            set {
                this.toCustAdd03Field = value;
                this.RaisePropertyChanged("ToCustAdd03");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string ToCustAdd04 {
            get {
                return this.toCustAdd04Field;
            }
            set {
                this.toCustAdd04Field = value;
                this.RaisePropertyChanged("ToCustAdd04");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string ToCustCountry {
            get {
                return this.toCustCountryField;
            }
            set {
                this.toCustCountryField = value;
                this.RaisePropertyChanged("ToCustCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string ToCustCanton {
            get {
                return this.toCustCantonField;
            }
            set {
                this.toCustCantonField = value;
                this.RaisePropertyChanged("ToCustCanton");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string ToCustCity {
            get {
                return this.toCustCityField;
            }
            set {
                this.toCustCityField = value;
                this.RaisePropertyChanged("ToCustCity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string ToCustZipCode {
            get {
                return this.toCustZipCodeField;
            }
            set {
                this.toCustZipCodeField = value;
                this.RaisePropertyChanged("ToCustZipCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string ToCustTel {
            get {
                return this.toCustTelField;
            }
            set {
                this.toCustTelField = value;
                this.RaisePropertyChanged("ToCustTel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string ToCustMail {
            get {
                return this.toCustMailField;
            }
            set {
                this.toCustMailField = value;
                this.RaisePropertyChanged("ToCustMail");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string ToCustFax {
            get {
                return this.toCustFaxField;
            }
            set {
                this.toCustFaxField = value;
                this.RaisePropertyChanged("ToCustFax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string GoodsNameENG {
            get {
                return this.goodsNameENGField;
            }
            set {
                this.goodsNameENGField = value;
                this.RaisePropertyChanged("GoodsNameENG");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string GoodsNameCHS {
            get {
                return this.goodsNameCHSField;
            }
            set {
                this.goodsNameCHSField = value;
                this.RaisePropertyChanged("GoodsNameCHS");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string GoodsSchedule {
            get {
                return this.goodsScheduleField;
            }
            set {
                this.goodsScheduleField = value;
                this.RaisePropertyChanged("GoodsSchedule");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string WhetherRegister {
            get {
                return this.whetherRegisterField;
            }
            set {
                this.whetherRegisterField = value;
                this.RaisePropertyChanged("WhetherRegister");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string SignreQuest {
            get {
                return this.signreQuestField;
            }
            set {
                this.signreQuestField = value;
                this.RaisePropertyChanged("SignreQuest");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string GoodsCountry {
            get {
                return this.goodsCountryField;
            }
            set {
                this.goodsCountryField = value;
                this.RaisePropertyChanged("GoodsCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string GoodsCurrency {
            get {
                return this.goodsCurrencyField;
            }
            set {
                this.goodsCurrencyField = value;
                this.RaisePropertyChanged("GoodsCurrency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string GoodsTerm {
            get {
                return this.goodsTermField;
            }
            set {
                this.goodsTermField = value;
                this.RaisePropertyChanged("GoodsTerm");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string GoodsKind {
            get {
                return this.goodsKindField;
            }
            set {
                this.goodsKindField = value;
                this.RaisePropertyChanged("GoodsKind");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string GoodsDesc {
            get {
                return this.goodsDescField;
            }
            set {
                this.goodsDescField = value;
                this.RaisePropertyChanged("GoodsDesc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string GoodsSKU {
            get {
                return this.goodsSKUField;
            }
            set {
                this.goodsSKUField = value;
                this.RaisePropertyChanged("GoodsSKU");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string GoodsQuoteKind {
            get {
                return this.goodsQuoteKindField;
            }
            set {
                this.goodsQuoteKindField = value;
                this.RaisePropertyChanged("GoodsQuoteKind");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string HSCodeNo {
            get {
                return this.hSCodeNoField;
            }
            set {
                this.hSCodeNoField = value;
                this.RaisePropertyChanged("HSCodeNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public float GoodsValue {
            get {
                return this.goodsValueField;
            }
            set {
                this.goodsValueField = value;
                this.RaisePropertyChanged("GoodsValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string GoodsValueCurrency {
            get {
                return this.goodsValueCurrencyField;
            }
            set {
                this.goodsValueCurrencyField = value;
                this.RaisePropertyChanged("GoodsValueCurrency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string GoodsTaxPayment {
            get {
                return this.goodsTaxPaymentField;
            }
            set {
                this.goodsTaxPaymentField = value;
                this.RaisePropertyChanged("GoodsTaxPayment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string GoodsRiskWhether {
            get {
                return this.goodsRiskWhetherField;
            }
            set {
                this.goodsRiskWhetherField = value;
                this.RaisePropertyChanged("GoodsRiskWhether");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string GoodsRiskType {
            get {
                return this.goodsRiskTypeField;
            }
            set {
                this.goodsRiskTypeField = value;
                this.RaisePropertyChanged("GoodsRiskType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string GoodsRiskCurrency {
            get {
                return this.goodsRiskCurrencyField;
            }
            set {
                this.goodsRiskCurrencyField = value;
                this.RaisePropertyChanged("GoodsRiskCurrency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public float GoodsRiskAmount {
            get {
                return this.goodsRiskAmountField;
            }
            set {
                this.goodsRiskAmountField = value;
                this.RaisePropertyChanged("GoodsRiskAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public int GoodsPieceNum {
            get {
                return this.goodsPieceNumField;
            }
            set {
                this.goodsPieceNumField = value;
                this.RaisePropertyChanged("GoodsPieceNum");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string GoodsPayment {
            get {
                return this.goodsPaymentField;
            }
            set {
                this.goodsPaymentField = value;
                this.RaisePropertyChanged("GoodsPayment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public float WHTLength {
            get {
                return this.wHTLengthField;
            }
            set {
                this.wHTLengthField = value;
                this.RaisePropertyChanged("WHTLength");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public float WHTWidth {
            get {
                return this.wHTWidthField;
            }
            set {
                this.wHTWidthField = value;
                this.RaisePropertyChanged("WHTWidth");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public float WHTHeight {
            get {
                return this.wHTHeightField;
            }
            set {
                this.wHTHeightField = value;
                this.RaisePropertyChanged("WHTHeight");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public float WHTFactWHT {
            get {
                return this.wHTFactWHTField;
            }
            set {
                this.wHTFactWHTField = value;
                this.RaisePropertyChanged("WHTFactWHT");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCShipmentRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Authentication authenticationField;
        
        private EOCBookingShipment bookingShipmentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Authentication Authentication {
            get {
                return this.authenticationField;
            }
            set {
                this.authenticationField = value;
                this.RaisePropertyChanged("Authentication");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EOCBookingShipment BookingShipment {
            get {
                return this.bookingShipmentField;
            }
            set {
                this.bookingShipmentField = value;
                this.RaisePropertyChanged("BookingShipment");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCQuickLabelArray : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] equickWBNoArrayField;
        
        private byte[] labelDataField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public string[] EquickWBNoArray {
            get {
                return this.equickWBNoArrayField;
            }
            set {
                this.equickWBNoArrayField = value;
                this.RaisePropertyChanged("EquickWBNoArray");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] LabelData {
            get {
                return this.labelDataField;
            }
            set {
                this.labelDataField = value;
                this.RaisePropertyChanged("LabelData");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCQuickLabelArrayResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private EOCQuickLabelArray quickLabelArrayField;
        
        private EOCQuickLabelCompleted quickLabelCompletedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EOCQuickLabelArray QuickLabelArray {
            get {
                return this.quickLabelArrayField;
            }
            set {
                this.quickLabelArrayField = value;
                this.RaisePropertyChanged("QuickLabelArray");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EOCQuickLabelCompleted QuickLabelCompleted {
            get {
                return this.quickLabelCompletedField;
            }
            set {
                this.quickLabelCompletedField = value;
                this.RaisePropertyChanged("QuickLabelCompleted");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCQuickLabelCompleted : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int returnValueField;
        
        private string returnMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ReturnValue {
            get {
                return this.returnValueField;
            }
            set {
                this.returnValueField = value;
                this.RaisePropertyChanged("ReturnValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ReturnMessage {
            get {
                return this.returnMessageField;
            }
            set {
                this.returnMessageField = value;
                this.RaisePropertyChanged("ReturnMessage");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCQuickLabelArrayRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Authentication authenticationField;
        
        private string quickLabelTypeField;
        
        private string[] equickWBNoArrayField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Authentication Authentication {
            get {
                return this.authenticationField;
            }
            set {
                this.authenticationField = value;
                this.RaisePropertyChanged("Authentication");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string QuickLabelType {
            get {
                return this.quickLabelTypeField;
            }
            set {
                this.quickLabelTypeField = value;
                this.RaisePropertyChanged("QuickLabelType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public string[] EquickWBNoArray {
            get {
                return this.equickWBNoArrayField;
            }
            set {
                this.equickWBNoArrayField = value;
                this.RaisePropertyChanged("EquickWBNoArray");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCQuickLabel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string equickWBNoField;
        
        private byte[] labelDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string EquickWBNo {
            get {
                return this.equickWBNoField;
            }
            set {
                this.equickWBNoField = value;
                this.RaisePropertyChanged("EquickWBNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] LabelData {
            get {
                return this.labelDataField;
            }
            set {
                this.labelDataField = value;
                this.RaisePropertyChanged("LabelData");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCQuickLabelResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private EOCQuickLabel quickLabelField;
        
        private EOCQuickLabelCompleted quickLabelCompletedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EOCQuickLabel QuickLabel {
            get {
                return this.quickLabelField;
            }
            set {
                this.quickLabelField = value;
                this.RaisePropertyChanged("QuickLabel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EOCQuickLabelCompleted QuickLabelCompleted {
            get {
                return this.quickLabelCompletedField;
            }
            set {
                this.quickLabelCompletedField = value;
                this.RaisePropertyChanged("QuickLabelCompleted");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCQuickLabelRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Authentication authenticationField;
        
        private string quickLabelTypeField;
        
        private string equickWBNoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Authentication Authentication {
            get {
                return this.authenticationField;
            }
            set {
                this.authenticationField = value;
                this.RaisePropertyChanged("Authentication");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string QuickLabelType {
            get {
                return this.quickLabelTypeField;
            }
            set {
                this.quickLabelTypeField = value;
                this.RaisePropertyChanged("QuickLabelType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string EquickWBNo {
            get {
                return this.equickWBNoField;
            }
            set {
                this.equickWBNoField = value;
                this.RaisePropertyChanged("EquickWBNo");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EOCBookingFreightCompleted : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int returnValueField;
        
        private string returnMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ReturnValue {
            get {
                return this.returnValueField;
            }
            set {
                this.returnValueField = value;
                this.RaisePropertyChanged("ReturnValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ReturnMessage {
            get {
                return this.returnMessageField;
            }
            set {
                this.returnMessageField = value;
                this.RaisePropertyChanged("ReturnMessage");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
