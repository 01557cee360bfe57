/*
 * Describes one memory cell for display: its cell type, address, value text, error code, colours,
 * outline border flags and font style. The cell type is set by the constructor. SetMemory fills
 * all the other display fields in one call, while the error code is set only through its property.
 * IsBold and IsItalic are views onto a single FontStyle field, not separate flags.
 */
using System;
using System.Drawing;
using CcsMemoryServerCOMInterface;

namespace CcsMemoryServer
{
    public class CcsRichMemoryItemInfoImpl : ICcsRichMemoryItemInfo
    {
        public CellType Type
        {
            get
            {
                return m_CellType;
            }
            set
            {
                m_CellType = value;
            }
        }

        public Int64 Address
        {
            get
            {
                return m_Address;
            }
            set
            {
                m_Address = value;
            }
        }

        public CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes ErrorCode
        {
            get
            {
                return m_ErrorCode;
            }
            set
            {
                m_ErrorCode = value;
            }
        }

        public String Value
        {
            get
            {
                return m_AddressValue;
            }
            set
            {
                m_AddressValue = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return m_ForegroundColor;
            }
            set
            {
                m_ForegroundColor = value;
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return m_BackgroundColor;
            }
            set
            {
                m_BackgroundColor = value;
            }
        }

        public Color OutlineColor
        {
            get
            {
                return m_OutlineColor;
            }
            set
            {
                m_OutlineColor = value;
            }
        }

        public EnumOutlineBorderFlags OutlineBorderFlags
        {
            get
            {
                return m_BorderFlags;
            }
            set
            {
                m_BorderFlags = value;
            }
        }

        /// <summary>
        /// The getter tests the Bold bit. The setter turns it on with OR or clears it with AND of
        /// the complement, leaving Italic and other style bits untouched; for example, Bold|Italic
        /// with IsBold set to false becomes Italic.
        /// </summary>
        public Boolean IsBold
        {
            get
            {
                return ((m_CellFont & FontStyle.Bold) == FontStyle.Bold);
            }
            set
            {
                if (value == true)
                {
                    m_CellFont |= FontStyle.Bold;
                }
                else
                {
                    m_CellFont &= ~FontStyle.Bold;
                }
            }
        }

        public Boolean IsItalic
        {
            get
            {
                return ((m_CellFont & FontStyle.Italic) == FontStyle.Italic);
            }
            set
            {
                if (value == true)
                {
                    m_CellFont |= FontStyle.Italic;
                }
                else
                {
                    m_CellFont &= ~FontStyle.Italic;
                }
            }
        }

        /// <summary>
        /// Only the cell type is set here. Until SetMemory or the setters run, the address stays 0,
        /// the colours Color.Empty, the font Regular and the value text null.
        /// </summary>
        public CcsRichMemoryItemInfoImpl( CellType cellType)
        {
            m_CellType = cellType;
        }

        /// <summary>
        /// Overwrites every display field at once, including the whole font style, so earlier
        /// IsBold or IsItalic changes are replaced by cellFont; the cell type and error code keep
        /// their values.
        /// </summary>
        public void SetMemory(
            Int64 address,
            string addressValue,
            Color backgroundColor,
            Color foregroundColor,
            Color outlineColor,
            FontStyle cellFont,
            EnumOutlineBorderFlags borderFlags)
        {
            m_Address = address;
            m_AddressValue = addressValue;
            m_BackgroundColor = backgroundColor;
            m_ForegroundColor = foregroundColor;
            m_OutlineColor = outlineColor;
            m_CellFont = cellFont;
            m_BorderFlags = borderFlags;
        }

        #region Private member variables

        private CellType m_CellType;

        private Int64 m_Address;

        private string m_AddressValue;

        private Color m_BackgroundColor;

        private Color m_ForegroundColor;

        private Color m_OutlineColor;

        /// <summary>
        /// Backs both IsBold and IsItalic; because it is a flags value, both styles can be on
        /// together.
        /// </summary>
        private FontStyle m_CellFont;

        private EnumOutlineBorderFlags m_BorderFlags;

        private CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes m_ErrorCode;

        #endregion Private member variables
    }
}
