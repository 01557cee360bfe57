/*
 * Declares the contract for an editor that holds a selected object and exposes visibility toggles,
 * dynamic buttons, key handling, font settings and text copy and selection.
 */
namespace PropertyPageEditor
{
	public interface IPropertyEditor
	{

		/// <summary>
		/// The three overloads differ only in the second argument: none, a string selector, or an
		/// untyped config object.
		/// </summary>
		void SetSelectedObject(object obj);
		void SetSelectedObject(object obj, string selector);
		void SetSelectedObject(object obj, object config);
		void SetTopComboBoxVisibility(bool visible);
		object GetSelectedObject();
		bool IsSelectedObjectNull();
		void SetHelpIconVisibility(bool visible);
		bool GetHelpIconVisibility();
		void SetSubmitButtonVisibility(bool visible);
		bool GetSubmitButtonVisibility();
		void AddDynamicButton(object newButton);
		void RemoveDynamicButton(object deadButton);
		void SelectPropertySpecInGrid(object spec);
		bool ProcessKeys(uint key);
		void SetFont(string family, int size, int style);
		bool CanCopy();
		void CopySelection();
		bool CanSelectAllText();
		void SelectAllText();

	}
}
