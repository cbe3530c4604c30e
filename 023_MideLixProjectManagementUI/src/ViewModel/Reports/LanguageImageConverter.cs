/*
 * Turns a bound language direction and a list of language items into a frozen bitmap image for WPF
 * display. The converter expects exactly two values: the direction first and the language list
 * second. The target language's culture name is matched against each item's ISO code to find its
 * image. The image is then re-encoded as PNG into memory so that a BitmapImage can be built from
 * it.
 */
using Garletor.Core.Globalization;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
namespace MideLix.ProjectManagement.UI.ViewModel.Reports
{
    public class LanguageImageConverter : IMultiValueConverter

    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // Any other shape of input yields null, so the bound element shows no image.
            if (values == null || values.Length != 2 || !(values[1] is List<LanguageItem>))
            {
                return null;
            }

            // If the first value is null or not a LanguageDirection, the as-cast gives null and
            // the generic icon branch below is taken.
            Language targetLanguage = (values[0] as Garletor.ProjectApi.Implementation.LanguageDirection)?.TargetLanguage;
            var languagesList = (values[1] as List<LanguageItem>);
            // With no target language a generic 24x24 icon is shown. Otherwise the flag is looked
            // up by ISO code, ignoring case. If no item matches, no image is returned.
            var image = targetLanguage == null ? IconUtil
                .IconToBitmap(ImageResources.LanguageDirections_Category, 24, 24) :
                 languagesList.Find(t => t.IsoCode.Equals(targetLanguage?.CultureInfo.Name, StringComparison.OrdinalIgnoreCase))?.Image;
            if (image == null)
            {
                return null;
            }

            MemoryStream stream = new MemoryStream();
            BitmapImage retval = new BitmapImage();

            retval.BeginInit();
            image.Save(stream, ImageFormat.Png);
            // Save leaves the stream position at the end, so the stream is rewound so the decoder
            // can read the PNG from the start.
            stream.Seek(0, SeekOrigin.Begin);
            retval.StreamSource = stream;
            retval.EndInit();
            // Freezing makes the image immutable so it can be shared with the UI thread.
            retval.Freeze();
            return retval;
        }
        /// <summary>
        /// The conversion is one-way; ConvertBack always returns null.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
