using System.Windows.Forms.Design;
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
	public class QuickTagsSettingsPage : AbstractFilterSettingsPage<QuickTagsSettingsPageControl, QuickInsertsSettings>
	{
		private IElementInfo[] _elements;
		protected bool _showTags = false;
		private bool _allowEdit = true;

		public QuickTagsSettingsPage()
		{
			Id = "QuickInserts_Settings";
			Name = StringResources.QuickInsertsSettingsPage_Name;
            HelpTopic = "QuickInsert";
		}

		public IElementInfo[] Elements
		{
			get { return _elements; }
			set
			{
				// The value is stored even before the control exists, so GetControl can pass it on
				// once the control is created.
				_elements = value;
				// in case the element set changes - update the control as well
				if (Control != null)
				{
					Control.Elements = _elements;
				}
			}
		}

		// Do we need to show code members?
		public bool ShowTags
		{
			get { return _showTags;  }
			set { _showTags = value;  }
		}

		/// <summary>
		/// display the edit button for quick taggs?
		/// </summary>
		public bool AllowEdit
		{
			get { return _allowEdit; }
			set
			{
				_allowEdit = value;
				// in case the value changes - update the control as well
				if (Control != null)
				{
					Control.AllowEdit = _allowEdit;
				}
			}
		}

		/// <summary>
		/// Returns the user control that makes up the NUI.
		/// </summary>
		/// <returns></returns>
		public override object GetControl()
		{
		    // The base call creates the control on first use. The stored options are then pushed
		    // on every call, so the control always reflects the page's current values.
		    if (Control == null) 
		    {
		        base.GetControl();

		    }

            Control.Elements = _elements;
			// ShowTags is only applied here, because its setter does not update an existing
			// control.
			Control.ShowTags = _showTags;
			Control.AllowEdit = _allowEdit;

            return Control;
		}

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // The control is refreshed after the base reset so it shows the restored settings,
            // which assumes the control has already been created.
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }
	}
}
