/*
 * Turns an Entry's text red whenever it does not parse as a double, and back to the default color
 * once it does, checking on every text change.
 */
using Xamarin.Forms;

namespace Behaviors
{
    public class NumericValidationBehavior : BehaviorBase<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            double result;
            // Empty or null text fails TryParse, so a cleared field also turns red.
            bool isValid = double.TryParse(args.NewTextValue, out result);
            ((Entry)sender).TextColor = isValid ?
            Color.Default : Color.Red;
        }
    }
}
