#pragma warning disable 1591

namespace JSON.GTA.Logistics.Etg56.Service {
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cxf.pl/")]
    public class parcel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime apTdateField;
        
        private string apmethodField;
        
        private string apnameField;
        
        private string apaddressField;
        
        private string address2Field;
        
        private string cityField;
        
        private string provinceField;
        
        private string zipCodeField;
        
        private string apdestinationField;
        
        private string apTelField;
        
        private string apTel2Field;
        
        private string aptrackingNumberField;
        
        private string apnoteField;
        
        private string refNoField;
        
        private string ebayIDField;
        
        private string apdescriptionField;
        
        private string apItemTitleField;
        
        private string apdescriptionsField;
        
        private string apquantitysField;
        
        private string apweightsField;
        
        private string apvaluesField;
        
        private string customsArticleNamesField;
        
        private string skuField;
        
        private string imageUrlField;
        
        private string hsCodesField;
        
        private int apquantityField;
        
        private double actualWeightField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime apTdate {
            get {
                return this.apTdateField;
            }
            set {
                this.apTdateField = value;
                this.RaisePropertyChanged("apTdate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string apmethod {
            get {
                return this.apmethodField;
            }
            set {
                this.apmethodField = value;
                this.RaisePropertyChanged("apmethod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string apname {
            get {
                return this.apnameField;
            }
            set {
                this.apnameField = value;
                this.RaisePropertyChanged("apname");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string apaddress {
            get {
                return this.apaddressField;
            }
            set {
                this.apaddressField = value;
                this.RaisePropertyChanged("apaddress");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
                this.RaisePropertyChanged("address2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string province {
            get {
                return this.provinceField;
            }
            set {
                this.provinceField = value;
                this.RaisePropertyChanged("province");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string zipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
                this.RaisePropertyChanged("zipCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string apdestination {
            get {
                return this.apdestinationField;
            }
            set {
                this.apdestinationField = value;
                this.RaisePropertyChanged("apdestination");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public string apTel {
            get {
                return this.apTelField;
            }
            set {
                this.apTelField = value;
                this.RaisePropertyChanged("apTel");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string apTel2 {
            get {
                return this.apTel2Field;
            }
            set {
                this.apTel2Field = value;
                this.RaisePropertyChanged("apTel2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string aptrackingNumber {
            get {
                return this.aptrackingNumberField;
            }
            set {
                this.aptrackingNumberField = value;
                this.RaisePropertyChanged("aptrackingNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string apnote {
            get {
                return this.apnoteField;
            }
            set {
                this.apnoteField = value;
                this.RaisePropertyChanged("apnote");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public string refNo {
            get {
                return this.refNoField;
            }
            set {
                this.refNoField = value;
                this.RaisePropertyChanged("refNo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public string ebayID {
            get {
                return this.ebayIDField;
            }
            set {
                this.ebayIDField = value;
                this.RaisePropertyChanged("ebayID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public string apdescription {
            get {
                return this.apdescriptionField;
            }
            set {
                this.apdescriptionField = value;
                this.RaisePropertyChanged("apdescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string apItemTitle {
            get {
                return this.apItemTitleField;
            }
            set {
                this.apItemTitleField = value;
                this.RaisePropertyChanged("apItemTitle");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public string apdescriptions {
            get {
                return this.apdescriptionsField;
            }
            set {
                this.apdescriptionsField = value;
                this.RaisePropertyChanged("apdescriptions");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public string apquantitys {
            get {
                return this.apquantitysField;
            }
            set {
                this.apquantitysField = value;
                this.RaisePropertyChanged("apquantitys");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public string apweights {
            get {
                return this.apweightsField;
            }
            set {
                this.apweightsField = value;
                this.RaisePropertyChanged("apweights");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public string apvalues {
            get {
                return this.apvaluesField;
            }
            set {
                this.apvaluesField = value;
                this.RaisePropertyChanged("apvalues");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public string customsArticleNames {
            get {
                return this.customsArticleNamesField;
            }
            set {
                this.customsArticleNamesField = value;
                this.RaisePropertyChanged("customsArticleNames");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=22)]
        public string sku {
            get {
                return this.skuField;
            }
            set {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public string imageUrl {
            get {
                return this.imageUrlField;
            }
            set {
                this.imageUrlField = value;
                this.RaisePropertyChanged("imageUrl");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=24)]
        public string hsCodes {
            get {
                return this.hsCodesField;
            }
            set {
                this.hsCodesField = value;
                this.RaisePropertyChanged("hsCodes");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=25)]
        public int apquantity {
            get {
                return this.apquantityField;
            }
            set {
                this.apquantityField = value;
                this.RaisePropertyChanged("apquantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=26)]
        public double actualWeight {
            get {
                return this.actualWeightField;
            }
            set {
                this.actualWeightField = value;
                this.RaisePropertyChanged("actualWeight");
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cxf.pl/")]
    public class parcelShippingCost : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cxf.pl/")]
    public class shipTypeZoning : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
