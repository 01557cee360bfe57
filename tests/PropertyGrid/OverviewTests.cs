/*
 * Drives an overview control over 64 KB with 4 addresses per cell and 4 data columns, so one row
 * spans 16 bytes, through its scroll bar, page buttons and end-address dialog. Private fields and
 * handlers are reached by reflection. Each test first shows the control in its own form. Collected
 * scroll events check both the kind and the value reported.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OverviewController;
using Xunit;

public class OverviewTests
{
	static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

	// 64 KB overview, 4 addresses per cell: the scroll bar runs 0..0x4000.
	static OverviewControl Show(out Form form)
	{
		form = new Form();
		var c = new OverviewControl { AddressesPerCell = 4, DataColumnCount = 4, OverviewEnd = 0x10000 };
		form.Controls.Add(c);
		form.Show();
		Application.DoEvents();
		return c;
	}

	[Fact]
	public void ThumbDragMapsScrollPositionsToAddresses()
	{
		var c = Show(out var form);
		var events = new List<ScrollEventType>();
		c.Scroll += (s, e) => events.Add(e.Type);
		// The scroll bar counts cells, so address 0x8000 is position 0x8000 / 4 = 0x2000.
		c.SetIndicatorPosition(0x8000, false);
		Assert.Equal(0x2000, Field<VScrollBar>(c, "m_regionScroll").Value);

		var scroll = typeof(OverviewControl).GetMethod("m_regionScroll_Scroll", BindingFlags.NonPublic | BindingFlags.Instance);
		// While the thumb is dragged, only the pacer's address moves; 0x1001 * 4 = 0x4004.
		scroll.Invoke(c, new object[] { null, new ScrollEventArgs(ScrollEventType.ThumbTrack, 0x1001) });
		Assert.Equal(0x4000, Field<IndicatorPacer>(c, "m_pacer").Address); // 0x4004 cut to a 16-byte row
		// ThumbPosition then commits that address as the indicator position.
		scroll.Invoke(c, new object[] { null, new ScrollEventArgs(ScrollEventType.ThumbPosition, 0x1001) });
		Assert.Equal(0x4000, c.IndicatorPosition);
		Assert.Equal("ThumbTrack ThumbPosition", string.Join(" ", events));
		form.Close();
	}

	[Fact]
	public void PageButtonsMoveOnePageAndStopAtTheEnds()
	{
		var c = Show(out var form);
		var events = new List<ScrollEventArgs>();
		c.Scroll += (s, e) => events.Add(e);
		Field<Button>(c, "m_btnPageDown").PerformClick();
		Field<Button>(c, "m_btnPageUp").PerformClick();
		Field<Button>(c, "m_btnPageUp").PerformClick();
		c.SetIndicatorPosition(0xFFF0, false);
		Field<Button>(c, "m_btnPageDown").PerformClick();
		// A page is 10 scroll units here; page up at 0 stays at 0, and page down from 0xFFF0,
		// position 0x3FFC, stops at the top of the range, 0x4000 = 16384.
		Assert.Equal("LargeIncrement 10,LargeDecrement 0,LargeDecrement 0,LargeIncrement 16384", string.Join(",", events.Select(e => e.Type + " " + e.NewValue)));
		form.Close();
	}

	[Fact]
	public void BoundsDialogSetsTheOverviewEnd()
	{
		var c = Show(out var form);
		OverviewEventArgs changed = null;
		c.OverviewEndChanged += (s, e) => changed = e;
		// The assertions follow the button's click directly, so the dialog is answered from a
		// timer tick that polls for it every 50 ms.
		var timer = new Timer { Interval = 50 };
		timer.Tick += (s, e) =>
		{
			var dialog = Application.OpenForms.OfType<OverviewBounds>().FirstOrDefault();
			if (dialog == null) return;
			timer.Stop();
			// Types the new end into the dialog's only text box and accepts it.
			dialog.Controls.OfType<TextBox>().Single().Text = "0x20000";
			((Button)dialog.AcceptButton).PerformClick();
		};
		timer.Start();
		Field<Button>(c, "m_btnOverviewEnd").PerformClick();
		Assert.Equal(0x20000, c.OverviewEnd);
		Assert.Equal(0x20000, changed.OverviewEvent);
		form.Close();
	}
}
