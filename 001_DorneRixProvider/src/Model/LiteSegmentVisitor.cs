using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DorneRix.Provider.Utils;
using MideLix.BcmLite;

namespace DorneRix.Provider.Model
{
	/// <summary>
	/// Reads a BCM-Lite segment (the AI companion's content) into its plain text, its elements and the XML sent to
	/// the model, with a mapping from each tag's XML name to the segment's tag; and builds a segment from a
	/// translation in that XML.
	/// </summary>
	public class LiteSegmentVisitor
	{
		private readonly StringBuilder _text = new StringBuilder();
		private int _lockedCount;

		/// <summary>The plain text, locked content included.</summary>
		public string Result => _text.ToString();

		public List<Element> Elements { get; private set; } = new List<Element>();

		public List<LiteTagMapping> TagMappings { get; private set; } = new List<LiteTagMapping>();

		public bool HasXmlTags { get; private set; }

		public bool HasLockedTags { get; private set; }

		public string GetXml(bool includeTags) => ElementXml.Render(Elements, includeTags);

		/// <summary>Starts afresh and reads the segment; a null segment reads as empty.</summary>
		public void VisitSegment(Segment segment)
		{
			_text.Clear();
			_lockedCount = 0;
			Elements = new List<Element>();
			TagMappings = new List<LiteTagMapping>();
			HasXmlTags = false;
			HasLockedTags = false;
			if (segment != null)
			{
				VisitChildren(segment);
			}
		}

		/// <summary>
		/// A new segment with the target's number and state, whose content is the translation: texts become texts,
		/// mapped tag names their tags, locked content stays locked; an unknown tag is dropped and its content kept.
		/// </summary>
		public Segment UpdateSegment(Segment segment, string translation, List<LiteTagMapping> tagMappings)
		{
			var updated = new Segment(segment.SegmentNumber)
			{
				ConfirmationLevel = segment.ConfirmationLevel,
				IsLocked = segment.IsLocked,
				TranslationOrigin = segment.TranslationOrigin
			};
			var index = 1;
			AddNodes(updated, ElementXml.Parse(translation), tagMappings ?? new List<LiteTagMapping>(), ref index);
			return updated;
		}

		private static void AddNodes(MarkupDataContainer container, IEnumerable<XNode> nodes, List<LiteTagMapping> tagMappings, ref int index)
		{
			foreach (var node in nodes)
			{
				if (node is XText text)
				{
					container.Add(new TextMarkup { Text = text.Value });
					continue;
				}

				if (!(node is XElement element))
				{
					continue;
				}

				var name = element.Name.LocalName;
				MarkupDataContainer inner;
				switch (tagMappings.FirstOrDefault(m => m.Id == name)?.MarkupData)
				{
					case TagPair _:
						inner = LiteTagFactory.CreateTagPair(name, index++, tagMappings);
						break;
					case PlaceholderTag _:
						container.Add(LiteTagFactory.CreatePlaceholderTag(name, index++, tagMappings));
						continue;
					case LockedContentContainer _:
						inner = new LockedContentContainer();
						break;
					default:
						AddNodes(container, element.Nodes(), tagMappings, ref index);
						continue;
				}

				container.Add(inner);
				AddNodes(inner, element.Nodes(), tagMappings, ref index);
			}
		}

		private void VisitChildren(MarkupDataContainer container)
		{
			foreach (var item in container.Children)
			{
				switch (item)
				{
					case TextMarkup text:
						_text.Append(text.Text);
						Elements.Add(new ElementText { Text = text.Text });
						break;
					case TagPair tagPair:
						HasXmlTags = true;
						var tagId = tagPair.TagPairDefinitionId.ToString(CultureInfo.InvariantCulture);
						var tagName = Map("TagPair", tagId, tagPair);
						Elements.Add(new ElementTagPair { Type = Element.TagType.TagOpen, TagId = tagId, TagMappingId = tagName });
						VisitChildren(tagPair);
						Elements.Add(new ElementTagPair { Type = Element.TagType.TagClose, TagId = tagId, TagMappingId = tagName });
						break;
					case PlaceholderTag placeholder:
						HasXmlTags = true;
						var placeholderId = placeholder.PlaceholderTagDefinitionId.ToString(CultureInfo.InvariantCulture);
						Elements.Add(new ElementPlaceholder
						{
							TagId = placeholderId,
							TagMappingId = Map("Placeholder", placeholderId, placeholder),
							Anchor = placeholder.PlaceholderTagDefinitionId
						});
						break;
					case LockedContentContainer locked:
						HasLockedTags = true;
						var lockedId = (++_lockedCount).ToString(CultureInfo.InvariantCulture);
						var lockedName = Map("Locked", lockedId, locked);
						Elements.Add(new ElementLocked { Type = Element.TagType.TagOpen, TagId = lockedId, TagMappingId = lockedName });
						VisitChildren(locked);
						Elements.Add(new ElementLocked { Type = Element.TagType.TagClose, TagId = lockedId, TagMappingId = lockedName });
						break;
					// Deleted text of a tracked change is no longer part of the segment.
					case RevisionContainer revision when revision.RevisionType == RevisionType.Delete:
						break;
					// Revisions, comments and term annotations only mark content.
					case MarkupDataContainer other:
						VisitChildren(other);
						break;
				}
			}
		}

		/// <summary>The tag's XML name (prefix and id), mapped to the first tag seen under that name.</summary>
		private string Map(string prefix, string id, MarkupData markupData)
		{
			var name = ElementXml.Name(prefix, id);
			if (!TagMappings.Any(m => m.Id == name))
			{
				TagMappings.Add(new LiteTagMapping { Id = name, MarkupData = markupData });
			}
			return name;
		}
	}
}
