/*
 * Turns a SearchBar's text red when it holds anything other than ASCII letters, digits or
 * whitespace, and back to the default colour otherwise. The handler is hooked on attach and
 * unhooked on detach.
 */
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace Behaviors
{
    public class AlphaNumericOnlyBehaviorSearchBar : BehaviorBase<SearchBar>
    {
        protected override void OnAttachedTo(SearchBar entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }
        protected override void OnDetachingFrom(SearchBar entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            // The + needs at least one character, so an empty search box also shows as red.
            bool isValid = Regex.IsMatch(args.NewTextValue, @"^[a-zA-Z0-9\s]+$");
            ((SearchBar)sender).TextColor = isValid ? Color.Default : Color.Red;

        }
    }
}
