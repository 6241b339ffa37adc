/*
 * Contract for wizard pages, telling whether backward navigation is allowed.
 */
namespace InstallerBase
{
	public interface IInstallerPage
	{
		bool CanGoBack { get; }
	}
}
