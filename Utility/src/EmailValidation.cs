using System.Text.RegularExpressions;

namespace Utility
{
    /// <summary>
    /// The invalid flag is shared state between IsValidEmail and its regex callback, so concurrent
    /// calls on one instance can mix their results.
    /// </summary>
    public class EmailValidation
    {
        private bool invalid = false;

        /// <summary>
        /// IsValidEmail() creates an email REGEX and a DomainMapper which is a function that
        /// maps unicode email domains to punycode.  This also verifies that the format is in fact an
        /// email address first before calling the unicode.IsNormalised for punycode.
        /// </summary>
        /// <param name="strIn"></param>
        /// <returns></returns>
        public bool IsValidEmail(string strIn)
        {
            // Reset because the flag would otherwise carry over from the previous call.
            invalid = false;
            if (string.IsNullOrEmpty(strIn))
                return false;

            // Use IdnMapping class to convert Unicode domain names to punycode.
            strIn = Regex.Replace(strIn, @"(@)(.+)$", DomainMapper);
            if (invalid)
                return false;

            // Return true if strIn is in valid e-mail format.
            return Regex.IsMatch(strIn,
                   @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
                   @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$",
                   RegexOptions.IgnoreCase);
        }

        private string DomainMapper(System.Text.RegularExpressions.Match match)
        {
            System.Globalization.IdnMapping idn = new System.Globalization.IdnMapping();
            // Group 2 is everything after the first '@', including any further '@' characters.
            string domainName = match.Groups[2].Value;
            try
            {
                domainName = idn.GetAscii(domainName);
            }
            catch (System.ArgumentException)
            {
                // GetAscii throws ArgumentException for a domain it cannot convert. The match is
                // then returned unchanged and the caller rejects the address.
                invalid = true;
            }
            return match.Groups[1].Value + domainName;
        }
    }
}
