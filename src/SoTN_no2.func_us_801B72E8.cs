/*
 * Updates the record passed in A0 according to its step (+44) and substep (+46), keeping the
 * constants 1 and 2 in S1 and S2 for substep comparisons. Step 0 fills fields from a 12-byte table
 * entry chosen by the low four bits of +48, then sets the next step to that index plus one.
 * Indexes 0, 1 and 2 therefore lead to steps 1, 2 and 3, while higher indexes lead to steps with
 * no handler. Steps 1 to 3 call MoveEntity_no2 and the routine at 2149301340 with the word stored
 * at +128, and call DestroyEntity_no2 on the paths that end the record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B72E8(CpuContext c, IMemory m)
    {
        PSMemory r = (PSMemory)m;
        // The 32-byte frame holds S0, S1, S2 and RA at offsets 16, 20, 24 and 28, and block9
        // restores all four.
        c.SP -= 32u; r.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        r.WriteU32(c.SP + 28u, c.RA);
        r.WriteU32(c.SP + 24u, c.S2);
        r.WriteU32(c.SP + 20u, c.S1);
        // Step 0 goes to block0, 1 to the code after block0, 2 to block1 and 3 to block3. Any
        // other step returns without changes.
        c.V1 = r.ReadU16(c.S0 + 44u);
        c.S1 = 1u;
        if (c.V1 == c.S1)
        {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        }
        else
        {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        if (c.V0 == 0u)
        {
        c.S2 = 2u;
        }
        else
        {
        c.S2 = 2u;
        if (c.V1 != 0u)
        {
        goto block9;
        }
        goto block0;
        }
        if (c.V1 == c.S2)
        {
        c.V0 = 3u;
        goto block1;
        }
        c.V0 = 3u;
        if (c.V1 != c.V0)
        {
        goto block9;
        }
        goto block3;
block0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2104u;
        c.RA = 2149282640u;
        InitializeEntity_no2(c, m);
        c.A0 = r.ReadU16(c.S0 + 48u);
        c.V0 = 2149056512u;
        c.V0 = c.V0 + 3832u;
        c.A0 = c.A0 & 15u; 
        // The entry offset is the index times 3 times 4; for example, index 2 lands 24 bytes into
        // the table at base plus 3832.
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        // From the entry, halfword +4 plus 550 goes to +22, byte +6 to +24, halfwords +0 and +2 to
        // +84 and +90, and word +8 to +128 for the later routine calls.
        c.V0 = r.ReadU16(c.V1 + 4u);
        c.V0 = c.V0 + 550u;
        r.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = r.ReadU8(c.V1 + 6u);
        r.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = r.ReadU16(c.V1 + 0u);
        r.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = r.ReadU16(c.V1 + 2u);
        r.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = r.ReadU32(c.V1 + 8u);
        c.V1 = r.ReadU16(c.S0 + 48u);
        c.A0 = c.A0 + 1u;
        r.WriteU16(c.S0 + 44u, (ushort)c.A0);
        r.WriteU32(c.S0 + 128u, c.V0);
        // The high byte of +48 is stored in +36 only when it is nonzero. For example, a parameter
        // of 770 stores 3 there and, through its low bits of 2, sets step 3.
        c.V0 = c.V1 & 65280u;
        if (c.V0 == 0u)
        {
        c.V0 = c.V0 >> 8;
        }
        else
        {
        c.V0 = c.V0 >> 8;
        r.WriteU16(c.S0 + 36u, (ushort)c.V0);
        }
        c.V0 = r.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 240u;
        // If any of bits 4 to 7 are set, the +22 and +24 values taken from the entry are replaced
        // with 33183 and 16, and +20 is set to 1.
        if (c.V0 == 0u)
        {
        c.V0 = 33183u;
        goto block9;
        }
        c.V0 = 33183u;
        r.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = 16u;
        r.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 1u;
        r.WriteU16(c.S0 + 20u, (ushort)c.V0);
        goto block9;
        }
        c.RA = 2149282812u;
        MoveEntity_no2(c, m);
        c.A1 = (uint)c.S0;
        c.A0 = r.ReadU32(c.S0 + 128u);
        c.V0 = 4294901760u;
        // The word at +12 is set to 4294901760 on every call of this step, before the routine
        // runs.
        r.WriteU32(c.S0 + 12u, c.V0);
        c.RA = 2149282832u;
        Dispatcher.Call(c, m, 2149301340u);
        // A zero result destroys the record; a nonzero one keeps it for the next call.
        if (c.V0 != 0u)
        {
        goto block9;
        }
        goto block4;
block1:
        c.RA = 2149282856u;
        MoveEntity_no2(c, m);
        c.V1 = r.ReadU16(c.S0 + 46u);
        c.V0 = 4294901760u;
        // Substep 0 waits for a zero result from the routine. It then sets +26 and +28 to 256 and
        // byte +108 to 128, ORs 11 into +25 and moves to substep 1.
        if (c.V1 == 0u)
        {
        r.WriteU32(c.S0 + 12u, c.V0);
        }
        else
        {
        r.WriteU32(c.S0 + 12u, c.V0);
        if (c.V1 != c.S1)
        {
        goto block9;
        }
        goto block2;
        }
        c.A0 = r.ReadU32(c.S0 + 128u);
        c.A1 = (uint)c.S0;
        c.RA = 2149282900u;
        Dispatcher.Call(c, m, 2149301340u);
        if (c.V0 != 0u)
        {
        c.V0 = 256u;
        goto block9;
        }
        c.V0 = 256u;
        c.V1 = r.ReadU16(c.S0 + 46u);
        r.WriteU16(c.S0 + 28u, (ushort)c.V0);
        r.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 128u;
        r.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = r.ReadU8(c.S0 + 25u);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 | 11u;
        r.WriteU8(c.S0 + 25u, (byte)c.V0);
        r.WriteU16(c.S0 + 46u, (ushort)c.V1);
        goto block9;
block2:
        c.V0 = r.ReadU8(c.S0 + 108u);
        // Adding 240 to the byte subtracts 16, so from 128 it reaches zero after 8 calls.
        // Meanwhile +26 and +28 grow by 4 each call, from 256 to 288. At zero the record is
        // destroyed.
        c.V0 = c.V0 + 240u;
        r.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = r.ReadU16(c.S0 + 28u);
        c.V1 = r.ReadU8(c.S0 + 108u);
        c.V0 = c.V0 + 4u;
        r.WriteU16(c.S0 + 28u, (ushort)c.V0);
        if (c.V1 != 0u)
        {
        r.WriteU16(c.S0 + 26u, (ushort)c.V0);
        goto block9;
        }
        r.WriteU16(c.S0 + 26u, (ushort)c.V0);
        goto block4;
block3:
        c.RA = 2149283008u;
        MoveEntity_no2(c, m);
        c.A0 = r.ReadU32(c.S0 + 128u);
        c.A1 = (uint)c.S0;
        c.RA = 2149283020u;
        // Here a zero result destroys the record at once, and a nonzero one runs the substep logic
        // in block5.
        Dispatcher.Call(c, m, 2149301340u);
        if (c.V0 != 0u)
        {
        goto block5;
        }
block4:
        c.A0 = (uint)c.S0;
        c.RA = 2149283036u;
        DestroyEntity_no2(c, m);
        goto block9;
block5:
        c.V1 = r.ReadU16(c.S0 + 46u);
        if (c.V1 == c.S1)
        {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        }
        else
        {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        if (c.V0 != 0u)
        {
        if (c.V1 == 0u)
        {
        c.V0 = 8u;
        goto block6;
        }
        c.V0 = 8u;
        goto block9;
        }
        if (c.V1 != c.S2)
        {
        goto block9;
        }
        goto block8;
block6:
        r.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = r.ReadU16(c.S0 + 46u);
        c.V1 = 128u;
        r.WriteU8(c.S0 + 108u, (byte)c.V1);
        goto block7;
        }
        c.V1 = r.ReadU16(c.S0 + 80u);
        c.V0 = 5u;
        if (c.V1 != c.V0)
        {
        goto block9;
        }
        c.V0 = r.ReadU16(c.S0 + 46u);
block7:
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.S0 + 46u, (ushort)c.V0);
        goto block9;
block8:
        c.V0 = r.ReadU8(c.S0 + 108u);
        c.V0 = c.V0 + 252u;
        r.WriteU8(c.S0 + 108u, (byte)c.V0);
block9:
        c.RA = r.ReadU32(c.SP + 28u);
        c.S2 = r.ReadU32(c.SP + 24u);
        c.S1 = r.ReadU32(c.SP + 20u);
        c.S0 = r.ReadU32(c.SP + 16u);
        c.SP += 32u;
        return;
    }
}
