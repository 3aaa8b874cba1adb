namespace GalvaLor.CallarexService {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="CallarexService.ICallarexService")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    public interface ICallarexService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICallarexService/GetActivationDetails", ReplyAction="http://tempuri.org/ICallarexService/GetActivationDetailsResponse")]
        ActivationDetailsResponse GetActivationDetails(ProductDetails details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICallarexService/LogActivateProduct", ReplyAction="http://tempuri.org/ICallarexService/LogActivateProductResponse")]
        void LogActivateProduct(ActivateProductDetails details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICallarexService/GetLatestNews", ReplyAction="http://tempuri.org/ICallarexService/GetLatestNewsResponse")]
        LatestNewsResponse GetLatestNews(string licence);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICallarexService/GetPromotedProducts", ReplyAction="http://tempuri.org/ICallarexService/GetPromotedProductsResponse")]
        PromotedProductsResponse GetPromotedProducts(string licence);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICallarexService/ProductVersion", ReplyAction="http://tempuri.org/ICallarexService/ProductVersionResponse")]
        ProductVersionResponse ProductVersion(ProductVersion details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICallarexService/IsProductSupported", ReplyAction="http://tempuri.org/ICallarexService/IsProductSupportedResponse")]
        IsProductSupportedResponse IsProductSupported(ProductVersion details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICallarexService/CheckLicensedUsers", ReplyAction="http://tempuri.org/ICallarexService/CheckLicensedUsersResponse")]
        CheckLicensedUsersResponse CheckLicensedUsers(LicenceDetails details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICallarexService/GetFeatures", ReplyAction="http://tempuri.org/ICallarexService/GetFeaturesResponse")]
        GetFeaturesResponse GetFeatures(ProductDetails details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICallarexService/CheckLicensedEmployees", ReplyAction="http://tempuri.org/ICallarexService/CheckLicensedEmployeesResponse")]
        CheckLicensedEmployeesResponse CheckLicensedEmployees(LicenceDetails details);
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CallarexServiceClient : System.ServiceModel.ClientBase<ICallarexService>, ICallarexService {
        
        public CallarexServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ActivationDetailsResponse GetActivationDetails(ProductDetails details) {
            return base.Channel.GetActivationDetails(details);
        }
        
        public void LogActivateProduct(ActivateProductDetails details) {
            base.Channel.LogActivateProduct(details);
        }
        
        public LatestNewsResponse GetLatestNews(string licence) {
            return base.Channel.GetLatestNews(licence);
        }
        
        public PromotedProductsResponse GetPromotedProducts(string licence) {
            return base.Channel.GetPromotedProducts(licence);
        }
        
        public ProductVersionResponse ProductVersion(ProductVersion details) {
            return base.Channel.ProductVersion(details);
        }
        
        public IsProductSupportedResponse IsProductSupported(ProductVersion details) {
            return base.Channel.IsProductSupported(details);
        }
        
        public CheckLicensedUsersResponse CheckLicensedUsers(LicenceDetails details) {
            return base.Channel.CheckLicensedUsers(details);
        }
        
        public GetFeaturesResponse GetFeatures(ProductDetails details) {
            return base.Channel.GetFeatures(details);
        }
        
        public CheckLicensedEmployeesResponse CheckLicensedEmployees(LicenceDetails details) {
            return base.Channel.CheckLicensedEmployees(details);
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CallarexProductDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string productCodeField;
        
        private string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
                this.RaisePropertyChanged("ProductCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) => this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    public partial class CallarexResponse {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) => this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    public partial class ProductDetails {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) => this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    public partial class LicenceDetails {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) => this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
}
