using System;
using System.Windows.Forms;

namespace Drarovex.Chainer.CommonDialogs;

/// <summary>
/// The Back, Next and Cancel buttons at the foot of a collector page. Back and Next raise BackClick and NextClick for
/// the page to handle. With UseDefaultCancelHandling, Cancel closes the window, which lets the chainer stop the
/// workflow.
/// </summary>
public class CollectorFooter : UserControl
{
    private readonly Button backButton;
    private readonly Button nextButton;
    private readonly Button cancelButton;

    public CollectorFooter()
    {
        var buttons = new FlowLayoutPanel
        {
            Dock = DockStyle.Bottom,
            FlowDirection = FlowDirection.RightToLeft,
            AutoSize = true,
            WrapContents = false
        };
        cancelButton = NewButton("cancelButton", "Cancel");
        nextButton = NewButton("nextButton", "&Next >");
        backButton = NewButton("backButton", "< &Back");
        buttons.Controls.AddRange(new Control[] { cancelButton, nextButton, backButton });
        Controls.Add(buttons);
        backButton.Click += (sender, e) => BackClick?.Invoke(this, e);
        nextButton.Click += (sender, e) => NextClick?.Invoke(this, e);
        cancelButton.Click += HandleCancel;
    }

    public event EventHandler BackClick;

    public event EventHandler NextClick;

    public bool BackEnabled
    {
        get => backButton.Enabled;
        set => backButton.Enabled = value;
    }

    public bool NextEnabled
    {
        get => nextButton.Enabled;
        set => nextButton.Enabled = value;
    }

    public bool UseDefaultCancelHandling { get; set; }

    private void HandleCancel(object sender, EventArgs e)
    {
        if (UseDefaultCancelHandling)
        {
            FindForm()?.Close();
        }
    }

    private static Button NewButton(string name, string text)
    {
        return new Button { Name = name, Text = text, Width = 75, Height = 23, UseVisualStyleBackColor = true };
    }
}
