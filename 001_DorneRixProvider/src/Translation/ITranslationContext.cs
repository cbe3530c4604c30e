/*
 * Carries the data of one translation request: languages, request mode, prompt and system
 * instructions, optional comment prompt, source and target XML, and tag flags. Members marked
 * JsonIgnore hold live objects (context segments, term entries, the segment pair and the source
 * and target segments) that Newtonsoft.Json leaves out when serializing the context.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.Translation
{
	public interface ITranslationContext
	{
		bool HasXmlTags { get; set; }

		bool HasLockedTags { get; set; }

		string SourceLanguage { get; set; }

		string TargetLanguage { get; set; }

		TranslationRequestMode Mode { get; set; }

		string PromptText { get; set; }

		string PromptName { get; set; }

		string SystemInstructions { get; set; }

		string PromptModel { get; set; }

		bool IncludeComment { get; set; }

		string CommentPrompt { get; set; }

		bool IncludeTranslation { get; set; }

		string SourceXml { get; set; }

		string TargetXml { get; set; }

		[JsonIgnore]
		List<ContextSegment> ContextSegments { get; set; }

		[JsonIgnore]
		List<DorneRix.Drarovex.Terminology.API.Model.TermEntry> TermEntries { get; set; }

		[JsonIgnore]
		Garletor.FileTypeSupport.Framework.BilingualApi.ISegmentPair SegmentPair { get; set; }

		// LanguagePlatform.Core.Segment source segment
		[JsonIgnore]
		Garletor.LanguagePlatform.Core.Segment SourceSegment { get; set; }

		[JsonIgnore]
		Garletor.LanguagePlatform.Core.Segment TargetSegment { get; set; }
	}
}
