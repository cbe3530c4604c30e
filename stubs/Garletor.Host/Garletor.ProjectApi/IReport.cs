// Stand-in for the studio platform's task report.
using System;

namespace Garletor.ProjectApi
{
    public interface IReport
    {
        Guid Guid { get; }
        string Name { get; }
        IAutomaticTask Task { get; }
        ITaskTemplate TaskTemplate { get; }
        ILanguageDirection LanguageDirection { get; }
        ReportFormat[] AvailableFormats { get; }
        byte[] RenderReport(ReportFormat format);
        void Delete();
    }
}
