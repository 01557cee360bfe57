/*
 * Stacks cache control panels vertically inside one parent panel and keeps their positions in
 * step. A running height total gives the y offset for each added panel, and Top, HeightPerPanel
 * and SpaceBetweenPanels each re-lay every panel from the list's top down. Remove and Clear detach
 * and dispose panels as well as dropping them. Panels can be reached by index, by their DSP task,
 * or by enumeration.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using CodeComposer;

namespace CacheTagRamViewer
{
    public class CtrvCacheControlPanelList : IEnumerator
    {
        /// <summary>
        /// Parent that receives every added panel as a child.
        /// </summary>
        private Panel pnlParent;
        /// <summary>
        /// X position for panels added later; changing it does not move panels already placed.
        /// </summary>
        private int left;

        public CtrvCacheControlPanelList(Panel parent)
        {
            pnlParent = parent;
            top = 0;
            list = new ArrayList();
        }

        public CtrvCacheControlPanel this[ushort itemIndex]
        {
            get
            {
                // Out-of-range indices throw here, whereas GetPanel returns null instead.
                if (itemIndex >= list.Count || itemIndex < 0)
                {
                    throw new IndexOutOfRangeException();
                }
                else
                {
                    return (CtrvCacheControlPanel)list[itemIndex];
                }
            }
        }

        private ArrayList list = null;
        private int spaceBetweenPanels = 1;
        private int heightPerPanel = CtrvCacheControlPanel.PANEL_HEIGHT;
        private int top = 0;
        /// <summary>
        /// Running total of slot heights, each slot being panel height plus spacing; it gives the
        /// next panel's y offset.
        /// </summary>
        private int height = 0;

        public int Count
        {
            get { return list.Count; }
        }

        public int SpaceBetweenPanels
        {
            get { return spaceBetweenPanels; }
            set
            {
                spaceBetweenPanels = value;
                // Reassigning the height re-lays every panel with the new spacing.
                HeightPerPanel = heightPerPanel;
            }
        }

        public int HeightPerPanel
        {
            get { return heightPerPanel; }
            set
            {
                int h = 0;
                heightPerPanel = value;
                // Example: top 0, height 20, spacing 1 and three panels give tops 0, 21 and 42 and
                // a total height of 63.
                foreach (CtrvCacheControlPanel panel in list)
                {
                    panel.Height = value;
                    panel.Top = top + h;
                    h += value + spaceBetweenPanels;
                }
                height = h;
            }
        }

        public int Top
        {
            get { return top; }

            set
            {
                top = value;
                // Panels are placed in list order, one slot apart.
                int t = value;
                foreach (CtrvCacheControlPanel panel in list)
                {
                    panel.Top = t;
                    t += HeightPerPanel + SpaceBetweenPanels;
                }
            }
        }

        public int Height
        {
            get
            {
                int h = height;
                // A hidden list reports zero height, though the stored total is kept for when it
                // is shown again.
                if (!visible)
                    h = 0;

                return h;
            }
        }

        public int Left
        {
            get { return left; }
            set { left = value; }
        }

        bool visible = true;
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                foreach (CtrvCacheControlPanel pnl in list)
                    pnl.Visible = visible;
            }
        }

        public void Add(CtrvCacheControlPanel newPanel)
        {
            list.Add(newPanel);
            pnlParent.Controls.Add(newPanel);
            newPanel.Parent = pnlParent;
            
            //set height first, to have the size reflect the height, as it would for
            //when the panel is visible
            newPanel.Size = new Size(pnlParent.Width, HeightPerPanel);
            //set top 
            newPanel.Location = new Point(left, top + height);

            // The slot is added after the panel is placed, so the next panel lands just below it.
            height += HeightPerPanel + SpaceBetweenPanels;

            // Anchoring to the right makes the panel stretch with the parent's width.
            newPanel.Anchor = AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right;
        }

        public CtrvCacheControlPanel GetCtrvCacheControlPanel(DspTask dspTask)
        {
            CtrvCacheControlPanel pnl = null;
            foreach (CtrvCacheControlPanel panel in list)
            {
                // Returns the first panel whose task matches, or null; every panel must have had
                // Config called, since its DspTaskItem is read.
                if (panel.DspTaskItem.CcsDspTask.Equals(dspTask))
                {
                    pnl = panel;
                    break;
                }
            }

            return pnl;
        }

        public void Remove(CtrvCacheControlPanel pnlObj)
        {
            if (list.Contains(pnlObj))
            {
                list.Remove(pnlObj);
                pnlParent.Controls.Remove(pnlObj);
                pnlObj.Parent = null;
                pnlObj.Dispose();
                // One slot is subtracted and Top is reassigned to close the gap left by the
                // removed panel.
                height -= HeightPerPanel + SpaceBetweenPanels;
                Top = top;
            }
        }

        public CtrvCacheControlPanel GetPanel(ushort listIndex)
        {
            CtrvCacheControlPanel ctrvCacheControlPanel = null;

            if (listIndex < list.Count)
                ctrvCacheControlPanel = (CtrvCacheControlPanel)list[listIndex];

            return ctrvCacheControlPanel;
        }

        public void Clear()
        {
            foreach (CtrvCacheControlPanel pnl in list)
            {
                pnl.Visible = false;
                pnlParent.Controls.Remove(pnl);
                pnl.Parent = null;
                pnl.Dispose();
            }

            list.Clear();
            // Height resets to zero while top and left keep their values for later additions.
            height = 0;
        }

        #region IEnumerator Members

        int currentIndex = -1;

        public void Reset()
        {
            currentIndex = -1;
        }

        public object Current
        {
            get
            {
                object cacheControlPanel = null;
                if (list.Count > currentIndex)
                {
                    cacheControlPanel = list[currentIndex];
                }

                return cacheControlPanel;
            }
        }

        public bool MoveNext()
        {
            bool moved = false;
            // MoveNext stops at the last panel and returns false without moving past it.
            if (currentIndex + 1 < list.Count)
            {
                currentIndex++;
                moved = true;
            }

            return moved;
        }

        #endregion

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            // The class's own cursor is reset, but the enumerator handed out is the ArrayList's,
            // which walks the panels independently.
            Reset();
            return list.GetEnumerator();
        }

        #endregion
    }
}
