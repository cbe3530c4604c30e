/*
 * Bundles what one translation request needs: the language pair, the request mode (Translate by
 * default), the prompt text, name, model and system instructions, the comment options, and the
 * source and target XML. Host segment objects, context segments and term entries are marked
 * JsonIgnore, so serializing a context with Newtonsoft.Json emits only the plain settings and
 * strings.
 */
using System;
using System.Collections.Generic;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Drarovex.Terminology.API.Model;
using Newtonsoft.Json;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;

namespace DorneRix.Provider.Translation;

public class TranslationContext : ITranslationContext, ICloneable
{
    public bool HasXmlTags { get; set; }

    public bool HasLockedTags { get; set; } = false;

    public string SourceLanguage { get; set; }

    public string TargetLanguage { get; set; }

    public TranslationRequestMode Mode { get; set; } = TranslationRequestMode.Translate;

    public string PromptText { get; set; }

    public string PromptName { get; set; }

    public string PromptModel { get; set; }

    public string SystemInstructions { get; set; }

    public bool IncludeComment { get; set; }

    public string CommentPrompt { get; set; }

    public bool IncludeTranslation { get; set; }

    public string SourceXml { get; set; }

    public string TargetXml { get; set; }

    [JsonIgnore]
    public List<ContextSegment> ContextSegments { get; set; }

    [JsonIgnore]
    public ISegmentPair SegmentPair { get; set; }

    [JsonIgnore]
    public Segment SourceSegment { get; set; }

    [JsonIgnore]
    public Segment TargetSegment { get; set; }

    [JsonIgnore]
    public List<TermEntry> TermEntries { get; set; }
    /// <summary>
    /// MemberwiseClone is shallow, so a clone shares the same ContextSegments and TermEntries lists
    /// and the same segment objects, and a change made to one of those lists through one context
    /// shows in every clone.
    /// </summary>
    public object Clone()
    {
        return MemberwiseClone();
    }
}
