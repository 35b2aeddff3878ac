namespace BraviTra.Plot.ResourceAccess.Identity
{
	/// <summary>
	/// provides identity informations
	/// </summary>
	internal interface IIdentityAccess
	{
		#region Methods

		/// <summary>
		/// This returns information about the user running the application.
		/// </summary>
		UserInfo GetCurrentUser();

		#endregion Methods
	}
}
