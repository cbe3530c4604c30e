/*
 * A project filter that keeps projects created on or after a given day, comparing dates only, and
 * saves that day to a settings group as a string.
 */
using System;
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace MideLix.ProjectManagement.UI.Filters;

class CreatedFromFilter : AbstractProjectFilter
{
    private readonly DateTime? _createdFrom;
	private readonly ISettingsGroup _settingsGroup;

    /// <summary>
    /// With no date, the first base argument is an empty string instead of the filter name.
    /// </summary>
    public CreatedFromFilter(DateTime? createdFrom, ISettingsGroup settingsGroup) : base(createdFrom.HasValue ? "ProjectCreatedFromFilter" : "", "ManagerViewProjectCreatedFromFilter")
    {
        _createdFrom = createdFrom;
		_settingsGroup = settingsGroup;
    }

    public override string Description => Id;

    public override void SaveFilter()
    {
	    // With no date, Nullable ToString gives an empty string; otherwise DateTime formats with
	    // the current culture.
	    _settingsGroup.GetSetting<string>(SettingId).Value = _createdFrom.ToString();
    }

    public override bool ShouldDisplay(IProject project)
    {
        if (_createdFrom.HasValue)
        {
	        // Both sides are cut to midnight, so a project created late on the from-day still
	        // passes.
	        return project.CreatedAt.Date >= _createdFrom.Value.Date;
        }

        return true;
    }
}
