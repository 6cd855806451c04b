namespace PatientPortalMobileApp.Droid.InsuranceReference {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.garvalor.com/")]
    public partial class insuranceData : Common.BaseINotifyViewModel {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string typeField;
        
        private string planNameField;
        
        private string planIdField;
        
        private string subscriberIdField;
        
        private string groupNumberField;
        
        private string policyNumberField;
        
        private string subscriberLnameField;
        
        private string subscriberMnameField;
        
        private string subscriberFnameField;
        
        private string subscriberRelationshipField;
        
        private string subscriberSSField;
        
        private System.DateTime subscriberDOBField;
        
        private bool subscriberDOBFieldSpecified;
        
        private string subscriberStreet1Field;
        
        private string subscriberStreet2Field;
        
        private string subscriberZipCodeField;
        
        private string subscriberCityField;
        
        private string subscriberStateField;
        
        private string subscriberPhoneField;
        
        private string subscriberEmployerNameField;
        
        private string subscriberEmployerStreetField;
        
        private string subscriberEmployerZipCodeField;
        
        private string subscriberEmployerStateField;
        
        private string subscriberEmployerCityField;
        
        private string copayField;
        
        private string eligibleField;
        
        private string verificationSystemField;
        
        private System.DateTime verificationDateField;
        
        private bool verificationDateFieldSpecified;
        
        private System.DateTime activeDateField;
        
        private bool activeDateFieldSpecified;
        
        private System.DateTime expDateField;
        
        private bool expDateFieldSpecified;
        
        private string authorizationNumberField;
        
        private int numberOfVisitsField;
        
        private bool numberOfVisitsFieldSpecified;
        
        private System.DateTime authActiveDateField;
        
        private bool authActiveDateFieldSpecified;
        
        private System.DateTime authExpDateField;
        
        private bool authExpDateFieldSpecified;
        
        private string ansiField;
        
        private string subscriberSexField;
        
        private string noteField;
        
        private insuranceCompany insuranceIdField;
        
        private string subscriberStateName;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string planName {
            get {
                return this.planNameField;
            }
            set {
                this.planNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string planId {
            get {
                return this.planIdField;
            }
            set {
                this.planIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberId {
            get {
                return this.subscriberIdField;
            }
            set {
                this.subscriberIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string groupNumber {
            get {
                return this.groupNumberField;
            }
            set {
                this.groupNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string policyNumber {
            get {
                return this.policyNumberField;
            }
            set {
                this.policyNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberLname {
            get {
                return this.subscriberLnameField;
            }
            set {
                this.subscriberLnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberMname {
            get {
                return this.subscriberMnameField;
            }
            set {
                this.subscriberMnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberFname {
            get {
                return this.subscriberFnameField;
            }
            set {
                this.subscriberFnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberRelationship {
            get {
                return this.subscriberRelationshipField;
            }
            set {
                this.subscriberRelationshipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberSS {
            get {
                return this.subscriberSSField;
            }
            set {
                this.subscriberSSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime subscriberDOB {
            get {
                return this.subscriberDOBField;
            }
            set {
                this.subscriberDOBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subscriberDOBSpecified {
            get {
                return this.subscriberDOBFieldSpecified;
            }
            set {
                this.subscriberDOBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberStreet1 {
            get {
                return this.subscriberStreet1Field;
            }
            set {
                this.subscriberStreet1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberStreet2 {
            get {
                return this.subscriberStreet2Field;
            }
            set {
                this.subscriberStreet2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberZipCode {
            get {
                return this.subscriberZipCodeField;
            }
            set {
                this.subscriberZipCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberCity {
            get {
                return this.subscriberCityField;
            }
            set {
                this.subscriberCityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberState {
            get {
                return this.subscriberStateField;
            }
            set {
                this.subscriberStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberPhone {
            get {
                return this.subscriberPhoneField;
            }
            set {
                this.subscriberPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberEmployerName {
            get {
                return this.subscriberEmployerNameField;
            }
            set {
                this.subscriberEmployerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberEmployerStreet {
            get {
                return this.subscriberEmployerStreetField;
            }
            set {
                this.subscriberEmployerStreetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberEmployerZipCode {
            get {
                return this.subscriberEmployerZipCodeField;
            }
            set {
                this.subscriberEmployerZipCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberEmployerState {
            get {
                return this.subscriberEmployerStateField;
            }
            set {
                this.subscriberEmployerStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberEmployerCity {
            get {
                return this.subscriberEmployerCityField;
            }
            set {
                this.subscriberEmployerCityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string copay {
            get {
                return this.copayField;
            }
            set {
                this.copayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eligible {
            get {
                return this.eligibleField;
            }
            set {
                this.eligibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string verificationSystem {
            get {
                return this.verificationSystemField;
            }
            set {
                this.verificationSystemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime verificationDate {
            get {
                return this.verificationDateField;
            }
            set {
                this.verificationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool verificationDateSpecified {
            get {
                return this.verificationDateFieldSpecified;
            }
            set {
                this.verificationDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime activeDate {
            get {
                return this.activeDateField;
            }
            set {
                this.activeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeDateSpecified {
            get {
                return this.activeDateFieldSpecified;
            }
            set {
                this.activeDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime expDate {
            get {
                return this.expDateField;
            }
            set {
                this.expDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expDateSpecified {
            get {
                return this.expDateFieldSpecified;
            }
            set {
                this.expDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string authorizationNumber {
            get {
                return this.authorizationNumberField;
            }
            set {
                this.authorizationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int numberOfVisits {
            get {
                return this.numberOfVisitsField;
            }
            set {
                this.numberOfVisitsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfVisitsSpecified {
            get {
                return this.numberOfVisitsFieldSpecified;
            }
            set {
                this.numberOfVisitsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime authActiveDate {
            get {
                return this.authActiveDateField;
            }
            set {
                this.authActiveDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authActiveDateSpecified {
            get {
                return this.authActiveDateFieldSpecified;
            }
            set {
                this.authActiveDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime authExpDate {
            get {
                return this.authExpDateField;
            }
            set {
                this.authExpDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authExpDateSpecified {
            get {
                return this.authExpDateFieldSpecified;
            }
            set {
                this.authExpDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ansi {
            get {
                return this.ansiField;
            }
            set {
                this.ansiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subscriberSex {
            get {
                return this.subscriberSexField;
            }
            set {
                this.subscriberSexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public insuranceCompany insuranceId {
            get {
                return this.insuranceIdField;
            }
            set {
                this.insuranceIdField = value;
            }
        }
        public System.DateTime MyActiveDate {
            get { return activeDate; }
            set {
                activeDate = value;
                RaisePropertyChanged("MyActiveDate");
            }
        }
        public System.DateTime MyExpirationDate {
            get { return expDate; }
            set {
                expDate = value;
                RaisePropertyChanged("MyExpirationDate");
            }
        }
        public insuranceCompany InsuranceId {
            get { return insuranceId; }
            set {
                insuranceId = value;
                RaisePropertyChanged("InsuranceId");
            }
        }

        public string SubscriberStateName {
            get { return subscriberStateName; }
            set {
                subscriberStateName = value;
                RaisePropertyChanged("SubscriberStateName");
            }
        }

        public string SubscriberStateAbbreviation {
            get { return subscriberState; }
            set {
                subscriberState = value;
                RaisePropertyChanged("SubscriberStateAbbreviation");
            }
        }
    }
}
