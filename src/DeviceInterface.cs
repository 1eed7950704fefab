using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace AtherisCustomerFWU
{
	/// <summary>
	/// The PC's side of the update: its Bluetooth adapter and the vendor's Windows services.
	/// </summary>
	public class DeviceInterface
	{
		/// <summary>
		/// Reads the first Bluetooth adapter: whether there is one, whether it is on (connectable),
		/// and whether it supports Low Energy (LMP version 6, Bluetooth 4.0, or later). All three
		/// are false when no adapter is found.
		/// </summary>
		public void haveBT(ref bool havebt, ref bool bton, ref bool supportble)
		{
			havebt = false;
			bton = false;
			supportble = false;
			BLUETOOTH_FIND_RADIO_PARAMS findParams = new BLUETOOTH_FIND_RADIO_PARAMS();
			findParams.dwSize = (uint)Marshal.SizeOf(typeof(BLUETOOTH_FIND_RADIO_PARAMS));
			IntPtr radio;
			IntPtr find = DeviceInterface.BluetoothFindFirstRadio(ref findParams, out radio);
			if (find == IntPtr.Zero)
			{
				return;
			}
			havebt = true;
			BTH_LOCAL_RADIO_INFO info;
			uint returned;
			if (DeviceInterface.DeviceIoControl(radio, IOCTL_BTH_GET_LOCAL_INFO, IntPtr.Zero, 0, out info, (uint)Marshal.SizeOf(typeof(BTH_LOCAL_RADIO_INFO)), out returned, IntPtr.Zero))
			{
				bton = (info.flags & LOCAL_RADIO_CONNECTABLE) != 0;
				supportble = info.radioInfo.lmpVersion >= 6;
			}
			DeviceInterface.CloseHandle(radio);
			DeviceInterface.BluetoothFindRadioClose(find);
		}

		/// <summary>
		/// Stops a Windows service with "net stop" and waits for it. A service that is not
		/// installed or not running is left as it is.
		/// </summary>
		public void StopSvc(string name)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo("net", "stop \"" + name + "\"");
			startInfo.UseShellExecute = false;
			startInfo.CreateNoWindow = true;
			using (Process process = Process.Start(startInfo))
			{
				process.WaitForExit();
			}
		}

		[DllImport("bthprops.cpl")]
		private static extern IntPtr BluetoothFindFirstRadio(ref BLUETOOTH_FIND_RADIO_PARAMS pbtfrp, out IntPtr phRadio);

		[DllImport("bthprops.cpl")]
		private static extern bool BluetoothFindRadioClose(IntPtr hFind);

		[DllImport("kernel32.dll")]
		private static extern bool DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, IntPtr lpInBuffer, uint nInBufferSize, out BTH_LOCAL_RADIO_INFO lpOutBuffer, uint nOutBufferSize, out uint lpBytesReturned, IntPtr lpOverlapped);

		[DllImport("kernel32.dll")]
		private static extern bool CloseHandle(IntPtr hObject);

		private const uint IOCTL_BTH_GET_LOCAL_INFO = 0x410000;

		private const uint LOCAL_RADIO_CONNECTABLE = 0x2;

		private struct BLUETOOTH_FIND_RADIO_PARAMS
		{
			public uint dwSize;
		}

		// bthdef.h and bthioctl.h
		private struct BTH_DEVICE_INFO
		{
			public uint flags;
			public ulong address;
			public uint classOfDevice;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 248)]
			public byte[] name;
		}

		private struct BTH_RADIO_INFO
		{
			public ulong lmpSupportedFeatures;
			public ushort mfg;
			public ushort lmpSubversion;
			public byte lmpVersion;
		}

		private struct BTH_LOCAL_RADIO_INFO
		{
			public BTH_DEVICE_INFO localInfo;
			public uint flags;
			public ushort hciRevision;
			public byte hciVersion;
			public BTH_RADIO_INFO radioInfo;
		}
	}
}
