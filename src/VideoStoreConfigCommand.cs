/*
 * Lets the user assign a camera to a store server and then edit that camera's store settings.
 * StoreServerStratetyConfig lists cameras from DeviceProxy.Cameras and store servers from
 * DeviceProxy.StoreServers. Its context-menu item runs VideoStoreServerConfig with Owner set to
 * the control. That command writes the selected server's ID into the camera's
 * VideoStoreConfigPropertyBag and opens a modal property grid. StoreConfigCommand focuses an
 * existing StoreViewContent in the workbench or creates and shows one.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.Core;
using VideoStoreConfig;

using TORTAVIA.NetView.AddIn;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Proxy;
using TORTAVIA.NetView.Utility;
using TORTAVIA.NetView.UI;
using TORTAVIA.NetView.Proxy.Hardware;

namespace VideoStoreConfig
{
	public class VideoStoreServerConfig : AbstractMenuCommand
	{
		#region Public Methods

		/// <summary>
		/// 重写菜单点击
		/// </summary>
		public override void Run()
		{
			// Run needs Owner to be a StoreServerStratetyConfig with a camera selected; in any
			// other case it does nothing.
			StoreServerStratetyConfig tcVideoStore = Owner as StoreServerStratetyConfig;
			if (tcVideoStore != null && tcVideoStore.ListView.SelectedItems.Count > 0 && tcVideoStore.ListView.SelectedItems[0].Tag is CameraDevice)
			{
				CameraDevice camera = tcVideoStore.ListView.SelectedItems[0].Tag as CameraDevice;
				try
				{
					VideoStoreConfigPropertyBag EquipmentStoreConfig = camera.PropertyBags.GetPropertyBag<VideoStoreConfigPropertyBag>();
					if (EquipmentStoreConfig == null)
					{
						// Thrown so that the outer catch logs and shows the message, and the form
						// is not opened.
						throw new NullReferenceException("没有找到VideoStoreConfigPropertyBag类型的属性包");
					}
					// 将设备归属的存储服务器ID保存到属性包里
					try
					{
						// If this step fails, for example when no server is selected, the error is
						// logged and shown, but the form still opens.
						EquipmentStoreConfig.StoreConfig.strStoreServerID = tcVideoStore.CurrentStoreServer.ID;
						EquipmentStoreConfig.Refresh();
					}
					catch(Exception exception)
					{
						ICSharpCode.Core.LoggingService.Error(exception);
						ICSharpCode.Core.MessageService.ShowMessage(exception.Message);
					}
					VideoStoreConfigForm frmStoreConfig = new VideoStoreConfigForm(EquipmentStoreConfig);
					frmStoreConfig.isShowContextMenu = false;
					frmStoreConfig.ShowDialog();
					// A form shown with ShowDialog is not disposed when it closes, so it is
					// disposed here.
					frmStoreConfig.Dispose();
				}
				catch (Exception exception)
				{
					ICSharpCode.Core.LoggingService.Error(exception);
					ICSharpCode.Core.MessageService.ShowMessage(exception.Message);
				}
			}
		}
		#endregion

	}

    /// <summary>
    /// 存储配置菜单命令
    /// </summary>
    public class StoreConfigCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // An open store view is focused and reused, so repeated clicks do not stack new views.
            foreach (ICSharpCode.SharpDevelop.Gui.IViewContent item in ICSharpCode.SharpDevelop.Gui.WorkbenchSingleton.Workbench.ViewContentCollection)
            {
                if (item is StoreViewContent)
                {
                    item.WorkbenchWindow.SelectWindow();
                    return;
                }
            }
            StoreViewContent view = new StoreViewContent();
            ICSharpCode.SharpDevelop.Gui.WorkbenchSingleton.Workbench.ShowView(view);
            view.WorkbenchWindow.SelectWindow();
        }

    }

	public class StoreServerStratetyConfig : UserControl
	{
		private ComboBox cmbStoreServer = new ComboBox { Dock = DockStyle.Top, DataSource = DeviceProxy.StoreServers, DisplayMember = "ID" };
		public ListView ListView = new ListView { Dock = DockStyle.Fill, ContextMenuStrip = new ContextMenuStrip() };

		public StoreServerStratetyConfig()
		{
			Dock = DockStyle.Fill;
			// The camera list is filled only once, when the control is built.
			foreach (CameraDevice camera in DeviceProxy.Cameras)
			{
				ListView.Items.Add(new ListViewItem(camera.ID) { Tag = camera });
			}
			// Setting Owner to this control gives Run access to the list selection and the chosen
			// server.
			ListView.ContextMenuStrip.Items.Add("指定存储服务器", null, delegate { new VideoStoreServerConfig { Owner = this }.Run(); });
			Controls.Add(ListView);
			// The combo is added last, so WinForms docks it first along the top and the list fills
			// the rest.
			Controls.Add(cmbStoreServer);
		}

		public Device CurrentStoreServer
		{
			// Returns null when nothing is selected or the item is not a Device.
			get { return cmbStoreServer.SelectedItem as Device; }
		}
	}

	public class StoreViewContent : StoreServerStratetyConfig, ICSharpCode.SharpDevelop.Gui.IViewContent
	{
		public ICSharpCode.SharpDevelop.Gui.Workbench WorkbenchWindow { get; set; }
	}

	public class VideoStoreConfigForm : Form
	{
		public bool isShowContextMenu = true;

		public VideoStoreConfigForm(VideoStoreConfigPropertyBag bag)
		{
			// The grid edits bag.StoreConfig in place, so changes go straight to the bag's object.
			Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = bag.StoreConfig });
		}
	}
}
