/*
 * Backs a dialog for adding or editing one translation prompt: name, system guidance, instruction
 * text, request mode, an explanation flag and the explanation prompt. The constructor fills these
 * fields from the selected prompt, or from a new prompt with a fresh Guid id, and then snapshots
 * them for Reset. Each setter raises change notifications for itself and for the computed
 * properties that read it, so bound previews and validity refresh. Preview and framework texts are
 * built by TranslationContextMapper on every read. Validation needs all three text fields and a
 * name not already used in the supplied prompt list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Commands;
using DorneRix.Provider.Prompting;

namespace DorneRix.Provider.TranslationProvider.ViewModel
{
    public class AppendPromptViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Existing prompts used only for the name-uniqueness check; the constructor replaces null
        /// with an empty list, so it is never null.
        /// </summary>
        private readonly List<ModelPrompt> _promptItems;
        /// <summary>
        /// Prompt being edited, or a new one; its Name stays the original name, which lets edit
        /// mode exempt the prompt's own entry from the duplicate check.
        /// </summary>
        private readonly ModelPrompt _selectedPrompt;
        private string _windowTitle;
        private string _name;
        private string _text;
        private bool _includeComment;
        private string _commentPrompt;
        private bool _isEditMode;
        private string _systemText;
        private TranslationRequestMode _mode;
        private ICommand _helpCommand;

        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Taken at the end of the constructor, after the default explanation prompt is applied, so
        /// Reset restores that default rather than an empty value.
        /// </summary>
        private readonly ModelPrompt _initialModelPrompt;

        /// <summary>
        /// The command is created on first read and cached for later reads.
        /// </summary>
        public ICommand HelpCommand => _helpCommand ?? (_helpCommand = new CommandHandler(_ => Help()));

        public AppendPromptViewModel(ModelPrompt selectedPrompt, List<ModelPrompt> promptItems, bool showExplanationOption, bool isEditMode)
        {
            // Null is replaced here, so `_selectedPrompt.Name` in the validity checks never
            // dereferences null; the `?.` operators below therefore always reach the prompt.
            _selectedPrompt = selectedPrompt ?? new ModelPrompt { Id = Guid.NewGuid().ToString() };
            _promptItems = promptItems ?? new List<ModelPrompt>();
            ShowExplanationOption = showExplanationOption;
            // IsEditMode must be set before the window title is chosen below, because the title
            // depends on it.
            IsEditMode = isEditMode;

            SystemText = _selectedPrompt?.SystemText;
            Text = _selectedPrompt?.Text;
            Name = _selectedPrompt?.Name;
            Mode = _selectedPrompt?.Mode ?? TranslationRequestMode.Translate;
            IncludeComment = _selectedPrompt?.IncludeComment ?? false;
            // A null or empty explanation prompt gets a default sentence naming the current UI
            // culture's display name, for example "English (United States)" under en-US.
            CommentPrompt = string.IsNullOrEmpty(_selectedPrompt?.CommentPrompt)
                ? $"Include a useful explanation of the translation in {Thread.CurrentThread.CurrentUICulture.DisplayName}"
                : _selectedPrompt.CommentPrompt;

            WindowTitle = IsEditMode ? PluginResources.WindowTitle_Edit_Prompt : PluginResources.WindowTitle_Add_Prompt;
            _initialModelPrompt = new ModelPrompt
            {
                Name = Name,
                SystemText = SystemText,
                Text = Text,
                Mode = Mode,
                IncludeComment = IncludeComment,
                CommentPrompt = CommentPrompt
            };
        }

        /// <summary>
        /// These framework texts are computed on every read; Mode and IncludeComment setters raise
        /// notifications so bindings re-read them.
        /// </summary>
        public string FrameworkPersonaText
        {
            get => TranslationContextMapper.GetPersonaText(Mode);
        }

        public string RuntimeSectionsDescription
        {
            get => TranslationContextMapper.GetRuntimeSectionsDescription(Mode, IncludeComment);
        }

        public string FrameworkGuidelinesText
        {
            get => TranslationContextMapper.GetGuidelinesText();
        }

        private void Help()
        {
            // Opens the prompt documentation page through the shell's default handler.
            Process.Start("https://docs.example/MideLix2026/DorneRix_Prompts");
        }

        /// <summary>
        /// Rebuilt on each read from the five editable fields; each of those fields' setters
        /// notifies this property and CompositionPreviewText.
        /// </summary>
        public IReadOnlyList<PromptSegment> CompositionPreviewSegments
        {
            get => TranslationContextMapper.BuildPreviewSegments(Mode, SystemText, Text, IncludeComment, CommentPrompt);
        }

        public string CompositionPreviewText
        {
            // Reading this builds the segments again and then flattens them into one string.
            get => TranslationContextMapper.FlattenPreviewSegments(CompositionPreviewSegments);
        }

        public TranslationRequestMode Mode
        {
            get => _mode;
            set
            {
                // The equality guard stops repeat notifications when a radio binding writes back
                // the same mode.
                if (_mode == value) return;
                _mode = value;
                OnPropertyChanged();
                // Both radio flags derive from _mode, so both must be re-read whenever it changes.
                OnPropertyChanged(nameof(IsTranslateMode));
                OnPropertyChanged(nameof(IsRefineMode));
                OnPropertyChanged(nameof(FrameworkPersonaText));
                OnPropertyChanged(nameof(RuntimeSectionsDescription));
                OnPropertyChanged(nameof(CompositionPreviewText));
                OnPropertyChanged(nameof(CompositionPreviewSegments));
            }
        }

        public bool IsTranslateMode
        {
            get => _mode == TranslationRequestMode.Translate;
            // Writing false is ignored. Unchecking one radio button leaves the mode alone, and the
            // newly checked button's true value switches it.
            set { if (value) Mode = TranslationRequestMode.Translate; }
        }

        public bool IsRefineMode
        {
            get => _mode == TranslationRequestMode.Refine;
            set { if (value) Mode = TranslationRequestMode.Refine; }
        }

        /// <summary>
        /// Plain auto-property with no notification; the constructor sets it once.
        /// </summary>
        public bool ShowExplanationOption { get; set; }

        public string WindowTitle
        {
            get => _windowTitle;
            set { _windowTitle = value; OnPropertyChanged(); }
        }

        public bool IsEditMode
        {
            get { return _isEditMode; }
            set
            {
                if (_isEditMode == value)
                    return;

                _isEditMode = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;

                _name = value;
                OnPropertyChanged();
                // Name feeds the missing-field and duplicate checks, so IsValid must be
                // re-evaluated.
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public string SystemText
        {
            get { return _systemText; }
            set
            {
                if (_systemText == value)
                    return;

                _systemText = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(CompositionPreviewText));
                OnPropertyChanged(nameof(CompositionPreviewSegments));
            }
        }

        public string ValidationMessage
        {
            // Returns the first failing check in order: name, system text, instruction, duplicate
            // name. Whitespace-only input counts as missing here.
            get
            {
                if (string.IsNullOrWhiteSpace(Name))
                {
                    return "Enter a prompt name.";
                }

                if (string.IsNullOrWhiteSpace(SystemText))
                {
                    return "Enter additional system guidance.";
                }

                if (string.IsNullOrWhiteSpace(Text))
                {
                    return "Enter a prompt instruction.";
                }

                // Names are compared with ordinal, case-sensitive ==. When editing "Formal",
                // keeping "Formal" passes and renaming to an existing "Casual" fails, while
                // "formal" counts as a different name.
                var duplicateName = IsEditMode
                    ? _selectedPrompt.Name != Name && _promptItems.Exists(a => a.Name == Name)
                    : _promptItems.Exists(a => a.Name == Name);

                if (duplicateName)
                {
                    return "A prompt with this name already exists.";
                }

                // An empty string means no message to show.
                return string.Empty;
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text == value)
                    return;

                _text = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(CompositionPreviewText));
                OnPropertyChanged(nameof(CompositionPreviewSegments));
            }
        }

        public bool IncludeComment
        {
            get { return _includeComment; }
            set
            {
                if (_includeComment == value)
                    return;

                _includeComment = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(RuntimeSectionsDescription));
                OnPropertyChanged(nameof(CompositionPreviewText));
                OnPropertyChanged(nameof(CompositionPreviewSegments));
            }
        }

        public string CommentPrompt
        {
            get { return _commentPrompt; }
            set
            {
                if (_commentPrompt == value)
                    return;

                _commentPrompt = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(CompositionPreviewText));
                OnPropertyChanged(nameof(CompositionPreviewSegments));
            }
        }

        public bool IsValid
        {
            get
            {
                // Here only null or empty counts as missing. A name of "  " passes this step,
                // although ValidationMessage reports it as missing.
                if (string.IsNullOrEmpty(Name) ||
                    string.IsNullOrEmpty(Text) ||
                    string.IsNullOrEmpty(SystemText))
                    return false;

                // Same duplicate rule as ValidationMessage: in edit mode, the unchanged original
                // name is allowed.
                if (IsEditMode)
                {
                    if (_selectedPrompt.Name != Name && _promptItems.Exists(a => a.Name == Name))
                    {
                        return false;
                    }
                }
                else
                {
                    if (_promptItems.Exists(a => a.Name == Name))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Each value goes back through its setter, so every restored field raises its own
        /// notifications. The argument is ignored.
        /// </summary>
        private void Reset(object obj)
        {
            Name = _initialModelPrompt.Name;
            SystemText = _initialModelPrompt.SystemText;
            Text = _initialModelPrompt.Text;
            Mode = _initialModelPrompt.Mode;
            CommentPrompt = _initialModelPrompt.CommentPrompt;
            IncludeComment = _initialModelPrompt.IncludeComment;
        }

        public event PropertyChangedEventHandler PropertyChanged;


        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers, nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
