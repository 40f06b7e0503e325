using System;
using System.Globalization;
using Xamarin.Forms;

namespace DalteMex.SmartCard.ValueConverters
{
    /// <summary>The bound string, or the converter parameter when that string is null or empty.</summary>
    public class StringOrDefaultValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            string.IsNullOrEmpty(value as string) ? parameter : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
