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
	}
}
