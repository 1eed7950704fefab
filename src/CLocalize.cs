namespace AtherisCustomerFWU
{
	/// <summary>
	/// The updater's language settings; one instance for the whole program.
	/// </summary>
	public class CLocalize
	{
		public static CLocalize getInstance()
		{
			if (CLocalize.instance == null)
			{
				CLocalize.instance = new CLocalize();
			}
			return CLocalize.instance;
		}

		private static CLocalize instance;
	}
}
