using System.Xml;

namespace AtherisCustomerFWU
{
	/// <summary>
	/// What is being updated, read from UpdateInfo.xml: the product name and the PIDs of the
	/// dongle (dock) and of the mouse.
	/// </summary>
	public class UpdateInfo
	{
		public UpdateInfo(string path)
		{
			XmlDocument xml = new XmlDocument();
			xml.Load(path);
			this.productName = xml.SelectSingleNode("/UpdateInfo/ProductName").InnerText;
			this.dockPID = xml.SelectSingleNode("/UpdateInfo/DockPID").InnerText;
			this.mousePID = xml.SelectSingleNode("/UpdateInfo/MousePID").InnerText;
		}

		public string GetProductName()
		{
			return this.productName;
		}

		public string GetDockPID()
		{
			return this.dockPID;
		}

		public string GetMousePID()
		{
			return this.mousePID;
		}

		private string productName;

		private string dockPID;

		private string mousePID;
	}
}
