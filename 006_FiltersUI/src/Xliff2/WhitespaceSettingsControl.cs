/*
 * Lets the user choose one of three whitespace-handling modes with radio buttons, and syncs a
 * WhitespaceSettings object only on demand. Assigning Settings stores the object and calls
 * UpdateControl to check the matching button. Reading Settings, or calling UpdateSettings, copies
 * the checked button back into the object. The owning page calls these methods around reset,
 * reload and save, because clicking a button alone changes nothing in the settings.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System.ComponentModel;
using System.Windows.Forms;

namespace Filters.UI.Xliff2
{
    public class WhitespaceSettingsControl : UserControl, IFileTypeSettingsAware<WhitespaceSettings>
    {
        /// <summary>
        /// Held by reference. UpdateSettings writes into this instance, so the caller's object
        /// changes too.
        /// </summary>
        private WhitespaceSettings _settings;
        private IContainer components;
        private GroupBox grpWhiteSpace;
        private RadioButton rdAlwaysNormalize;
        private RadioButton rdNormaizeUnless;
        private RadioButton rdAlwaysPreserve;

        public WhitespaceSettingsControl()
        {
            InitializeComponent();
        }
        
        internal void UpdateControl()
        {
            // A value outside the three cases leaves the buttons untouched, so whichever button
            // was checked before stays checked.
            switch (_settings.Whitespace)
            {
                case WhitespaceHandling.AlwaysPreserve:
                    rdAlwaysPreserve.Checked = true;
                    break;
                case WhitespaceHandling.NormalizeUnlessPreserveAttribute:
                    rdNormaizeUnless.Checked = true;
                    break;
                case WhitespaceHandling.AlwaysNormalize:
                    rdAlwaysNormalize.Checked = true;
                    break;
                default:
                    break;
            }
        }

        internal void UpdateSettings()
        {
            // Tested in order: normalize, then normalize-unless. If neither is checked the method
            // falls back to AlwaysPreserve, which also covers the case where no button is checked
            // at all.
            if (rdAlwaysNormalize.Checked)
            {
                _settings.Whitespace = WhitespaceHandling.AlwaysNormalize;
            }
            else if (rdNormaizeUnless.Checked)
            {
                _settings.Whitespace = WhitespaceHandling.NormalizeUnlessPreserveAttribute;
            }
            else
            {
                _settings.Whitespace = WhitespaceHandling.AlwaysPreserve;
            }
        }

        public WhitespaceSettings Settings
        {
            get
            {
                // Reading this property has a side effect: it first overwrites the stored mode
                // with the current button state.
                UpdateSettings();

                return _settings;
            }
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhitespaceSettingsControl));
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
            // WhiteSpaceHandling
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
    }
}
