/*
 * Drives a register window by joining an in-memory RegisterSets collection, which reads and writes
 * register values, with an XMLCoWorker that persists user groups, register order and column
 * widths. The constructor rebuilds user-defined groups from the XML. OnCfgTreeSelectChanged then
 * picks the active configuration, rereads its registers, rebuilds the bitfield tree source and
 * lays out the register grid. The grid places registers down columns in name/value column pairs:
 * odd 1-based columns hold names and even ones hold values. Cell, drag and width handlers map a
 * grid cell or tree row back to a register index through the Reg* layout fields, so each path here
 * that changes order or widths calls ReCalculateRegisterArea afterwards.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace RegisterWindow
{
	public class ConfigurationManager
	{
		public delegate void OnRegisterUpdateHandler(object sender, System.EventArgs e);
		/// <summary>
		/// Height handed out by GetRegRowHeight for every register-grid row, whatever row is asked
		/// for.
		/// </summary>
		const int RegRowHeight = 20;
		/// <summary>
		/// Width GetRegColWidth returns for any column that RegColWidthAr has no entry for, such as
		/// before the first layout has run.
		/// </summary>
		const int DefaultColWidth = 150;
		/// <summary>
		/// Stays null if the constructor fails before creating it; GetChildNodes checks for that,
		/// but most other members use it directly.
		/// </summary>
		private XMLCoWorker xmlCoWorker = null;
        private RegisterSets myRegisterSets = null;
       
		/// <summary>
		/// Set for the selected configuration by GetRegisterSet in OnCfgTreeSelectChanged; most
		/// cell and bitfield lookups read RegisterInfo from it, so a configuration must be selected
		/// before they are called.
		/// </summary>
		private RegisterSet RegisterSet = null;
		/// <summary>
		/// Key passed to every xmlCoWorker call for register order and widths, so it must match the
		/// set held in RegisterSet.
		/// </summary>
		private String ConfigurationName = "";
		/// <summary>
		/// Governs both how values are shown and how typed input is read: in binary mode the
		/// setters convert input to a hex string before writing.
		/// </summary>
		private CCSAdaptor.RegisterWindowEnum.DisplayRadix Radix = CCSAdaptor.RegisterWindowEnum.DisplayRadix.hexadecimal;
		public CCSAdaptor.RegisterWindowEnum.DisplayRadix DisplayRadix
		{
			get{return Radix;} 
			set{Radix = value;}
		}

        public RegisterSets registerSets
        {
            get { return myRegisterSets; }
        }

        public event OnRegisterUpdateHandler OnRegisterUpdateEvent;

        /// <summary>
        /// Flat list of register rows, each followed by its bitfield rows; it is null until
        /// InitBitfieldDS runs, and most bitfield getters return a default value while it is null.
        /// </summary>
        private SyncfusionEx.TreeGridDataSource BitfieldDataSource = null;
		/// <summary>
		/// Clamped to zero or more by OnRegClientSizeChanged; only the width feeds the layout
		/// search, the height is just stored.
		/// </summary>
		private int RegClientWidth = 0;
		private int RegClientHeight = 0;
        /// <summary>
        /// One width per grid column at index Col-1, each the largest persisted width among the
        /// registers shown in that column.
        /// </summary>
        private ArrayList RegColWidthAr = new ArrayList();
		
		/// <summary>
		/// Layout state written by ReCalculateRegisterArea: RegCount is the number of registers in
		/// the configuration.
		/// </summary>
		private int RegCount = 0;
		/// <summary>
		/// Twice the number of full column pairs, so this counts grid columns, not pairs.
		/// </summary>
		private int RegNumFullCol = 0; 
		/// <summary>
		/// Either 2 when a last, shorter column pair exists, or 0.
		/// </summary>
		private int RegNumPartialCol = 0; 
		/// <summary>
		/// Number of registers placed in that shorter last pair.
		/// </summary>
		private int RegPartialColCount = 0; 
        /// <summary>
        /// Registers per full column pair, which is also the grid row count returned by
        /// GetRegRowCount.
        /// </summary>
        private int RegFullColCount = 0; 


        /// <summary>
        /// Builds both stores and copies each user-defined group listed in the XML into
        /// myRegisterSets, group by group and register by register in XML order.
        /// </summary>
        public ConfigurationManager(REGISTERWINDOWLib._DRegisterWindow ActiveXCtrl, 
            object RegisterServer, string ConfigurationFolder)
		{
			try
			{
                myRegisterSets = new RegisterSets(ActiveXCtrl, RegisterServer);
                xmlCoWorker = new XMLCoWorker(ActiveXCtrl, ConfigurationFolder, myRegisterSets);

                //从XML文件中读取用户定义的组，并添加到myRegisterSets
                ArrayList nameAr = xmlCoWorker.GetUserDefRegGroups();

                for (int i = 0; i < nameAr.Count; i++)
                {
                    String groupName = (string)nameAr[i];
                    RegisterSet registerSet = null;
                    // Registers are added only when CreateUserDefRegGroup reports success;
                    // otherwise the group's XML entries are skipped entirely.
                    if (myRegisterSets.CreateUserDefRegGroup(groupName, ref registerSet))
                    {
                        int regCount = xmlCoWorker.GetNumOfRegister(groupName);
                        for (int j = 0; j < regCount; j++)
                        {
                            String regName = xmlCoWorker.GetRegisterNameByIndex(groupName, j);
                            myRegisterSets.AddRegToUserDefRegGroup(groupName, regName);
                        }
                    }
                }

                //Note:下面的语句必须放在前面语句的后面            
                myRegisterSets.OnRegisterUpdateEvent += new RegisterSets.OnRegisterUpdateHandler(RegisterSets_OnRegisterUpdateEvent);

			}
			catch(System.Exception ex)
			{
				// Any failure is only traced, so the object can still be created with xmlCoWorker
				// or myRegisterSets left null, and later calls on them would then throw.
				System.Diagnostics.Trace.WriteLine("Register Window Exception: " + ex.Message); 
			}
		}

		/// <summary>
		/// Teardown here amounts to writing the XML file list; no other resource is released.
		/// </summary>
		public void CleanUpAllocatedResource()
		{
			SaveConfiguration();
		}

		public void SaveConfiguration()
		{
			//Save Setting
			xmlCoWorker.WriteXMLFileList();
		}

		/// <summary>
		/// Freeze state is passed straight to RegisterSets; nothing is reread while freezing or
		/// when unfreezing without UpdateRegisters.
		/// </summary>
		public void FreezeUpdate(bool Freeze, bool UpdateRegisters)
		{
            myRegisterSets.FreezeUpdate(Freeze);
            //Update all registers when freeze = false and update = true 
            if (UpdateRegisters && !Freeze)
            {
                // Reselecting the current configuration rereads every register and rebuilds the
                // bitfield tree and layout; it throws ArgumentException if the stored name no
                // longer matches a register set.
                OnCfgTreeSelectChanged(ConfigurationName);
            }
		}

        /// <summary>
        /// Reads the group names from the XML on each call rather than from the in-memory sets, and
        /// compares them exactly, so case differences do not match.
        /// </summary>
        public bool IsUserDefinedRegisterGroup(string GroupName)
        {
            ArrayList names = xmlCoWorker.GetUserDefRegGroups();
            for (int i = 0; i < names.Count; i++)
            {
                String name = (string)names[i];
                if (name == GroupName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the group from the in-memory sets first, then from the XML, keeping both stores
        /// in step.
        /// </summary>
        public void RemoveUserDefinedRegisterGroup(String GroupName)
        {
            registerSets.RemoveUserDefRegGroup(GroupName);
            xmlCoWorker.RemoveUserDefRegGroup(GroupName);
        }

        /// <summary>
        /// Applies a customize-dialog result in a fixed order: drop groups missing from the list,
        /// create new groups, sync each group's registers, then apply renames. Each earlier step
        /// matches dialog entries to existing groups by GroupName, and renames come last.
        /// </summary>
        public void UpdateUserDefinedRegister(ArrayList UserDefinedRegAr)
        {
            TrimUserDefinedRegisterGroup(UserDefinedRegAr);
            
            AddUserDefinedRegisterGroup(UserDefinedRegAr);
            
            UpdateUserDefinedRegisterGroup(UserDefinedRegAr);
            
            RenameUserDefinedRegisterGroup(UserDefinedRegAr);
        }
        
        /// <summary>
        /// For each entry flagged Renamed, moves the group from OldGroupName to GroupName in the
        /// XML and then in memory.
        /// </summary>
        private void RenameUserDefinedRegisterGroup(ArrayList UserDefinedRegAr)
        {
            for (int i = 0; i < UserDefinedRegAr.Count; i++)
            {
                RegisterCustomizeDialog.RegisterGroup registerGroup = (RegisterCustomizeDialog.RegisterGroup)UserDefinedRegAr[i];
                if (registerGroup.Renamed)
                {
                    xmlCoWorker.RenameUserDefRegGroup(registerGroup.OldGroupName, registerGroup.GroupName);
                    registerSets.RenameUserDefRegGroup(registerGroup.OldGroupName, registerGroup.GroupName);
                }
            }

        }
        /// <summary>
        /// Two-way membership sync per dialog group, using the XML list as the current membership:
        /// registers not in the dialog list are removed from both stores, then dialog registers
        /// missing from the XML are added to both.
        /// </summary>
        private void UpdateUserDefinedRegisterGroup(ArrayList UserDefinedRegAr)
        {
            for (int i = 0; i < UserDefinedRegAr.Count; i++)
            {
                RegisterCustomizeDialog.RegisterGroup registerGroup = (RegisterCustomizeDialog.RegisterGroup)UserDefinedRegAr[i];

                //删除多余的寄存器                
                ArrayList nameAr = xmlCoWorker.GetRegisterFromUserDefinedGroup(registerGroup.GroupName);
                for (int j = 0; j < nameAr.Count; j++)
                {
                    string regName = (string)nameAr[j];
                    bool found = false;
                    for (int k = 0; k < registerGroup.RegisterNameAr.Count; k++)
                    {
                        string groupRegName = (string)registerGroup.RegisterNameAr[k];
                        if (regName == groupRegName)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // Removal goes to both stores so the XML and the in-memory set keep the
                        // same membership.
                        xmlCoWorker.RemoveUserDefRegFromGroup(registerGroup.GroupName, regName);
                        registerSets.RemoveUserDefRegFromGroup(registerGroup.GroupName, regName);
                    }
                }
                //增加新加入的寄存器
                for (int j = 0; j < registerGroup.RegisterNameAr.Count; j++)
                {
                    string regName = (string)registerGroup.RegisterNameAr[j];
                    if (!xmlCoWorker.IsRegisterExistInUserDefinedGroup(registerGroup.GroupName, regName))
                    {
                        xmlCoWorker.AddRegToUserDefRegGroup(registerGroup.GroupName, regName);
                        registerSets.AddRegToUserDefRegGroup(registerGroup.GroupName, regName);
                    }
                }
                
            }
        }

        /// <summary>
        /// Creates each dialog group that CreateUserDefRegGroup accepts, fills the in-memory set
        /// with the dialog's registers, and only then hands the filled set to the XML side.
        /// </summary>
        private void AddUserDefinedRegisterGroup(ArrayList UserDefinedRegAr)
        {            
            for (int i = 0; i < UserDefinedRegAr.Count; i++)
            {
                RegisterCustomizeDialog.RegisterGroup registerGroup = (RegisterCustomizeDialog.RegisterGroup)UserDefinedRegAr[i];
                RegisterSet registerSet = null;
                if (myRegisterSets.CreateUserDefRegGroup(registerGroup.GroupName, ref registerSet))
                {
                    for (int j = 0; j < registerGroup.RegisterNameAr.Count; j++)
                    {                        
                        string regName = (string)registerGroup.RegisterNameAr[j];
                        //Add the new register information to RegisterSets...then update the XML file
                        myRegisterSets.AddRegToUserDefRegGroup(registerGroup.GroupName, regName);
                    }
                    //更新XML文件
                    xmlCoWorker.CreateUserDefRegGroup(registerSet);
                }
            }
        }

        /// <summary>
        /// Deletes, from both stores, every in-memory user group whose name appears in no dialog
        /// entry.
        /// </summary>
        private void TrimUserDefinedRegisterGroup(ArrayList UserDefinedRegAr)
        {
            ArrayList myRegisterSetAr = registerSets.UserRegisterSets;
            for (int i = 0; i < myRegisterSetAr.Count; i++)
            {
                bool found = false;
                RegisterSet registerSet = (RegisterSet)myRegisterSetAr[i];
                for (int j = 0; j < UserDefinedRegAr.Count; j++)
                {
                    RegisterCustomizeDialog.RegisterGroup registerGroup = (RegisterCustomizeDialog.RegisterGroup)UserDefinedRegAr[j];
                    if (registerGroup.GroupName == registerSet.GroupName)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    registerSets.RemoveUserDefRegGroup(registerSet.GroupName);
                    xmlCoWorker.RemoveUserDefRegGroup(registerSet.GroupName);
                }
            }
        }

        /// <summary>
        /// Re-raises RegisterSets updates with this manager as the sender; nothing happens when no
        /// handler is attached.
        /// </summary>
        private void RegisterSets_OnRegisterUpdateEvent(object sender, EventArgs e)
        {
            if (OnRegisterUpdateEvent != null)
            {
                OnRegisterUpdateEvent(this, e);
            }
        }

		/// <summary>
		/// Selects a configuration by node path: activates its set, clears each register's
		/// recently-modified flag and rereads it, rebuilds the bitfield tree, then recomputes the
		/// grid layout.
		/// </summary>
		public void OnCfgTreeSelectChanged(String NodePath)
		{
			// Assigned before the lookup, so the new name stays stored even when the lookup fails
			// and the exception below is thrown.
			ConfigurationName = NodePath;
			//形成寄存器分组集合//寄存器组集合（创建分组集合）
			//NodePath //寄存器组分类树  通过节点路径
            if (myRegisterSets.GetRegisterSet(ConfigurationName, ref RegisterSet))//将名称与分组集合匹配
            {
                myRegisterSets.SetActiveRegisterset(RegisterSet);
                for (int i = 0; i < RegisterSet.GetNumOfRegisters(); i++)
                {
                    RegisterInfo registerInfo = null;
                    if (RegisterSet.GetRegisterInfo(i, ref registerInfo))
                    {
                        // The flag is cleared before each read, so red highlighting in
                        // GetRegCellColor and GetBitfieldValueColor starts from cleared flags for
                        // the new selection.
                        registerInfo.ResetRecentModified();
                        RegisterSet.ReadRegister(registerInfo.ID);
                    }
                }
                // Built after all reads so the tree rows take the freshly read values.
                InitBitfieldDS();            
            }
			else
			{
				throw new System.ArgumentException("Invalid NodePath.");
			}
			// Skipped when the exception is thrown, leaving the previous layout fields in place.
			ReCalculateRegisterArea();
		}

		/// <summary>
		/// Returns an empty list when the constructor failed to create xmlCoWorker.
		/// </summary>
		public ArrayList GetChildNodes(String NodePath)
		{
			if (xmlCoWorker == null)
			{
				return new ArrayList(); 
			}
			return xmlCoWorker.GetChildNodes(NodePath);
		}

		/// <summary>
		/// Col is 1-based; with 4 stored widths, Col 1 to 4 read RegColWidthAr[0..3], while Col 0
		/// or Col 5 give DefaultColWidth.
		/// </summary>
		public int GetRegColWidth(int Col)
		{	
            if (RegColWidthAr.Count >= Col && Col > 0)
                return (int)RegColWidthAr[Col - 1];
            else
                return DefaultColWidth; 
		}
		public int GetRegRowHeight(int Row)
		{
			return RegRowHeight; 
		}
		public int GetRegRowCount()
		{
			return RegFullColCount;
		}
		/// <summary>
		/// Full-pair columns plus 0 or 2 partial-pair columns; e.g. 10 registers at 3 rows give 6 +
		/// 2 = 8 columns.
		/// </summary>
		public int GetRegColCount()
		{
			return RegNumFullCol + RegNumPartialCol;
		}
		/// <summary>
		/// Maps a 1-based cell to a 1-based register number counted down each column pair. The name
		/// column (odd Col) returns the register name or alias; the value column (even Col) returns
		/// the value in the current radix.
		/// </summary>
		public String GetRegCellValue(int Row, int Col, Boolean byAlias)
		{
			//Get register based on Column index
			int regIndex = 0;
			if(Col%2 == 1)
			{
				// Col/2 is the pair index for a name column: with 3 rows, Row 2 in Col 3 gives 2 +
				// 1*3 = register 5, XML index 4.
				regIndex = Row + Col/2 * RegFullColCount;
				// The right side is the total number of registers placed; with 10 registers at 3
				// rows it is 3*3 + 1*1 = 10, so Row 2 of the partial pair (Col 7) gives 11 and an
				// empty cell.
				if(regIndex > (RegNumFullCol/2 * RegFullColCount + RegNumPartialCol/2 * RegPartialColCount))
					return "";
				string regName = xmlCoWorker.GetRegisterNameByIndex(ConfigurationName, regIndex-1);
				RegisterInfo registerInfo = null;
				RegisterSet registerSet = null;
                // The alias path looks the set up by ConfigurationName again instead of using the
                // RegisterSet field; it falls back to the plain name when either lookup fails.
                if (byAlias && myRegisterSets.GetRegisterSet(ConfigurationName, ref registerSet) && registerSet.GetRegisterInfo(regName, ref registerInfo))
                {
                    return registerInfo.Alias;
                }
				return regName;
			}
			else
			{
				// A value column uses Col/2-1 as its pair index, so Col 4 lands on the same
				// register as Col 3.
				regIndex = Row + (Col/2-1) * RegFullColCount;
				String regName = xmlCoWorker.GetRegisterNameByIndex(ConfigurationName, regIndex-1);
				if(regIndex > (RegNumFullCol/2 * RegFullColCount + RegNumPartialCol/2 * RegPartialColCount))
					return "";
				RegisterInfo registerInfo = null;
				if(RegisterSet.GetRegisterInfo(regName, ref registerInfo))
				{
					switch (DisplayRadix)
					{
						case CCSAdaptor.RegisterWindowEnum.DisplayRadix.hexadecimal:
							return registerInfo.HexValue;
						case CCSAdaptor.RegisterWindowEnum.DisplayRadix.tiHex:
							return registerInfo.TIHexValue;
						case CCSAdaptor.RegisterWindowEnum.DisplayRadix.decimalism:
							return registerInfo.DecValue;
						case CCSAdaptor.RegisterWindowEnum.DisplayRadix.octalism:
							return registerInfo.OctValue;
						case CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary:
							return registerInfo.BinValue;
                        case CCSAdaptor.RegisterWindowEnum.DisplayRadix.floatingPoint:
                            return registerInfo.FloatValue;
						default:
							return registerInfo.HexValue; 
					}
				}
				// Marker returned when RegisterSet has no info for the name at this position.
				return RegisterInfo.kBADF00D;
			}
		}
        /// <summary>
        /// Value cells turn red while their register is flagged recently modified; name cells take
        /// the fall-through colour below.
        /// </summary>
        public System.Drawing.Color GetRegCellColor(int Row, int Col)
        {
            string myRegName = null;
            if (Col % 2 == 1)
            {
            }
            else
            {
                // The name is read from the name column beside the value cell, so both cells
                // resolve to the same register.
                myRegName =  GetRegCellValue(Row, Col - 1, false); 
                RegisterInfo regInfo = null;
                if (RegisterSet.GetRegisterInfo(myRegName, ref regInfo))
                {
                    if (regInfo.RecentModified)
                    {
                        return System.Drawing.Color.Red;
                    }
                    return System.Drawing.SystemColors.WindowText;
                }
                else
                    return System.Drawing.SystemColors.WindowText;
            }
            return System.Drawing.Color.Black; 
            
        }


        /// <summary>
        /// For a name cell builds a tip from the optional bracketed ID, the description and a
        /// read/write mode; for a value cell returns the value in the current radix.
        /// </summary>
        public String GetRegCellTip(int Row, int Col)
        {
            string myRegName = null;
            if (Col % 2 == 1)
            {
                myRegName = GetRegCellValue(Row, Col, false);                 
            }
            else
            {
               myRegName =  GetRegCellValue(Row, Col - 1, false); 
            }
            RegisterInfo regInfo = null;
            if (RegisterSet.GetRegisterInfo(myRegName, ref regInfo))
            {
                if (Col % 2 == 1)
                {
                    string readMode = "";
                    // A mode is shown only for one-way registers; readable and writeable
                    // registers, or ones flagged neither, get no mode text.
                    if (regInfo.IsReadable && !regInfo.IsWriteable)
                    {
                        readMode = "(Read-only)";
                    }
                    else if (regInfo.IsWriteable && !regInfo.IsReadable)
                    {
                        readMode = "(Write-only)";
                    }
                    string regIDTip = "";
                    // The ID is bracketed only when it differs from the alias, e.g. ID "R1" with
                    // alias "Status" gives "[R1] ".
                    if (regInfo.ID != regInfo.Alias)
                    {
                        regIDTip = "[" + regInfo.ID + "] ";
                    }
                    // An empty description leaves only the ID and mode, which may themselves be
                    // empty.
                    if ((regInfo.Desc.Length == 0))
                        return regIDTip + readMode;
                    else if (readMode != "")
                        return regIDTip + regInfo.Desc + " " + readMode;
                    else
                        return regIDTip + regInfo.Desc; 
                }

                // A radix not listed in this switch falls out of it, and the register name is
                // returned instead.
                switch (DisplayRadix)
                {
                    case CCSAdaptor.RegisterWindowEnum.DisplayRadix.hexadecimal:
                        return regInfo.HexValue;
                    case CCSAdaptor.RegisterWindowEnum.DisplayRadix.tiHex:
                        return regInfo.TIHexValue;
                    case CCSAdaptor.RegisterWindowEnum.DisplayRadix.decimalism:
                        return regInfo.DecValue;
                    case CCSAdaptor.RegisterWindowEnum.DisplayRadix.octalism:
                        return regInfo.OctValue;
                    case CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary:
                        return regInfo.BinValue;
                    case CCSAdaptor.RegisterWindowEnum.DisplayRadix.floatingPoint:
                        return regInfo.FloatValue;                    
                }
            }
            // Also reached when no register info exists for the name, so the tip falls back to the
            // name text.
            return myRegName; 
        }

		/// <summary>
		/// Calling this with a name cell or an out-of-range cell is treated as a caller error and
		/// throws instead of returning false.
		/// </summary>
		public Boolean IsRegValueCellWriteable(int Row, int Col)
		{
			if(!IsValueCell(Row, Col))
			{
				throw new System.ArgumentException("Cell is not a value cell.");
			}
			String regName = GetRegCellValue(Row, Col-1, false);
			RegisterInfo registerInfo = null;
			if(RegisterSet.GetRegisterInfo(regName, ref registerInfo))
			{
				return registerInfo.IsWriteable; 
			}
			return false; 
		}
		public Boolean IsRegValueCellReadable(int Row, int Col)
		{
			if(!IsValueCell(Row, Col))
			{
				throw new System.ArgumentException("Cell is not a value cell.");
			}
			String regName = GetRegCellValue(Row, Col-1, false);
			RegisterInfo registerInfo = null;
			if(RegisterSet.GetRegisterInfo(regName, ref registerInfo))
			{
				return registerInfo.IsReadable; 
			}
			return false; 
		}
		
		/// <summary>
		/// True only for an even (value) column with positive row and column whose register number
		/// is within the placed count, using the same bounds formula as GetRegCellValue.
		/// </summary>
		public Boolean IsValueCell(int Row, int Col)
		{
			if(Row <=0 || Col <= 0)
				return false;
			 if(Col%2 == 1)
				 return false;
			 int regIndex = Row + (Col/2-1) * RegFullColCount;
			 if(regIndex > (RegNumFullCol/2 * RegFullColCount + RegNumPartialCol/2 * RegPartialColCount))
				 return false;
			return true; 
		}

		//获取寄存器的长度
		public int GetRegisterLength(int Row, int Col)
		{
			String regName = null;
			// Name cells return Int32.MaxValue, as does a value cell whose register info is
			// missing.
			if (Col % 2 == 1)
			{
				return System.Int32.MaxValue;
			}
			regName = GetRegCellValue(Row, Col-1, false);

			RegisterInfo registerInfo = null;
			if (RegisterSet.GetRegisterInfo(regName, ref registerInfo))
			{
				// The returned length is that of the value string currently shown for this radix.
				switch (Radix)
				{
				case CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary:
					return registerInfo.BinValue.Length;
				case CCSAdaptor.RegisterWindowEnum.DisplayRadix.octalism:
					return registerInfo.OctValue.Length;
				case CCSAdaptor.RegisterWindowEnum.DisplayRadix.decimalism:
					return registerInfo.DecValue.Length + 1; //支持'-'号
				default:
					// Hex, floating-point and any other radix all use the length of the TI hex
					// string.
					return registerInfo.TIHexValue.Length;
				}
			}
			return System.Int32.MaxValue; 
		}

        /// <summary>
        /// Stores the client size, raising negative values to zero, and relays out the grid; only
        /// the width affects which layout is chosen.
        /// </summary>
        public void OnRegClientSizeChanged(int Width, int Height)
        {
            RegClientWidth = Width;
            RegClientHeight = Height;

            //不允许出现负值
            if (RegClientWidth < 0)
                RegClientWidth = 0;
            if (RegClientHeight < 0)
                RegClientHeight = 0;

            ReCalculateRegisterArea(); 
        }

        /// <summary>
        /// Persists a dragged column width for every register in that column, then relays out. With
        /// 3 rows per pair, Col 3 or Col 4 both cover register indices 3 to 5, and Col 3 writes
        /// name widths while Col 4 writes value widths.
        /// </summary>
        public void OnColWidthsChanged(int Col, int Width)
        {

            // Col must name an existing laid-out column; otherwise the call does nothing.
            if (RegColWidthAr.Count >= Col && Col > 0 && Width >= 0)
            {
                if (Width < 0) return;
                int startIndex = 0;
                int endIndex  = 0; 
                int minusFactor = 0;  
                // Subtracting 1 for even columns makes a value column resolve to the same pair
                // index as the name column beside it (4/2-1 = 3/2 = 1).
                if (Col % 2 == 0) 
                    minusFactor = 1;

                // Columns up to RegNumFullCol belong to full pairs and cover RegFullColCount
                // registers; later ones belong to the partial pair and cover RegPartialColCount.
                if (Col <= RegNumFullCol)
                {
                    startIndex = (Col / 2 - minusFactor) * RegFullColCount;
                    endIndex = (Col / 2 - minusFactor + 1) * RegFullColCount - 1;
                }
                else
                {
                    startIndex = (Col / 2 - minusFactor) * RegFullColCount;
                    endIndex = startIndex + RegPartialColCount - 1; 
                }

                // Widths are stored per register, not per column, so they survive a relayout that
                // regroups registers; ReCalculateRegisterArea takes the largest width in each new
                // column.
                if (Col % 2 == 1)
                {
                    for (int i = startIndex; i <= endIndex; i++)
                    {
                        xmlCoWorker.SetRegisterNameColWidth(ConfigurationName, i, Width);
                    }
                }                
                else
                {
                    for (int i = startIndex; i <= endIndex; i++)
                    {
                        xmlCoWorker.SetRegisterValueColWidth(ConfigurationName, i, Width);
                    }
                }
                ReCalculateRegisterArea();

            }
        }

        /// <summary>
        /// Turns a grid drag from one cell to another into a single register move in the XML order,
        /// then mirrors it in the bitfield tree and relays out. Non-positive coordinates are
        /// ignored.
        /// </summary>
        public void OnRegisterOrderChanged(int FromRowIndex, int FromColIndex, int ToRowIndex, int ToColIndex, bool InsertBefore)
        {
            //Reverse trace the procedure
            int realStepSize = 0;

            //the coorinate specified must be in the area such that the element has a name and a value
            if (FromRowIndex <= 0 || FromColIndex <= 0 || ToRowIndex <= 0  || ToColIndex <= 0)
                return; 
               
            bool needUpRight = true;
            // A move is forward (toward later registers) when it goes down within a column pair or
            // toward a later column; within one pair the row comparison decides.
            if (FromColIndex == ToColIndex)
            {
                if (FromRowIndex <= ToRowIndex) 
                    needUpRight = true; 
                else
                    needUpRight = false; 
            }
            else if ((FromColIndex + 1) == ToColIndex)
            {
                if (FromRowIndex <= ToRowIndex)
                    needUpRight = true; 
                else
                    needUpRight = false; 
            }
            else if ((FromColIndex < ToColIndex))
            {
                needUpRight = true; 
            }
            else 
            {
                needUpRight = false; 
            }

            if (needUpRight)
            {
                // Adding Col%2 turns a name column into its value column (3 becomes 4), so Col/2
                // is then the 1-based pair number.
                FromColIndex += FromColIndex % 2;
                ToColIndex += ToColIndex % 2;

                // Example with 3 rows: from Row 1 Col 2 to Row 2 Col 4 gives 3*(2-1+1) = 6, minus
                // leftBound 0, rightBound 1 and 1, so 4 steps: register 1 moves to register 5.
                int pseudoStepSize = RegFullColCount * (ToColIndex / 2 -
                    FromColIndex / 2 + 1);
                int leftBound = FromRowIndex - 1;
                int rightBound = RegFullColCount -
                    ToRowIndex;
                // Dropping on the same cell gives zero steps (3-(r-1)-(3-r)-1), so nothing is
                // moved.
                realStepSize = pseudoStepSize - leftBound - rightBound - 1;
                if (realStepSize > 0)
                {
                    System.Diagnostics.Trace.Write("Move element down: ");
                    System.Diagnostics.Trace.WriteLine(realStepSize); 

                    //Move element down
                    int from = (FromColIndex / 2 - 1) * RegFullColCount +
                        FromRowIndex;
                    int to = from + realStepSize;
                    // from and to are 1-based register numbers, while MoveRegister takes 0-based
                    // indices.
                    xmlCoWorker.MoveRegister(ConfigurationName, from - 1, to - 1, false);
                    // The tree is collapsed before its visible item is moved by the same register
                    // positions.
                    BitfieldDataSource.CollapseAll();
                    OnTreeRegisterOrderChangedHelper(from, to);
                    ReCalculateRegisterArea();
                }
            }
            else
            {
                // Mirror of the forward case: from Row 2 Col 4 to Row 1 Col 2 with 3 rows gives
                // 6-0-1-1 = 4 steps, so register 5 moves to register 1.
                FromColIndex += FromColIndex % 2;
                ToColIndex += ToColIndex % 2;

                int pseudoStepSize = RegFullColCount * (FromColIndex / 2 -
                    ToColIndex / 2 + 1);
                int leftBound = ToRowIndex - 1;
                int rightBound = RegFullColCount - FromRowIndex;
                realStepSize = pseudoStepSize - leftBound - rightBound - 1;
                if (realStepSize > 0)
                {
                    System.Diagnostics.Trace.Write("Move element up: ");
                    System.Diagnostics.Trace.WriteLine(realStepSize); 
                    //Move element up
                    int from = (FromColIndex / 2 - 1) * RegFullColCount +
                        FromRowIndex;
                    int to = from - realStepSize;
                    xmlCoWorker.MoveRegister(ConfigurationName, from - 1, to - 1, true);
                    BitfieldDataSource.CollapseAll();
                    OnTreeRegisterOrderChangedHelper(from, to);
                    ReCalculateRegisterArea();
                }
            }
        }

		/// <summary>
		/// Writes a typed value into the register behind a value cell, returning false for name
		/// cells, out-of-range cells or any failure while writing.
		/// </summary>
		public Boolean SetRegCellValue(int Row, int Col, String NewValue)
		{
			if(Row <= 0 || Col <= 0)
			{
				return false; 
			}
			// Same register number and bounds check as GetRegCellValue's value column.
			int regIndex = Row + (Col/2-1) * RegFullColCount;
			if(regIndex > (RegNumFullCol/2 * RegFullColCount + RegNumPartialCol/2 * RegPartialColCount))
			{
				return false; 
			}

			if(Col%2 == 1)
			{
				return false;
			}
            try
            {
                String regName = GetRegCellValue(Row, Col - 1, false);
                // In binary mode the typed bits are converted to a hex string first; any other
                // radix passes the text through unchanged.
                RegisterSet.WriteRegister(regName, (DisplayRadix == CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary) ? 
                    BaseConverter.FromULongToHEXString(BaseConverter.FromBinStringToULong(NewValue)) : NewValue);         
                return true; 
            }
            catch
            {
                // Any exception from conversion or writing is swallowed and reported only as
                // false.
                return false; 
            }
		}
		public int GetBitfieldRowIndentLevel(int Row)
		{
			if (BitfieldDataSource != null)
			{
				return BitfieldDataSource[Row].IndentLevel; 
			}
			return 0; 
		}
		/// <summary>
		/// The stored expand state doubles as the image index for the tree toggle; -1 means no data
		/// source yet.
		/// </summary>
		public int GetBitfieldImageIndex(int Row)
		{
			if (BitfieldDataSource != null)
			{
				return BitfieldDataSource[Row].ExpandState; 
			}
			return -1; 
		}

		/// <summary>
		/// Returns the defined width of a bitfield row, 0 for a register row, and -1 when there is
		/// no data source or no bitfield of that name in the parent register.
		/// </summary>
		public int GetBitfieldBitLength(int Row)
		{
			if (BitfieldDataSource != null)
			{
				if (!IsBitfieldRow(Row))
				{
					return 0; 
				}
				String registerName = BitfieldDataSource[Row].ParentItem.Label; 
				String bitfieldName = BitfieldDataSource[Row].Label; 
                RegisterInfo registerInfo = null;
				RegisterSet.GetRegisterInfo(registerName, ref registerInfo);
				if (registerInfo != null)
				{
					for (int i = 0; i < registerInfo.Bitfield.Length; i++)
					{
						if (registerInfo.Bitfield[i].Name == bitfieldName)
						{
							return registerInfo.Bitfield[i].Length; 
						}
					}
				}
			}
			return -1; 
		}

		/// <summary>
		/// Name column gives label, description and read/write mode; value column gives the row's
		/// value in the current radix; anything else gives an empty string.
		/// </summary>
		public String GetBitfieldToolTip(int Row, int Col)
		{
			if (BitfieldDataSource != null)
			{
                SyncfusionEx.GridItem gridItem = BitfieldDataSource[Row];
                if (Col % 2 == 1)
                {
                    string aliasPaddingStr = "";
                    // The label is bracketed only when it differs from the alias, matching the
                    // register-grid tip format.
                    if (gridItem.Alias != gridItem.Label)
                        aliasPaddingStr = "[" + gridItem.Label + "] ";
                    String tipReadString = "";
                    if (gridItem.Readable == true && gridItem.Writeable == false)
                        tipReadString = "(Read-only)";
                    else if (gridItem.Writeable == true && gridItem.Readable == false)
                        tipReadString = "(Write-only)";
                    if (gridItem.Description.Length == 0)
                        return aliasPaddingStr + tipReadString;
                    else if (tipReadString != "")
                    {
                        return aliasPaddingStr + gridItem.Description + " " + tipReadString;
                    }
                    else
                        return aliasPaddingStr + gridItem.Description;

                }
                else
                {
                    switch (this.DisplayRadix)
                    {
                        case CCSAdaptor.RegisterWindowEnum.DisplayRadix.hexadecimal:
                            return gridItem.HexValue;
                        case CCSAdaptor.RegisterWindowEnum.DisplayRadix.tiHex:
                            return gridItem.TIHexValue;
                        case CCSAdaptor.RegisterWindowEnum.DisplayRadix.decimalism:
                            return gridItem.DecValue;
                        case CCSAdaptor.RegisterWindowEnum.DisplayRadix.octalism:
                            return gridItem.OctValue;
                        case CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary:
                            return gridItem.BinValue;
                        case CCSAdaptor.RegisterWindowEnum.DisplayRadix.floatingPoint:
                            return gridItem.FloatValue;
                    }

                }
			}
			return ""; 
		}
        /// <summary>
        /// Bitfield column width is stored per configuration in the XML, not per register.
        /// </summary>
        public int GetBitfieldRegColWidth()
        {
            return xmlCoWorker.GetBitfieldColWidth(ConfigurationName);           
        }

        /// <summary>
        /// 得到寄存器组（寄存器树）中父节点包含的寄存器
        /// </summary>
        /// <param name="Row">位域字段对应行在所有的行中的位置
        ///                   index as first in all col; not row count</param>
        /// <returns></returns>
        public string GetBitfieldParentLabel(int Row)
        {
            // IsBitfieldRow indexes BitfieldDataSource directly, so this needs InitBitfieldDS to
            // have run; register rows give an empty string.
            if (!IsBitfieldRow(Row))
            {
                return "";
            }
            return BitfieldDataSource[Row].ParentItem.Label;
        }
		public String GetBitfieldLabel(int Row, Boolean byAlias)
		{
			if (BitfieldDataSource != null)
			{
				if (!byAlias)
					return BitfieldDataSource[Row].Label;
				else 
					return BitfieldDataSource[Row].Alias;
			}
			return "Invalid Label"; 
		}

		/// <summary>
		/// InitBitfieldDS sets "ComboBox" for bitfields with enum values and "TextBox" for
		/// everything else.
		/// </summary>
		public String GetBitfieldCellType(int Row)
		{
			if (BitfieldDataSource != null)
			{
				return BitfieldDataSource[Row].CellType; 
			}
			return "TextBox"; 
		}

		public Boolean GetBitfieldValueReadable(int Row)
		{
			if (BitfieldDataSource != null)
			{
				return BitfieldDataSource[Row].Readable; 
			}
			return false; 
		}
		public Boolean GetBitfieldValueWriteable(int Row)
		{
			if (BitfieldDataSource != null)
			{
				return BitfieldDataSource[Row].Writeable; 
			}
			return false; 
		}

		/// <summary>
		/// For a bitfield with a choice list, shows the name of the enum entry whose value matches
		/// the row's hex value; otherwise, or with no match, shows the value in the current radix.
		/// </summary>
		public String GetBitfieldValue(int Row)
		{
			if (BitfieldDataSource != null)
			{
                System.Collections.Specialized.StringCollection chioiceList = BitfieldDataSource[Row].ChoiceList;
				if (chioiceList != null)
				{
					RegisterInfo registerInfo = null;
					String bitfieldName = BitfieldDataSource[Row].Label; 
					String registerName = BitfieldDataSource[Row].ParentItem.Label; 
					RegisterSet.GetRegisterInfo(registerName, ref registerInfo);
					if (registerInfo != null)
					{
						for (int i = 0; i < registerInfo.Bitfield.Length; i++)
						{
							if (registerInfo.Bitfield[i].Name == bitfieldName)
							{
								for(int j = 0; j < registerInfo.Bitfield[i].Enum.Length; j++)
								{
                                    // A hex value beginning with '?' is shown as "??" instead of
                                    // being matched; this check runs only when the bitfield
                                    // defines at least one enum entry.
                                    if (BitfieldDataSource[Row].HexValue.Length > 0 && 
                                        BitfieldDataSource[Row].HexValue[0] == '?')
                                        return "??"; 
									// Both values go through FromStringToULong and are compared as
									// numbers, not as text.
									if (BaseConverter.FromStringToULong(registerInfo.Bitfield[i].Enum[j].Value) == 
                                        BaseConverter.FromStringToULong(BitfieldDataSource[Row].HexValue))
									{
										return registerInfo.Bitfield[i].Enum[j].Name; 
									}
								}
								// Only the first bitfield with a matching name is searched.
								break; 
							}
						}
					}
				}
				switch (this.DisplayRadix)
				{
					case CCSAdaptor.RegisterWindowEnum.DisplayRadix.hexadecimal:
						return BitfieldDataSource[Row].HexValue; 
					case CCSAdaptor.RegisterWindowEnum.DisplayRadix.tiHex:
						return BitfieldDataSource[Row].TIHexValue; 
					case CCSAdaptor.RegisterWindowEnum.DisplayRadix.decimalism:
						return BitfieldDataSource[Row].DecValue; 
					case CCSAdaptor.RegisterWindowEnum.DisplayRadix.octalism:
						return BitfieldDataSource[Row].OctValue; 
					case CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary:
						// Binary is padded to the row's bit length, e.g. a 4-bit field whose
						// binary string is "1" shows "0001".
						return BitfieldDataSource[Row].BinValue.PadLeft(BitfieldDataSource[Row].BitLength, '0'); 
                    case CCSAdaptor.RegisterWindowEnum.DisplayRadix.floatingPoint:
                        // Bitfield rows (those with a parent) show TI hex in floating-point mode;
                        // only register rows show the float string.
                        if (BitfieldDataSource[Row].ParentItem != null)
                            return BitfieldDataSource[Row].TIHexValue;  
                        else
						    return BitfieldDataSource[Row].FloatValue;
                    default:
						return BitfieldDataSource[Row].HexValue; 
				}

			}
			return "";
		}




		/// <summary>
		/// A row is a bitfield row exactly when it has a parent item; register rows have none.
		/// </summary>
		public Boolean IsBitfieldRow(int Row)
		{
			if (BitfieldDataSource[Row].ParentItem != null)
				return true; 
			else
				return false; 
		}

		/// <summary>
		/// 返回所指定位域的长度，大于的话则返回true
		/// 位域的大小在注册信息的自期中
		/// </summary>
		/// <param name="Row"></param>
		/// <param name="Length"></param>
		/// <returns></returns>
		public Boolean IsBitfieldLengthValid(int Row, int Length)
		{
			// Non-positive lengths are rejected first; register rows then accept any positive
			// length.
			if (Length <= 0)
				return false; 
			if (!IsBitfieldRow(Row))
				return true; 
			if (BitfieldDataSource != null)
			{
				String registerName = BitfieldDataSource[Row].ParentItem.Label; 
                String bitfieldName = BitfieldDataSource[Row].Label; 
                RegisterInfo registerInfo = null;
                RegisterSet.GetRegisterInfo(registerName, ref registerInfo);
                //如果寄存器信息存在则循序寄存器信息位域中位域
				if (registerInfo != null)
				{
					for (int i = 0; i < registerInfo.Bitfield.Length; i++)
					{
						if (registerInfo.Bitfield[i].Name == bitfieldName)
						{
							// True when the bitfield's defined width can hold Length, e.g. a 3-bit
							// field accepts 3 but not 4; a name with no matching bitfield falls
							// through to false.
							if (registerInfo.Bitfield[i].Length >= Length)
								return true; 
							else
								return false; 
						}
					}
				}
				else
				{
					return false; 
				}
			}
			return false; 
		}
        /// <summary>
        /// 得到选项列表(某一位域下的选项列表)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
		public System.Collections.Specialized.StringCollection GetBitfieldChioiceList(int Row)
		{
			// Null for rows without enum values, since InitBitfieldDS gives those no list.
			if (BitfieldDataSource != null)
			{
				return BitfieldDataSource[Row].ChoiceList;
			}
			return null; 
		}
		/// <summary>
		/// Both counts reflect the rows and columns currently visible in the tree, not the total
		/// item count.
		/// </summary>
		public int GetBitfieldRowCount()
		{
			if(BitfieldDataSource != null)
			{
				return BitfieldDataSource.VisibleRowCount;
			}
			return 0; 
		}
		public int GetBitfieldColCount()
		{
			if(BitfieldDataSource != null)
			{
				return BitfieldDataSource.VisibleColCount;
			}
			return 0;
		}

		/// <summary>
		/// Colours both a register row and its bitfield rows by the parent register's
		/// recently-modified flag.
		/// </summary>
		public System.Drawing.Color GetBitfieldValueColor(int Row)
		{
			String registerName = null; 
			if (BitfieldDataSource.IsParent(Row))
			{
				registerName = BitfieldDataSource[Row].Label; 
			}
			else
			{				
				registerName = BitfieldDataSource.GetParentLabel(Row); 
			}
			RegisterInfo registerInfo = null;
            if (RegisterSet.GetRegisterInfo(registerName, ref registerInfo))
            {
                if (registerInfo.RecentModified == true)
                    return System.Drawing.Color.Red;
                else
                    return System.Drawing.SystemColors.WindowText;
                
            }
            else
                return System.Drawing.SystemColors.WindowText;

		}

		/// <summary>
		/// Turns a drag of a register row in the bitfield tree into an XML register move, then
		/// relays out and moves the tree item. Bitfield rows cannot be drop targets, and same-row
		/// drops are ignored.
		/// </summary>
		public void OnTreeRegisterOrderChanged(int FromRowIndex, int ToRowIndex)
		{
			if (BitfieldDataSource == null)
			{
				return; 
			}
            

			if (FromRowIndex == ToRowIndex)
				return; 

			// ToRowIndex is 1-based, so ToRowIndex-1 is the target row itself; an indented target
			// is a bitfield row.
			if (BitfieldDataSource[ToRowIndex-1].IndentLevel > 0)
			{
				return; 
			}
            int fromIndex = 0;
            int toIndex = 0; 
			// Counts register rows between the two positions: with every row collapsed, dragging
			// row 2 to row 4 finds 3 parents in rows 1..3, giving 2+3-1 = 4, i.e. XML move 1 to 3.
			if (FromRowIndex < ToRowIndex)//向下移动
			{
                fromIndex = FromRowIndex; 
				int newFromIndex = fromIndex; 
				for (int i = FromRowIndex - 1; i < ToRowIndex; i++)
				{
					if (BitfieldDataSource.IsParent(i))
						newFromIndex ++; 
				}
				newFromIndex--;
				toIndex = newFromIndex; 
				//Update configuration file
				xmlCoWorker.MoveRegister(ConfigurationName, fromIndex - 1, toIndex-1, false);
			}
			else
			{
                fromIndex = FromRowIndex;
				int newFromIndex = fromIndex; 
				// Upward example with every row collapsed: row 4 to row 2 finds one parent at row
				// 3, giving 3-1 = 2, i.e. XML move 3 to 1.
				for (int i = FromRowIndex - 1; i > ToRowIndex; i--)
				{
					if (BitfieldDataSource.IsParent(i))
						newFromIndex --; 
				}
				newFromIndex--;
                toIndex = newFromIndex; 
				//Update configuration file //移动
				xmlCoWorker.MoveRegister(ConfigurationName, fromIndex - 1, toIndex-1, true);
			}
			// Layout is recomputed from the XML order before the tree item is moved.
			ReCalculateRegisterArea();
            OnTreeRegisterOrderChangedHelper(FromRowIndex, ToRowIndex); 
		}

        /// <summary>
        /// Converts 1-based row numbers to the data source's 0-based visible indices.
        /// </summary>
        private void OnTreeRegisterOrderChangedHelper(int FromRowIndex, int ToRowIndex)
        {
            BitfieldDataSource.MoveVisibleItem(FromRowIndex - 1, ToRowIndex - 1);
        }

		/// <summary>
		/// The new expand state only takes effect in the tree once RecalculateData has run.
		/// </summary>
		public void SetBitfieldImageIndex(int Row, int ImageIndex)
		{
			if (BitfieldDataSource != null)
			{
				BitfieldDataSource[Row].ExpandState = ImageIndex; 
				BitfieldDataSource.RecalculateData(); 
			}
		}
		public Boolean SetBitfieldRegColWidth(int Width)
		{
			return xmlCoWorker.SetBitfieldColWidth(ConfigurationName, Width); 
		}
		/// <summary>
		/// Register rows write the typed value straight to the register. Bitfield rows update the
		/// row's own radix strings and then rebuild and write the whole parent register from its
		/// bitfield rows.
		/// </summary>
		public void SetBitfieldValue(int Row, String Value)
		{
			if (BitfieldDataSource != null)
			{
				String registerName = null; 
				if (BitfieldDataSource.IsParent(Row))
				{
					registerName = BitfieldDataSource[Row].Label; 
					// Binary input is converted to a hex string before writing, as in
					// SetRegCellValue.
					RegisterSet.WriteRegister(registerName, 
                        (DisplayRadix == CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary)? 
                        BaseConverter.FromULongToHEXString(BaseConverter.FromBinStringToULong(Value)) : Value);
				}
				else
				{
					RegisterInfo regInfo = null; 
					String bitfieldName = BitfieldDataSource[Row].Label; 
					String parentRegName = BitfieldDataSource[Row].ParentItem.Label; 
					StringCollection selectValueList = BitfieldDataSource[Row].ChoiceList;
					// For a combo bitfield, a typed enum name is replaced by that entry's value; a
					// value matching no name is kept as typed.
					if (selectValueList != null)			//got ChoiceList
					{
						RegisterSet.GetRegisterInfo(parentRegName, ref regInfo);
						if (regInfo != null)
						{
							for (int i = 0; i < regInfo.Bitfield.Length; i++)
							{
								if (regInfo.Bitfield[i].Name == bitfieldName)
								{
									for (int j = 0; j < regInfo.Bitfield[i].Enum.Length; j++)
									{
										if (regInfo.Bitfield[i].Enum[j].Name == Value)
										{
											Value = regInfo.Bitfield[i].Enum[j].Value; 
											try 
											{
												// In binary mode the enum value is turned into a
												// binary string so the binary parsing below reads
												// it; a conversion failure is ignored and leaves the
												// enum value as is.
												if (DisplayRadix == CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary)
													Value = BaseConverter.FromULongToBINString(BaseConverter.FromStringToULong(Value)); 
											}
											catch 
											{}
											break;
										}
									}
									break; 
								}
							}
						}
					}

                    //用位域信息构造寄存器信息 
					System.Diagnostics.Trace.WriteLine("Consturcting bitfield values..."); 
					String tmpRegValue = ""; 
					// The same number is parsed once per radix string (from binary text in binary
					// mode, otherwise through FromStringToULong), keeping all six representations
					// of the row consistent.
					BitfieldDataSource[Row].HexValue = BaseConverter.FromULongToHEXString(
                        (DisplayRadix == CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary) ?
                        BaseConverter.FromBinStringToULong(Value) : BaseConverter.FromStringToULong(Value));  
                    //record HexValue = 十六进制
					BitfieldDataSource[Row].OctValue = BaseConverter.FromULongToOCTString(
                        (DisplayRadix == CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary) ?
                        BaseConverter.FromBinStringToULong(Value) : BaseConverter.FromStringToULong(Value));
					BitfieldDataSource[Row].DecValue = BaseConverter.FromULongToDECString(
                        (DisplayRadix == CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary) ?
                        BaseConverter.FromBinStringToULong(Value) : BaseConverter.FromStringToULong(Value));
					BitfieldDataSource[Row].TIHexValue = BaseConverter.FromULongToTIHEXString(
                        (DisplayRadix == CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary) ?
                        BaseConverter.FromBinStringToULong(Value) : BaseConverter.FromStringToULong(Value)); 
					BitfieldDataSource[Row].BinValue = BaseConverter.FromULongToBINString(
                        (DisplayRadix == CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary) ?
                        BaseConverter.FromBinStringToULong(Value) : BaseConverter.FromStringToULong(Value));
					BitfieldDataSource[Row].FloatValue = BaseConverter.FromULongToFLOATString(
                        (DisplayRadix == CCSAdaptor.RegisterWindowEnum.DisplayRadix.binary) ?
                        BaseConverter.FromBinStringToULong(Value) : BaseConverter.FromStringToULong(Value)); 
					
					// Walks upward to the register row that owns this bitfield.
					int parentIndex = Row;  //寄存器名称选中的位域位置、位置值信息
					while (!BitfieldDataSource.IsParent(parentIndex))
						parentIndex --;
					// One past the register row is its first bitfield row.
					parentIndex ++; 
					RegisterInfo regInfo1 = null; 
					RegisterSet.GetRegisterInfo(parentRegName, ref regInfo1); 
					// Starts from a string of zeros as long as the register's bit length, so every
					// bit position can be overwritten.
					tmpRegValue = tmpRegValue.PadLeft(regInfo1.BitLength, '0');
 					// Covers the visible bitfield rows up to the next register row or the end of
 					// the list.
 					while ((BitfieldDataSource.VisibleRowCount > parentIndex) && (!BitfieldDataSource.IsParent(parentIndex)))
 					{
 						int deltaLen = 0; 
						for (int i = 0; i < regInfo1.Bitfield.Length; i++)
						{
							if (BitfieldDataSource[parentIndex].Label == regInfo1.Bitfield[i].Name)
							{
								deltaLen = regInfo1.Bitfield[i].Length; 
								break; 
							}
						}
 						String deltaValue = BitfieldDataSource[parentIndex].BinValue.PadLeft(deltaLen, '0'); 
 						// Worked example: an 8-bit register and a field at bit 2 with length 3
 						// holding "101": removing 3 characters at 8-2-3 = 3 leaves "00000",
 						// inserting at 5-2 = 3 gives "00010100", which is 101 shifted left by 2,
 						// i.e. 20.
 						int regValueStartPos = BitfieldDataSource[parentIndex].BitStartPos; 
 						int regValueDeltaLen = BitfieldDataSource[parentIndex].BitLength;
                        //修改寄存器值的过程,其按照位数左移位域  
 						tmpRegValue = tmpRegValue.Remove(tmpRegValue.Length - regValueStartPos - regValueDeltaLen, regValueDeltaLen); 
						tmpRegValue = tmpRegValue.Insert(tmpRegValue.Length - regValueStartPos, deltaValue); 
						System.Diagnostics.Trace.Write(BitfieldDataSource[parentIndex].Label);
 						System.Diagnostics.Trace.Write(" \t\t" + BitfieldDataSource[parentIndex].HexValue); 
 						System.Diagnostics.Trace.WriteLine("\t\t @ " + BitfieldDataSource[parentIndex].BinValue.PadLeft(deltaLen, '0')); 
 						parentIndex ++; 
 					}
					System.Diagnostics.Trace.WriteLine("Constructed bitfield value = " + BaseConverter.FromBinStringToULong(tmpRegValue)); 
					// Leading zeros are trimmed before the binary string is converted for writing.
					tmpRegValue = tmpRegValue.TrimStart(new char[]{'0'}); 
					// The whole parent register is written as one hex value built from all its
					// bitfield rows.
					RegisterSet.WriteRegister(parentRegName, BaseConverter.FromULongToHEXString(BaseConverter.FromBinStringToULong(tmpRegValue)));               //通过寄存器名称写寄存器值
				}
			}

		}

	
		/// <summary>
		/// Chooses the smallest number of rows per column pair whose columns fit the client width,
		/// then stores each grid column's width in RegColWidthAr.
		/// </summary>
		private void ReCalculateRegisterArea()
		{
			//Get register for each column
			//a1.Get register count
            RegCount = xmlCoWorker.GetNumOfRegister(ConfigurationName);//有多少个寄存器在list内
            RegNumFullCol = 0;
            RegNumPartialCol = 0;
            RegPartialColCount = 0;
            RegFullColCount = 0;

            int nFC = 0; 
			// nFC is the rows-per-pair being tried: with 10 registers and nFC 3 there are 3 full
			// pairs (6 columns), 1 register left over and a 2-column partial pair.
			for (nFC = 1; nFC <= RegCount; nFC++)
			{
					RegNumFullCol = RegCount/nFC;
					RegPartialColCount = RegCount%nFC;
					// This always equals nFC, since RegCount minus the remainder divides evenly
					// into RegNumFullCol pairs.
					RegFullColCount = (RegCount-RegPartialColCount)/RegNumFullCol;
					RegNumPartialCol = ( RegPartialColCount > 0 ? 2 : 0);
					RegNumFullCol = 2 * RegNumFullCol;
					// The first fitting nFC wins; if none fits, the loop ends at nFC = RegCount, a
					// single pair holding every register. With no registers the loop never runs
					// and every count stays 0.
					if(IsConfigurationValid(RegClientWidth,
						RegNumFullCol, RegFullColCount,
						RegNumPartialCol, RegPartialColCount))
						break; 
			}

            int start = 0;
            int end = 0;
            int px = 0; 
            // Each full pair contributes a name width and then a value width, each the largest
            // persisted width among the pair's registers.
            RegColWidthAr.Clear();
            ArrayList arColWidths; 

            for (int i = 1; i <= RegNumFullCol/2; i++)
            {
                start = end;
                end = RegFullColCount * i; 
                arColWidths = new ArrayList();
                for (int j = start; j < end; j++)
                {
                    int px1 = xmlCoWorker.GetRegisterNameColWidth(ConfigurationName, j);
                    arColWidths.Add(px1);
                }
                px = MaxArraySize(arColWidths); 
                RegColWidthAr.Add(px); 
                arColWidths = new ArrayList();
                for (int j = start; j < end; j++)
                {
                    int px1 = xmlCoWorker.GetRegisterValueColWidth(ConfigurationName, j);
                    arColWidths.Add(px1);
                }
                px = MaxArraySize(arColWidths); 
                RegColWidthAr.Add(px); 

            }
            for (int i = 1; i <= RegNumPartialCol/2; i++)
            {
                arColWidths = new ArrayList();
                // The partial pair covers the registers after all full pairs, read from last to
                // first; the order does not affect the maximum.
                for (int j = RegNumFullCol/2 * RegFullColCount + RegPartialColCount - 1; 
                     j >= RegNumFullCol/2 * RegFullColCount; j--)
                {
                    int px1 = xmlCoWorker.GetRegisterNameColWidth(ConfigurationName, j);
                    arColWidths.Add(px1);
                }
                px = MaxArraySize(arColWidths); 
                RegColWidthAr.Add(px); 

                arColWidths = new ArrayList();
                for (int j = RegNumFullCol/2 * RegFullColCount + RegPartialColCount - 1; 
                    j >= RegNumFullCol/2 * RegFullColCount; j--)
                {
                    int px1 = xmlCoWorker.GetRegisterValueColWidth(ConfigurationName, j);
                    arColWidths.Add(px1);
                }
                px = MaxArraySize(arColWidths); 
                RegColWidthAr.Add(px); 
            }
            return;
		}



        /// <summary>
        /// Subtracts each column's largest persisted width from the available width and fails as
        /// soon as the remainder goes negative, walking columns in the same order
        /// ReCalculateRegisterArea builds them.
        /// </summary>
        private Boolean IsConfigurationValid(int Width, int NumFullCol, int FullColCount, int NumPartialCol, int PartialColCount)
        {
            
            int start = 0; 
            int end = 0;
            int px = Width; 
            ArrayList arColWidths;
            
            for (int i = 1; i <= NumFullCol/2; i++)
            {
                start = end; 
                end = FullColCount * i; 
                arColWidths = new ArrayList(); 
                for (int j = start; j < end; j++)
                {
                    int px1 = xmlCoWorker.GetRegisterNameColWidth(ConfigurationName, j);
                    arColWidths.Add(px1); 
                }
                px -= MaxArraySize(arColWidths); 
                if (px < 0) return false; 
                
                arColWidths = new ArrayList(); 
                for (int j = start; j < end; j++)
                {
                    int px1 = xmlCoWorker.GetRegisterValueColWidth(ConfigurationName, j);
                    arColWidths.Add(px1); 
                }
                px -= MaxArraySize(arColWidths); 

                if (px < 0) return false; 
            }

            for (int i = 1; i <= NumPartialCol/2; i++)
            {
                arColWidths = new ArrayList(); 
                for (int j = NumFullCol/2 * FullColCount + PartialColCount - 1; j >= NumFullCol/2 * FullColCount; j--)
                {
                    int px1 = xmlCoWorker.GetRegisterNameColWidth(ConfigurationName, j);
                    arColWidths.Add(px1);
                }                
                px -= MaxArraySize(arColWidths); 
                if (px < 0) return false; 
                arColWidths = new ArrayList(); 
                for (int j = NumFullCol/2 * FullColCount + PartialColCount - 1; j >= NumFullCol/2 * FullColCount; j--)
                {
                    int px1 = xmlCoWorker.GetRegisterValueColWidth(ConfigurationName, j);
                    arColWidths.Add(px1);
                }                
                px -= MaxArraySize(arColWidths); 
                if (px < 0) return false; 
            }
            return true; 
        }

        /// <summary>
        /// Returns the largest entry, or 0 for an empty list; because it starts from 0, negative
        /// entries never win.
        /// </summary>
        private int MaxArraySize(ArrayList myArray)
        {
            int max = 0;
            for (int i = 0; i < myArray.Count; i++)
            {
                max = System.Math.Max(max, (int)myArray[i]);
            }
            return max; 
        }

        /// <summary>
        /// Builds the flat tree list: for each register in XML order, one register item followed by
        /// one item per bitfield, then lets RegisterSets finish the data source.
        /// </summary>
        private void InitBitfieldDS()
        {
            int regCount = xmlCoWorker.GetNumOfRegister(ConfigurationName);
            ArrayList itemArray = new ArrayList();
            for (int i= 0; i < regCount; i++)
            {
                RegisterInfo currentRegInfo = null;
                string currentRegName = xmlCoWorker.GetRegisterNameByIndex(ConfigurationName, i);
                // Registers with no info in the active set get no rows at all, so tree rows can be
                // fewer than the XML register count.
                if (RegisterSet.GetRegisterInfo(currentRegName, ref currentRegInfo))
                {
                    int bitfieldCount = currentRegInfo.BitfieldCount();
                    // The first argument marks a register row; the second marks whether it has
                    // bitfields to expand.
                    itemArray.Add(new SyncfusionEx.TreeGridDataSource.ItemType(
                        true, (bitfieldCount>0), currentRegInfo.ID, currentRegInfo.Alias, currentRegInfo.Desc, currentRegInfo.IsReadable, currentRegInfo.IsWriteable, currentRegInfo.BitLength, currentRegInfo.BitStartPos, "TextBox", null, 
                        currentRegInfo.HexValue, currentRegInfo.TIHexValue, currentRegInfo.DecValue, currentRegInfo.OctValue, currentRegInfo.BinValue));

                    for (int j = 0; j < bitfieldCount; j++)
                    {
                        //Get bitfield values
                        String bitfieldName = currentRegInfo.Bitfield[j].Name; 
                        String bitfieldDesc = currentRegInfo.Bitfield[j].Desc; 
                        Boolean readable = currentRegInfo.Bitfield[j].Readable;
                        Boolean writeable = currentRegInfo.Bitfield[j].Writeable;
                        int length = currentRegInfo.Bitfield[j].Length;
                        int startPos = currentRegInfo.Bitfield[j].StartPos;
                        // A bitfield with enum entries becomes a combo cell listing the entry
                        // names; its value strings start empty.
                        if (currentRegInfo.Bitfield[j].Enum.Length > 0)
                        {
                            System.Collections.Specialized.StringCollection strCol = new System.Collections.Specialized.StringCollection(); 
                            for (int k = 0; k < currentRegInfo.Bitfield[j].Enum.Length; k++)
                            {
                                strCol.Add(currentRegInfo.Bitfield[j].Enum[k].Name);
                            }
                            System.Diagnostics.Trace.Assert((strCol != null && strCol.Count > 0)); 
                            itemArray.Add(new SyncfusionEx.TreeGridDataSource.ItemType(
                                false, false, bitfieldName, bitfieldName, bitfieldDesc, readable, writeable, length, startPos, "ComboBox", strCol, "", "", "", "", "")); 
                        }
                        else
                        {
                            // Bitfields without enum entries become text cells with no choice list
                            // and empty value strings.
                            itemArray.Add(new SyncfusionEx.TreeGridDataSource.ItemType(
                                false,  false, bitfieldName, bitfieldName, bitfieldDesc, readable, writeable, length, startPos, "TextBox", null, "", "", "", "", "")); 
                        }
                    }
                }
           }

            BitfieldDataSource = new SyncfusionEx.TreeGridDataSource(itemArray); 
            // Passed by ref, so RegisterSets may replace the reference stored in
            // BitfieldDataSource.
            registerSets.InitBitfieldDS(ref BitfieldDataSource); 

        }
	}//ConfigurationManager

}//RegisterWindow
