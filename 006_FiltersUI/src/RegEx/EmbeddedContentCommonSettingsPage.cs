/*
 * Settings page that presents CommonSettings through an EmbeddedContentCommonSettingsControl,
 * under its own id, display name and help topic.
 */
using System.Windows.Forms;
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	public class EmbeddedContentCommonSettingsPage : AbstractFilterSettingsPage<EmbeddedContentCommonSettingsControl, CommonSettings>
	{
		public EmbeddedContentCommonSettingsPage()
		{
			Id       = "Regex_EmbeddedContentCommonSettings";
			Name     = StringResources.EmbeddedContentProcessor_Name;
            HelpTopic = "RegEx_Other_Settings";
		}

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // UpdateControl runs after the base reset so the radio buttons and checkbox show the
            // settings' current values.
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            // Same re-read after a refresh.
            Control.UpdateControl();
        }
    }
}
