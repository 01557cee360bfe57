/*
 * Switches the memory window between a frozen and an active state, choosing the direction from the
 * Freeze flag when Execute runs. Freezing freezes the top and bottom controls, makes every
 * property in the controller's property bag read-only and disabled, sets the controller state to
 * FREEZED and refreshes the display. Unfreezing reverses those steps and sets the state back to
 * ACTIVE. The two lists filled during a freeze carry state into the later unfreeze, so property
 * restoration only happens on an instance that has already frozen.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using CCSAdaptor;
using SeltaRia;

namespace MemoryWindow
{
	/// <summary>
	/// Summary description for Freeze.
	/// </summary>
	public class FreezeCmd : TargetCmd
    {
		/// <summary>
		/// Properties that were already read-only before freezing; unfreezing leaves these
		/// read-only instead of unlocking them.
		/// </summary>
		private ArrayList m_readOnlyProps = null;
		/// <summary>
		/// Properties that were already disabled before freezing; unfreezing leaves these disabled.
		/// </summary>
		private ArrayList m_disabledProps = null;
		
		private bool m_freezeMemWindow;
        public bool Freeze
        {
            get { return m_freezeMemWindow; }
            set { m_freezeMemWindow = value; }
        }

		public FreezeCmd(MemWinController controller) : base(controller)
		{
		}

        public override void Execute()
        {		
            // Re-reads the target memory and observer from the controller, because the base
            // constructor only captured them once at construction.
            m_targetMemory = m_controller.TargetMemory;
            m_itargetObserver = m_controller.TargetObserver;
		
            if(Freeze)
            {
                FreezeMemoryWindow();
            }
            else
            {
                UnfreezeMemoryWindow();
            }
        }

        private void FreezeMemoryWindow()
		{
			// Requires the controller's observer to be a MemWindow, since both controls are
			// reached through it.
			MemWindow memWindow = m_controller.TargetObserver as MemWindow;
            memWindow.TopControl.FreezeControl();
			memWindow.BottomControl.FreezeControl();
            FreezePropertyWindow();
			m_controller.CurrentState = MemWinController.STATE_MACHINE.FREEZED;
			m_controller.TargetObserver.RefreshDisplay( false );
		}

		private void UnfreezeMemoryWindow()
		{
		    MemWindow memWindow = m_controller.TargetObserver as MemWindow;
            memWindow.TopControl.UnfreezeControl();
		    memWindow.BottomControl.UnfreezeControl();
            UnfreezePropertyWindow();
			m_controller.CurrentState = MemWinController.STATE_MACHINE.ACTIVE;
			m_controller.TargetObserver.RefreshDisplay( false );
		}

        private void FreezePropertyWindow()
        {
            CcsPropertyBag propertyBag = null;

            propertyBag = m_controller.Properties.GetPropertyBag();
            // New lists are built on each freeze, so they describe the property state just before
            // that freeze.
            m_readOnlyProps = new ArrayList();
            m_disabledProps = new ArrayList();

            foreach(CcsPropertySpec prop in propertyBag.Properties)
            {
                if(prop.IsReadOnly)
                {
                    m_readOnlyProps.Add(prop);
                }
                else
                {
                    prop.IsReadOnly= true;
                }

                if(!prop.isEnabled)
                {
                    m_disabledProps.Add(prop);
                }
                else
                {
                    prop.isEnabled = false;
                }
            }
            // Called once, after every property flag in the bag has been changed.
            m_targetMemory.SetProperties();
        }

        private void UnfreezePropertyWindow()
        {
            //if we exit the MW with memory frozen, prevent script from unfreezing
            if(m_readOnlyProps == null)
            {
                // Null lists mean no freeze has run on this instance, so there is no recorded
                // state to restore.
                return; 
            }

            CcsPropertyBag propertyBag = null;

            propertyBag = m_controller.Properties.GetPropertyBag();

            foreach(CcsPropertySpec prop in propertyBag.Properties)
            {
                // Only properties that were writable before the freeze become writable again.
                if(!m_readOnlyProps.Contains(prop))
                {
                    prop.IsReadOnly= false;
                }

                if(!m_disabledProps.Contains(prop))
                {
                    prop.isEnabled = true;
                }
            }
            m_targetMemory.SetProperties();
        }
	}
}
