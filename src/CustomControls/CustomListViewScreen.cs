/*
 * Generic list screen built on ListScreenView. The constructor creates a ListScreenViewModel<T>
 * from the token, file name, item template, selection action and page loader, and makes it the
 * binding context. It also routes the base view's text-changed and item-appearing events to that
 * view model. Flags chosen at construction decide whether rows can be selected, whether
 * item-appearing events reach the view model, whether the search bar is hidden and whether pull to
 * refresh is on. OnAppearEvent clears the selected row and sets the view model's IsEnableToReact
 * flag again.
 */
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.ViewModel.CustomControlsViewModel;
using System;
using System.Collections.ObjectModel;
using Common;
using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    public class CustomListViewScreen<T> : ListScreenView
    {
        /// <summary>
        /// Page loader handed on to the view model; it takes two ints and two strings and returns
        /// one array of items.
        /// </summary>
        private readonly Func<int, int, string, string, T[]> loadData;
        private readonly bool itemAppearEventFlag;

        private readonly bool hideSearchBarFlag;
        private readonly ListScreenViewModel<T> bindableContext;

        /// <summary>
        /// The form with named flags and no FAB: isSearchable shows the search bar,
        /// needToShowRefresh allows pull to refresh; the spinner always shows while loading.
        /// </summary>
        public CustomListViewScreen(string token, string fileName, DataTemplate itemDataTemplate, Action<T> SelectItemAction, Func<int, int, string, string, T[]> loadData, bool isSearchable, bool needToShowHUD, bool needToShowRefresh)
            : this(token, fileName, itemDataTemplate, SelectItemAction, loadData, null, true, !isSearchable, needToShowRefresh)
        {
        }

        public CustomListViewScreen(string token, string fileName, DataTemplate itemDataTemplate, Action<T> SelectItemAction, Func<int, int, string, string, T[]> loadData, ClickCommandAction fabButtonCommand = null, bool itemAppearEventFlag = true, bool hideSearchBarFlag = false, bool enableRefreshFlag = true, string buttontext ="")
        {
            this.loadData = loadData;
            TextChanged += TextChangedEvent;
            // With no selection action, rows cannot be selected at all, so tapping a row selects
            // nothing.
            if(SelectItemAction == null)
                ListViewElement.SelectionMode = ListViewSelectionMode.None;
            this.itemAppearEventFlag = itemAppearEventFlag;
            // The flag is readonly and set just above, so Handle_ItemAppearing's own check always
            // agrees with this subscription.
            if (itemAppearEventFlag)
                HandleItemAppearing += Handle_ItemAppearing;

            bindableContext = new ListScreenViewModel<T>(token, fileName, fabButtonCommand, itemDataTemplate, SelectItemAction, loadData, itemAppearEventFlag,buttontext);
            BindingContext = bindableContext;

            // hide search bar if needed...
            this.hideSearchBarFlag = hideSearchBarFlag;
            // The hidden search bar is also given zero height so it takes no layout space; any
            // failure is logged and construction continues.
            if (this.hideSearchBarFlag)
            {
                try
                {
                    SearchBar.IsVisible = false;
                    SearchBar.HeightRequest = 0;
                }
                catch (Exception exc)
                {
                    LoggerUtility.LogErrorMessage(exc);
                }
            }

            ListViewElement.IsPullToRefreshEnabled = enableRefreshFlag;
        }

        private void TextChangedEvent(object sender, EventArgs e)
        {
            if (hideSearchBarFlag == false) bindableContext.TextChangedEvent(sender, e);
        }

        /// <summary>
        /// Reset the data when needed
        /// </summary>
        internal void OnAppearEvent()
        {
            // Forces a full garbage collection on every call. It then clears the selected row so
            // the same row can be selected again, since re-selecting the current item does not
            // raise a new selection.
            GC.Collect();
            bindableContext.IsEnableToReact = true;
            ListViewElement.SelectedItem = null;
        }

        private void Handle_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            if (itemAppearEventFlag)
                bindableContext.Handle_ItemAppearing(sender, e);
        }

        /// <summary>
        /// Throws InvalidCastException if ItemsSource holds anything other than an
        /// ObservableCollection&lt;T&gt;; yields null when the list view or its source is null.
        /// </summary>
        public ObservableCollection<T> ListItemSource => (ObservableCollection<T>)ListViewElement?.ItemsSource;
    }
}
