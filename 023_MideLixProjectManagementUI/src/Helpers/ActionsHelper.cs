/*
 * Builds a lookup from ActionNames values to their localized display strings and loads a shared
 * icon resource dictionary from a styles assembly through a WPF pack URI. The static constructor
 * fills both once, before the class is first used. Both are exposed as static read-only fields, so
 * callers only need to read them.
 */
using Garletor.TranslationStudio.Api.Common;
using System;
using System.Collections.Generic;
using System.Windows;

namespace MideLix.ProjectManagement.UI.Helpers
{
    internal static class ActionsHelper
    {
        /// <summary>
        /// Icon resources loaded from the platform styles assembly. Loading happens in the static
        /// constructor, so a missing or broken resource surfaces as a type-initialization failure
        /// the first time the class is used.
        /// </summary>
        public static readonly ResourceDictionary WonderlandIconsRD;
        /// <summary>
        /// Maps each action enum value to the text shown for it. AddAdditionalGroup is paired with
        /// the add-files string rather than a string of the same name.
        /// </summary>
        public static readonly Dictionary<ActionNames, string> ActionPairDictionary;

        static ActionsHelper()
        {
            ActionPairDictionary = new Dictionary<ActionNames, string>();
            WonderlandIconsRD = new ResourceDictionary { Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/ManagerIconsDictionary.xaml", UriKind.RelativeOrAbsolute) };
            // Dictionary.Add throws on a repeated key, so listing the same action twice would make
            // the whole static constructor fail.
            ActionPairDictionary.Add(ActionNames.NewProject, StringResources.ActionName_NewProject);
            ActionPairDictionary.Add(ActionNames.OpenPackage, StringResources.ActionName_OpenPackage);
            ActionPairDictionary.Add(ActionNames.OpenProject, StringResources.ActionName_OpenProject);
            ActionPairDictionary.Add(ActionNames.Translate, StringResources.ActionName_Translate);
            ActionPairDictionary.Add(ActionNames.Review, StringResources.ActionName_Review);
            ActionPairDictionary.Add(ActionNames.SignOff, StringResources.ActionName_SignOff);
            ActionPairDictionary.Add(ActionNames.ProjectSettings, StringResources.ActionName_ProjectSettings);
            ActionPairDictionary.Add(ActionNames.CompleteProject, StringResources.ActionName_CompleteProject);
            ActionPairDictionary.Add(ActionNames.RevertToInProgress, StringResources.ActionName_RevertToInProgress);
            ActionPairDictionary.Add(ActionNames.OpenProjectFolder, StringResources.ActionName_OpenProjectFolder);
            ActionPairDictionary.Add(ActionNames.CreateProjectTemplate, StringResources.ActionName_CreateProjectTemplate);
            ActionPairDictionary.Add(ActionNames.PublishProject, StringResources.ActionName_PublishProject);
            ActionPairDictionary.Add(ActionNames.UnpublishProject, StringResources.ActionName_UnpublishProject);
            ActionPairDictionary.Add(ActionNames.SaveToCloud, StringResources.ActionName_SaveToCloud);
            ActionPairDictionary.Add(ActionNames.CreateProjectPackage, StringResources.ActionName_CreateProjectPackage);
            ActionPairDictionary.Add(ActionNames.RemoveProject, StringResources.ActionName_RemoveProject);
            ActionPairDictionary.Add(ActionNames.CreateReturnPackage, StringResources.ActionName_CreateReturnPackage);
            ActionPairDictionary.Add(ActionNames.AddAdditionalGroup, StringResources.ActionName_AddFiles);
        }
    }
}
