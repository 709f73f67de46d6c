// Stand-in for Unity's SystemInfo, DeviceType and NPOTSupport (UnityEngine): .NET's answers, else a device with no graphics.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public enum NPOTSupport { None, Restricted, Full }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				// Hashes the machine name with the OS description, so the value changes when
				// either changes; Unity takes an identifier from the device or OS instead.
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + RuntimeInformation.OSDescription));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}

		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		/// <summary>
		/// The memory the .NET garbage collector may use, in MiB, which a container or heap limit
		/// can make smaller than the physical RAM Unity reports.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string deviceModel { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }

		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return ""; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsDeviceID { get { return 0; } }
		public static int graphicsDeviceVendorID { get { return 0; } }
		public static int graphicsShaderLevel { get { return 0; } }
		public static bool graphicsMultiThreaded { get { return false; } }
		public static int maxTextureSize { get { return 0; } }
		public static int supportedRenderTargetCount { get { return 0; } }
		public static NPOTSupport npotSupport { get { return NPOTSupport.None; } }

		public static bool supports3DTextures { get { return false; } }
		public static bool supportsComputeShaders { get { return false; } }
		public static bool supportsInstancing { get { return false; } }
		public static bool supportsShadows { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsGyroscope { get { return false; } }
		public static bool supportsLocationService { get { return false; } }
		public static bool supportsVibration { get { return false; } }
	}
}
