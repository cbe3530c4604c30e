// Stand-in for the studio platform's project: the members the manager view reads and calls.
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.ProjectApi
{
    public interface IProject
    {
        Guid Guid { get; }
        string Name { get; }
        string Description { get; }
        string Customer { get; }
        string LocalDataFolder { get; }
        DateTime CreatedAt { get; }
        DateTime DueDate { get; set; }
        ProjectType ProjectType { get; }
        ProjectStatus Status { get; }
        bool IsProjectDisabled { get; }
        bool IsLCProject { get; }
        bool IsCloudBased { get; }
        bool IsPublished { get; }
        bool IsSecure { get; }
        bool IsInPlace { get; }
        bool Exists { get; }
        string IconPath { get; }
        Language SourceLanguage { get; }
        Language[] TargetLanguages { get; }
        IProjectsProvider ProjectsProvider { get; }
        IAutomaticTask[] AutomaticTasks { get; }
        IManualTask[] ManualTasks { get; }
        ISettingsBundle Settings { get; }
        IPublishProjectOperation PublishProjectOperation { get; }
        IFileTypeConfiguration FileTypeConfiguration { get; }
        IAnalysisStatistics AnalysisStatistics { get; }
        IConfirmationStatistics ConfirmationStatistics { get; }

        ITranslatableFile[] GetTranslatableFiles();
        ITranslatableFile[] GetTranslatableFiles(Language language);
        IProjectFile[] GetProjectFiles(Func<IProjectFile, bool> predicate);
        bool AllowsOperation(string operationId);
        IOperationResult ExecuteOperation(string operationId, object parameter);
        void Save();
    }
}
