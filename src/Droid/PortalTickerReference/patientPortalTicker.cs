/*
 * Holds one portal ticker item exchanged as XML: id, name, date, short mobile text, body and a
 * colour code string. Color is not stored; it is worked out from colorCode on every read and kept
 * out of XML, so it always reflects the current colorCode.
 */
namespace PatientPortalMobileApp.Droid.PortalTickerReference {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class patientPortalTicker : Common.BaseINotifyViewModel {
        
        private int idField;
        
        private string nameField;
        
        /// <summary>
        /// No Specified flag accompanies date, so a ticker read without one keeps
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime dateField;
        
        private string shortDescMobField;
        
        private string bodyField;
        
        /// <summary>
        /// Raw colour text from the XML and the only input to Color.
        /// </summary>
        private string colorCodeField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string shortDescMob {
            get {
                return this.shortDescMobField;
            }
            set {
                this.shortDescMobField = value;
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
        public string colorCode {
            get {
                return this.colorCodeField;
            }
            set {
                // This setter raises no change notification, neither for colorCode nor for Color,
                // so a view bound to Color keeps its old value when colorCode changes.
                this.colorCodeField = value;
            }
        }
        
        /// <summary>
        /// Null or empty colorCode gives Color.Default; otherwise FromHex parses it, so "#FF0000"
        /// gives opaque red and "#80FF0000" gives red at alpha 128/255, about 0.5, because eight
        /// digits put alpha first.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Xamarin.Forms.Color Color {
            get {
                return string.IsNullOrEmpty(this.colorCodeField) ? Xamarin.Forms.Color.Default : Xamarin.Forms.Color.FromHex(this.colorCodeField);
            }
        }
    }
}
