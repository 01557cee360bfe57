/*
 * Builds a status strip in code and passes its scroll-button clicks out as events. The host sets
 * both label texts and drives the progress bar through ProgressBar1. As an
 * ICcsMemoryRequestClient, it also receives the finished read of a clicked cache line and formats
 * that data into the left label. The second class is the notice label shown when no core can be
 * viewed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CcsMemoryServer;
using CcsMemoryServerCOMInterface;

namespace CacheTagRamViewer
{
	/// <summary>
	/// Status bar of the viewer: the clicked cache line's data at the left, the action status and the
	/// progress bar at the right, and the buttons that scroll the grid sideways.
	/// </summary>
	public class CtrvStatusPanel : UserControl, ICcsMemoryRequestClient
	{
		private Label lblCacheLineDetails;
		private Label lblActionInfo;
		private ProgressBar progressBar1;
		private Button btnScrollLeft;
		private Button btnScrollRight;

		public event EventHandler OnScrollLeft;
		public event EventHandler OnScrollRight;

		public CtrvStatusPanel()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CtrvStatusPanel));
			// Both scroll buttons are 15 pixels wide and docked to opposite edges. Their images
			// are loaded from this class's resources by name.
			btnScrollLeft = new Button { Dock = DockStyle.Left, Width = 15, Image = (Image)resources.GetObject("btnScrollLeft.Image") };
			btnScrollRight = new Button { Dock = DockStyle.Right, Width = 15, Image = (Image)resources.GetObject("btnScrollRight.Image") };
			progressBar1 = new ProgressBar { Dock = DockStyle.Right, Width = 140, Visible = false };
			lblActionInfo = new Label { Dock = DockStyle.Right, AutoSize = true, TextAlign = ContentAlignment.MiddleRight };
			lblCacheLineDetails = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
			btnScrollLeft.Click += new EventHandler(btnScrollLeft_Click);
			btnScrollRight.Click += new EventHandler(btnScrollRight_Click);
			// Docking is laid out from the end of the collection back to the start. Putting the
			// Fill label first means it gets only the space left over after the buttons, the
			// progress bar and the action label.
			Controls.AddRange(new Control[] { lblCacheLineDetails, lblActionInfo, progressBar1, btnScrollRight, btnScrollLeft });
			Size = new Size(599, 24);
		}

		public string StrActionStatus
		{
			get { return lblActionInfo.Text; }
			set { lblActionInfo.Text = value; }
		}

		public string StrCacheLineDetails
		{
			get { return lblCacheLineDetails.Text; }
			set { lblCacheLineDetails.Text = value; }
		}

		public ProgressBar ProgressBar1 { get { return progressBar1; } }

		private void btnScrollLeft_Click(object sender, EventArgs e)
		{
			if (OnScrollLeft != null) OnScrollLeft(sender, e);
		}

		private void btnScrollRight_Click(object sender, EventArgs e)
		{
			if (OnScrollRight != null) OnScrollRight(sender, e);
		}

		/// <summary>The data of a clicked cache line has been read: show it.</summary>
		public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
		{
			CcsMemoryRequestDescriptor req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
			CtrvCacheLineHdlr line = req.ClientTagObject as CtrvCacheLineHdlr;
			// The tag object is whatever the requester attached. A request without a cache line,
			// or with a line that has no core handler, is ignored.
			if (line == null || line.CoreHdlr == null) return;
			CcsMemoryServerClass memoryServer = line.CoreHdlr.DspTaskItem.MemoryServer;
			string s = "Core " + line.StrCoreId + " " + line.GetDisplayText_CacheName() + " set " + line.GetDisplayText_SetId() + " way " + line.GetDisplayText_WayNum() + ", 0x" + requestStartAdrs.ToString("X8") + ":";
			long nextAdrs;
			EnumMemoryServerErrorCodes errorCode;
			// Each ReadMemory_String call formats the data at adrs and reports in nextAdrs where
			// the next read starts. The loop ends at the end of the request, or as soon as
			// nextAdrs fails to move forward, so a read that does not advance cannot loop forever.
			// Example: start 0x1000, length 8 and calls that advance by 4 append two values.
			for (long adrs = requestStartAdrs; adrs < requestStartAdrs + requestLengthInMAUs; adrs = nextAdrs)
			{
				s += " " + memoryServer.ReadMemory_String(adrs, req, out nextAdrs, out errorCode);
				if (nextAdrs <= adrs) break;
			}
			// The whole line replaces any earlier details text.
			StrCacheLineDetails = s;
		}

		public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
		{
		}
	}

	/// <summary>
	/// Notice shown in place of the dashboard when no connected core has a cache with tag RAM decoding.
	/// </summary>
	public class CtrvNoSupportedDevicesConnectedPanel : Label
	{
		public CtrvNoSupportedDevicesConnectedPanel()
		{
			Text = "No connected device supports cache tag RAM viewing.";
			TextAlign = ContentAlignment.MiddleLeft;
			Height = 24;
		}
	}
}
