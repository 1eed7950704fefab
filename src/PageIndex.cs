namespace AtherisCustomerFWU
{
	/// <summary>
	/// The wizard's pages that the welcome page can hand on to.
	/// </summary>
	public enum PageIndex
	{
		DongleUpdate,
		ConectAtherisMS,
		Close
	}
}
