/*
 * Carries the outcome of an asynchronous service call whose single result is an int. The
 * constructor keeps the raw results array, and Result checks for failure before unboxing its first
 * element.
 */
namespace PatientPortalMobileApp.Droid.AppointmentsReference {
    
    
    public delegate void countFutureAppointmentsCompletedEventHandler(object sender, countFutureAppointmentsCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class countFutureAppointmentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal countFutureAppointmentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                // Throws if the call failed or was cancelled, so check Error and Cancelled first
                // when a throw is unwanted.
                this.RaiseExceptionIfNecessary();
                // results[0] must hold a boxed int, or the cast throws.
                return ((int)(this.results[0]));
            }
        }
    }
}
