/*
 * Covers three steps against the cloud service: parsing a translate response into text plus
 * translation-memory and terminology resources, checking the stored access token before it is
 * sent, and listing the engines a connection can use. Parse reads fields defensively, so a missing
 * or wrongly typed field leaves its value null or empty instead of throwing. Term status strings
 * are matched case-insensitively into preferred, forbidden and needs-revalidation flags.
 * ListEnginesAsync maps a connection to a config, queries the catalog over a 30-second HttpClient
 * and turns every failure except caller cancellation into a result object.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud
{
	/// <summary>
	/// Splits a DRAROVEX Cloud response into a translation and reference resources.
	///
	/// <c>translation</c> is a string holding the machine translation output, and
	/// <c>usedTranslationResources</c> carries the reference material that was consulted.
	/// </summary>
	public static class DrarovexCloudResponseParser
	{
		public static DrarovexCloudTranslateResult Parse(string json)
		{
			DrarovexCloudTranslateResult result = new DrarovexCloudTranslateResult();
			// Blank input returns an empty result without parsing. Text that is not valid JSON
			// makes JsonDocument.Parse throw to the caller.
			if (string.IsNullOrWhiteSpace(json))
			{
				return result;
			}

			using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(json))
			{
				System.Text.Json.JsonElement root = doc.RootElement;

				// `translation` may still be inside a ```json fence.
				if (root.TryGetProperty("translation", out System.Text.Json.JsonElement translationEl)
					&& translationEl.ValueKind == System.Text.Json.JsonValueKind.String)
				{
					result.Translation = ResponseText.StripCodeFences(translationEl.GetString());
				}

				// The language pair is read once and copied onto every term entry and term
				// translation. If languagePairModel is absent or not an object, both codes stay
				// null.
				string sourceLang = null;
				string targetLang = null;
				if (root.TryGetProperty("languagePairModel", out System.Text.Json.JsonElement langEl)
					&& langEl.ValueKind == System.Text.Json.JsonValueKind.Object)
				{
					sourceLang = Str(langEl, "sourceLanguageCode");
					targetLang = Str(langEl, "targetLanguageCode");
				}

				if (root.TryGetProperty("usedTranslationResources", out System.Text.Json.JsonElement usedEl)
					&& usedEl.ValueKind == System.Text.Json.JsonValueKind.Array)
				{
					// A single item may carry both a translation unit and terminology resources.
					// Each is checked on its own, so one item can add both a TM match and terms.
					foreach (System.Text.Json.JsonElement item in usedEl.EnumerateArray())
					{
						// Translation memory match.
						if (item.TryGetProperty("translationUnit", out System.Text.Json.JsonElement tuEl)
							&& tuEl.ValueKind == System.Text.Json.JsonValueKind.Object)
						{
							result.Resources.TmMatches.Add(new TranslationMemoryMatch
							{
								ResourceName = Str(tuEl, "originResource"),
								Score = Num(tuEl, "score"),
								SourceSegment = Str(tuEl, "sourceSegment"),
								TargetSegment = Str(tuEl, "targetSegment")
							});
						}

						// Termbase entry that was looked up for this segment.
						if (item.TryGetProperty("terminologyResources", out System.Text.Json.JsonElement termsEl)
							&& termsEl.ValueKind == System.Text.Json.JsonValueKind.Array)
						{
							foreach (System.Text.Json.JsonElement term in termsEl.EnumerateArray())
							{
								TranslationTermEntry entry = new TranslationTermEntry
								{
									TermBaseName = Str(term, "originResource"),
									SourceTerm = Str(term, "sourceTerm"),
									SourceLanguage = sourceLang
								};

								if (term.TryGetProperty("termTranslations", out System.Text.Json.JsonElement transEl)
									&& transEl.ValueKind == System.Text.Json.JsonValueKind.Array)
								{
									foreach (System.Text.Json.JsonElement tt in transEl.EnumerateArray())
									{
										// A missing status becomes "", which matches none of the
										// three lists, so all flags are false. Status keeps the
										// original casing, while the flag checks use the
										// lowercased copy, so "Preferred" and "PREFERRED" both
										// count as preferred.
										string status = Str(tt, "termStatus") ?? string.Empty;
										string s = status.ToLowerInvariant();
										entry.Translations.Add(new TranslationTermItem
										{
											Text = Str(tt, "termTranslation"),
											TargetLanguage = targetLang,
											Status = status,
											IsPreferred = IsPreferred(s),
											IsForbidden = IsForbidden(s),
											RequiresRevalidation = RequiresRevalidation(s)
										});
									}
								}

								result.Resources.Terms.Add(entry);
							}
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// The three status lists have no value in common, so at most one of the preferred,
		/// forbidden and revalidation flags is true for any status. Alternate spellings such as
		/// "prefered" are matched as written.
		/// </summary>
		private static bool IsPreferred(string s)
		{
			return s == "preferred" || s == "prefered" || s == "recommended"
				|| s == "confirmed" || s == "approved" || s == "standardized"
				|| s == "legal" || s == "regulated";
		}

		private static bool IsForbidden(string s)
		{
			return s == "forbidden" || s == "obsolete" || s == "deprecated"
				|| s == "superseded" || s == "superceded";
		}

		private static bool RequiresRevalidation(string s)
		{
			return s == "new" || s == "proposed" || s == "admitted" || s == "admited"
				|| s == "nonstandardized" || s == "non-standardized";
		}

		/// <summary>
		/// Returns null when the element is not an object, when the property is missing, or when
		/// its value is not a JSON string. For example, a number 5 or a JSON null both give null.
		/// </summary>
		private static string Str(System.Text.Json.JsonElement obj, string name)
		{
			return obj.ValueKind == System.Text.Json.JsonValueKind.Object
				&& obj.TryGetProperty(name, out System.Text.Json.JsonElement el)
				&& el.ValueKind == System.Text.Json.JsonValueKind.String
					? el.GetString()
					: null;
		}

		/// <summary>
		/// A numeric value that TryGetDouble cannot read as a double also yields null.
		/// </summary>
		private static double? Num(System.Text.Json.JsonElement obj, string name)
		{
			return obj.ValueKind == System.Text.Json.JsonValueKind.Object
				&& obj.TryGetProperty(name, out System.Text.Json.JsonElement el)
				&& el.ValueKind == System.Text.Json.JsonValueKind.Number
				&& el.TryGetDouble(out double d)
					? (double?)d
					: null;
		}
	}

	/// <summary>
	/// Picks the bearer token to send when translating.
	///
	/// A stored token that is expired or otherwise unusable is reported clearly
	/// rather than sent blindly.
	/// </summary>
	public static class DrarovexCloudToken
	{
		/// <summary>
		/// The stored token is returned unchanged only after it passes validation. A missing token
		/// and a failed validation both throw InvalidOperationException with a message telling the
		/// user to sign in again.
		/// </summary>
		public static string Resolve(DrarovexCloudConfig config, DateTimeOffset nowUtc)
		{
			if (config == null)
			{
				throw new ArgumentNullException(nameof(config));
			}

			if (string.IsNullOrWhiteSpace(config.AccessToken))
			{
				throw new InvalidOperationException("Not signed in to Drarovex Cloud. " +
					"Sign in to Drarovex in Studio and try again.");
			}

			JwtValidation check = DrarovexCloudJwt.Validate(config.AccessToken, nowUtc, 60);
			if (!check.IsValid)
			{
				// The validator's Reason text is placed directly into the user-facing message.
				throw new InvalidOperationException(
					"Drarovex Cloud session is not usable: " + check.Reason +
					" Sign in to Drarovex in Studio and try again.");
			}

			return config.AccessToken;
		}
	}

	/// <summary>
	/// Lists the translation engines available under a DRAROVEX Cloud subscription.
	/// </summary>
	public class DrarovexEngineCatalogService : IDrarovexEngineCatalogService
	{
		/// <summary>
		/// A null connection gives a failure result rather than an exception, and so do mapping,
		/// HTTP and catalog errors caught below. Only a cancellation requested through the caller's
		/// token propagates.
		/// </summary>
		public async Task<DrarovexEngineCatalogResult> ListEnginesAsync(
			DorneRix.Provider.API.Models.ModelConnection connection,
			CancellationToken cancellationToken = default)
		{
			if (connection == null)
			{
				return new DrarovexEngineCatalogResult { Success = false, Message = "No connection provided." };
			}

			try
			{
				// Only the second tuple item from the mapper is used. An exception from mapping or
				// from building the config falls into the general catch.
				ProviderConfig mapped = ProviderConfigMapper.Map(connection).Item2;
				DrarovexCloudConfig config = DrarovexCloudConfig.From(mapped);

				// A new client is created for each call and disposed when the call finishes.
				using (HttpClient http = new HttpClient())
				{
					// An HttpClient timeout surfaces as TaskCanceledException, which derives from
					// OperationCanceledException. The first catch below rethrows only a cancellation
					// the caller asked for, so a timeout returns a failure result.
					http.Timeout = TimeSpan.FromSeconds(30);
					DrarovexCloudEngineCatalog catalog = new DrarovexCloudEngineCatalog(http);
					DrarovexCloudEngineResult result = await catalog.GetEnginesAsync(config, cancellationToken).ConfigureAwait(false);
					return new DrarovexEngineCatalogResult
					{
						Engines = result.Engines,
						Success = result.Success,
						Message = result.Message
					};
				}
			}
			catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
			{
				throw;
			}
			catch (Exception ex)
			{
				// The exception's own message is appended to the returned text, so a timeout or
				// network error shows up in Message.
				return new DrarovexEngineCatalogResult
				{
					Success = false,
					Message = "Failed to fetch translation engines: " + ex.Message
				};
			}
		}
	}
}
