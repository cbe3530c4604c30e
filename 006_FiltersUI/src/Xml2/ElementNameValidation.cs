using System.Xml;

namespace Filters.UI.Xml2
{
    /// <summary>
    /// Tells whether a text is a valid XML name (element, attribute or prefix; a colon is allowed, callers that want a
    /// single name check for it themselves).
    /// </summary>
    public static class ElementNameValidation
    {
        public static bool IsValid(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            try
            {
                XmlConvert.VerifyName(name);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
