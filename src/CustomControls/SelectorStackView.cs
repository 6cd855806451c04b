using System;
using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    public partial class SelectorStackView : StackLayout
    {
        private StackLayout mainStack;
        private Label assignToLabel;
        private string placeHolder;
        private string name;
        private EventHandler action;

        /// <summary>
        /// Unlike the other properties, setting ItemStack does not call UpdateLayout.
        /// </summary>
        public StackLayout ItemStack { get; set; }

        /// <summary>
        /// Each setter here calls UpdateLayout, so setting several properties runs it once per
        /// assignment.
        /// </summary>
        public EventHandler Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
                UpdateLayout();
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                UpdateLayout();
            }
        }

        public string PlaceHolder
        {
            get
            {
                return placeHolder;
            }
            set
            {
                placeHolder = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// Read-only view of the private field, which is null until something in the class assigns
        /// it.
        /// </summary>
        public Label AssignToLabel => assignToLabel;
    }
}
