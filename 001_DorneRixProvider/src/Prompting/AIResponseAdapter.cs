/*
 * Turns a model response, whose Translations entries are JSON strings, into a translation result.
 * Each entry is parsed as a TransUnitCollection, and each unit with text becomes a result unit
 * carrying its id, comment and terms. An entry that fails to parse, or parses to no units, is kept
 * whole as one unit holding only its raw text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.Translation;

namespace DorneRix.Provider.Prompting
{
	public static class AIResponseAdapter
	{
		public static ITranslationResult ToTranslationResult(AIResponse response)
		{
			var trResult = new TranslationResult
			{
				Units = new List<TranslatedUnit>(),
			};

			// A null response or null Translations gives a result with an empty Units list, not
			// null.
			if (response?.Translations is null)
			{
				return trResult;
			}

			foreach (var translation in response.Translations)
			{
				if (string.IsNullOrEmpty(translation))
				{
					continue;
				}

				TransUnitCollection transUnitCollection = null;
				// Any parse exception is swallowed, so one malformed entry takes the raw-text path
				// instead of aborting the whole response.
				try
				{
					transUnitCollection = JsonConvert.DeserializeObject<TransUnitCollection>(translation);
				}
				catch (JsonException)
				{
					transUnitCollection = null;
				}
				catch (Exception)
				{
					transUnitCollection = null;
				}

				if (transUnitCollection?.TransUnits != null && transUnitCollection.TransUnits.Count > 0)
				{
					foreach (var tu in transUnitCollection.TransUnits)
					{
						// Units with empty text are dropped, so an entry whose units are all empty
						// adds nothing.
						if (string.IsNullOrEmpty(tu?.Translation))
						{
							continue;
						}

						trResult.Units.Add(new TranslatedUnit
						{
							Id = tu.Id,
							Translation = tu.Translation,
							Comment = tu.Comment,
							Terms = tu.Terms // authoritative per-unit terms actually used (may be empty/null)
						});
					}
					// Skips the raw-text fallback so a parsed entry is never also added whole.
					continue;
				}

				// Non-conforming/legacy payload: keep the raw text as a single unexplained chunk.
				// Terms stay null (not reported).
				trResult.Units.Add(new TranslatedUnit
				{
					Translation = translation
				});
			}

			return trResult;
		}
	}
}
