/*
 * Reads one character from a byte string, turns it into a 16-bit code, fetches a 16-row by 6-byte
 * glyph through a function pointer held in memory, and copies it into a destination buffer at a
 * cursor offset. Arguments are A0 the string, A1 the address of a 16-bit cursor, A2 the
 * destination base and A3 the row stride. The glyph is first shifted left past blank leading
 * columns, then its used width is measured and added to the cursor. V0 returns the string pointer
 * just past the consumed bytes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO0_BlitChar(CpuContext c, IMemory m)
    {
	PSMemory mem = (PSMemory)m;
	// Makes a 48-byte frame and saves S0–S5 and RA, which are restored in the same slots before
	// return.
	c.SP = c.SP - 48u;
	mem.WriteU32(c.SP + 20u, c.S1);
	c.S1 = c.A0;
	mem.WriteU32(c.SP + 24u, c.S2);
	c.S2 = c.A1;
	mem.WriteU32(c.SP + 32u, c.S4);
	c.S4 = c.A2;
	mem.WriteU32(c.SP + 40u, c.RA);
	mem.WriteU32(c.SP + 36u, c.S5);
	mem.WriteU32(c.SP + 28u, c.S3);
	mem.WriteU32(c.SP + 16u, c.S0);
	c.A0 = mem.ReadU8(c.S1);
	c.S1 = c.S1 + 1u;
	c.S3 = 0u;
	// The unsigned compare after subtracting accepts only 97..122, because smaller bytes wrap to
	// huge values. For example, 'a' (97) minus 32224, masked to 16 bits, gives 33409.
	c.V0 = c.A0 - 97u;
	c.V0 = ((c.V0) < 26u) ? 1u : 0u;
	if(c.V0 == 0u) {
	    c.S5 = c.A3;
	}
	else {
	    c.S5 = c.A3;
	    c.A0 = c.A0 - 32224u;
	    goto L1;
	}
	c.V0 = c.A0 - 65u;
	c.V0 = c.V0 & 65535u;
	c.V0 = ((c.V0) < 26u) ? 1u : 0u;
	if(c.V0 == 0u) {
	    c.V1 = c.A0 & 65535u;
	}
	else {
	    c.V1 = c.A0 & 65535u;
	    // Uppercase maps the same way with a different offset: 'A' (65) becomes 33376.
	    c.A0 = c.A0 - 32225u;
	    goto L1;
	}
	c.V0 = 32u;
	if(c.V1 != c.V0) {
	    c.V0 = c.A0 << 8;
	}
	else {
	    c.V0 = c.A0 << 8;
	    c.A0 = 33088u;
	    goto L0;
	}
	// Any other byte is the high half of a two-byte code whose low half is the next byte, so 0x82
	// then 0x60 gives 33376.
	c.V1 = mem.ReadU8(c.S1);
	c.A0 = c.V1 | c.V0;
	c.V1 = c.A0 & 65535u;
	c.V0 = 33088u;
	if(c.V1 != c.V0) {
	    c.S1 = c.S1 + 1u;
	    goto L1;
	}
	c.S1 = c.S1 + 1u;
	// Both the space and the two-byte code 33088 add an extra 2 to the cursor advance through S3.
	L0:
	c.S3 = 2u;
	L1:
	c.S0 = c.A0 & 65535u;
	c.V0 = 33128u;
	// Code 33128 also skips the two string bytes that follow it.
	if(c.S0 != c.V0) {
	    c.A0 = c.S0;
	}
	else {
	    c.A0 = c.S0;
	    c.S1 = c.S1 + 2u;
	}
	// Calls the routine whose address is stored at 0x80040000 minus 14336, passing the code and 1.
	// It returns the address of the 96-byte glyph.
	c.V0 = 2147745792u;
	c.V0 = mem.ReadU32(c.V0 - 14336u);
	c.A1 = 1u;
	c.RA = 2149306912u;
	Dispatcher.Call(c, m, c.V0);
	c.T1 = c.V0;
	c.A0 = c.S0;
	c.T2 = 33088u;
	c.V1 = 16u;
	// Unless the code is 33088, this shifts all 16 rows one byte left, zero-filling the last byte,
	// for as long as every row's first byte is zero.
	while (true) {
	    Interrupts.Poll(c, m);
	    if (c.A0 == c.T2) {
	        c.T0 = 0u;
	        break;
	    }
	    c.T0 = 0u;
	    c.A1 = c.T1;
	    while (true) {
	        Interrupts.Poll(c, m);
	        c.V0 = mem.ReadU8(c.A1);
	        if(c.V0 != 0u) {
	            goto L2;
	        }
	        c.T0 = c.T0 + 1u;
	        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
	        if(c.V0 == 0u) {
	            break;
	        }
	        c.A1 = c.A1 + 6u;
	    }
	    c.A1 = c.A1 + 6u;
	    L2:
	    if(c.T0 != c.V1) {
	        c.T0 = 0u;
	        break;
	    }
	    c.T0 = 0u;
	    c.A3 = 0u;
	    while (true) {
	        Interrupts.Poll(c, m);
	        c.A2 = c.T1 + c.A3;
	        c.A1 = 0u;
	        while (true) {
	            Interrupts.Poll(c, m);
	            c.V0 = mem.ReadU8(c.A2 + 1u);
	            c.A1 = c.A1 + 1u;
	            mem.WriteU8(c.A2, (byte)(c.V0));
	            c.V0 = ((int)c.A1 < 5) ? 1u : 0u;
	            if(c.V0 == 0u) {
	                break;
	            }
	            c.A2 = c.A2 + 1u;
	        }
	        c.A2 = c.A2 + 1u;
	        mem.WriteU8(c.A2, (byte)(0u));
	        c.T0 = c.T0 + 1u;
	        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
	        if(c.V0 == 0u) {
	            break;
	        }
	        c.A3 = c.A3 + 6u;
	    }
	    c.A3 = c.A3 + 6u;
	}
	// Finds the highest column index, from 0 to 5, that holds a nonzero byte in any row.
	c.T0 = 0u;
	c.A0 = 0u;
	c.A2 = 0u;
	while (true) {
	    Interrupts.Poll(c, m);
	    c.A1 = 0u;
	    c.V1 = c.A2;
	    c.V0 = c.V1 + c.A1;
	    while (true) {
	        Interrupts.Poll(c, m);
	        c.V0 = c.T1 + c.V0;
	        c.V0 = mem.ReadU8(c.V0);
	        if(c.V0 == 0u) {
	            c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
	        }
	        else {
	            c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
	            if(c.V0 != 0u) {
	                c.A0 = c.A1;
	            }
	        }
	        c.A1 = c.A1 + 1u;
	        c.V0 = ((int)c.A1 < 6) ? 1u : 0u;
	        if(c.V0 == 0u) {
	            break;
	        }
	        c.V0 = c.V1 + c.A1;
	    }
	    c.V0 = c.V1 + c.A1;
	    c.T0 = c.T0 + 1u;
	    c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
	    if(c.V0 == 0u) {
	        break;
	    }
	    c.A2 = c.A2 + 6u;
	}
	c.A2 = c.A2 + 6u;
	// Checks whether any row has its high four bits set in that rightmost column.
	c.T0 = 0u;
	c.V1 = c.A0;
	while (true) {
	    Interrupts.Poll(c, m);
	    c.V0 = c.T1 + c.V1;
	    c.V0 = mem.ReadU8(c.V0);
	    c.V0 = c.V0 & 240u;
	    if(c.V0 != 0u) {
	        c.V0 = 16u;
	        goto L3;
	    }
	    c.V0 = 16u;
	    c.T0 = c.T0 + 1u;
	    c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
	    if(c.V0 == 0u) {
	        break;
	    }
	    c.V1 = c.V1 + 6u;
	}
	c.V1 = c.V1 + 6u;
	c.V0 = 16u;
	L3:
	if(c.T0 == c.V0) {
	    c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
	}
	else {
	    c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
	    c.A0 = c.A0 + 1u;
	    c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
	}
	if(c.V0 == 0u) {
	    c.T0 = 0u;
	}
	else {
	    c.T0 = 0u;
	    c.A0 = c.A0 + 1u;
	}
	c.A3 = c.S5 & 65535u;
	c.A1 = 0u;
	// Copies each 6-byte row to the destination base plus the cursor value plus row times stride.
	while (true) {
	    Interrupts.Poll(c, m);
	    c.V1 = mem.ReadU8(c.T1);
	    c.T1 = c.T1 + 1u;
	    c.V0 = mem.ReadU16(c.S2);
	    c.T0 = c.T0 + 1u;
	    c.V0 = c.V0 + c.A1;
	    c.A2 = c.S4 + c.V0;
	    mem.WriteU8(c.A2, (byte)(c.V1));
	    c.A2 = c.A2 + 1u;
	    c.V0 = mem.ReadU8(c.T1);
	    c.T1 = c.T1 + 1u;
	    c.A1 = c.A1 + c.A3;
	    mem.WriteU8(c.A2, (byte)(c.V0));
	    c.A2 = c.A2 + 1u;
	    c.V0 = mem.ReadU8(c.T1);
	    c.T1 = c.T1 + 1u;
	    mem.WriteU8(c.A2, (byte)(c.V0));
	    c.A2 = c.A2 + 1u;
	    c.V0 = mem.ReadU8(c.T1);
	    c.T1 = c.T1 + 1u;
	    mem.WriteU8(c.A2, (byte)(c.V0));
	    c.A2 = c.A2 + 1u;
	    c.V0 = mem.ReadU8(c.T1);
	    c.T1 = c.T1 + 1u;
	    mem.WriteU8(c.A2, (byte)(c.V0));
	    c.V0 = mem.ReadU8(c.T1);
	    mem.WriteU8(c.A2 + 1u, (byte)(c.V0));
	    c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
	    if(c.V0 == 0u) {
	        break;
	    }
	    c.T1 = c.T1 + 1u;
	}
	c.T1 = c.T1 + 1u;
	c.V0 = c.S1;
	c.V1 = mem.ReadU16(c.S2);
	// Adds the width and the extra for a space to the caller's cursor.
	c.A0 = c.A0 + c.S3;
	c.V1 = c.V1 + c.A0;
	mem.WriteU16(c.S2, (ushort)(c.V1));
	c.RA = mem.ReadU32(c.SP + 40u);
	c.S5 = mem.ReadU32(c.SP + 36u);
	c.S4 = mem.ReadU32(c.SP + 32u);
	c.S3 = mem.ReadU32(c.SP + 28u);
	c.S2 = mem.ReadU32(c.SP + 24u);
	c.S1 = mem.ReadU32(c.SP + 20u);
	c.S0 = mem.ReadU32(c.SP + 16u);
	c.SP = c.SP + 48u;
    }
}
