namespace Solbelia.DACP {
	/// <summary>
	/// What a browse, group or artwork request lists.
	/// </summary>
	public enum BrowseType {
		Album,
		Artist,
		TrackArtist,
		Genre,
		Composer
	}
}
