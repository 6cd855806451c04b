/*
 * Carries one portal message both ways through XML serialization: identifiers for the message,
 * patient, folder and parent, a read flag, subject and body, the sending group, a date and three
 * address strings. Every property is a plain field wrapper, so values arrive exactly as the XML
 * gives them and nothing is checked or converted. The class derives from the view-model base, but
 * none of these setters raises a change notification.
 */
namespace PatientPortalMobileApp.Droid.MessagesReference {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class messages : Common.BaseINotifyViewModel {
        
        private int idField;
        
        private int patientIdField;
        
        private int folderIdField;
        
        /// <summary>
        /// When the XML has no parentId element, the field keeps the int default of 0.
        /// </summary>
        private int parentIdField;
        
        private bool readField;
        
        private string subjectField;
        
        private string bodyField;
        
        /// <summary>
        /// groupId holds a whole groups object rather than a number, so its element nests the
        /// group's own id and aliasName children, and it stays null when that element is absent.
        /// </summary>
        private groups groupIdField;
        
        /// <summary>
        /// Unlike the order panel dates, this one has no Specified flag; a message read without a
        /// date element keeps DateTime.MinValue.
        /// </summary>
        private System.DateTime dateField;
        
        private string fromUserStringField;
        
        private string toUserStringField;
        
        private string ccUserStringField;
        
        /// <summary>
        /// Unqualified form means each child element is written without a namespace, even though
        /// the type itself sits in its XML namespace.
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
        public int folderId {
            get {
                return this.folderIdField;
            }
            set {
                this.folderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int parentId {
            get {
                return this.parentIdField;
            }
            set {
                this.parentIdField = value;
            }
        }
        
        /// <summary>
        /// read maps to an XML boolean element, so only true/false or 1/0 parse; when the element
        /// is absent it stays false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool read {
            get {
                return this.readField;
            }
            // Setting read updates the field only; a list that shows unread state through binding
            // is not notified by this setter.
            set {
                this.readField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public groups groupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <summary>
        /// The three user strings are kept as delivered text; nothing here splits them into
        /// separate recipients.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fromUserString {
            get {
                return this.fromUserStringField;
            }
            set {
                this.fromUserStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string toUserString {
            get {
                return this.toUserStringField;
            }
            set {
                this.toUserStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ccUserString {
            get {
                return this.ccUserStringField;
            }
            set {
                this.ccUserStringField = value;
            }
        }
    }
}
