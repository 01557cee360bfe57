/*
 * A cell model for drag-button cells that creates the renderer and passes the renderer's
 * drag-highlight and drop events on to this model's own subscribers. The grid calls
 * CreateRenderer, which stores the new renderer and subscribes to it. MouseOverRange and Interior
 * then read from that stored renderer, and both return null until it exists. Handlers attached to
 * this model's events receive the renderer as sender.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Runtime.Serialization;

namespace SyncfusionEx
{
  public class DragButtonCellModel : Syncfusion.Windows.Forms.Grid.GridStaticCellModel
  {
    /// <summary>
    /// Set only by CreateRenderer, and each later call replaces it, so the two properties always
    /// read the newest renderer.
    /// </summary>
    private DragButtonCellRenderer myDragButtonCellRenderer = null;

    #region Constructor ...

    /// <summary>
    /// Used when the model is deserialized; it adds no state beyond the base model.
    /// </summary>
    protected DragButtonCellModel(SerializationInfo info, StreamingContext context) : base(info,context)
    {
    }

    public DragButtonCellModel(Syncfusion.Windows.Forms.Grid.GridModel grid) : base(grid) 
    {
      this.AllowFloating=false;
      // The button bar is eight pixels wide with no height limit.
      this.ButtonBarSize = new Size(8, int.MaxValue);
    }
    #endregion
    
    // We also override the CreateRenderer() method to construct DragButtonCellRenderer objects.
    public override Syncfusion.Windows.Forms.Grid.GridCellRendererBase CreateRenderer(Syncfusion.Windows.Forms.Grid.GridControlBase control) 
    {
      myDragButtonCellRenderer = new DragButtonCellRenderer(control, this);
      myDragButtonCellRenderer.OnDragHighlightEvent += new DragButtonCellRenderer.OnDragHighlightEventHandler(myDragButtonCellRenderer_OnDragHighlightEvent);;
      myDragButtonCellRenderer.OnCellDropEvent += new DragButtonCellRenderer.OnCellDropEventHandler(myDragButtonCellRenderer_OnCellDropEvent);
      return myDragButtonCellRenderer;
    }
    
    public Syncfusion.Windows.Forms.Grid.GridRangeInfo MouseOverRange
    {
      get
      {
        if(myDragButtonCellRenderer == null)
          return null;

        return myDragButtonCellRenderer.MouseOverRange;
      }
    }

    public Syncfusion.Drawing.BrushInfo Interior
    {
      get
      {
        if(myDragButtonCellRenderer==null)
          return null;
      	
        return myDragButtonCellRenderer.Interior;
      }
    }

    public delegate void OnDragHighlightEventHandler (object sender, EventArgs e);
    public delegate void OnCellDropEventHandler (object sender, CellDragButton.CellDropArgs e);

    public event OnDragHighlightEventHandler OnDragHighlightEvent;
    public event OnCellDropEventHandler OnCellDropEvent;

    /// <summary>
    /// Re-raises the event with the renderer's sender and arguments unchanged; the null check skips
    /// the call when nobody has subscribed.
    /// </summary>
    private void myDragButtonCellRenderer_OnDragHighlightEvent (object sender, EventArgs e)
    {
      if( OnDragHighlightEvent != null)
      {
        this.OnDragHighlightEvent(sender,e);
      }
    }

    private void myDragButtonCellRenderer_OnCellDropEvent (object sender, CellDragButton.CellDropArgs e)
    {
      if( OnCellDropEvent != null)
      {
        this.OnCellDropEvent(sender,e);
      }
    }
  }
}
