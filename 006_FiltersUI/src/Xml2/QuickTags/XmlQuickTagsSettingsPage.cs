/*
 * Settings page that supplies the element list for quick tags each time it is activated. It first
 * takes elements from the XML import metadata in the settings bundle. When that leaves no
 * elements, it derives element names from the parser's within-text rules whose XPath selects a
 * plain element. Both sources read the SettingsBundle and FileTypeConfigurationId held by the base
 * page.
 */
using Filters.UI.Common.AdministrationUI.QuickTagsUI;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Filters.UI.Xml2.QuickTags
{
    public class XmlQuickTagsSettingsPage : QuickTagsSettingsPage
    {
        private readonly Regex _elementRegex = new Regex("^(.*/)?(?<element>[^/@\\*]+)(\\[[^/]+\\])?$");
        protected XmlParserSettings ParserSettings = new XmlParserSettings();

        #region Constructors

        public XmlQuickTagsSettingsPage()
        {
            Id = "Xml_2_QuickTagsSettings";
            Name = StringResources.QuickTagsSettings_Name;
            HelpTopic = "QuickInsert";

            AllowEdit = true;
            ShowTags = true;
        }

        #endregion

        #region Overridden Methods

        public override void OnActivate()
        {
            base.OnActivate();

            LoadElements();
        }

        #endregion

        // attempt to load elements from import metadata; if none found, fall back to the within text rules elements
        private void LoadElements()
        {
            LoadElementsFromMetadata();
            // Rules are read only when no elements are set after the metadata step.
            if (Elements == null || !Elements.Any())
            {
                LoadElementsFromRules();
            }
        }

        private void LoadElementsFromMetadata()
        {
            var importMetadata = new XmlSettingsImportMetadata();
            importMetadata.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);

            var elementMetadataList = importMetadata.Elements;
            if (!elementMetadataList.Any())
            {
                return;
            }

            var elements = new IElementInfo[elementMetadataList.Count];
            for (int i = 0; i < elementMetadataList.Count; i++)
            {
                var element = elementMetadataList.ElementAt(i);
                // The flag is true only when the metadata value is exactly the lowercase string
                // true.
                elements[i] = new ElementInfo(element.Name, element.IsInlinePlaceholder.Equals("true"));
            }

            Elements = elements;
        }

        private void LoadElementsFromRules()
        {
            if (null == ParserSettings)
            {
                return;
            }

            ParserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);

            var elementHash = new Dictionary<string, string>();

            foreach (XmlParserWithinTextRule xmlParserWithinTextRule in ParserSettings.WithinTextRules)
            {
                string element;
                // Only rules whose WithinText is exactly yes and whose selector ends in a plain
                // element count, and each element name is kept once.
                if (xmlParserWithinTextRule.WithinText.Equals("yes") &&
                    IsElementXPath(xmlParserWithinTextRule.XPathSelector, out element) &&
                    !elementHash.ContainsKey(element))
                {
                    elementHash.Add(element, string.Empty);
                }
            }

            // Each distinct element yields two entries, one with the flag true and one with it
            // false, so the array is twice the number of names.
            var elems = new IElementInfo[elementHash.Keys.Count * 2];
            int j = 0;
            foreach (var element in elementHash.Keys)
            {
                elems[j++] = new ElementInfo(element, true);
                elems[j++] = new ElementInfo(element, false);
            }

            Elements = elems;
        }

        /// <summary>
        /// Returns false with a null element when the selector does not end in a plain element
        /// step.
        /// </summary>
        private bool IsElementXPath(string xpath, out string element)
        {
            var match = _elementRegex.Match(xpath);
            if (match.Success)
            {
                element = match.Groups["element"].Value;
                return true;
            }

            element = null;
            return false;
        }
    }
}
