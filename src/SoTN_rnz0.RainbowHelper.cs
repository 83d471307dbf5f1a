/*
 * Advances one chain record through a state machine kept in its byte at +12. State 0 fills byte
 * triples from a three-byte table entry chosen by the record's index at +13. State 1 may set up a
 * follow-on record from FindFirstUnkPrim_rnz0 that continues 32 past this one. State 2 calls
 * PrimDecreaseBrightness_rnz0 until the record's +34 value turns negative, then resets it. States
 * above 2 do nothing, and EntityLesserDemonFireball calls this for each flagged record on every
 * update.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Recompiled from rnz0 RainbowHelper.
/// </summary>
public static partial class SoTN_rnz0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RainbowHelper(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // The 24-byte frame saves S0 and RA, and S0 holds the record for the whole call.
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        // State dispatch: 1 goes to the spawn step, 0 falls into the fill step, 2 jumps to L0, and
        // any other value returns.
        c.V1 = a.ReadU8(c.S0 + 12);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0) goto L1;
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S0;
                    goto L0;
                }
                c.A0 = c.S0;
                goto L1;
            }
            // The entry address is the table base plus 3*(index-1); index 2 reads the bytes at
            // offsets 7243, 7244 and 7245. Each byte is raised by 32 and written both to +4..+6
            // and to +28..+30.
            c.V1 = a.ReadU8(c.S0 + 13);
            c.V1 = c.V1 - 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 7240);
            c.V1 = a.ReadU8(c.S0 + 13);
            c.V0 = c.V0 + 32;
            c.V1 = c.V1 - 1;
            a.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 7241);
            c.V1 = a.ReadU8(c.S0 + 13);
            c.V0 = c.V0 + 32;
            c.V1 = c.V1 - 1;
            a.WriteU8(c.S0 + 5, (byte)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 7242);
            c.V1 = a.ReadU8(c.S0 + 13);
            c.V0 = c.V0 + 32;
            a.WriteU8(c.S0 + 6, (byte)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 7240);
            c.V1 = a.ReadU8(c.S0 + 13);
            c.V0 = c.V0 + 32;
            a.WriteU8(c.S0 + 28, (byte)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 7241);
            c.V1 = a.ReadU8(c.S0 + 13);
            c.V0 = c.V0 + 32;
            a.WriteU8(c.S0 + 29, (byte)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 7242);
            c.V0 = c.V0 + 32;
            a.WriteU8(c.S0 + 30, (byte)c.V0);
            // The same triples are copied on to +16..+18 and +40..+42, and then the state advances
            // to 1.
            c.A0 = a.ReadU8(c.S0 + 4);
            c.A1 = a.ReadU8(c.S0 + 5);
            c.A2 = a.ReadU8(c.S0 + 6);
            c.A3 = a.ReadU8(c.S0 + 28);
            c.T0 = a.ReadU8(c.S0 + 29);
            c.V0 = a.ReadU8(c.S0 + 12);
            c.V1 = a.ReadU8(c.S0 + 30);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.S0 + 16, (byte)c.A0);
            a.WriteU8(c.S0 + 17, (byte)c.A1);
            a.WriteU8(c.S0 + 18, (byte)c.A2);
            a.WriteU8(c.S0 + 40, (byte)c.A3);
            a.WriteU8(c.S0 + 41, (byte)c.T0);
            a.WriteU8(c.S0 + 42, (byte)c.V1);
            a.WriteU8(c.S0 + 12, (byte)c.V0);
            goto L1;
        }
        // Spawning happens only while the signed halfword at +22 is below 240; otherwise the
        // record stays in state 1 and is retried on the next call.
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 22);
        c.V0 = (uint)((int)c.V0 < 240 ? 1 : 0);
        if (c.V0 == 0) goto L1;
        // FindFirstUnkPrim_rnz0 receives the +124 word of a structure whose address is read from a
        // fixed location. A zero result skips the copy, but the state still advances.
        c.V0 = 2147942400U;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.A0 = a.ReadU32(c.V0 + 124);
        c.RA = 2149309728U;
        FindFirstUnkPrim_rnz0(c, m);
        c.A0 = c.V0;
        if (c.A0 == 0)
        {
            c.V0 = 2;
        }
        else
        {
            c.V0 = 2;
            a.WriteU8(c.A0 + 43, (byte)c.V0);
            // The new record copies +8, +20, +32 and +44 and takes S0's +34 and +46 as its +10 and
            // +22. It then adds 32 for its own +34 and +46, so with +34 = 100 the new one spans
            // 100 to 132.
            c.V0 = a.ReadU16(c.S0 + 8);
            a.WriteU16(c.A0 + 8, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 20);
            a.WriteU16(c.A0 + 20, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 32);
            a.WriteU16(c.A0 + 32, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44);
            a.WriteU16(c.A0 + 44, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 34);
            a.WriteU16(c.A0 + 10, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 46);
            a.WriteU16(c.A0 + 22, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 10);
            c.V1 = a.ReadU16(c.A0 + 22);
            c.V0 = c.V0 + 32;
            c.V1 = c.V1 + 32;
            a.WriteU16(c.A0 + 34, (ushort)c.V0);
            a.WriteU16(c.A0 + 46, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S0 + 38);
            a.WriteU16(c.A0 + 38, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 50);
            a.WriteU16(c.A0 + 50, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 24);
            a.WriteU8(c.A0 + 24, (byte)c.V0);
            // The index at +13 steps by one and wraps from 7 back to 1, so values cycle from 1
            // through 6; 6 becomes 1.
            c.V0 = a.ReadU8(c.S0 + 13);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.A0 + 13, (byte)c.V0);
            c.V0 = a.ReadU8(c.A0 + 13);
            c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                a.WriteU8(c.A0 + 13, (byte)c.V0);
            }
        }
        // The state moves to 2 whether or not a record was found.
        c.V0 = a.ReadU8(c.S0 + 12);
        c.V0 = c.V0 + 1;
        a.WriteU8(c.S0 + 12, (byte)c.V0);
        goto L1;
        L0:
        c.A1 = 5;
        c.RA = 2149309944U;
        PrimDecreaseBrightness_rnz0(c, m);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 34);
        if ((int)c.V0 >= 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            a.WriteU8(c.S0 + 12, (byte)0);
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            a.WriteU8(c.S0 + 43, (byte)0);
        }
        L1:
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
