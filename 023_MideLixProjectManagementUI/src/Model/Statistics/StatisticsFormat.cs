using System.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// Reads counts in a display unit and writes them in a display format, for the statistics tables.
    /// </summary>
    internal static class StatisticsFormat
    {
        public static int Count(ICountData data, DisplayUnit unit)
        {
            switch (unit)
            {
                case DisplayUnit.Segments:
                    return data.Segments;
                case DisplayUnit.Characters:
                    return data.Characters;
                default:
                    return data.Words;
            }
        }

        /// <summary>
        /// The count, its share of the total in percent, or both; a zero total gives 0%.
        /// </summary>
        public static string Format(int count, int total, DisplayFormat format)
        {
            var percentage = total == 0 ? 0 : count * 100.0 / total;
            switch (format)
            {
                case DisplayFormat.Percentage:
                    return percentage.ToString("0.00", CultureInfo.CurrentCulture) + "%";
                case DisplayFormat.CountAndPercentage:
                    return count.ToString(CultureInfo.CurrentCulture) + " (" + percentage.ToString("0.00", CultureInfo.CurrentCulture) + "%)";
                default:
                    return count.ToString(CultureInfo.CurrentCulture);
            }
        }
    }
}
