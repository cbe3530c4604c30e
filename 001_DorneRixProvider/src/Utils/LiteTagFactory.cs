/*
 * Builds tag-pair and placeholder tags by name. When a LiteTagMapping whose Id equals that name
 * holds an existing tag of the matching kind, the new tag reuses its definition id and tag number.
 * Otherwise a new tag is created from the given index.
 */
using System.Collections.Generic;
using System.Linq;
using DorneRix.Provider.Model;
using MideLix.BcmLite;

namespace DorneRix.Provider.Utils;

public static class LiteTagFactory
{
    public static TagPair CreateTagPair(string name, int index, List<LiteTagMapping> tagMappings)
    {
        // Find the tag mapping
        var tagMapping = tagMappings.FirstOrDefault(tm => tm.Id == name);
        if (tagMapping == null)
        {
            return new TagPair(index);
        }

        // A mapping whose MarkupData is of the other kind, for example a placeholder when a pair
        // is wanted, falls back to the index just as a missing mapping does.
        if (tagMapping.MarkupData is TagPair existingTag)
        {
            return new TagPair(existingTag.TagPairDefinitionId) { TagNumber = existingTag.TagNumber };
        }

        return new TagPair(index);
    }

    public static PlaceholderTag CreatePlaceholderTag(string name, int index, List<LiteTagMapping> tagMappings)
    {
        // Find the tag mapping
        var tagMapping = tagMappings.FirstOrDefault(tm => tm.Id == name);
        if (tagMapping == null)
        {
            return new PlaceholderTag(index);
        }
        if (tagMapping.MarkupData is PlaceholderTag existingTag)
        {
            return new PlaceholderTag(existingTag.PlaceholderTagDefinitionId) { TagNumber = existingTag.TagNumber };
        }
        return new PlaceholderTag(index);
    }
}
