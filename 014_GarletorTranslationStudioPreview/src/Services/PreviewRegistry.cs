/*
 * Looks up a preview controller factory by ID and asks it for a controller. The lookup is empty
 * until Initialize copies in the IPreviewMapper table, so BuildPreview finds nothing before
 * start-up.
 */
using Microsoft.Extensions.Logging;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Preview.UI.ControllerFactories;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Preview.UI.Services
{
    internal class PreviewRegistry : IPreviewRegistry
    {
        private readonly ILogger<PreviewRegistry> _log;
        private readonly Dictionary<string, IPreviewControllerFactory> _previews;
        private readonly IPreviewMapper _studioPreviews;

        public PreviewRegistry(IPreviewMapper studioPreviews, ILogger<PreviewRegistry> log)
        {
            _previews = new Dictionary<string, IPreviewControllerFactory>();
            _studioPreviews = studioPreviews;
            _log = log;
        }

        public IAbstractPreviewController BuildPreview(string id)
        {
            // An unknown ID leaves factory null, so the method returns null rather than throwing.
            // A null ID throws from TryGetValue.
            _previews.TryGetValue(id, out var factory);

            return factory?.Create();
        }

        public void Initialize()
        {
            try
            {
                // Any exception is logged and swallowed, so start-up continues. Entries copied
                // before the failure stay registered.
                MapInternalPreviews();
            }
            catch (Exception exception)
            {
                _log.LogError(exception, "Failed to initialize preview registry");
            }
        }

        private void MapInternalPreviews()
        {
            var previewsMapping = _studioPreviews.GetMapping();
            foreach (var item in previewsMapping)
            {
                // Keys in one mapping are already unique, so this branch only fires when
                // Initialize runs again. Every ID then logs an error and the first registered
                // factory is kept.
                if (_previews.ContainsKey(item.Key))
                {
                    _log.LogError($"Failed to register {item.Value.GetType()}. ID {item.Key} is already in use.");
                    continue;
                }

                _previews[item.Key] = item.Value;
            }
        }
    }
}
