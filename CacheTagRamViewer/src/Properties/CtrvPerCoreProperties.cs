/*
 * Holds the display settings for one core as separate property objects kept in a single list: an
 * address range, a memory-differences flag and a symbol color. It also holds memory-server GUI
 * properties and two difference analyzers taken from them. The constructor sets up the
 * memory-server properties first. It then builds the minimum and maximum address objects, seeded
 * from the device limits and linked to each other, and finally adds the flag and color objects.
 * The typed properties read and write the objects' Value fields directly, so they rely on the
 * constructor having created every object.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace CacheTagRamViewer.Properties
{
    public class CtrvPerCoreProperties
    {
        string strCoreId = "0";
        CtrvPropertyMgr propertyMgr = null;
        CtrvDspTaskItem dspTaskItem = null;
        ArrayList listOfProperties = null;
        public CtrvProperty_MinAdrsToDisplay MinAdrsToDisplayObj = null;
        public CtrvProperty_MaxAdrsToDisplay MaxAdrsToDisplayObj = null;
        public CtrvProperty_MemoryDifferences MemoryDifferencesObj = null;
        public CtrvProperty_SymbolColor SymbolColorObj = null;
        /// <summary>
        /// Created in InitializeMemoryServerProperties during construction, and configured against
        /// memory page 0.
        /// </summary>
        private CcsMemoryServer.GuiConfiguration.CcsClientOwnedGuiProperties clientOwnedProperties = null;
        /// <summary>
        /// Stays null unless the "Data Memory Differences" property exists and its tag is an
        /// analyzer; the same rule applies to the program analyzer with its own property name.
        /// </summary>
        private CcsMemoryServer.MemoryAnalyzers.ICcsMemoryAnalyzer dataDifferencesMemoryAnalyzer = null;
        private CcsMemoryServer.MemoryAnalyzers.ICcsMemoryAnalyzer programDifferencesMemoryAnalyzer = null;

        public CtrvPerCoreProperties(CtrvDspTaskItem dspTaskItem, CtrvPropertyMgr propertyMgr, string strCoreId)
        {
            this.strCoreId = strCoreId;
            this.dspTaskItem = dspTaskItem;
            this.propertyMgr = propertyMgr;

            // Reads dspTaskItem.MemoryServer, so it must run after dspTaskItem is assigned above.
            InitializeMemoryServerProperties();

            listOfProperties = new ArrayList();

            MinAdrsToDisplayObj = new CtrvProperty_MinAdrsToDisplay(dspTaskItem, propertyMgr, strCoreId);
            // The lower bound starts at the lowest address the device reports for this task item.
            MinAdrsToDisplayObj.Value = MinAdrsToDisplayObj.GetMinAdrsInDevice(dspTaskItem);
            listOfProperties.Add(MinAdrsToDisplayObj);

            // The maximum object is given the minimum object here. The minimum object can only get
            // the maximum object afterwards, once that object exists.
            MaxAdrsToDisplayObj = new CtrvProperty_MaxAdrsToDisplay(dspTaskItem, propertyMgr, strCoreId, MinAdrsToDisplayObj);
            MaxAdrsToDisplayObj.Value = MaxAdrsToDisplayObj.GetMaxAdrsInDevice(dspTaskItem);
            listOfProperties.Add(MaxAdrsToDisplayObj);
            // Completes the two-way link between the address bounds.
            MinAdrsToDisplayObj.MaxAdrsObj = MaxAdrsToDisplayObj;

            MemoryDifferencesObj = new CtrvProperty_MemoryDifferences(strCoreId);
            listOfProperties.Add(MemoryDifferencesObj);

            SymbolColorObj = new CtrvProperty_SymbolColor(StrCoreId);
            listOfProperties.Add(SymbolColorObj);
        }

        /// <summary>
        /// Returns the live list in the order the constructor built it: minimum address, maximum
        /// address, memory differences, symbol color.
        /// </summary>
        public ArrayList ListOfProperties
        {
            get { return listOfProperties; }
        }

        public ulong MinAdrsToDisplay
        {
            get { return MinAdrsToDisplayObj.Value; }
            set { MinAdrsToDisplayObj.Value = value; }
        }

        public ulong MaxAdrsToDisplay
        {
            get { return MaxAdrsToDisplayObj.Value; }
            set { MaxAdrsToDisplayObj.Value = value; }
        }

        public bool MemoryDifferences
        {
            get { return MemoryDifferencesObj.Value; }
            set { MemoryDifferencesObj.Value = value; }
        }

        public Color SymbolColor
        {
            get { return SymbolColorObj.Value; }
            set { SymbolColorObj.Value = value; }
        }

        /// <summary>
        /// The setter changes only this field. The property objects keep the core id they were
        /// given at construction, but lookups by core id elsewhere use this current value.
        /// </summary>
        public string StrCoreId
        {
            get { return strCoreId; }
            set { strCoreId = value; }
        }

        public string StrProcessorName
        {
            get { return dspTaskItem.TaskName; }
        }

        public CcsMemoryServer.GuiConfiguration.CcsClientOwnedGuiProperties ClientOwnedProperties
        {
            get { return clientOwnedProperties; }
        }

        public CcsMemoryServer.MemoryAnalyzers.ICcsMemoryAnalyzer DataDifferencesMemoryAnalyzer
        {
            get { return dataDifferencesMemoryAnalyzer; }
        }

        public CcsMemoryServer.MemoryAnalyzers.ICcsMemoryAnalyzer ProgramDifferencesMemoryAnalyzer
        {
            get { return programDifferencesMemoryAnalyzer; }
        }

        /// <summary>
        /// Looks up two named properties in the bag. For each one that is found and whose tag is an
        /// analyzer, it stores the analyzer and sets that property's Value to true. A missing
        /// property, or a tag of another type, leaves both the field and the property unchanged.
        /// </summary>
        private void InitializeMemoryServerProperties()
        {
            SeltaRia.CcsPropertySpec propertySpec = null;
            // The second argument is the highest address in memory page 0, taken from the target
            // info.
            clientOwnedProperties = new CcsMemoryServer.GuiConfiguration.CcsClientOwnedGuiProperties("Properties for the memory window", 
                dspTaskItem.MemoryServer.Target.Info.GetMaxAdrsInMemoryPage((short)0));
            clientOwnedProperties.Config(dspTaskItem.MemoryServer, (short)0);
            // Hides every property in the bag; the two difference properties below are then only
            // given values, not made visible.
            clientOwnedProperties.PropertyBag.HideAllProperties();

            propertySpec = clientOwnedProperties.PropertyBag.FindPropertyByName("Data Memory Differences");
            if (null != propertySpec)
            {
                if(propertySpec.TagObject is CcsMemoryServer.MemoryAnalyzers.ICcsMemoryAnalyzer)
                {
                    dataDifferencesMemoryAnalyzer = propertySpec.TagObject as CcsMemoryServer.MemoryAnalyzers.ICcsMemoryAnalyzer;
                    propertySpec.Value = true;
                }
            }

            propertySpec = clientOwnedProperties.PropertyBag.FindPropertyByName("Program Memory Differences");
            if (null != propertySpec)
            {
                if (propertySpec.TagObject is CcsMemoryServer.MemoryAnalyzers.ICcsMemoryAnalyzer)
                {
                    programDifferencesMemoryAnalyzer = propertySpec.TagObject as CcsMemoryServer.MemoryAnalyzers.ICcsMemoryAnalyzer;
                    propertySpec.Value = true;
                }
            }
        }
    }
}
