using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace JSON.GTA.Logistics.SFC.Service
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.example.org/ShipRate/", ConfigurationName = "Service.ShipRate")]
    public interface ShipRate
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ShipRateClient : System.ServiceModel.ClientBase<ShipRate>, ShipRate
    {

        public ShipRateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.example.org/ShipRate/")]
    public class country : INotifyPropertyChanged
    {

        private string enNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enName
        {
            get
            {
                return this.enNameField;
            }
            set
            {
                this.enNameField = value;
                this.RaisePropertyChanged("enName");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.example.org/ShipRate/")]
    public class shiptype : INotifyPropertyChanged
    {

        private string method_codeField;

        private string cn_nameField;

        private string en_nameField;

        private string deliverytimeField;

        private string iftrackingField;

        private string is_weightField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string method_code
        {
            get
            {
                return this.method_codeField;
            }
            set
            {
                this.method_codeField = value;
                this.RaisePropertyChanged("method_code");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cn_name
        {
            get
            {
                return this.cn_nameField;
            }
            set
            {
                this.cn_nameField = value;
                this.RaisePropertyChanged("cn_name");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string en_name
        {
            get
            {
                return this.en_nameField;
            }
            set
            {
                this.en_nameField = value;
                this.RaisePropertyChanged("en_name");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string deliverytime
        {
            get
            {
                return this.deliverytimeField;
            }
            set
            {
                this.deliverytimeField = value;
                this.RaisePropertyChanged("deliverytime");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string iftracking
        {
            get
            {
                return this.iftrackingField;
            }
            set
            {
                this.iftrackingField = value;
                this.RaisePropertyChanged("iftracking");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string is_weight
        {
            get
            {
                return this.is_weightField;
            }
            set
            {
                this.is_weightField = value;
                this.RaisePropertyChanged("is_weight");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
