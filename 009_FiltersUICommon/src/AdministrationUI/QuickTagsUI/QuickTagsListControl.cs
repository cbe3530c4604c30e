using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
	/// <summary>
	/// ListView control that display a list of quick tags in List view mode
	/// with columns describing the commands, and an icon for each
	/// quick tag.
	/// </summary>
	public class QuickTagsListControl : ListView
	{
		private IQuickTag[] _QuickTags;
		private int _ImageIndex = 0;
		private System.ComponentModel.IContainer components;

		public QuickTagsListControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// setup the ListView
			this.View = View.Details;
			this.FullRowSelect = true;
			// Each item's ImageIndex must match its icon's position in this list, so items and
			// icons have to be added in step.
			SmallImageList = new ImageList();
			ColumnHeader tagNameColumn = new ColumnHeader
			{
				Name = "TagNameHeader",
				Text = StringResources.QuickTagsListControl_TagName_Label,
				Width = 90
			};

			ColumnHeader tagDescriptionColumn = new ColumnHeader
			{
				Name = "TagDescriptionHeader", 
				Text = StringResources.QuickTagsListControl_TagDescription_Label, 
				Width = 90
			};

			this.Columns.Add(tagNameColumn);
			this.Columns.Add(tagDescriptionColumn);
		}

		/// <summary>
		/// Sets the new quick tags and adds them to the list.
		/// </summary>
		/// <param name="quickTags"></param>
		public void SetQuickTags(IQuickTag[] quickTags)
		{
			this._QuickTags = quickTags;

			// Items are appended without clearing, so calling this again adds the new tags after
			// the ones already listed.
			foreach (IQuickTag quickTag in this._QuickTags)
			{
				this.Items.Add(CreateQuickTagListItem(quickTag));
			}

			this.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
		}

		/// <summary>
		/// Creates a ListViewItem from a QuickTag command.
		/// </summary>
		/// <param name="quickTag">The QuickTag command.</param>
		/// <returns>The ListViewItem.</returns>
		private ListViewItem CreateQuickTagListItem(IQuickTag quickTag)
		{
			ListViewItem quickTagListItem = new ListViewItem();
			System.Drawing.Icon quickTagIcon = GetQuickTagIcon(quickTag);
        
			// When no icon is added, the index below still advances, so later items point at the
			// wrong image or past the end of the list.
			if (quickTagIcon != null)
			{
				SmallImageList.Images.Add(quickTagIcon);
			}
        
			quickTagListItem.Tag = quickTag.CommandId;
			quickTagListItem.Text = quickTag.CommandName.Content;
			// Without a description the item has no second column text and no tooltip.
			if (quickTag.Description != null)
			{
				quickTagListItem.ToolTipText = quickTag.Description.Content;
				quickTagListItem.SubItems.Add(quickTag.Description.Content);
			}
			quickTagListItem.ImageIndex = this._ImageIndex;
			this._ImageIndex++;
        
			return quickTagListItem;
		}

		/// <summary>
		/// Gets the icon descriptor from a QuickTag command, and creates and
		/// returns an icon based on this icon descriptor.
		/// </summary>
		/// <param name="quickTag">The QuickTag command</param>
		/// <returns>The generated icon, or null if no icon is available</returns>
		private System.Drawing.Icon GetQuickTagIcon(IQuickTag quickTag)
		{
			System.Drawing.Icon quickTagIcon = null;

			// if no icon has been set, return the default quick tag icon
			IconDescriptor iconDescriptor = quickTag.Icon;
			// A tag's own icon is used only when its descriptor is present, non-empty and valid;
			// anything else falls back to the shared default icon.
			if ((iconDescriptor != null) && !(iconDescriptor.IsEmpty) && (iconDescriptor.IsValid))
			{
				quickTagIcon = iconDescriptor.GetIcon(new System.Drawing.Size(16,16));
			}
			else
			{
				quickTagIcon = this.GetDefaultIcon();
			}

			return quickTagIcon;
		}

		/// <summary>
		/// Gets the default icon for a QuickTag command.
		/// </summary>
		private System.Drawing.Icon GetDefaultIcon()
		{
			Assembly commonInterfacesImageAssembly = GetImageAssembly("Garletor.FileTypeSupport.Filters.Resources");
			string resourceName = "Garletor.FileTypeSupport.Filters.Resources.quickTagDefault.ico";
			System.Drawing.Icon defaultIcon = null;
			if (!string.IsNullOrEmpty(resourceName))
			{
				// Failures while reading the resource stream or building the icon leave the
				// default as null, and the item is shown without an image.
				try
				{
					if (commonInterfacesImageAssembly != null)
					{
						defaultIcon = new System.Drawing.Icon(commonInterfacesImageAssembly.GetManifestResourceStream(resourceName), 16, 16);
					}
				}
				catch (Exception)
				{
					// We do not want to fail here if user does not have icon, just load without icon!
				}
			}
		   
			return defaultIcon;
		}

		/// <summary>
		/// Gets the assembly containing the default icon, or null if the
		/// assembly can not be loaded.
		/// </summary>
		private Assembly GetImageAssembly(string resource)
		{
			string resourceDll = resource + ".dll";

			// try to load assembly from the current directory
			if (File.Exists(resourceDll))
			{
				return Assembly.LoadFrom(resourceDll);
			}

			// The second lookup uses the folder this assembly was loaded from, with the Uri
			// turning the path into a local path.
			Uri executingDllLocation = new Uri(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), resourceDll));
			string executingDllLocalPath = executingDllLocation.LocalPath;

			// try to load assembly from the same directory as this assembly
			if (File.Exists(executingDllLocalPath))
			{
				return Assembly.LoadFrom(executingDllLocalPath);
			}

			return null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			} 
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
