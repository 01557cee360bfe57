using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Syncfusion.Windows.Forms.Grid;

namespace RegisterWindow
{
	public class RegisterInfo
	{
		private string _ID;
		private string _Alias;
		private string _Desc;
		private short _Page;
		private int _Address;
		private int _BitLength;
		private int _BitStartPos;
		private bool _IsReadable;
		private bool _IsWriteable;
		private string _HexValue;
		private string _OldHexValue;
		private string _TIHexValue;
		private string _OldTIHexValue;
		private string _DecValue;
		private string _OctValue;
		private string _BinValue;
		private string _FloatValue;
		private RegisterBitfield[] _Bitfield;

		// define a constant 'value' to indicate the beginning of everything
		public static string kINITVAL="0x0INITVAL";

		// define a constant 'value' to indicate the previous value of the recently modified register 
		public static string kBADF00D="0x0BADF00D";

		// constructor
		public RegisterInfo(String ID, String Alias, short Page, int Address, int BitLength, int BitStartPos, bool IsReadable, bool IsWriteable, String Desc, RegisterBitfield[] Bitfield)
		{
			// intialize HexValue to indicate the beginning of everything
			_HexValue=kINITVAL;

			// intialize TIHexValue to unknown value
			_TIHexValue="????????";

			// initialize OldHexValue to indicate the beginning of everything
			_OldHexValue=kBADF00D;

			// intialize DecValue to unknown value
			_DecValue="???";

			// intialize OctValue to unknown value
			_OctValue="??";

			// intialize BinValue to unknown value
			_BinValue="?";

			// intialize FloatValue to unknown value
			_FloatValue="???";

			_ID=ID;
			_Alias=Alias;
			_Page=Page;
			_Address=Address;
			_BitLength=BitLength;
			_BitStartPos=BitStartPos;
			_IsReadable=IsReadable;
			_IsWriteable=IsWriteable;
			_Desc=Desc;
			_Bitfield=Bitfield;
		}

		// ****************************************
		// Properties
		// ****************************************
		public String ID
		{
			get
			{
				return _ID;
			}
		}

		public String Alias
		{
			get
			{
				return _Alias;
			}
		}

		public short Page
		{
			get
			{
				return _Page;
			}
		}

		public int Address
		{
			get
			{
				return _Address;
			}
		}

		public int BitLength
		{
			get
			{
				return _BitLength;
			}
		}
	
		public int BitStartPos
		{
			get
			{
				return _BitStartPos;
			}
		}

		public bool IsReadable
		{
			get
			{
				return _IsReadable;
			}
		}

		public bool IsWriteable
		{
			get
			{
				return _IsWriteable;
			}
		}

		public string HexValue
		{
			set
			{
				_OldHexValue=_HexValue;		// save Hex value as Old Hex Value before overwrite
				_HexValue=value;			// save the new Hex value
			}
			get
			{
				return _HexValue;
			}
		}

		public string TIHexValue
		{
			set
			{
				_OldTIHexValue = _TIHexValue;
				_TIHexValue=value;
			}
			get
			{
				return _TIHexValue;
			}
		}

		public string DecValue
		{
			set
			{
				_DecValue=value;
			}
			get
			{
				return _DecValue;
			}
		}

		public string OctValue
		{
			set
			{
				_OctValue=value;
			}
			get
			{
				return _OctValue;
			}
		}

		public string BinValue
		{
			set
			{
				_BinValue=value;
			}
			get
			{
				return _BinValue;
			}
		}

		public string FloatValue
		{
			set
			{
				_FloatValue=value;
			}
			get
			{
				return _FloatValue;
			}
		}

		public String Desc
		{
			get
			{
				return _Desc;
			}
		}

		public RegisterBitfield[] Bitfield
		{
			get
			{
				return _Bitfield;
			}
		}

		public int BitfieldCount()
		{
			return _Bitfield.Length;
		}

		public void ResetRecentModified()
		{
			_OldHexValue=kBADF00D;
		}

		public bool RecentModified
		{
			get
			{
				// get the value indicate whether the recent modified flag is set or not
				// if flag is not set, it means the register is not modified, so return false
				if (_OldHexValue==kBADF00D)
					return false;

				// we get the 'value' which indicateds that this recent modified flag is set
				// another checking must be done here, since when the very first symbol is loaded
				// we will get HexValue==OldHexValue, but actually it is not their true value
				// their true value are all zeroed out when the very first load is made
				//
				// this stupid technique also helps us propagate the very first load changes throughout
				// all group which is displayed by the Active-X register window
				return ((_HexValue!=_OldHexValue) && (_OldHexValue!=kINITVAL));
			}
		}
	}

	public class RegisterSet
	{
		private const sbyte kFALSE=0;
		private const sbyte kTRUE=-1;

		private ArrayList _Registers=new ArrayList();
		private int _GroupID=0;
		private string _GroupName=null;
		private string _GroupDesc=null;
		private REGISTERWINDOWLib._DRegisterWindow ActiveXCtrl=null;

		public static short kRegisterPage=121;				// 0x79

		// constructor
		public RegisterSet(REGISTERWINDOWLib._DRegisterWindow ActiveXCtrl, int GroupID, string GroupName, string GroupDesc)
		{
			this.ActiveXCtrl=ActiveXCtrl;
			_GroupID=GroupID;
			_GroupName=GroupName;
			_GroupDesc=GroupDesc;
		}

		// ****************************
		// Register Handling methods
		// ****************************
		public void AddRegister(RegisterInfo RegInfo)
		{
			// do not allow duplicate entry
			for (int i=0; i<_Registers.Count; i++)
			{
				if (((RegisterInfo)_Registers[i]).ID.CompareTo(RegInfo.ID)==0)
					return;
			}

			_Registers.Add(RegInfo);
		}

		public void RemoveRegister(RegisterInfo RegInfo)
		{
			for (int i=0; i < _Registers.Count; i++)
			{
				if (((RegisterInfo)_Registers[i]).ID.CompareTo(RegInfo.ID)==0)
				{
					_Registers.RemoveAt(i);
					return;
				}
			}
		}

		public int GetNumOfRegisters()
		{
			return _Registers.Count;
		}

		public int GroupID
		{
			get
			{
				return _GroupID;
			}
		}

		public string GroupName
		{
			set
			{
				_GroupName=value;
			}
			get
			{
				return _GroupName;
			}
		}

		// only used by CC's internal register set
		// user registers always have unique ID since they can only
		// be added from System group
		public bool GetRegisterID(int nRegister, ref string ID)
		{
			if ((nRegister<GetNumOfRegisters())&&(nRegister>=0))
			{
				ID=((RegisterInfo)_Registers[nRegister]).ID;
				return true;
			}
			return false;
		}

		// **definately not an efficient algorithm**
		// but thank goodness that ArrayList does not contain much elements
		public bool GetRegisterInfo(int nRegister, ref RegisterInfo RegInfo)
		{
			if ((nRegister<GetNumOfRegisters())&&(nRegister>=0))
			{
				RegInfo=(RegisterInfo)_Registers[nRegister];
				return true;
			}else
			{
				RegInfo=null;
				return false;
			}
		}

		public bool GetRegisterInfo(string ID, ref RegisterInfo RegInfo)
		{
			RegInfo=null;
			for (int i=0; i<GetNumOfRegisters(); i++)
			{
				if (ID==((RegisterInfo)_Registers[i]).ID)
				{
					RegInfo=(RegisterInfo)_Registers[i];
					return true;
				}
			}
			return false;
		}

		public bool IsValidRegister(string ID)
		{
			string TestID="";

			for (int i=0; i<GetNumOfRegisters(); i++)
				if (GetRegisterID(i, ref TestID))
					if (TestID==ID)
						return true;
			return false;
		}

		public bool ReadRegister(string ID)
		{
			if (ActiveXCtrl.TargetConnectionStatus()==kFALSE)
			{
				return false;
			}

			RegisterInfo RegInfo=null;
			if (GetRegisterInfo(ID, ref RegInfo))
			{
				if (RegInfo.Page==kRegisterPage)
				{
					// read from register is available in 'special Register page' only
					ActiveXCtrl.RequestRegisterRead(ID, RegInfo.Page);
				}else
				{
					// otherwise we must use memory read (which I thought not a good idea)
					ActiveXCtrl.RequestMemoryRead(RegInfo.Address, RegInfo.BitLength/8, RegInfo.Page);
				}
				return true;
			}
			return false;
		}

		public bool WriteRegister(string ID, string Value)
		{
			if (ActiveXCtrl.TargetConnectionStatus()==kFALSE)
				return false;

			// do this first
			// clean 'modification history' done by the very previous register write
			for (int i=0; i<GetNumOfRegisters(); i++)
			{
				RegisterInfo RegInfo=null;
				if (GetRegisterInfo(i, ref RegInfo))
				{
					// reset its old Hex value so that 'recent modified' flag is not set to true
					RegInfo.ResetRecentModified();
				}
			}

			// we are able to find the targeted register, request register write 			
			RegisterInfo TargetReg=null;
			if (GetRegisterInfo(ID, ref TargetReg))
			{
				ActiveXCtrl.GELRequestRegisterWrite(ID, Value);
				return true;
			}
			return false;
		}
	}

	public class RegisterSets
	{
		// events
		public delegate void OnRegisterUpdateHandler(Object sender, EventArgs e);
		public event OnRegisterUpdateHandler OnRegisterUpdateEvent;

		private ArrayList mySysRegisterSets=new ArrayList();
		private ArrayList myRegisterSets=new ArrayList();
		private REGISTERWINDOWLib._DRegisterWindow _ActiveXCtrl=null;
		private RegisterSet _ActiveRegisterSet=null;
		private bool _FreezeUpdate=false;
		private SyncfusionEx.TreeGridDataSource _TreeGridDS=null;

		// constructor
		public RegisterSets(REGISTERWINDOWLib._DRegisterWindow ActiveXCtrl, object RegisterServer)
		{
			_ActiveXCtrl=ActiveXCtrl;

			try
			{
				CodeComposer.RegisterServer IRefRegServer=(CodeComposer.RegisterServer)RegisterServer;

				// construct register sets
				for (int i=0; i<IRefRegServer.GetNumGroups(); i++)
				{
					string GroupDesc=IRefRegServer.GetGroupDescription(i);
					string GroupName=IRefRegServer.GetGroupName(i);
					RegisterSet NewActiveXRegSet=new RegisterSet(_ActiveXCtrl, i, GroupName, GroupDesc);
					myRegisterSets.Add(NewActiveXRegSet);
					mySysRegisterSets.Add(NewActiveXRegSet);

					// construct registers
					for (int j=0; j<IRefRegServer.GetNumRegistersInGroup(i); j++)
					{
						try
						{
							CodeComposer.IRegister CCRegInfo=IRefRegServer.GetRegisterInGroup(i, j);
							if (CCRegInfo!=null)
							{
								string ID=CCRegInfo.GetName();
								string Alias=CCRegInfo.GetAlias();
								short Page=(short)CCRegInfo.GetPage();
								int Address=CCRegInfo.GetAddress();
								int BitLength=CCRegInfo.GetBitLength();
								int BitStartPos=0;
								string Desc=CCRegInfo.GetDescription();
								if (Desc=="")
									Desc=ID;
								bool IsReadable=CCRegInfo.IsReadable();
								bool IsWriteable=CCRegInfo.IsWriteable();
								RegisterBitfield[] Bitfield=ConstructBitfieldArray(CCRegInfo);

								// construct individual register object
								RegisterInfo NewRegInfo=new RegisterInfo(ID, Alias, Page, Address, BitLength, BitStartPos, IsReadable, IsWriteable, Desc, Bitfield);
								NewActiveXRegSet.AddRegister(NewRegInfo);

								// after being used, release COM object
								if (Marshal.IsComObject(CCRegInfo))
									Marshal.ReleaseComObject(CCRegInfo);
							}
						}catch (System.Exception ex)
						{
							Trace.WriteLine("Register Window Exception: "+ex.Message);
						}
					}
				}

			}catch (System.Exception exGRID)
			{
				Trace.WriteLine("Register Window Exception: "+exGRID.Message);
			}
		}

		private RegisterBitfield[] ConstructBitfieldArray(CodeComposer.IRegister Reg)
		{
			ArrayList myBitfields=new ArrayList();

			int nNumOfBitfields=Reg.GetNumBitfields();

			// bitfield index in this (our own defined) library
			// 0 represents the bitfield containing lowest bits
			for (int nBitfield=nNumOfBitfields-1; nBitfield>=0; nBitfield--)
			{
				string Name=Reg.GetBitfieldName(nBitfield);
				string Desc=Reg.GetBitfieldDescription(nBitfield);

				if (Desc=="")
					Desc=Name;
				// append info about # of bits wide
				Desc=Desc+" [width="+Reg.GetBitfieldLength(nBitfield).ToString()+"bits]";

				int BitLength=Reg.GetBitfieldLength(nBitfield);
				int BitStartPos=Reg.GetBitfieldEndBit(nBitfield);
				bool IsReadable=Reg.IsBitfieldReadable(nBitfield);
				bool IsWriteable=Reg.IsBitfieldWriteable(nBitfield);

				// reset enum set for each bitfield
				ArrayList BitfieldEnums=new ArrayList();

				// construct enum set
				for (int nEnum=0, nNumEnums=Reg.GetNumBitfieldEnums(nBitfield); nEnum<nNumEnums; nEnum++)
				{
					string EnumName=Reg.GetBitfieldEnumName(nBitfield, nEnum);
					int EnumValue=Reg.GetBitfieldEnumValue(nBitfield, nEnum);
					string EnumDesc=Reg.GetBitfieldEnumDescription(nBitfield, nEnum);

					string EnumValStr=EnumValue.ToString();
					RegisterBitfieldEnum theEnum=new RegisterBitfieldEnum(EnumName, EnumValStr);
					BitfieldEnums.Add(theEnum);

					// append enum value and description to the end of bitfield's description
					if (EnumDesc!="")
						Desc=Desc+"\n"+EnumName+" - "+EnumDesc;
					else
						Desc=Desc+"\n"+EnumName;
				}

				// construct individual bitfield object
				RegisterBitfield RegBitfield=new RegisterBitfield(Name, Desc, BitLength, BitStartPos, IsReadable, IsWriteable, (RegisterBitfieldEnum[])BitfieldEnums.ToArray(typeof(RegisterBitfieldEnum)));
				myBitfields.Add(RegBitfield);
			}

			return (RegisterBitfield[])myBitfields.ToArray(typeof(RegisterBitfield));
		}

		// ****************************
		// ReigsterSet method
		// ****************************
		public ArrayList SysRegisterSets
		{
			get
			{
				return mySysRegisterSets;
			}
		}

		public ArrayList UserRegisterSets
		{
			get
			{
				ArrayList UserRegSet=new ArrayList();

				for (int i=0; i<myRegisterSets.Count; i++)
				{
					RegisterSet Reg=(RegisterSet)myRegisterSets[i];
					if (Reg.GroupID==-1)
						UserRegSet.Add(Reg);
				}
				return UserRegSet;
			}
		}

		// ****************************
		// UserRegisterSet method
		// ****************************
		public bool CreateUserDefRegGroup(string GroupName, ref RegisterSet NewRegisterSet)
		{
			GroupName=GroupName.Trim();

			// can't use empty group name
			if (GroupName.Length==0)
				return false;

			NewRegisterSet=null;
			for (int i=0; i<myRegisterSets.Count; i++)
			{
				// can't use duplicate group name
				if (((RegisterSet)myRegisterSets[i]).GroupName==GroupName)
					return false;
			}

			// -1 indicates that this is a 'user defined register set'
			NewRegisterSet=new RegisterSet(_ActiveXCtrl, -1, GroupName, "User Defined Group");
			myRegisterSets.Add(NewRegisterSet);
			return true;
		}

		public bool RemoveUserDefRegGroup(string GroupName)
		{
			for (int i=0; i<myRegisterSets.Count; i++)
			{
				RegisterSet CurRegSet=(RegisterSet)myRegisterSets[i];

				if ((CurRegSet.GroupName==GroupName)&&(CurRegSet.GroupID==-1))
				{
					myRegisterSets.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		public bool RenameUserDefRegGroup(string OldGroupname, string NewGroupName)
		{
			for (int i=0; i<myRegisterSets.Count; i++)
			{
				RegisterSet CurRegSet=(RegisterSet)myRegisterSets[i];

				if ((CurRegSet.GroupName==OldGroupname)&&(CurRegSet.GroupID==-1))
				{
					CurRegSet.GroupName=NewGroupName;
					return true;
				}
			}
			return false;
		}

		public bool AddRegToUserDefRegGroup(string GroupName, string RegisterID)
		{
			for (int i=0; i<myRegisterSets.Count; i++)
			{
				RegisterSet CurUserRegSet=(RegisterSet)myRegisterSets[i];

				if ((CurUserRegSet.GroupName==GroupName)&&(CurUserRegSet.GroupID==-1))
				{
					for (int j=0; j<mySysRegisterSets.Count; j++)
					{
						RegisterSet CurSysRegSet=(RegisterSet)mySysRegisterSets[j];

						for (int k=0; k<CurSysRegSet.GetNumOfRegisters(); k++)
						{
							RegisterInfo RegInfo=null;

							// find the register requested to be added
							if (CurSysRegSet.GetRegisterInfo(k, ref RegInfo)&&(RegInfo.ID==RegisterID))
							{
								((RegisterSet)myRegisterSets[i]).AddRegister(RegInfo);
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		public bool RemoveUserDefRegFromGroup(string GroupName, string RegisterID)
		{
			for (int i=0; i<myRegisterSets.Count; i++)
			{
				RegisterSet CurUserRegSet=(RegisterSet)myRegisterSets[i];

				if ((CurUserRegSet.GroupName==GroupName)&&(CurUserRegSet.GroupID==-1))
				{
					for (int j=0; j<CurUserRegSet.GetNumOfRegisters(); j++)
					{
						RegisterInfo RegInfo=null;
						if (CurUserRegSet.GetRegisterInfo(j, ref RegInfo)&&(RegInfo.ID==RegisterID))
						{
							CurUserRegSet.RemoveRegister(RegInfo);
							return true;
						}
					}
				}
			}
			return false;
		}

		// ****************************
		// Syncfusion treegrid related
		// ****************************
		public void InitBitfieldDS(ref SyncfusionEx.TreeGridDataSource TreeGridDS)
		{
			_TreeGridDS=TreeGridDS;
		}

		// ****************************
		// Group handling methods
		// ****************************
		public void FreezeUpdate(bool FreezeUpdate)
		{
			_FreezeUpdate=FreezeUpdate;
		}

		public void SetActiveRegisterset(RegisterSet RegSet)
		{
			_ActiveRegisterSet=RegSet;
		}

		public RegisterSet GetActiveRegisterset()
		{
			return _ActiveRegisterSet;
		}

		public int GetNumOfRegisterSet()
		{
			return myRegisterSets.Count;
		}

		public bool GetRegisterSet(int nRegisterSet, ref RegisterSet RegisterSet)
		{
			if ((nRegisterSet<GetNumOfRegisterSet())&&(nRegisterSet>=0))
			{
				RegisterSet=(RegisterSet)myRegisterSets[nRegisterSet];
				return true;
			}
			return false;
		}

		public bool GetRegisterSet(string Description, ref RegisterSet RegisterSet)
		{
			string DesiredDescription=Description;
			string TestDescription=null;

			// should never use this method to search for user-defined register set
			// user defined register set doesn't have unique name
			for (int i=0; i<GetNumOfRegisterSet(); i++)
			{
				if (GetRegisterSetName(i, ref TestDescription))
				{
					if (DesiredDescription==TestDescription)
					{
						if (GetRegisterSet(i, ref RegisterSet))
							return true;
						else
							break;
					}
				}
			}

			return false;
		}

		public bool GetRegisterSetName(int nRegisterSet, ref string Description)
		{
			if ((nRegisterSet<GetNumOfRegisterSet())&&(nRegisterSet>=0))
			{
				Description=((RegisterSet)myRegisterSets[nRegisterSet]).GroupName;
				return true;
			}
			return false;
		}

		public bool IsValidRegisterSet(string Description)
		{
			string TestDescription="";

			for (int i=0; i<GetNumOfRegisterSet(); i++)
				if (GetRegisterSetName(i, ref TestDescription))
					if (TestDescription==Description)
						return true;
			return false;
		}

		public void OnMemoryUpdate(Int64 Address, int Length, Int16 Page, String HexValue, String TIHexValue, String DecValue, String OctValue, String BinValue, String FloatValue, bool Owner)
		{
			if (_FreezeUpdate)
				return;

			// go through all the registers in the current group and update them if necessary
			for (int i=0; _ActiveRegisterSet!=null&&(i<_ActiveRegisterSet.GetNumOfRegisters()); i++)
			{
				RegisterInfo RegInfo=null;
				if (_ActiveRegisterSet.GetRegisterInfo(i, ref RegInfo))
				{
					// reset its old hex stuff _before_ being refilled later on
					if (Owner==false)
						RegInfo.ResetRecentModified();

					// If the value reported is the one we wanted, update it.
					if ((RegInfo.Address==Address)&&(RegInfo.Page==Page))
					{
						// I don't know it is safe not to update those registers whose hex value does not
						// get changed. But performance benefit is huge.
						// SAFETY NOTE:
						// If you see something is going on strangely, comment out an if statement below
						if (RegInfo.HexValue!=HexValue)
						{
							// fill the single, 4-radix register itself
							RegInfo.HexValue=HexValue;
							RegInfo.TIHexValue=TIHexValue;
							RegInfo.DecValue=DecValue;
							RegInfo.OctValue=OctValue;
							RegInfo.BinValue=BinValue;
							RegInfo.FloatValue=FloatValue;
						}

						// fill 4-radix register's bitfields for the Syncfusion's treegrid
						if (_TreeGridDS!=null)
						{
							_TreeGridDS.UpdateItem(RegInfo.ID, HexValue, TIHexValue, DecValue, OctValue, BinValue, FloatValue);
						}
					}
				}
			}

			// only inform the caller when no more memory update is queued
			if (_ActiveXCtrl.MemoryRequestEmpty==-1&&OnRegisterUpdateEvent!=null)
				OnRegisterUpdateEvent(this, new EventArgs());
		}

		public void OnRegisterUpdate(String Register, Int16 Page, String HexValue, String TIHexValue, String DecValue, String OctValue, String BinValue, String FloatValue, bool Owner)
		{
			if (_FreezeUpdate)
				return;

			// this method only handles updates to current register set(group)
			if (_ActiveRegisterSet==null||_ActiveRegisterSet.IsValidRegister(Register)==false)
				return;

			// go through all the registers in the current group and update them if necessary
			for (int i=0; _ActiveRegisterSet!=null&&(i<_ActiveRegisterSet.GetNumOfRegisters()); i++)
			{
				RegisterInfo RegInfo=null;
				if (_ActiveRegisterSet.GetRegisterInfo(i, ref RegInfo))
				{
					// reset its old hex stuff _before_ being refilled later on
					if (Owner==false)
						RegInfo.ResetRecentModified();

					if (RegInfo.ID==Register)
					{
						// I don't know it is safe not to update those registers whose hex value does not
						// get changed. But performance benefit is huge.
						// SAFETY NOTE:
						// If you see something is going on strangely, comment out an if statement below
						if (RegInfo.HexValue!=HexValue)
						{
							// fill the single, 4-radix register itself
							RegInfo.HexValue=HexValue;
							RegInfo.TIHexValue=TIHexValue;
							RegInfo.DecValue=DecValue;
							RegInfo.OctValue=OctValue;
							RegInfo.BinValue=BinValue;
							RegInfo.FloatValue=FloatValue;
						}

						// fill 4-radix register's bitfields for the Syncfusion's treegrid
						if (_TreeGridDS!=null)
						{
							_TreeGridDS.UpdateItem(RegInfo.ID, HexValue, TIHexValue, DecValue, OctValue, BinValue, FloatValue);
						}
					}
				}
			}

			// only inform the caller when no more register update is queued
			if (_ActiveXCtrl.RegisterRequestEmpty==-1&&OnRegisterUpdateEvent!=null)
				OnRegisterUpdateEvent(this, new EventArgs());
		}

		public void OnGELRegisterUpdate(String Register, String HexValue, String TIHexValue, String DecValue, String OctValue, String BinValue, String FloatValue, bool Owner)
		{
			if (_FreezeUpdate)
				return;

			// go through all the registers in the current group and update them if necessary
			for (int i=0; _ActiveRegisterSet!=null&&(i<_ActiveRegisterSet.GetNumOfRegisters()); i++)
			{
				RegisterInfo RegInfo=null;
				if (_ActiveRegisterSet.GetRegisterInfo(i, ref RegInfo))
				{
					// reset its old hex stuff _before_ being refilled later on
					if (Owner==false)
						RegInfo.ResetRecentModified();

					if (RegInfo.ID==Register)
					{
						// if the value stays unchanged, it doesn't make sense doing all the things below
						// which give no actual effect but lengthy execution time
						if (RegInfo.HexValue!=HexValue)
						{
							// fill the single, 4-radix register itself
							RegInfo.HexValue=HexValue;
							RegInfo.TIHexValue=TIHexValue;
							RegInfo.DecValue=DecValue;
							RegInfo.OctValue=OctValue;
							RegInfo.BinValue=BinValue;
							RegInfo.FloatValue=FloatValue;

							// fill 4-radix register's bitfields for the Syncfusion's treegrid
							if (_TreeGridDS!=null)
							{
								_TreeGridDS.UpdateItem(RegInfo.ID, HexValue, TIHexValue, DecValue, OctValue, BinValue, FloatValue);
							}
						}
					}
				}
			}

			// only inform the caller when no more register update is queued
			if (_ActiveXCtrl.GELRegisterRequestEmpty==-1&&OnRegisterUpdateEvent!=null)
				OnRegisterUpdateEvent(this, new EventArgs());

		}

		public void OnHalt()
		{
			if (_FreezeUpdate)
				return;

			// go through all the registers in the current group and update them
			// if a target is halted, this method will be called
			for (int i=0; _ActiveRegisterSet!=null&&(i<_ActiveRegisterSet.GetNumOfRegisters()); i++)
			{
				RegisterInfo RegInfo=null;
				if (_ActiveRegisterSet.GetRegisterInfo(i, ref RegInfo))
				{
					RegInfo.ResetRecentModified();
					_ActiveRegisterSet.ReadRegister(RegInfo.ID);
				}
			}
		}

		public void OnNewSymbol()
		{
			if (_FreezeUpdate)
				return;

			// symbols have been re-adjusted, so we want to update the entire view
			OnHalt();
		}
	}
}
