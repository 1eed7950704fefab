/*
 * Loads the page images by name from the assembly's embedded resources through one ResourceManager
 * that every property shares. Each property does a fresh lookup on every read. Get casts the
 * result to Bitmap, so a name that is not among the resources gives null.
 */
using System.Drawing;
using System.Resources;

namespace AtherisCustomerFWU.Properties
{
	/// <summary>
	/// Typed access to the images in Properties/Resources.resx.
	/// </summary>
	internal class Resources
	{
		/// <summary>
		/// This is a cast, not a conversion: an entry stored under the name as anything other than
		/// a Bitmap throws InvalidCastException here.
		/// </summary>
		private static Bitmap Get(string name)
		{
			return (Bitmap)Resources.resourceMan.GetObject(name);
		}

		internal static Bitmap blank { get { return Resources.Get("blank"); } }

		internal static Bitmap protype { get { return Resources.Get("protype"); } }

		internal static Bitmap atheris { get { return Resources.Get("atheris"); } }

		internal static Bitmap shrinkbasiliskxhyperspeed { get { return Resources.Get("shrinkbasiliskxhyperspeed"); } }

		internal static Bitmap shrinkorochiV2 { get { return Resources.Get("shrinkorochiV2"); } }

		internal static Bitmap rzr_chromaARGBWireless { get { return Resources.Get("rzr_chromaARGBWireless"); } }

		internal static Bitmap dav2xhyper { get { return Resources.Get("dav2xhyper"); } }

		internal static Bitmap rzr_chromapillow { get { return Resources.Get("rzr_chromapillow"); } }

		internal static Bitmap NagaV2Hyperspeed { get { return Resources.Get("NagaV2Hyperspeed"); } }

		internal static Bitmap button_update_normal { get { return Resources.Get("button_update_normal"); } }

		internal static Bitmap button_update_hover { get { return Resources.Get("button_update_hover"); } }

		internal static Bitmap button_update_click { get { return Resources.Get("button_update_click"); } }

		internal static Bitmap button_update_disabled { get { return Resources.Get("button_update_disabled"); } }

		internal static Bitmap button_cancel_normal { get { return Resources.Get("button_cancel_normal"); } }

		internal static Bitmap button_cancel_hover { get { return Resources.Get("button_cancel_hover"); } }

		internal static Bitmap button_cancel_clicked { get { return Resources.Get("button_cancel_clicked"); } }

		/// <summary>
		/// Created once, when the class is first used. The base name must match the manifest name
		/// of the embedded resources, or every lookup throws MissingManifestResourceException.
		/// </summary>
		private static ResourceManager resourceMan = new ResourceManager("AtherisCustomerFWU.Properties.Resources", typeof(Resources).Assembly);
	}
}
