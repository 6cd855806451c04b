/*
 * Reports the end of an asynchronous new-message count: the delegate's handlers receive these
 * args, which keep the raw results array along with any error, cancellation flag and caller state.
 */
namespace PatientPortalMobileApp.Droid.MessagesReference {
    
    
    public delegate void countNewMessagesCompletedEventHandler(object sender, countNewMessagesCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class countNewMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal countNewMessagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                // Throws for a stored error or a cancellation before the first results element is
                // unboxed as the count.
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
}
