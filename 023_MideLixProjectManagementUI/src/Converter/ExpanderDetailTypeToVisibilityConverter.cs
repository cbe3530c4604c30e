/*
 * Turns an ExpanderItemModelType into a Visibility through the BooleanConverter base, whose
 * constructor maps True to Visible and False to Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using Garletor.Desktop.Platform.Controls.Converters;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class ExpanderDetailTypeToVisibilityConverter:BooleanConverter<Visibility>
    {
        public ExpanderDetailTypeToVisibilityConverter() : base(Visibility.Visible,Visibility.Collapsed)
        {
            
        }
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only SingleValue shows the element; every other type, and any value that is not the
            // enum (null included), collapses it.
            if (value is Garletor.TranslationStudio.Common.Projects.ExpanderItemModelType type)
            {
                if(type == Garletor.TranslationStudio.Common.Projects.ExpanderItemModelType.SingleValue)
                {
                    return True;
                }
                return False;
            }
	        return False;
        }
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
	        // Conversion runs one way only; binding back throws.
	        throw new NotSupportedException();
        }
    }
}
