using System;
using System.Linq;
using System.Text;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Model;
using DorneRix.Provider.Services;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;
using MideLix.BcmLite;
using Newtonsoft.Json;
using BcmSegment = MideLix.BcmLite.Segment;

namespace StudioHost
{
    /// <summary>
    /// The AI translation plug-in's jobs (001): the studio creates its provider and its AI companion through the
    /// factories the plug-in registry finds, and feeds them the segments.
    /// </summary>
    internal static class AiProvider
    {
        private static T Create<T, TAttribute>() where TAttribute : Garletor.Core.PluginFramework.ExtensionAttribute
        {
            return (T)StudioPluginManager.PluginRegistry.GetExtensionPoint<TAttribute>().Extensions
                .Single(e => typeof(T).IsAssignableFrom(e.ExtensionType)).CreateInstance();
        }

        /// <summary>A connection to the endpoint, with the key the credential store holds for it.</summary>
        private static ModelConnection Connection(string endpoint, string model) => new ModelConnection
        {
            Id = Guid.NewGuid().ToString(),
            Name = "StudioHost",
            Provider = "openai",
            Endpoint = endpoint,
            Model = model,
            ApiKey = "studiohost"
        };

        /// <summary>
        /// The provider as a project holds it (state without secrets, the key in the credential store), asked for the
        /// segments as the editor asks for a batch of units: one takes the single path, two or more the batch path.
        /// </summary>
        internal static int Translate(string endpoint, string model, string from, string to, string[] segments)
        {
            var uri = new Uri("dornerix:///");
            var connection = Connection(endpoint, model);
            var credentialStore = new TranslationProviderCredentialStore();
            credentialStore.AddCredential(uri, new TranslationProviderCredential(CredentialEnvelope.Pack(connection), true));
            var stateConnection = connection.Clone();
            CredentialEnvelope.StripSecrets(stateConnection);
            var prompts = DorneRixConfigurationManagerSingletonFactory.Instance.AIProviderSettings.Prompts;
            var state = JsonConvert.SerializeObject(new ProviderOptions
            {
                Connection = stateConnection,
                Prompt = prompts.FirstOrDefault(p => p.Selected) ?? prompts.First(),
                IncludeTags = true
            });

            var provider = Create<ITranslationProviderFactory, TranslationProviderFactoryAttribute>().CreateTranslationProvider(uri, state, credentialStore);
            var units = segments.Select(text => Unit(text, from, to)).ToArray();
            var results = provider.GetLanguageDirection(new LanguagePair(from, to))
                .SearchTranslationUnitsMasked(new SearchSettings(), units, units.Select(_ => true).ToArray());

            for (var i = 0; i < segments.Length; i++)
            {
                Console.WriteLine($"{i + 1}. {segments[i]} => {results[i]?.FirstOrDefault()?.TranslationProposal.TargetSegment.ToString() ?? "(no proposal)"}");
            }
            return 0;
        }

        /// <summary>A unit as the editor hands it on: the document's segment pair (target still empty) and its segments.</summary>
        private static TranslationUnit Unit(string text, string from, string to)
        {
            var items = new DocumentItemFactory();
            var source = items.CreateSegment();
            source.Add(items.CreateText(text));
            var sourceSegment = new Garletor.LanguagePlatform.Core.Segment(from);
            sourceSegment.Add(new Text(text));
            return new TranslationUnit
            {
                SourceSegment = sourceSegment,
                TargetSegment = new Garletor.LanguagePlatform.Core.Segment(to),
                DocumentSegmentPair = items.CreateSegmentPair(source, items.CreateSegment())
            };
        }

        /// <summary>
        /// The connection added to the plug-in's connections (as in its settings, not saved), then the AI companion's
        /// search from the translate bar for the segment (and its current target); prints the suggested target with
        /// its revision marks ([+inserted+], [-deleted-]).
        /// </summary>
        internal static int Companion(string endpoint, string model, string from, string to, string target, string text)
        {
            var connection = Connection(endpoint, model);
            DorneRixConfigurationManagerSingletonFactory.Instance.Configuration.Connections.Add(connection);
            var companion = Create<IAICompanionFactory, AICompanionFactoryAttribute>().GetAICompanion();

            var source = new BcmSegment("1");
            source.Add(new TextMarkup { Text = text });
            var targetSegment = new BcmSegment("1");
            if (!string.IsNullOrEmpty(target))
            {
                targetSegment.Add(new TextMarkup { Text = target });
            }

            var result = companion.SearchAsync(new AISearchParams
            {
                SegmentPair = new DocumentFragment
                {
                    SourceLanguageCode = from,
                    TargetLanguageCode = to,
                    SourceContent = new Paragraph(source),
                    TargetContent = new Paragraph(targetSegment),
                    Skeleton = new MideLix.BcmLite.Skeleton.FileSkeleton()
                },
                Prompt = companion.Settings.SelectedPrompt,
                Connection = new Connection { Id = connection.Id, Name = connection.Name },
                TriggerSource = SearchTriggerSource.TranslateBar
            }).Result;

            var units = result?.Result?.File?.ParagraphUnits ?? new System.Collections.Generic.List<ParagraphUnit>();
            foreach (var unit in units)
            {
                Console.WriteLine(Marked(unit.Target));
            }
            if (units.Count == 0)
            {
                Console.WriteLine("No suggestion.");
            }
            return 0;
        }

        /// <summary>The content's text, revisions marked [+inserted+] and [-deleted-], tags as &lt;n&gt;...&lt;/n&gt; and &lt;n/&gt;.</summary>
        internal static string Marked(MarkupData data)
        {
            switch (data)
            {
                case TextMarkup text:
                    return text.Text;
                case PlaceholderTag placeholder:
                    return $"<{placeholder.PlaceholderTagDefinitionId}/>";
                case MarkupDataContainer container:
                    var inner = new StringBuilder();
                    container.Children.ForEach(child => inner.Append(Marked(child)));
                    switch (container)
                    {
                        case RevisionContainer revision:
                            return revision.RevisionType == RevisionType.Insert ? $"[+{inner}+]" : $"[-{inner}-]";
                        case TagPair tagPair:
                            return $"<{tagPair.TagPairDefinitionId}>{inner}</{tagPair.TagPairDefinitionId}>";
                        default:
                            return inner.ToString();
                    }
                default:
                    return string.Empty;
            }
        }
    }
}
