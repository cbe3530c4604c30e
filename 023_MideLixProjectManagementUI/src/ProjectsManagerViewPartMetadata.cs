/*
 * Tells the docking platform to attach ProjectsManagerViewPart to the view with Id "ManagerView",
 * visible by default, under a localized title and description, with one layout that docks it at
 * the bottom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace MideLix.ProjectManagement.UI
{
	internal class ProjectsManagerViewPartMetadata : IViewPartMetadata
	{
		public string Id => "ManagerView_DetailsViewPart";
		/// <summary>
		/// Must equal the Id of ProjectsManagerView for the part to attach to it.
		/// </summary>
		public string TargetViewId => "ManagerView";
		public string TargetViewName => StringResources.Manager_Name;
		public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.DefaultVisible;
		public Type ViewPartType => typeof(ProjectsManagerViewPart);
		public Icon Icon { get; set; }
		public string Title { get; set; } = StringResources.Manager_DetailsViewPart_Name;
		public string Description { get; set; } = StringResources.Manager_DetailsViewPart_Description;
		/// <summary>
		/// One layout entry, docking the part at the bottom.
		/// </summary>
		public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
		{
			new DockingViewPartLayoutInfo
			{
				PreferredLocation = DockedLocation.BottomDocked,
				TargetConfigurationId = string.Empty
			}
		};
	}
}
