/*
 * Maps any bound value to a WPF Visibility: null, or a value whose ToString is empty, gives
 * Collapsed, and anything else gives Visible, so an empty message hides its element.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SELBEVO.UI
{
    public class CollapsedIfEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string message = (value ?? string.Empty).ToString();
            if (string.IsNullOrEmpty(message))
                return Visibility.Collapsed;
            else
                return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
