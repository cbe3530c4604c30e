using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;

namespace Filters.UI.Html.EmbeddedContent
{
    /// <summary>
    /// Form class to add/edit an embedded content processing rule in HTML parser file.
    /// </summary>
    public partial class AddEditEmbeddedContentDataForm : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dialogMode"></param>
        public AddEditEmbeddedContentDataForm(DialogMode dialogMode)
        {
            InitializeComponent();
            ConfigureDialog(dialogMode);
        }
        
        /// <summary>
        /// Sets the dialog title according to the dialog mode.
        /// </summary>
        /// <param name="dialogMode">An enumeration which states whether we are adding a new plugin, or editing an existing one</param>
        private void ConfigureDialog(DialogMode dialogMode)
        {
            // Any other mode keeps the title from the resources.
            switch (dialogMode)
            {
                case DialogMode.Add:
                    Text = StringResources.AddEmbeddedContentProcessor;
                    break;
                case DialogMode.Edit:
                    Text = StringResources.EditEmbeddedContentProcessor;
                    break;
            }
        }

        /// <summary>
        /// The sub content file type configuration ids.
        /// </summary>
        public IList<string> SubContentFileTypeConfigurationIds { private get; set; }

        /// <summary>
        /// List of parser rules available for selection.
        /// </summary>
        public IList<HtmlParserElement> ParserRules { private get; set; }

        /// <summary>
        /// Embedded processing rule.
        /// </summary>
        public EmbeddedContentRuleMapping EmbeddedProcessingRule { get; set; }

        /// <summary>
        /// Embedded content processing rules. 
        /// </summary>
        public List<EmbeddedContentRuleMapping> CreatedEmbeddedProcessorRules { get; set; }

        /// <summary>
        /// Initialize the UI controls with available options.
        /// </summary>
        public void InitializeComboBoxes(HtmlParserElement parserRule = null)
        {
            // EmbeddedProcessingRule and SubContentFileTypeConfigurationIds must be set first;
            // ParserRules is used only when no rule is passed.
            FillComboxParserRulesInfo(parserRule, ParserRules);
            comboBoxEmbeddedProcessor.Initialize(SubContentFileTypeConfigurationIds, EmbeddedProcessingRule.EmbeddedContentProcessorId);
        }

        /// <summary>
        /// Fill the parser rules to comboBoxParserRuleSelector.
        /// </summary>
        private void FillComboxParserRulesInfo(HtmlParserElement parserRule, IList<HtmlParserElement> parserRules)
        {
            // Clearing first stops repeated calls from listing rules twice.
            comboBoxParserRuleSelector.Items.Clear();

            comboBoxParserRuleSelector.Enabled = true;

            // If that property is renamed, the combo box shows each item's ToString() instead.
            comboBoxParserRuleSelector.DisplayMember = "DisplayName";   //HtmlParserRuleDisplayDetails's public property.

            // A passed rule becomes the only choice; otherwise every available rule is listed.
            if (parserRule != null)
            {
                comboBoxParserRuleSelector.Items.Add(new HtmlParserRuleDisplayDetails { ParserRule = parserRule });
            }
            else
            {
                foreach (var rule in parserRules)
                {
                    comboBoxParserRuleSelector.Items.Add(new HtmlParserRuleDisplayDetails { ParserRule = rule });
                }
            }

            // The first entry is preselected; with no rules nothing is selected.
            if (comboBoxParserRuleSelector.Items.Count > 0)
            {
                comboBoxParserRuleSelector.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Submit the UI selected options.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            var parserRuleDisplayDetails = comboBoxParserRuleSelector.SelectedItem as HtmlParserRuleDisplayDetails;

            // With nothing selected the rule is left unchanged, but the button's DialogResult
            // still closes the dialog with OK.
            if (parserRuleDisplayDetails == null)
                return;

            // EmbeddedProcessingRule is changed in place, so the caller's reference holds the
            // result. The selected rule must have a ConditionExpression.
            EmbeddedProcessingRule.EmbeddedContentProcessorId = comboBoxEmbeddedProcessor.SelectedFileTypeId;
            EmbeddedProcessingRule.ParserRuleName = parserRuleDisplayDetails.ParserRule.Name;
            EmbeddedProcessingRule.ParserRuleConditionPath = parserRuleDisplayDetails.ParserRule.ConditionExpression.ConditionPath;

        }
    }
}
