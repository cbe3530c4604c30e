/*
 * Provides the Termbases docking view. Its explorer bar lists termbases and carries a context
 * menu. Its content area shows a browse part for the termbase that the management service reports
 * as selected. Its ribbon tasks group lists the termbase actions. OnInit wires everything:
 * selection changes and termbase-settings-saved events both lead to UpdateBrowseView, which pushes
 * the current selection into the browse part. Activation and Refresh reload the explorer tree.
 */
using System;
using System.Drawing;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.TermbaseManager.Api;
using Garletor.TranslationStudio.TermbaseManager.Events;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace Garletor.TranslationStudio.TermbaseManager
{
    internal class TermbaseManagerView : AbstractDockingView, ITermbaseManagerView
    {
        /// <summary>
        /// Feature toggle name checked in CreateTasksGroup to decide whether the Drarovex migration
        /// action appears on the ribbon.
        /// </summary>
        private const string MigrateDrarovexTermbaseFeature = "MigrateDrarovexTermbaseFeature";
        private readonly IStudioWindow _studioWindow;
        private readonly IEventAggregator _eventAggregator;
        private readonly IInternalUIFactory _internalUIFactory;
        private readonly ITermbaseManagementService _termbaseManagementService;
        private readonly Garletor.Platform.Interfaces.Services.IFeatureToggleService _featureToggleService;
        /// <summary>
        /// Created in the constructor and exposed both as TermbaseExplorer and as the explorer bar
        /// control, so both return the same instance.
        /// </summary>
        private readonly ExplorerBarControl _explorerBarControl;
        /// <summary>
        /// Stays null until OnInit calls CreateBrowseViewPart.
        /// </summary>
        private TranslationStudio.TermbaseManager.Controls.BrowseViewPart _browseViewPart;
        /// <summary>
        /// Holds the subscription to TermbaseSettingsSavedEvent made in OnInit.
        /// </summary>
        private IDisposable _settingsSavedSubscription;

        public ITermbaseExplorer TermbaseExplorer => _explorerBarControl;

        public TermbaseManagerView(
            ILoggerFactory loggerFactory,
            IStudioWindow studioWindow,
            IEventAggregator eventAggregator,
            IInternalUIFactory internalUIFactory,
            ITermbaseManagementService termbaseManagementService,
            Garletor.Platform.Interfaces.Services.IFeatureToggleService featureToggleService)
            : base(loggerFactory, studioWindow, eventAggregator)
        {
            _studioWindow = studioWindow;
            _eventAggregator = eventAggregator;
            _internalUIFactory = internalUIFactory;
            _termbaseManagementService = termbaseManagementService;
            _featureToggleService = featureToggleService;

            _explorerBarControl = new ExplorerBarControl();
        }

        public override string Id => "TermbaseManagerView";

        public override string Name => Garletor.Desktop.Platform.StringResources.TermbasesView_Name;

        public override string Description => Garletor.Desktop.Platform.StringResources.TermbasesView_Description;

        public override Icon Icon => ImageResources.Termbase;

        public override string HelpTopic => "Termbases_View";

        public override IInternalUIControl GetExplorerBarControl() => _explorerBarControl;

        /// <summary>
        /// The context menu is filled before Init receives it, so the explorer gets the complete
        /// menu.
        /// </summary>
        protected override void OnInit(ISettingsGroup settings)
        {
            IContextMenu contextMenu = CommandBars.CreateContextMenu("TermbaseManagerView_Explorer_ContextMenu");
            FillExplorerContextMenu(contextMenu);

            _explorerBarControl.Init(_termbaseManagementService, contextMenu);
            _termbaseManagementService.SelectedTermbaseChanged += OnSelectedTermbaseChanged;
            _settingsSavedSubscription = _eventAggregator.GetEvent<TermbaseSettingsSavedEvent>().Subscribe(OnTermbaseSettingsSaved);

            base.OnInit(settings);

            FillRibbonHomeTab();
            // Runs after the event subscriptions above; any event raised before this point finds
            // _browseViewPart null, and UpdateBrowseView skips it.
            CreateBrowseViewPart();
        }

        private void CreateBrowseViewPart()
        {
            _browseViewPart = new TranslationStudio.TermbaseManager.Controls.BrowseViewPart();
            // Shows whatever termbase is already selected at creation time instead of waiting for
            // the next selection change.
            UpdateBrowseView();
        }

        private void OnSelectedTermbaseChanged(object sender, EventArgs e)
        {
            UpdateBrowseView();
        }

        private void OnTermbaseSettingsSaved(TermbaseSettingsSavedEvent ev)
        {
            UpdateBrowseView();
        }

        /// <summary>
        /// Saving settings and changing the selection share this path: both rebind the browse part
        /// to SelectedTermbase as it is at the moment the call runs.
        /// </summary>
        private void UpdateBrowseView()
        {
            _browseViewPart?.SetTermbase(_termbaseManagementService.SelectedTermbase);
        }

        public override IInternalUIControl GetContentControl()
        {
            // Returns null if called before OnInit has created the browse part.
            return _browseViewPart;
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Rebuilds the explorer tree each time the view becomes active, so termbases added or
            // removed while another view was active show up.
            _explorerBarControl.RefreshTree();
        }

        public override void Refresh()
        {
            base.Refresh();
            _explorerBarControl.RefreshTree();
        }

        /// <summary>
        /// Separators split the menu into three groups: import and export, settings, and removal.
        /// </summary>
        private void FillExplorerContextMenu(IContextMenu contextMenu)
        {
            contextMenu.Add("ImportTermsAction");
            contextMenu.Add("ExportTermsAction");
            contextMenu.Add(_internalUIFactory.CreateCommandBarSeparator("TermbaseContextMenu_Separator1"));
            contextMenu.Add("TermbaseSettingsAction");
            contextMenu.Add(_internalUIFactory.CreateCommandBarSeparator("TermbaseContextMenu_Separator2"));
            contextMenu.Add("RemoveTermbaseAction");
        }

        private void FillRibbonHomeTab()
        {
            // Adds to the existing Home ribbon tab found by its path rather than creating a new
            // tab.
            var translationMemoryTab = CommandBars.Ribbon.FindRibbonTabByPath("TranslationStudio.HomeRibbon");
            CreateConfigurationRibbonTab(translationMemoryTab);
            CreateTasksGroup(translationMemoryTab, _studioWindow);
        }

        private void CreateConfigurationRibbonTab(IRibbonTab translationMemoryTab)
        {
            var group = translationMemoryTab.FindRibbonGroupByPath("configurationRibbonGroup");
            // Places the project settings action in the configuration group that already exists on
            // that tab.
            group.Add("ProjectSettingsAction");
        }

        private void CreateTasksGroup(IRibbonTab translationMemoryTab, IStudioWindow studioWindow)
        {
            var tasksGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "TBTasksRibbonGroup", StringResources.TasksRibbonGroup);
            tasksGroup.Add("OpenTermbaseAction");
            tasksGroup.Add("CreateTermbaseAction");
            tasksGroup.Add("ImportTermsAction");
            tasksGroup.Add("ExportTermsAction");
            tasksGroup.Add("TermbaseSettingsAction");
            // Feature toggle logic for MigrateDrarovexTermbaseAction
            if (_featureToggleService.IsToggleEnabled(MigrateDrarovexTermbaseFeature))
            {
                // With the toggle on, both migration actions are offered through a single action
                // menu, built from the multi-term action's id followed by both action ids, and
                // labelled with the MigrateTermbase string.
                var migrateTermbaseActionMenu = _internalUIFactory.CreateCommandBarActionMenu(
                    studioWindow,
                    "MigrateMultiTermTermbaseAction",
                    "MigrateMultiTermTermbaseAction",
                    "MigrateDrarovexTermbaseAction");
                migrateTermbaseActionMenu.Text = StringResources.MigrateTermbase;
                tasksGroup.Add(migrateTermbaseActionMenu);
            }
            else
            {
                // With the toggle off, only the multi-term migration appears, although
                // MigrateDrarovexTermbaseAction is still registered by the module.
                tasksGroup.Add("MigrateMultiTermTermbaseAction");
            }
            // The group is attached only after it is filled, so it reaches the tab with every item
            // already present.
            translationMemoryTab.Add(tasksGroup);
        }
    }
}
