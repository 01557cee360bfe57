/*
 * Builds a toolbar strip that shows a bordered title label beside a flat toolbar, with a refresh
 * button and buttons that callers add or remove at run time. All button clicks go through one
 * handler. The refresh button calls the controller's RefreshProperties. Any other button first
 * calls ConfirmChanges, then the handler stored for that button in a hashtable. The title label is
 * re-laid out after every button change and every resize, so it always starts just right of the
 * visible buttons.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace SeltaRia
{
    public class SeltaRiaToolbar : System.Windows.Forms.UserControl
    {
        #region Members
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The title text.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.GradientLabel m_title;

        /// <summary>
        /// The Tool Bars button images.
        /// </summary>
        private ImageList m_imgList;

        /// <summary>
        /// The Tool Bar.
        /// </summary>
        private System.Windows.Forms.ToolBar m_toolbar;

        /// <summary>
        /// The VelranexPropertyContoller instanctance to operate on.
        /// </summary>
        private SeltaRialer m_controller = null;
        /// <summary>
        /// Created by the designer at index 0 of the button collection, so every button added later
        /// sits after it.
        /// </summary>
        private ToolBarButton m_toolbarSeparatorButton;

        /// <summary>
        /// The Refresh button to insert at the start of the button collection.
        /// </summary>
        private ToolBarButton m_refreshButton = null;

        /// <summary>
        /// Stores button click event handlers
        /// </summary>
        private Hashtable m_buttonHandlers = null;
        #endregion

        #region Properties

        /// <summary>
        /// Setting null is ignored, so once a controller is assigned it can be replaced but not
        /// cleared.
        /// </summary>
        public SeltaRialer Controller
        {
            get { return m_controller; }
            set
            {
                if (value != null)
                {
                    m_controller = value;
                }
            }
        }

        public ToolBar CcsPropertyContollerToolbar
        {
            get { return m_toolbar; }
        }

        /// <summary>
        /// Index 1 because the designer puts the separator at index 0 and Load appends the refresh
        /// button after it; before Load runs this returns null or whatever button was added first.
        /// </summary>
        public ToolBarButton RefreshButton
        {
            get
            {
                ToolBarButton refreshButton = null;
                if (m_toolbar.Buttons.Count > 1)
                {
                    refreshButton = m_toolbar.Buttons[1];
                }

                return refreshButton;
            }
        }

        public string Title
        {
            // Trims the leading space the setter adds, so reading back gives the value that was
            // set.
            get { return m_title.Text.Trim(); }
            set
            {
                m_title.Text = " " + value;
            }
        }

        public bool TitleItalic
        {
            get { return m_title.Font.Italic; }
            // Each new Font is built from the current one with a single style, so turning italic
            // on or off also drops any bold or underline.
            set
            {
                if (value)
                {
                    m_title.Font = new System.Drawing.Font(m_title.Font, FontStyle.Italic);
                }
                else
                {
                    m_title.Font = new System.Drawing.Font(m_title.Font, FontStyle.Regular);
                }
            }
        }

        public bool RefreshButtonVisibility
        {
            get
            {
                bool IsVisible = false;
                if (m_toolbar.Buttons.Count > 1)
                {
                    IsVisible = m_toolbar.Buttons[1].Visible;
                }
                return IsVisible;
            }
            set
            {
                if (m_toolbar.Buttons.Count > 1)
                {
                    m_toolbar.Buttons[1].Visible = value;
                }
            }
        }

        public Font ToolbarFont
        {
            set { m_title.Font = value; }
        }
        #endregion Properties

        #region Constructors
        public SeltaRiaToolbar()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Created after InitializeComponent and before any button can be added; Add and Remove
            // assume it is not null.
            m_buttonHandlers = new Hashtable();
            // The only subscription to ButtonClick. Per-button handlers are not attached to the
            // event but looked up and called from this handler.
            m_toolbar.ButtonClick += new ToolBarButtonClickEventHandler(m_toolbar_ButtonClick);
        }
        #endregion Constructors

        #region Destructor
        ~SeltaRiaToolbar()
        {
            // Stored handlers were never added to ButtonClick, so each removal here leaves the
            // event unchanged; the table is then emptied.
            IDictionaryEnumerator it = m_buttonHandlers.GetEnumerator();
            while (it.MoveNext())
            {
                if (it.Value != null)
                {
                    m_toolbar.ButtonClick -= (System.Windows.Forms.ToolBarButtonClickEventHandler)it.Value;
                }
            }
            m_buttonHandlers.Clear();
        }
        #endregion Destructor

        #region Methods
        /// <summary>
        /// Public method to add a dynamic button
        /// </summary>
        /// <param name="newButton"></param>
        public void AddDynamicToolbarButton(CcsDynamicToolbarButton newButton)
        {
            if (newButton == null)
                return;

            // A button already in the collection is skipped entirely, so adding it twice changes
            // nothing and keeps the first image and handler.
            if (false == m_toolbar.Buttons.Contains(newButton.Button))
            {
                int indexOfImage = 0;

                if (newButton.ButtonImage != null)
                {
                    //Search for an existing image
                    bool found = false;
                    foreach (Image img in m_imgList.Images)
                    {
                        // Compares by reference, so an equal but separately loaded bitmap is added
                        // again as a new image.
                        if (img == newButton.ButtonImage)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        indexOfImage = m_imgList.Images.Add(newButton.ButtonImage, newButton.ButtonImageTransparencyColor);
                    }
                    else
                    {
                        indexOfImage = m_imgList.Images.IndexOf(newButton.ButtonImage);
                    }
                }
                else
                {
                    // just use the first image in the list
                    indexOfImage = 0;
                }

                newButton.Button.Style = newButton.ButtonStyle;
                newButton.Button.ImageIndex = indexOfImage;

                m_toolbar.Buttons.Add(newButton.Button);

                // Handlers are kept per button, so buttons may share a handler and each click calls it.
                if (newButton.ClickHandler != null)
                {
                    m_buttonHandlers.Add(newButton.Button, newButton.ClickHandler);
                }

                // The new button widens the button area, so the title must move right and shrink.
                ResizeTitleBar();
            }
        }

        /// <summary>
        /// Public method to remove a dynamic button
        /// </summary>
        /// <param name="deadButton"></param>

        public void RemoveDynamicToolbarButton(ToolBarButton deadButton)
        {
            if (deadButton == null)
                return;
            // Both removals are guarded, so removing an unknown button or one with no handler does
            // nothing and throws nothing.
            if (m_buttonHandlers.ContainsKey(deadButton))
            {
                m_buttonHandlers.Remove(deadButton);
            }
            if (m_toolbar.Buttons.Contains(deadButton))
            {
                m_toolbar.Buttons.Remove(deadButton);
                ResizeTitleBar();
            }
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_title = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.m_imgList = new System.Windows.Forms.ImageList(this.components);
            this.m_toolbar = new System.Windows.Forms.ToolBar();
            this.m_toolbarSeparatorButton = new System.Windows.Forms.ToolBarButton();
            this.SuspendLayout();
            // 
            // m_title
            // 
            this.m_title.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_title.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.White, System.Drawing.Color.White);
            this.m_title.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top)
                        | (System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom))));
            this.m_title.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.m_title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_title.Location = new System.Drawing.Point(96, 2);
            this.m_title.Name = "m_title";
            this.m_title.Size = new System.Drawing.Size(446, 22);
            this.m_title.TabIndex = 5;
            this.m_title.Text = "Title";
            this.m_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_imgList
            // 
            this.m_imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.m_imgList.TransparentColor = System.Drawing.Color.Blue;
            // 
            // m_toolbar
            // 
            this.m_toolbar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.m_toolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.m_toolbarSeparatorButton});
            this.m_toolbar.ButtonSize = new System.Drawing.Size(16, 16);
            this.m_toolbar.Divider = false;
            // Top, not Fill: under Mono the ToolBar sets its own height and Fill re-lays it out for seconds
            this.m_toolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_toolbar.DropDownArrows = true;
            this.m_toolbar.ImageList = this.m_imgList;
            this.m_toolbar.Location = new System.Drawing.Point(0, 0);
            this.m_toolbar.Name = "m_toolbar";
            this.m_toolbar.ShowToolTips = true;
            this.m_toolbar.Size = new System.Drawing.Size(544, 26);
            this.m_toolbar.TabIndex = 8;
            this.m_toolbar.Wrappable = false;
            // 
            // m_toolbarSeparatorButton
            // 
            this.m_toolbarSeparatorButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // SeltaRiaToolbar
            // 
            this.Controls.Add(this.m_title);
            this.Controls.Add(this.m_toolbar);
            this.Name = "SeltaRiaToolbar";
            this.Size = new System.Drawing.Size(544, 26);
            this.Resize += new System.EventHandler(this.SeltaRiaToolbar_Resize);
            this.Load += new System.EventHandler(this.SeltaRiaToolbar_Load);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion Methods

        public void ResizeTitleBar()
        {
            // Worked example: Width 544, button width 16, separator and refresh both visible,
            // toolbar Left 0. The width becomes 539 - 2 × 21 = 497, the button area ends at 42,
            // and the title is placed at Left 47 with width 497.
            int width = this.Width - 5;
            int toolbarMaxWidth = m_toolbar.Left;

            foreach (ToolBarButton button in m_toolbar.Buttons)
            {
                // Hidden buttons take no space, so hiding a button lets the title move left on the
                // next call.
                if (button.Visible)
                {
                    width -= (m_toolbar.ButtonSize.Width + 5);
                    toolbarMaxWidth += (m_toolbar.ButtonSize.Width + 5);
                }
            }

            m_title.Top = m_toolbar.Top;
            m_title.Left = toolbarMaxWidth + 5;
            m_title.Width = width;
        }

        private void SeltaRiaToolbar_Load(object sender, System.EventArgs e)
        {
            // Reads the refresh bitmap from the assembly's embedded resources; Load throws if the
            // resource name does not match.
            Bitmap image = new Bitmap(base.GetType().Module.Assembly.GetManifestResourceStream("SeltaRia.Images.RefreshIcon.bmp"));

            m_imgList.Images.Add(image, Color.Blue);
            m_refreshButton = new ToolBarButton();
            m_refreshButton.ToolTipText = "Refresh the properties";
            // ImageIndex 0 points at this bitmap only when the image list was empty before Load.
            // Images added earlier by AddDynamicToolbarButton would take index 0 instead.
            m_refreshButton.ImageIndex = 0;
            m_refreshButton.Style = ToolBarButtonStyle.PushButton;

            m_toolbar.Buttons.Add(m_refreshButton);
        }

        /// <summary>
        /// Toobars button click event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_toolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == m_refreshButton)
            {
                if (Controller != null)
                {
                    Controller.RefreshProperties();
                }
            }
            else
            {
                // Pending edits are confirmed before the button's own handler runs, so the handler
                // sees committed values.
                if (Controller != null)
                {
                    Controller.ConfirmChanges();
                }

                // fire clicked event on dynamic button
                if (m_buttonHandlers.Contains(e.Button) == true)
                {
                    // User selected a button on the form
                    ToolBarButtonClickEventHandler baseEvent = m_buttonHandlers[e.Button] as ToolBarButtonClickEventHandler;

                    if (baseEvent != null)
                    {
                        baseEvent(sender, e);
                    }
                }
            }
        }

        private void SeltaRiaToolbar_Resize(object sender, System.EventArgs e)
        {
            ResizeTitleBar();
        }
    }
}
