/*
 * Shows a project's or files' custom attributes as a list of name, value and type items. It offers
 * commands to open links or files, to view text or HTML in a dialog, and to show a stored load
 * error. Derived view models clear Attributes, set Project where needed, pass a settings group to
 * GetSettings and record any failure in _exception. The expanded state of the section is kept in
 * step with other views through the event aggregator, keyed by the project's Guid.
 */
#region Using Directives

using Garletor.Core.Settings;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Model;

#endregion Using Directives

namespace MideLix.ProjectManagement.UI.ViewModel.Expanders
{
    public class BaseAttributesViewModel : ViewModelBase
    {
        private readonly IProcessStarter _processStarter;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IApplicationDispatcher _applicationDispatcher;
        /// <summary>
        /// Holds the last failure from a derived LoadData, or null after a successful load. It
        /// alone decides whether ShowExceptionCommand can run.
        /// </summary>
        internal Exception _exception;
        private readonly IEventAggregator _eventAggregator;

        #region Constructors

        public BaseAttributesViewModel(IProcessStarter processStarter, IExceptionHandlingService exceptionHandlingService, IApplicationDispatcher applicationDispatcher, IEventAggregator eventAggregator)
        {
            _processStarter = processStarter;
            _exceptionHandlingService = exceptionHandlingService;
            _applicationDispatcher = applicationDispatcher;
            Attributes = new ObservableCollection<AttributeModel>();
            OpenCommand = new RelayCommand<AttributeModel>(ExecuteOpenCommand, CanExecuteOpenCommand);
            ShowInfoCommand = new RelayCommand<AttributeModel>(ExecuteShowInfoCommand, CanExecuteShowInfoCommand);
            ShowExceptionCommand = new RelayCommand(ExecuteShowExceptionCommand, CanExecuteShowExceptionCommand);
            GotFocusCommand = new DelegateCommand(OnGotFocus);
            IsExceptionLinkVisible = false;
            _eventAggregator = eventAggregator;
            _eventAggregator.GetEvent<CustomAttributesExpanderSelectedEvent>().Subscribe(OnCustomAttributesExpandedEvent);
        }

        public IProject Project { get; set; }

        #endregion

        #region Public properties
        public ObservableCollection<AttributeModel> Attributes
        {
            get { return Get(() => Attributes); }
            set { Set(() => Attributes, value); }
        }

        public bool IsExceptionLinkVisible
        {
            get { return Get(() => IsExceptionLinkVisible); }
            set { Set(() => IsExceptionLinkVisible, value); }
        }

        public ICommand OpenCommand { get; private set; }
        public ICommand ShowInfoCommand { get; private set; }
        public ICommand ShowExceptionCommand { get; private set; }

        public bool IsCustomAttributesExpanded
        {
            get { return Get(() => IsCustomAttributesExpanded); }
            set { Set(() => IsCustomAttributesExpanded, value); }
        }

        public DelegateCommand GotFocusCommand { get; }
        #endregion

        /// <summary>
        /// Announces this view's current expanded state for its project so other listeners can
        /// mirror it. It reads Project.Guid, so Project must be set before focus arrives.
        /// </summary>
        private void OnGotFocus()
        {
           _eventAggregator.Publish(new CustomAttributesExpanderButtonSelectedEvent(Project.Guid, IsCustomAttributesExpanded));
        }

        /// <summary>
        /// Applies the change only when the event targets this project's Guid. Events for other
        /// projects, and any event that arrives before Project is set, are ignored.
        /// </summary>
        private void OnCustomAttributesExpandedEvent(CustomAttributesExpanderSelectedEvent e)
        {
            if (Project != null && e.ProjectId.Equals(Project.Guid))
            {
                IsCustomAttributesExpanded = e.IsVisible;
            }
        }

        #region Commands execute
        /// <summary>
        /// A WebPage value goes to the browser and a File value to the file opener; other types do
        /// nothing. Any exception from the process starter is swallowed, so a bad link never
        /// reaches the UI.
        /// </summary>
        private void ExecuteOpenCommand(AttributeModel model)
        {
            try
            {
                if (model.Type == CustomAttributeTypeEnum.WebPage)
                {
                    _processStarter.StartBrowser(model.Link);
                }

                if (model.Type == CustomAttributeTypeEnum.File)
                {
                    _processStarter.OpenFile(model.Link);
                }
            }
            catch
            {
                // ignored
            }
        }

        private bool CanExecuteOpenCommand(AttributeModel model)
        {
            return model != null && (model.Type == CustomAttributeTypeEnum.WebPage || model.Type == CustomAttributeTypeEnum.File);
        }

        /// <summary>
        /// Builds a dialog titled with the attribute name, queues its content through the
        /// dispatcher, then shows the dialog modally. HTML values are loaded as they are. Every
        /// other value is HTML-encoded and wrapped in pre tags, so "a &lt; b" shows literally and
        /// line breaks are kept.
        /// </summary>
        private void ExecuteShowInfoCommand(AttributeModel model)
        {
            HtmlViewerDialog viewer;
            try
            {
                viewer = new HtmlViewerDialog
                {
                    Text = model.Name
                };

                if (model.Type == CustomAttributeTypeEnum.Html)
                {
                    _applicationDispatcher.BeginInvoke(async () => { await viewer.SetDocumentTextAsync(model.Value); });
                }
                else
                {
                    _applicationDispatcher.BeginInvoke(async () => { await viewer.SetDocumentTextAsync(string.Format("<pre>{0}</pre>", System.Net.WebUtility.HtmlEncode(model.Value))); });
                }
                viewer.ShowDialog();
            }
            catch
            {
                // ignored
            }
        }

        private bool CanExecuteShowInfoCommand(AttributeModel model)
        {
            return model != null && (model.Type == CustomAttributeTypeEnum.Html || model.Type == CustomAttributeTypeEnum.Text);
        }

        private void ExecuteShowExceptionCommand()
        {
            _exceptionHandlingService.HandleException(_exception);
        }

        private bool CanExecuteShowExceptionCommand()
        {
            return _exception != null;
        }
        #endregion

        /// <summary>
        /// Reads the "CustomAttributes" list and appends one item per attribute, ordered by
        /// DisplayOrder; a null group, setting or value adds nothing. It never clears Attributes,
        /// so callers clear it first, and repeated calls accumulate, as happens when several files
        /// are loaded.
        /// </summary>
        internal void GetSettings(ISettingsGroup settingsGroup)
        {
            if (settingsGroup != null)
            {
                var setting = settingsGroup.GetSetting<CustomAttributeList>("CustomAttributes");
                if (setting != null && setting.Value != null)
                {
                    var list = setting.Value.OrderBy(p => p.DisplayOrder);
                    foreach (var p in list)
                    {
                        var value = GetAttributeValue(p);
                        AddItem(p.DisplayName, FormatAttributeValue(value), p.Type);
                    }
                }
            }
        }

        private void AddItem(string name, string value, CustomAttributeTypeEnum type = CustomAttributeTypeEnum.Text)
        {
            Attributes.Add(new AttributeModel(name, value, type));
        }

        /// <summary>
        /// Turns an attribute's values into one display string according to its type. No values
        /// gives an empty string, and any exception during formatting also yields an empty string
        /// instead of propagating.
        /// </summary>
        private string GetAttributeValue(CustomAttribute attribute)
        {
            try
            {
                switch (attribute.Type)
                {
                    case CustomAttributeTypeEnum.Html:

                        return attribute.Values.Any() ? attribute.Values.First().ToString() : string.Empty;

                    case CustomAttributeTypeEnum.File:
                        // Each file value becomes "localPath, originalName", and the entries are
                        // joined by ", ". For example, "7_a.doc" ends in "…, a.doc".
                        return attribute.Values.Any() ? attribute.Values.Aggregate("", (all, i) => all == "" ? string.Format("{0}, {1}", GetLocalFilePath(i), GetOriginalFileName(i)) : all + ", " + string.Format("{0}, {1}", GetLocalFilePath(i), GetOriginalFileName(i))) : string.Empty;

                    case CustomAttributeTypeEnum.Date:
                        if (attribute.Values.Any())
                        {
                            DateTime date;
                            long milliseconds;

                            // A value that parses as a whole number is read as milliseconds since
                            // the 1970 epoch. Anything else goes through Convert.ToDateTime, which
                            // throws on unparsable text and so ends in the empty-string catch.
                            if (Int64.TryParse(attribute.Values.First(), out milliseconds))
                            {
                                date = GetDateTimeFromMilliseconds(milliseconds);

                            }
                            else
                            {
                                date = Convert.ToDateTime(attribute.Values.First());
                            }

                            // Both paths produce an unspecified-kind DateTime, which ToLocalTime
                            // treats as UTC before converting it to the machine's zone and
                            // formatting it with the current culture.
                            return date.ToLocalTime().ToString();
                        }

                        return string.Empty;


                    case CustomAttributeTypeEnum.WebPage:
                        if (attribute.Values.Any())
                        {
                            var value = attribute.Values.First().ToString();
                            var link = value;
                            var text = value;

                            GetUrlComponents(value, out link, out text);

                            return string.Format("{0}, {1}", link, text);
                        }
                        return string.Empty;

                    case CustomAttributeTypeEnum.Text:
                    case CustomAttributeTypeEnum.PlainTextNotification:
                        // Joins all values with ", ". Because the test looks for an empty
                        // accumulator, leading empty values are dropped: "", "a", "b" gives "a,
                        // b".
                        return attribute.Values.Any() ? attribute.Values.Aggregate("", (all, i) => all == "" ? i : all + ", " + i) : string.Empty;

                    default:
                        return attribute.Values.Any() ? attribute.Values.First().ToString() : string.Empty;
                }
            }
            catch (Exception exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts milliseconds to ticks at 10,000 ticks per millisecond and adds them to the
        /// epoch start. For example, 86,400,000 gives a point exactly one day after it.
        /// </summary>
        private DateTime GetDateTimeFromMilliseconds(long milliseconds)
        {
            var epochStart = new DateTime(1970, 1, 1);
            var ts = TimeSpan.FromTicks(milliseconds * 10000);

            return epochStart.Add(ts);
        }

        /// <summary>
        /// Splits a stored web-page value at the two-character separator into a link and its
        /// display text. If the separator is absent, or removing empty pieces leaves fewer than
        /// two, both outputs are the whole raw string. Any pieces after the second are ignored.
        /// </summary>
        private void GetUrlComponents(string rawUrl, out string link, out string text)
        {
            var urlAndTextSeparator = "\uE001\uE002";

            if (rawUrl.Contains(urlAndTextSeparator))
            {
                var values = rawUrl.Split(new[] { urlAndTextSeparator }, StringSplitOptions.RemoveEmptyEntries);
                if (values.Length > 1)
                {
                    link = values[0];
                    text = values[1];
                }
                else
                {
                    link = rawUrl;
                    text = rawUrl;
                }
            }
            else
            {
                link = rawUrl;
                text = rawUrl;
            }

        }

        /// <summary>
        /// Resolves a stored name to the first project file whose Filename ends that name, ignoring
        /// case, and returns that file's local path. Without a Project or a match, the name is
        /// returned unchanged.
        /// </summary>
        private string GetLocalFilePath(string fileName)
        {
            if (Project != null)
            {
                var list = Project.GetProjectFiles(s => fileName.EndsWith(s.Filename, StringComparison.OrdinalIgnoreCase));
                if (list.Any())
                {
                    return list.First().LocalFilePath;
                }

                return fileName;
            }

            return fileName;
        }
        /// <summary>
        /// Drops everything up to and including the first underscore and trims the rest, so
        /// "12_report.pdf" gives "report.pdf". Names without an underscore are returned as they
        /// are.
        /// </summary>
        private string GetOriginalFileName(string fileName)
        {
            return fileName.IndexOf('_') != -1 ? fileName.Substring(fileName.IndexOf('_') + 1).Trim() : fileName;
        }

        /// <summary>
        /// Removes only leading carriage returns and line feeds; trailing ones and other whitespace
        /// stay.
        /// </summary>
        private string FormatAttributeValue(string attributeValue)
        {
            return attributeValue.TrimStart(new char[] { '\r', '\n' });
        }
    }
}
