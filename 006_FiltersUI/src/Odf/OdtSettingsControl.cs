/*
 * Binds the ODT filter's OdfSettings to a panel of checkboxes and two radio buttons. Assigning
 * Settings stores the object and runs UpdateControl to copy each value into the controls; after
 * that each CheckedChanged handler writes its control back into that object. The
 * document-properties checkbox and the Standard/All radio pair map to one three-state mode, and
 * their handlers first derive the mode from the controls and then redraw the controls from the
 * mode. Settings must be assigned before UpdateControl or any handler runs, since both dereference
 * odfSettings.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Odf.Settings;

namespace Filters.UI.Odf
{
	public class OdtSettingsControl : UserControl, Garletor.FileTypeSupport.Framework.Core.Settings.IFileTypeSettingsAware<Garletor.FileTypeSupport.Filters.Odf.Settings.OdfSettings>
	{
		/// <summary>
		/// Null until the Settings setter runs; UpdateControl and every handler read or write it.
		/// </summary>
		private OdfSettings odfSettings;
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox1;
		private Panel panel1;
		private Label label2;
		private CheckBox checkBoxExtractEmbeddedDrawings;
		private CheckBox checkBoxExtractHyperlinkLocations;
		private CheckBox checkBoxProcessDocumentsWithChangesTracking;
		private RadioButton radioButtonAllProperties;
		private CheckBox checkBoxProcessSpecialFormatting;
		private CheckBox checkBoxExtractHiddenText;
		private RadioButton radioButtonStandardProperties;
		private CheckBox checkBoxExtractConditionalText;
		private CheckBox checkBoxIncludeDocumentProperties;
		private CheckBox checkBoxExtractObjectNames;		
		private CheckBox checkBoxLinkedSections;
		private CheckBox checkBoxProtectedSections;
		private Label label3;
		private CheckBox checkBoxHiddenSections;

		public OdtSettingsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each Checked assignment that changes a box raises its CheckedChanged handler, which
		/// writes the same value back into odfSettings.
		/// </summary>
		public void UpdateControl()
		{			
			checkBoxExtractHyperlinkLocations.Checked = odfSettings.ExtractHyperlinkLocations;
			checkBoxExtractConditionalText.Checked = odfSettings.ExtractConditionalText;
			checkBoxExtractHiddenText.Checked = odfSettings.ExtractHiddenText;
			checkBoxExtractObjectNames.Checked = odfSettings.ExtractObjectNames;
			// The box means process while the setting means skip, so the value is inverted here
			// and again in its handler.
			checkBoxProcessSpecialFormatting.Checked = !odfSettings.SkipSpecialFormatting;
			checkBoxHiddenSections.Checked = odfSettings.ExtractHiddenSections;
			checkBoxProtectedSections.Checked = odfSettings.ExtractProtectedSections;
			checkBoxLinkedSections.Checked = odfSettings.ExtractLinkedSections;
			checkBoxProcessDocumentsWithChangesTracking.Checked = odfSettings.ProcessFilesWithChangesTracking;
			checkBoxExtractEmbeddedDrawings.Checked = odfSettings.ExtractEmbeddedDrawings;
			// The document-properties controls are set from one mode value rather than from one
			// flag per box.
			UpdateDocumentPropertiesExtractModeControl();
		}

		private void checkBoxExtractHyperlinkLocations_CheckedChanged(object sender, EventArgs e)
		{
			odfSettings.ExtractHyperlinkLocations = checkBoxExtractHyperlinkLocations.Checked;
		}        

        /// <summary>
        /// Wired to checkBoxExtractConditionalText in InitializeComponent; it updates only
        /// ExtractConditionalText, as hidden text has its own handler.
        /// </summary>
        private void checkBoxExtractHiddenAndConditionalText_CheckedChanged(object sender, EventArgs e)
		{
			odfSettings.ExtractConditionalText = checkBoxExtractConditionalText.Checked;
		}

        private void checkBoxExtractHiddenParagraphs_CheckedChanged(object sender, EventArgs e)
		{
			// Wired to checkBoxProcessSpecialFormatting; unchecking it sets SkipSpecialFormatting
			// to true.
			odfSettings.SkipSpecialFormatting = !checkBoxProcessSpecialFormatting.Checked;
		}
		
		private void checkBoxHiddenSections_CheckedChanged(object sender, EventArgs e)
		{
			odfSettings.ExtractHiddenSections = checkBoxHiddenSections.Checked;
		}

		private void checkBoxProtectedSections_CheckedChanged(object sender, EventArgs e)
		{
			odfSettings.ExtractProtectedSections = checkBoxProtectedSections.Checked;
		}

		private void checkBoxLinkedSections_CheckedChanged(object sender, EventArgs e)
		{
			odfSettings.ExtractLinkedSections = checkBoxLinkedSections.Checked;
		}

		private void checkBoxProcessDocumentsWithChangesTracking_CheckedChanged(object sender, EventArgs e)
		{
			odfSettings.ProcessFilesWithChangesTracking = checkBoxProcessDocumentsWithChangesTracking.Checked;
		}

		private void checkBoxExtractObjectNames_CheckedChanged(object sender, EventArgs e)
		{
			odfSettings.ExtractObjectNames = checkBoxExtractObjectNames.Checked;
		}

		private void checkBoxExtractHiddenText_CheckedChanged(object sender, EventArgs e)
		{
			odfSettings.ExtractHiddenText= checkBoxExtractHiddenText.Checked;
		}

		private void checkBoxExtractEmbeddedDrawings_CheckedChanged(object sender, EventArgs e)
		{
			odfSettings.ExtractEmbeddedDrawings = checkBoxExtractEmbeddedDrawings.Checked;
		}
		
		/// <summary>
		/// The three document-property handlers share two steps: write the mode from the controls,
		/// then reshape the controls from that mode.
		/// </summary>
		private void checkBoxIncludeDocumentProperties_CheckedChanged(object sender, EventArgs e)
		{
			SetDocumentPropertiesExtractModeSetting();
			UpdateDocumentPropertiesExtractModeControl();
		}

		private void radioButtonAllProperties_CheckedChanged(object sender, EventArgs e)
		{
			SetDocumentPropertiesExtractModeSetting();
			UpdateDocumentPropertiesExtractModeControl();
		}

		private void radioButtonStandardProperties_CheckedChanged(object sender, EventArgs e)
		{
			SetDocumentPropertiesExtractModeSetting();
			UpdateDocumentPropertiesExtractModeControl();
		}

		/// <summary>
		/// Disabling the radio buttons in the None case leaves their Checked state as it was.
		/// Setting these controls can raise the handlers above, which re-enter
		/// SetDocumentPropertiesExtractModeSetting and this method, so the mode is re-read from
		/// whatever the radio buttons show at that moment.
		/// </summary>
		private void UpdateDocumentPropertiesExtractModeControl()
		{
			switch (odfSettings.DocumentPropertiesExtractMode) 
			{
				case DocumentPropertiesExtractMode.None:
					checkBoxIncludeDocumentProperties.Checked = false;
					radioButtonAllProperties.Enabled = false;
					radioButtonStandardProperties.Enabled = false;
					break;
				case DocumentPropertiesExtractMode.Standard:
					checkBoxIncludeDocumentProperties.Checked = true;
					radioButtonStandardProperties.Checked = true;
					radioButtonAllProperties.Checked = false;
					radioButtonAllProperties.Enabled = true;
					radioButtonStandardProperties.Enabled = true;
					break;
				case DocumentPropertiesExtractMode.All:
					checkBoxIncludeDocumentProperties.Checked = true;
					radioButtonAllProperties.Checked = true;
					radioButtonStandardProperties.Checked = false;
					radioButtonAllProperties.Enabled = true;
					radioButtonStandardProperties.Enabled = true;
					break;
				default:
					// Any mode value other than None, Standard and All ends here with an
					// exception.
					throw new Exception("Unknown Document Properties Extract mode");
			}
		}

		/// <summary>
		/// Example: include checked with All selected gives All; include checked with Standard or
		/// neither radio selected gives Standard; include unchecked gives None whatever the radios
		/// show.
		/// </summary>
		private void SetDocumentPropertiesExtractModeSetting()
		{
			if (checkBoxIncludeDocumentProperties.Checked) 
			{
				odfSettings.DocumentPropertiesExtractMode = radioButtonAllProperties.Checked ? DocumentPropertiesExtractMode.All : DocumentPropertiesExtractMode.Standard;
			}
			else 
			{
				odfSettings.DocumentPropertiesExtractMode = DocumentPropertiesExtractMode.None;
			}
		}

		public OdfSettings Settings
		{
			get
			{
				return odfSettings;
			}
			set
			{
				odfSettings = value;

				// Refreshes all controls at once, so a newly assigned settings object is shown
				// without a separate call.
				UpdateControl();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Applies localized layout and text from resources and attaches each checkbox and radio
		/// button to its CheckedChanged handler; no settings values are read here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OdtSettingsControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkBoxProcessSpecialFormatting = new System.Windows.Forms.CheckBox();
			this.checkBoxExtractConditionalText = new System.Windows.Forms.CheckBox();
			this.checkBoxExtractHyperlinkLocations = new System.Windows.Forms.CheckBox();
			this.checkBoxProcessDocumentsWithChangesTracking = new System.Windows.Forms.CheckBox();
			this.checkBoxExtractObjectNames = new System.Windows.Forms.CheckBox();
			this.checkBoxExtractHiddenText = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxHiddenSections = new System.Windows.Forms.CheckBox();
			this.checkBoxLinkedSections = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBoxProtectedSections = new System.Windows.Forms.CheckBox();
			this.checkBoxIncludeDocumentProperties = new System.Windows.Forms.CheckBox();
			this.radioButtonStandardProperties = new System.Windows.Forms.RadioButton();
			this.radioButtonAllProperties = new System.Windows.Forms.RadioButton();
			this.checkBoxExtractEmbeddedDrawings = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panel1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;

			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.checkBoxExtractEmbeddedDrawings);			
			this.panel1.Controls.Add(this.checkBoxExtractHyperlinkLocations);
			this.panel1.Controls.Add(this.checkBoxProcessDocumentsWithChangesTracking);			
			this.panel1.Controls.Add(this.radioButtonAllProperties);
			this.panel1.Controls.Add(this.checkBoxProcessSpecialFormatting);
			this.panel1.Controls.Add(this.checkBoxExtractHiddenText);
			this.panel1.Controls.Add(this.radioButtonStandardProperties);
			this.panel1.Controls.Add(this.checkBoxExtractConditionalText);
			this.panel1.Controls.Add(this.checkBoxIncludeDocumentProperties);
			this.panel1.Controls.Add(this.checkBoxExtractObjectNames);
			this.panel1.Controls.Add(this.checkBoxLinkedSections);
			this.panel1.Controls.Add(this.checkBoxProtectedSections);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.checkBoxHiddenSections);
			this.panel1.Name = "panel1";
			// 
			// checkBoxProcessSpecialFormatting
			// 
			resources.ApplyResources(this.checkBoxProcessSpecialFormatting, "checkBoxProcessSpecialFormatting");
			this.checkBoxProcessSpecialFormatting.Name = "checkBoxProcessSpecialFormatting";
			this.checkBoxProcessSpecialFormatting.UseVisualStyleBackColor = true;
			this.checkBoxProcessSpecialFormatting.CheckedChanged += new System.EventHandler(this.checkBoxExtractHiddenParagraphs_CheckedChanged);
			// 
			// checkBoxExtractConditionalText
			// 
			resources.ApplyResources(this.checkBoxExtractConditionalText, "checkBoxExtractConditionalText");
			this.checkBoxExtractConditionalText.Name = "checkBoxExtractConditionalText";
			this.checkBoxExtractConditionalText.UseVisualStyleBackColor = true;
			this.checkBoxExtractConditionalText.CheckedChanged += new System.EventHandler(this.checkBoxExtractHiddenAndConditionalText_CheckedChanged);
			// 
			// checkBoxExtractHyperlinkLocations
			// 
			resources.ApplyResources(this.checkBoxExtractHyperlinkLocations, "checkBoxExtractHyperlinkLocations");
			this.checkBoxExtractHyperlinkLocations.Name = "checkBoxExtractHyperlinkLocations";
			this.checkBoxExtractHyperlinkLocations.UseVisualStyleBackColor = true;
			this.checkBoxExtractHyperlinkLocations.CheckedChanged += new System.EventHandler(this.checkBoxExtractHyperlinkLocations_CheckedChanged);
			// 
			// checkBoxProcessDocumentsWithChangesTracking
			// 
			resources.ApplyResources(this.checkBoxProcessDocumentsWithChangesTracking, "checkBoxProcessDocumentsWithChangesTracking");
			this.checkBoxProcessDocumentsWithChangesTracking.Name = "checkBoxProcessDocumentsWithChangesTracking";
			this.checkBoxProcessDocumentsWithChangesTracking.UseVisualStyleBackColor = true;
			this.checkBoxProcessDocumentsWithChangesTracking.CheckedChanged += new System.EventHandler(this.checkBoxProcessDocumentsWithChangesTracking_CheckedChanged);
			// 
			// checkBoxExtractObjectNames
			// 
			resources.ApplyResources(this.checkBoxExtractObjectNames, "checkBoxExtractObjectNames");
			this.checkBoxExtractObjectNames.Name = "checkBoxExtractObjectNames";
			this.checkBoxExtractObjectNames.UseVisualStyleBackColor = true;
			this.checkBoxExtractObjectNames.CheckedChanged += new System.EventHandler(this.checkBoxExtractObjectNames_CheckedChanged);
			// 
			// checkBoxExtractHiddenText
			// 
			resources.ApplyResources(this.checkBoxExtractHiddenText, "checkBoxExtractHiddenText");
			this.checkBoxExtractHiddenText.Name = "checkBoxExtractHiddenText";
			this.checkBoxExtractHiddenText.UseVisualStyleBackColor = true;
			this.checkBoxExtractHiddenText.CheckedChanged += new System.EventHandler(this.checkBoxExtractHiddenText_CheckedChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// checkBoxHiddenSections
			// 
			resources.ApplyResources(this.checkBoxHiddenSections, "checkBoxHiddenSections");
			this.checkBoxHiddenSections.Name = "checkBoxHiddenSections";
			this.checkBoxHiddenSections.UseVisualStyleBackColor = true;
			this.checkBoxHiddenSections.CheckedChanged += new System.EventHandler(this.checkBoxHiddenSections_CheckedChanged);
			// 
			// checkBoxLinkedSections
			// 
			resources.ApplyResources(this.checkBoxLinkedSections, "checkBoxLinkedSections");
			this.checkBoxLinkedSections.Name = "checkBoxLinkedSections";
			this.checkBoxLinkedSections.UseVisualStyleBackColor = true;
			this.checkBoxLinkedSections.CheckedChanged += new System.EventHandler(this.checkBoxLinkedSections_CheckedChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// checkBoxProtectedSections
			// 
			resources.ApplyResources(this.checkBoxProtectedSections, "checkBoxProtectedSections");
			this.checkBoxProtectedSections.Name = "checkBoxProtectedSections";
			this.checkBoxProtectedSections.UseVisualStyleBackColor = true;
			this.checkBoxProtectedSections.CheckedChanged += new System.EventHandler(this.checkBoxProtectedSections_CheckedChanged);
			// 
			// checkBoxIncludeDocumentProperties
			// 
			resources.ApplyResources(this.checkBoxIncludeDocumentProperties, "checkBoxIncludeDocumentProperties");
			this.checkBoxIncludeDocumentProperties.Name = "checkBoxIncludeDocumentProperties";
			this.checkBoxIncludeDocumentProperties.UseVisualStyleBackColor = true;
			this.checkBoxIncludeDocumentProperties.CheckedChanged += new System.EventHandler(this.checkBoxIncludeDocumentProperties_CheckedChanged);
			// 
			// radioButtonStandardProperties
			// 
			resources.ApplyResources(this.radioButtonStandardProperties, "radioButtonStandardProperties");
			this.radioButtonStandardProperties.Name = "radioButtonStandardProperties";
			this.radioButtonStandardProperties.TabStop = true;
			this.radioButtonStandardProperties.UseVisualStyleBackColor = true;
			this.radioButtonStandardProperties.CheckedChanged += new System.EventHandler(this.radioButtonStandardProperties_CheckedChanged);
			// 
			// radioButtonAllProperties
			// 
			resources.ApplyResources(this.radioButtonAllProperties, "radioButtonAllProperties");
			this.radioButtonAllProperties.Name = "radioButtonAllProperties";
			this.radioButtonAllProperties.TabStop = true;
			this.radioButtonAllProperties.UseVisualStyleBackColor = true;
			this.radioButtonAllProperties.CheckedChanged += new System.EventHandler(this.radioButtonAllProperties_CheckedChanged);
			// 
			// checkBoxExtractEmbeddedDrawings
			// 
			resources.ApplyResources(this.checkBoxExtractEmbeddedDrawings, "checkBoxExtractEmbeddedDrawings");
			this.checkBoxExtractEmbeddedDrawings.Name = "checkBoxExtractEmbeddedDrawings";
			this.checkBoxExtractEmbeddedDrawings.UseVisualStyleBackColor = true;
			this.checkBoxExtractEmbeddedDrawings.CheckedChanged += new System.EventHandler(this.checkBoxExtractEmbeddedDrawings_CheckedChanged);
			// 
			// OdtSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "OdtSettingsControl";
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
