/*
 * Shows a nested bag's row as an exclusive combobox over Selections, with SelectedIndex naming the
 * shown string. Configuring fills the cell from that index and reports a get to listeners. Saving
 * lets listeners veto the set, moves the index to the chosen string, refreshes the controller and
 * raises ValueChanged.
 */
using Syncfusion.Windows.Forms.Grid;

namespace SeltaRia
{
	/// <summary>
	/// A nested property bag whose row in the CcsPropertyGrid is a combobox of the strings in Selections.
	/// </summary>
	public class CcsStringListedPropertyBag : CcsNestedPropertyBag
	{
		private CcsStringList m_selections = new CcsStringList(false);
		private int m_selectedIndex = 0;

		public CcsStringList Selections
		{
			get { return m_selections; }
			set { m_selections = value; }
		}

		public int SelectedIndex
		{
			get { return m_selectedIndex; }
			set
			{
				// An index outside the list is ignored: with three strings, setting 3 or -1 keeps
				// the old index.
				if (value >= 0 && value < m_selections.Count)
					m_selectedIndex = value;
			}
		}

		public override void ConfigureGridCell(ref GridStyleInfo cell)
		{
			cell.CellType = "ComboBox";
			cell.CellValueType = typeof(string);
			cell.ExclusiveChoiceList = true;
			cell.ChoiceList = m_selections;
			cell.Text = m_selections[m_selectedIndex];
			cell.ShowButtons = GridShowButtons.Show;
			this.SetEnabled(cell);
			this.AlertListeners(CcsPropertyValueEventType.GetValue, cell.Text);
		}

		public override bool SaveCellInfo(ref GridStyleInfo cell)
		{
			// Check if the Set operation is being rejected
			if (this.AlertListeners(CcsPropertyValueEventType.SetValue, cell.CellValue) == true)
				return false;

			// A string not in the list leaves the index unchanged, so the next line puts the prior
			// selection back in the cell.
			if (m_selections.Contains(cell.CellValue as string))
				m_selectedIndex = m_selections.IndexOf(cell.CellValue as string);
			cell.Text = m_selections[m_selectedIndex];

			if (this.Controller != null)
				this.Controller.RefreshProperties();
			this.AlertValueChanged();
			return true;
		}
	}
}
