/*
 * Shows help in an embedded WebBrowser from either a file address or an HTML string, and lets the
 * user save the HTML-string form. HelpFile or HtmlDocument is set before the custom Show, which
 * picks the source, window title and layout; save_Click writes the displayed document to a file
 * the user chooses.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Drarovex.Chainer.CommonDialogs;

public class HelpBrowser : Form
{
    private IContainer components;
    private WebBrowser webBrowser1;
    private Button save;
    private TableLayoutPanel tableLayoutPanel1;
    private string _helpFile = string.Empty;
    private string _htmlDocument = string.Empty;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Title { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string HelpFile
    {
        get
        {
            return _helpFile;
        }
        set
        {
            _helpFile = value;
            // Setting either source clears the other, so Show sees at most one non-empty source.
            _htmlDocument = string.Empty;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string HtmlDocument
    {
        get
        {
            return _htmlDocument;
        }
        set
        {
            _htmlDocument = value;
            _helpFile = string.Empty;
        }
    }

    public HelpBrowser()
    {
        InitializeComponent();
    }

    public new void Show()
    {
        // A help file takes precedence: it is loaded as a URI, the title is forced to Help and
        // Save is hidden, so only HTML strings can be saved.
        if (HelpFile != string.Empty)
        {
            webBrowser1.Url = new System.Uri(HelpFile);
            Title = "Help";
            save.Visible = false;
            webBrowser1.Dock = DockStyle.Fill;
        }
        else
        {
            webBrowser1.DocumentText = _htmlDocument;
            save.Visible = true;
            webBrowser1.Dock = DockStyle.Top;
        }
        base.Text = Title;
        base.Show();
    }

    private void save_Click(object sender, System.EventArgs e)
    {
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        string fileName = Title + ".htm";
        saveFileDialog.Filter = "Html files (*.htm)|*.htm|All files (*.*)|*.*";
        // Index 2 preselects All files, the second entry in the filter.
        saveFileDialog.FilterIndex = 2;
        saveFileDialog.RestoreDirectory = true;
        saveFileDialog.FileName = fileName;
        // The text is flushed before the stream is closed so that buffered characters reach the
        // file.
        if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.OpenFile() is Stream stream)
        {
            StreamWriter streamWriter = new StreamWriter(stream);
            streamWriter.Write(webBrowser1.DocumentText);
            streamWriter.Flush();
            stream.Close();
            stream.Dispose();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays the browser in a 100 percent row above an auto-sized row that holds the Save button,
    /// anchored bottom-right.
    /// </summary>
    private void InitializeComponent()
    {
        this.webBrowser1 = new System.Windows.Forms.WebBrowser();
        this.save = new System.Windows.Forms.Button();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.webBrowser1.Location = new System.Drawing.Point(3, 3);
        this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
        this.webBrowser1.Name = "webBrowser1";
        this.webBrowser1.Size = new System.Drawing.Size(946, 620);
        this.webBrowser1.TabIndex = 0;
        this.save.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.save.Location = new System.Drawing.Point(874, 629);
        this.save.Name = "save";
        this.save.Size = new System.Drawing.Size(75, 23);
        this.save.TabIndex = 1;
        this.save.Text = "&Save";
        this.save.UseVisualStyleBackColor = true;
        this.save.Click += new System.EventHandler(save_Click);
        this.tableLayoutPanel1.ColumnCount = 1;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
        this.tableLayoutPanel1.Controls.Add(this.save, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.webBrowser1, 0, 0);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 2;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.Size = new System.Drawing.Size(952, 655);
        this.tableLayoutPanel1.TabIndex = 2;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(952, 655);
        base.Controls.Add(this.tableLayoutPanel1);
        base.Name = "HelpBrowser";
        base.ShowIcon = false;
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Help";
        this.tableLayoutPanel1.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
