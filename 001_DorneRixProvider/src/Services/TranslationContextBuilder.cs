/*
 * Gathers the fragment's language codes, the extracted source and target XML with its tag flags,
 * the prompt's texts and mode, the connection's model, and the terms and preceding-segment context
 * into one translation context.
 */
using MideLix.BcmLite;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Model;
using DorneRix.Provider.Translation;
using System.Collections.Generic;
using DorneRix.Drarovex.Terminology.API.Model;

namespace DorneRix.Provider.Services
{
	public class TranslationContextBuilder
	{
		public ITranslationContext Build(
			DocumentFragment fragment,
			SegmentExtractionResult src,
			SegmentExtractionResult tgt,
			ModelPrompt prompt,
			ModelConnection conn,
			List<TermEntry> terms,
			bool includeTranslation,
			List<ContextSegment> contextSegments)
		{
			// Returns null when the prompt or connection is missing, so callers must check;
			// fragment, src and tgt must be non-null because they are read directly.
			if (prompt == null || conn == null)
			{
				return null;
			}

			return new TranslationContext
			{
				SourceLanguage = fragment.SourceLanguageCode,
				TargetLanguage = fragment.TargetLanguageCode,
				SourceXml = src.Xml,
				TargetXml = tgt.Xml,
				IncludeTranslation = includeTranslation,
				HasXmlTags = src.HasXmlTags,
				HasLockedTags = src.HasLockedTags,
				SystemInstructions = prompt.SystemText,
				PromptText = prompt.Text,
				PromptName = prompt.Name,
				PromptModel = conn.Model,
				IncludeComment = prompt.IncludeComment,
				CommentPrompt = prompt.CommentPrompt,
				Mode = prompt.Mode,
				TermEntries = terms,
				ContextSegments = contextSegments
			};
		}
	}
}
