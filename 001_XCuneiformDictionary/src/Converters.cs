using System;
using System.Globalization;
using Xamarin.Forms;

namespace X_CuneiformDictionary
{
    /// <summary>
    /// Arabic, German and English texts come in that order; the one of App._currentLanguage is
    /// returned, English for any other language.
    /// </summary>
    public class LocalizeWord : IMultiValueConverter
    {
        internal static int LanguageIndex()
        {
            if (App._currentLanguage == "ar")
                return 0;
            if (App._currentLanguage == "de")
                return 1;
            return 2;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values[LanguageIndex()];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Sentence.hints holds the Arabic, German and English hint joined by '#'; the part of the
    /// current language is returned.
    /// </summary>
    public class GetTextOfLanguage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            return value.ToString().Split('#')[LocalizeWord.LanguageIndex()];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// The hint of a word, or an empty text for "ْ", the mark of a word without hints.
    /// </summary>
    public class ShowHints : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as string) == "ْ" ? "" : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ShowFreq : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return App.GetResxText("frequency") + ": " + value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class L2R_Options : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return App.GetTextAllaignment() == TextAlignment.End ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
