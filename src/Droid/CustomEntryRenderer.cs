/*
 * Android renderer for CustomEntry that removes the native background and maps the entry's
 * ReturnType to the keyboard's action key. When that key is pressed, the entry loses focus unless
 * the type is Next, and the entry's Completed is raised in every case.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.InputMethods;
using Android.Widget;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(CustomEntry), typeof(CustomEntryRenderer))]

namespace PatientPortalMobileApp.Droid
{
    public class CustomEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            var entry = Element as CustomEntry;
            if(Control != null && entry != null)
            {
                // A transparent drawable replaces the EditText's default background.
                var gradient = new GradientDrawable();
                gradient.SetColor(((int)Color.Transparent));
                Control.SetBackgroundDrawable(gradient);
                SetReturnType(entry);
                // Removing before adding keeps a single subscription if OnElementChanged runs
                // again for the same native control.
                Control.EditorAction -= OnEditorAction;
                Control.EditorAction += OnEditorAction;
            }
        }

        void OnEditorAction(object sender, TextView.EditorActionEventArgs args)
        {
            var entry = Element as CustomEntry;
            // With Next the entry keeps its focus; every other return type drops focus before
            // Completed is raised.
            if (entry?.ReturnType != CustomControls.ReturnType.Next)
            {
                entry?.Unfocus();
            }
            entry?.InvokeCompleted();
        }

        /// <summary>
        /// Sets both the IME action and its key label for each known type, and any other value
        /// falls back to Done; for example Search gives ImeAction.Search labelled "Search".
        /// </summary>
        void SetReturnType(CustomEntry entry)
        {
            switch (entry.ReturnType)
            {
                case CustomControls.ReturnType.Go:
                    Control.ImeOptions = ImeAction.Go;
                    Control.SetImeActionLabel("Go", ImeAction.Go);
                    break;
                case CustomControls.ReturnType.Next:
                    Control.ImeOptions = ImeAction.Next;
                    Control.SetImeActionLabel("Next", ImeAction.Next);
                    break;
                case CustomControls.ReturnType.Send:
                    Control.ImeOptions = ImeAction.Send;
                    Control.SetImeActionLabel("Send", ImeAction.Send);
                    break;
                case CustomControls.ReturnType.Search:
                    Control.ImeOptions = ImeAction.Search;
                    Control.SetImeActionLabel("Search", ImeAction.Search);
                    break;
                default:
                    Control.ImeOptions = ImeAction.Done;
                    Control.SetImeActionLabel("Done", ImeAction.Done);
                    break;
            }
        }
    }
}
