/*
 * Maps a cell's row and column in a grid to an address string whose format depends on the band
 * type, and marks the cell Invalid when that address is excluded for the band, the beacon type or
 * the HPR300 setting. The constructor does all of this once; Address and State remain settable
 * afterwards. AddressAsNumber turns the address string back into one integer, adding a per-letter
 * base to letter-coded quick-set, HPR and AODC addresses. Equality and hashing cover the
 * positional and address fields but leave out State and TooltipText.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Ixmebex.UI
{
	public class AddressCell
	{
		/// <summary>
		/// Quick-set WB1 addresses whose validity depends on the beacon type: with "DPT" the first
		/// three stay Unused, with "DPTi" all six stay Unused, and otherwise all six are Invalid.
		/// </summary>
		readonly List<string> m_Extra_DPT_QS1AddressList = new List<string>() { "A4", "B4", "C4" };
		readonly List<string> m_Extra_DPTi_QS1AddressList = new List<string>() { "A4", "B4", "C4", "MA", "MB", "MC" };
		/// <summary>
		/// Row-4 quick-set WB2 addresses; they are marked Invalid whatever the beacon type.
		/// </summary>
		readonly List<string> m_OptionalQSAddressListWB2 = new List<string>() { "W4", "X4", "Y4", "Z4" };
		private Status m_State = Status.Unused;
		public AddressCell(int rowIndex, int columnIndex, string sBeaconTypeName, BandType bandType, int rowCount, int columnCount, bool bAllowHPR300 = false)
		{
			RowIndex = rowIndex;
			ColumnIndex = columnIndex;
			BandType = bandType;
			BeaconTypeName = sBeaconTypeName;
			AllowHPR300 = bAllowHPR300;
			RowCount = rowCount;
			ColumnCount = columnCount;
			m_State = Status.Unused;

			// Each case sets Address; State stays Unused unless the case marks it Invalid.
			switch (BandType)
			{
				case BandType.WB1:
					{
						// Columns count down from 14, e.g. rowIndex 0, columnIndex 0 gives
						// 1*100+14 = "0114".
						var row = rowIndex + 1;
						var col = 14 - columnIndex;
						var address = row * 100 + col;
						Address = address.ToString("0000");
						break;
					}
				case BandType.WB2:
				case BandType.WB2_Plus:
					{
						// Column goes in the hundreds and row in the units, e.g. rowIndex 0,
						// columnIndex 0 gives 1701 for WB2 and 4901 for WB2_Plus.
						var col = columnIndex + 1;
						var row = rowIndex + 1;
						switch (BandType)
						{
							case BandType.WB2:
								col += 16;
								break;
							case BandType.WB2_Plus:
								col--;
								col += 49;
								break;
						}
						col *= 100;

						var address = col + row;
						Address = address.ToString("0000");
						break;
					}
				case BandType.HPR300_400:
					{
						// Row index gives the tens digit, e.g. rowIndex 1, columnIndex 2 gives
						// "B13".
						var col = columnIndex + 1;
						var row = rowIndex;
						row *= 10;
						var address = col + row;
						Address = "B" + address.ToString("00");

						// An Invalid cell keeps its Address; the HPR300-only addresses are
						// rejected just when AllowHPR300 is false.
						if (m_CompletelyInvalidHPRAddressList.Contains(address))
						{
							m_State = Status.Invalid;
							break;
						}

						if (!AllowHPR300 && m_HPR300SpecificAddressList.Contains(address))
						{
							m_State = Status.Invalid;
							break;
						}

						break;
					}
				case BandType.AODC:
					// columnIndex must be 0 or 1, otherwise indexing the two-entry array throws
					// IndexOutOfRangeException.
					Address = m_AODCAddresses[columnIndex];
					break;
				case BandType.QuickSetWB1:
					// Rows 0 to 3 get letter plus row number, e.g. rowIndex 2, columnIndex 1 gives
					// "B3"; later rows give the bare "M" form, e.g. rowIndex 4, columnIndex 2
					// gives "MC".
					if (rowIndex < 4)
					{
						Address = m_QuicksetWB1Prefix[columnIndex];
					}
					else
					{
						Address = m_DptiPrefix + m_QuicksetWB1Prefix[columnIndex];
					}

					{
						var row = rowIndex + 1;
						if (rowIndex < 4)
						{
							Address += row.ToString();
						}
					}

					if (string.IsNullOrEmpty(BeaconTypeName))
					{
						if (m_Extra_DPT_QS1AddressList.Contains(Address) || m_Extra_DPTi_QS1AddressList.Contains(Address))
						{
							m_State = Status.Invalid;
						}
						else
						{
							m_State = Status.Unused;
						}
					}
					else if (BeaconTypeName == "DPT")
					{
						// "A4" to "C4" are in both lists, so they must be tested first to stay
						// Unused for DPT; only "MA" to "MC" reach the Invalid branch.
						if (m_Extra_DPT_QS1AddressList.Contains(Address))
						{
							m_State = Status.Unused;
						}
						else if (m_Extra_DPTi_QS1AddressList.Contains(Address))
						{
							m_State = Status.Invalid;
						}
						else
						{
							m_State = Status.Unused;
						}
					}
					else
					{
						if (BeaconTypeName == "DPTi")
						{
							m_State = Status.Unused;
						}
						else if (m_Extra_DPT_QS1AddressList.Contains(Address) || m_Extra_DPTi_QS1AddressList.Contains(Address))
						{
							m_State = Status.Invalid;
						}
						else
						{
							m_State = Status.Unused;
						}
					}

					break;
				case BandType.QuickSetWB2:
					// As for WB1, rows past index 3 get no row digit, giving a bare "W" to "Z".
					Address = m_QuicksetWB2Prefix[columnIndex];

					{
						var row = rowIndex + 1;
						if (rowIndex < 4)
						{
							Address += row.ToString();
						}
					}

					if (m_OptionalQSAddressListWB2.Contains(Address))
					{
						m_State = Status.Invalid;
					}
					else
					{
						m_State = Status.Unused;
					}

					break;
				case BandType.SST:
					{
						// Row-major numbering from 1, e.g. ColumnCount 20, rowIndex 20,
						// columnIndex 10 gives 411, which is Invalid.
						var offset = ColumnCount * rowIndex;
						var col = columnIndex + 1;
						var address = offset + col;
						Address = address.ToString();

						if (m_CompletelyInvalidSSTAddressList.Contains(address))
						{
							m_State = Status.Invalid;
						}

						break;
					}
				case BandType.NodalMember:
					{
						// Column-major numbering from 1, e.g. RowCount 10, columnIndex 9, rowIndex
						// 5 gives 96, which is Invalid.
						var offset = RowCount * columnIndex;
						var row = rowIndex + 1;
						var address = offset + row;
						Address = address.ToString("00");

						if (m_CompletelyInvalidSST6AddressList.Contains(address))
						{
							m_State = Status.Invalid;
							// Emptied so AddressAsNumber returns -1 for this cell.
							Address = "";
						}

						break;
					}
				case BandType.VLCT:
					{
						// Numbered like SST, but with its own invalid list.
						var offset = ColumnCount * rowIndex;
						var col = columnIndex + 1;
						var address = offset + col;
						Address = address.ToString();

						if (m_CompletelyInvalidVLCTAddressList.Contains(address))
						{
							m_State = Status.Invalid;
						}

						break;
					}
			}
		}

		/// <summary>
		/// Builds the cell through the main constructor, then adds the tooltip.
		/// </summary>
		public AddressCell(int rowIndex, int columnIndex, string sBeaconTypeName, BandType bandType, string toolTipText, int rowCount, int columnCount, bool bAllowHPR300 = false)
			: this(rowIndex, columnIndex, sBeaconTypeName, bandType, rowCount, columnCount, bAllowHPR300)
		{
			TooltipText = toolTipText;
		}

		/// <summary>
		/// Bases spaced 16 apart, so a quick-set row digit of 1 to 4 stays inside its own letter's
		/// block.
		/// </summary>
		public static readonly int QSA_BASE = 16;
		public static readonly int QSB_BASE = 32;
		public static readonly int QSC_BASE = 48;
		public static readonly int QSM_BASE = 64;

		public static readonly int QSW_BASE = 80;
		public static readonly int QSX_BASE = 96;
		public static readonly int QSY_BASE = 112;
		public static readonly int QSZ_BASE = 128;

		public static readonly int HPR_BASE = 256;

		public static readonly int AODC_BASE = 512;
		
		/// <summary>
		/// Returns the address as an integer, or -1 when the string matches no known form.
		/// </summary>
		public int AddressAsNumber()
		{
			int ret = -1;
			
			// Plain numeric addresses (WB1, WB2, SST, NodalMember, VLCT) return here with no base
			// added.
			var result = int.TryParse(Address, out ret);
			if (result)
			{
				return ret;
			}

			// Checked before the "A" prefix, since "AODC A" also starts with "A" and would fail to
			// parse there.
			if (Address == m_AODCAddresses[0])
			{
				ret = AODC_BASE;
			}
			else if (Address == m_AODCAddresses[1])
			{
				ret = AODC_BASE + 1;
			}
			else if (Address.StartsWith("A"))
			{
				var addr = Address.Substring(1);
				result = int.TryParse(addr, out ret);
				if (result)
				{
					// E.g. "A3" gives 3 + 16 = 19.
					ret += QSA_BASE;
				}
			}
			else if (Address.StartsWith("B"))
			{
				var addr = Address.Substring(1);
				result = int.TryParse(addr, out ret);
				if (result)
				{
					// Two digits marks an HPR address, e.g. "B13" gives 269; one digit is
					// quick-set, e.g. "B3" gives 35.
					if (addr.Length == 2)
					{
						ret += HPR_BASE;
					}
					else
					{
						ret += QSB_BASE;
					}
				}
			}
			else if (Address.StartsWith("C"))
			{
				var addr = Address.Substring(1);
				result = int.TryParse(addr, out ret);
				if (result)
				{
					ret += QSC_BASE;
				}
			}
			else if (Address.StartsWith("M"))
			{
				// E.g. "MB" gives 32 + 5 = 37; an unknown second letter falls back to the A base.
				var bandChar = Address.Substring(1, 1);
				switch (bandChar[0])
				{
					case 'A':
					default:
						ret = QSA_BASE;
						break;
					case 'B':
						ret = QSB_BASE;
						break;
					case 'C':
						ret = QSC_BASE;
						break;
				}

				ret += 5;
				result = true; // Force this to true so ret not get clobbered below.
			}
			else if (Address.StartsWith("W"))
			{
				var addr = Address.Substring(1);
				// A bare "W" leaves an empty string, which fails to parse and ends as -1.
				result = int.TryParse(addr, out ret);
				if (result)
				{
					ret += QSW_BASE;
				}
			}
			else if (Address.StartsWith("X"))
			{
				var addr = Address.Substring(1);
				result = int.TryParse(addr, out ret);
				if (result)
				{
					ret += QSX_BASE;
				}
			}
			else if (Address.StartsWith("Y"))
			{
				var addr = Address.Substring(1);
				result = int.TryParse(addr, out ret);
				if (result)
				{
					ret += QSY_BASE;
				}
			}
			else if (Address.StartsWith("Z"))
			{
				var addr = Address.Substring(1);
				result = int.TryParse(addr, out ret);
				if (result)
				{
					ret += QSZ_BASE;
				}
			}
			else
			{
				ret = -1;
			}

			// A failed TryParse leaves ret at 0, so it is reset here.
			if (!result)
			{
				ret = -1;
			}

			return ret;
		}

		private static readonly string[] m_AODCAddresses = new string[] { "AODC A", "AODC B" };
		private static readonly string[] m_QuicksetWB1Prefix = new string[] { "A", "B", "C" };
		private static readonly string[] m_QuicksetWB2Prefix = new string[] { "W", "X", "Y", "Z" };
		private static readonly string m_DptiPrefix = "M";
		private static readonly List<int> m_CompletelyInvalidHPRAddressList = new List<int>() { 19, 29, 39, 49, 59, 69, 79, 89, 66, 77, 88 };
		private static readonly List<int> m_CompletelyInvalidSSTAddressList = new List<int>() { 411, 412, 413, 414, 415, 416, 417, 418, 419, 420 };
		private static readonly List<int> m_CompletelyInvalidSST6AddressList = new List<int>() { 96, 97, 98, 99, 100 };
		private static readonly List<int> m_CompletelyInvalidVLCTAddressList = new List<int>() { 402, 403, 404, 405, 406, 407, 408, 409, 410, 411, 412, 413, 414, 415, 416, 417, 418, 419, 420 };
		/// <summary>
		/// Two-digit HPR addresses allowed only when AllowHPR300 is true.
		/// </summary>
		private static readonly List<int> m_HPR300SpecificAddressList = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 22, 33, 44, 55 };
		public string Address { get; set; }

		public int RowIndex { get; set; }
		public int ColumnIndex { get; set; }
		public bool AllowHPR300 { get; set; }
		public int RowCount { get; set; }
		public int ColumnCount { get; set; }

		/// <summary>
		/// Gives out the shared static list itself rather than a copy.
		/// </summary>
		public static List<int> HPRSpecificAddressList
		{
			get { return m_HPR300SpecificAddressList; }
		}

		/// <summary>
		/// Settable, so callers can change the state the constructor worked out.
		/// </summary>
		public Status State
		{
			get { return m_State; }
			set { m_State = value; }
		}

		public BandType BandType { get; set; }

		public string TooltipText { get; set; }

		public string BeaconTypeName { get; set; }

		public delegate void SelectionChangedDelegate(object sender, List<AddressCell> selection);

		public override string ToString()
		{
			return BeaconTypeName + ": " + BandType.ToString() + ": " + Address;
		}

		#region Equals & Hash

		/// <summary>
		/// State and TooltipText are left out, so cells differing only in those compare equal.
		/// </summary>
		private bool Equals(AddressCell other)
		{
			return string.Equals(Address, other.Address) && RowIndex == other.RowIndex && ColumnIndex == other.ColumnIndex && AllowHPR300 == other.AllowHPR300 && RowCount == other.RowCount && ColumnCount == other.ColumnCount && BandType == other.BandType && string.Equals(BeaconTypeName, other.BeaconTypeName);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is AddressCell)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Rejects subclasses, so equality holds only between exact AddressCell instances.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((AddressCell)obj);
		}

		/// <summary>
		/// Hashes the same fields Equals compares; changing any of them while the cell sits in a
		/// hashed collection changes its hash.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = (Address != null ? Address.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ RowIndex;
				hashCode = (hashCode * 397) ^ ColumnIndex;
				hashCode = (hashCode * 397) ^ AllowHPR300.GetHashCode();
				hashCode = (hashCode * 397) ^ RowCount;
				hashCode = (hashCode * 397) ^ ColumnCount;
				hashCode = (hashCode * 397) ^ (int)BandType;
				hashCode = (hashCode * 397) ^ (BeaconTypeName != null ? BeaconTypeName.GetHashCode() : 0);
				return hashCode;
			}
		}

		/// <summary>
		/// The static object.Equals handles null on either side before calling the override.
		/// </summary>
		public static bool operator ==(AddressCell left, AddressCell right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(AddressCell left, AddressCell right)
		{
			return !Equals(left, right);
		}


		#endregion
	}
}
