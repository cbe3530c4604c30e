using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DorneRix.Provider.Utils;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace DorneRix.Provider.Model
{
	/// <summary>
	/// Reads a document segment into its plain text, its elements and the XML sent to the model, with a mapping from
	/// each tag's XML name to the segment's tag; and rebuilds a segment from a translation in that XML.
	/// </summary>
	public class SegmentVisitor : IMarkupDataVisitor
	{
		private readonly StringBuilder _text = new StringBuilder();
		private int _lockedCount;

		/// <summary>The plain text, locked content and text equivalents of generic placeholders included.</summary>
		public string Text => _text.ToString();

		public List<Element> Elements { get; private set; } = new List<Element>();

		public List<LiteTagMapping> TagMappings { get; private set; } = new List<LiteTagMapping>();

		public bool HasXmlTags { get; private set; }

		public bool HasLockedTags { get; private set; }

		public string GetXml(bool includeTags) => ElementXml.Render(Elements, includeTags);

		/// <summary>Starts afresh and reads the segment; a null segment reads as empty.</summary>
		public void VisitSegment(ISegment segment)
		{
			_text.Clear();
			_lockedCount = 0;
			Elements = new List<Element>();
			TagMappings = new List<LiteTagMapping>();
			HasXmlTags = false;
			HasLockedTags = false;
			VisitChildren(segment);
		}

		public void VisitText(IText text)
		{
			_text.Append(text.Text);
			Elements.Add(new ElementText { Text = text.Text });
		}

		public void VisitTagPair(ITagPair tagPair)
		{
			HasXmlTags = true;
			var name = Map("TagPair", tagPair.TagId, tagPair);
			Elements.Add(new ElementTagPair { Type = Element.TagType.TagOpen, TagId = tagPair.TagId, TagMappingId = name, TagContent = tagPair.StartTagContent });
			VisitChildren(tagPair);
			Elements.Add(new ElementTagPair { Type = Element.TagType.TagClose, TagId = tagPair.TagId, TagMappingId = name, TagContent = tagPair.EndTagContent });
		}

		/// <summary>A placeholder with an id (its own, else the id attribute of its markup) stays a tag; one without is text.</summary>
		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			var id = string.IsNullOrEmpty(tag.TagId) ? TagIdParser.GetId(tag.TagContent) : tag.TagId;
			if (string.IsNullOrEmpty(id))
			{
				_text.Append(tag.TextEquivalent);
				Elements.Add(new ElementGenericPlaceholder { TextEquivalent = tag.TextEquivalent });
				return;
			}

			HasXmlTags = true;
			int.TryParse(id, out var anchor);
			Elements.Add(new ElementPlaceholder
			{
				TagId = id,
				TagMappingId = Map("Placeholder", id, tag),
				Anchor = anchor,
				TagContent = tag.TagContent,
				TextEquivalent = tag.TextEquivalent
			});
		}

		public void VisitLockedContent(ILockedContent lockedContent)
		{
			HasLockedTags = true;
			var id = (++_lockedCount).ToString(System.Globalization.CultureInfo.InvariantCulture);
			var name = Map("Locked", id, lockedContent);
			Elements.Add(new ElementLocked { Type = Element.TagType.TagOpen, TagId = id, TagMappingId = name });
			VisitChildren(lockedContent.Content);
			Elements.Add(new ElementLocked { Type = Element.TagType.TagClose, TagId = id, TagMappingId = name });
		}

		/// <summary>
		/// Replaces the segment's content with the translation: texts become texts, each mapped tag name a copy of its
		/// tag (locked content with its original content); an unknown tag is dropped and its content kept.
		/// </summary>
		public ISegment UpdateSegment(ISegment segment, string translation, List<LiteTagMapping> tagMappings)
		{
			if (segment == null)
			{
				return null;
			}

			segment.Clear();
			AddNodes(segment, ElementXml.Parse(translation), tagMappings ?? new List<LiteTagMapping>(), new DocumentItemFactory());
			return segment;
		}

		private static void AddNodes(IAbstractMarkupDataContainer container, IEnumerable<XNode> nodes, List<LiteTagMapping> tagMappings, DocumentItemFactory factory)
		{
			foreach (var node in nodes)
			{
				if (node is XText text)
				{
					container.Add(factory.CreateText(text.Value));
					continue;
				}

				if (!(node is XElement element))
				{
					continue;
				}

				var markupData = tagMappings.FirstOrDefault(m => m.Id == element.Name.LocalName)?.MarkupData;
				switch (markupData)
				{
					case ITagPair tagPair:
						var copy = (ITagPair)tagPair.Clone();
						copy.Clear();
						container.Add(copy);
						AddNodes(copy, element.Nodes(), tagMappings, factory);
						break;
					case IAbstractMarkupData item:
						container.Add((IAbstractMarkupData)item.Clone());
						break;
					default:
						AddNodes(container, element.Nodes(), tagMappings, factory);
						break;
				}
			}
		}

		private void VisitChildren(IEnumerable<IAbstractMarkupData> items)
		{
			if (items == null)
			{
				return;
			}

			foreach (var item in items)
			{
				item.AcceptVisitor(this);
			}
		}

		/// <summary>The tag's XML name (prefix and id), mapped to the first tag seen under that name.</summary>
		private string Map(string prefix, string id, object markupData)
		{
			var name = ElementXml.Name(prefix, string.IsNullOrEmpty(id) ? (TagMappings.Count + 1).ToString() : id);
			if (!TagMappings.Any(m => m.Id == name))
			{
				TagMappings.Add(new LiteTagMapping { Id = name, MarkupData = markupData });
			}
			return name;
		}
	}
}
