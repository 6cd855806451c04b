/*
 * Builds a medication instruction sentence from four selectors: two segmented lists for tablet
 * count and interval, and two pickers for timing and duration. Any change to a selector rebuilds
 * the sentence in ResultLabel through ChangeResultLabel. Done copies the label text into
 * SelectedMedSig, raises ItemSelected and pops the page, so a caller subscribes to ItemSelected
 * and reads SelectedMedSig in its handler. MedSigOptions separately turns a typed prefix into a
 * list of abbreviated completion strings.
 */
using PatientPortalMobileApp.Utilities.UtilityClasses;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.RecMedicationView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedSig : ContentPage
    {
        /// <summary>
        /// Set only by Done, just before ItemSelected is raised.
        /// </summary>
        public string SelectedMedSig;
        public event EventHandler ItemSelected;
        public MedSig()
        {
            InitializeComponent();

            // ChangeResultLabel parses these entries with int.Parse, so each must stay a plain
            // integer.
            TakeItems.ItemsSource = new List<string> { "1", "2", "3", "4", "5", "6" };
            // Each entry must be an integer followed by H or D, because ChangeResultLabel strips
            // the letter and parses the rest.
            EveryItems.ItemsSource = new List<string> { "4H", "8H", "12H", "1D", "2D"};
            // Index 0 of each picker is a placeholder that ChangeResultLabel turns into an empty
            // string.
            TimingPicker.ItemsSource =new List<string> { "Please select time", "n/a", "before meals", "after meals", "with food", "on empty stomach", "in the morning", "before bedtime", "morning and evening" };
            DuartionPicker.ItemsSource = new List<string> { "Please select duration","for 1 Day","for 2 Days","for 3 Days","for 4 Days", "for 1 Week","for 2 Weeks", "for 3 Weeks","for 4 Weeks", "for 1 Month", "for 2 Months", "for 3 Months", "for 4 Months", "as needed", "as needed for pain" };

            // Selecting index 0 keeps SelectedItem non-null, so the Equals calls in
            // ChangeResultLabel have an object to run on.
            TimingPicker.SelectedIndex = 0;
            DuartionPicker.SelectedIndex = 0;
            // Set directly, not computed from the current selections.
            ResultLabel.Text = "Take 1 tablet everyday";

            // Handlers are attached after the initial SelectedIndex assignments, so those
            // assignments do not run ChangeResultLabel.
            DuartionPicker.SelectedIndexChanged += PickerSelected;
            TimingPicker.SelectedIndexChanged += PickerSelected;

            Title = "MedSig Selector";
        }

        private void PickerSelected(object sender, EventArgs e)
        {
            ChangeResultLabel();
        }
        
        /// <summary>
        /// Handles the Telerik segmented controls' value changes and rebuilds the sentence like the
        /// picker handler.
        /// </summary>
        private void SegmentedItemSelected(object sender, Telerik.XamarinForms.Common.ValueChangedEventArgs<int> e)
        {
            ChangeResultLabel();
        }

        /// <summary>
        /// Requires valid SelectedIndex values on both segmented controls, and an ItemsSource that
        /// is still a List&lt;string&gt;; otherwise the cast or the index throws. For example, 2,
        /// 8H, "with food" and "for 1 Week" give "Take 2 tablets every 8 hours with food for 1
        /// Week".
        /// </summary>
        private void ChangeResultLabel()
        {
            string takeItem = ((List<string>)TakeItems.ItemsSource)[TakeItems.SelectedIndex];
            string everyItem = ((List<string>)EveryItems.ItemsSource)[EveryItems.SelectedIndex];

            int numTake = int.Parse(takeItem);
            // Counts above 1 take the plural, so "1" becomes "1 tablet" and "3" becomes "3
            // tablets".
            if (numTake > 1)
            {
                takeItem = $"{numTake} tablets";
            }
            else
            {
                takeItem = $"{numTake} tablet";
            }

            // The hours and multi-day cases begin with a space. The one-day case is the bare word
            // "day", so 1D yields "every" + "day" = "everyday".
            if (everyItem.Contains("H"))
            {
                int numEvery = int.Parse(everyItem.Replace("H", ""));
                everyItem = $" {numEvery} hours";
            }
            else if (everyItem.Contains("D"))
            {
                int numEvery = int.Parse(everyItem.Replace("D", ""));
                if (numEvery > 1)
                {
                    everyItem = $" {numEvery} days";
                }
                else
                {
                    everyItem = "day";
                }

            }

            // Placeholder or "n/a" selections add nothing. Any other choice is appended with a
            // leading space.
            string timingString = TimingPicker.SelectedItem.Equals("n/a") || TimingPicker.SelectedItem.Equals("None selected") || TimingPicker.SelectedItem.Equals("Please select time") ? "" : $" {TimingPicker.SelectedItem}";
            string durationString = DuartionPicker.SelectedItem.Equals("None selected") || DuartionPicker.SelectedItem.Equals("Please select duration") ? "" : $" {DuartionPicker.SelectedItem}";

            ResultLabel.Text = "Take " + takeItem + " every" + everyItem + timingString + durationString;
        }

        private void Done(object sender, EventArgs ee)
        {
            // The label text is what gets reported, so it must be current before Done runs.
            string medSigString = ResultLabel.Text;
            // With no subscriber, nothing is stored and the page stays open.
            if (this.ItemSelected != null)
            {
                this.SelectedMedSig = medSigString;
                ItemSelected(this, EventArgs.Empty);
                NavigationUtil.NavigationPopAsync(true);
            }
        }

        /// <summary>
        /// Picks a suggestion set by the query's shape. Empty or null gives the default set. A bare
        /// number, a fraction, "N po" or "N tsp" each get their own completions, and any other
        /// input returns an empty list. Patterns are anchored and space-exact, so "2 po" matches
        /// but "2  po" or "2 po " does not.
        /// </summary>
        public List<string> MedSigOptions(string query)
        {
            List<string> options = new List<string>();

            if (query == null || query.Length == 0)
            {
                options.Add("1 po qday");
                options.Add("1 po bid");
                options.Add("1 po tid");
                options.Add("1 po qid");
                options.Add("1 po qHS");
                options.Add("1 po qAC");
                options.Add("1 po qday PRN");
                options.Add("1 po bid PRN");
                options.Add("1/2 po qday");
                options.Add("1/2 po bid");
                options.Add("1/2 po tid");
                options.Add("1/2 po qday PRN");
                options.Add("1/2 po bid PRN");
                options.Add("1/2 po tid PRN");
                options.Add("1 tsp po qday");
                options.Add("1 tsp po bid");
                options.Add("1 tsp po tid");
                options.Add("1 tsp po qday PRN");
                options.Add("1 tsp po bid PRN");
                options.Add("1 tsp po tid PRN");
            }
            else if (MatchString(query, @"^[0-9]+$"))
            {
                // The query is pasted in as-is. For "2" this gives "2 po qday" and, further down,
                // "2/2 po qday" and "2 tsp po qday".
                options.Add(query + " po qday");
                options.Add(query + " po bid");
                options.Add(query + " po tid");
                options.Add(query + " po qid");
                options.Add(query + " po qHS");
                options.Add(query + " po qAC");
                options.Add(query + " po qday PRN");
                options.Add(query + " po bid PRN");
                options.Add(query + "/2 po qday");
                options.Add(query + "/2 po bid");
                options.Add(query + "/2 po tid");
                options.Add(query + "/2 po qday PRN");
                options.Add(query + "/2 po bid PRN");
                options.Add(query + "/2 po tid PRN");
                options.Add(query + " tsp po qday");
                options.Add(query + " tsp po bid");
                options.Add(query + " tsp po tid");
                options.Add(query + " tsp po qday PRN");
                options.Add(query + " tsp po bid PRN");
                options.Add(query + " tsp po tid PRN");
            }
            else if (MatchString(query, @"^[0-9]+/[0-9]+$"))
            {
                // Fraction queries such as "1/2" get the same list as bare numbers, minus the "/2"
                // entries.
                options.Add(query + " po qday");
                options.Add(query + " po bid");
                options.Add(query + " po tid");
                options.Add(query + " po qid");
                options.Add(query + " po qHS");
                options.Add(query + " po qAC");
                options.Add(query + " po qday PRN");
                options.Add(query + " po bid PRN");
                options.Add(query + " tsp po qday");
                options.Add(query + " tsp po bid");
                options.Add(query + " tsp po tid");
                options.Add(query + " tsp po qday PRN");
                options.Add(query + " tsp po bid PRN");
                options.Add(query + " tsp po tid PRN");
            }
            else if (MatchString(query, @"^[0-9]+ po$"))
            {
                // The query already ends in "po", so only the frequency part is appended.
                options.Add(query + " qday");
                options.Add(query + " bid");
                options.Add(query + " tid");
                options.Add(query + " qid");
                options.Add(query + " qHS");
                options.Add(query + " qAC");
                options.Add(query + " qday PRN");
                options.Add(query + " bid PRN");
            }
            else if (MatchString(query, @"^[0-9]+ tsp$"))
            {
                options.Add(query + " po qday");
                options.Add(query + " po bid");
                options.Add(query + " po tid");
                options.Add(query + " po qday PRN");
                options.Add(query + " po bid PRN");
                options.Add(query + " po tid PRN");
            }



            return options;
        }

        /// <summary>
        /// Uses Regex.IsMatch, which throws on a null input. MedSigOptions handles null before its
        /// first call here.
        /// </summary>
        private bool MatchString(string input, string pattern)
        {
            return (Regex.IsMatch(input, pattern));
        }

    }
}
