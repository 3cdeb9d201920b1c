using System.Globalization;
using System.Linq;
using System.Text;

namespace X_CuneiformDictionary
{
    public static class XMethoden
    {
        /// <summary>
        /// The text without its combining marks: "šarrum" gives "sarrum", Arabic vowel marks and
        /// shadda drop.
        /// </summary>
        public static string RemoveDiacritics(string text)
        {
            var letters = text.Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark);
            return new string(letters.ToArray()).Normalize(NormalizationForm.FormC);
        }
    }
}
