/*
 * Declares what an installer package exposes: name, install and expanded source paths, extra files
 * and an installed check.
 */
namespace Drarovex.Chainer.Customisation
{
	public interface InstallerPackageInterface
	{
		string Name
		{
			get;
		}
		Drarovex.Common.PathString InstallPath
		{
			get;
		}
		Drarovex.Common.PathString ExpandedPackageSourcePath
		{
			get;
		}
		System.Collections.Generic.IEnumerable<Drarovex.Common.TokenString> AdditionalFiles
		{
			get;
		}
		/// <summary>
		/// The nullable result allows a third answer besides installed or not installed.
		/// </summary>
		bool? IsInstalled();
	}
}
