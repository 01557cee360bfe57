/*
 * Exercises the property grid control and the property page built on it. Bags of typed properties
 * are shown in a form, edited through synthetic clicks, typed text and injected keys, and checked
 * through their values and a log of committed changes. Other tests cover nested bags and their
 * restored expansion, visible row counts, combo box display, shared toolbar handlers, description
 * panel styling and the page's show, hide and copy calls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PropertyPageEditor;
using SeltaRia;
using SharedHelper;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using Xunit;

public class PropertyGridTests
{
	static T Shown<T>(T control) where T : Control
	{
		var form = new Form { Size = new Size(400, 500) };
		control.Dock = DockStyle.Fill;
		form.Controls.Add(control);
		form.Show();
		// Lets the new form handle its pending messages before cell rectangles are measured.
		Application.DoEvents();
		return control;
	}

	// A left click at x pixels into the cell (its middle when x < 0), as the mouse gives it.
	static void Click(Control target, Rectangle r, int x = -1)
	{
		// The vertical position is always the middle; only x is chosen.
		var e = new MouseEventArgs(MouseButtons.Left, 1, x < 0 ? r.Left + r.Width / 2 : r.Left + x, r.Top + r.Height / 2, 0);
		foreach (var m in new[] { "OnMouseDown", "OnMouseUp" })
			typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
		Application.DoEvents();
	}
	static void Click(GridControlBase g, int row, int col, int x = -1) => Click(g, g.RangeInfoToRectangle(GridRangeInfo.Cell(row, col)), x);
	/// <summary>
	/// Column 2 holds the names, one per grid row from 1, including category rows, with nested
	/// properties indented by three spaces.
	/// </summary>
	static string Names(GridControl g) => string.Join("|", Enumerable.Range(1, g.RowCount).Select(i => g[i, 2].Text));

	[Fact]
	public void GridShowsTheBagAndEditsCheckBoxComboColourAndText()
	{
		var log = new List<string>();
		// Only calls with set true are logged, so each entry is a committed change.
		CcsPropertySpec.OnValueChangingHandler h = (s, set, e) => { if (set) log.Add(e.PropertySpec.Name + "=" + e.Value); };
		var bag = new CcsPropertyBag("b");
		var bold = bag.AddCheckBox(1, null, "Bold", "", "Display", "", false, "Yes", "No", false, h);
		var size = (CcsPropertyCombobox)bag.AddStringList(2, null, "Size", "", "Display", "", new CcsStringList(false) { "Small", "Large" }, 1, false, h);
		var colour = bag.Add(3, null, "Colour", "", typeof(Color), "Display", "", Color.Red, false, h);
		var title = bag.Add(1, null, "Title", "", typeof(string), "Window", "", "Memory", false, h);
		var r = Shown(new SeltaRialer { AdjustDescriptionHeight = false }); // all rows in full view
		r.SelectCcsPropertyBag(bag);
		var g = r.PropertyGrid;
		// Rows are 1 Display, 2 Bold, 3 Size, 4 Colour, 5 Window, 6 Title; column 3 holds the
		// values.
		Assert.Equal("Display|Bold|Size|Colour|Window|Title", Names(g));
		Assert.Equal("Large", g[3, 3].Text);

		// A click 8 pixels into the value cell toggles the check box.
		Click(g, 2, 3, 8);
		Click(g, 3, 3);
		g.CurrentCell.Renderer.Control.Text = "Small";
		r.InjectKeys((uint)Keys.Enter);
		Click(g, 6, 3);
		g.CurrentCell.Renderer.Control.Text = "Watch";
		r.InjectKeys((uint)Keys.Enter);
		// A click 4 pixels from the right edge hits the Colour cell's drop-down button.
		Click(g, 4, 3, g.RangeInfoToRectangle(GridRangeInfo.Cell(4, 3)).Width - 4);
		var picker = ((GridDropDownCellRenderer)g.CurrentCell.Renderer).DropDownContainer.Controls.OfType<ColorUIControl>().Single();
		// Picks the colour under point (4, 4) of the picker; the checks compare with the picker's
		// SelectedColor, not a fixed colour.
		Click(picker, new Rectangle(4, 4, 1, 1));

		Assert.True((bool)bold.Value);
		Assert.Equal(0, size.SelectedIndex);
		Assert.Equal(picker.SelectedColor, colour.Value);
		Assert.Equal("Watch", title.Value);
		r.ParentForm.Close();
		// The log is checked after the form has closed.
		Assert.Equal(new[] { "Bold=True", "Size=Small", "Title=Watch", "Colour=" + picker.SelectedColor }, log);
	}

	[Fact]
	public void ClosingTheColourDropDownWithoutAPickKeepsTheColour()
	{
		var bag = new CcsPropertyBag("b");
		var colour = bag.Add(1, null, "Colour", "", typeof(Color), "Display", "", Color.Red, false, null);
		var r = Shown(new SeltaRialer { AdjustDescriptionHeight = false });
		r.SelectCcsPropertyBag(bag);
		var g = r.PropertyGrid;
		Click(g, 2, 3, g.RangeInfoToRectangle(GridRangeInfo.Cell(2, 3)).Width - 4);
		// Cancelling the drop-down and ending the edit must not write the colour.
		g.CurrentCell.CloseDropDown(PopupCloseType.Canceled);
		g.CurrentCell.EndEdit();
		Assert.Equal(Color.Red, colour.Value);
		r.ParentForm.Close();
	}

	/// <summary>
	/// Each call builds a fresh bag: a Window category holding a nested bag with one property,
	/// Depth, and a plain Title.
	/// </summary>
	static CcsPropertyBag NestedBag()
	{
		var inner = new CcsPropertyBag("inner");
		inner.Add(1, null, "Depth", "", typeof(string), "X", "", "1", false, null);
		var bag = new CcsPropertyBag("outer");
		bag.AddNestedPropertyBag(1, null, "Nested", "", "Window", "", "", false, inner, null);
		bag.Add(2, null, "Title", "", typeof(string), "Window", "", "t", false, null);
		return bag;
	}

	[Fact]
	public void NestedBagsExpandAndCollapseAndTheExpansionIsRestored()
	{
		var r = Shown(new SeltaRialer());
		var g = r.PropertyGrid;
		r.SelectCcsPropertyBag(NestedBag());
		// The expansion is tracked for the registered control; UpdatePropertyExpansion reapplies
		// it to the current bag.
		PropertyExpansion.AddGridControl(r);
		PropertyExpansion.UpdatePropertyExpansion(r);
		Assert.Equal("Window|Nested|Title", Names(g));
		// Column 1 of the Nested row toggles its expansion.
		Click(g, 2, 1);
		Assert.Equal("Window|Nested|   Depth|Title", Names(g));

		r.SelectCcsPropertyBag(NestedBag());
		// A fresh bag shows collapsed until the saved expansion is reapplied.
		Assert.Equal("Window|Nested|Title", Names(g));
		PropertyExpansion.UpdatePropertyExpansion(r);
		Assert.Equal("Window|Nested|   Depth|Title", Names(g));

		// Collapsing the Window category hides every row under it, and that state is restored as
		// well.
		Click(g, 1, 1);
		Assert.Equal("Window", Names(g));
		r.SelectCcsPropertyBag(NestedBag());
		PropertyExpansion.UpdatePropertyExpansion(r);
		Assert.Equal("Window", Names(g));
		PropertyExpansion.RemoveGirdControl(r);
		r.ParentForm.Close();
	}

	[Fact]
	public void VisibleRowsCountTheVisiblePropertiesOfNestedAndAddedBags()
	{
		var bag = NestedBag();
		var added = new CcsPropertyBag("added");
		added.Add(1, null, "Width", "", typeof(string), "Y", "", "2", false, null);
		added.HideProperty(added.Add(2, null, "Secret", "", typeof(string), "Y", "", "3", false, null));
		bag.UpdateProperties(added);
		// The hidden Secret and the category rows are not counted.
		Assert.Equal(4, bag.VisibleRows); // Nested, Depth, Title, Width
	}

	[Fact]
	public void ComboboxShowsAnUnsetOrEmptyListBlankAndAShortenedListFromItsFirstEntry()
	{
		var cell = new GridStyleInfo();
		// A combo box that was never given a list leaves the cell text empty.
		new CcsPropertyCombobox().ConfigureGridCell(ref cell);
		Assert.Equal("", cell.Text);

		var bag = new CcsPropertyBag("b");
		bag.AddStringList(1, null, "None", "", "Display", "", new CcsStringList(false), false, null);
		var size = (CcsPropertyCombobox)bag.AddStringList(2, null, "Size", "", "Display", "", new CcsStringList(false) { "Small", "Medium", "Large" }, 2, false, null);
		// The new one-entry list no longer has an entry at the selected index 2, and the cell
		// shows its first entry, Tiny.
		size.Selections = new CcsStringList(false) { "Tiny" };
		var r = Shown(new SeltaRialer { AdjustDescriptionHeight = false });
		r.SelectCcsPropertyBag(bag);
		// Row 2 is the empty None list, shown blank; row 3 is Size.
		Assert.Equal("|Tiny", r.PropertyGrid[2, 3].Text + "|" + r.PropertyGrid[3, 3].Text);
		r.ParentForm.Close();
	}

	[Fact]
	public void DynamicToolbarButtonsSharingAHandlerEachCallIt()
	{
		var r = Shown(new SeltaRialer());
		var clicked = new List<ToolBarButton>();
		ToolBarButtonClickEventHandler h = (s, e) => clicked.Add(e.Button);
		var buttons = new[] { new ToolBarButton(), new ToolBarButton() };
		foreach (var b in buttons)
			r.SeltaRialerToolbar.AddDynamicToolbarButton(new CcsDynamicToolbarButton(b, ToolBarButtonStyle.PushButton, null, Color.Transparent, h));
		foreach (var b in buttons)
			Ui.Press(b);
		Assert.Equal(buttons, clicked);
		r.ParentForm.Close();
	}

	[Fact]
	public void DescriptionPanelTextKeepsItsStylingAfterAnEarlierRevertingCall()
	{
		var r = Shown(new SeltaRialer());
		var panel = r.DescriptionPanel;
		var bold = new Font(r.Font, FontStyle.Bold);
		r.SetDescriptionPanelText("Error", Color.White, bold, "first", Color.White, r.Font, Color.Red, true, true);
		r.SetDescriptionPanelText("Error", Color.Yellow, bold, "second", Color.Yellow, bold, Color.Blue, true, true);
		Assert.Equal(new object[] { Color.Yellow, bold, Color.Blue }, new object[] { panel.ForeColor, panel.Font, panel.BackColor });
		// Selecting a bag resets the panel, so the yellow just set is gone.
		r.SelectCcsPropertyBag(NestedBag());
		Assert.NotEqual(Color.Yellow, panel.ForeColor);
		r.ParentForm.Close();
	}

	[Fact]
	public void PropertyPageSelectsShowsAndHidesItsPartsAndCopies()
	{
		var page = Shown(new PropertyEditor());
		var bag = new CcsPropertyBag("b");
		bag.Add(1, null, "Title", "", typeof(string), "Window", "", "Memory", false, null);
		// The config's submit button appears as the toolbar's refresh button, and the help icon as
		// the description panel's image.
		page.SetSelectedObject(bag, new CcsPropertyGridConfig { Title = "Memory window", SubmitButtonVisible = true, HelpIconVisible = true });
		var toolbar = page.CCSPropertyGridControl.SeltaRialerToolbar;
		var help = (Label)page.CCSPropertyGridControl.DescriptionPanel;
		Assert.Same(bag, page.GetSelectedObject());
		Assert.Equal("Memory window", toolbar.Title);
		Assert.True(toolbar.RefreshButton.Visible);
		Assert.NotNull(help.Image);

		page.SetSubmitButtonVisibility(false);
		page.SetHelpIconVisibility(false);
		Assert.False(toolbar.RefreshButton.Visible || page.GetSubmitButtonVisibility() || page.GetHelpIconVisibility());
		Assert.Null(help.Image);

		page.SelectAllText();
		Assert.True(page.CanCopy());
		page.CopySelection();
		// Copied rows come out tab-separated, name then value.
		Assert.Contains("Title\tMemory", Clipboard.GetText());

		// Null clears the page's selection.
		page.SetSelectedObject(null);
		Assert.True(page.IsSelectedObjectNull());
		page.ParentForm.Close();
	}
}
