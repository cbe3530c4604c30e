using System.Drawing;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;

namespace Drarovex.Chainer.CommonDialogs;

/// <summary>
/// The banner at the top of a collector page: the product name from the data store item ProductName, when there is one.
/// </summary>
public class CollectorHeader : UserControl
{
    private readonly Label title;

    public CollectorHeader()
    {
        title = new Label
        {
            Dock = DockStyle.Fill,
            Font = new Font(Font.FontFamily, 12F, FontStyle.Bold),
            TextAlign = ContentAlignment.MiddleLeft,
            UseMnemonic = false
        };
        Controls.Add(title);
        BackColor = SystemColors.Window;
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        var store = ChainerServices.DataStore;
        if (store != null && store.ContainsKey("ProductName"))
        {
            title.Text = store["ProductName"]?.ToString();
        }
    }
}
