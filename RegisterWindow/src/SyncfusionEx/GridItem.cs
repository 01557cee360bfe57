/*
 * Holds one register or bit-field row. Its identity and layout data are set once in the
 * constructor, while its value strings in several bases and its expansion state can be updated
 * later by callers. Items link upward through ParentItem and carry their tree depth in
 * IndentLevel; nothing here links a parent to its children.
 */
using System;
using System.Collections.Specialized;

namespace SyncfusionEx
{
  public class GridItem
  {
    /// <summary>
    /// Tree depth, fixed at construction and not recomputed from the parent chain.
    /// </summary>
    private Int32 _indentLevel;
    private String _Label;
    private String _Alias;
    private String _Description;
    private String _HexValue;
    private String _OctValue;
    private String _DecValue;
    private String _TIHexValue;
    private String _BinValue;
    /// <summary>
    /// The constructor does not set this, so it stays null until it is assigned.
    /// </summary>
    private String _FloatValue;
    private Boolean _readable;
    private Boolean _writeable;
    private Int32 _BitStartPos;
    private Int32 _BitLength;
    private String _cellType;
    private Int32 _state;
    /// <summary>
    /// Stores the caller's reference, so later changes to that collection show through ChoiceList;
    /// it may be null.
    /// </summary>
    StringCollection _choiceList=null;
    private GridItem _parentItem;

    public String Description { get { return _Description; } }
    public String Label { get { return _Label; } }
    public String Alias { get { return _Alias; } }
    public String HexValue { get { return _HexValue; } set { _HexValue = value; } }
    public String TIHexValue { get { return _TIHexValue; } set { _TIHexValue = value; } }
    public String DecValue { get { return _DecValue; } set { _DecValue = value; } }
    public String OctValue { get { return _OctValue; } set { _OctValue = value; } }
    public String BinValue { get { return _BinValue; } set { _BinValue = value; } }
    public String FloatValue { get { return _FloatValue; } set { _FloatValue = value; } }
    public Boolean Readable { get { return _readable; } }
    public Boolean Writeable { get { return _writeable; } }
    public Int32 BitLength { get { return _BitLength; } }
    public Int32 BitStartPos { get { return _BitStartPos; } }
    public String CellType { get { return _cellType; } }
    public StringCollection ChoiceList { get { return _choiceList; } }
    public Int32 IndentLevel { get { return _indentLevel; } }
    /// <summary>
    /// Apart from the value strings, this is the only settable state, so expanding or collapsing a
    /// row changes it in place.
    /// </summary>
    public Int32 ExpandState { get { return _state; } set { _state = value; } }
    public GridItem ParentItem { get { return _parentItem; } }

    /// <summary>
    /// Arguments are stored as given, with no checks. BitLength comes before BitStartPos, and
    /// DefaultDecValue comes before DefaultOctValue, so positional callers must follow this order.
    /// </summary>
    public GridItem(GridItem ParentItem, Int32 IndentLevel, Int32 Expandstate, 
                    String Label, String Alias, String Description, Boolean Readable, Boolean Writeable, 
                    Int32 BitLength, Int32 BitStartPos, String CellType, 
                    StringCollection ChoiceList, String DefaultHexValue, String DefaultTIHexValue,
                    String DefaultDecValue, String DefaultOctValue, String DefaultBinValue)
    {
      _parentItem = ParentItem;
      _Label = Label;
      _Alias = Alias;
      _Description = Description;
      _HexValue = DefaultHexValue;
      _TIHexValue = DefaultTIHexValue;
      _OctValue = DefaultOctValue;
      _DecValue = DefaultDecValue;
      _BinValue = DefaultBinValue;
      _BitLength = BitLength;
      _BitStartPos = BitStartPos;
      _readable = Readable;
      _writeable = Writeable;
      _cellType = CellType;
      _choiceList = ChoiceList;
      _indentLevel = IndentLevel;
      _state = Expandstate;
    }
  }
}
