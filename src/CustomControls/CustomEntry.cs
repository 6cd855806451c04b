using System;
using Xamarin.Forms;


namespace PatientPortalMobileApp.CustomControls
{

    /// <summary>
    /// Entry with a bindable return key type that defaults to Done.
    /// </summary>
    public class CustomEntry : Entry
    {
        /// <summary>
        /// Identifies the Message bindable property.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty =
          BindableProperty.Create<CustomEntry, ReturnType>(s => s.ReturnType, ReturnType.Done);

        /// <summary>
        /// Keyboard Return Key Type 
        /// </summary>
        public ReturnType ReturnType
        {
            get
            {
                return (ReturnType)GetValue(ReturnTypeProperty);
            }
            set
            {
                SetValue(ReturnTypeProperty, value);
            }
        }
        /// <summary>
        /// Creates an event for the Entry named Completed.
        /// </summary>
        public new event EventHandler<EventArgs> Completed;

        /// <summary>
        /// Invokes the Completed event.
        /// </summary>
        public void InvokeCompleted()
        {
            // Raised with null event args, so handlers must not read them.
            Completed?.Invoke(this, null);
        }
    }
}
