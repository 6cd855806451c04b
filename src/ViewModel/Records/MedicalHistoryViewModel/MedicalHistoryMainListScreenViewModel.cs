/*
 * Shows the patient's medical history questionnaire: category buttons in a side drawer and, in the
 * main frame, the selected category's questions, each with No, N/A and Yes buttons. The
 * constructor reads colours from the app resources, closes the drawer, locks the UI and loads the
 * categories on a background thread. The finished category list goes to the page through the
 * DrawStackLayout callback. Tapped answers are written straight into the question objects of
 * selectedCat, and the save command later sends that whole category to the history service on a
 * background thread.
 */
using PatientPortalMobileApp.Droid.HistoryReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using System;
using System.Collections.Generic;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Utilities.Interfaces;
using Xamarin.Forms;
using Telerik.XamarinForms.Primitives;

namespace PatientPortalMobileApp.ViewModel.Records.MedicalHistoryViewModel
{
    public partial class MedicalHistoryMainListScreenViewModel : Common.BaseINotifyViewModel
    {
        StackLayout categoriesStackLayout;
        Frame questionsFrame;
        /// <summary>
        /// sidePanelElementColor and unSelectedButtonColor both come from the LightBlue resource,
        /// and selectedButtonColor comes from DarkBlue.
        /// </summary>
        Color whiteColor, placeHolderColor, backGroundColor, selectedButtonColor, unSelectedButtonColor, labelTextColor, sidePanelElementColor;
        RadSideDrawer drawer;
        /// <summary>
        /// Supplied by the page. It receives the scroll view holding the category buttons, so the
        /// page can place it in the drawer.
        /// </summary>
        Action<ScrollView> DrawStackLayout;
        public Command ToggleIconClicked { get; set; }
        public Command SaveIconClicked { get; set; }
        /// <summary>
        /// Answer texts in the order their buttons appear. A stored answer that matches one of them
        /// exactly shows that button as selected.
        /// </summary>
        List<string> answersList;
        ReferencesUtilities.HistoryUtill reference;
        /// <summary>
        /// Category currently shown. SaveAsync sends it, so it stays null until a category has been
        /// shown.
        /// </summary>
        patientHistoryCategory selectedCat;

        public StackLayout CategoriesStackLayout
        {
            get
            {
                return categoriesStackLayout;
            }
            set
            {
                categoriesStackLayout = value;
                OnPropertyChanged("CategoriesStackLayout");
            }
        }

        public Frame QuestionsFrame
        {
            get
            {
                return questionsFrame;
            }
            set
            {
                questionsFrame = value;
                OnPropertyChanged("QuestionsFrame");
            }
        }

        public MedicalHistoryMainListScreenViewModel(Action<ScrollView> drawStackLayout, String token, RadSideDrawer drawer) : base()
        {

            this.whiteColor = (Color)NavigationUtil.GetCurrentApp().Resources["WhiteColor"];
            this.placeHolderColor = (Color)NavigationUtil.GetCurrentApp().Resources["PlaceHolderColor"];
            this.backGroundColor = (Color)NavigationUtil.GetCurrentApp().Resources["BackgroundColor"];
            this.selectedButtonColor = (Color)NavigationUtil.GetCurrentApp().Resources["DarkBlue"];
            this.unSelectedButtonColor = (Color)NavigationUtil.GetCurrentApp().Resources["LightBlue"];
            this.labelTextColor = (Color)NavigationUtil.GetCurrentApp().Resources["TxtColor"];
            this.sidePanelElementColor = (Color)NavigationUtil.GetCurrentApp().Resources["LightBlue"];
            // The drawer is closed before it is stored, so the first ToggleDrawer call with a null
            // parameter opens it.
            drawer.IsOpen = false;
            this.drawer = drawer;
            DrawStackLayout = drawStackLayout;
            this.token = token;
            ToggleIconClicked = new Command(ToggleDrawer);
            SaveIconClicked = new Command(SaveButtonClicked);
            // The UI stays locked until DrawCategoriesStack ends, whether or not any categories
            // came back.
            LockUserInterAction();
            answersList = new List<string> { "No", "N/A", "Yes" };
            reference = ReferenceUtilities.LoadHistoryUtillObject();
            BackGroundThreadHandler.DoInBackGround(DrawCategoriesStack);
        }

        /// <summary>
        /// Runs on a background thread: loads the history categories, puts one button per category
        /// in the drawer and shows the first category's questions. A tapped answer is stored in its
        /// question, so the next save sends it with the selected category.
        /// </summary>
        private void DrawCategoriesStack()
        {
            patientHistoryCategory[] categories = reference.RetieveHistoryList(token);
            if (categories != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Built on the main thread because it creates views. Each load replaces the
                    // previous layout with a new one.
                    CategoriesStackLayout = new StackLayout { BackgroundColor = whiteColor };
                    foreach (patientHistoryCategory cat in categories)
                    {
                        Button catButton = new Button { Text = cat.name, BackgroundColor = sidePanelElementColor, TextColor = whiteColor };
                        // Each button shows its own category and then closes the drawer by passing
                        // false to ToggleDrawer.
                        catButton.Clicked += (s, e) => { ShowCategory(cat); ToggleDrawer(false); };
                        CategoriesStackLayout.Children.Add(catButton);
                    }
                    DrawStackLayout(new ScrollView { Content = CategoriesStackLayout });
                    // With no categories, the question frame is left as it was.
                    if (categories.Length > 0)
                        ShowCategory(categories[0]);
                });
            }
            // Runs on the background thread right after the UI work is posted, including when the
            // service returned null.
            UnLockUserInterAction();

            void ShowCategory(patientHistoryCategory cat)
            {
                selectedCat = cat;
                StackLayout questionsStack = new StackLayout();
                questionsStack.Children.Add(new Label { Text = cat.name, TextColor = labelTextColor, HorizontalTextAlignment = TextAlignment.Center, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
                // A category with a null question list shows only its title.
                foreach (patientHistory question in cat.patientHistoryList ?? new patientHistory[0])
                {
                    StackLayout answersStack = new StackLayout { Orientation = StackOrientation.Horizontal };
                    foreach (string answer in answersList)
                    {
                        // Example: a question whose answer is "Yes" shows the third button dark
                        // blue and the other two light blue. An answer that matches none of the
                        // three leaves all of them light blue.
                        Button answerButton = new Button { Text = answer, TextColor = whiteColor, BackgroundColor = answer == question.answer ? selectedButtonColor : unSelectedButtonColor };
                        answerButton.Clicked += (s, e) =>
                        {
                            // The answer is stored in the question object itself, which belongs to
                            // selectedCat, so the next save includes it. The row's buttons are
                            // then recoloured so only the tapped one looks selected.
                            question.answer = answer;
                            foreach (Button button in answersStack.Children)
                                button.BackgroundColor = button == answerButton ? selectedButtonColor : unSelectedButtonColor;
                        };
                        answersStack.Children.Add(answerButton);
                    }
                    questionsStack.Children.Add(new Label { Text = question.question, TextColor = labelTextColor });
                    questionsStack.Children.Add(answersStack);
                }
                QuestionsFrame = new Frame { BackgroundColor = backGroundColor, Content = new ScrollView { Content = questionsStack } };
            }
        }

        /// <summary>
        /// Locks the UI and saves in the background; SaveAsync unlocks once the reply is handled.
        /// </summary>
        private void SaveButtonClicked(object obj)
        {
            LockUserInterAction();
            BackGroundThreadHandler.DoInBackGround(SaveAsync);
        }

        private void SaveAsync()
        {
            var result = reference.SaveHistoryCategory(token, selectedCat);
            // Failure is a null reply (offline or error) or "Error" appearing in the returned text.
            // Any other reply counts as success.
            if (result == null || result.Contains("Error"))
            {
                DisplayAlertUtil.ShowShortToastAlert("Failed", "Something went wrong.\nPlease try again later", "OK");
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Done", "Answers saved successfully", "OK");
            }

            UnLockUserInterAction();
        }

        /// <summary>
        /// A null parameter flips the drawer, and a bool forces it open (true) or closed (false).
        /// Any other value fails the cast.
        /// </summary>
        private void ToggleDrawer(object obj)
        {
            var isOpen = !drawer.IsOpen;
            if (obj != null)
                isOpen = (bool)obj;
            drawer.IsOpen = isOpen;
        }

    }
}
