/*
 * A project filter that keeps projects due on or after a given day, comparing dates only, and
 * saves that day to a settings group as a string.
 */
using System;
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace MideLix.ProjectManagement.UI.Filters;

class DueDateFromFilter : AbstractProjectFilter
{
    private readonly DateTime? _dueDateFrom;
	private readonly ISettingsGroup _settingsGroup;

    public DueDateFromFilter(DateTime? dueDateFrom, ISettingsGroup settingsGroup)
	    : base(dueDateFrom.HasValue ? "ProjectDueDateFromFilter" : "", "ManagerViewProjectDueDateFromFilter")
    {
        _dueDateFrom = dueDateFrom;
		_settingsGroup = settingsGroup;
    }

    public override string Description => Id;

    public override void SaveFilter()
    {
	    // With no date, Nullable ToString gives an empty string; otherwise DateTime formats with
	    // the current culture.
	    _settingsGroup.GetSetting<string>(SettingId).Value = _dueDateFrom.ToString();
    }

    public override bool ShouldDisplay(IProject project)
    {
        if (_dueDateFrom.HasValue)
        {
	        // A DueDate of DateTime.MaxValue counts as having no due date, so such projects are
	        // hidden whenever a from-date is set.
	        if (project.DueDate != DateTime.MaxValue)
	        {
				return project.DueDate.Date >= _dueDateFrom.Value.Date;
			}
			return false;
        }

        return true;
    }
}
