using System;
using CcsEventLog;
using CodeComposer;
using CcsMemoryServer.Target;
using CcsMemoryServer.DataLogManagers;
using CcsMemoryServer.MemoryAnalyzers;
using System.Drawing;

namespace CcsMemoryServer
{
	public enum CellType
	{
		MEMORY,
		LABEL,
		STARTADDRESS
	}

	public interface ICcsRichMemoryItemInfo
	{
		CellType Type
		{
			get;
			set;
		}

		long Address
		{
			get;
			set;
		}

		CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes ErrorCode
		{
			get;
			set;
		}

		string Value
		{
			get;
			set;
		}
		/// <summary>
		/// Associate the character color for the cell.
		/// </summary>
		Color TextColor
		{
			get;
			set;
		}

		Color BackgroundColor
		{
			get;
			set;
		}

		Color OutlineColor
		{
			get;
			set;
		}
		EnumOutlineBorderFlags OutlineBorderFlags
		{
			get;
			set;
		}

		bool IsBold
		{
			get;
			set;
		}

		bool IsItalic
		{
			get;
			set;
		}

		void SetMemory(long address, string addressValue, Color backgroundColor, Color foregroundColor, Color outlineColor, 
			System.Drawing.FontStyle cellFont, EnumOutlineBorderFlags borderFlags);
	}

}
