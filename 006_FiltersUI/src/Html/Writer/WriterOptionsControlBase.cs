/*
 * Base user control for HTML writer options, grouped as UTF-8 byte order mark, XML language and
 * meta charset choices. Derived classes supply the settings object through WriterSettings.
 * UpdateControl pushes the three enum values into the radio buttons, and UpdateSettings reads the
 * checked buttons back into the same object.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;

namespace Filters.UI.Html.Writer
{
    public abstract partial class WriterOptionsControlBase : UserControl
    {
        protected abstract WriterSettings WriterSettings { get; }

       

        protected WriterOptionsControlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each group is set independently, so the order of the three calls does not affect the
        /// result.
        /// </summary>
        internal void UpdateControl()
        {
            UpdateMetaChar();
            UpdateUtf8Bom();
            UpdateXmlLanguage();
        }

        /// <summary>
        /// An XmlLanguage value outside the three handled cases shows as change source to target,
        /// the same button as Change.
        /// </summary>
        private void UpdateXmlLanguage()
        {
            switch (WriterSettings.XmlLanguage)
            {
                case XmlLanguageHandling.Change:
                    xmlLanguageChangeSourceToTargetRadioButton.Checked = true;
                    break;
                case XmlLanguageHandling.ChangeAll:
                    xmlLanguageChangeAllToTargetRadioButton.Checked = true;
                    break;
                case XmlLanguageHandling.DoNotChange:
                    xmlLanguageDoNotChangeRadioButton.Checked = true;
                    break;
                default:
                    xmlLanguageChangeSourceToTargetRadioButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// DoNotPreserve and any unhandled value both check the same button, so the UI cannot tell
        /// them apart.
        /// </summary>
        private void UpdateUtf8Bom()
        {
            switch (WriterSettings.Utf8Bom)
            {
                case Utf8BomHandling.DoNotPreserve:
                   
                    utf8BomRadioButtonDontAdd.Checked = true;
                    break;
                case Utf8BomHandling.AddIfMissing:
                    utf8BomRadioButtonAddIfMissing.Checked = true;
                    break;
                case Utf8BomHandling.RemoveIfPresent:
                    utf8BomRadioButtonRemoveIfPresent.Checked = true;
                    break;
                default:
                    
                    utf8BomRadioButtonDontAdd.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// An unhandled MetaChar value shows as Change, which adds a meta tag if one is missing.
        /// </summary>
        private void UpdateMetaChar()
        {
            switch (WriterSettings.MetaChar)
            {
                case MetaCharHandling.Change:

                radioButtonChangeCharsetAddMetaIfNotPresent.Checked = true;
                    break;
                case MetaCharHandling.ChangeIfPresent:

                radioButtonChangeCharsetOnlyIfMetaIsPresent.Checked = true;
                    break;
                case MetaCharHandling.DoNotChange:

                radioButtonDoNotChange.Checked = true;
                    break;
                default:

                radioButtonChangeCharsetAddMetaIfNotPresent.Checked = true;
                    break;

            }
        }

        /// <summary>
        /// Each group assigns only when one of its buttons is checked; with none checked the
        /// existing value stays. An unhandled value shown by UpdateControl as a default button is
        /// saved back as that button's value, for example an unknown MetaChar becomes Change.
        /// </summary>
        internal void UpdateSettings()
        {
            if (xmlLanguageChangeAllToTargetRadioButton.Checked)
                WriterSettings.XmlLanguage = XmlLanguageHandling.ChangeAll;
            if (xmlLanguageChangeSourceToTargetRadioButton.Checked)
                WriterSettings.XmlLanguage = XmlLanguageHandling.Change;
            if (xmlLanguageDoNotChangeRadioButton.Checked)
                WriterSettings.XmlLanguage = XmlLanguageHandling.DoNotChange;

            if (radioButtonChangeCharsetAddMetaIfNotPresent.Checked)
                WriterSettings.MetaChar = MetaCharHandling.Change;

            if (radioButtonChangeCharsetOnlyIfMetaIsPresent.Checked)
                WriterSettings.MetaChar = MetaCharHandling.ChangeIfPresent;

            if (radioButtonDoNotChange.Checked)
                WriterSettings.MetaChar = MetaCharHandling.DoNotChange;

            if (utf8BomRadioButtonAddIfMissing.Checked)
                WriterSettings.Utf8Bom = Utf8BomHandling.AddIfMissing;
            if (utf8BomRadioButtonDontAdd.Checked)
                WriterSettings.Utf8Bom = Utf8BomHandling.DoNotPreserve;
            if (utf8BomRadioButtonRemoveIfPresent.Checked)
                WriterSettings.Utf8Bom = Utf8BomHandling.RemoveIfPresent;
        }
    }
}
