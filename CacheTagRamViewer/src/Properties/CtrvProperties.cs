/*
 * Holds the application-wide viewer settings together with a list of per-core settings. The
 * constructor creates ten global property objects in a fixed order in one list. It then builds a
 * CtrvPerCoreProperties for each passed task item that supports cache tag RAM decoding.
 * CreatePerCorePropertiesItem can also be called later: it ignores task items it has already
 * handled, and after each addition it asks the property manager to rebuild its property bags and
 * refresh the grid. The typed properties forward to each object's Value field.
 * GetPerCoreProperties finds per-core settings by core id.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace CacheTagRamViewer.Properties
{
    public class CtrvProperties: IDisposable
    {
        CtrvDspTaskItem hostDspTaskItem = null;
        CtrvPropertyMgr propertyMgr = null;
        ArrayList listOfProperties = null;
        /// <summary>
        /// Records which task items already have per-core settings. Entries are added together with
        /// listOfPerCoreProperties, so the two lists grow in step.
        /// </summary>
        ArrayList listOfDspTaskItemsWithPerCoreProperties = null;
        public CtrvProperty_WindowTitle WindowTitleObj = null;
        public CtrvProperty_ShowDashboard ShowDashboardObj = null;
        public CtrvProperty_AutoUpdate AutoUpdateObj = null;
        public CtrvProperty_LogToOutputWindow LogToOutputWindowObj = null;
        public CtrvProperty_ShowInvalidCacheLines ShowInvalidCacheLinesObj = null;
        public CtrvProperty_ShowSymbols ShowSymbolsObj = null;
        public CtrvProperty_SortBy SortByObj = null;
        public CtrvProperty_ShowOnlyDirtyCacheLines ShowOnlyDirtyCacheLinesObj = null;
        public CtrvProperty_ShowOnlyChangedCacheLines ShowOnlyChangedCacheLinesObj = null;
        public CtrvProperty_DisplayMode DisplayModeObj = null;
        ArrayList listOfPerCoreProperties = null;

        public CtrvProperties(CtrvDspTaskItem hostDspTaskItem, CtrvPropertyMgr propertyMgr, ArrayList listOfDspTaskItems)
        {
            this.hostDspTaskItem = hostDspTaskItem;
            this.propertyMgr = propertyMgr;

            //Create all the properties for the application
            listOfProperties = new ArrayList();
            // Must exist before the loop at the end of the constructor, because
            // CreatePerCorePropertiesItem searches it.
            listOfDspTaskItemsWithPerCoreProperties = new ArrayList();

            WindowTitleObj = new CtrvProperty_WindowTitle();
            listOfProperties.Add(WindowTitleObj);

            ShowDashboardObj = new CtrvProperty_ShowDashboard();
            listOfProperties.Add(ShowDashboardObj);

            AutoUpdateObj = new CtrvProperty_AutoUpdate();
            listOfProperties.Add(AutoUpdateObj);

            LogToOutputWindowObj = new CtrvProperty_LogToOutputWindow();
            listOfProperties.Add(LogToOutputWindowObj);

            ShowInvalidCacheLinesObj = new CtrvProperty_ShowInvalidCacheLines();
            listOfProperties.Add(ShowInvalidCacheLinesObj);
            
            ShowSymbolsObj = new CtrvProperty_ShowSymbols();
            listOfProperties.Add(ShowSymbolsObj);

            SortByObj = new CtrvProperty_SortBy();
            listOfProperties.Add(SortByObj);

            ShowOnlyDirtyCacheLinesObj = new CtrvProperty_ShowOnlyDirtyCacheLines();
            listOfProperties.Add(ShowOnlyDirtyCacheLinesObj);

            ShowOnlyChangedCacheLinesObj = new CtrvProperty_ShowOnlyChangedCacheLines();
            listOfProperties.Add(ShowOnlyChangedCacheLinesObj);

            DisplayModeObj = new CtrvProperty_DisplayMode();
            listOfProperties.Add(DisplayModeObj);

            // Created before the loop below, because CreatePerCorePropertiesItem adds to it.
            listOfPerCoreProperties = new ArrayList();
            // Task items without cache tag RAM decoding support get no per-core settings.
            foreach(CtrvDspTaskItem dspItem in listOfDspTaskItems)
            {
                if(dspItem.IsCacheTagRamDecodingSupported)
                {
                    CreatePerCorePropertiesItem(dspItem);
                }
            }
        }


        /// <summary>
        /// Adds per-core settings for a task item unless one equal to it under Equals is already
        /// recorded. Unlike the constructor loop, it does not check IsCacheTagRamDecodingSupported.
        /// </summary>
        public void CreatePerCorePropertiesItem(CtrvDspTaskItem dspTaskItem)
        {
            bool found = false;
            // This is a linear search. If a duplicate is found, nothing is added and no rebuild is
            // requested.
            foreach(CtrvDspTaskItem dspItem in listOfDspTaskItemsWithPerCoreProperties)
            {
                if(dspItem.Equals(dspTaskItem))
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                listOfDspTaskItemsWithPerCoreProperties.Add(dspTaskItem);
                // The core id comes from the task item, and GetPerCoreProperties later matches on
                // it.
                CtrvPerCoreProperties newProperties = new CtrvPerCoreProperties(dspTaskItem, propertyMgr, dspTaskItem.StrCoreId);
                listOfPerCoreProperties.Add(newProperties);
                // Runs once for every item added, including during construction. For example,
                // three supported items passed to the constructor trigger three rebuilds.
                propertyMgr.RebuildPropertyBagsAndRefreshPropertyGrid();
            }

        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Holds only the ten global property objects; per-core settings are kept in
        /// ListOfPerCoreProperties.
        /// </summary>
        public ArrayList ListOfProperties
        {
            get { return listOfProperties; }
        }

        public string WindowTitle
        {
            get { return WindowTitleObj.Value; }
            set { WindowTitleObj.Value = value; }
        }

        public bool ShowDashboard
        {
            get { return ShowDashboardObj.Value; }
            set { ShowDashboardObj.Value = value; }
        }

        public bool AutoUpdate
        {
            get { return AutoUpdateObj.Value; }
            set { AutoUpdateObj.Value = value; }
        }

        public bool LogToOutputWindow
        {
            get { return LogToOutputWindowObj.Value; }
            set { LogToOutputWindowObj.Value = value; }
        }

        public bool ShowInvalidCacheLines
        {
            get { return ShowInvalidCacheLinesObj.Value; }
            set { ShowInvalidCacheLinesObj.Value = value; }
        }

        public bool ShowSymbols
        {
            get { return ShowSymbolsObj.Value; }
            set { ShowSymbolsObj.Value = value; }
        }

        public EnumSortOptions SortBy
        {
            get { return SortByObj.Value; }
            set { SortByObj.Value = value; }
        }

        public bool ShowOnlyDirtyCacheLines
        {
            get { return ShowOnlyDirtyCacheLinesObj.Value; }
            set { ShowOnlyDirtyCacheLinesObj.Value = value; }
        }

        public bool ShowOnlyChangedCacheLines
        {
            get { return ShowOnlyChangedCacheLinesObj.Value; }
            set { ShowOnlyChangedCacheLinesObj.Value = value; }
        }

        public EnumDisplayModes DisplayMode
        {
            get { return DisplayModeObj.Value; }
            set { DisplayModeObj.Value = value; }
        }

        public ArrayList ListOfPerCoreProperties
        {
            get { return listOfPerCoreProperties; }
        }

        /// <summary>
        /// Returns the first entry whose current StrCoreId equals the argument by ordinal string
        /// comparison, or null when there is no match. For example, with cores "0" and "1", asking
        /// for "2" returns null.
        /// </summary>
        public CtrvPerCoreProperties GetPerCoreProperties(string strCoreId)
        {
            CtrvPerCoreProperties perCoreProps = null;

            foreach (CtrvPerCoreProperties coreProperties in listOfPerCoreProperties)
            {
                if (coreProperties.StrCoreId.Equals(strCoreId))
                {
                    perCoreProps = coreProperties;
                    break;
                }
            }

            return perCoreProps;
        }

    }
}
