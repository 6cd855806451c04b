// Stand-in for Plugin.Fingerprint: the phone's fingerprint sensor. There is none until
// CrossFingerprint.SetSensor gives one, which then answers every authentication as its function says.
using System;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        public static IFingerprint Current { get; } = new Sensor();

        static Func<string, FingerprintAuthenticationResultStatus> answer;

        /// <summary>
        /// Gives the phone a sensor that answers an authentication for the given reason with the
        /// status returned; null takes the sensor away.
        /// </summary>
        public static void SetSensor(Func<string, FingerprintAuthenticationResultStatus> answerFor)
        {
            answer = answerFor;
        }

        class Sensor : IFingerprint
        {
            public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
            {
                return Task.FromResult(answer != null);
            }

            // The answer comes after the prompt is shown, as the user touches the sensor then.
            public async Task<FingerprintAuthenticationResult> AuthenticateAsync(string reason)
            {
                var status = answer == null ? FingerprintAuthenticationResultStatus.NotAvailable : answer(reason);
                await Task.Yield();
                return new FingerprintAuthenticationResult { Status = status };
            }
        }
    }
}

namespace Plugin.Fingerprint.Abstractions
{
    public interface IFingerprint
    {
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);
        Task<FingerprintAuthenticationResult> AuthenticateAsync(string reason);
    }

    public enum FingerprintAuthenticationResultStatus
    {
        Succeeded, FallbackRequested, Failed, Canceled, UnknownError, NotAvailable
    }

    public class FingerprintAuthenticationResult
    {
        public FingerprintAuthenticationResultStatus Status { get; set; }
        public bool Authenticated => Status == FingerprintAuthenticationResultStatus.Succeeded;
    }
}
