using System.Collections.Generic;
using System.Threading.Tasks;
using DorneRix.Drarovex.Terminology.API;
using DorneRix.Drarovex.Terminology.API.Model;
using Garletor.Core.Globalization;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using MideLix.BcmLite;

namespace DorneRix.Provider.Services
{
	/// <summary>
	/// Looks up the terms of a segment's text in the current project's default termbase.
	/// </summary>
	public class TerminologyService
	{
		private readonly TerminologyProvider _terminologyProvider;

		public TerminologyService(TerminologyProvider terminologyProvider)
		{
			_terminologyProvider = terminologyProvider;
		}

		/// <summary>
		/// At most termsCount entries scoring at least the project's minimum match value; none without a project
		/// or a termbase.
		/// </summary>
		public Task<List<TermEntry>> GetTermEntries(DocumentFragment fragment, string text, int termsCount)
		{
			return Task.Run(() =>
			{
				var project = GarletorMideLix.Application?.GetController<ProjectsController>()?.CurrentProject;
				var termbaseUri = _terminologyProvider.GetDefaultTermbaseUri(project, out _, out var minimumMatchValue);
				if (termbaseUri == null)
				{
					return new List<TermEntry>();
				}

				return _terminologyProvider.GetTermEntries(termbaseUri, termsCount, minimumMatchValue,
					new CultureCode(fragment.SourceLanguageCode), new CultureCode(fragment.TargetLanguageCode), text);
			});
		}
	}
}
