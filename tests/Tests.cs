/*
 * Runs StoreConfigCommand against the stub host, then checks that a repeat run leaves one view and
 * that the view's first context-menu item writes server S1's ID into the first camera's bag.
 */
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using TORTAVIA.NetView.Proxy.Hardware;

namespace VideoStoreConfig
{
	[TestClass]
	public class Tests
	{
		static Tests()
		{
			DeviceProxy.StoreServers.Add(new Device { ID = "S1" });
			DeviceProxy.Cameras.Add(new CameraDevice());
			new StoreConfigCommand().Run();
			WorkbenchSingleton.Workbench.Show();
		}

		[TestMethod]
		public void StoreConfigCommandOpensOneView()
		{
			new StoreConfigCommand().Run();
			Assert.AreEqual(1, WorkbenchSingleton.Workbench.ViewContentCollection.Count);
		}

		[TestMethod]
		public void VideoStoreServerConfigSavesServerIntoCameraBag()
		{
			StoreViewContent view = (StoreViewContent)WorkbenchSingleton.Workbench.ViewContentCollection[0];
			view.ListView.Items[0].Selected = true;
			// A WinForms timer ticks only while a message loop runs, so this closes the second
			// open form during the click; the first is the workbench shown in the static
			// constructor.
			Timer timer = new Timer { Enabled = true };
			timer.Tick += delegate { Application.OpenForms[1].Close(); };
			view.ListView.ContextMenuStrip.Items[0].PerformClick();
			timer.Stop();
			Assert.AreEqual("S1", DeviceProxy.Cameras[0].PropertyBags.GetPropertyBag<VideoStoreConfigPropertyBag>().StoreConfig.strStoreServerID);
		}
	}
}
