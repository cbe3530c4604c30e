/*
 * Holds the engine choice for one source and target language pair, with the engines to pick from
 * and a link for the chosen one. Setting SelectedEngine to another instance raises notifications
 * for it and its derived URL and link flag, then calls SelectionChanged; the URL is rebuilt on
 * each read through EngineUrlBuilder.
 */
using System;
using System.Collections.Generic;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.Model;

namespace DorneRix.Provider.TranslationProvider.ViewModel
{
    /// <summary>
    /// View model holding the engine selection for a single (source, target)
    /// language pair.
    /// </summary>
    public class LanguagePairEngineMappingViewModel : BaseModel
    {
        private DrarovexTranslationEngine _selectedEngine;
        private IReadOnlyList<DrarovexTranslationEngine> _availableEngines = Array.Empty<DrarovexTranslationEngine>();

        public LanguagePairEngineMappingViewModel(string source, string target)
        {
            Source = source;
            Target = target;
        }

        public string Source { get; }

        public string Target { get; }

        public string DisplayPair => Source + " → " + Target;


        public Action<LanguagePairEngineMappingViewModel> SelectionChanged;

        public Func<DrarovexTranslationEngine, string> EngineUrlBuilder;

        public IReadOnlyList<DrarovexTranslationEngine> AvailableEngines
        {
            get => _availableEngines;
            set
            {
                // A null list becomes empty, so bindings never see null.
                _availableEngines = value ?? Array.Empty<DrarovexTranslationEngine>();
                OnPropertyChanged(nameof(AvailableEngines));
            }
        }

        public DrarovexTranslationEngine SelectedEngine
        {
            get => _selectedEngine;
            set
            {
                // Comparison is by reference, so a distinct but equal engine object still counts
                // as a change.
                if (ReferenceEquals(_selectedEngine, value)) return;
                _selectedEngine = value;
                OnPropertyChanged(nameof(SelectedEngine));
                OnPropertyChanged(nameof(SelectedEngineUrl));
                OnPropertyChanged(nameof(HasSelectedEngineLink));
                SelectionChanged?.Invoke(this);
            }
        }

        public string SelectedEngineUrl => SelectedEngine is null
            ? null
            : EngineUrlBuilder?.Invoke(SelectedEngine);

        /// <summary>
        /// False when no engine is selected, no builder is set, or the builder returns an empty
        /// string.
        /// </summary>
        public bool HasSelectedEngineLink => !string.IsNullOrEmpty(SelectedEngineUrl);
    }
}
