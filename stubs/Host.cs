// Stands in for the host that loads this add-in, and holds a start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using TORTAVIA.NetView.Proxy.Hardware;
using VideoStoreConfig;

namespace ICSharpCode.Core
{
	public abstract class AbstractMenuCommand
	{
		public object Owner { get; set; }

		public abstract void Run();
	}

	public static class LoggingService
	{
		public static void Error(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class MessageService
	{
		public static void ShowMessage(string message)
		{
			MessageBox.Show(message);
		}
	}
}

namespace ICSharpCode.SharpDevelop.Gui
{
	public interface IViewContent
	{
		Workbench WorkbenchWindow { get; set; }
	}

	public class Workbench : Form
	{
		public List<IViewContent> ViewContentCollection = new List<IViewContent>();

		public void ShowView(IViewContent view)
		{
			view.WorkbenchWindow = this;
			ViewContentCollection.Add(view);
			Controls.Add((Control)view);
		}

		public void SelectWindow()
		{
			Activate();
		}
	}

	public static class WorkbenchSingleton
	{
		public static Workbench Workbench = new Workbench();
	}
}

namespace TORTAVIA.NetView.Proxy.Hardware
{
	public class Device
	{
		public string ID { get; set; }
		public List<object> PropertyBags = new List<object> { new VideoStoreConfigPropertyBag() };
	}

	public class CameraDevice : Device
	{
	}

	public class StoreConfig
	{
		public string strStoreServerID { get; set; }
	}

	public class VideoStoreConfigPropertyBag
	{
		public StoreConfig StoreConfig = new StoreConfig();

		public void Refresh()
		{
			// The host saves the bag here; in this stand-in it stays on the camera.
		}
	}

	public static class DeviceProxy
	{
		public static List<Device> StoreServers = new List<Device>();
		public static List<CameraDevice> Cameras = new List<CameraDevice>();

		public static T GetPropertyBag<T>(this List<object> propertyBags)
		{
			return propertyBags.OfType<T>().FirstOrDefault();
		}
	}
}

namespace TORTAVIA.NetView.AddIn { }
namespace TORTAVIA.NetView.Module.Entity { }
namespace TORTAVIA.NetView.Utility { }

namespace TORTAVIA.NetView.UI
{
	public static class Program
	{
		/// <summary>
		/// Reads args[0] as comma-separated store server IDs and args[1] as comma-separated camera
		/// IDs, runs the command once, then starts the message loop on the shared workbench.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			foreach (string id in args[0].Split(','))
			{
				DeviceProxy.StoreServers.Add(new Device { ID = id });
			}
			foreach (string id in args[1].Split(','))
			{
				DeviceProxy.Cameras.Add(new CameraDevice { ID = id });
			}
			new StoreConfigCommand().Run();
			Application.Run(WorkbenchSingleton.Workbench);
		}
	}
}
