/*
 * Describes a fixed 512-byte block with explicit field offsets, laid out for marshalling to and
 * from unmanaged memory. It holds two enum values, two raw 32-bit date values, a run of product
 * feature flags and a licensee name stored one character per 32-bit slot. GetLicencedToString is
 * the only behaviour: it rebuilds that name as a managed string from the slots.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace Ixmebex.Security
{
    /// <summary>
    /// Size fixes the marshalled block at 512 bytes although the declared fields end at byte 211,
    /// so bytes 212 to 511 map to no field. Because every field has an explicit offset, changing
    /// one offset changes which bytes that field reads without moving the others.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct HydroPosApp
    {
        /// <summary>
        /// Enums marshalled as I4 take 4 bytes each, so eType covers bytes 0 to 3 and HydroPosType
        /// bytes 4 to 7.
        /// </summary>
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.I4)]
        public eProductMapType eType;

        [FieldOffset(4)]
        [MarshalAs(UnmanagedType.I4)]
        public eHydroPosProductType HydroPosType;

        /// <summary>
        /// Both dates are raw unsigned 32-bit values at bytes 8 to 15, and nothing in this struct
        /// converts them to DateTime.
        /// </summary>
        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 IssueDate;
        
        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 SupportExpiryDate;
        
        /// <summary>
        /// UnmanagedType.Bool marshals each flag as a 4-byte Win32 BOOL, where zero means false and
        /// any non-zero value means true. That is why the flags sit 4 bytes apart, from offset 16
        /// to offset 60.
        /// </summary>
        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool AcousticAquisition;
        
        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool Deployment;
        
        [FieldOffset(24)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool Processing;
        
        [FieldOffset(28)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool TcvrOBC12;
        
        [FieldOffset(32)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool TcvrTztMf;
        
        [FieldOffset(36)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool TcvrTztHf;
        
        [FieldOffset(40)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool Ranger1Scout;
        
        [FieldOffset(44)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool MiniRanger2Hf;
        
        [FieldOffset(48)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool Ranger2Mf;
        
        [FieldOffset(52)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool IxmebexRFiD;
        
        [FieldOffset(56)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool Simulator;
        
        /// <summary>
        /// The last flag covers bytes 60 to 63, directly before the first name slot at 64.
        /// </summary>
        [FieldOffset(60)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool HelmsmanDisplay;

        // Warning: char gets converted to byte when std marshalling
        // is used, so each character is held as a 32-bit value.
        [FieldOffset(64)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar0;
        /// <summary>
        /// Slot n sits at offset 64 + 4n with no gaps, e.g. slot 1 at 68.
        /// </summary>
        [FieldOffset(68)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar1;
        [FieldOffset(72)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar2;
        [FieldOffset(76)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar3;
        [FieldOffset(80)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar4;
        [FieldOffset(84)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar5;
        [FieldOffset(88)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar6;
        [FieldOffset(92)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar7;
        [FieldOffset(96)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar8;
        [FieldOffset(100)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar9;
        [FieldOffset(104)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar10;
        [FieldOffset(108)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar11;
        [FieldOffset(112)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar12;
        [FieldOffset(116)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar13;
        [FieldOffset(120)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar14;
        [FieldOffset(124)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar15;

        /// <summary>
        /// The run continues unchanged here: slot 16 is at 64 + 4 × 16 = 128.
        /// </summary>
        [FieldOffset(128)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar16;
        [FieldOffset(132)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar17;
        [FieldOffset(136)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar18;
        [FieldOffset(140)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar19;
        [FieldOffset(144)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar20;
        [FieldOffset(148)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar21;
        [FieldOffset(152)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar22;
        [FieldOffset(156)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar23;
        [FieldOffset(160)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar24;
        [FieldOffset(164)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar25;
        [FieldOffset(168)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar26;
        [FieldOffset(172)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar27;

        /// <summary>
        /// For example, slot 28 is at 64 + 4 × 28 = 176.
        /// </summary>
        [FieldOffset(176)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar28;
        [FieldOffset(180)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar29;
        [FieldOffset(184)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar30;
        [FieldOffset(188)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar31;
        [FieldOffset(192)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar32;
        [FieldOffset(196)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar33;
        [FieldOffset(200)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar34;

        [FieldOffset(204)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar35;

        /// <summary>
        /// Slot 36 is the last of 37 slots, so the name holds at most 37 characters, and its 4
        /// bytes end the declared fields at byte 211.
        /// </summary>
        [FieldOffset(208)]
        [MarshalAs(UnmanagedType.U4)]
        public uint LicencedToChar36;


        /// <summary>
        /// Reads the 37 slots in order and returns the concatenated characters. The result is an
        /// empty string when every slot is zero or when anything throws.
        /// </summary>
        public string GetLicencedToString()
        {
            string sLicencedTo = string.Empty;

            try
            {
                StringBuilder sb = new StringBuilder();

                // A zero slot is skipped rather than ending the string, so non-zero slots after a
                // zero are still appended. In the default unchecked context the cast keeps only
                // the low 16 bits, so a slot above 0xFFFF yields a different character.
                if (LicencedToChar0 != 0) sb.Append((char)LicencedToChar0);
                if (LicencedToChar1 != 0) sb.Append((char)LicencedToChar1);
                if (LicencedToChar2 != 0) sb.Append((char)LicencedToChar2);
                if (LicencedToChar3 != 0) sb.Append((char)LicencedToChar3);
                if (LicencedToChar4 != 0) sb.Append((char)LicencedToChar4);
                if (LicencedToChar5 != 0) sb.Append((char)LicencedToChar5);
                if (LicencedToChar6 != 0) sb.Append((char)LicencedToChar6);
                if (LicencedToChar7 != 0) sb.Append((char)LicencedToChar7);
                if (LicencedToChar8 != 0) sb.Append((char)LicencedToChar8);
                if (LicencedToChar9 != 0) sb.Append((char)LicencedToChar9);
                if (LicencedToChar10 != 0) sb.Append((char)LicencedToChar10);
                if (LicencedToChar11 != 0) sb.Append((char)LicencedToChar11);
                if (LicencedToChar12 != 0) sb.Append((char)LicencedToChar12);
                if (LicencedToChar13 != 0) sb.Append((char)LicencedToChar13);
                if (LicencedToChar14 != 0) sb.Append((char)LicencedToChar14);
                if (LicencedToChar15 != 0) sb.Append((char)LicencedToChar15);
                if (LicencedToChar16 != 0) sb.Append((char)LicencedToChar16);
                if (LicencedToChar17 != 0) sb.Append((char)LicencedToChar17);
                if (LicencedToChar18 != 0) sb.Append((char)LicencedToChar18);
                if (LicencedToChar19 != 0) sb.Append((char)LicencedToChar19);
                if (LicencedToChar20 != 0) sb.Append((char)LicencedToChar20);
                if (LicencedToChar21 != 0) sb.Append((char)LicencedToChar21);
                if (LicencedToChar22 != 0) sb.Append((char)LicencedToChar22);
                if (LicencedToChar23 != 0) sb.Append((char)LicencedToChar23);
                if (LicencedToChar24 != 0) sb.Append((char)LicencedToChar24);
                if (LicencedToChar25 != 0) sb.Append((char)LicencedToChar25);
                if (LicencedToChar26 != 0) sb.Append((char)LicencedToChar26);
                if (LicencedToChar27 != 0) sb.Append((char)LicencedToChar27);
                if (LicencedToChar28 != 0) sb.Append((char)LicencedToChar28);
                if (LicencedToChar29 != 0) sb.Append((char)LicencedToChar29);
                if (LicencedToChar30 != 0) sb.Append((char)LicencedToChar30);
                if (LicencedToChar31 != 0) sb.Append((char)LicencedToChar31);
                if (LicencedToChar32 != 0) sb.Append((char)LicencedToChar32);
                if (LicencedToChar33 != 0) sb.Append((char)LicencedToChar33);
                if (LicencedToChar34 != 0) sb.Append((char)LicencedToChar34);
                if (LicencedToChar35 != 0) sb.Append((char)LicencedToChar35);
                if (LicencedToChar36 != 0) sb.Append((char)LicencedToChar36);
        
                sLicencedTo = sb.ToString();
            }
            catch (Exception)
            {
				//Though really, we shouldn't be doing anything here as we are probably about to shut the system down because of a dongle licence issue;
            }

            // Any exception leaves sLicencedTo at its empty initial value.
            return sLicencedTo;
        }
    }
}
