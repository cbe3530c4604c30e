/*
 * Gives typed access to the icons embedded in the assembly's ImageResources resources: each
 * property looks up an object by name through one lazily created ResourceManager, using Culture,
 * and casts it to Icon.
 */
namespace Garletor.TranslationStudio.TermbaseManager
{
    /// <summary>
    /// The icons of the termbase manager's actions, view and explorer tree (ImageResources.resx).
    /// </summary>
    internal static class ImageResources
    {
        /// <summary>
        /// Cache for the manager; null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager _resourceManager;

        /// <summary>
        /// Built on first read; the base name must match the embedded resource's qualified name, or
        /// lookups throw. Two threads reading it first at once can each build a manager, and the
        /// last assignment stays.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.TermbaseManager.ImageResources", typeof(ImageResources).Assembly));

        /// <summary>
        /// Null means lookups use the current UI culture; setting it fixes one culture for every
        /// icon.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each read does a fresh lookup and cast: a resource of another type under this name
        /// throws InvalidCastException, and an absent name gives null.
        /// </summary>
        internal static global::System.Drawing.Icon CreateTermbase => (global::System.Drawing.Icon)ResourceManager.GetObject("CreateTermbase", Culture);

        internal static global::System.Drawing.Icon ExportTermbase => (global::System.Drawing.Icon)ResourceManager.GetObject("ExportTermbase", Culture);

        internal static global::System.Drawing.Icon ImportTermbase => (global::System.Drawing.Icon)ResourceManager.GetObject("ImportTermbase", Culture);

        internal static global::System.Drawing.Icon OpenTermbase => (global::System.Drawing.Icon)ResourceManager.GetObject("OpenTermbase", Culture);

        internal static global::System.Drawing.Icon Termbase => (global::System.Drawing.Icon)ResourceManager.GetObject("Termbase", Culture);

        internal static global::System.Drawing.Icon TermbaseSettings => (global::System.Drawing.Icon)ResourceManager.GetObject("TermbaseSettings", Culture);

        internal static global::System.Drawing.Icon TermbasesFolder_Closed => (global::System.Drawing.Icon)ResourceManager.GetObject("TermbasesFolder_Closed", Culture);

        internal static global::System.Drawing.Icon TermbasesFolder_Open => (global::System.Drawing.Icon)ResourceManager.GetObject("TermbasesFolder_Open", Culture);
    }
}
