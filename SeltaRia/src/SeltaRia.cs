/*
 * Declares the value event kinds, the sort positions and the contract each property helper meets.
 * The contract exposes the value as an object and as a string, says whether the value can be
 * edited, and takes the controller's grid click and key-up events along with the item and spec
 * involved.
 */
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;


namespace SeltaRia
{
    public enum CcsPropertyValueEventType
    {
        GetValue,
        SetValue,
        PropertySpec = SetValue
    };

    public enum EnumSortOrder
    {
        bottomOfList,
        topOfList,
        alphaSort
    }

    public interface ICcsPropertySpecHelper
    {
        bool IsValuePropertyEnabled
        {
            get;
        }

        object Value
        {
            get;
            set;
        }

        string StringValue
        {
            get;
            set;
        }

        void Release();

        void OnGridItemClickEvent(SeltaRialer grid, GridItem gridItem, CcsPropertySpec propertySpec, MouseEventArgs e);

        void OnGridItemKeyUpEvent(SeltaRialer grid, GridItem gridItem, CcsPropertySpec propertySpec, KeyEventArgs e);
    }
}
