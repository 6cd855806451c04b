/*
 * Holds one authorization row exchanged with the settings web service. XmlSerializer maps each
 * public property to an unqualified child element of the same name within the type's XML
 * namespace, reading and writing through the private backing fields. The class derives from
 * Common.BaseINotifyViewModel, so it can be a binding source, but the setters shown only assign
 * their fields.
 */
namespace PatientPortalMobileApp.Droid.SettingsReference {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class authorizations : Common.BaseINotifyViewModel {
        
        /// <summary>
        /// These backing fields hold what the serializer reads. An element missing from the
        /// response leaves an int at 0 and a string at null.
        /// </summary>
        private int idField;
        
        private int patientIdField;
        
        private string accessToUserNameField;
        
        private string fullNameField;
        
        private string practiceNameField;
        
        private string statusField;
        
        /// <summary>
        /// With the unqualified form, the element name carries no namespace prefix and is taken
        /// from the property name. Renaming a property therefore changes the element the service
        /// must send.
        /// </summary>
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
        public int patientId {
            get {
                return this.patientIdField;
            }
            set {
                this.patientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string accessToUserName {
            get {
                return this.accessToUserNameField;
            }
            set {
                this.accessToUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string practiceName {
            get {
                return this.practiceNameField;
            }
            set {
                this.practiceNameField = value;
            }
        }
        
        /// <summary>
        /// The status text is stored exactly as the service sends it. No set of allowed values is
        /// checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}
