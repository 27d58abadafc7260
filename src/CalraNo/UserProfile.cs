namespace Melvanex.CalraNo
{
	/// <summary>
	/// Handlers get the profile, the changed property id and an untyped value.
	/// </summary>
	public delegate void UserProfilePropertyChangedHandler(UserProfile sender, UserProfileProperty id, object obj);

}
