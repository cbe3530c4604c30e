using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace DorneRix.Provider.Model
{
	/// <summary>
	/// The XML form of a segment's elements that is sent to the model (tags as &lt;TagPairN&gt;...&lt;/TagPairN&gt;,
	/// &lt;PlaceholderN/&gt;, &lt;LockedN&gt;...&lt;/LockedN&gt;), and the reading of a translation in that form.
	/// </summary>
	internal static class ElementXml
	{
		/// <summary>Without tags only texts and locked content (which must stay untranslated) are written.</summary>
		public static string Render(IEnumerable<Element> elements, bool includeTags)
		{
			var xml = new StringBuilder();
			foreach (var element in elements)
			{
				switch (element)
				{
					case ElementText text:
						xml.Append(Escape(text.Text));
						break;
					case ElementGenericPlaceholder generic:
						xml.Append(Escape(generic.TextEquivalent));
						break;
					case ElementTagPair tagPair when includeTags:
						xml.Append(tagPair.Type == Element.TagType.TagOpen ? "<" : "</").Append(tagPair.TagMappingId).Append('>');
						break;
					case ElementPlaceholder placeholder when includeTags:
						xml.Append('<').Append(placeholder.TagMappingId).Append("/>");
						break;
					case ElementLocked locked:
						xml.Append(locked.Type == Element.TagType.TagOpen ? "<" : "</").Append(locked.TagMappingId).Append('>');
						break;
				}
			}
			return xml.ToString();
		}

		/// <summary>
		/// The translation as XML nodes; a translation that is no well-formed XML is read as text, without the
		/// markup it holds.
		/// </summary>
		public static IEnumerable<XNode> Parse(string translation)
		{
			try
			{
				return XElement.Parse("<root>" + translation + "</root>", LoadOptions.PreserveWhitespace).Nodes();
			}
			catch (XmlException)
			{
				var text = System.Text.RegularExpressions.Regex.Replace(translation ?? string.Empty, "<[^>]*>", string.Empty);
				return new XNode[] { new XText(System.Net.WebUtility.HtmlDecode(text)) };
			}
		}

		/// <summary>A name that is a valid XML name: the prefix and the id's letters, digits, '_', '-' and '.'.</summary>
		public static string Name(string prefix, string id)
		{
			var name = new StringBuilder(prefix);
			foreach (var c in id ?? string.Empty)
			{
				name.Append(char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.' ? c : '_');
			}
			return name.ToString();
		}

		private static string Escape(string text)
		{
			return (text ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}
	}
}
