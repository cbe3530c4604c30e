using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using DorneRix.Provider.API;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.Translation;

namespace DorneRix.Provider.Prompting
{
	/// <summary>
	/// Maps Drarovex' <see cref="ITranslationContext"/> onto a <see cref="TranslateRequest"/>.
	///
	/// Built-in defaults for the Drarovex framework:
	///   Persona (immutable line 1), selected by the translate/refine mode.
	///   Guidelines (immutable):
	///     - Reproduce XML tags exactly; never translate inside Locked* tags.
	///     - Use [TERMS] exact case + preferred/recommended status; skip forbidden/deprecated.
	///     - Use [CONTEXT] as read-only reference (preceding segments) for consistency; never output it.
	///     - Output ONLY the JSON schema, no extra content.
	///     - 'comment' is populated only when [COMMENT_PROMPT] is supplied.
	///
	/// The language placeholders in the user's system, prompt and comment texts are replaced with the
	/// source/target language codes of the pair.
	///
	/// Final layout sent to the model:
	///   System instructions: persona + guidelines + [USER_GUIDELINES] + [OUTPUT_SCHEMA]
	///   User message:
	///   [CONTEXT]  preceding-segment bilingual reference (optional, document order, oldest→newest)
	///   [SOURCE]   source XML
	///   [TRANSLATION]  target XML — in Refine mode or when requested
	///   [TERMS]    per-segment terminology
	///   [USER_PROMPT] / [COMMENT_PROMPT]
	/// </summary>
	public static class TranslationContextMapper
	{
		/// <summary>
		/// The persona is always the first line of the system instructions; mode alone chooses
		/// between the two.
		/// </summary>
		private const string DrarovexPersonaTranslate =
			"You are a Translation Assistant specializing in translating the [SOURCE] into the target language, following the user prompt provided in [USER_PROMPT].";

		private const string DrarovexPersonaRefine =
			"You are a Translation Assistant specializing in reviewing and refining the existing [TRANSLATION] against its [SOURCE], following the user prompt provided in [USER_PROMPT].";

		/// <summary>
		/// Shared by single and batch requests; the batch and cloud blocks that follow refer back
		/// to these status rules.
		/// </summary>
		private const string DrarovexGuidelines =
			"Guidelines:\n"
			+ "- Reproduce XML tags exactly; never add, remove, or change tags.\n"
			+ "- Do **not** translate content inside XML tags prefixed with 'Locked'.\n"
			+ "- When a [TERMS] list is provided, use its terms exactly in your output. Always give preference to translations marked as preferred, recommended, proposed or accepted when available. Never use translations marked as forbidden or deprecated\n"
			+ "- When a [CONTEXT] block is provided, treat it strictly as read-only reference (the segments preceding the [SOURCE]) to keep terminology, tone and style consistent; never translate, repeat, or include it in your output.\n"
			+ "- Output only the specified JSON schema—no extra explanations.\n"
			+ "- Fill the 'comment' field only if a [COMMENT_PROMPT] is provided; otherwise, use an empty string.";

		// Batch framing: several independent segments in, one id-correlated TransUnit out per segment.
		// Appended to the system instructions of batch requests.
		private const string DrarovexBatchInstruction =
			"[BATCH_INSTRUCTIONS]\n"
			+ "You are given several segments to translate in the [SEGMENTS] block. Each segment is delimited and carries an id. "
			+ "Produce exactly one TransUnit per segment and echo that segment's id verbatim in the \"Id\" field. "
			+ "Do not merge, split, drop, reorder, or invent segments — the number of TransUnits must equal the number of segments. "
			+ "Translate each segment independently but keep terminology, tone and style consistent across the batch and with the [CONTEXT] block when present. "
			+ "A segment may be followed by its own [TERMS] list; those terms apply only to that segment and must be used exactly, following the same status rules as above.";

		// DRAROVEX_CLOUD only: every TransUnit must report the terminology it actually used.
		private const string DrarovexCloudTermsGuideline =
			"[TERMINOLOGY_REPORTING]\n"
			+ "For every translation unit, populate its \"Terms\" array with the terminology you actually used to "
			+ "compose that unit's translation — whether the term was supplied to you in the [TERMS] block or applied "
			+ "by the translation engine's own resources. For each: \"Source\" is the term as it appears in the source "
			+ "language, \"Target\" is the exact form you used in the translation, and \"Status\" is the term's status if "
			+ "known (e.g. Preferred, Approved, Forbidden) otherwise \"Used\". Do not invent terms; only list ones genuinely "
			+ "reflected in the translation. Use an empty array when none apply.";

		/// <summary>Framework persona line (immutable), selected by <see cref="TranslationRequestMode" />.</summary>
		public static string GetPersonaText(TranslationRequestMode mode)
		{
			// Every mode other than Refine receives the translate persona.
			return mode == TranslationRequestMode.Refine
				? DrarovexPersonaRefine
				: DrarovexPersonaTranslate;
		}

		/// <summary>Framework guidelines (immutable).</summary>
		public static string GetGuidelinesText()
		{
			return DrarovexGuidelines;
		}

		/// <summary>Runtime-only sections explanation.</summary>
		public static string GetRuntimeSectionsDescription(TranslationRequestMode mode, bool includeComment)
		{
			// Help text only; it never changes what is sent to the model.
			var sb = new StringBuilder();
			sb.AppendLine("At runtime, the final prompt may include:");
			sb.AppendLine();
			sb.AppendLine("• [SOURCE] — source segment content.");
			sb.AppendLine("• [CONTEXT] — preceding segments included only as read-only reference, when available.");
			if (mode == TranslationRequestMode.Refine)
			{
				sb.AppendLine("• [TRANSLATION] — existing target segment to review and refine.");
			}
			else
			{
				sb.AppendLine("• [TRANSLATION] — included only when an existing translation is available and requested.");
			}
			sb.AppendLine("• [TERMS] — terminology entries when available.");
			sb.AppendLine("• [USER_PROMPT] — the editable prompt instruction below.");
			if (includeComment)
			{
				sb.AppendLine("• [COMMENT_PROMPT] — the optional explanation/comment instruction.");
			}
			sb.AppendLine("• [OUTPUT_SCHEMA] — the required JSON response format.");
			sb.AppendLine("• {{sourceLanguage}} — the source language code.");
			sb.AppendLine("• {{targetLanguage}} — the target language code.");
			return sb.ToString();
		}

		/// <summary>
		/// Assemble a preview of the effective prompt (system layers → user-message layers).
		/// Not sent to the model — UI/help only. The [TRANSLATION] section is included only in
		/// Refine mode, where the existing translation is always part of the user message.
		/// </summary>
		public static IReadOnlyList<PromptSegment> BuildPreviewSegments(
			TranslationRequestMode mode,
			string userSystemText,
			string userPromptText,
			bool includeComment,
			string commentPrompt)
		{
			var segments = new List<PromptSegment>();

			segments.Add(new PromptSegment(PromptRole.Header, "SYSTEM INSTRUCTIONS\n==================="));
			segments.Add(new PromptSegment(PromptRole.Persona, "[Framework persona]\n" + GetPersonaText(mode)));
			segments.Add(new PromptSegment(PromptRole.Guideline, "[Framework guidelines]\n" + GetGuidelinesText()));
			// Mirrors the runtime rule: blank user guidelines are left out entirely rather than
			// sent as an empty section.
			if (!string.IsNullOrWhiteSpace(userSystemText))
			{
				segments.Add(new PromptSegment(PromptRole.UserGuidelines, "[USER_GUIDELINES]\n" + userSystemText.Trim()));
			}
			segments.Add(new PromptSegment(PromptRole.OutputContract, "[OUTPUT_SCHEMA]\nA JSON schema is added automatically at runtime."));

			segments.Add(new PromptSegment(PromptRole.Header, "USER MESSAGE\n============"));
			segments.Add(new PromptSegment(
				PromptRole.Lead,
				mode == TranslationRequestMode.Refine
					? "Refine the [TRANSLATION] of the [SOURCE] from {{sourceLanguage}} to {{targetLanguage}}."
					: "Translate the [SOURCE] from {{sourceLanguage}} to {{targetLanguage}}."));
			segments.Add(new PromptSegment(PromptRole.Context, "[CONTEXT]\nPreceding segments are inserted here as read-only reference when available."));
			segments.Add(new PromptSegment(PromptRole.Source, "[SOURCE]\nSource segment XML is inserted here."));

			// The preview shows [TRANSLATION] only in Refine mode, although at runtime it also
			// appears when a translation is requested.
			if (mode == TranslationRequestMode.Refine)
			{
				segments.Add(new PromptSegment(PromptRole.Translation, "[TRANSLATION]\nExisting target segment XML is inserted here."));
			}
			segments.Add(new PromptSegment(PromptRole.Terms, "[TERMS]\nTerminology entries are inserted here when available."));
			if (!string.IsNullOrWhiteSpace(userPromptText))
			{
				segments.Add(new PromptSegment(PromptRole.UserPrompt, "[USER_PROMPT]\n" + userPromptText.Trim()));
			}
			// A comment prompt appears only when enabled and non-blank, matching ComposeUserText.
			if (includeComment && !string.IsNullOrWhiteSpace(commentPrompt))
			{
				segments.Add(new PromptSegment(PromptRole.CommentPrompt, "[COMMENT_PROMPT]\n" + commentPrompt.Trim()));
			}

			return segments;
		}

		public static string FlattenPreviewSegments(IReadOnlyList<PromptSegment> segments)
		{
			// Null or empty input gives an empty string, never null.
			if (segments == null || segments.Count == 0)
			{
				return string.Empty;
			}
			var sb = new StringBuilder();
			for (int i = 0; i < segments.Count; i++)
			{
				sb.Append(segments[i].Text);
				// A blank line separates segments, with none after the last.
				if (i < segments.Count - 1)
				{
					sb.AppendLine();
					sb.AppendLine();
				}
			}
			return sb.ToString();
		}

		public static TranslateRequest MapTranslate(ITranslationContext context)
		{
			// Defaults to Direct, so callers that omit a transport get the standard schema and no
			// terminology reporting block.
			return MapTranslate(context, Transport.Direct);
		}

		/// <param name="transport">
		/// <see cref="Transport.DrarovexCloud"/> switches the output contract to
		/// <see cref="BuiltInSchemas.DrarovexCloudTranslationSchema"/> and adds the per-unit terminology
		/// guideline; every other transport uses <see cref="BuiltInSchemas.DrarovexTranslationSchema"/>.
		/// </param>
		public static TranslateRequest MapTranslate(ITranslationContext context, Transport transport)
		{
			bool isDrarovexCloud = transport == Transport.DrarovexCloud;

			OutputSchema schema = isDrarovexCloud
				? BuiltInSchemas.DrarovexCloudTranslationSchema()
				: BuiltInSchemas.DrarovexTranslationSchema();

			// Placeholders are filled before composition so the user guidelines carry the pair's
			// real language codes.
			string userSystemText = FormatText(context.SystemInstructions, context);
			string systemText = ComposeSystemInstructions(context, userSystemText, schema, isDrarovexCloud);

			return new TranslateRequest
			{
				SourceLanguage = context.SourceLanguage,
				TargetLanguage = context.TargetLanguage,
				SourceContent = context.SourceXml,
				SystemInstructions = systemText,
				UserInstructions = ComposeUserText(context),
				OutputContract = new OutputContract
				{
					OutputFormat = OutputFormat.Json,
					Mode = context.Mode,
					OutputSchema = schema
				}
			};
		}

		/// <summary>
		/// Build one request for N independent segments. Each item is delimited in the content and must
		/// be echoed back as its TransUnit Id; shared layers (system instructions + [CONTEXT]/[USER_PROMPT])
		/// are composed once. Uses the response schema that requires a TransUnit per segment.
		/// </summary>
		public static TranslateRequest MapBatchTranslate(
			ITranslationContext shared,
			IReadOnlyList<BatchTranslationItem> items,
			Transport transport)
		{
			// Batches always use the batch schema and never add the terminology reporting block,
			// whatever the transport.
			OutputSchema schema = BuiltInSchemas.DrarovexBatchTranslationSchema();
			string userSystemText = FormatText(shared.SystemInstructions, shared);
			string systemText = ComposeBatchSystemInstructions(shared, userSystemText, schema);

			var content = new StringBuilder();
			foreach (var item in items)
			{
				// Example: ids 7 and 8 give "7|#|<src7>|##|8|#|<src8>|##|"; ids are echoed back to
				// pair each TransUnit with its segment.
				content.Append(item.Id).Append("|#|")
					.Append(item.SourceXml)
					.Append("|##|");
			}

			return new TranslateRequest
			{
				SourceLanguage = shared.SourceLanguage,
				TargetLanguage = shared.TargetLanguage,
				SourceContent = content.ToString(),
				SystemInstructions = systemText,
				UserInstructions = ComposeBatchUserText(shared, items),
				OutputContract = new OutputContract
				{
					OutputFormat = OutputFormat.Json,
					Mode = shared.Mode,
					OutputSchema = schema
				}
			};
		}

		private static string ComposeBatchSystemInstructions(
			ITranslationContext context,
			string userSystemText,
			OutputSchema schema)
		{
			var sb = new StringBuilder();
			// Same order as single requests: persona, guidelines, batch block, user guidelines,
			// schema; the batch block relies on the guidelines preceding it.
			sb.AppendLine(context.Mode == TranslationRequestMode.Refine ? DrarovexPersonaRefine : DrarovexPersonaTranslate);
			sb.AppendLine();
			sb.Append(DrarovexGuidelines);
			sb.AppendLine();
			sb.AppendLine();
			sb.Append(DrarovexBatchInstruction);

			if (!string.IsNullOrWhiteSpace(userSystemText))
			{
				sb.AppendLine();
				sb.AppendLine();
				sb.AppendLine("[USER_GUIDELINES]");
				sb.Append(userSystemText.Trim());
			}

			if (schema != null && !string.IsNullOrWhiteSpace(schema.JsonSchema))
			{
				sb.AppendLine();
				sb.AppendLine();
				sb.AppendLine("Respond with a single JSON document that strictly conforms to the [OUTPUT_SCHEMA] below. Do not include code fences, prose, or commentary outside the JSON.");
				if (!string.IsNullOrWhiteSpace(schema.Description))
				{
					sb.Append("Schema purpose: ").AppendLine(schema.Description.Trim());
				}
				sb.AppendLine("[OUTPUT_SCHEMA]");
				sb.Append(schema.JsonSchema.Trim());
			}

			return sb.ToString();
		}

		private static string ComposeBatchUserText(
			ITranslationContext context,
			IReadOnlyList<BatchTranslationItem> items)
		{
			var sb = new StringBuilder();
			string sourceLang = context.SourceLanguage;
			string targetLang = context.TargetLanguage;
			// Without both language codes the lead-in omits the "from/to" clause rather than
			// printing empty codes.
			if (string.IsNullOrEmpty(sourceLang) || string.IsNullOrEmpty(targetLang))
			{
				sb.AppendLine("Translate every segment in [SEGMENTS]. Return one TransUnit per segment, echoing its id.");
			}
			else
			{
				sb.AppendLine($"Translate every segment in [SEGMENTS] from {sourceLang} to {targetLang}. Return one TransUnit per segment, echoing its id.");
			}

			// Context is shared by the whole batch and placed before [SEGMENTS], so it is sent
			// only once.
			if (context.ContextSegments != null && context.ContextSegments.Count > 0)
			{
				AppendSection(sb, "[CONTEXT]", SerializeContext(context.ContextSegments));
			}

			if (sb.Length > 0)
			{
				sb.AppendLine();
			}
			sb.AppendLine("[SEGMENTS]");
			foreach (var item in items)
			{
				sb.AppendLine($"=== id: {item.Id} ===");
				// A null source becomes an empty line, so the id header is still emitted and the
				// segment count is kept.
				sb.AppendLine((item.SourceXml ?? string.Empty).Trim());
				if (item.Terms != null && item.Terms.Count > 0)
				{
					// Terms are segment-scoped in a batch: this block follows the segment they belong to.
					sb.AppendLine("[TERMS]");
					sb.AppendLine(SerializeTerms(item.Terms));
				}
			}

			if (!string.IsNullOrWhiteSpace(context.PromptText))
			{
				AppendSection(sb, "[USER_PROMPT]", FormatText(context.PromptText, context));
			}

			// Trimming removes the trailing newline that AppendLine leaves after the last section.
			return sb.ToString().TrimEnd();
		}

		private static string ComposeSystemInstructions(
			ITranslationContext context,
			string userSystemText,
			OutputSchema schema,
			bool isDrarovexCloud)
		{
			var sb = new StringBuilder();

			// Immutable framework persona line 1, selected by mode.
			sb.AppendLine(context.Mode == TranslationRequestMode.Refine
				? DrarovexPersonaRefine
				: DrarovexPersonaTranslate);
			sb.AppendLine();
			sb.Append(DrarovexGuidelines);
			// The terminology reporting block is added only for DrarovexCloud, and always directly
			// after the guidelines.
			if (isDrarovexCloud)
			{
				sb.AppendLine();
				sb.AppendLine();
				sb.Append(DrarovexCloudTermsGuideline);
			}

			// User guidelines from the editable system text.
			if (!string.IsNullOrWhiteSpace(userSystemText))
			{
				sb.AppendLine();
				sb.AppendLine();
				sb.AppendLine("[USER_GUIDELINES]");
				sb.Append(userSystemText.Trim());
			}

			// Output-contract schema.
			if (schema != null && !string.IsNullOrWhiteSpace(schema.JsonSchema))
			{
				sb.AppendLine();
				sb.AppendLine();
				sb.AppendLine("Respond with a single JSON document that strictly conforms to the [OUTPUT_SCHEMA] below. Do not include code fences, prose, or commentary outside the JSON.");
				if (!string.IsNullOrWhiteSpace(schema.Description))
				{
					sb.Append("Schema purpose: ").AppendLine(schema.Description.Trim());
				}
				sb.AppendLine("[OUTPUT_SCHEMA]");
				sb.Append(schema.JsonSchema.Trim());
			}

			return sb.ToString();
		}

		private static string ComposeUserText(ITranslationContext context)
		{
			var sb = new StringBuilder();
			string labelledMode = ComposeModeLeadIn(context);
			if (!string.IsNullOrEmpty(labelledMode))
			{
				sb.AppendLine(labelledMode);
			}
			// [CONTEXT] goes first in the user payload (before [SOURCE]) so the model reads it as
			// read-only surrounding reference rather than content to translate. Omitted when the
			// preceding-segment context is disabled or there is no prior content (e.g. first segment).
			if (context.ContextSegments != null && context.ContextSegments.Count > 0)
			{
				AppendSection(sb, "[CONTEXT]", SerializeContext(context.ContextSegments));
			}
			AppendSection(sb, "[SOURCE]", context.SourceXml);
			// Refine mode sends the existing target, as does an explicit request; a
			// whitespace-only target is never sent.
			if ((context.Mode == TranslationRequestMode.Refine || context.IncludeTranslation)
			    && !string.IsNullOrEmpty(context.TargetXml?.Trim()))
			{
				AppendSection(sb, "[TRANSLATION]", context.TargetXml);
			}
			if (context.TermEntries != null && context.TermEntries.Count > 0)
			{
				AppendSection(sb, "[TERMS]", SerializeTerms(context.TermEntries));
			}
			if (!string.IsNullOrWhiteSpace(context.PromptText))
			{
				AppendSection(sb, "[USER_PROMPT]", FormatText(context.PromptText, context));
			}
			// A comment prompt is added only when comments are enabled and it is non-empty.
			if (context.IncludeComment && !string.IsNullOrEmpty(context.CommentPrompt))
			{
				AppendSection(sb, "[COMMENT_PROMPT]", FormatText(context.CommentPrompt, context));
			}

			return sb.ToString().TrimEnd();
		}

		/// <summary>Friendly mode lead-in with GARLETOR src/tgt abbreviations when known.</summary>
		private static string ComposeModeLeadIn(ITranslationContext context)
		{
			string sourceLang = context.SourceLanguage;
			string targetLang = context.TargetLanguage;
			if (string.IsNullOrEmpty(sourceLang) || string.IsNullOrEmpty(targetLang))
			{
				return context.Mode == TranslationRequestMode.Refine
					? "Refine the [TRANSLATION] of the [SOURCE]."
					: "Translate the [SOURCE].";
			}
			return context.Mode == TranslationRequestMode.Refine
				? $"Refine the [TRANSLATION] of the [SOURCE] from {sourceLang} to {targetLang}."
				: $"Translate the [SOURCE] from {sourceLang} to {targetLang}.";
		}

		private static void AppendSection(StringBuilder sb, string header, string content)
		{
			// Empty content drops the whole section, header included, so no bare tags reach the
			// model.
			if (string.IsNullOrEmpty(content))
			{
				return;
			}
			// Starts each section after a blank line, except at the very start of the message.
			if (sb.Length > 0)
			{
				sb.AppendLine();
			}
			sb.AppendLine(header);
			sb.AppendLine(content);
		}

		// Replaces the source/target language placeholders with the language codes of the pair.
		// Applied only to the user's system, prompt and comment texts, never to segment content.
		private static string FormatText(string text, ITranslationContext context)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}
			// A null language code becomes empty, so the placeholder is removed rather than left
			// in the text.
			return text.Replace(StringResources.Parameter_SourceLanguage, context.SourceLanguage ?? string.Empty)
					.Replace(StringResources.Parameter_TargetLanguage, context.TargetLanguage ?? string.Empty);
		}

		/// <summary>Bilingual reference: the segments preceding the [SOURCE], in document order, oldest→newest.</summary>
		private static string SerializeContext(List<ContextSegment> contextSegments)
		{
			var sb = new StringBuilder();
			sb.AppendLine("Read-only reference: the segments that precede the [SOURCE], in document order. Use them only for terminology, tone and style consistency. Do not translate or output them.");

			int index = 1;
			foreach (ContextSegment item in contextSegments)
			{
				// Null or blank entries are skipped without using a number, so the numbering stays
				// 1, 2, 3 with no gaps.
				if (item == null || string.IsNullOrWhiteSpace(item.SourceXml))
				{
					continue;
				}
				sb.AppendLine();
				sb.AppendLine($"{index}.");
				sb.AppendLine("[CONTEXT_SOURCE]");
				sb.AppendLine(item.SourceXml.Trim());
				// The target is optional; a context item may carry source only.
				if (!string.IsNullOrWhiteSpace(item.TargetXml))
				{
					sb.AppendLine("[CONTEXT_TRANSLATION]");
					sb.AppendLine(item.TargetXml.Trim());
				}
				index++;
			}

			return sb.ToString().TrimEnd();
		}

		/// <summary>
		/// Serializes the supplied terminology entries as a JSON list of source/translation/status rows.
		/// </summary>
		private static string SerializeTerms(List<DorneRix.Drarovex.Terminology.API.Model.TermEntry> termEntries)
		{
			var list = new List<TermEntryModel>();
			foreach (var entry in termEntries)
			{
				// Entries with no terms are skipped; a null status leaves Status unset in the
				// JSON.
				if (entry?.Terms == null)
				{
					continue;
				}
				foreach (var t in entry.Terms)
				{
					var model = new TermEntryModel
					{
						Source = t.Source,
						Translation = t.Translation
					};
					// Status is sent verbatim, trimmed only.
					if (!string.IsNullOrEmpty(t.Status))
					{
						model.Status = t.Status.Trim();
					}
					list.Add(model);
				}
			}
			// An empty list after filtering still serialises as "[]".
			return JsonConvert.SerializeObject(list);
		}
	}
}
