/*
 * Backs a generic, paged list screen whose rows come from a caller-supplied LoadData function and
 * are cached in an XML file through XmlHandler. A reload deletes the file, fetches 120 rows from
 * the server into it and shows the first 40. When the user scrolls near the end,
 * Handle_ItemAppearing reads the next 40 from the file, and a background fetch appends more server
 * rows to it. FileFirstItem tracks the rows already shown, and serverFirstItem the rows already
 * requested. A change of search text and the refresh command both restart the whole cycle, and a
 * lock keeps background loads from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Common;
using Xamarin.Forms;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Utill.UtillClasses;

namespace PatientPortalMobileApp.ViewModel.CustomControlsViewModel
{
    public partial class ListScreenViewModel<T> : BaseINotifyViewModel
    {
        private bool gridVisibleFlag;
        private bool hideSearchBar;
        private bool fabVisibleFlag;
        private string searchText;
        private bool itemAppearEventFlag;
        private ObservableCollection<T> listItemSource;
        private bool iSRefreshingFlag;
        private object selectedItem;
        private bool emptyLabelFlag;
        private string buttonText;
        // The list's cache file; items are read from it maxResultCount at a time, FileFirstItem
        // being the next one to read and serverFirstItem the next one to ask the server for.
        private string fileName;
        private string fullFileName;
        private int FileFirstItem;
        private int serverFirstItem;
        /// <summary>
        /// Page size for file reads and for background server fetches; the first fetch of a reload
        /// asks for 120 instead.
        /// </summary>
        private int maxResultCount = 40;
        // Taken by each background load, so one reload or page fetch at a time uses the cache file
        // and the offsets.
        private static readonly object loading = new object();

        // Set in the constructor, before the view binds to them.
        public ICommand RefreshListCommand { get; set; }
        public ICommand SelectItemCommand { get; set; }
        public ICommand FabButtonCommand { get; set; }
        public DataTemplate ListItemTemplate { get; set; }
        /// <summary>
        /// Called as LoadData(first index, count, search text, token), and null search text is
        /// passed as an empty string. A null result adds nothing to the cache.
        /// </summary>
        public Func<int, int, string, string, T[]> LoadData { get; set; }

        public bool GridVisibleFlag
        {
            get
            {
                return gridVisibleFlag;
            }

            set
            {
                gridVisibleFlag = value;
                RaisePropertyChanged("GridVisibleFlag");
            }

        }
        public bool HideSearchBar
        {
            get
            {
                return hideSearchBar;
            }

            set
            {
                hideSearchBar = value;
                RaisePropertyChanged("HideSearchBar");
            }

        }
        public bool FabVisibleFlag
        {
            get
            {
                return fabVisibleFlag;
            }

            set
            {
                fabVisibleFlag = value;
                RaisePropertyChanged("FabVisibleFlag");
            }

        }
        public string SearchText
        {
            get
            {
                return searchText;
            }

            set
            {
                searchText = value;
                RaisePropertyChanged("SearchText");
            }

        }

        public ObservableCollection<T> ListItemSource
        {
            get
            {
                return listItemSource;
            }

            set
            {
                listItemSource = value;
                RaisePropertyChanged("ListItemSource");
            }
        }

        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }

            set
            {
                selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }
        public bool ISRefreshingFlag
        {
            get
            {
                return iSRefreshingFlag;
            }

            set
            {
                iSRefreshingFlag = value;
                RaisePropertyChanged("ISRefreshingFlag");
            }

        }
        public bool EmptyLabelFlag
        {
            get
            {
                return emptyLabelFlag;
            }

            set
            {
                emptyLabelFlag = value;
                RaisePropertyChanged("EmptyLabelFlag");
            }
        }

        /// <summary>
        /// Unlike the other properties, setting this raises no change notification.
        /// </summary>
        public string ButtonText { get => buttonText; set => buttonText = value; }

        /// <summary>
        /// FabClicked gets a reference back to this view model before it becomes the FAB command;
        /// with no FabClicked the button is hidden. The search bar starts hidden, set on the field
        /// so no notification fires. The constructor ends by starting the first load.
        /// </summary>
        public ListScreenViewModel(string token, string fileName, ClickCommandAction FabClicked, DataTemplate itemListDataTemplate,
            Action<T> SelectItemAction, Func<int, int, string, string, T[]> loadData, bool itemAppearEventFlag, string buttonText)
        {
            this.hideSearchBar = true;

            this.token = token;
            this.fileName = fileName;
            this.ButtonText = buttonText;


            RefreshListCommand = new Command(RefreshCommand);
            // Without an action, SelectItemCommand stays null.
            if (SelectItemAction != null)
            {
                // A cleared selection picks nothing.
                SelectItemCommand = new ClickCommandAction<T>(item => { if (item != null) SelectItemAction(item); }, false);

            }
            ListItemTemplate = itemListDataTemplate;

            LoadData = loadData;
            this.itemAppearEventFlag = itemAppearEventFlag;

            if (FabClicked == null)
            {
                FabVisibleFlag = false;
            }
            else
            {
                FabClicked.customListViewModelObj = this;
                FabButtonCommand = FabClicked;
                FabVisibleFlag = true;
            }

            Init();
        }

        /// <summary>
        /// Shows the spinner and swaps in an empty list at once on the calling thread, then reloads
        /// in the background.
        /// </summary>
        private void RefreshCommand()
        {
            ISRefreshingFlag = true;
            ListItemSource = new ObservableCollection<T>();
            BackGroundThreadHandler.DoInBackGround(LoadWorkingView);
        }

        /// <summary>
        /// Fires when the appearing item is among the last five of the list, e.g. any of indexes 35
        /// to 39 when there are 40 rows. An item that is not found gives index -1, which still
        /// triggers once the list has four or fewer rows. The next page is read from the cache file
        /// here, and a server fetch to refill the file behind it starts only if that read returned
        /// rows.
        /// </summary>
        public void Handle_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {

            if (ListItemSource != null)
            {
                int index = ListItemSource.IndexOf((T)e.Item);

                if (ListItemSource.Count - 5 <= index)
                {
                    List<T> res = XmlHandler<T>.RetrieveElementsFromXML(fullFileName, FileFirstItem, maxResultCount);

                    if (res != null && res.Count > 0)
                    {

                        AddDataToList(res);

                        BackGroundThreadHandler.DoInBackGround(LoadDataAsync);

                    }
                }

            }

        }

        /// <summary>
        /// Appends rows and advances FileFirstItem by their count, so the next file read starts
        /// right after them; e.g. 40 rows shown put the next read at index 40.
        /// </summary>
        private void AddDataToList(List<T> res)
        {
            if (ListItemSource == null)
            {
                ListItemSource = new ObservableCollection<T>();
            }
            ListItemSource.AddAll(res);
            FileFirstItem += res.Count;
        }


        /// <summary>
        /// Takes the text from the sending CustomSearchBar and reloads from scratch, so each text
        /// change restarts the cache with the new search.
        /// </summary>
        public void TextChangedEvent(object sender, EventArgs e)
        {
            SearchText = ((CustomControls.CustomSearchBar)sender).SearchText;
            RefreshCommand();
        }



        //Internal Functions
        private void Init()
        {

            this.GridVisibleFlag = true;
            this.ListItemSource = new ObservableCollection<T>();

            // The cache file path has to be known before the first reload, which deletes and
            // refills that file.
            this.fullFileName = XmlHandler<T>.GetFullfileName(fileName);

            RefreshCommand();
        }

        private void LoadDataAsync()
        {
            lock (loading)
            {
                LoadDataFromServer(maxResultCount);
            }
        }
        /// <summary>
        /// When itemAppearEventFlag is set, serverFirstItem advances by the number of rows
        /// received, so the next fetch continues after them. Otherwise it stays put, and each fetch
        /// asks from the same offset. In both cases the rows are appended to the cache file.
        /// </summary>
        private void LoadDataFromServer(int maxResult = 40)
        {
            T[] res = LoadData(this.serverFirstItem, maxResult, SearchText == null ? "" : SearchText, this.token);

            if (res != null)
            {
                if (!this.itemAppearEventFlag)
                {

                    XmlHandler<T>.AddNewNodesListToXMLFile(fullFileName, new List<T>(res));

                }
                else
                {

                    List<T> temp = new List<T>(res);
                    this.serverFirstItem += temp.Count;
                    XmlHandler<T>.AddNewNodesListToXMLFile(fullFileName, temp);

                }


            }

        }

        /// <summary>
        /// Runs in the background under the lock. The old cache is deleted and both offsets are
        /// reset to zero before fetching, so the new rows start a fresh cache.
        /// </summary>
        public void LoadWorkingView()
        {
            lock (loading)
            {
                XmlHandler<T>.DeleteFile(fullFileName);
                serverFirstItem = FileFirstItem = 0;
                RetrieveData(120);
            }

        }
        /// <summary>
        /// Fetches resCount rows into the cache file, then reads the first page back from it. Both
        /// steps run off the UI thread, and only the results are shown on it.
        /// </summary>
        private void RetrieveData(int resCount = 40)
        {
            LoadDataFromServer(resCount);
            List<T> res = XmlHandler<T>.RetrieveElementsFromXML(fullFileName, 0, maxResultCount);

            // List and flag changes must run on the UI thread. The refresh spinner is cleared
            // whether or not any data came back. The rows of a reload replace those of any
            // reload before it.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.ISRefreshingFlag = false;
                if (res != null)
                {
                    this.ListItemSource.Clear();
                    FileFirstItem = 0;
                    AddDataToList(res);
                    this.EmptyLabelFlag = false;

                }
                else
                {
                    this.ListItemSource = new ObservableCollection<T>();
                    this.EmptyLabelFlag = true;
                }
            });
        }

    }

}
