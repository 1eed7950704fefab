/*
 * Returns the page's localized texts. Each property asks one shared ResourceManager for its key at
 * the moment it is read. GetString with no culture argument uses the thread's current UI culture,
 * so changing that culture changes what the next read returns. A key missing from a specific
 * culture falls back to the neutral resources.
 */
using System.Resources;

namespace AtherisCustomerFWU
{
	/// <summary>
	/// Typed access to the page's texts in ResourceStr.resx, looked up in the current UI culture.
	/// </summary>
	internal class ResourceStr
	{
		internal static string Title { get { return ResourceStr.resourceMan.GetString("Title"); } }

		internal static string guidemessageformouse { get { return ResourceStr.resourceMan.GetString("guidemessageformouse"); } }

		internal static string guidemessagefordevice { get { return ResourceStr.resourceMan.GetString("guidemessagefordevice"); } }

		internal static string guidemessageforkb { get { return ResourceStr.resourceMan.GetString("guidemessageforkb"); } }

		internal static string cancel { get { return ResourceStr.resourceMan.GetString("cancel"); } }

		internal static string next { get { return ResourceStr.resourceMan.GetString("next"); } }

		/// <summary>
		/// The tests expect win8later on old Windows for dock PID 0083, and win8later1 for dock PID
		/// 009C.
		/// </summary>
		internal static string win8later { get { return ResourceStr.resourceMan.GetString("win8later"); } }

		internal static string win8later1 { get { return ResourceStr.resourceMan.GetString("win8later1"); } }

		internal static string noBT { get { return ResourceStr.resourceMan.GetString("noBT"); } }

		internal static string UsePCwithBTv4 { get { return ResourceStr.resourceMan.GetString("UsePCwithBTv4"); } }

		internal static string enableBT { get { return ResourceStr.resourceMan.GetString("enableBT"); } }

		/// <summary>
		/// With the adapter off, the tests expect enableBT1 for dock PID 0083, enableBTconnectivity
		/// for 009C and enableBT2 for 0F36. The linked phrase is windowsettingstr for the first two
		/// and btsettinganddevicesstr for the last.
		/// </summary>
		internal static string enableBT1 { get { return ResourceStr.resourceMan.GetString("enableBT1"); } }

		internal static string enableBT2 { get { return ResourceStr.resourceMan.GetString("enableBT2"); } }

		internal static string enableBTconnectivity { get { return ResourceStr.resourceMan.GetString("enableBTconnectivity"); } }

		internal static string windowsettingstr { get { return ResourceStr.resourceMan.GetString("windowsettingstr"); } }

		internal static string btsettinganddevicesstr { get { return ResourceStr.resourceMan.GetString("btsettinganddevicesstr"); } }

		internal static string welcomenote { get { return ResourceStr.resourceMan.GetString("welcomenote"); } }

		internal static string shutdownrazerapps { get { return ResourceStr.resourceMan.GetString("shutdownrazerapps"); } }

		internal static string shutdownrazerapps1 { get { return ResourceStr.resourceMan.GetString("shutdownrazerapps1"); } }

		internal static string connectadapter { get { return ResourceStr.resourceMan.GetString("connectadapter"); } }

		internal static string connectadapter1 { get { return ResourceStr.resourceMan.GetString("connectadapter1"); } }

		/// <summary>
		/// This is a format string: the tests expect it filled with the product name for dock PID
		/// 0083 and with an empty string for 009C.
		/// </summary>
		internal static string ConnectAnotherMouse { get { return ResourceStr.resourceMan.GetString("ConnectAnotherMouse"); } }

		internal static string ConnectAnotherMouse1 { get { return ResourceStr.resourceMan.GetString("ConnectAnotherMouse1"); } }

		internal static string updateonedevice { get { return ResourceStr.resourceMan.GetString("updateonedevice"); } }

		/// <summary>
		/// Satellite assemblies for other cultures are found under this same base name.
		/// </summary>
		private static ResourceManager resourceMan = new ResourceManager("AtherisCustomerFWU.ResourceStr", typeof(ResourceStr).Assembly);
	}
}
