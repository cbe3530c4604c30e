/*
 * Picks a brush for a detail row when exactly one file is selected. A translatable file whose
 * combined confirmation level is approved translation or approved sign-off gets red; otherwise a
 * Percentage row is coloured by PercentRangeToColorConverter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Garletor.Desktop.Platform.Controls.Converters;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Projects;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class FileDetailsPercentRangeToColorConverter:IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            // Several files, no files, or a row model of another type give null, so this converter
            // supplies no brush.
            if (values[0] is IProjectFile[] files && files.Length == 1)
            {
                
                if (values[1] is ExpanderItemModel<IProjectFile> expander)
                {
                    
                    var targetFile = files[0] as ITranslatableFile;
                    if (targetFile != null)
                    {
                        IConfirmationStatistics stats = targetFile.ConfirmationStatistics;
                        if (stats != null)
                        {
                            // This check runs before the row type is looked at, so an approved
                            // file gets red on every row, not just on Percentage rows.
                            if (stats.CombinedConfirmationLevel == CombinedConfirmationLevel.ApprovedSignOff ||stats.CombinedConfirmationLevel == CombinedConfirmationLevel.ApprovedTranslation)
                            {
                                return Brushes.Red;
                            }
                        }
                    }
                    // Rows that are not Percentage also end at null. The value is passed on as the
                    // raw string, with no culture given.
                    string value = expander.GetValue(files[0]);
                    if(expander.Type == ExpanderItemModelType.Percentage)
                    {
                        var convert = new PercentRangeToColorConverter();
                        return (SolidColorBrush)convert.Convert(value, null,null,null);
                    }
                }
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
