/*
 * A project filter that keeps projects due on or before a given day, comparing dates only, and
 * saves that day to a settings group as a string.
 */
using System;
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace MideLix.ProjectManagement.UI.Filters;

class DueDateToFilter : AbstractProjectFilter
{
    private readonly DateTime? _dueDateTo;
	private readonly ISettingsGroup _settingsGroup;

    /// <summary>
    /// With no date, the first base argument is an empty string instead of the filter name.
    /// </summary>
    public DueDateToFilter(DateTime? dueDateTo, ISettingsGroup settingsGroup) : base(dueDateTo.HasValue ? "ProjectDueDateToFilter" : "", "ManagerViewProjectDueDateToFilter")
    {
        _dueDateTo = dueDateTo;
		_settingsGroup = settingsGroup;
    }

    public override string Description => Id;

    public override void SaveFilter()
    {
	    // With no date, Nullable ToString gives an empty string; otherwise DateTime formats with
	    // the current culture.
	    _settingsGroup.GetSetting<string>(SettingId).Value = _dueDateTo.ToString();
    }

    public override bool ShouldDisplay(IProject project)
    {
        if (_dueDateTo.HasValue)
        {
	        // Only dates are compared; DateTime.MaxValue gets no special case, so such a project
	        // fails unless the to-date is that same last day.
	        return project.DueDate.Date <= _dueDateTo.Value.Date;
        }

        return true;
    }
}
