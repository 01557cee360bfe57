/*
 * Declares the contract through which a host drives a register window. The host first hands over
 * its parent control, module path and register server, then issues display commands. Many commands
 * are query-then-act pairs. Target events carry each new value preformatted in every radix.
 * Workspace settings pass both ways as a single string.
 */
using System;

namespace CCSAdaptor
{
    public interface ICCSAdaptor
    {
        //////////////////// CALLED FROM EVENT /////////////////////////////////
        void CustomizeRegisterGroup();
        /// <summary>
        /// RemoveSelectedUserDefinedRegisterGroup is paired with
        /// CanRemoveSelectedUserDefinedRegisterGroup, in the same query-then-act pattern used for
        /// printing, copying, memory windows and refresh.
        /// </summary>
        void RemoveSelectedUserDefinedRegisterGroup();
        bool CanRemoveSelectedUserDefinedRegisterGroup();
        /// <summary>
        /// Each colour is given as three separate red, green and blue bytes, so each channel runs 0
        /// to 255.
        /// </summary>
        void SetBackgroundColor(byte red, byte green, byte blue);
        void SetForegroundColor(byte red, byte green, byte blue);
        void SetFont(string fFamily, int fSize, int fStyle);

        //////////////////// CALLED FROM 3rd PARTY CODE /////////////////////////
        void InitParentObject(object ActiveXCtrl, string ModulePath);
        void InitRegisterServer(object RegisterServer);

        bool ShowRegisterGroup(string RegisterGroup);
        /// <summary>
        /// Takes a register ID in addition to the group name.
        /// </summary>
        bool ShowRegisterGroupWithID(string RegisterGroup, string RegisterID);

        void ShowRegisterGroupView(bool bShow);
        bool IsRegisterGroupViewVisible();

        bool ProcessKeys(UInt32 Key);

        bool CanPrint();
        void Print();

        bool CanCopy();
        void CopyToClipboard();

        bool CanOpenMemoryWindow();
        void OpenMemoryWindow();
        bool CanOpenMemoryWindowByValue();
        /// <summary>
        /// Unlike OpenMemoryWindow, this takes a page number, the same Int16 type that memory and
        /// register updates carry.
        /// </summary>
        void OpenMemoryWindowByValue(short page);

        //////////////////// DISPLAY OPTION /////////////////////////////////////
        void SetDisplayRadix(RegisterWindowEnum.DisplayRadix Radix);
        RegisterWindowEnum.DisplayRadix GetDisplayRadix();
        void SetDisplayMode(RegisterWindowEnum.DisplayViewMode Mode);
        RegisterWindowEnum.DisplayViewMode GetDisplayMode();

        void FreezeDisplay(bool Freeze);
        bool IsDisplayFreezed();

        bool CanRefreshDisplay();
        void RefreshDisplay();

        //////////////////// EVENT MESSAGE PROCESS///////////////////////////////

        void OnMemoryUpdate(long Address, Int32 Length, Int16 Page,
                            string HexValue, string TIHexValue, string DecValue,
                            string OctValue, string BinValue, string FloatValue, bool Owner);

        void OnRegisterUpdate(string Register, Int16 Page,
                              string HexValue, string TIHexValue, string DecValue,
                              string OctValue, string BinValue, string FloatValue, bool Owner);

        /// <summary>
        /// Carries the same per-radix strings as OnRegisterUpdate but has no page argument.
        /// </summary>
        void OnGELRegisterUpdate(string Register,
                                 string HexValue, string TIHexValue, string DecValue,
                                 string OctValue, string BinValue, string FloatValue, bool Owner);

        void OnHalt();
        void OnNewSymbols();
        void OnTargetConnected();
        void OnTargetDisconnected();
        void OnControlWindowMoved();

        /// The data for a project workspace
        void SetWorkspaceString(string data);
        string GetWorkspaceString();
    }
}
