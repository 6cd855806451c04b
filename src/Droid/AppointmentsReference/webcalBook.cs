/*
 * XML data class of the service holding an integer id, a name and an integer providerId, each an
 * unqualified element. It inherits change-notification support whose members are kept out of the
 * XML by XmlIgnore.
 */
namespace PatientPortalMobileApp.Droid.AppointmentsReference {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class webcalBook : Common.BaseINotifyViewModel {
        
        private int idField;
        
        private string nameField;
        
        private int providerIdField;
        
        /// <summary>
        /// If the id element is missing, the field keeps its default of 0, so 0 cannot be told
        /// apart from a missing value.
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
        public string name {
            get {
                return this.nameField;
            }
            set {
                // Setters here assign the field directly and raise no PropertyChanged, so edits
                // made after binding do not reach the view.
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// providerId also reads 0 when its element is absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int providerId {
            get {
                return this.providerIdField;
            }
            set {
                this.providerIdField = value;
            }
        }
    }
}
