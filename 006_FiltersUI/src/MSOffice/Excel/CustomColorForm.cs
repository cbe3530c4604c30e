/*
 * Lets the user edit a color through three 0–255 numeric boxes and previews it as a radio button's
 * background. InitializeColor seeds the boxes; after that, each box change rebuilds CustomColor
 * from all three values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Filters.UI.MSOffice.Excel
{
    public partial class CustomColorForm : Form
    {
        public Color CustomColor { get; set; }

        private bool _isInitializing;

        public void InitializeColor(Color color)
        {
            // Without this flag, setting R first would fire the handler with the old G and B and
            // overwrite CustomColor with that mixed color.
            _isInitializing = true;

            CustomColor = color;
            customColorBox.BackColor = CustomColor;

            UpdateRgbBoxes();
            _isInitializing = false;
        }

        public CustomColorForm()
        {
            InitializeComponent();       
        }

        private void Rgb_ValueChanged(object sender, EventArgs e)
        {
            if (_isInitializing)
            {
                return;
            }
            // FromArgb with three values gives full opacity, so any alpha in the starting color is
            // lost on the first edit.
            CustomColor = Color.FromArgb((int)R.Value, (int)G.Value, (int)B.Value);
            customColorBox.BackColor = CustomColor;
        }

        private void UpdateRgbBoxes()
        {
            R.Value = CustomColor.R;
            G.Value = CustomColor.G;
            B.Value = CustomColor.B;
        }
    }
}
