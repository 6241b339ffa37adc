namespace InstallerBase
{
	/// <summary>
	/// None is the default value, so an unset choice reads as no choice.
	/// </summary>
	public enum InstallAction
	{
		/// <summary>
		/// The user has made no choice.
		/// </summary>
		None,
		
		/// <summary>
		/// The user has chosen to install the product.
		/// </summary>
		Install,
		
		/// <summary>
		/// The user has chosen to uninstall the product.
		/// </summary>
		Uninstall,

		/// <summary>
		/// The user has chosen to upgrade the product.
		/// </summary>
		Upgrade,

		/// <summary>The same version is installed: drivers can be added.</summary>
		Update,
		
		/// <summary>
		/// The MSI installa is being "downgraded" to an MSI generated earlier.
		/// </summary>
		Downgrade
	}
}
