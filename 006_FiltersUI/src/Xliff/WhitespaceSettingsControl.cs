/*
 * Shows a WhitespaceSettings object as three radio buttons and copies the choice back into it.
 * Assigning Settings stores the object and checks the matching button. Reading Settings first
 * writes the checked button into that same object and then returns it. The object must therefore
 * be assigned before UpdateControl or UpdateSettings runs, since both dereference it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Xliff
{
    public class WhitespaceSettingsControl : UserControl, IFileTypeSettingsAware<WhitespaceSettings>
    {
        private WhitespaceSettings _settings;

		public WhitespaceSettingsControl()
		{
			InitializeComponent();
		}

        #region IFileTypeSettingsAware<WhitespaceSettings> Members

        /// <summary>
        /// Preserve and any value outside the three known cases both check the preserve button.
        /// Checking one radio button in the group clears the others.
        /// </summary>
        internal void UpdateControl()
		{
			// update accordingly
			switch ( _settings.Whitespace )
			{
				case WhitespaceHandling.Normalize:
					rdNormaizeUnless.Checked = true;
					break;

				case WhitespaceHandling.Preserve:
					rdAlwaysPreserve.Checked = true;
					break;

				case WhitespaceHandling.NormalizeAlways:
					rdAlwaysNormalize.Checked = true;
					break;

				default:
					rdAlwaysPreserve.Checked = true;
					break;
			}
		}

        /// <summary>
        /// Tests the buttons in a fixed order, always-normalize and then normalize-unless, and
        /// treats anything else as Preserve. Exactly one handling value is written even if no
        /// button is checked.
        /// </summary>
        internal void UpdateSettings()
		{
			// update accordingly
			if ( rdAlwaysNormalize.Checked )
				_settings.Whitespace = WhitespaceHandling.NormalizeAlways;
			else if ( rdNormaizeUnless.Checked )
				_settings.Whitespace = WhitespaceHandling.Normalize;
			else
				_settings.Whitespace = WhitespaceHandling.Preserve;
		}

        public WhitespaceSettings Settings
        {
            get
            {
                UpdateSettings();
                return _settings;
            }
            set
            {
                _settings = value;
                UpdateControl();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Filters.UI.Xliff.WhitespaceSettingsControl));
			this.grpWhiteSpace = new System.Windows.Forms.GroupBox();
			this.rdAlwaysNormalize = new System.Windows.Forms.RadioButton();
			this.rdNormaizeUnless = new System.Windows.Forms.RadioButton();
			this.rdAlwaysPreserve = new System.Windows.Forms.RadioButton();
			this.grpWhiteSpace.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpWhiteSpace
			// 
			this.grpWhiteSpace.Controls.Add(this.rdAlwaysNormalize);
			this.grpWhiteSpace.Controls.Add(this.rdNormaizeUnless);
			this.grpWhiteSpace.Controls.Add(this.rdAlwaysPreserve);
			resources.ApplyResources(this.grpWhiteSpace, "grpWhiteSpace");
			this.grpWhiteSpace.Name = "grpWhiteSpace";
			this.grpWhiteSpace.TabStop = false;
			// 
			// rdAlwaysNormalize
			// 
			this.rdAlwaysNormalize.AllowDrop = true;
			resources.ApplyResources(this.rdAlwaysNormalize, "rdAlwaysNormalize");
			this.rdAlwaysNormalize.Name = "rdAlwaysNormalize";
			this.rdAlwaysNormalize.UseVisualStyleBackColor = true;
			// 
			// rdNormaizeUnless
			// 
			this.rdNormaizeUnless.AllowDrop = true;
			resources.ApplyResources(this.rdNormaizeUnless, "rdNormaizeUnless");
			this.rdNormaizeUnless.Name = "rdNormaizeUnless";
			this.rdNormaizeUnless.UseVisualStyleBackColor = true;
			// 
			// rdAlwaysPreserve
			// 
			this.rdAlwaysPreserve.AllowDrop = true;
			resources.ApplyResources(this.rdAlwaysPreserve, "rdAlwaysPreserve");
			this.rdAlwaysPreserve.Checked = true;
			this.rdAlwaysPreserve.Name = "rdAlwaysPreserve";
			this.rdAlwaysPreserve.TabStop = true;
			this.rdAlwaysPreserve.UseVisualStyleBackColor = true;
			// 
			// WhitespaceSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpWhiteSpace);
			this.Name = "WhiteSpaceHandling";
			this.grpWhiteSpace.ResumeLayout(false);
			this.grpWhiteSpace.PerformLayout();
			this.ResumeLayout(false);

		}
        #endregion

        #region private variables
        private IContainer components;
		private GroupBox grpWhiteSpace;
		private RadioButton rdAlwaysNormalize;
		private RadioButton rdNormaizeUnless;
		private RadioButton rdAlwaysPreserve;
		#endregion
	}
}
