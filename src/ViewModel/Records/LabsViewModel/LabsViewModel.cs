/*
 * Backs the lab, imaging and procedure list screen and its comment popup. The first constructor
 * serves the list. It keeps type and status for LoadData, which fetches a range of orders and
 * picks the row icon from type, and it wires the comment and PDF commands. ShowPopUp and HidePopUp
 * switch one shared set of bound flags together, so the popup and the dimmed list always change as
 * a pair. The second constructor serves a single order: it keeps the panel and the labs service
 * object that LoadAllBytes needs.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.LabReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.Records.Labs;
using System;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Records.LabsViewModel
{
    public class LabsViewModel : Common.BaseINotifyViewModel
    {
        /// <summary>
        /// Opacity of the main view: 1 normally, 0.30 while a comment popup is open.
        /// </summary>
        double opacity;
        string popUpComment;
        /// <summary>
        /// IsVisibleFontAwesome and IsVisibleFortAwesome choose which icon font is shown, and
        /// LoadData flips both for procedures.
        /// </summary>
        bool popUPVisible, mainViewVisible, inputTransparentPopUp, commentEnabled, buttonVisible, isVisibleFontAwesome, isVisibleFortAwesome;
        internal string status;
        LabsMainScreen currentPage;
        string type;
        /// <summary>
        /// Order panel and service object for the single-order constructor. LoadAllBytes reads
        /// both, and the list constructor leaves them null.
        /// </summary>
        emrPatientOrderPanels emrop;
        ReferencesUtilities.LabsUtill reference;
        public Command CommentClicked { get; set; }
        public Command ClosePopUp { get; set; }
        public Command PDF { get; set; }
        public string FontAwesome { get; set; }

        public double Opacity
        {
            get { return opacity; }
            set
            {
                opacity = value;
                OnPropertyChanged("Opacity");
            }
        }

        public string PopUpComment
        {
            get { return popUpComment; }
            set
            {
                popUpComment = value;
                OnPropertyChanged("PopUpComment");
            }
        }

        public bool PopUPVisible
        {
            get { return popUPVisible; }
            set
            {
                popUPVisible = value;
                OnPropertyChanged("PopUPVisible");
            }
        }

        public bool MainViewVisible
        {
            get { return mainViewVisible; }
            set
            {
                mainViewVisible = value;
                OnPropertyChanged("MainViewVisible");
            }
        }

        public bool InputTransparentPopUp
        {
            get { return inputTransparentPopUp; }
            set
            {
                inputTransparentPopUp = value;
                OnPropertyChanged("InputTransparentPopUp");
            }
        }
        public bool CommentEnabled
        {
            get { return commentEnabled; }
            set
            {
                commentEnabled = value;
                OnPropertyChanged("CommentEnabled");
            }
        }

        public bool ButtonVisible
        {
            get { return buttonVisible; }
            set
            {
                buttonVisible = value;
                OnPropertyChanged("ButtonVisible");
            }
        }

        /// <summary>
        /// Unlike the popup properties, this raises no change notification. It starts true, and
        /// LoadData sets it false for procedures.
        /// </summary>
        public bool IsVisibleFontAwesome
        {
            get
            {
                return isVisibleFontAwesome;
            }

            set
            {
                isVisibleFontAwesome = value;
            }
        }

        public bool IsVisibleFortAwesome
        {
            get
            {
                return isVisibleFortAwesome;
            }

            set
            {
                isVisibleFortAwesome = value;
            }
        }

        /// <summary>
        /// Fields are set directly, before any view binds, so no notifications are raised here.
        /// type and status are read later by LoadData.
        /// </summary>
        public LabsViewModel(LabsMainScreen currentPage, String token, String type, String status) : base()
        {
            this.opacity = 1;
            this.mainViewVisible = true;
            this.inputTransparentPopUp = true;
            this.commentEnabled = true;
            this.isVisibleFontAwesome = true;
            this.status = status;
            this.currentPage = currentPage;
            this.token = token;
            this.type = type;
            CommentClicked = new Command(ShowPopUp);
            ClosePopUp = new Command(HidePopUp);
            PDF = new Command(ByteToPDF);
        }

        /// <summary>
        /// Restores the state the constructors start in: list shown at full opacity, popup and its
        /// button hidden, and the popup letting touches pass through.
        /// </summary>
        private void HidePopUp()
        {
            PopUPVisible = false;
            MainViewVisible = true;
            Opacity = 1;
            ButtonVisible = false;
            InputTransparentPopUp = true;

        }

        /// <summary>
        /// Expects the tapped emrPatientOrderPanels as the parameter. A blank comment (null, empty
        /// or spaces) only disables the comment control and leaves the popup closed. Otherwise the
        /// list is hidden and dimmed to 0.30, and the popup is shown and takes input until
        /// ClosePopUp runs HidePopUp.
        /// </summary>
        private void ShowPopUp(object obj)
        {
            var orderPanel = obj as emrPatientOrderPanels;
            PopUpComment = orderPanel.comment;

            if (string.IsNullOrWhiteSpace(PopUpComment))
            {
                CommentEnabled = false;
            }
            else
            {
                CommentEnabled = true;
                Opacity = 0.30;
                PopUPVisible = true;
                MainViewVisible = false;
                ButtonVisible = true;
                InputTransparentPopUp = false;

            }

        }

        public void ByteToPDF(object sender)
        {

            // Opens the attachment browser for the tapped order and passes the session token along
            // with the order.
            var newlabsItem = sender as emrPatientOrderPanels;

            NavigationUtil.NavigationPushAsync(new LabBrowser(token, newlabsItem));
        }

        /// <summary>
        /// For one order's attachment: sets the same display defaults as the list constructor, but
        /// no type, status or commands.
        /// </summary>
        public LabsViewModel(String token, emrPatientOrderPanels emrOrderPanels)
        {
            this.opacity = 1;
            this.mainViewVisible = true;
            this.inputTransparentPopUp = true;
            this.commentEnabled = true;
            this.isVisibleFontAwesome = true;
            this.token = token;
            this.emrop = emrOrderPanels;
            this.reference = ReferenceUtilities.LoadLabsUtilObject();
        }

        /// <summary>
        /// Asks the service for the attachment bytes of the stored order, using the given token,
        /// and returns null when the service returns null. Needs the second constructor, since only
        /// it sets reference and emrop.
        /// </summary>
        public byte[] LoadAllBytes(String token)
        {
            var result = reference.PreviewOutgoingAttachment(token, emrop);
            if (result != null)
                return result;
            return null;
        }

        /// <summary>
        /// Fetches the orders between first and last that match search, for the stored type and
        /// status, and sets the icon from type in lower case. "Lab" gives the labs icon,
        /// "Procedure" gives the scalpel in the other icon font, and anything else, such as
        /// "Imaging", gives the X-ray icon. The icon depends only on type, and a null or empty
        /// result sets none. Needs the first constructor, which sets type.
        /// </summary>
        internal emrPatientOrderPanels[] LoadData(int first, int last, string search, string token)
        {
            var arr = ReferenceUtilities.LoadLabsUtilObject().loadOrdersByid(token, search, first, last, type, status);
            if(arr!=null)
            foreach (var item in arr)
            {
                if (type.ToLower().Equals("lab"))
                {
                    FontAwesome = StaticClasses.FontAwesome.FALabs;
                }
                else if (type.ToLower().Equals("procedure"))
                {
                    IsVisibleFontAwesome = false;
                    IsVisibleFortAwesome = true;
                    FontAwesome = FortAwesomeStrings.FRScalpel;
                }
                else
                {
                        FontAwesome = StaticClasses.FontAwesome.FAXRay;
                    }
            }
            return arr;

        }


    }
}
