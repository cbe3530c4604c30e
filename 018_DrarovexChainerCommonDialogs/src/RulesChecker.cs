using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Drarovex.Chainer.Customisation;
using Drarovex.Chainer.DataCollection;
using Drarovex.Common;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;

namespace Drarovex.Chainer.CommonDialogs
{
	/// <summary>
	/// Collector UI to check each of the rules
	/// </summary>
	public class RulesChecker : CollectorControl
	{
		private XmlNamespaceManager nsManager;
		private XPathNavigator rootNode;
		private string rulesSummaryTitle;
		private bool RulesFailed;
		private readonly IDictionary<string, ListViewItem> listViewItemMap = new Dictionary<string, ListViewItem>();
		private readonly IDictionary<string, List<string>> ruleErrorMap = new Dictionary<string, List<string>>();
		private XmlDocument xmlRulesSummary = new XmlDocument();

		// Rules XML namespace
		private const string RULES_NAMESPACE = "https://rules.example/chainer/rules.xsd";
		private const string REPORT_VALIDATION_ERROR = @"The rules file is invalid according to the XSD";

		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.Button buttonDetails;
		private TableLayoutPanel tableLayoutPanel1;
		private CollectorFooter footer;
		private CollectorHeader collectorHeader1;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="RulesChecker"/> class.
		/// </summary>
		public RulesChecker()
		{
			// This call is required by the Windows Form Designer.
			this.InitializeComponent();
		}

		/// <summary>
		/// Handles the Click event of the Next control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void buttonNext_Click(object sender, EventArgs e)
		{
			// Next is reachable only after every applicable rule has passed.
			this.OnFinished(new FinishedEventArgs(WorkflowDirection.Forwards));
		}

		/// <summary>
		/// Handles the Click event of the Back control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void buttonBack_Click(object sender, EventArgs e)
		{
			this.OnFinished(new FinishedEventArgs(WorkflowDirection.Backwards));
		}

		/// <summary>
		/// Run the dialog
		/// </summary>
		/// <param name="stepNumber"></param>
		/// <param name="direction"></param>
		public override void Run(int stepNumber, WorkflowDirection direction)
		{
			try
			{
				InitialiseUI();
				CheckRules(direction);
			}
			catch (Exception ex)
			{
				// Any exception during loading or testing ends the step with an error result
				// instead of leaving the buttons disabled.
				this.OnFinished(new FinishedEventArgs(new TaskResult(new Error(ex))));
			}
		}

		protected virtual void InitialiseUI()
		{
			// The RulesSummaryTitle key must exist in the data store, or ToString on the lookup
			// throws before any rule runs.
			this.rulesSummaryTitle = ChainerServices.DataStore["RulesSummaryTitle"].ToString();

			// Initially, hide the details button
			this.buttonDetails.Visible = false;

			// Initially, disable the buttons
			this.footer.BackEnabled = false;
			// Next and Back stay disabled until CheckResults decides. On failure, Next is never
			// re-enabled, so the user cannot move forward.
			this.footer.NextEnabled = false;

			// Resetting this lets a rerun of the step start from a clean pass or fail state.
			this.RulesFailed = false;
		}

		/// <summary>
		/// Check Rules
		/// </summary>
		/// <param name="direction"></param>
		private void CheckRules(WorkflowDirection direction)
		{
			// Load the rules file
			LoadRulesXML();

			// Work out which of the Rule goups are applicable
			if (!BeforeRules())
			{
				// When no group applies, the step finishes at once and carries on in the direction
				// it was entered from.
				this.OnFinished(new FinishedEventArgs(direction));
				return;
			}

			// The list starts hidden, so it is shown only when at least one group applies.
			this.listView.Visible = true;

			// Carry out the testing of the rules
			TestRules();

			// Check results
			CheckResults();
		}

		/// <summary>
		/// Loads the rules XML and creates a XPathNavigator with this
		/// </summary>
		private void LoadRulesXML()
		{
			Trace.WriteLine("In Rules.LoadRulesXML");

			// Read the XSD schema
			var sc = new XmlSchemaSet();
			// The schema is read from an embedded resource, so the resource name must match the
			// assembly's default namespace and folder.
			var xsdSchema =
				XmlSchema.Read(
					Assembly.GetExecutingAssembly()
						.GetManifestResourceStream("Drarovex.Chainer.CommonDialogs.Resources.rules.xsd"), ValidationCallBack);
			sc.Add(xsdSchema);

			var reportReaderSettings = new XmlReaderSettings
			{
				IgnoreComments = true,
				IgnoreProcessingInstructions = true,
				IgnoreWhitespace = true,
				ValidationType = ValidationType.Schema
			};

			reportReaderSettings.Schemas.Add(sc);
			reportReaderSettings.ValidationEventHandler += ValidationCallBack;

			// First, read the XML document containing the location and name of the rules file
			using (var reader = XmlReader.Create(ChainerServices.DataStore["RulesFile"].ToString(), reportReaderSettings))
			{
				// XPathDocument reads the whole document before the reader is disposed, so the
				// navigator stays usable afterwards.
				rootNode = new XPathDocument(reader).CreateNavigator();
			}

			// Next read the rules XML
			nsManager = new XmlNamespaceManager(rootNode.NameTable);
			// The "chn" prefix is registered for XPath queries against the rules namespace.
			nsManager.AddNamespace("chn", RULES_NAMESPACE);
			Trace.WriteLine("Out Rules.LoadRulesXML");
		}

		/// <summary>
		/// Work out which rule groups apply before running any tests
		/// This fixes a bug where you could have duplicate rules in a given rulegroup. The first would  have treid to process it but
		/// and be marked as Bad because it failed then the second one would come aloing and pass.
		/// </summary>
		/// <returns>True if any of the RuleGroups applicable</returns>
		public bool BeforeRules()
		{
			Trace.WriteLine("In Rules.BeforeRules");
			bool ret = false;
			this.listView.Items.Clear();
			listViewItemMap.Clear();

			// List items are created for every applicable group before any test runs, so TestRules
			// and AfterRule only update existing rows. Two applicable groups with the same Name
			// make Add throw, and Run reports that as an error.
			XPathNodeIterator ruleGroups = rootNode.Select("/Rules/RuleGroup");
			foreach (XPathNavigator ruleGroup in ruleGroups)
			{
				// Work out if this rule group applies
				XPathNavigator nameElement = ruleGroup.SelectSingleNode("./Name");
				// Name is selected without the namespace manager, but Condition and ErrorMsg are
				// selected with it. Both lookups work only when those elements resolve under the
				// matching names.
				XPathNavigator conditionElement = ruleGroup.SelectSingleNode("./Condition", nsManager);
				XPathNavigator errorMsgElement = ruleGroup.SelectSingleNode("./ErrorMsg", nsManager);

				TokenString validateString = new TokenString(conditionElement.Value.ToString());
				Expression<bool> realValidator = new Expression<bool>(validateString);
				// Only groups whose Condition evaluates to true get a row. TestRules re-evaluates
				// the same condition, so the two passes must agree.
				if (realValidator.Evaluate())
				{
					// Create the list view item that would normally be associated with this rule group so its there before we start
					var itemListView = this.listView.Items.Add(" " + nameElement.Value.ToString());
					itemListView.IndentCount = 1;
					// The item is keyed by the raw Name text. The leading space only affects what
					// is displayed.
					listViewItemMap.Add(nameElement.Value.ToString(), itemListView);
					ret = true;
				}
			}
			Trace.WriteLine("Out Rules.BeforeRules");
			return ret;
		}

		/// <summary>
		/// Iterate over the rules passing them to the rules class
		/// </summary>
		public void TestRules()
		{
			Trace.WriteLine("In Rules.TestRules");
			ruleErrorMap.Clear();

			// Loop round each of the rule Groups
			XPathNodeIterator ruleGroups = rootNode.Select("/Rules/RuleGroup");
			foreach (XPathNavigator ruleGroup in ruleGroups)
			{
				// Work out if this rule group applies
				XPathNavigator nameElement = ruleGroup.SelectSingleNode("./Name");
				XPathNavigator conditionElement = ruleGroup.SelectSingleNode("./Condition", nsManager);
				XPathNavigator errorMsgElement = ruleGroup.SelectSingleNode("./ErrorMsg", nsManager);
				TokenString validateString = new TokenString(conditionElement.Value.ToString());
				Expression<bool> realValidator = new Expression<bool>(validateString);
				if (realValidator.Evaluate())
				{
					// Set the result for this to true by default
					bool result = true;

					// Instead of a generic rule about the name of this Rule why not call it realRuleName
					string realRuleName = nameElement.Value.ToString();
					// The row is set to in progress before the group's tests, which run on this
					// thread.
					BeforeRule(realRuleName);

					// Loop around each of the rules inside the rule group
					XPathNodeIterator ruleLabels = ruleGroup.Select("./Rules/Rule");
					foreach (XPathNavigator rule in ruleLabels)
					{
						// Get the different parts of the rule
						XPathNavigator ruleName = rule.SelectSingleNode("./Name");
						XPathNavigator ruleConditionElement = rule.SelectSingleNode("./Condition", nsManager);
						XPathNavigator ruleTestElement = rule.SelectSingleNode("./Test", nsManager);
						XPathNavigator ruleErrorMsgnElement = rule.SelectSingleNode("./ErrorMsg", nsManager);

						// Work out if this rule applies - if the condition is false don't apply this rule
						bool runRule = true;
						// Condition is optional on a rule. When it is absent, the rule always
						// runs.
						if (ruleConditionElement != null)
						{
							TokenString ruleValidateString = new TokenString(ruleConditionElement.Value.ToString());
							Expression<bool> ruleValidator = new Expression<bool>(ruleValidateString);
							runRule = ruleValidator.Evaluate();
						}

						// Now carry out the test
						if (runRule)
						{
							TokenString testValidateString = new TokenString(ruleTestElement.Value.ToString());
							Expression<bool> testValidator = new Expression<bool>(testValidateString);
							// A failing Test marks the whole group as failed, but later rules in
							// the group still run, so every failure message is collected.
							if (!testValidator.Evaluate())
							{
								result = false;
								// This flag spans all groups. One failing rule anywhere keeps Next
								// disabled.
								RulesFailed = true;
								RuleFailed(realRuleName, ruleErrorMsgnElement.Value.ToString());
							}
						}
					}

					// The group's own ErrorMsg replaces the row text only when the group failed.
					// On success it is passed but unused.
					AfterRule(realRuleName, result, errorMsgElement.Value.ToString());
				}
			}
			Trace.WriteLine("Out Rules.TestRules");
		}

		/// <summary>
		/// Check the results of the Tests
		/// </summary>
		public void CheckResults()
		{
			// Check to see if any of the test have failed
			if (RulesFailed)
			{
				// Some rules failed so therefore clicking next is dissallowed
				// Make changes so that user can view the details hyperlink

				CreateRulesSummary();
				// Details is shown only when something failed. It opens the summary built above.
				this.buttonDetails.Visible = true;
				this.footer.BackEnabled = true;
			}
			else
			{
				// Everything passed so clicking next will continue
				this.buttonDetails.Visible = false;
				// Back is enabled in both outcomes, so the user can always return to an earlier
				// step.
				this.footer.BackEnabled = true;
				this.footer.NextEnabled = true;
			}
		}

		/// <summary>
		/// Merge the xml doc with the report template
		/// and launch it in a browserwindow
		/// </summary>
		public void CreateRulesSummary()
		{
			Trace.WriteLine("In Rules.CreateRulesSummary");

			// Load into the string the path to the template
			string sampleHTML = new System.IO.StreamReader(ChainerServices.DataStore["RulesSummaryLocation"].ToString()).ReadToEnd();

			// Matches a bracketed token with no ']' inside, such as "[RulesSummaryTitle]". Every
			// match must name an existing DataStore key before ToString is called on it.
			Regex searchTerm = new Regex(@"\[([^\]]+)\]");
			var matches = searchTerm.Matches(sampleHTML);

			// First replace all the placeholders in the HTML page
			for (int count = 0; count < matches.Count; count++)
			{
				string lookUp = matches[count].ToString();
				// Strips the surrounding brackets to get the data store key, e.g. "[ProductName]"
				// (length 13) becomes Substring(1, 11) = "ProductName".
				string lookUpKey = lookUp.Substring(1, lookUp.Length - 2);
				// Do the look up in the Data Store
				sampleHTML = sampleHTML.Replace(lookUp, ChainerServices.DataStore[lookUpKey].ToString());
			}

			// Now load the HMTL page
			xmlRulesSummary.LoadXml(sampleHTML);

			// Now look up the body in the HTML page
			XmlNode bodyNode = xmlRulesSummary.SelectSingleNode("/html/body");

			// Now merge in the system details into the HTML page
			foreach (KeyValuePair<string, List<string>> kvp in ruleErrorMap)
			{
				// Create a element for the error message Heading
				XmlText textHeading = xmlRulesSummary.CreateTextNode(kvp.Key);
				XmlElement headingElement = xmlRulesSummary.CreateElement("h2");
				headingElement.AppendChild(textHeading);
				bodyNode.AppendChild(headingElement);
				
				// Create an unordered list for the items
				XmlElement ulElement = xmlRulesSummary.CreateElement("ul");

				foreach (string line in kvp.Value)
				{
					// Create a element for the list item
					XmlText textLi = xmlRulesSummary.CreateTextNode(line);
					XmlElement liElement = xmlRulesSummary.CreateElement("li");
					liElement.AppendChild(textLi);
					// Add the li to the ul
					ulElement.AppendChild(liElement);
				}
				// Add the ul element to body node
				bodyNode.AppendChild(ulElement);
			}

			// Get ready to merge in data from the data store
			sampleHTML = xmlRulesSummary.OuterXml.ToString();
			// This is a second placeholder pass over the merged document. Group names and error
			// messages added above may carry their own bracketed tokens, and they are resolved
			// here against the data store.
			matches = searchTerm.Matches(sampleHTML);
			for (int count = 0; count < matches.Count; count++)
			{
				string lookUp = matches[count].ToString();
				string lookUpKey = lookUp.Substring(1, lookUp.Length - 2);
				// Do the look up in the Data Store
				sampleHTML = sampleHTML.Replace(lookUp, ChainerServices.DataStore[lookUpKey].ToString());
			}

			// Reload the HTML - this is because OuterXMl will convert certain charcters to their XMl equivelents
			// e.g. " changes to &quot;
			xmlRulesSummary.LoadXml(sampleHTML);
			Trace.WriteLine("Out Rules.CreateRulesSummary");

		}

		public void DisplayRulesSummary()
		{
			HelpBrowser helpBrowser = new HelpBrowser();

			// This next part makes sure that if a rules sumamry browser is already open
			// we close it before opening a new one
			// This is because we might have lots of browser windows opening up under rare circumstances (so i added it!)
			bool bFirstTime = false;
			// At most one open HelpBrowser is closed per call. The loop stops right after Close,
			// so OpenForms is not enumerated after it changes.
			foreach (Form frm in Application.OpenForms)
			{
				if (frm is HelpBrowser)
				{
					// This bit here is because the closeing of the form closes the frm object
					bFirstTime = true;
					frm.Close();
					break;
				}
			}

			// The window title has the form "<ProductName> - <RulesSummaryTitle>".
			string title = ChainerServices.DataStore["ProductName"].ToString() + " - " + this.rulesSummaryTitle;

			// This bit checks if the object is still around or not
			// if it is we create it again and then update its properties and then display it
			if (bFirstTime == true)
			{
				// This has to be done becuase the frm.close() does not dispose of the helpBrowser instantiated above
				// so we need to get rid of it now. We dont actually need to show it - because of the constructor
				helpBrowser.Dispose();

				helpBrowser = new HelpBrowser();
				helpBrowser.Title = title;
				// The document was already reloaded in CreateRulesSummary, so the browser receives
				// the fully substituted markup.
				helpBrowser.HtmlDocument = xmlRulesSummary.OuterXml.ToString();
				helpBrowser.Show();
			}
			else
			{
				helpBrowser.HtmlDocument = xmlRulesSummary.OuterXml.ToString();
				helpBrowser.Title = title;
				helpBrowser.Show();
			}
		}

		#region API for Rules class
		/// <summary>
		/// Tells the UI to show that we have started work outside of the normal UI processing loop, but same thread
		/// </summary>
		/// <param name="ruleGroupName"></param>
		public void BeforeRule(string ruleGroupName)
		{
			Trace.WriteLine("In Rules.BeforeRule");

			if (listViewItemMap.ContainsKey(ruleGroupName))
				listViewItemMap[ruleGroupName].ImageKey = "InProgress";
			// Refresh forces a repaint, because the tests block the message loop until they
			// finish.
			this.Refresh();
			Trace.WriteLine("Out Rules.BeforeRule");
		}

		/// <summary>
		/// Tells the UI to show we have finished work outside of the normal UI processing loop, but same thread
		/// </summary>
		/// <param name="ruleGroupName"></param>
		/// <param name="result"></param>
		public void AfterRule(string ruleGroupName, bool result, string ruleGroupErrorMsg)
		{
			Trace.WriteLine("In Rules.AfterRule");

			// A group with no row created in BeforeRules is skipped silently.
			if (listViewItemMap.ContainsKey(ruleGroupName))
			{
				if (result)
				{
					listViewItemMap[ruleGroupName].ImageKey = "Good";
				}
				else
				{
					// On failure, the row shows the group error message instead of its name.
					listViewItemMap[ruleGroupName].Text = " " + ruleGroupErrorMsg;
					listViewItemMap[ruleGroupName].ImageKey = "Bad";
				}
			}
			Trace.WriteLine("Out Rules.AfterRule");
		}

		/// <summary>
		/// Add the rule error message to the list of rule error messages
		/// </summary>
		/// <param name="ruleGroupName"></param>
		/// <param name="ruleErrorMsg"></param>
		public void RuleFailed(string ruleGroupName, string ruleErrorMsg)
		{
			Trace.WriteLine("In Rules.RuleFailed");
			// Messages accumulate per group name, so two failures in one group give a single
			// heading with two list items.
			if (ruleErrorMap.ContainsKey(ruleGroupName))
			{
				ruleErrorMap[ruleGroupName].Add(ruleErrorMsg);
			}
			else
			{
				List<string> ruleMsgList = new List<string>();
				ruleMsgList.Add(ruleErrorMsg);
				ruleErrorMap.Add(ruleGroupName, ruleMsgList);
			}
			Trace.WriteLine("Out Rules.RuleFailed");
		}
		#endregion

		private void details_Click(object sender, EventArgs e)
		{
			DisplayRulesSummary();
		}

		private void ValidationCallBack(object sender, ValidationEventArgs invalidEvent)
		{
			if (invalidEvent.Severity == XmlSeverityType.Error)
			{
				// Only schema errors end the step. Validation warnings are ignored.
				throw invalidEvent.Exception;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ColumnHeader columnHeader1;
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Zero", 0);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("One", 1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Two", 2);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulesChecker));
			this.listView = new System.Windows.Forms.ListView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.footer = new CollectorFooter();
			this.collectorHeader1 = new CollectorHeader();
			columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// columnHeader1
			// 
			columnHeader1.Text = "Rules";
			columnHeader1.Width = 460;
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1});
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.GridLines = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			listViewItem1.IndentCount = 1;
			listViewItem2.IndentCount = 1;
			listViewItem3.IndentCount = 1;
			this.listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
			this.listView.Location = new System.Drawing.Point(3, 94);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(494, 220);
			this.listView.SmallImageList = this.imageList;
			this.listView.TabIndex = 9;
			this.listView.TabStop = false;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.Visible = false;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList.Images.SetKeyName(0, "InProgress");
			this.imageList.Images.SetKeyName(1, "Good");
			this.imageList.Images.SetKeyName(2, "Bad");
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.descriptionLabel.Location = new System.Drawing.Point(3, 59);
			this.descriptionLabel.Margin = new System.Windows.Forms.Padding(3);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(494, 29);
			this.descriptionLabel.TabIndex = 10;
			this.descriptionLabel.Text = "Rules running as part of the setup process identify problems upfront to help avoi" +
    "d problems during the installation. Any failures must be corrected before instal" +
    "lation can continue.";
			// 
			// buttonDetails
			// 
			this.buttonDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDetails.Location = new System.Drawing.Point(422, 320);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(75, 23);
			this.buttonDetails.TabIndex = 11;
			this.buttonDetails.Text = "&Details";
			this.buttonDetails.UseVisualStyleBackColor = true;
			this.buttonDetails.Click += new System.EventHandler(this.details_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.descriptionLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.buttonDetails, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.listView, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.footer, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.collectorHeader1, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 375);
			this.tableLayoutPanel1.TabIndex = 12;
			// 
			// footer
			// 
			this.footer.AutoSize = true;
			this.footer.BackEnabled = true;
			this.footer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.footer.Location = new System.Drawing.Point(0, 346);
			this.footer.Margin = new System.Windows.Forms.Padding(0);
			this.footer.Name = "footer";
			this.footer.NextEnabled = true;
			this.footer.Size = new System.Drawing.Size(500, 29);
			this.footer.TabIndex = 12;
			this.footer.UseDefaultCancelHandling = true;
			this.footer.BackClick += new System.EventHandler(this.buttonBack_Click);
			this.footer.NextClick += new System.EventHandler(this.buttonNext_Click);
			// 
			// collectorHeader1
			// 
			this.collectorHeader1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collectorHeader1.Location = new System.Drawing.Point(3, 3);
			this.collectorHeader1.Name = "collectorHeader1";
			this.collectorHeader1.Size = new System.Drawing.Size(494, 50);
			this.collectorHeader1.TabIndex = 13;
			// 
			// RulesChecker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "RulesChecker";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
