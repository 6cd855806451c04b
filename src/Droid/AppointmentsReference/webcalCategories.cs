/*
 * XML data class of the service holding id, name, duration and catBG, each an unqualified element.
 * Like the other classes in this namespace, it inherits change-notification members that XmlIgnore
 * keeps out of the payload.
 */
namespace PatientPortalMobileApp.Droid.AppointmentsReference {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class webcalCategories : Common.BaseINotifyViewModel {
        
        private int idField;
        
        private string nameField;
        
        private int durationField;
        
        private string catBGField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                // The setter only stores the value and raises no PropertyChanged, so a bound view
                // keeps showing the old value.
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
        /// duration is a plain int with no unit given in the code; when the element is missing it
        /// stays 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        /// <summary>
        /// catBG arrives as an unchecked string that nothing here parses, so code that uses it must
        /// handle null or unexpected text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string catBG {
            get {
                return this.catBGField;
            }
            set {
                this.catBGField = value;
            }
        }
    }
}
