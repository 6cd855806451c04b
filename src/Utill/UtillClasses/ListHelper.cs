/*
 * Collection helpers and list-screen UI helpers: array copy, deduplication, alternating row colors
 * and an empty-result message panel toggled on the main thread. Row coloring keeps one app-wide
 * counter in Application.Current.Properties under "gridrowindex".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Utill.UtillClasses
{
    public class ListHelper
    {
        public static T[] ToArray<T>(ObservableCollection<T> collection)
        {
            if (collection != null)
            {
                var tempArray = new T[collection.Count];
                for (int i = 0; i < collection.Count; i++)
                {
                    tempArray[i] = collection[i];
                }
                return tempArray;
            }
            return null;
        }
        public static List<T> RemoveDuplicate<T>(List<T> collection)
        {
            try
            {
                // Duplicates are found with the type's default equality. The HashSet does not keep
                // the original order, and a null list throws inside the try and returns null.
                HashSet<T> tempList = new HashSet<T>();
                tempList.UnionWith(collection);
                return new List<T>(tempList);
            }
            catch (Exception ex)
            {
                LoggerUtility.LogErrorMessage(ex);
                return null;
            }
        }
        public static void SetStackBackGroundColor(View view, Color evenRowColor, Color oddRowColor)
        {
            var TempColor = default(Color);
            // Convert.ToInt32 accepts both the stored int and the "0" string used before the key
            // exists.
            var rowInt = System.Convert.ToInt32(Application.Current.Properties.ContainsKey("gridrowindex") ?
                                                Application.Current.Properties["gridrowindex"] : "0");
            // Counter 0 gives oddRowColor, 1 gives evenRowColor and 2 gives oddRowColor again. The
            // counter only grows here, so restarting the stripes needs the key reset.
            if (rowInt % 2 != 0)
            {
                TempColor = evenRowColor;
            }
            else
                TempColor = oddRowColor;
            rowInt++;
            Application.Current.Properties["gridrowindex"] = rowInt;
            view.BackgroundColor = TempColor;
        }

        /// <summary>
        /// Hides the error alert.
        /// </summary>
        /// <param name="errStack">Error stack.</param>
        public static void HideEmptyAlert(StackLayout errStack)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                errStack.IsVisible = false;
            });
        }
        /// <summary>
        /// Shows the Error displayer.
        /// </summary>
        /// <param name="errStack">Error stack.</param>
        /// <param name="errMsg">Error message.</param>
        public static void ShowEmptyAlert(StackLayout errStack, string errMsg)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // The first child of errStack must be a Label; if that child is null, the text
                // goes to a discarded Label.
                errStack.IsVisible = true;
                ((Label)errStack?.Children[0] ?? new Label()).Text = errMsg;
            });
        }
    }
}
