/*
 * Tests whether a string, or an object's ToString text, parses as a double under any number style
 * using the current culture.
 */
using System.Globalization;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public sealed class Validation
    {
        public static bool IsNumeric(string stTarget)
        {
            double dTest;
            return double.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out dTest);
        }

        public static bool IsNumeric(object oTarget)
        {
            return Validation.IsNumeric(oTarget.ToString());
        }
    }
}
