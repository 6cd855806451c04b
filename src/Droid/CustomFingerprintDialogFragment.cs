/*
 * Fingerprint prompt dialog from the fingerprint plugin, changed only to paint its base view light
 * grey; MainActivity registers it as the plugin's dialog type.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Plugin.Fingerprint.Dialog;

namespace PatientPortalMobileApp.Droid
{
	class CustomFingerprintDialogFragment : FingerprintDialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view.Background = new ColorDrawable(new Color(231, 231, 231));

            return view;
        }
    }
}
