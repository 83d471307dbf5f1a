/*
 * Runs a step routine for the entity whose address arrives in A0, with the halfword at offset 44
 * as its step counter. Step 0 initializes the entity, sets a signed value at offset 8 whose sign
 * follows bit 0 of the flags at offset 48, then does step 1's work too. Step 1 calls a dispatcher
 * target and AnimateEntity, then advances the step once offset 2 plus a global halfword crosses
 * 256 in the direction of that sign. Step 2 pins that sum to 256 and stores 98 or 100 at offset
 * 86.
 */
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo5
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityUnkId1C_rbo5(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Opens a 24-byte frame that saves S0 and RA, because S0 holds the entity pointer across
        // the calls below; L4 restores both.
        c.SP = c.SP - 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        c.V1 = p.ReadU16(c.S0 + 44);
        c.V0 = (uint)unchecked(1);
        // Step 1 skips initialization and goes straight to the dispatcher call and animation after
        // this block.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < (int)unchecked((uint)(2)) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < (int)unchecked((uint)(2)) ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L4;
                }
            }
            else
            {
                // For steps of 2 or more, exactly 2 jumps to L2 with 256 in V0, and any larger
                // step just returns.
                c.V0 = (uint)unchecked(2);
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)unchecked(256);
                    goto L2;
                }
                c.V0 = (uint)unchecked(256);
                goto L4;
            }
            c.A0 = (uint)unchecked(2149056512);
            c.A0 = c.A0 + (uint)unchecked((short)(1132));
            c.RA = (uint)unchecked(2149269764);
            InitializeEntity_rbo5(c, m);
            // Only the low 16 bits, 0xFC00, reach offset 30 because the write is a halfword.
            c.V0 = (uint)unchecked(4294966272);
            p.WriteU16(c.S0 + 30, (ushort)c.V0);
            c.V0 = p.ReadU8(c.S0 + 25);
            c.V1 = p.ReadU16(c.S0 + 48);
            c.V0 = c.V0 | (uint)unchecked(4);
            c.V1 = c.V1 & (uint)unchecked(1);
            // When bit 0 of offset 48 is set, offset 86 gets 100 and offset 8 gets the negative
            // 0xFFFF8000. When it is clear, they get 98 and 0x8000.
            if (c.V1 == 0u)
            {
                p.WriteU8(c.S0 + 25, (byte)c.V0);
            }
            else
            {
                p.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = (uint)unchecked(100);
                p.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = (uint)unchecked(4294934528);
                goto L0;
            }
            c.V0 = (uint)unchecked(98);
            p.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = (uint)unchecked(32768);
            L0:
            p.WriteU32(c.S0 + 8, c.V0);
            c.V0 = (uint)unchecked(94);
            p.WriteU16(c.S0 + 36, (ushort)c.V0);
        }
        c.RA = (uint)unchecked(2149269844);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)unchecked(2149290172));
        c.V0 = p.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & (uint)unchecked(1);
        c.A0 = (uint)unchecked(2149056512);
        c.A0 = c.A0 + (uint)unchecked((short)(1508));
        // Bit 0 of offset 48 also picks which of two table entries, 8 bytes apart, AnimateEntity
        // receives, with the entity in A1.
        if (c.V0 != 0u)
        {
            c.A0 = (uint)unchecked(2149056512);
            c.A0 = c.A0 + (uint)unchecked((short)(1516));
        }
        c.A1 = c.S0;
        c.RA = (uint)unchecked(2149269888);
        AnimateEntity_rbo5(c, m);
        c.V0 = (uint)unchecked((short)(p.ReadU16(c.S0 + 2)));
        c.V1 = (uint)unchecked(2147942400);
        c.V1 = (uint)unchecked((short)(p.ReadU16(c.V1 + 12430)));
        c.A0 = p.ReadU32(c.S0 + 8);
        // When offset 8 is zero or negative, the step advances while the sum is under 256. When it
        // is positive, the step advances once the sum reaches 257. For example, 200 + 60 = 260
        // advances a positive entity but not a negative one.
        if ((int)c.A0 <= unchecked((int)(0)))
        {
            c.V0 = c.V0 + c.V1;
        }
        else
        {
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 < (int)unchecked((uint)(257)) ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L4;
            }
            goto L1;
        }
        c.V0 = (uint)((int)c.V0 < (int)unchecked((uint)(256)) ? 1 : 0);
        if (c.V0 == 0u)
        {
            goto L4;
        }
        L1:
        c.V0 = p.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + (uint)unchecked(1);
        p.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L4;
        L2:
        c.A0 = (uint)unchecked(2147942400);
        c.A0 = p.ReadU16(c.A0 + 12430);
        c.V1 = p.ReadU16(c.S0 + 48);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & (uint)unchecked(1);
        if (c.V1 == 0u)
        {
            p.WriteU16(c.S0 + 2, (ushort)c.V0);
        }
        else
        {
            p.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = (uint)unchecked(100);
            goto L3;
        }
        c.V0 = (uint)unchecked(98);
        L3:
        p.WriteU16(c.S0 + 86, (ushort)c.V0);
        L4:
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
