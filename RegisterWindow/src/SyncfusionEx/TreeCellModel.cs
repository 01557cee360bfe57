/*
 * A tree cell model that creates its renderer and relays the renderer's drag-highlight and
 * cell-drop events to subscribers of the model. CreateRenderer must run before MouseOverRange or
 * Interior can return anything but null, since both read the stored renderer. Event handlers
 * receive the renderer, not this model, as sender.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Runtime.Serialization;

namespace SyncfusionEx
{
  public class TreeCellModel : Syncfusion.Windows.Forms.Grid.GridStaticCellModel
  {
    /// <summary>
    /// Holds only the renderer from the latest CreateRenderer call. Earlier renderers keep
    /// forwarding their events, but the properties read only the newest one.
    /// </summary>
    private TreeCellRenderer myTreeCellRenderer = null;

    #region Constructor ...

    /// <summary>
    /// Deserialization constructor, public here; it adds no state beyond the base model.
    /// </summary>
    public TreeCellModel(SerializationInfo info, StreamingContext context) : base(info,context)
    {
    }

    public TreeCellModel(Syncfusion.Windows.Forms.Grid.GridModel grid) : base(grid) 
    {
      this.AllowFloating=false;
      this.ButtonBarSize = new Size(8, int.MaxValue);	// by default, always show the button bar to give user a clue as to where to drag to.
    }
    #endregion
    
    // We also override the CreateRenderer() method to construct TreeCellRenderer objects.
    public override Syncfusion.Windows.Forms.Grid.GridCellRendererBase CreateRenderer(Syncfusion.Windows.Forms.Grid.GridControlBase control) 
    {
      // The model subscribes to the new renderer before returning it, so forwarding is in place
      // before the grid uses the renderer.
      myTreeCellRenderer = new TreeCellRenderer(control, this);
      myTreeCellRenderer.OnDragHighlightEvent += new TreeCellRenderer.OnDragHighlightEventHandler(myTreeCellRenderer_OnDragHighlightEvent);;
      myTreeCellRenderer.OnCellDropEvent += new TreeCellRenderer.OnCellDropEventHandler (myTreeCellRenderer_OnCellDropEvent );
      return myTreeCellRenderer;
    }
    
    public Syncfusion.Windows.Forms.Grid.GridRangeInfo MouseOverRange
    {
      get
      {
        if(myTreeCellRenderer == null)
          return null;

        return myTreeCellRenderer.MouseOverRange;
      }
    }

    public Syncfusion.Drawing.BrushInfo Interior
    {
      get
      {
        if(myTreeCellRenderer==null)
          return null;
      	
        return myTreeCellRenderer.Interior;
      }
    }

    public delegate void OnDragHighlightEventHandler (object sender, EventArgs e);
    public delegate void OnCellDropEventHandler (object sender, CellDragButton.CellDropArgs e);

    public event OnDragHighlightEventHandler OnDragHighlightEvent;
    public event OnCellDropEventHandler OnCellDropEvent;

    private void myTreeCellRenderer_OnDragHighlightEvent (object sender, EventArgs e)
    {
      if( OnDragHighlightEvent != null)
      {
        this.OnDragHighlightEvent(sender,e);
      }
    }

    /// <summary>
    /// Passes the sender and drop arguments through unchanged; when there is no subscriber, the
    /// drop is ignored here.
    /// </summary>
    private void myTreeCellRenderer_OnCellDropEvent (object sender, CellDragButton.CellDropArgs e)
    {
      if( OnCellDropEvent != null)
      {
        this.OnCellDropEvent(sender,e);
      }
    }
  }
}
