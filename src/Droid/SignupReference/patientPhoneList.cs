/*
 * Carries a patient's phone number for the signup web service in two forms, hashed and encrypted,
 * each serialized by XmlSerializer as an unqualified element named after its property.
 */
namespace PatientPortalMobileApp.Droid.SignupReference {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class patientPhoneList : Common.BaseINotifyViewModel {
        
        /// <summary>
        /// Both values are opaque strings to this class, which does no hashing or encryption
        /// itself. A missing element leaves the field null.
        /// </summary>
        private string phoneNumberHashedField;
        
        private string phoneNumberEncryptedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string phoneNumberHashed {
            get {
                return this.phoneNumberHashedField;
            }
            set {
                this.phoneNumberHashedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string phoneNumberEncrypted {
            get {
                return this.phoneNumberEncryptedField;
            }
            set {
                this.phoneNumberEncryptedField = value;
            }
        }
    }
}
