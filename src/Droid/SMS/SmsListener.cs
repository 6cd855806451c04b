/*
 * Handles incoming-SMS broadcasts and rebuilds each message from its PDUs. When the sender's
 * digits match the configured code and the body has one of the keywords, it shows a toast and
 * stores the first run of digits in the body as RegisterSecondPageModel.ActivationCode. Errors are
 * caught, shown as a toast and logged.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using System.Text;
using Android.Telephony;
using Android.Widget;
using System;
using PatientPortalMobileApp.Model;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using System.Text.RegularExpressions;
using System.Linq;

namespace PatientPortalMobileApp.Droid.SMS
{
    /// <summary>
    /// Disabled in the manifest, so broadcasts arrive only through runtime registration such as
    /// SMSListenerHandle performs.
    /// </summary>
    [BroadcastReceiver(Enabled = false, Label = "SMS Receiver")]
    [IntentFilter(new[] { "android.provider.Telephony.SMS_RECEIVED" }, Categories = new[] { "android.intent.category.DEFAULT" })]
    public class SmsListener : BroadcastReceiver
    {

        private const string IntentAction = "android.provider.Telephony.SMS_RECEIVED";

        // Compared by digits only, so punctuation in either number does not matter.
        string Sender = "55555";

        // A body needs only one of these keywords to count.
        private static readonly string[] OtpMessageBodyKeywordSet = { "Your Portal code is", "P-" };

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (intent.Action != IntentAction)
                {
                    return;
                }

                var bundle = intent.Extras;
                if (bundle == null) { return; }

                // The "pdus" extra holds one raw byte array per message part, copied out below.
                var pdus = bundle.Get("pdus");
                var pdusObj = JNIEnv.GetArray<Java.Lang.Object>(pdus.Handle);
                var messages = new SmsMessage[pdusObj.Length];
                var sb = new StringBuilder();

                string senderNumber = null;

                for (int i = 0; i < messages.Length; i++)
                {
                    var raw = new byte[JNIEnv.GetArrayLength(pdusObj[i].Handle)];
                    JNIEnv.CopyArray(pdusObj[i].Handle, raw);
                    // The "format" extra tells CreateFromPdu how the raw bytes are encoded.
                    messages[i] = SmsMessage.CreateFromPdu(raw, bundle.GetString("format"));
                    // The first part's sender is used for every later part.
                    if (senderNumber == null)
                        senderNumber = messages[i].OriginatingAddress;
                    sb.Append(string.Format("SMS From: {0}{1}Body: {2}{1}",
                        messages[i].OriginatingAddress, System.Environment.NewLine, messages[i].MessageBody));

                    string msgBody = messages[i].MessageBody;
                    // Digits only, e.g. "555-55" becomes "55555" and matches.
                    var senderNumberOnlyDigits = new string(senderNumber.Where(char.IsDigit).ToArray());
                    var setSenderNameOnlyDigits = new string(Sender.Where(char.IsDigit).ToArray());

                    if (senderNumberOnlyDigits.Equals(setSenderNameOnlyDigits))
                    {
                        if (!OtpMessageBodyKeywordSet.Any(k => msgBody.Contains(k)))
                        {
                            // Returning here stops processing of any remaining parts as well.
                            return;
                        }
                        Toast.MakeText(Android.App.Application.Context, "Please enter the activation code", ToastLength.Long).Show();
                        // E.g. "Your Portal code is 482913" stores "482913". Only the first digit
                        // run is taken.
                        RegisterSecondPageModel.ActivationCode = ExtractNumber(msgBody);
                    }
                }

            }

            catch (Exception ex)
            {
                Toast.MakeText(Android.App.Application.Context, "Error Receving SMS", ToastLength.Long).Show();
                LoggerUtility.LogErrorMessage(ex);
            }
        }

        private static string ExtractNumber(string text)
        {
            // Null or empty text yields an empty string rather than a failed match.
            if (string.IsNullOrEmpty(text))
                return "";
            const string matchRule = @"\d+";
            return Regex.Match(text, matchRule).Value;
        }
    }
}
