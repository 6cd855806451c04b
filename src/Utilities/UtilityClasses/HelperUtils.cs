/*
 * Checks a password against five regex rules and reports one fixed message when any rule fails.
 */
using System.Text.RegularExpressions;

namespace PatientPortalMobileApp.Utilities.UtilityClasses
{
    public class HelperUtils
    {
        public static bool ValidatePassword(string password, out string ErrorMessage)
        {
            ErrorMessage = string.Empty;

            var hasNumber = new Regex(@"[0-9]+");
            var hasUpperChar = new Regex(@"[A-Z]+");
            var hasMinimum8Chars = new Regex(@".{8,}");
            var hasLowerChar = new Regex(@"[a-z]+");
            var hasSymbols = new Regex(@"[!@#$%^&*()_+=\[{\]};:<>|./?,-]");

            // All five must match: "Abcdef1!" passes and leaves ErrorMessage empty, while
            // "abcdef1!" fails because it has no upper-case letter. The length rule needs eight
            // characters in a row without a line break, and a null password makes IsMatch throw.
            if (!hasLowerChar.IsMatch(password) || !hasUpperChar.IsMatch(password) || !hasMinimum8Chars.IsMatch(password) || !hasSymbols.IsMatch(password) || !hasNumber.IsMatch(password))
            {
                ErrorMessage = "Password should contain at least one lower case letter,one upper case letter,8 characters,one numeric value and at least one special case character";
            }
            else
            {
                return true;
            }

            return false;
        }
    }
}
