/*
 * Describes a message folder for XML exchange and display: id, name, a new-message count and an
 * icon string are read from the XML, while nameColor exists only for app code to set.
 */
namespace PatientPortalMobileApp.Droid.MessagesReference {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class messagesFolders : Common.BaseINotifyViewModel {
        
        private int idField;
        
        private string nameField;
        
        private int NewMessagesField;
        
        private string FontAwsomeIconField;
        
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
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// With no name given, element names equal the property names, so the XML must spell
        /// NewMessages and FontAwsomeIcon with exactly these letters and this case.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NewMessages {
            get {
                return this.NewMessagesField;
            }
            // Assigning a new count does not notify bindings.
            set {
                this.NewMessagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FontAwsomeIcon {
            get {
                return this.FontAwsomeIconField;
            }
            set {
                this.FontAwsomeIconField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps nameColor out of serialization both ways, so a freshly deserialized
        /// folder holds the struct's default value until app code assigns a colour.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Xamarin.Forms.Color nameColor { get; set; }
    }
}
