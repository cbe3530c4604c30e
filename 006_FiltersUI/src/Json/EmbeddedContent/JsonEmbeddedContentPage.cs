/*
 * Settings page that hosts JsonEmbeddedContentControl and keeps it in step with the settings
 * bundle. Both control-creating methods refill one shared ParserSettings object from the bundle
 * and hand it to the control before Settings, whose setter redraws the control from it.
 * Activation, refresh and reset redraw the control, and Save pushes the control's list into the
 * settings before the base save.
 */
using System.Diagnostics.CodeAnalysis;
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Json.Settings;
using StringResources = Filters.UI.Json.Properties.Resources;

namespace Filters.UI.Json.EmbeddedContent
{
	public class JsonEmbeddedContentPage : AbstractFilterSettingsPage<JsonEmbeddedContentControl, EmbeddedContentSettings>
	{
		/// <summary>
		/// One instance, refilled in place, is shared with the control.
		/// </summary>
		private readonly ParserSettings _parserSettings = new ParserSettings();

		public JsonEmbeddedContentPage()
		{
			Id = "JsonEmbeddedContentSettings";
			Name = StringResources.EmbeddedContentProcessor_Name;
			HelpTopic = "Json_EmbeddedContent";
		}

		[SuppressMessage("ReSharper", "ExceptionNotDocumented", Justification = "Cognitive complexity")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Cognitive complexity")]
		public override object GetControl()
		{
			var jsonEmbeddedContentControl = base.GetControl() as JsonEmbeddedContentControl;
			_parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			if (jsonEmbeddedContentControl == null)
			{
				return null;
			}

			// ParserSettings goes first because assigning Settings runs UpdateControl, which reads
			// it; SettingsBundle and FileTypeConfigurationId are set here for UpdateSettings to
			// save with.
			jsonEmbeddedContentControl.ParserSettings = _parserSettings;
			jsonEmbeddedContentControl.Settings = Settings;
			jsonEmbeddedContentControl.SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds;
			jsonEmbeddedContentControl.SettingsBundle = SettingsBundle;
			jsonEmbeddedContentControl.FileTypeConfigurationId = FileTypeConfigurationId;
			return jsonEmbeddedContentControl;
		}

		[SuppressMessage("ReSharper", "ExceptionNotDocumented", Justification = "Cognitive complexity")]
		protected override JsonEmbeddedContentControl CreateAndInitializeControl()
		{
			_parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			return new JsonEmbeddedContentControl
			{
				ParserSettings = _parserSettings,
				Settings = Settings,
				SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds
			};
		}

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			Control.UpdateControl();
		}

		public override void Refresh()
		{
			base.Refresh();
			Control.UpdateControl();
		}

		public override void OnActivate()
		{
			base.OnActivate();
			Control.UpdateControl();
		}

		public override void Save()
		{
			// The control's list is copied into Settings before the base save runs.
			Control.UpdateSettings();
			base.Save();
		}
	}
}
