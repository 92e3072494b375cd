/*
 * Builds the Windows Forms pieces of a first-response view from a platform definition.
 * GetAuditDataViewers creates one viewer per auditor definition and binds it to the model.
 * GetTabPages then wraps each viewer that is a Control in its own tab page. CommandMenuItem is a
 * menu entry that runs a Command when clicked.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Xml.Serialization;

using MibeNo.Foundation;
using MibeNo.Framework;

using TD.SandBar;

using log4net;

namespace MibeNo {
	public class FirstResponseUIBuilder {

		private PlatformDefinition platform;
		public PlatformDefinition Platform {
			get {
				return platform;
			}
			set {
				platform = value;
			}
		}

		public FirstResponseUIBuilder(PlatformDefinition platform) {
			this.platform = platform;
		}

		/// <summary>
		/// Looks only at direct children and counts only those implementing interfaceType, so index
		/// 1 skips the first match and returns the second; a null control or too few matches gives
		/// null.
		/// </summary>
		public static object GetChildControlByInterface(Control control, Type interfaceType, int index) {
			if(control == null) {
				return null;
			}

			foreach(Control subcontrol in control.Controls) {
				if(interfaceType.IsInstanceOfType(subcontrol)) {
					if(index == 0) {
						return subcontrol;
					} else {
						index--;
					}
				}
			}

			return null;
		}

		public IAuditDataViewer[] GetAuditDataViewers(FirstResponseModel model) {
			ArrayList auditorDefinitions = new ArrayList(platform.AuditorDefinitions.Values);
			// Sorting uses the definitions' own comparison, which fixes the order of the viewers
			// and so of the tabs.
			auditorDefinitions.Sort();

			ArrayList dataViewers = new ArrayList();
			foreach(AuditorDefinition definition in auditorDefinitions) {
				object o = TypeLoader.GetInstance(definition.ViewerType, true);

				IAuditDataViewer adv = o as IAuditDataViewer;
				// Instances whose type does not implement IAuditDataViewer are dropped without
				// notice.
				if(adv != null) {
					adv.AuditorDefinition = definition;
					adv.Model = model;

					// A single-record view both shows the details pane and lets it fill the
					// viewer.
					adv.DetailsVisible = definition.SingleRecordView;
					adv.DetailsFill = definition.SingleRecordView;

					dataViewers.Add(adv);
				}
			}
			return (IAuditDataViewer[]) dataViewers.ToArray(typeof(IAuditDataViewer));
		}

		public TabPage[] GetTabPages(IAuditDataViewer[] advs) {
			ArrayList auditorTabPages = new ArrayList();
			foreach(IAuditDataViewer adv in advs) {
				Control advc = adv as Control;
				if(advc != null) {
					TabPage tabPage = new TabPage(adv.AuditorDefinition.DisplayName);
					tabPage.Controls.Add(advc);
					// Docking to Fill makes the viewer take the whole tab page.
					advc.Dock = DockStyle.Fill;
					auditorTabPages.Add(tabPage);
				}
			}
			return (TabPage[]) auditorTabPages.ToArray(typeof(TabPage));
		}

		public class CommandMenuItem : MenuItem {
			private Command command;
			public Command Command {
				get {
					return command;
				}
				set {
					command = value;
					RefreshState();
				}
			}

			private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType); 

			public CommandMenuItem(Command command) {
				this.command = command;
				// A null command fails here, because RefreshState reads IsEnabled.
				RefreshState();
			}

			private void RefreshState() {
				// Enabled is read only on construction or when Command is assigned, so later
				// IsEnabled changes show only after reassignment.
				Enabled = command.IsEnabled;
			}

			protected override void OnClick(EventArgs e) {
				// Base OnClick is not called, so Click handlers attached to this item are not
				// raised.
				Command.Start(false);
			}
		}
	}
}
