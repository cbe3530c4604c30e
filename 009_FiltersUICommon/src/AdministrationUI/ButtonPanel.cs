/*
 * A Windows Forms panel that builds OK and/or Cancel buttons from a flags value, lines them up
 * from the right along its bottom edge and raises ButtonClicked when one is pressed.
 * OnCreateControl sets a flag, and only after that does CreateButtons do anything; after that,
 * design-time property setters rebuild the buttons. CreateButtons clears the children and adds
 * each selected button, recording the widest and tallest autosized one. ProcessOnSizeChanged then
 * gives every button that common size and places them, and OnSizeChanged repeats that layout.
 * MinimumSize and GetPreferredSize use the same recorded maxima and margins.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Filters.UI.Common.AdministrationUI
{
    #region ButtonPanel class

    [DefaultEvent("ButtonClicked")]
	public class ButtonPanel: System.Windows.Forms.UserControl
	{
		public event Filters.UI.Common.AdministrationUI.ButtonClickEventHandler ButtonClicked;
        public event EventHandler ButtonsCreated;

		private const string OK_BUTTON_NAME			= "okButton";
		private const string CANCEL_BUTTON_NAME		= "cancelButton";
		private const int INITIAL_BUTTON_WIDTH		= 75;
		private const int INITIAL_BUTTON_HEIGHT		= 23;

	    private int _buttonMargin = 8;
	    private int _buttonWidth = INITIAL_BUTTON_WIDTH;
	    private int _buttonHeight = INITIAL_BUTTON_HEIGHT;
	    private int _buttonRightMargin = 8;
	    private int _buttonTopMargin = 8;
		/// <summary>
		/// Largest width and height reached by any autosized button; reset to
		/// ButtonWidth/ButtonHeight on each rebuild and grown in AddButton, then used for layout
		/// and MinimumSize.
		/// </summary>
		private int _maxAutoSizeButtonWidth	= INITIAL_BUTTON_WIDTH;
		private int _maxAutoSizeButtonHeight = INITIAL_BUTTON_HEIGHT;

		/// <summary>
		/// Treated as bit flags: AddButton and NumberOfButtons test individual bits, and
		/// _acceptButton/_cancelButton are matched against each button type with a bitwise AND.
		/// </summary>
		private Filters.UI.Common.AdministrationUI.Buttons _buttons = Filters.UI.Common.AdministrationUI.Buttons.OKCancel;
		private Filters.UI.Common.AdministrationUI.Buttons _acceptButton = Filters.UI.Common.AdministrationUI.Buttons.OK;
		private Filters.UI.Common.AdministrationUI.Buttons _cancelButton = Filters.UI.Common.AdministrationUI.Buttons.Cancel;
		private bool _centerButtons;
		/// <summary>
		/// Set once in OnCreateControl and never cleared, so it gates CreateButtons until the
		/// control exists.
		/// </summary>
		private bool _creatingControl;

		private System.ComponentModel.Container components;

		public ButtonPanel()
		{
			InitializeComponent();

			AutoSizeChanged += ButtonPanel_AutoSizeChanged;
		}

		/// <summary>
		/// When AutoSize is on, GrowAndShrink snaps Size to MinimumSize, while other modes only
		/// grow a dimension that is below the minimum. CreateButtons also calls this directly after
		/// the button sizes change.
		/// </summary>
		private void ButtonPanel_AutoSizeChanged(object sender, EventArgs e)
		{
			if (AutoSize)
			{
				var minimumSize = MinimumSize;
				if (AutoSizeMode == AutoSizeMode.GrowAndShrink)
				{
					Size = minimumSize;
				}
				else
				{
					if ((Size.Width < minimumSize.Width) || (Size.Height < minimumSize.Height))
					{
						Size = new Size(Math.Max(Size.Width, minimumSize.Width), Math.Max(Size.Height, minimumSize.Height));
					}
				}
			}
		}

		/// <summary>
		/// Applies the same rule as the AutoSize handler for the layout engine; with AutoSize off
		/// the proposed size is returned unchanged.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			if (AutoSize)
			{
				var minimumSize = MinimumSize;
				if (AutoSizeMode == AutoSizeMode.GrowAndShrink)
				{
					proposedSize = minimumSize;
				}
				else
				{
					if ((proposedSize.Width < minimumSize.Width) || (proposedSize.Height < minimumSize.Height))
					{
						proposedSize = new Size(Math.Max(proposedSize.Width, minimumSize.Width), Math.Max(proposedSize.Height, minimumSize.Height));
					}
				}
			}

			return proposedSize;
		}

		/// <summary>
		/// With two buttons, max width 75, margin 8, right margin 8, top margin 8 and max height
		/// 23, this gives 2*(75+8)+8 = 174 wide and 8+8+23 = 39 high.
		/// </summary>
		public override Size MinimumSize => new Size(NumberOfButtons * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin,
				                                     _buttonTopMargin + _buttonMargin + _maxAutoSizeButtonHeight);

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
            Name = "ButtonPanel";
            Size = new Size(216, 40);
        }
		#endregion

		#region Properties
		[Category("Appearance")]
		[Description("Specifies which buttons to show.")]
		[DefaultValue(Buttons.OKCancel)]
		public Filters.UI.Common.AdministrationUI.Buttons Buttons
		{
			get
			{
				return _buttons;
			}
			set
			{
				if (_buttons != value)
				{
					_buttons = value;
					if (DesignMode)
					{
						CreateButtons();
					}
				}
			}
		}

		[Category("Appearance")]
		[Description("Specifies which button is the AcceptButton.")]
		[DefaultValue(Buttons.OK)]
		public Filters.UI.Common.AdministrationUI.Buttons AcceptButton
		{
			get
			{
				return _acceptButton;
			}
			set
			{
				if (_acceptButton != value)
				{
					_acceptButton = value;
					if (DesignMode)
					{
						CreateButtons();
					}
				}
			}
		}

		[Category("Appearance")]
		[Description("Specifies which button is the CancelButton.")]
		[DefaultValue(Buttons.Cancel)]
		public Filters.UI.Common.AdministrationUI.Buttons CancelButton
		{
			get
			{
				return _cancelButton;
			}
			set
			{
				if (_cancelButton != value)
				{
					_cancelButton = value;
					if (DesignMode)
					{
						CreateButtons();
					}
				}
			}
		}

		[Category("Appearance")]
		[Description("Indicates whether the buttons are centered.")]
		[DefaultValue(false)]
		[DesignOnly(true)]
		public bool CenterButtons
		{
			get
			{
				return _centerButtons;
			}
			set
			{
				// Unlike the other setters there is no equality check, so every assignment in
				// design mode triggers a rebuild.
				_centerButtons = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
		}

	    public int ButtonMargin
	    {
		    get => _buttonMargin;
		    set
		    {
			    _buttonMargin = value;
			    if (DesignMode)
			    {
				    CreateButtons();
			    }
		    }
	    }

	    public int ButtonWidth
	    {
		    get => _buttonWidth;
		    set
		    {
			    _buttonWidth = value;
			    if (DesignMode)
			    {
				    CreateButtons();
			    }
		    }
	    }

	    public int ButtonHeight
	    {
		    get => _buttonHeight;
		    set
		    {
			    _buttonHeight = value;
			    if (DesignMode)
			    {
				    CreateButtons();
			    }
		    }
	    }

	    public int ButtonRightMargin
	    {
		    get => _buttonRightMargin;
		    set
		    {
			    _buttonRightMargin = value;
			    if (DesignMode)
			    {
				    CreateButtons();
			    }
		    }
	    }

	    public int ButtonTopMargin
	    {
		    get => _buttonTopMargin;
		    set
		    {
			    _buttonTopMargin = value;
			    if (DesignMode)
			    {
				    CreateButtons();
			    }
		    }
	    }

	    /// <summary>
	    /// Any other value, including a combined value with both bits set, yields null, as does a
	    /// name lookup made before the buttons are created.
	    /// </summary>
	    public Button GetButton(Buttons buttonType)
		{
			switch (buttonType)
			{
				case Buttons.OK:
					return (Button)GetControl(OK_BUTTON_NAME);
				case Buttons.Cancel:
					return (Button)GetControl(CANCEL_BUTTON_NAME);
				default:
					return null;
			}
		}

		private Control GetControl(string name)
		{
			foreach (Control control in Controls)
			{
				if (control.Name == name)
				{
					return control;
				}
			}
			return null;
		}
		#endregion

		private int NumberOfButtons
		{
			get
			{
				int i = 0;
				// Counts set bits by shifting right until zero, so a value with two bits set gives
				// 2.
				for (int b = (int)_buttons; b != 0; b >>= 1)
				{
					if ((b & 1) != 0)
					{
						i++;
					}
				}
				return i;
			}
		}

		protected override void OnCreateControl()
		{
			_creatingControl = true;
			CreateButtons();
			base.OnCreateControl();
		}

		private void CreateButtons()
		{
			if (!_creatingControl)
			{
				return;
			}

			SuspendLayout();

			int buttonCount = NumberOfButtons;
			int buttonsWidth = buttonCount * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
			// Rightmost button's x. Right-aligned with width 216, right margin 8 and max width 75
			// gives 216-8-75 = 133; centered with total 174 gives (216-174)/2 + 83 = 104. This
			// uses the maxima from before the reset below, and ProcessOnSizeChanged repositions
			// everything afterwards.
			int locationX = _centerButtons ? (Size.Width - buttonsWidth) / 2 + (buttonCount - 1) * (_buttonMargin + _maxAutoSizeButtonWidth) : Size.Width - _buttonRightMargin - _maxAutoSizeButtonWidth;
			// Tab indexes count down because buttons are added from right to left, so tabbing
			// moves left to right.
			int tabIndex = NumberOfButtons - 1;

			Controls.Clear();

            // Start the maxima from the configured size so AddButton only grows them when
            // autosizing makes a button larger.
            _maxAutoSizeButtonWidth = _buttonWidth;
            _maxAutoSizeButtonHeight = _buttonHeight;

            ResumeLayout(false);		// so the to-be-added buttons can measure themselves, if they need to

			// Cancel is added first so it takes the rightmost slot, with OK placed to its left.
			AddButton(Buttons.Cancel, ref tabIndex, ref locationX);
			AddButton(Buttons.OK, ref tabIndex, ref locationX);

			// Autosizing may have grown some buttons, so this gives all of them the common maximum
			// size and re-spaces them.
			ProcessOnSizeChanged();

			// MinimumSize now reflects the new maxima, so the AutoSize rule is re-applied to
			// resize the panel.
			ButtonPanel_AutoSizeChanged(this, new EventArgs());

			ResumeLayout(true);

			ButtonsCreated?.Invoke(this, EventArgs.Empty);
		}

		private void AddButton(Filters.UI.Common.AdministrationUI.Buttons type, ref int tabIndex, ref int locationX)
		{
			if ((_buttons & type) != 0)
			{
				var button = new Button();
			    // The size is set before AutoSize so the autosized button starts from the
			    // configured size and grows only if its text needs more room.
			    button.Size = new Size(ButtonWidth, ButtonHeight);
				button.AutoSize = true;
				button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

				button.TabIndex = tabIndex--;
				button.Location = new Point(locationX, Size.Height - _maxAutoSizeButtonHeight - _buttonMargin);
				// Steps left by the configured width; ProcessOnSizeChanged later replaces these
				// positions using the maximum width.
				locationX -= ButtonMargin + ButtonWidth;
				button.Click += Button_Click;
				button.FlatStyle = FlatStyle.System;

				// create accept and cancel buttons. Find the form by traversing up the ancestor chain
				Form form = null;
				// Walks up the parent chain to the nearest Form; if there is none, the form's
				// AcceptButton and CancelButton are left untouched.
				for (Control parent = Parent; parent != null && form == null; parent = parent.Parent)
				{
					form = parent as Form;
				}

				switch (type)
				{
					case Buttons.OK:
						button.Name = OK_BUTTON_NAME;
						button.Text = StringResources.ButtonPanel_OkButton;
						button.DialogResult = DialogResult.OK;
						break;
					case Buttons.Cancel:
						button.Name = CANCEL_BUTTON_NAME;
						button.Text = StringResources.ButtonPanel_CancelButton;
						button.DialogResult = DialogResult.Cancel;
						// Cancel does not trigger validation of the focused control, so the dialog
						// can be dismissed even when input is invalid.
						button.CausesValidation = false;
						break;
				}

				if (form != null && (_acceptButton & type) != 0)
				{
					form.AcceptButton = button;
				}

				if (form != null && (_cancelButton & type) != 0)
				{
					form.CancelButton = button;
				}

				Controls.Add(button);
				
				// Measured after Controls.Add, so the width and height reflect any autosizing of
				// the new button.
				if (button.Width > _maxAutoSizeButtonWidth)
				{
					_maxAutoSizeButtonWidth = button.Width;
				}

				if (button.Height > _maxAutoSizeButtonHeight)
				{
					_maxAutoSizeButtonHeight = button.Height;
				}
			}
		}

		protected void ProcessOnSizeChanged()
		{
			int buttonCount = NumberOfButtons;
			int buttonsWidth = buttonCount * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
			int locationX = _centerButtons ? (Size.Width - buttonsWidth) / 2 + (buttonCount - 1) * (_buttonMargin + _maxAutoSizeButtonWidth) : Size.Width - _buttonRightMargin - _maxAutoSizeButtonWidth;

			// Children are placed in collection order, so the first-added Cancel button lands
			// rightmost and each later one moves left by margin plus max width.
			foreach (Control control in Controls)
			{
				control.Location = new Point(locationX, Size.Height - _maxAutoSizeButtonHeight - _buttonMargin);
				locationX -= _buttonMargin + _maxAutoSizeButtonWidth;
				control.Size = new Size(_maxAutoSizeButtonWidth, _maxAutoSizeButtonHeight);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Layout runs before the base call, so SizeChanged subscribers see buttons already
			// repositioned.
			ProcessOnSizeChanged();

			base.OnSizeChanged(e);
		}

		private void Button_Click(object sender, EventArgs e)
		{
			var button = (Button)sender;
			// Dispatches by the names assigned in AddButton; a click from a control with any other
			// name raises nothing.
			switch (button.Name)
			{
				case OK_BUTTON_NAME:
					OnButtonClicked(button, Buttons.OK);
					break;
				case CANCEL_BUTTON_NAME:
					OnButtonClicked(button, Buttons.Cancel);
					break;
			}
		}

		protected void OnButtonClicked(Button sender, Filters.UI.Common.AdministrationUI.Buttons buttonClicked)
		{
			// The clicked Button, not the panel, is passed as the sender.
			ButtonClicked?.Invoke(sender, buttonClicked);
		}
    }

    #endregion
}
