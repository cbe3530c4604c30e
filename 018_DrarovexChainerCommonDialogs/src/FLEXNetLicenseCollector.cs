/*
 * Collects how a FLEXNet license will be supplied as one step of a chainer workflow: from a
 * license server, from a license file, or later. Run prepares the controls through InitialiseUI.
 * InitialiseUI localizes texts and reads the mode flags once per shared DataStore, then calls
 * SetState. SetState runs again on every radio or text change to enable the matching inputs and
 * the Next button. Next writes the choice into ChainerServices.DataStore under keys whose meaning
 * differs between server mode and client mode, then raises OnFinished. Back raises OnFinished with
 * a backwards direction.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Drarovex.Chainer.DataCollection;
using Drarovex.Chainer.Customisation;
using Drarovex.Common;

namespace Drarovex.Chainer.CommonDialogs;

public partial class FLEXNetLicenseCollector : CollectorControl
{
    /// <summary>
    /// Folder of the last file picked in the browse dialog, reused as the next dialog's start
    /// folder; null until a file is chosen.
    /// </summary>
    private string _initialDirectory;
    /// <summary>
    /// Set from the FlexDialogueServerMode key; it changes both the Next-button rule and the
    /// DataStore keys that Next writes.
    /// </summary>
    private bool _serverMode;
    private IContainer components;
    private TextBox txtFLEXNetServer;
    private TextBox txtFLEXNetLicenseFile;
    private RadioButton radioButtonFLEXNetServer;
    private RadioButton radioButtonFLEXNetLicenseFile;
    private Label labelFLEXNetInstructions;
    private Button buttonBrowse;
    private RadioButton radioButtonLater;
    private CollectorHeader collectorHeader1;
    private CollectorFooter footer;

    public FLEXNetLicenseCollector()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Looks up the control's text in the DataStore under the control's own Name, so each localized
    /// control needs an entry keyed by its designer name; the cast throws if that entry is not a
    /// string.
    /// </summary>
    protected static void LocalizeControl(Control control)
    {
        control.Text = (string)ChainerServices.DataStore[control.Name];
    }

    protected virtual void InitialiseUI()
    {
        // The flag lives in the shared DataStore, so localization, focus and the default selection
        // happen only on the first run; later runs keep the user's earlier choices and only
        // refresh state.
        if (!ChainerServices.DataStore.ContainsKey("HasSetFLEXNetSelectionUI"))
        {
            ChainerServices.DataStore["HasSetFLEXNetSelectionUI"] = true;
            LocalizeControl(txtFLEXNetServer);
            LocalizeControl(labelFLEXNetInstructions);
            LocalizeControl(radioButtonFLEXNetServer);
            LocalizeControl(radioButtonFLEXNetLicenseFile);
            LocalizeControl(radioButtonLater);
            radioButtonFLEXNetServer.Focus();
            if (ChainerServices.DataStore.ContainsKey("FlexDialogueServerMode"))
            {
                _serverMode = true;
                System.Diagnostics.Trace.Write("FLEXNetLicenseCollector Entering ServerMode.");
            }
            // Only the key's presence is tested before the cast, so the stored value must be a
            // bool.
            if (ChainerServices.DataStore.ContainsKey("FlexDisableLicenseFile"))
            {
                radioButtonFLEXNetLicenseFile.Enabled = !(bool)ChainerServices.DataStore["FlexDisableLicenseFile"];
            }
            // In server mode the license-file option becomes the default choice, unless it was
            // disabled just above.
            if (_serverMode && radioButtonFLEXNetLicenseFile.Enabled)
            {
                radioButtonFLEXNetLicenseFile.Checked = true;
            }
        }
        SetState();
    }

    /// <summary>
    /// Enables only the input tied to the checked radio button and decides whether Next may be
    /// pressed; with no radio button checked, Next keeps its previous value.
    /// </summary>
    protected virtual void SetState()
    {
        txtFLEXNetServer.Enabled = radioButtonFLEXNetServer.Checked;
        txtFLEXNetLicenseFile.Enabled = radioButtonFLEXNetLicenseFile.Checked;
        buttonBrowse.Enabled = radioButtonFLEXNetLicenseFile.Checked;
        if (radioButtonFLEXNetServer.Checked)
        {
            if (!_serverMode)
            {
                // The server box starts with the localized text from the txtFLEXNetServer entry,
                // so Next stays disabled until the user changes that text, and typing the default
                // back disables it again.
                footer.NextEnabled = txtFLEXNetServer.Text != (string)ChainerServices.DataStore["txtFLEXNetServer"];
            }
            else
            {
                footer.NextEnabled = true;
            }
        }
        else if (radioButtonFLEXNetLicenseFile.Checked)
        {
            footer.NextEnabled = !string.IsNullOrEmpty(txtFLEXNetLicenseFile.Text);
        }
        else if (radioButtonLater.Checked)
        {
            footer.NextEnabled = true;
        }
    }

    protected virtual void Next(object sender, EventArgs e)
    {
        // Clearing both keys first means only the license-file branch in server mode leaves them
        // filled.
        if (_serverMode)
        {
            ChainerServices.DataStore["LicenseFileSourceFolder"] = string.Empty;
            ChainerServices.DataStore["LicenseFilename"] = string.Empty;
        }
        if (radioButtonFLEXNetServer.Checked)
        {
            if (_serverMode)
            {
                System.Diagnostics.Trace.Write("ServerMode:License server FLEXNetServer to " + txtFLEXNetServer.Text);
                System.Diagnostics.Trace.Write("ServerMode:License file FLEXNetLocation to blank.");
                // In server mode FLEXNetServer holds the server text; in client mode it holds a
                // bool and the server text goes to FLEXNetLocation instead.
                ChainerServices.DataStore["FLEXNetServer"] = txtFLEXNetServer.Text;
                ChainerServices.DataStore["FLEXNetLocation"] = "";
            }
            else
            {
                System.Diagnostics.Trace.Write("ClientMode:License server");
                ChainerServices.DataStore["FLEXNetServer"] = true;
                ChainerServices.DataStore["FLEXNetLocation"] = txtFLEXNetServer.Text;
            }
        }
        else if (radioButtonFLEXNetLicenseFile.Checked)
        {
            if (_serverMode)
            {
                System.Diagnostics.Trace.Write("ServerMode:License File FLEXNetLocation to " + txtFLEXNetLicenseFile.Text);
                System.Diagnostics.Trace.Write("ServerMode:Server FLEXNetServer is " + ChainerServices.DataStore["FLEXNetServer"].ToString());
                ChainerServices.DataStore["FLEXNetLocation"] = txtFLEXNetLicenseFile.Text;
                // The chosen path is passed through PathString, and its parent folder and file
                // name are stored under separate keys.
                PathString pathString = new PathString(txtFLEXNetLicenseFile.Text);
                ChainerServices.DataStore["LicenseFileSourceFolder"] = (string)pathString.Parent();
                ChainerServices.DataStore["LicenseFilename"] = (string)pathString.FileName;
            }
            else
            {
                System.Diagnostics.Trace.Write("ClientMode:License File");
                ChainerServices.DataStore["FLEXNetServer"] = false;
                ChainerServices.DataStore["FLEXNetLocation"] = txtFLEXNetLicenseFile.Text;
            }
        }
        else if (radioButtonLater.Checked)
        {
            if (_serverMode)
            {
                ChainerServices.DataStore["FLEXNetServer"] = string.Empty;
                ChainerServices.DataStore["FLEXNetLocation"] = string.Empty;
            }
            else
            {
                ChainerServices.DataStore["FLEXNetServer"] = false;
                ChainerServices.DataStore["FLEXNetLocation"] = string.Empty;
            }
        }
        // Raised with default arguments, whereas Back passes WorkflowDirection.Backwards.
        OnFinished(new FinishedEventArgs());
    }

    protected virtual void Back(object sender, EventArgs e)
    {
        OnFinished(new FinishedEventArgs(WorkflowDirection.Backwards));
    }

    /// <summary>
    /// stepNumber and direction are not used, so the same preparation happens whichever way the
    /// workflow arrives.
    /// </summary>
    public override void Run(int stepNumber, WorkflowDirection direction)
    {
        InitialiseUI();
        SetState();
    }

    private void RadioButtonSelected(object sender, EventArgs e)
    {
        SetState();
    }

    private void LicenseTextChanged(object sender, EventArgs e)
    {
        SetState();
    }

    private void buttonBrowse_Click(object sender, EventArgs e)
    {
        string text = SelectLicenseFile();
        // A cancelled dialog returns null, which leaves the current path untouched.
        if (text != null)
        {
            txtFLEXNetLicenseFile.Text = text;
        }
    }

    private string SelectLicenseFile()
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        // The filter and title come from DataStore strings, like the localized control texts.
        openFileDialog.Filter = (string)ChainerServices.DataStore["licenseFilterText"];
        if (_initialDirectory != null)
        {
            openFileDialog.InitialDirectory = _initialDirectory;
        }
        openFileDialog.Title = (string)ChainerServices.DataStore["licenseFileDialogText"];
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            _initialDirectory = Path.GetDirectoryName(openFileDialog.FileName);
            return openFileDialog.FileName;
        }
        return null;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
