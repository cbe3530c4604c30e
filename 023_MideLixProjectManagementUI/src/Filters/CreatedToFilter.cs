/*
 * A project filter that keeps projects created on or before a given day, comparing dates only, and
 * saves that day to a settings group as a string.
 */
using System;
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace MideLix.ProjectManagement.UI.Filters;

class CreatedToFilter : AbstractProjectFilter
{
    private readonly DateTime? _createdTo;
	private readonly ISettingsGroup _settingsGroup;

    /// <summary>
    /// With no date, the first base argument is an empty string instead of the filter name.
    /// </summary>
    public CreatedToFilter(DateTime? createdTo, ISettingsGroup settingsGroup) : base(createdTo.HasValue ? "ProjectCreatedToFilter" : "", "ManagerViewProjectCreatedToFilter")
    {
        _createdTo = createdTo;
		_settingsGroup = settingsGroup;
    }

    public override string Description => Id;

    public override void SaveFilter()
    {
	    // With no date, Nullable ToString gives an empty string; otherwise DateTime formats with
	    // the current culture.
	    _settingsGroup.GetSetting<string>(SettingId).Value = _createdTo.ToString();
    }

    public override bool ShouldDisplay(IProject project)
    {
        if (_createdTo.HasValue)
        {
	        // Times are dropped, so any project created during the to-day itself still passes.
	        return project.CreatedAt.Date <= _createdTo.Value.Date;
        }

        return true;
    }
}
