/*
 * Supplies the page helpers the other test classes use, and runs the common change, save, reload
 * and reset check. A container from Studio.Start yields every IFilterSettingsPage. Show picks one
 * page by id, points it at a bundle, the "filetype" id and two sub content ids, and hosts it in a
 * shown form. RoundTrip passes a bundle through XML text and back. State and Change read and alter
 * a control according to its kind. The theory chains these steps: change, accept, show again over
 * the round-tripped bundle, then reset.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Filters.UI.Common.Shared;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.Interfaces.DI;
using StudioHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Filters.UI.Tests
{
    /// <summary>
    /// The settings pages as the studio loads them from the Filters.UI assemblies and the options dialog drives them.
    /// </summary>
    public class SettingsPageTests
    {
        private static readonly IContainer Container = Studio.Start();

        /// <summary>The page with this id, shown in the options dialog on the bundle.</summary>
        internal static SettingsPageForm Show(string pageId, ISettingsBundle bundle, out IFileTypeSettingsPage page)
        {
            // Single throws when the id is missing or registered twice. The registration test
            // below checks that no id repeats.
            page = (IFileTypeSettingsPage)Container.GetAllInstancesFor<IFilterSettingsPage>().Single(p => p.Id == pageId);
            page.SettingsBundle = bundle;
            page.FileTypeConfigurationId = "filetype";
            // Pages that hand content to other file types list these ids; the JSON test expects
            // the first, "Html 5".
            page.SubContentFileTypeConfigurationIds = new List<string> { "Html 5", "Plain Text" };
            var form = new SettingsPageForm(page, pageId);
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static T Find<T>(IFileTypeSettingsPage page, string name) where T : Control =>
            (T)((Control)page.GetControl()).Controls.Find(name, true).Single();

        /// <summary>The bundle as the host writes it to its file and reads it back.</summary>
        internal static ISettingsBundle RoundTrip(ISettingsBundle bundle)
        {
            var text = new StringWriter();
            // The XmlWriter is disposed before the text is read, so all of its buffered output
            // reaches the StringWriter.
            using (var writer = XmlWriter.Create(text))
            {
                SettingsUtil.SerializeSettingsBundle(writer, bundle);
            }
            return SettingsUtil.DeserializeSettingsBundle(XmlReader.Create(new StringReader(text.ToString())), null);
        }

        /// <summary>
        /// Returns a comparable value for the control's kind: a bool for check and radio boxes, the
        /// text for a combo box, the decimal for a numeric box, and Text for any other control.
        /// </summary>
        private static object State(Control control)
        {
            switch (control)
            {
                case CheckBox checkBox: return checkBox.Checked;
                case RadioButton radioButton: return radioButton.Checked;
                case ComboBox comboBox: return comboBox.Text;
                case NumericUpDown numeric: return numeric.Value;
                default: return control.Text;
            }
        }

        private static void Change(Control control, string value)
        {
            switch (control)
            {
                case CheckBox checkBox: checkBox.Checked = !checkBox.Checked; break;
                // Checking a radio button only changes the state when it starts unchecked. The
                // chosen radio must therefore not be the default, or the NotEqual assertion fails.
                case RadioButton radioButton: radioButton.Checked = true; break;
                // Moves to the next item and wraps: with three items, index 2 goes to 0, and -1
                // goes to 0. The combo box needs at least one item.
                case ComboBox comboBox: comboBox.SelectedIndex = (comboBox.SelectedIndex + 1) % comboBox.Items.Count; break;
                // The row's value, such as "60", is parsed as a decimal.
                case NumericUpDown numeric: numeric.Value = decimal.Parse(value); break;
                default: control.Text = value; break;
            }
        }

        [Fact]
        public void TheStudioRegistersThePagesOfBothFilterAssemblies()
        {
            var ids = Container.GetAllInstancesFor<IFilterSettingsPage>().Select(p => p.Id).ToList();

            // One id from each filter assembly must be present, and the distinct count equal to
            // the full count shows no duplicate ids.
            Assert.Contains("OdtSettings", ids);
            Assert.Contains("FontMapping_Settings", ids);
            Assert.Equal(ids.Count, ids.Distinct().Count());
        }

        /// <summary>
        /// One page of each family: a changed control is saved, shows again on a new page over the stored bundle,
        /// and a reset brings back the default.
        /// </summary>
        [Theory]
        [InlineData("OdtSettings", "checkBoxExtractHiddenText", null)]
        [InlineData("OdsSettings", "radioButtonTopRightToBottomLeftByColumn", null)]
        [InlineData("OdpSettings", "radioButtonAllProperties", null)]
        [InlineData("FrameMaker_2_0_CommonSettings", "cmbVariableFormat", null)]
        [InlineData("BilingualFrameMakerCommonSettings", "processReferencePagesComboBox", null)]
        [InlineData("SubtitlesCommonSettings", "lineLengthInput", "60")]
        [InlineData("SubtitlesWhitespaceNormalization", "_alwaysPreserve", null)]
        [InlineData("SubtitlesWriterSettings", "radioButtonDoNotChange", null)]
        [InlineData("VisioCommonSettings", "cb_ExtractComments", null)]
        [InlineData("CommonSettings", "textBoxSigningKey", "/keys/studio.snk")]
        [InlineData("EmailCommonSettings", "textProcessorComboBox", null)]
        [InlineData("PDF_Converter", "R_Layout_Exact", null)]
        [InlineData("MarkdownCommonSettings", "checkBoxHtmlBlocks", null)]
        [InlineData("QuarkXPress_GeneralSettings", "chkRemoveSoftReturns", null)]
        [InlineData("GarletorXliff_GeneralSettings", "_textBoxMaxEmbed", "35")]
        [InlineData("PhotoshopCommonSettings", "cb_HiddenContent", null)]
        [InlineData("FontMapping_Settings", "cb_FontMapping", null)]
        public void AChangeIsSavedReloadedAndReset(string pageId, string controlName, string value)
        {
            // Nothing is stored yet, so the page opens on its defaults.
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            object defaultState, changedState;
            using (var form = Show(pageId, bundle, out var page))
            {
                var control = Find<Control>(page, controlName);
                defaultState = State(control);
                Change(control, value);
                changedState = State(control);
                // Accept must succeed; it is what writes the change into the bundle.
                Assert.True(form.Accept());
            }
            // Guards that Change actually altered the control, so the reload check below proves
            // something.
            Assert.NotEqual(defaultState, changedState);

            using (Show(pageId, RoundTrip(bundle), out var page))
            {
                // A new page over the serialized bundle must show the changed state.
                Assert.Equal(changedState, State(Find<Control>(page, controlName)));

                // The reset must bring the control back to the state recorded before the change.
                page.ResetToDefaults();
                Assert.Equal(defaultState, State(Find<Control>(page, controlName)));
            }
        }
    }
}
