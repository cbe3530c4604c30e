namespace MideLix.ProjectManagement.UI {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MideLix.ProjectManagement.UI.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ActionName_AddFiles {
            get {
                return ResourceManager.GetString("ActionName_AddFiles", resourceCulture);
            }
        }
        
        public static string ActionName_CompleteProject {
            get {
                return ResourceManager.GetString("ActionName_CompleteProject", resourceCulture);
            }
        }
        
        public static string ActionName_CreateProjectPackage {
            get {
                return ResourceManager.GetString("ActionName_CreateProjectPackage", resourceCulture);
            }
        }
        
        public static string ActionName_CreateProjectTemplate {
            get {
                return ResourceManager.GetString("ActionName_CreateProjectTemplate", resourceCulture);
            }
        }
        
        public static string ActionName_CreateReturnPackage {
            get {
                return ResourceManager.GetString("ActionName_CreateReturnPackage", resourceCulture);
            }
        }
        
        public static string ActionName_NewProject {
            get {
                return ResourceManager.GetString("ActionName_NewProject", resourceCulture);
            }
        }
        
        public static string ActionName_OpenInSeparateTab {
            get {
                return ResourceManager.GetString("ActionName_OpenInSeparateTab", resourceCulture);
            }
        }
        
        public static string ActionName_OpenPackage {
            get {
                return ResourceManager.GetString("ActionName_OpenPackage", resourceCulture);
            }
        }
        
        public static string ActionName_OpenProject {
            get {
                return ResourceManager.GetString("ActionName_OpenProject", resourceCulture);
            }
        }
        
        public static string ActionName_OpenProjectFolder {
            get {
                return ResourceManager.GetString("ActionName_OpenProjectFolder", resourceCulture);
            }
        }
        
        public static string ActionName_ProjectSettings {
            get {
                return ResourceManager.GetString("ActionName_ProjectSettings", resourceCulture);
            }
        }
        
        public static string ActionName_PublishProject {
            get {
                return ResourceManager.GetString("ActionName_PublishProject", resourceCulture);
            }
        }
        
        public static string ActionName_RemoveProject {
            get {
                return ResourceManager.GetString("ActionName_RemoveProject", resourceCulture);
            }
        }
        
        public static string ActionName_RevertToInProgress {
            get {
                return ResourceManager.GetString("ActionName_RevertToInProgress", resourceCulture);
            }
        }
        
        public static string ActionName_Review {
            get {
                return ResourceManager.GetString("ActionName_Review", resourceCulture);
            }
        }
        
        public static string ActionName_SaveToCloud {
            get {
                return ResourceManager.GetString("ActionName_SaveToCloud", resourceCulture);
            }
        }
        
        public static string ActionName_SignOff {
            get {
                return ResourceManager.GetString("ActionName_SignOff", resourceCulture);
            }
        }
        
        public static string ActionName_Translate {
            get {
                return ResourceManager.GetString("ActionName_Translate", resourceCulture);
            }
        }
        
        public static string ActionName_UnpublishProject {
            get {
                return ResourceManager.GetString("ActionName_UnpublishProject", resourceCulture);
            }
        }
        
        public static string AddBilingualFiles_DifferentSourceLanguage {
            get {
                return ResourceManager.GetString("AddBilingualFiles_DifferentSourceLanguage", resourceCulture);
            }
        }
        
        public static string AddBilingualFiles_NoMatchingTargetLanguage {
            get {
                return ResourceManager.GetString("AddBilingualFiles_NoMatchingTargetLanguage", resourceCulture);
            }
        }
        
        public static string AddBilingualFiles_SameSourceAndTarget {
            get {
                return ResourceManager.GetString("AddBilingualFiles_SameSourceAndTarget", resourceCulture);
            }
        }
        
        public static string AddFilesCommand_Name {
            get {
                return ResourceManager.GetString("AddFilesCommand_Name", resourceCulture);
            }
        }
        
        public static string AddFilesCommand_ToolTip {
            get {
                return ResourceManager.GetString("AddFilesCommand_ToolTip", resourceCulture);
            }
        }
        
        public static string AnalysisStatistics_AllLanguagePairs {
            get {
                return ResourceManager.GetString("AnalysisStatistics_AllLanguagePairs", resourceCulture);
            }
        }
        
        public static string AnalysisStatistics_AllSelectedFiles {
            get {
                return ResourceManager.GetString("AnalysisStatistics_AllSelectedFiles", resourceCulture);
            }
        }
        
        public static string AnalysisStatistics_Files_MainColumnCaption {
            get {
                return ResourceManager.GetString("AnalysisStatistics_Files_MainColumnCaption", resourceCulture);
            }
        }
        
        public static string AnalysisStatistics_Project_MainColumnCaption {
            get {
                return ResourceManager.GetString("AnalysisStatistics_Project_MainColumnCaption", resourceCulture);
            }
        }
        
        public static string AnalysisStatisticsComparison_FileCount {
            get {
                return ResourceManager.GetString("AnalysisStatisticsComparison_FileCount", resourceCulture);
            }
        }
        
        public static string AnalysisStatisticsComparison_Title {
            get {
                return ResourceManager.GetString("AnalysisStatisticsComparison_Title", resourceCulture);
            }
        }
        
        public static string AnalysisView_ViewFileComparison {
            get {
                return ResourceManager.GetString("AnalysisView_ViewFileComparison", resourceCulture);
            }
        }
        
        public static string AnalysisView_ViewProjectComparison {
            get {
                return ResourceManager.GetString("AnalysisView_ViewProjectComparison", resourceCulture);
            }
        }
        
        public static string Attributes_ExceptionMessage {
            get {
                return ResourceManager.GetString("Attributes_ExceptionMessage", resourceCulture);
            }
        }
        
        public static string BatchTask_Custom {
            get {
                return ResourceManager.GetString("BatchTask_Custom", resourceCulture);
            }
        }
        
        public static string ConfirmationStatistics_AllLanguages {
            get {
                return ResourceManager.GetString("ConfirmationStatistics_AllLanguages", resourceCulture);
            }
        }
        
        public static string ConfirmationStatistics_Table_Count {
            get {
                return ResourceManager.GetString("ConfirmationStatistics_Table_Count", resourceCulture);
            }
        }
        
        public static string ConfirmationStatistics_Table_CountAndPercentage {
            get {
                return ResourceManager.GetString("ConfirmationStatistics_Table_CountAndPercentage", resourceCulture);
            }
        }
        
        public static string ConfirmationStatistics_Table_Percentage {
            get {
                return ResourceManager.GetString("ConfirmationStatistics_Table_Percentage", resourceCulture);
            }
        }
        
        public static string CustomFields_Title {
            get {
                return ResourceManager.GetString("CustomFields_Title", resourceCulture);
            }
        }
        
        public static string ExpanderButton_AnalisysStatistics {
            get {
                return ResourceManager.GetString("ExpanderButton_AnalisysStatistics", resourceCulture);
            }
        }
        
        public static string ExpanderButton_ConfirmationStatstics {
            get {
                return ResourceManager.GetString("ExpanderButton_ConfirmationStatstics", resourceCulture);
            }
        }
        
        public static string ExpanderButton_CustomAttributes {
            get {
                return ResourceManager.GetString("ExpanderButton_CustomAttributes", resourceCulture);
            }
        }
        
        public static string ExpanderButton_Details {
            get {
                return ResourceManager.GetString("ExpanderButton_Details", resourceCulture);
            }
        }
        
        public static string ExpanderButton_FolderStructure {
            get {
                return ResourceManager.GetString("ExpanderButton_FolderStructure", resourceCulture);
            }
        }
        
        public static string ExpanderButton_GanttChart {
            get {
                return ResourceManager.GetString("ExpanderButton_GanttChart", resourceCulture);
            }
        }
        
        public static string ExpanderButton_Notifications {
            get {
                return ResourceManager.GetString("ExpanderButton_Notifications", resourceCulture);
            }
        }
        
        public static string ExpanderButton_TaskHistory {
            get {
                return ResourceManager.GetString("ExpanderButton_TaskHistory", resourceCulture);
            }
        }
        
        public static string FileAttributes_Title {
            get {
                return ResourceManager.GetString("FileAttributes_Title", resourceCulture);
            }
        }
        
        public static string FilesCount_Translatable {
            get {
                return ResourceManager.GetString("FilesCount_Translatable", resourceCulture);
            }
        }
        
        public static string FilesCount_Translatable_Localizable_Reference {
            get {
                return ResourceManager.GetString("FilesCount_Translatable_Localizable_Reference", resourceCulture);
            }
        }
        
        public static string FilesCount_Translatable_Reference {
            get {
                return ResourceManager.GetString("FilesCount_Translatable_Reference", resourceCulture);
            }
        }
        
        public static string FilesCountText {
            get {
                return ResourceManager.GetString("FilesCountText", resourceCulture);
            }
        }
        
        public static string FileTaskAction_NoFilesSelected {
            get {
                return ResourceManager.GetString("FileTaskAction_NoFilesSelected", resourceCulture);
            }
        }
        
        public static string FileTaskAction_NoSupportedFiles {
            get {
                return ResourceManager.GetString("FileTaskAction_NoSupportedFiles", resourceCulture);
            }
        }
        
        public static string FileTaskAction_SomeUnsupportedFiles {
            get {
                return ResourceManager.GetString("FileTaskAction_SomeUnsupportedFiles", resourceCulture);
            }
        }
        
        public static string FilteredProjectsCount {
            get {
                return ResourceManager.GetString("FilteredProjectsCount", resourceCulture);
            }
        }
        
        public static string FilterProjects_EndDateValidation {
            get {
                return ResourceManager.GetString("FilterProjects_EndDateValidation", resourceCulture);
            }
        }
        
        public static string FilterProjects_PluralActiveFilters {
            get {
                return ResourceManager.GetString("FilterProjects_PluralActiveFilters", resourceCulture);
            }
        }
        
        public static string FilterProjects_SingleActiveFilters {
            get {
                return ResourceManager.GetString("FilterProjects_SingleActiveFilters", resourceCulture);
            }
        }
        
        public static string FilterProjects_StartDateValidation {
            get {
                return ResourceManager.GetString("FilterProjects_StartDateValidation", resourceCulture);
            }
        }
        
        public static string FilterView_UserQuestion {
            get {
                return ResourceManager.GetString("FilterView_UserQuestion", resourceCulture);
            }
        }
        
        public static string GeneralNotifications_Count {
            get {
                return ResourceManager.GetString("GeneralNotifications_Count", resourceCulture);
            }
        }
        
        public static string GroupedFiles_CannotOpenProject {
            get {
                return ResourceManager.GetString("GroupedFiles_CannotOpenProject", resourceCulture);
            }
        }
        
        public static string GroupedFiles_CannotOpenProject_Details {
            get {
                return ResourceManager.GetString("GroupedFiles_CannotOpenProject_Details", resourceCulture);
            }
        }
        
        public static string GroupedFiles_CannotOpenProject_ProjectsView {
            get {
                return ResourceManager.GetString("GroupedFiles_CannotOpenProject_ProjectsView", resourceCulture);
            }
        }
        
        public static string GroupedFiles_CannotOpenProject_SwitchDetails {
            get {
                return ResourceManager.GetString("GroupedFiles_CannotOpenProject_SwitchDetails", resourceCulture);
            }
        }
        
        public static string GroupedFiles_NotAssignedStudioTasksDescription {
            get {
                return ResourceManager.GetString("GroupedFiles_NotAssignedStudioTasksDescription", resourceCulture);
            }
        }
        
        public static string GroupedFiles_NotAssignedStudioTasksTitle {
            get {
                return ResourceManager.GetString("GroupedFiles_NotAssignedStudioTasksTitle", resourceCulture);
            }
        }
        
        public static string GroupedFiles_NotDownloadedCloudProjectDescription {
            get {
                return ResourceManager.GetString("GroupedFiles_NotDownloadedCloudProjectDescription", resourceCulture);
            }
        }
        
        public static string GroupedFiles_NotDownloadedCloudProjectTitle {
            get {
                return ResourceManager.GetString("GroupedFiles_NotDownloadedCloudProjectTitle", resourceCulture);
            }
        }
        
        public static string GroupedProjectFiles_SourceFilesDataGrid {
            get {
                return ResourceManager.GetString("GroupedProjectFiles_SourceFilesDataGrid", resourceCulture);
            }
        }
        
        public static string GroupedProjectFiles_SourceMergedFilesDataGrid {
            get {
                return ResourceManager.GetString("GroupedProjectFiles_SourceMergedFilesDataGrid", resourceCulture);
            }
        }
        
        public static string GroupedProjectFiles_TargetFilesDataGrid {
            get {
                return ResourceManager.GetString("GroupedProjectFiles_TargetFilesDataGrid", resourceCulture);
            }
        }
        
        public static string GroupedProjectFiles_TargetMergedFilesDataGrid {
            get {
                return ResourceManager.GetString("GroupedProjectFiles_TargetMergedFilesDataGrid", resourceCulture);
            }
        }
        
        public static string GroupedProjectFiles_ToggleChildFiles {
            get {
                return ResourceManager.GetString("GroupedProjectFiles_ToggleChildFiles", resourceCulture);
            }
        }
        
        public static string Manager_Description {
            get {
                return ResourceManager.GetString("Manager_Description", resourceCulture);
            }
        }
        
        public static string Manager_DetailsViewPart_Description {
            get {
                return ResourceManager.GetString("Manager_DetailsViewPart_Description", resourceCulture);
            }
        }
        
        public static string Manager_DetailsViewPart_Name {
            get {
                return ResourceManager.GetString("Manager_DetailsViewPart_Name", resourceCulture);
            }
        }
        
        public static string Manager_Name {
            get {
                return ResourceManager.GetString("Manager_Name", resourceCulture);
            }
        }
        
        public static string ManagerView_BatchTasks_GroupTitle {
            get {
                return ResourceManager.GetString("ManagerView_BatchTasks_GroupTitle", resourceCulture);
            }
        }
        
        public static string OpenProjectFolder_GeneralError {
            get {
                return ResourceManager.GetString("OpenProjectFolder_GeneralError", resourceCulture);
            }
        }
        
        public static string OpenProjectFolder_ProjectNotFoundMessage {
            get {
                return ResourceManager.GetString("OpenProjectFolder_ProjectNotFoundMessage", resourceCulture);
            }
        }
        
        public static string ProjecsList_NoPreviewInfo {
            get {
                return ResourceManager.GetString("ProjecsList_NoPreviewInfo", resourceCulture);
            }
        }
        
        public static string ProjectAttributes_Tile {
            get {
                return ResourceManager.GetString("ProjectAttributes_Tile", resourceCulture);
            }
        }
        
        public static string ProjectConfirmationStatics_PieChartToolTip {
            get {
                return ResourceManager.GetString("ProjectConfirmationStatics_PieChartToolTip", resourceCulture);
            }
        }
        
        public static string ProjectConfirmationStatistics_Draft {
            get {
                return ResourceManager.GetString("ProjectConfirmationStatistics_Draft", resourceCulture);
            }
        }
        
        public static string ProjectConfirmationStatistics_NotTranslated {
            get {
                return ResourceManager.GetString("ProjectConfirmationStatistics_NotTranslated", resourceCulture);
            }
        }
        
        public static string ProjectConfirmationStatistics_Reviewed {
            get {
                return ResourceManager.GetString("ProjectConfirmationStatistics_Reviewed", resourceCulture);
            }
        }
        
        public static string ProjectConfirmationStatistics_SignedOff {
            get {
                return ResourceManager.GetString("ProjectConfirmationStatistics_SignedOff", resourceCulture);
            }
        }
        
        public static string ProjectConfirmationStatistics_Translated {
            get {
                return ResourceManager.GetString("ProjectConfirmationStatistics_Translated", resourceCulture);
            }
        }
        
        public static string ProjectNotDownloadedText {
            get {
                return ResourceManager.GetString("ProjectNotDownloadedText", resourceCulture);
            }
        }
        
        public static string ProjectsList_EmptyProjectsList_CreateAProjectLink {
            get {
                return ResourceManager.GetString("ProjectsList_EmptyProjectsList_CreateAProjectLink", resourceCulture);
            }
        }
        
        public static string ProjectsList_EmptyProjectsList_StartTranslating {
            get {
                return ResourceManager.GetString("ProjectsList_EmptyProjectsList_StartTranslating", resourceCulture);
            }
        }
        
        public static string ProjectsList_EmptyProjectsList_Title {
            get {
                return ResourceManager.GetString("ProjectsList_EmptyProjectsList_Title", resourceCulture);
            }
        }
        
        public static string ProjectsList_NoPreviewTitle {
            get {
                return ResourceManager.GetString("ProjectsList_NoPreviewTitle", resourceCulture);
            }
        }
        
        public static string ProjectsManagerViewViewModel_AlphabeticallyText {
            get {
                return ResourceManager.GetString("ProjectsManagerViewViewModel_AlphabeticallyText", resourceCulture);
            }
        }
        
        public static string ProjectsManagerViewViewModel_CreationDateText {
            get {
                return ResourceManager.GetString("ProjectsManagerViewViewModel_CreationDateText", resourceCulture);
            }
        }
        
        public static string ProjectsManagerViewViewModel_DueDateText {
            get {
                return ResourceManager.GetString("ProjectsManagerViewViewModel_DueDateText", resourceCulture);
            }
        }
        
        public static string ProjectsManagerViewViewModel_WordCountText {
            get {
                return ResourceManager.GetString("ProjectsManagerViewViewModel_WordCountText", resourceCulture);
            }
        }
        
        public static string ReportRendererNotFound {
            get {
                return ResourceManager.GetString("ReportRendererNotFound", resourceCulture);
            }
        }
        
        public static string ReportsExplorerBarView_Select {
            get {
                return ResourceManager.GetString("ReportsExplorerBarView_Select", resourceCulture);
            }
        }
        
        public static string ReportsExplorerBarView_SwitchButton {
            get {
                return ResourceManager.GetString("ReportsExplorerBarView_SwitchButton", resourceCulture);
            }
        }
        
        public static string ReportsMultipleLanguages {
            get {
                return ResourceManager.GetString("ReportsMultipleLanguages", resourceCulture);
            }
        }
        
        public static string ReportsViewModel_DeleteReport {
            get {
                return ResourceManager.GetString("ReportsViewModel_DeleteReport", resourceCulture);
            }
        }
        
        public static string ReportsViewModel_DeleteReport_Question {
            get {
                return ResourceManager.GetString("ReportsViewModel_DeleteReport_Question", resourceCulture);
            }
        }
        
        public static string ReportsViewModel_Removed {
            get {
                return ResourceManager.GetString("ReportsViewModel_Removed", resourceCulture);
            }
        }
        
        public static string RevertToInProgressCommand_Question {
            get {
                return ResourceManager.GetString("RevertToInProgressCommand_Question", resourceCulture);
            }
        }
        
        public static string SelectedProjectsCountText {
            get {
                return ResourceManager.GetString("SelectedProjectsCountText", resourceCulture);
            }
        }
        
        public static string Studio_PushNotificationGroupTitle {
            get {
                return ResourceManager.GetString("Studio_PushNotificationGroupTitle", resourceCulture);
            }
        }
        
        public static string TargetLanguageFile_PressEnterToOpenInEditor {
            get {
                return ResourceManager.GetString("TargetLanguageFile_PressEnterToOpenInEditor", resourceCulture);
            }
        }
        
        public static string TaskDetailModel_AssignedByCaption {
            get {
                return ResourceManager.GetString("TaskDetailModel_AssignedByCaption", resourceCulture);
            }
        }
        
        public static string TaskDetailModel_AssignedToCaption {
            get {
                return ResourceManager.GetString("TaskDetailModel_AssignedToCaption", resourceCulture);
            }
        }
        
        public static string TaskDetailModel_CompletedAtCaption {
            get {
                return ResourceManager.GetString("TaskDetailModel_CompletedAtCaption", resourceCulture);
            }
        }
        
        public static string TaskDetailModel_CreatedAtCaption {
            get {
                return ResourceManager.GetString("TaskDetailModel_CreatedAtCaption", resourceCulture);
            }
        }
        
        public static string TaskDetailModel_CreatedByCaption {
            get {
                return ResourceManager.GetString("TaskDetailModel_CreatedByCaption", resourceCulture);
            }
        }
        
        public static string TaskDetailModel_DueDateCaption {
            get {
                return ResourceManager.GetString("TaskDetailModel_DueDateCaption", resourceCulture);
            }
        }
        
        public static string TaskDetailModel_StartedAtCaption {
            get {
                return ResourceManager.GetString("TaskDetailModel_StartedAtCaption", resourceCulture);
            }
        }
        
        public static string TaskDetailModel_TaskNameCaption {
            get {
                return ResourceManager.GetString("TaskDetailModel_TaskNameCaption", resourceCulture);
            }
        }
        
        public static string TaskDetailModel_TaskTypeCaption {
            get {
                return ResourceManager.GetString("TaskDetailModel_TaskTypeCaption", resourceCulture);
            }
        }
        
        public static string TaskListView_AutomaticTask {
            get {
                return ResourceManager.GetString("TaskListView_AutomaticTask", resourceCulture);
            }
        }
        
        public static string TaskListView_CloudAutomaticTask {
            get {
                return ResourceManager.GetString("TaskListView_CloudAutomaticTask", resourceCulture);
            }
        }
        
        public static string TaskListView_CloudManualTask {
            get {
                return ResourceManager.GetString("TaskListView_CloudManualTask", resourceCulture);
            }
        }
        
        public static string TaskListView_ExpandTaskDetails {
            get {
                return ResourceManager.GetString("TaskListView_ExpandTaskDetails", resourceCulture);
            }
        }
        
        public static string TaskListView_FileTaskHistory_Title {
            get {
                return ResourceManager.GetString("TaskListView_FileTaskHistory_Title", resourceCulture);
            }
        }
        
        public static string TaskListView_ManualTask {
            get {
                return ResourceManager.GetString("TaskListView_ManualTask", resourceCulture);
            }
        }
        
        public static string TaskListView_OpenTaskOutcome {
            get {
                return ResourceManager.GetString("TaskListView_OpenTaskOutcome", resourceCulture);
            }
        }
        
        public static string TaskListView_ProjectTaskHistory_Title {
            get {
                return ResourceManager.GetString("TaskListView_ProjectTaskHistory_Title", resourceCulture);
            }
        }
        
        public static string TaskListView_ViewTaskDetails {
            get {
                return ResourceManager.GetString("TaskListView_ViewTaskDetails", resourceCulture);
            }
        }
        
        public static string Watermark_SearchFiles {
            get {
                return ResourceManager.GetString("Watermark_SearchFiles", resourceCulture);
            }
        }
        
        public static string SearchFiles_ItemsFound {
            get {
                return ResourceManager.GetString("SearchFiles_ItemsFound", resourceCulture);
            }
        }
        
        public static string SearchFiles_NoItemsFound {
            get {
                return ResourceManager.GetString("SearchFiles_NoItemsFound", resourceCulture);
            }
        }
        
        public static string Watermark_SearchProject
        {
            get
            {
                return ResourceManager.GetString("Watermark_SearchProject", resourceCulture);
            }
        }
        
        public static string WordCount_WordsCaption {
            get {
                return ResourceManager.GetString("WordCount_WordsCaption", resourceCulture);
            }
        }
        
        public static string TaskStatus_Assigned {
            get {
                return ResourceManager.GetString("TaskStatus_Assigned", resourceCulture);
            }
        }
        
        public static string TaskStatus_Started {
            get {
                return ResourceManager.GetString("TaskStatus_Started", resourceCulture);
            }
        }
        
        public static string TaskStatus_Completed {
            get {
                return ResourceManager.GetString("TaskStatus_Completed", resourceCulture);
            }
        }
        
        public static string TaskStatus_Failed {
            get {
                return ResourceManager.GetString("TaskStatus_Failed", resourceCulture);
            }
        }
        
        public static string TaskStatus_Cancelled {
            get {
                return ResourceManager.GetString("TaskStatus_Cancelled", resourceCulture);
            }
        }
        
        public static string TaskStatus_Skipped {
            get {
                return ResourceManager.GetString("TaskStatus_Skipped", resourceCulture);
            }
        }
        
        public static string OneStep_FileUsage_Translatable {
            get {
                return ResourceManager.GetString("OneStep_FileUsage_Translatable", resourceCulture);
            }
        }
        
        public static string OneStep_FileUsage_Reference {
            get {
                return ResourceManager.GetString("OneStep_FileUsage_Reference", resourceCulture);
            }
        }
        
        public static string ConfirmationStatistics_PartialStatistics {
            get {
                return ResourceManager.GetString("ConfirmationStatistics_PartialStatistics", resourceCulture);
            }
        }
    }
}
