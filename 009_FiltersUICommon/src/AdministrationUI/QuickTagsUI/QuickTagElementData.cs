using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
	/// <summary>
	/// QuickTagElementData encapsulates the element XML fragments
	/// in the QuickInserts and QuickTags definition files.
	/// Example for a font tag:
	/// Element fragment:
	/// <code>
	/// &lt;font face="Verdana" color="#FF0000"&gt;...&lt;/font&gt;
	/// </code>
	/// Element name: "font"
	/// Element attributes:
	///		{ face="Verdana" },
	///		{ color="#FF0000"} 
	/// </summary>
	public class QuickTagElementData
	{
		public QuickTagElementData(string elementName, IEnumerable<QuickTagAttributeData> attributes)
		{
			ElementName = elementName;
			Attributes = attributes;
		}

		/// <summary>
		/// The name of the element, e. g. "&lt;font&gt;..&lt;/font&gt;" is "font"
		/// </summary>
		public string ElementName { get; private set; }

		/// <summary>
		/// The collection of optional attribute elements of an element, e.g. "&lt;font color="red"&gt;&lt;/font&gt;"
		/// would be color="red"
		/// </summary>
		public IEnumerable<QuickTagAttributeData> Attributes { get; private set; }

		/// <summary>
		/// Returns a QuickTagElementData which has been created from the passed element text.
		/// </summary>
		/// <param name="elementText">The text to create from.</param>
		/// <returns>The QuickTagElementData.</returns>
		/// <exception cref="ArgumentNullException">if the given element text is null.</exception>
		/// <exception cref="FormatException">if the element text could not be parsed.</exception>
		public static QuickTagElementData GetQuickTagElementData(string elementText)
		{
			if (elementText == null)
			{
				throw new ArgumentNullException(nameof(elementText));
			}

			string elementName;
			string tagString = elementText.Trim();
			if (tagString.Contains(" "))
			{
				// Only the first word before a space is kept as the closing tag name, e.g. "font
				// face=\"Verdana\"" gives "font". The index is taken from the trimmed text.
				tagString = tagString.Substring(0, tagString.IndexOf(" "));
			}


			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ConformanceLevel = ConformanceLevel.Auto;
			// Wrapping the text as "<text></name>" makes a full element that the reader can parse.
			// Auto conformance lets a lone fragment be read.
			using (XmlReader reader = XmlReader.Create(new StringReader($"<{elementText.Trim()}></{tagString}>"), settings))
			{
				try
				{
					// An empty or whitespace-only text gives "<></>", which the reader fails on,
					// so this surfaces as a FormatException.
					if (!reader.Read())
					{
						throw new FormatException("empty element text");
					}
				}
				catch (Exception ex)
				{
					throw new FormatException("could not parse element text", ex);
				}

				if (reader.NodeType != XmlNodeType.Element)
				{
					throw new FormatException("expected element!");
				}

				elementName = reader.Name;

				// An element without attributes still gets an empty list rather than null, so
				// callers can always enumerate Attributes.
				if (!reader.HasAttributes)
				{
					return new QuickTagElementData(elementName, new List<QuickTagAttributeData>());
				}

				IList<QuickTagAttributeData> attributes = new List<QuickTagAttributeData>();
				// Attributes are kept in document order as name and raw value pairs.
				while (reader.MoveToNextAttribute())
				{
					attributes.Add(new QuickTagAttributeData(reader.Name, reader.Value));
				}
				return new QuickTagElementData(elementName, attributes);
			}
		}

		public string GetQuickTagElementText()
		{
			StringBuilder stringBuilder = new StringBuilder();

			// The writer is disposed before reading the builder, which closes the open start tag
			// as self-closing, e.g. "<font face=\"Verdana\" />".
			using (XmlTextWriter xmlWriter = new XmlTextWriter(new StringWriter(stringBuilder)))
			{
				// With namespaces off, prefixed names such as "xml:lang" are written as given and
				// no namespace declarations are added.
				xmlWriter.Namespaces = false;
				xmlWriter.WriteStartElement(ElementName);
				foreach (QuickTagAttributeData attribute in Attributes)
				{
					xmlWriter.WriteAttributeString(attribute.Name, attribute.Value);
				}
			}
			
			string quickTagElementText = stringBuilder.ToString();

			// With the input above, dropping the first character and the last two leaves "font
			// face=\"Verdana\" " before the trim, the same shape the parser takes.
			return quickTagElementText
				// It can be that an element has no children - and therfore is 'self closed'.
				// This will not work within the element browser and therfore all elements must be 'normal' open and close
				// which means that the opening bracket and the last two characters must be removed.
				.Substring(1, quickTagElementText.Length-3)
				.Trim();
		}
	}
}
