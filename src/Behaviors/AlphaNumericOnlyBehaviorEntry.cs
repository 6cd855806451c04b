/*
 * Turns an Entry's text red when it holds anything other than ASCII letters, digits or whitespace,
 * and back to the default colour otherwise. The handler is hooked on attach and unhooked on
 * detach.
 */
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace Behaviors
{
    public class AlphaNumericOnlyBehaviorEntry : BehaviorBase<Entry>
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
            // An empty string fails the + quantifier, so clearing the field also turns it red.
            bool isValid = Regex.IsMatch(args.NewTextValue, @"^[a-zA-Z0-9\s]+$");
            ((Entry)sender).TextColor = isValid ? Color.Default : Color.Red;

        }
    }

}
