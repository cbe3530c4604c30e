using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DorneRix.Provider.API.Models;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;

namespace DorneRix.Provider.Extensions
{
	public static class PromptExtensions
	{
		/// <summary>The prompt as the AI companion lists it.</summary>
		public static Prompt ToPrompt(this ModelPrompt prompt)
		{
			return new Prompt { Id = prompt.Id, Name = prompt.Name };
		}

		public static List<Prompt> ToPrompts(this IEnumerable<ModelPrompt> prompts)
		{
			return prompts?.Where(p => p != null).Select(p => p.ToPrompt()).ToList() ?? new List<Prompt>();
		}

		/// <summary>
		/// The prompts whose name or text contains the query (any case); without a query the collection itself, so
		/// that changes to the result change the list.
		/// </summary>
		public static ObservableCollection<ModelPrompt> Filtered(this ObservableCollection<ModelPrompt> prompts, string query)
		{
			if (prompts == null || string.IsNullOrWhiteSpace(query))
			{
				return prompts;
			}

			return new ObservableCollection<ModelPrompt>(prompts.Where(p =>
				(p.Name ?? string.Empty).IndexOf(query, StringComparison.CurrentCultureIgnoreCase) >= 0 ||
				(p.Text ?? string.Empty).IndexOf(query, StringComparison.CurrentCultureIgnoreCase) >= 0));
		}

		/// <summary>A missing prompt, or a placeholder without name, instructions and text.</summary>
		public static bool IsEmpty(this ModelPrompt prompt)
		{
			return prompt == null
				|| (string.IsNullOrEmpty(prompt.Name) && string.IsNullOrEmpty(prompt.SystemText) && string.IsNullOrEmpty(prompt.Text));
		}
	}
}
