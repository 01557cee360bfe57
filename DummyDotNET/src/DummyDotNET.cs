/*
 * Creates and discards one Syncfusion grid, docking panel, splash control and XmlDocument when
 * InitializeNETObjects is called.
 */
using System;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

using System.Xml;

namespace DummyDotNET
{

    public interface INETObjects
    {
        void InitializeNETObjects();
    }

    public class DummyClass : INETObjects
    {
        public DummyClass()
        {
        }

        public void InitializeNETObjects()
        {
            // An exception from any constructor is swallowed, skipping the objects after it.
            try
            {
                new GridControl();

                new DockingClientPanel();
                new SplashControl();

                new XmlDocument();
            }
            catch (Exception)
            {
            }
        }
    }

}
