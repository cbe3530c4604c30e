/*
 * Constants for joining two ids into a single string.
 */
namespace Garletor.TranslationStudio.Preview.UI.Controllers.Internal
{
    public static class PreviewConstants
    {
        public const string IdCombinationDelimiter = "DELIMITER";
        /// <summary>
        /// Formatting "p1" and "s2" with this yields "p1DELIMITERs2".
        /// </summary>
        public const string IdCombinationFormat = "{0}" + IdCombinationDelimiter + "{1}";
	}
}
