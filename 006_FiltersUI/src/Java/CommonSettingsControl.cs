/*
 * Binds the Java resource common settings to check boxes and radio buttons. UpdateUI copies the
 * stored settings into the controls, and each CheckedChanged handler writes one value back. The
 * two line continuation conversion buttons sit in a panel that is enabled only while line
 * continuation is preserved. The three UTF-8 BOM radio buttons carry their enum value in Tag, and
 * their handlers store the value of whichever button becomes checked. Settings must be assigned
 * before any handler fires.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.JavaResource;

namespace Filters.UI.Java
{
	public partial class CommonSettingsControl : System.Windows.Forms.UserControl,
		IFileTypeSettingsAware<CommonSettings>
	{
		private CommonSettings generalSettings;

		public CommonSettingsControl()
		{
			InitializeComponent();

			// Setting the tags for the UTF-8 Bom behavior selection radio buttons.
			this.radioButtonPreserve.Tag = WriteUtf8BomType.Preserve;
			// The designer set string tags; these replace them with enum values, because the
			// handlers unbox Tag as WriteUtf8BomType and a string would make that cast throw.
			this.radioButtonAddIfMissing.Tag = WriteUtf8BomType.AddIfMissing;
			this.radioButtonRemoveIfPresent.Tag = WriteUtf8BomType.RemoveIfPresent;
		}

		public void UpdateUI()
		{
			cb_PreserveLineCont.Checked = generalSettings.PreserveLineContinuation;
			rb_ConvertToTag.Checked = generalSettings.IsConvertToTag;
			rb_ConvertToSoftLineBreak.Checked = generalSettings.IsConvertToSoftLineBreak;
			// The conversion choices stay visible but cannot be edited while line continuation is
			// not preserved.
			conversionOptionsPanel.Enabled = generalSettings.PreserveLineContinuation;
			cb_Escaped.Checked = generalSettings.ConvertEscapedCharsToTag;
			cb_Unicode.Checked = generalSettings.ConvertEscapedUnicode;

			switch (generalSettings.WriteUtf8Bom)
			{
				case WriteUtf8BomType.Preserve:
					radioButtonPreserve.Checked = true;
					break;
				case WriteUtf8BomType.AddIfMissing:
					radioButtonAddIfMissing.Checked = true;
					break;
				case WriteUtf8BomType.RemoveIfPresent:
					radioButtonRemoveIfPresent.Checked = true;
					break;
				// Any other value falls back to checking the Preserve button.
				default:
					radioButtonPreserve.Checked = true;
					break;
			}
		}

		private void cb_Escaped_CheckedChanged(object sender, System.EventArgs e)
		{
			generalSettings.ConvertEscapedCharsToTag = cb_Escaped.Checked;
		}

		private void cb_Unicode_CheckedChanged(object sender, System.EventArgs e)
		{
			generalSettings.ConvertEscapedUnicode = cb_Unicode.Checked;
		}

		/// <summary>
		/// Stores the flag and also enables or disables the conversion panel to match, as UpdateUI
		/// does.
		/// </summary>
		private void cb_PreserveLineCont_CheckedChanged(object sender, System.EventArgs e)
		{
			generalSettings.PreserveLineContinuation = cb_PreserveLineCont.Checked;
			conversionOptionsPanel.Enabled = cb_PreserveLineCont.Checked;
		}

		/// <summary>
		/// Only the button that becomes checked writes; the one being unchecked also raises the
		/// event but is ignored.
		/// </summary>
		private void rb_ConvertToTag_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rb_ConvertToTag.Checked)
			{
				generalSettings.IsConvertToTag = true;
			}
		}

		private void rb_ConvertToSoftLineBreak_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rb_ConvertToSoftLineBreak.Checked)
			{
				generalSettings.IsConvertToSoftLineBreak = true;
			}
		}

		/// <summary>
		/// Unboxes the enum Tag set in the constructor.
		/// </summary>
		private void radioButtonPreserve_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioButtonPreserve.Checked)
			{
				generalSettings.WriteUtf8Bom = (WriteUtf8BomType)this.radioButtonPreserve.Tag;
			}
		}

		private void radioButtonAddIfMissing_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioButtonAddIfMissing.Checked)
			{
				generalSettings.WriteUtf8Bom = (WriteUtf8BomType)this.radioButtonAddIfMissing.Tag;
			}
		}

		private void radioButtonRemoveIfPresent_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioButtonRemoveIfPresent.Checked)
			{
				generalSettings.WriteUtf8Bom = (WriteUtf8BomType)this.radioButtonRemoveIfPresent.Tag;
			}
		}

		public CommonSettings Settings
		{
			set
			{
				// Assigned before UpdateUI, because that method reads it and its Checked changes
				// fire handlers that write into it.
				this.generalSettings = value;
				this.UpdateUI();
			}
			get
			{
				return this.generalSettings;
			}
		}
	}
}
