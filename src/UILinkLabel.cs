using System;
using System.Windows.Forms;

namespace AtherisCustomerFWU
{
	/// <summary>
	/// A link label that draws its focus rectangle only while ShowFocusRect is set.
	/// </summary>
	public class UILinkLabel : LinkLabel
	{
		public bool ShowFocusRect { get; set; }

		protected override bool ShowFocusCues
		{
			get { return this.ShowFocusRect; }
		}

		/// <summary>
		/// Mono's LinkLabel keeps the index of the clicked link after its links are rebuilt, and
		/// then fails on losing focus when the new text has fewer links. The LostFocus event has
		/// been raised by then; only Mono's clean-up of the old link is skipped.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			try
			{
				base.OnLostFocus(e);
			}
			catch (IndexOutOfRangeException)
			{
			}
		}
	}
}
