/*
 * Stack layout holding one horizontal, tappable row with a label that runs a handler when tapped.
 * Setting Action, Name or PlaceHolder stores the value and refreshes the label, and the first such
 * set also builds the row, so AssignToLabel is null until then. ItemStack is only stored.
 */
using System;
using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    public partial class SelectorStackView : StackLayout
    {
        /// <summary>
        /// Null until the first property set; UpdateLayout uses it as the sign that the row has
        /// been built, so later sets only change the label text.
        /// </summary>
        private StackLayout mainStack;
        private Label assignToLabel;
        private string placeHolder;
        private string name;
        private EventHandler action;

        public StackLayout ItemStack { get; set; }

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

        public Label AssignToLabel => assignToLabel;

        /// <summary>
        /// Builds the row once, tapped to run Action, then shows the chosen name, or the
        /// placeholder while none is chosen.
        /// </summary>
        private void UpdateLayout()
        {
            if (mainStack == null)
            {
                assignToLabel = new Label { HorizontalOptions = LayoutOptions.StartAndExpand };
                mainStack = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { assignToLabel } };
                var tap = new TapGestureRecognizer();
                // Reads the action field at tap time, so replacing Action later takes effect
                // without rebuilding, and with no action set a tap does nothing.
                tap.Tapped += (sender, e) => action?.Invoke(this, e);
                mainStack.GestureRecognizers.Add(tap);
                Children.Add(mainStack);
            }
            assignToLabel.Text = string.IsNullOrEmpty(name) ? placeHolder : name;
        }
    }
}
