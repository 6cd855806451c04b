/*
 * Drives both the flowsheet tracking page and the page that records a new flowsheet entry; which
 * one depends on the constructor used. On the tracking page, choosing a category from the side
 * drawer fetches that category's saved entries in the background, builds one card per entry and
 * publishes them through MainContentFrame, then closes the drawer. The add button opens the entry
 * page with a callback that appends a newly saved entry as another card. The entry page fetches
 * blank items for the category, renders each through a resource template, and on save sends them
 * with SelectedDate before popping back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.FlowSheetReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.Records.DataTracking;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Records.DataTracking
{
    public partial class DataTrackingViewModel : BaseINotifyViewModel
    {
        /// <summary>
        /// Holds the entry form. The entry constructor creates it empty and LoadUpdatePageView
        /// later sets its Content.
        /// </summary>
        ContentView mainScrollViewContent;
        Frame mainContentFrame;
        /// <summary>
        /// Both constructors read these from application resources, and they are used when building
        /// frames, labels and cards.
        /// </summary>
        Color whiteColor, backGroundColor, labelTextColor, placeHolderColor;
        ContentPage currPage;
        RadSideDrawer drawer;
        ReferencesUtilities.FlowSheetsUtill reference;
        /// <summary>
        /// Callback from the page that opened the entry page. SaveAsync raises it with the saved
        /// entry as sender and null arguments.
        /// </summary>
        EventHandler savedEventCompleted;
        ResourceDictionary resources;
        /// <summary>
        /// On the tracking page this is null until a category is chosen; the entry constructor
        /// receives it already set.
        /// </summary>
        workFlowPatientCat selectedCat;
        /// <summary>
        /// Blank items fetched for the entry form. The same objects become the rows' BindingContext
        /// and are sent as they are on save.
        /// </summary>
        workFlowPatient[] workFlowPatientList;
        /// <summary>
        /// Card container for the category now shown. Each successful load replaces it, and
        /// AddElementToMainContent appends to it.
        /// </summary>
        StackLayout itemStack;
        DateTime selectedDate;
        public Command ToggleIconClicked { get; set; }
        public Command FabButtonCommand { get; set; }
        public Command SaveIconClicked { get; set; }
        /// <summary>
        /// Set to the current time by the entry constructor. It is the date sent on save and
        /// stamped on the saved entry.
        /// </summary>
        public DateTime SelectedDate
        {
            get { return selectedDate; }
            set { SetProperty(ref selectedDate, value, nameof(SelectedDate)); }
        }


        public ContentView MainScrollViewContent
        {
            get
            {

                return mainScrollViewContent;
            }

            set
            {
                mainScrollViewContent = value;
                OnPropertyChanged("MainScrollViewContent");
            }
        }

        /// <summary>
        /// The setter raises PropertyChanged, so a bound view shows a replaced frame; the tracking
        /// page swaps the whole frame rather than editing it.
        /// </summary>
        public Frame MainContentFrame
        {
            get
            {
                return mainContentFrame;
            }

            set
            {
                mainContentFrame = value;
                OnPropertyChanged("MainContentFrame");
            }
        }


        /// <summary>
        /// Tracking page constructor: it starts with a frame asking the user to pick a category and
        /// leaves selectedCat unset.
        /// </summary>
        public DataTrackingViewModel(string token, RadSideDrawer drawer, ContentPage currPage)
        {
            whiteColor = (Color)NavigationUtil.GetCurrentApp().Resources["WhiteColor"];
            backGroundColor = (Color)NavigationUtil.GetCurrentApp().Resources["BackgroundColor"];
            labelTextColor = (Color)NavigationUtil.GetCurrentApp().Resources["TxtColor"];
            placeHolderColor = (Color)NavigationUtil.GetCurrentApp().Resources["PlaceHolderColor"];

            this.currPage = currPage;
            this.token = token;
            this.drawer = drawer;

            MainContentFrame = new Frame
            {
                CornerRadius = 0,
                BackgroundColor = backGroundColor,
                Content = new Label { TextColor = labelTextColor, Text = "Please select a flowsheet category from the side panel", HorizontalOptions =LayoutOptions.CenterAndExpand }
            };

            ToggleIconClicked = new Command(ToggleDrawer);
            FabButtonCommand = new Command(AddButtonClicked);
            reference = ReferenceUtilities.LoadFlowSheetsUtillObject();
        }

        /// <summary>
        /// Entry page constructor: it starts loading the form straight away, so the interface is
        /// locked while the blank items are fetched.
        /// </summary>
        public DataTrackingViewModel(ResourceDictionary resources, workFlowPatientCat selectedCat, string token, EventHandler savedEventCompleted, ContentPage currPage)
        {

            whiteColor = (Color)NavigationUtil.GetCurrentApp().Resources["WhiteColor"];
            backGroundColor = (Color)NavigationUtil.GetCurrentApp().Resources["BackgroundColor"];
            labelTextColor = (Color)NavigationUtil.GetCurrentApp().Resources["TxtColor"];
            placeHolderColor = (Color)NavigationUtil.GetCurrentApp().Resources["PlaceHolderColor"];

            this.currPage = currPage;
            this.savedEventCompleted = savedEventCompleted;
            this.resources = resources;
            this.selectedCat = selectedCat;
            this.token = token;
            SelectedDate = DateTime.Now;



            reference = ReferenceUtilities.LoadFlowSheetsUtillObject();
            SaveIconClicked = new Command(SaveNewWorkFlow);

            MainScrollViewContent = new ContentView();

            PrepareUpdatePageData();
        }


        void SaveNewWorkFlow(object obj)
        {
            LockUserInterAction();
            BackGroundThreadHandler.DoInBackGround(SaveAsync);
        }

        /// <summary>
        /// Runs on a background thread. Any non-null reply from the update call counts as success.
        /// On both success and failure the page is popped and the interface unlocked.
        /// </summary>
        void SaveAsync()
        {


            if (reference.UpdateWorkFlowPatientItem(token, SelectedDate, selectedCat, workFlowPatientList) != null)
            {
                // Rebuilds the entry locally in the shape the tracking cards read: each item
                // paired with its workflow name.
                List<flowPatientItem> flowPatientItemlist = new List<flowPatientItem>();
                foreach (var item in workFlowPatientList)
                {
                    flowPatientItem patientItem = new flowPatientItem()
                    {
                        workFlowPat = item,
                        name = item.mobileWorkflowId.name
                    };

                    flowPatientItemlist.Add(patientItem);
                }

                flowsheetPatientItemHelper savedEntry = new flowsheetPatientItemHelper()
                {
                    date = SelectedDate,
                    flowPatientItemList = flowPatientItemlist?.ToArray()
                };

                // The toast and the callback run on the main thread because the callback adds
                // views to the tracking page.
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlertUtil.ShowShortToastAlert("Successed", "Data Submitted", "OK");
                    savedEventCompleted?.Invoke(savedEntry, null);
                });


                NavigationUtil.NavigationPopAsync();
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlertUtil.ShowShortToastAlert("Failed", "Error: failed to submit data", "OK");
                });
                NavigationUtil.NavigationPopAsync();
            }
            UnLockUserInterAction();
        }

        /// <summary>
        /// Feeds the drawer's category list. searchKey is ignored, and the token argument is sent,
        /// not the field.
        /// </summary>
        public workFlowPatientCat[] LoadData(int firstItem, int maxResult, string searchKey, string token)
        {
            return reference.RetreiveWorkFlowPatientCat(token, firstItem, maxResult);
        }

        void AddButtonClicked(object obj)
        {
            // The entry page fetches blank items for the chosen category, so until one is picked
            // the button only shows a warning.
            if (selectedCat == null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Alert", "Category is required", "OK");
                return;
            }
            // The callback casts its sender to flowsheetPatientItemHelper, which is the type
            // SaveAsync passes as sender, and appends it as a new card.
            NavigationUtil.NavigationPushAsync(new UpdateDataTrackingPage(token, selectedCat, (s, e) => AddElementToMainContent((flowsheetPatientItemHelper)s)));
        }

        /// <summary>
        /// Builds one card: a centred date line, then for each item an icon beside its name and
        /// value. An entry whose item list is null adds nothing.
        /// </summary>
        void AddElementToMainContent(flowsheetPatientItemHelper catItem)
        {
            flowPatientItem[] list = catItem.flowPatientItemList;
            if (list != null)
            {

                StackLayout mainStack = new StackLayout();
                Frame mainItemFrame = new Frame
                {
                    Content = mainStack,
                    BackgroundColor = whiteColor,
                    CornerRadius = 15,
                };


                mainStack.Children.Add(new Label()
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = DateUtil.GetDateString(catItem.date),
                    TextColor = labelTextColor
                });

                for (int i = 0; i < list.Length; i++)
                {
                    flowPatientItem item = list[i];


                    StackLayout mainSubStack = new StackLayout();
                    StackLayout iconStack = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                    };
                    StackLayout mainSubStack2 = new StackLayout();


                    Label itemName = new Label {  Text = item.name, TextColor = labelTextColor };
                    Label itemValue = new Label {  Text = item.workFlowPat.value, TextColor = labelTextColor };
                    FontAwesomeHomeLabel faLabel = new FontAwesomeHomeLabel { Text = FontAwesome.faDocument, FontSize = 40, TextColor = labelTextColor };

                    mainSubStack.Children.Add(itemName);
                    mainSubStack.Children.Add(itemValue);

                    iconStack.Children.Add(faLabel);
                    iconStack.Children.Add(mainSubStack);

                    mainSubStack2.Children.Add(iconStack);

                    // Separators go only between rows, so three items get two lines.
                    if (i != list.Length - 1)
                        mainSubStack2.Children.Add(new BoxView { Style = (Style)Application.Current.Resources["HorizontalLine"] });



                    mainStack.Children.Add(mainSubStack2);

                }

                // Needs itemStack to exist, which a previous LoadItemsAsync with a non-null reply
                // provides.
                itemStack.Children.Add(mainItemFrame);
            }
        }

        /// <summary>
        /// A null parameter flips the drawer. A bool sets it directly, as LoadItemsAsync does with
        /// false to close it after a load.
        /// </summary>
        void ToggleDrawer(object obj)
        {
            bool display = !drawer.IsOpen;
            if (obj != null)
            {
                display = (bool)obj;
            }

            drawer.IsOpen = display;
        }

        public void HandleItemSelected(workFlowPatientCat obj)
        {
            // selectedCat is assigned inside this main-thread callback, and the background load
            // starts from there.
            Device.BeginInvokeOnMainThread(() =>
            {
                selectedCat = obj;
                DrawMainContent();
            });
        }

        void DrawMainContent()
        {
            LockUserInterAction();
            BackGroundThreadHandler.DoInBackGround(LoadItemsAsync);
        }

        void LoadItemsAsync()
        {
            // A null reply leaves the previous content and drawer state as they were; only the
            // lock is released.
            flowsheetPatientItemHelper[] items = reference.RetreiveWorkFlowPatientCatItemsList(token, selectedCat);
            if (items != null)
            {
                // A new itemStack is created on every load that brings items, so cards from the
                // previously shown category are dropped.
                itemStack = new StackLayout();

                Frame itemFrame = new Frame
                {
                    CornerRadius = 0,
                    BackgroundColor = placeHolderColor,
                    Content = new ScrollView { Content = itemStack, VerticalScrollBarVisibility = ScrollBarVisibility.Never },
                };

                StackLayout topContentStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                // A header row with the category name sits above the cards in the same scrolling
                // stack.
                topContentStack.Children.Add(new Label { Text = selectedCat.name, HorizontalOptions = LayoutOptions.CenterAndExpand, HorizontalTextAlignment = TextAlignment.Center, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), TextColor = labelTextColor });

                itemStack.Children.Add(topContentStack);


                foreach (flowsheetPatientItemHelper item in items)
                {
                    AddElementToMainContent(item);
                }





                Device.BeginInvokeOnMainThread(() =>
                {
                    // Assigning a new frame raises MainContentFrame's change notification, which
                    // is how the loaded cards reach the page.
                    MainContentFrame = itemFrame;
                    ToggleDrawer(false);

                });




            }
            UnLockUserInterAction();
        }


        void PrepareUpdatePageData()
        {
            LockUserInterAction();
            BackGroundThreadHandler.DoInBackGround(LoadUpdatePageView);
        }

        void LoadUpdatePageView()
        {
            // selectedCat here is the category passed to the entry constructor.
            workFlowPatientList = reference.RetreiveNewWorkFlowPatientList(token, selectedCat);

            if (workFlowPatientList != null)
            {

                StackLayout stack = new StackLayout();
                foreach (workFlowPatient item in workFlowPatientList)
                {

                    ControlTemplate elements = null;

                    workFlow currentItem = item.mobileWorkflowId;
                    // Only these two types get a template. Any other type leaves its row's
                    // ControlTemplate null.
                    if (currentItem.type.EqualsIgnoreCase("freetext"))
                    {
                        elements = (ControlTemplate)resources["FreeTextElement"];
                    }
                    else if (currentItem.type.EqualsIgnoreCase("restrictedtext"))
                    {
                        elements = (ControlTemplate)resources["RestrictedTextElement"];
                        // A list such as "a,b,c" becomes three choices, and a null list leaves
                        // RestrictedValArr null. Split keeps spaces and empty parts.
                        string[] restrictedArray =  currentItem.restrictedTextValues?.Split(',');
                        currentItem.RestrictedValArr = restrictedArray;
                    }
                    ContentView layout = new ContentView
                    {
                        ControlTemplate = elements,
                        BindingContext = item
                    };


                    stack.Children.Add(layout);
                }

                Device.BeginInvokeOnMainThread(() =>
                {
                    // The stack is built on the background thread and only attached to the page on
                    // the main thread.
                    MainScrollViewContent.Content = stack;

                });

            }

            UnLockUserInterAction();
        }
    }

}
