using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Common.Shared
{
	/// <summary>
	/// Base of the filter settings pages: the page edits one settings object of its file type
	/// configuration in the settings bundle through one control. The settings are created (and
	/// loaded from the bundle) with the control, on the first GetControl.
	/// </summary>
	public abstract class AbstractFilterSettingsPage<TControl, TSettings> : IFilterSettingsPage, IFileTypeSettingsPage
		where TControl : Control, IFileTypeSettingsAware<TSettings>, new()
		where TSettings : FileTypeSettingsBase, new()
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public string HelpTopic { get; set; }

		public TControl Control { get; protected set; }

		public TSettings Settings { get; protected set; }

		public ISettingsBundle SettingsBundle { get; set; }

		public string FileTypeConfigurationId { get; set; }

		public IList<string> SubContentFileTypeConfigurationIds { get; set; }

		public virtual object GetControl()
		{
			if (Control == null)
			{
				// The settings come first: CreateAndInitializeControl hands them to the control.
				Settings = Settings ?? CreateAndInitializeSettings();
				Control = CreateAndInitializeControl();
			}
			return Control;
		}

		/// <summary>
		/// New settings, loaded from the bundle when the page has one; otherwise they keep their
		/// defaults.
		/// </summary>
		protected virtual TSettings CreateAndInitializeSettings()
		{
			var settings = new TSettings();
			if (SettingsBundle != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			return settings;
		}

		protected virtual TControl CreateAndInitializeControl()
		{
			return new TControl { Settings = Settings };
		}

		public virtual void OnActivate()
		{
		}

		public virtual void OnDeactivate()
		{
		}

		/// <summary>
		/// False keeps the dialog open; pages whose controls check their input override this.
		/// </summary>
		public virtual bool ValidateInput()
		{
			return true;
		}

		/// <summary>
		/// Writes the settings to the bundle under the file type configuration.
		/// </summary>
		public virtual void Save()
		{
			if (SettingsBundle != null)
			{
				Settings.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
		}

		/// <summary>
		/// Reloads the same settings object from the bundle, so a control holding it sees the
		/// stored values; pages then update their controls.
		/// </summary>
		public virtual void Refresh()
		{
			if (SettingsBundle != null)
			{
				Settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
		}

		/// <summary>
		/// Resets the settings object in place; pages then update their controls.
		/// </summary>
		public virtual void ResetToDefaults()
		{
			Settings.ResetToDefaults();
		}

		public void Dispose()
		{
			Control?.Dispose();
			Control = null;
		}
	}
}
