/*
 * A progress window for running a chain of workflow steps, with two modes. In collector mode a
 * user control fills the back panel and a counter in the status bar tracks overall progress. In
 * progress mode a list of steps with status icons, a per-step counter and a cancel button are
 * shown. The workflow calls BeforeWorkflow once to fill the list and the shared step-to-row map,
 * then BeforeStep and AfterStep around each step; these look rows up in that map and read the
 * level that BeforeWorkflow stored. Status icons and the window icon are loaded from files next to
 * the executable, and a missing file only means that image is not shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using Drarovex.Chainer.Customisation;
using Drarovex.Chainer.Workflows;
using System.Windows.Forms;

namespace Drarovex.Chainer
{
    public class DefaultUIFrameworkForm : UIFrameworkBaseForm
    {
        /// <summary>
        /// Folder of the running executable, where the status bitmaps and window icon are looked
        /// up.
        /// </summary>
        private string chainerFolder;
        /// <summary>
        /// Overall progress counter; its maximum is set per workflow and its value per step, but it
        /// is added to the status bar only by ShowCollectorUI.
        /// </summary>
        private readonly StatusBarProgressCounter statusBarCounter;
        /// <summary>
        /// Filled in BeforeWorkflow and read by BeforeStep and AfterStep; a step with no entry has
        /// no row, and those methods leave it alone.
        /// </summary>
        private readonly IDictionary<IStep, ListViewItem> listViewItemMap;
        /// <summary>
        /// Captured in BeforeWorkflow so the later per-step calls can apply the same detail level.
        /// </summary>
        private UserInterfaceLevel UILevel;
        private const string PLEASE_WAIT = "Please Wait.";

        private IContainer components;
        private ToolStripStatusLabel statusLabel;
        private StatusStrip statusBar;
        private ImageList imageList;
        private Panel backPanel;
        private TableLayoutPanel layout;
        private Button cancelButton;
        private Label descriptionLabel;
        private Label titleLabel;
        private ListView listView;
        private Panel counterPanel;

        public DefaultUIFrameworkForm()
        {
            // Must be set before InitializeImageList and the Load handler, which both build paths
            // from it.
            chainerFolder = Path.GetDirectoryName(Application.ExecutablePath);
            listViewItemMap = new Dictionary<IStep, ListViewItem>();
            InitializeComponent();

            statusLabel.Text = "";
            // Sized from the form width at construction, e.g. a form 520 pixels wide gives a
            // counter 130 wide.
            statusBarCounter = new StatusBarProgressCounter(this.Width / 4);
            InitializeImageList();
            cancelButton.Click += HandleCancel;
        }

        /// <summary>
        /// Each bitmap is stored under the key that BeforeStep and AfterStep later assign to
        /// ImageKey, so a missing file leaves rows in that state without an icon.
        /// </summary>
        private void InitializeImageList()
        {
            //Chainer uses the Magenta color to replace all transparency in their default status icons.
            imageList.TransparentColor = System.Drawing.Color.Magenta;

            var inProgressFile = Path.Combine(chainerFolder, "status_InProgress.bmp");

            if (File.Exists(inProgressFile))
            {
                imageList.Images.Add("InProgress", Image.FromFile(inProgressFile));
            }

            var goodFile = Path.Combine(chainerFolder, "status_Good.bmp");

            if (File.Exists(goodFile))
            {
                imageList.Images.Add("Good", Image.FromFile(goodFile));
            }

            var badFile = Path.Combine(chainerFolder, "status_Bad.bmp");

            if (File.Exists(badFile))
            {
                imageList.Images.Add("Bad", Image.FromFile(badFile));
            }

            var skippedFile = Path.Combine(chainerFolder, "status_Skipped.bmp");

            if (File.Exists(skippedFile))
            {
                imageList.Images.Add("Skipped", Image.FromFile(skippedFile));
            }
        }

        #region Implementation of IUIFrameworkForm

        public override string TitleText
        {
            get => Text;
            set => Text = value;
        }


        public override string StatusText
        {
            get => statusLabel.Text;
            set => statusLabel.Text = value;
        }

        public override string ProgressText
        {
            get => descriptionLabel.Text;
            set => descriptionLabel.Text = value;
        }

        protected override bool CancelEnabled
        {
            get => cancelButton.Enabled;
            set => cancelButton.Enabled = value;
        }


        /// <summary>
        /// The margin outside the back panel is added to the requested size, so the panel itself
        /// ends up the requested size; e.g. form 516 wide, panel 500, request 600 gives a form 616
        /// wide. A zero dimension keeps the current one.
        /// </summary>
        public override void SizeToFit(Size spaceRequired)
        {
            Trace.WriteLine("DefaultUIFrameworkForm.SizeToFit");
            Size newSize = Size;
            if (spaceRequired.Width != 0)
            {
                newSize.Width = spaceRequired.Width + (Width - backPanel.Width);
            }

            if (spaceRequired.Height != 0)
            {
                newSize.Height = spaceRequired.Height + (Height - backPanel.Height);
            }

            Size = newSize;
        }

        /// <summary>
        /// Hides the step list and cancel button, leaving the back panel free for a collector, and
        /// shows overall progress in the status bar instead.
        /// </summary>
        public override void ShowCollectorUI()
        {
            layout.Visible = false;
            cancelButton.Visible = false;
            statusBarCounter.Visible = true;
            statusBar.Items.Add(statusBarCounter);
        }

        /// <summary>
        /// Unlike ShowSystemAlterationUI, this also installs an endless counter, since a
        /// progress-only run has no known step total to show.
        /// </summary>
        public override void ShowProgressOnlyUI()
        {
            layout.Visible = true;
            cancelButton.Visible = true;
            statusBarCounter.Visible = false;
            InstallCounter(Program.Interface.CreateEndlessProgressCounter());
        }

        public override void ShowSystemAlterationUI()
        {
            layout.Visible = true;
            cancelButton.Visible = true;
            statusBarCounter.Visible = false;
        }

        /// <summary>
        /// The name "counter" is the key UninstallCounter searches for; anchoring after adding
        /// keeps the counter stretched as the panel resizes.
        /// </summary>
        public override void InstallCounter(ProgressCounter counter)
        {
            Trace.WriteLine("In DefaultUIFrameworkForm.InstallCounter");
            if (counter == null)
            {
                throw new ArgumentNullException(nameof(counter));
            }

            counter.CounterControl.Name = "counter";
            counterPanel.Width = this.Width;
            counter.AddToContainer(counterPanel);

            counter.CounterControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Trace.WriteLine("Out DefaultUIFrameworkForm.InstallCounter");
        }

        /// <summary>
        /// Removes at most one control named "counter", trying the back panel first; nothing
        /// happens when neither panel holds one.
        /// </summary>
        public override void UninstallCounter()
        {
            Trace.WriteLine("In DefaultUIFrameworkForm.UninstallCounter");
            if (backPanel.Controls.ContainsKey("counter"))
            {
                backPanel.Controls.RemoveByKey("counter");
            }
            else if (counterPanel.Controls.ContainsKey("counter"))
            {
                counterPanel.Controls.RemoveByKey("counter");
            }
            Trace.WriteLine("Out DefaultUIFrameworkForm.UninstallCounter");
        }

        /// <summary>
        /// Only one collector is kept: any previous one is removed by its name before the new one
        /// is added under the same name.
        /// </summary>
        public override void InstallCollector(UserControl newCollector)
        {
            UninstallCollector();
            newCollector.Name = "collector";
            backPanel.Controls.Add(newCollector);
        }

        public override void UninstallCollector()
        {
            if (backPanel.Controls.ContainsKey("collector"))
            {
                backPanel.Controls.RemoveByKey("collector");
            }
        }

        /// <summary>
        /// Clearing first also removes the placeholder rows created in InitializeComponent.
        /// </summary>
        public override void BeforeWorkflow(IWorkflow workflow, IList<IStep> steps, UserInterfaceLevel level)
        {
            Trace.WriteLine("In DefaultUIFrameworkForm.BeforeWorkflow");
            UILevel = level;
            // The status-bar counter counts only shown steps, matching ShownStepNumber used in
            // BeforeStep.
            statusBarCounter.Maximum = workflow.NumberOfShownSteps;

            // Show details of steps to execute
            listView.Items.Clear();
            listViewItemMap.Clear();
            // Rows are built only for a system alteration workflow or full detail, and only for
            // steps marked ShowInProgress; a step appearing twice in the list makes Dictionary.Add
            // throw.
            if (workflow is SystemAlterationWorkflow || level == UserInterfaceLevel.FullDetails)
            {
                foreach (IStep step in steps)
                {
                    if (step.ShowInProgress)
                    {
                        // The leading space and indent keep the text clear of the status icon.
                        var listViewItem = listView.Items.Add(" " + step.Description);
                        listViewItem.IndentCount = 1;
                        listViewItemMap.Add(step, listViewItem);
                    }
                }
            }

            Trace.WriteLine("Out DefaultUIFrameworkForm.BeforeWorkflow");
        }

        public override void BeforeStep(IWorkflow workflow, IStep step)
        {
            Trace.WriteLine("In DefaultUIFrameworkForm.BeforeStep");
            statusBarCounter.Value = workflow.ShownStepNumber;

            StatusText = step.Description;

            // At NoDetails the description label keeps whatever text it had.
            if (UILevel != UserInterfaceLevel.NoDetails)
            {
                ProgressText = PLEASE_WAIT;
            }

            if (workflow is SystemAlterationWorkflow || UILevel == UserInterfaceLevel.FullDetails)
            {
                if (listViewItemMap.ContainsKey(step))
                {
                    listViewItemMap[step].ImageKey = "InProgress";
                }
            }

            // Scrolling happens whenever a row exists, so the current step stays in view as the
            // list advances.
            if (listViewItemMap.ContainsKey(step))
            {
                listViewItemMap[step].EnsureVisible();
            }

            Refresh(); // need to refresh as events are triggered in the chain before the UI gets an update.
            Trace.WriteLine("Out DefaultUIFrameworkForm.BeforeStep");
        }

        /// <summary>
        /// Reads workflow.Result, so it must run after the step's result is set: Ok maps to the
        /// Good icon, Skipped to Skipped, and every other outcome to Bad.
        /// </summary>
        public override void AfterStep(IWorkflow workflow, IStep step)
        {
            Trace.WriteLine("In DefaultUIFrameworkForm.AfterStep");
            if (workflow is SystemAlterationWorkflow || UILevel == UserInterfaceLevel.FullDetails)
            {
                if (listViewItemMap.ContainsKey(step))
                {
                    switch (workflow.Result.Outcome)
                    {
                        case Common.TaskResultTypes.Ok:
                            listViewItemMap[step].ImageKey = "Good";
                            listViewItemMap[step].ToolTipText = "Succeeded";
                            break;
                        case Common.TaskResultTypes.Skipped:
                            listViewItemMap[step].ImageKey = "Skipped";
                            listViewItemMap[step].ToolTipText = "Skipped";
                            break;
                        default:
                            listViewItemMap[step].ImageKey = "Bad";
                            listViewItemMap[step].ToolTipText = "Failed or cancelled";
                            break;
                    }
                }
            }

            Trace.WriteLine("Out DefaultUIFrameworkForm.AfterStep");
        }

        #endregion Implementation of IUIFrameworkForm

        /// <summary>
        /// Diagnostic summary; "In progress mode" reflects the layout visibility that the Show
        /// methods toggle.
        /// </summary>
        public override string ToString()
        {
            var output = new StringBuilder();
            output.AppendLine(GetType().FullName + ":");
            output.AppendLine("Base: " + base.ToString());
            output.AppendLine("Collector: " + (backPanel.Controls.ContainsKey("collector")
                                                   ? backPanel.Controls["collector"].ToString()
                                                   : "null"));
            output.AppendLine("Overall progress: " + statusBarCounter.ToString());
            output.AppendLine("In progress mode ? " + (layout.Visible ? "yes" : "no"));
            return output.ToString().Trim();
        }

        /// <summary>
        /// Keeps the listview column sized correctly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_Resize(object sender, EventArgs e)
        {
            listView.Columns[0].Width = listView.ClientSize.Width;
        }

        /// <summary>
        /// Replaces the icon loaded from resources with chainer.ico from the executable's folder
        /// when that file exists.
        /// </summary>
        private void DefaultUIFrameworkForm_Load(object sender, EventArgs e)
        {
            var icoFile = Path.Combine(chainerFolder, "chainer.ico");

            if (File.Exists(icoFile))
            {
                this.Icon = new System.Drawing.Icon(icoFile);
            }
        }

        /// <summary>
        /// components owns the image list, so disposing it releases the loaded status bitmaps.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout table stacks title, step list, counter panel, description and cancel button
        /// in five rows; only the list row is sized by percent, so it takes all spare height. The
        /// layout starts hidden until a progress mode is shown.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ColumnHeader actionColumn;
            var resources = new ComponentResourceManager(typeof(DefaultUIFrameworkForm));
            var listViewItem1 = new ListViewItem("Zero", 0);
            var listViewItem2 = new ListViewItem("One", 1);
            var listViewItem3 = new ListViewItem("Two", 2);
            var listViewItem4 = new ListViewItem("Three", 3);
            statusBar = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            imageList = new ImageList(components);
            backPanel = new Panel();
            layout = new TableLayoutPanel();
            titleLabel = new Label();
            cancelButton = new Button();
            descriptionLabel = new Label();
            listView = new ListView();
            counterPanel = new Panel();
            actionColumn = new ColumnHeader();
            statusBar.SuspendLayout();
            backPanel.SuspendLayout();
            layout.SuspendLayout();
            SuspendLayout();
            // 
            // actionColumn
            // 
            actionColumn.Text = "Action";
            actionColumn.Width = 490;
            // 
            // statusBar
            // 
            statusBar.Items.AddRange(new ToolStripItem[] { statusLabel });
            statusBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            statusBar.Location = new Point(0, 375);
            statusBar.Name = "statusBar";
            statusBar.Size = new Size(500, 22);
            statusBar.TabIndex = 0;
            // 
            // statusLabel
            // 
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(39, 17);
            statusLabel.Spring = true;
            statusLabel.Text = "Status";
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // backPanel
            // 
            backPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            backPanel.Controls.Add(layout);
            backPanel.Location = new Point(0, 0);
            backPanel.Name = "backPanel";
            backPanel.Size = new Size(500, 372);
            backPanel.TabIndex = 0;
            // 
            // layout
            // 
            layout.ColumnCount = 1;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.Controls.Add(titleLabel, 0, 0);
            layout.Controls.Add(cancelButton, 0, 4);
            layout.Controls.Add(descriptionLabel, 0, 3);
            layout.Controls.Add(listView, 0, 1);
            layout.Controls.Add(counterPanel, 0, 2);
            layout.Dock = DockStyle.Fill;
            layout.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            layout.Location = new Point(0, 0);
            layout.Name = "layout";
            layout.RowCount = 5;
            layout.RowStyles.Add(new RowStyle());
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle());
            layout.RowStyles.Add(new RowStyle());
            layout.RowStyles.Add(new RowStyle());
            layout.Size = new Size(500, 372);
            layout.TabIndex = 1;
            layout.Visible = false;
            // 
            // titleLabel
            // 
            titleLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            titleLabel.AutoEllipsis = true;
            titleLabel.Location = new Point(3, 0);
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new Size(494, 23);
            titleLabel.TabIndex = 8;
            titleLabel.Text = "Please wait while setup configures the following components as required.";
            titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            titleLabel.UseMnemonic = false;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.Location = new Point(422, 346);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 9;
            cancelButton.Text = "&Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // descriptionLabel
            // 
            descriptionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            descriptionLabel.AutoEllipsis = true;
            descriptionLabel.Location = new Point(3, 320);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new Size(494, 23);
            descriptionLabel.TabIndex = 8;
            descriptionLabel.Text = "Please wait...";
            descriptionLabel.TextAlign = ContentAlignment.MiddleCenter;
            descriptionLabel.UseMnemonic = false;
            // 
            // listView
            // 
            listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listView.Columns.AddRange(new ColumnHeader[] { actionColumn });
            listView.GridLines = true;
            listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView.HideSelection = false;
            listViewItem1.IndentCount = 1;
            listViewItem2.IndentCount = 1;
            listViewItem3.IndentCount = 1;
            listViewItem4.IndentCount = 1;
            listView.Items.AddRange(new ListViewItem[] { listViewItem1, listViewItem2, listViewItem3, listViewItem4 });
            listView.Location = new Point(3, 26);
            listView.Name = "listView";
            listView.ShowItemToolTips = true;
            listView.Size = new Size(494, 273);
            listView.SmallImageList = imageList;
            listView.TabIndex = 6;
            listView.TabStop = false;
            listView.UseCompatibleStateImageBehavior = false;
            listView.View = View.Details;
            listView.Resize += new EventHandler(listView_Resize);
            // 
            // counterPanel
            // 
            counterPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            counterPanel.AutoSize = true;
            counterPanel.Location = new Point(3, 305);
            counterPanel.MinimumSize = new Size(0, 12);
            counterPanel.Name = "counterPanel";
            counterPanel.Size = new Size(494, 12);
            counterPanel.TabIndex = 10;
            // 
            // DefaultUIFrameworkForm
            // 
            ClientSize = new Size(500, 397);
            Controls.Add(statusBar);
            Controls.Add(backPanel);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(320, 400);
            Name = "DefaultUIFrameworkForm";
            Load += new EventHandler(DefaultUIFrameworkForm_Load);
            statusBar.ResumeLayout(false);
            statusBar.PerformLayout();
            backPanel.ResumeLayout(false);
            layout.ResumeLayout(false);
            layout.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
