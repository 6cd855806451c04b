using System;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace PatientPortalMobileApp
{
    public static class Extensions
    {
        /// <summary>
        /// The label takes no room while it has no text, and shows again when text comes.
        /// </summary>
        public static void HideIfEmpty(this Xamarin.Forms.Label label)
        {
            label.IsVisible = !string.IsNullOrEmpty(label.Text);
            label.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == Xamarin.Forms.Label.TextProperty.PropertyName)
                    label.IsVisible = !string.IsNullOrEmpty(label.Text);
            };
        }

        /// <summary>
        /// Summary : This method will separate the words with a Blank space that is in PascalCase
        /// </summary>
        /// <param name="pascalCaseInput"></param> This parameter is string which must be in PascalCase
        /// <returns></returns> This returns the string with added blank space between each word
        public static string InsertSpacesInPascalCase(this string pascalCaseInput)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < pascalCaseInput.Length; i++)
            {
                // The first character never gets a space before it, so "PatientRecord" becomes
                // "Patient Record", not " Patient Record". Every capital adds one, so "HTTPCode"
                // becomes "H T T P Code". A null input throws here.
                if (i > 0 && char.IsUpper(pascalCaseInput[i]))
                {
                    sb.Append(' ');
                }
                sb.Append(pascalCaseInput[i]);
            }

            return sb.ToString();
        }


        /// <summary>
        /// Summary : This method will add observable collection of sameType in existing collection of that type
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="items"></param>
        public static void AddAll<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            try
            {
                // Copies the items to a list first, then adds them one at a time, so the
                // collection raises one change event per item. On a failure, items already added
                // stay and the rest are skipped.
                items.ToList().ForEach(collection.Add);
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }
        }


        /// <summary>
        /// Summary : This method will compare two string disregarding differences in capitalization.
        /// </summary>
        /// <param name="str">string to be compared</param> This parameter is a source string
        /// <param name="strToCompareWith"></param> This parameter is a string which to be compared with
        /// <returns></returns> This returns true if it is compares with another sameString disregarding differences in capitalization
        /// otherwise returns false
        public static bool EqualsIgnoreCase(this string str, string strToCompareWith)
        {
            // Null never equals anything here, including another null, so two nulls compare as
            // false.
            if (str == null)
                return false;

            return str.Equals(strToCompareWith, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
