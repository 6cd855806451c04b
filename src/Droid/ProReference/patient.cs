// Data class of the portal web service, in the form of the web reference's generated classes.
namespace PatientPortalMobileApp.Droid.ProReference {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class patient : Common.BaseINotifyViewModel {
        
        private int idField;
        
        private string fnameField;
        
        private string lnameField;
        
        private System.DateTime dobField;
        
        private string sexField;
        
        private string ssnField;
        
        private string street1Field;
        
        private string street2Field;
        
        private string cityField;
        
        private string zipCodeField;
        
        private string countryField;
        
        private string homePhoneField;
        
        private string bizPhoneField;
        
        private string cellPhoneField;
        
        private string emailField;
        
        private string emergencyContactField;
        
        private string emergencyPhoneField;
        
        private cases defaultCaseField;
        
        private patientPharmacy[] patientPharmacyListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fname {
            get {
                return this.fnameField;
            }
            set {
                this.fnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lname {
            get {
                return this.lnameField;
            }
            set {
                this.lnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime dob {
            get {
                return this.dobField;
            }
            set {
                this.dobField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sex {
            get {
                return this.sexField;
            }
            set {
                this.sexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ssn {
            get {
                return this.ssnField;
            }
            set {
                this.ssnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string street1 {
            get {
                return this.street1Field;
            }
            set {
                this.street1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string street2 {
            get {
                return this.street2Field;
            }
            set {
                this.street2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string zipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string homePhone {
            get {
                return this.homePhoneField;
            }
            set {
                this.homePhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bizPhone {
            get {
                return this.bizPhoneField;
            }
            set {
                this.bizPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cellPhone {
            get {
                return this.cellPhoneField;
            }
            set {
                this.cellPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string emergencyContact {
            get {
                return this.emergencyContactField;
            }
            set {
                this.emergencyContactField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string emergencyPhone {
            get {
                return this.emergencyPhoneField;
            }
            set {
                this.emergencyPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public cases defaultCase {
            get {
                return this.defaultCaseField;
            }
            set {
                this.defaultCaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("patientPharmacyList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public patientPharmacy[] patientPharmacyList {
            get {
                return this.patientPharmacyListField;
            }
            set {
                this.patientPharmacyListField = value;
            }
        }
        
        private string isEditableLabel;
        
        public string FirstLastName {
            get {
                return this.fname + " " + this.lname;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string IsEditableLabel {
            get {
                return this.isEditableLabel;
            }
            set {
                this.isEditableLabel = value;
                RaisePropertyChanged("IsEditableLabel");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Xamarin.Forms.Command SaveCommand { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Xamarin.Forms.Command Physician { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public referring PrimaryCareId {
            get {
                return this.defaultCase?.primaryCareId;
            }
            set {
                this.defaultCase = this.defaultCase ?? new cases();
                this.defaultCase.primaryCareId = value;
                RaisePropertyChanged("PrimaryCareId");
            }
        }
        
        // A view of patientPharmacyList, so both names always hold the same pharmacies.
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.List<patientPharmacy> PatientPharmacyList {
            get {
                return this.patientPharmacyList == null ? null : new System.Collections.Generic.List<patientPharmacy>(this.patientPharmacyList);
            }
            set {
                this.patientPharmacyList = value?.ToArray();
                RaisePropertyChanged("PatientPharmacyList");
            }
        }
        
        // The SSN shows while it is being edited and is masked again afterwards.
        public void SSNEntryFocusedEvent(object sender, Xamarin.Forms.FocusEventArgs e) {
            ((Xamarin.Forms.Entry)sender).IsPassword = false;
        }
        
        public void SSNEntryUnFocusedEvent(object sender, Xamarin.Forms.FocusEventArgs e) {
            ((Xamarin.Forms.Entry)sender).IsPassword = true;
        }
    }
}
