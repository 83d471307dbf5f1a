/*
 * Drives a chain of 52-byte nodes owned by one entity, and separately steps a frame script. The
 * update method keeps a step counter at entity offset 44. Step 0 gets a chain index through a
 * function pointer, then seeds each node's position, velocity and timer from a 28-byte parameter
 * record. Step 1 enables more nodes every few calls, and from step 1 on each call also moves every
 * node whose bit 3 at offset 50 is clear, using motion mode 0, 1 or 2 from the record. When no
 * node is left moving, or no chain was obtained, DestroyEntity_tt_005 runs an optional callback
 * and zeroes the entity.
 */
using System;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_tt_005
    {
        /// <summary>
        /// Takes the entity in A0 and keeps it in S3 for the whole call, with the selected
        /// parameter record in S4 and the node cursor in S0. All eight saved registers and RA are
        /// restored at L16 on every exit path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TT_005_UpdateSubEntityUseItem(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 72u;
mem.WriteU32(c.SP + 44u, c.S3);
c.S3 = c.A0;
mem.WriteU32(c.SP + 64u, c.RA);
mem.WriteU32(c.SP + 60u, c.S7);
mem.WriteU32(c.SP + 56u, c.S6);
mem.WriteU32(c.SP + 52u, c.S5);
mem.WriteU32(c.SP + 48u, c.S4);
mem.WriteU32(c.SP + 40u, c.S2);
mem.WriteU32(c.SP + 36u, c.S1);
mem.WriteU32(c.SP + 32u, c.S0);
// The record index at offset 48 is scaled by 28 (x8, minus one, x4), so index 3 selects the record
// 84 bytes past the table base.
c.V1 = (uint)(short)mem.ReadU16(c.S3 + 48u);
c.S7 = mem.ReadU16(c.S3 + 2u);
c.S6 = mem.ReadU16(c.S3 + 6u);
c.V0 = c.V1 << 3;
c.V0 -= c.V1;
c.V0 <<= 2;
c.V1 = 2148990976u;
c.V1 += 9420u;
c.S4 = c.V0 + c.V1;
// The step value picks the entry point: 0 runs setup, 1 goes to the release block at L8, and 2
// goes straight to the motion loop at L9. Any other value returns without doing anything.
c.V1 = mem.ReadU16(c.S3 + 44u);
c.V0 = 1u;
if (c.V1 == c.V0) {
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    goto L8;
}
c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
if (c.V0 != 0u) {
    if (c.V1 == 0u) {
        c.A0 = 17u;
        goto L0;
    }
    c.A0 = 17u;
    goto L16;
}
c.V0 = 2u;
if (c.V1 != c.V0) goto L16;
goto L9;
L0:
c.A1 = (uint)(short)mem.ReadU16(c.S4 + 0u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14368u);
c.A1 += 1u;
c.RA = 2149023796u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 <<= 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V1 = 0xffffffffu;
if (c.V0 != c.V1) {
    mem.WriteU32(c.S3 + 100u, c.V0);
    goto L3;
}
mem.WriteU32(c.S3 + 100u, c.V0);
goto L15;
L1:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = mem.ReadU16(c.S0 + 50u);
mem.WriteU8(c.S0 + 12u, (byte)(0u & 0xFF));
mem.WriteU16(c.S0 + 8u, (ushort)(0u & 0xFFFFu));
mem.WriteU16(c.S0 + 10u, (ushort)(0u & 0xFFFFu));
c.V0 &= 0xfff7u;
mem.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFFu));
goto L7;
L2:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = mem.ReadU16(c.S0 + 50u);
mem.WriteU8(c.S0 + 12u, (byte)(0u & 0xFF));
mem.WriteU16(c.S0 + 8u, (ushort)(0u & 0xFFFFu));
mem.WriteU16(c.S0 + 10u, (ushort)(0u & 0xFFFFu));
c.V0 &= 0xfff7u;
mem.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFFu));
goto L14;
L3:
c.V0 = c.S7 << 16;
c.S5 = (uint)((int)c.V0 >> 16);
c.V1 = mem.ReadU32(c.S3 + 100u);
c.A0 = mem.ReadU32(c.S4 + 24u);
c.V0 = c.V1 << 1;
c.V0 += c.V1;
c.V0 <<= 2;
c.V0 += c.V1;
c.V0 <<= 2;
c.V1 = 2148007936u;
c.V1 += 28652u;
c.S0 = c.V0 + c.V1;
// The word copied to entity offset 52 carries the flag that DestroyEntity_tt_005 tests before
// running its callback.
mem.WriteU32(c.S3 + 52u, c.A0);
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = mem.ReadU16(c.S4 + 20u);
c.V0 += 8u;
mem.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFFu));
c.V0 = mem.ReadU16(c.S4 + 18u);
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 0x33fc);
c.A0 = mem.ReadU32(c.S0 + 0u);
c.V0 += c.V1;
// The link is read before the branch, so the terminator is detected only after offsets 50 and 38
// have already been written on it.
if (c.A0 == 0u) {
    mem.WriteU16(c.S0 + 38u, (ushort)(c.V0 & 0xFFFFu));
    goto L1;
}
mem.WriteU16(c.S0 + 38u, (ushort)(c.V0 & 0xFFFFu));
// Offsets 18 and 22 are the upper halves of the little-endian 32-bit words at 16 and 20. Zeroing
// halves 16 and 20 starts each node at whole-pixel positions, with the velocity words at 24 and 28
// in the same 16.16 scale.
mem.WriteU16(c.S0 + 18u, (ushort)(c.S7 & 0xFFFFu));
mem.WriteU16(c.S0 + 22u, (ushort)(c.S6 & 0xFFFFu));
mem.WriteU16(c.S0 + 20u, (ushort)(0u & 0xFFFFu));
mem.WriteU16(c.S0 + 16u, (ushort)(0u & 0xFFFFu));
// Record mode 1 falls through to the block after this if-chain, 0 runs the block below, 2 jumps to
// L4, and any other value keeps the plain spawn position.
c.V1 = (uint)(short)mem.ReadU16(c.S4 + 6u);
c.V0 = 1u;
if (c.V1 == c.V0) {
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
} else {
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    if (c.V0 != 0u) {
        if (c.V1 != 0u) goto L6;
    } else {
        c.V0 = 2u;
        if (c.V1 != c.V0) goto L6;
        goto L4;
    }
    // Mode 0 places the node 4 left of the spawn x when entity offset 20 is nonzero and 4 right
    // when it is zero, then 26 above in y.
    c.V0 = mem.ReadU16(c.S3 + 20u);
    if (c.V0 != 0u) {
        c.V0 = c.S5 - 4u;
    } else {
        c.V0 = c.S5 - 4u;
        c.V0 = c.S5 + 4u;
    }
    mem.WriteU16(c.S0 + 18u, (ushort)(c.V0 & 0xFFFFu));
    c.V0 = c.S6 - 26u;
    mem.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0xFFFFu));
    c.RA = 2149024088u;
    SoTN_main.rand(c, m);
    c.V1 = c.V0;
    if ((int)c.V1 >= 0) {
        // Adding 8191 before the shift for negative values makes this a truncating remainder. For
        // r = 10000, 10000 % 8192 = 1808, minus 4096 gives -2288, and times 16 gives x velocity
        // -36608.
        c.V0 = (uint)((int)c.V0 >> 13);
    } else {
        c.V0 = (uint)((int)c.V0 >> 13);
        c.V0 = c.V1 + 8191u;
        c.V0 = (uint)((int)c.V0 >> 13);
    }
    c.V0 <<= 13;
    c.V0 = c.V1 - c.V0;
    c.V0 -= 4096u;
    c.V0 <<= 4;
    mem.WriteU32(c.S0 + 24u, c.V0);
    mem.WriteU32(c.S0 + 28u, 0u);
    goto L6;
}
// Mode 1 centres the node 24 right of the spawn x when offset 20 is nonzero and 24 left when it is
// zero, and 16 below in y.
c.V0 = mem.ReadU16(c.S3 + 20u);
if (c.V0 != 0u) {
    c.S2 = c.S5 + 24u;
} else {
    c.S2 = c.S5 + 24u;
    c.S2 = c.S5 - 24u;
}
c.S1 = c.S6 + 16u;
c.RA = 2149024164u;
SoTN_main.rand(c, m);
c.V1 = c.V0;
if ((int)c.V1 >= 0) {
    c.A0 = c.S2 - 8u;
} else {
    c.A0 = c.S2 - 8u;
    c.V0 = c.V1 + 15u;
}
// r % 16 widens the x spread, so the final x lies from S2-8 to S2+7 for non-negative rand results.
c.V0 = (uint)((int)c.V0 >> 4);
c.V0 <<= 4;
c.V0 = c.V1 - c.V0;
c.V0 = c.A0 + c.V0;
mem.WriteU16(c.S0 + 18u, (ushort)(c.V0 & 0xFFFFu));
mem.WriteU16(c.S0 + 22u, (ushort)(c.S1 & 0xFFFFu));
c.RA = 2149024208u;
SoTN_main.rand(c, m);
c.V1 = c.V0;
if ((int)c.V1 >= 0) {
    c.V0 = (uint)((int)c.V0 >> 13);
} else {
    c.V0 = (uint)((int)c.V0 >> 13);
    c.V0 = c.V1 + 8191u;
    c.V0 = (uint)((int)c.V0 >> 13);
}
c.V0 <<= 13;
c.V0 = c.V1 - c.V0;
c.V0 -= 4096u;
c.V0 <<= 4;
mem.WriteU32(c.S0 + 24u, c.V0);
c.RA = 2149024252u;
SoTN_main.rand(c, m);
c.V1 = c.V0;
if ((int)c.V1 < 0) {
    c.V0 = c.V1 + 4095u;
}
// For r = 5000, 5000 % 4096 = 904, plus 6144 gives 7048. Negated and times 16, that stores a y
// velocity of -112768.
c.V0 = (uint)((int)c.V0 >> 12);
c.V0 <<= 12;
c.V0 = c.V1 - c.V0;
c.V0 += 6144u;
c.V0 = 0u - c.V0;
c.V0 <<= 4;
mem.WriteU32(c.S0 + 28u, c.V0);
// Mode 1 nodes get a 45-call lifetime at offset 36, which L5 stores.
c.V0 = 45u;
goto L5;
L4:
c.V0 = mem.ReadU16(c.S3 + 20u);
if (c.V0 != 0u) {
    c.V0 = c.S5 - 14u;
} else {
    c.V0 = c.S5 - 14u;
    c.V0 = c.S5 + 14u;
}
c.S1 = c.S6 - 8u;
mem.WriteU16(c.S0 + 18u, (ushort)(c.V0 & 0xFFFFu));
mem.WriteU16(c.S0 + 22u, (ushort)(c.S1 & 0xFFFFu));
c.RA = 2149024340u;
SoTN_main.rand(c, m);
c.V1 = c.V0;
if ((int)c.V1 >= 0) {
    c.V0 = (uint)((int)c.V0 >> 11);
} else {
    c.V0 = (uint)((int)c.V0 >> 11);
    c.V0 = c.V1 + 2047u;
    c.V0 = (uint)((int)c.V0 >> 11);
}
c.V0 <<= 11;
c.V0 = c.V1 - c.V0;
// The horizontal speed is (r % 2048) * 16. The negated value is written back only when offset 20
// is nonzero, so the zero case keeps the positive speed.
c.V1 = c.V0 << 4;
mem.WriteU32(c.S0 + 24u, c.V1);
c.V0 = mem.ReadU16(c.S3 + 20u);
if (c.V0 == 0u) {
    c.V0 = 0u - c.V1;
} else {
    c.V0 = 0u - c.V1;
    mem.WriteU32(c.S0 + 24u, c.V0);
}
c.RA = 2149024404u;
SoTN_main.rand(c, m);
c.V1 = c.V0;
if ((int)c.V1 >= 0) {
    c.V0 = (uint)((int)c.V0 >> 12);
} else {
    c.V0 = (uint)((int)c.V0 >> 12);
    c.V0 = c.V1 + 4095u;
    c.V0 = (uint)((int)c.V0 >> 12);
}
c.V0 <<= 12;
c.V0 = c.V1 - c.V0;
c.V0 += 2048u;
c.V0 = 0u - c.V0;
c.V0 <<= 4;
mem.WriteU32(c.S0 + 28u, c.V0);
// Mode 2 nodes get a 40-call lifetime.
c.V0 = 40u;
L5:
mem.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
L6:
c.V0 = mem.ReadU16(c.S0 + 18u);
c.V1 = mem.ReadU16(c.S0 + 22u);
mem.WriteU16(c.S0 + 8u, (ushort)(c.V0 & 0xFFFFu));
mem.WriteU16(c.S0 + 10u, (ushort)(c.V1 & 0xFFFFu));
c.V0 = mem.ReadU8(c.S4 + 12u);
mem.WriteU8(c.S0 + 4u, (byte)(c.V0 & 0xFF));
c.V0 = mem.ReadU8(c.S4 + 14u);
mem.WriteU8(c.S0 + 5u, (byte)(c.V0 & 0xFF));
c.V0 = mem.ReadU8(c.S4 + 16u);
mem.WriteU8(c.S0 + 6u, (byte)(c.V0 & 0xFF));
c.V0 = mem.ReadU8(c.S4 + 8u);
mem.WriteU8(c.S0 + 12u, (byte)(c.V0 & 0xFF));
c.V0 = mem.ReadU8(c.S4 + 10u);
mem.WriteU8(c.S0 + 13u, (byte)(c.V0 & 0xFF));
c.S0 = mem.ReadU32(c.S0 + 0u);
} // while L3
L7:
c.V0 = mem.ReadU16(c.S3 + 44u);
c.V0 += 1u;
mem.WriteU16(c.S3 + 44u, (ushort)(c.V0 & 0xFFFFu));
L8:
c.V0 = mem.ReadU16(c.S3 + 130u);
c.V0 -= 1u;
mem.WriteU16(c.S3 + 130u, (ushort)(c.V0 & 0xFFFFu));
c.V0 <<= 16;
if ((int)c.V0 <= 0) {
    c.A0 = 0u;
    c.V0 = mem.ReadU32(c.S3 + 100u);
    // Walks past the nodes already enabled, counted at entity offset 128, to reach the first one
    // still held back.
    c.A1 = (uint)(short)mem.ReadU16(c.S3 + 128u);
    c.V1 = c.V0 << 1;
    c.V1 += c.V0;
    c.V1 <<= 2;
    c.V1 += c.V0;
    c.V1 <<= 2;
    c.V0 = 2148007936u;
    c.V0 += 28652u;
    if ((int)c.A1 <= 0) {
        c.S0 = c.V1 + c.V0;
    } else {
        c.S0 = c.V1 + c.V0;
        c.V1 = c.A1;
        do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.S0 = mem.ReadU32(c.S0 + 0u);
        c.A0 += 1u;
        c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
        } while (c.V0 != 0u);
    }
    // Clears bit 3 on the next group of nodes, whose size comes from record offset 2. A size of
    // zero or less enables none.
    c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2u);
    if ((int)c.V0 <= 0) {
        c.A0 = 0u;
    } else {
        c.A0 = 0u;
        do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 50u);
        c.A0 += 1u;
        c.V0 &= 0xfff7u;
        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2u);
        c.S0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
        } while (c.V0 != 0u);
    }
    // Adds the group size to the enabled count. Once that count reaches the record's node total at
    // offset 0, the step advances to 2.
    c.V0 = mem.ReadU16(c.S3 + 128u);
    c.V1 = mem.ReadU16(c.S4 + 2u);
    c.V0 += c.V1;
    mem.WriteU16(c.S3 + 128u, (ushort)(c.V0 & 0xFFFFu));
    c.V0 <<= 16;
    c.V1 = (uint)(short)mem.ReadU16(c.S4 + 0u);
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
    if (c.V0 == 0u) {
        c.V0 = mem.ReadU16(c.S3 + 44u);
        c.V0 += 1u;
        mem.WriteU16(c.S3 + 44u, (ushort)(c.V0 & 0xFFFFu));
    }
    c.V0 = mem.ReadU16(c.S4 + 4u);
    mem.WriteU16(c.S3 + 130u, (ushort)(c.V0 & 0xFFFFu));
}
L9:
c.V0 = mem.ReadU32(c.S3 + 100u);
mem.WriteU16(c.S3 + 126u, (ushort)(0u & 0xFFFFu));
c.V1 = c.V0 << 1;
c.V1 += c.V0;
c.V1 <<= 2;
c.V1 += c.V0;
c.V1 <<= 2;
c.V0 = 2148007936u;
c.V0 += 28652u;
c.S0 = c.V1 + c.V0;
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = mem.ReadU32(c.S0 + 0u);
if (c.V0 == 0u) goto L2;
// Reloads the integer position from the display fields, so the fraction halves at 16 and 20
// persist between calls.
c.V0 = mem.ReadU16(c.S0 + 8u);
c.V1 = mem.ReadU16(c.S0 + 10u);
mem.WriteU16(c.S0 + 18u, (ushort)(c.V0 & 0xFFFFu));
mem.WriteU16(c.S0 + 22u, (ushort)(c.V1 & 0xFFFFu));
c.V1 = (uint)(short)mem.ReadU16(c.S4 + 6u);
c.V0 = 1u;
if (c.V1 == c.V0) {
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
} else {
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    if (c.V0 != 0u) {
        if (c.V1 != 0u) goto L13;
    } else {
        c.V0 = 2u;
        if (c.V1 != c.V0) goto L13;
        goto L10;
    }
    // Mode 0 motion adds both velocities to the 16.16 positions. Each call, x velocity shrinks
    // toward zero by 4096 and y velocity drops by 8192.
    c.V0 = mem.ReadU16(c.S0 + 50u);
    c.V0 &= 8u;
    if (c.V0 != 0u) {
        c.A1 = 4096u;
        goto L13;
    }
    c.A1 = 4096u;
    c.A0 = mem.ReadU32(c.S0 + 24u);
    c.V0 = mem.ReadU32(c.S0 + 16u);
    c.A2 = mem.ReadU32(c.S0 + 24u);
    c.V1 = mem.ReadU32(c.S0 + 20u);
    c.A3 = mem.ReadU32(c.S0 + 28u);
    c.V0 = c.V0 + c.A2;
    c.V1 = c.V1 + c.A3;
    mem.WriteU32(c.S0 + 16u, c.V0);
    mem.WriteU32(c.S0 + 20u, c.V1);
    c.RA = 2149024976u;
    // For x velocity 20000 this returns 15904. For -3000 it returns 0, because adding 4096 would
    // cross zero.
    func_8017887C(c, m);
    mem.WriteU32(c.S0 + 24u, c.V0);
    c.V0 = mem.ReadU32(c.S0 + 28u);
    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 22u);
    c.V0 -= 8192u;
    // A mode 0 node stops moving, with bit 3 set, once its integer y becomes negative.
    goto L12;
}
c.V0 = mem.ReadU16(c.S0 + 50u);
c.V0 &= 8u;
if (c.V0 != 0u) goto L13;
c.V0 = mem.ReadU32(c.S0 + 16u);
c.A0 = mem.ReadU32(c.S0 + 24u);
c.V1 = mem.ReadU32(c.S0 + 20u);
c.A1 = mem.ReadU32(c.S0 + 28u);
c.V0 = c.V0 + c.A0;
mem.WriteU32(c.S0 + 16u, c.V0);
c.V0 = mem.ReadU32(c.S0 + 28u);
c.V1 = c.V1 + c.A1;
mem.WriteU32(c.S0 + 20u, c.V1);
c.V1 = mem.ReadU16(c.S0 + 36u);
// Mode 1 adds 8192 to y velocity and counts down the lifetime at offset 36. The node stops once
// the count drops below zero, 46 calls after a start of 45.
c.V0 = c.V0 + 8192u;
goto L11;
L10:
c.V0 = mem.ReadU16(c.S0 + 50u);
c.V0 &= 8u;
if (c.V0 != 0u) goto L13;
c.V0 = mem.ReadU32(c.S0 + 16u);
c.V1 = mem.ReadU32(c.S0 + 24u);
c.V0 = c.V0 + c.V1;
mem.WriteU32(c.S0 + 16u, c.V0);
c.V0 = mem.ReadU32(c.S0 + 20u);
c.V1 = mem.ReadU32(c.S0 + 28u);
// Mode 2 also counts bytes 4, 5 and 6 down toward zero, one per call, stopping at zero. Its y
// velocity grows by 6144 each call.
c.A0 = mem.ReadU8(c.S0 + 4u);
c.V0 = c.V0 + c.V1;
if (c.A0 == 0u) {
    mem.WriteU32(c.S0 + 20u, c.V0);
} else {
    mem.WriteU32(c.S0 + 20u, c.V0);
    c.V0 = mem.ReadU8(c.S0 + 4u);
    c.V0 -= 1u;
    mem.WriteU8(c.S0 + 4u, (byte)(c.V0 & 0xFF));
}
c.V0 = mem.ReadU8(c.S0 + 5u);
if (c.V0 != 0u) {
    c.V0 = mem.ReadU8(c.S0 + 5u);
    c.V0 -= 1u;
    mem.WriteU8(c.S0 + 5u, (byte)(c.V0 & 0xFF));
}
c.V0 = mem.ReadU8(c.S0 + 6u);
if (c.V0 != 0u) {
    c.V0 = mem.ReadU8(c.S0 + 6u);
    c.V0 -= 1u;
    mem.WriteU8(c.S0 + 6u, (byte)(c.V0 & 0xFF));
}
c.V0 = mem.ReadU32(c.S0 + 28u);
c.V1 = mem.ReadU16(c.S0 + 36u);
c.V0 += 6144u;
L11:
c.V1 -= 1u;
mem.WriteU16(c.S0 + 36u, (ushort)(c.V1 & 0xFFFFu));
c.V1 <<= 16;
// A negative value in the upper 16 bits marks the node as stopped by setting bit 3. The new y
// velocity is stored either way.
L12:
if ((int)c.V1 >= 0) {
    mem.WriteU32(c.S0 + 28u, c.V0);
} else {
    mem.WriteU32(c.S0 + 28u, c.V0);
    c.V0 = mem.ReadU16(c.S0 + 50u);
    c.V0 |= 8u;
    mem.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFFu));
}
L13:
c.V1 = mem.ReadU16(c.S0 + 18u);
c.V0 = mem.ReadU16(c.S0 + 50u);
c.A0 = mem.ReadU16(c.S0 + 22u);
// (flags >> 3) ^ 1, masked to one bit, is 1 for a node still moving.
c.V0 >>= 3;
c.V0 ^= 1u;
mem.WriteU16(c.S0 + 8u, (ushort)(c.V1 & 0xFFFFu));
mem.WriteU16(c.S0 + 10u, (ushort)(c.A0 & 0xFFFFu));
c.V1 = (uint)(short)mem.ReadU16(c.S3 + 126u);
c.V0 &= 1u;
c.V1 |= c.V0;
mem.WriteU16(c.S3 + 126u, (ushort)(c.V1 & 0xFFFFu));
c.S0 = mem.ReadU32(c.S0 + 0u);
} // while L9
L14:
c.V0 = (uint)(short)mem.ReadU16(c.S3 + 126u);
// A zero flag means every node has stopped, so the entity is destroyed.
if (c.V0 != 0u) goto L16;
L15:
c.A0 = c.S3;
c.RA = 2149025336u;
DestroyEntity_tt_005(c, m);
L16:
c.RA = mem.ReadU32(c.SP + 64u);
c.S7 = mem.ReadU32(c.SP + 60u);
c.S6 = mem.ReadU32(c.SP + 56u);
c.S5 = mem.ReadU32(c.SP + 52u);
c.S4 = mem.ReadU32(c.SP + 48u);
c.S3 = mem.ReadU32(c.SP + 44u);
c.S2 = mem.ReadU32(c.SP + 40u);
c.S1 = mem.ReadU32(c.SP + 36u);
c.S0 = mem.ReadU32(c.SP + 32u);
c.SP += 72u;
        }

        /// <summary>
        /// Advances a frame script for the entity in A0. The script is 4-byte entries at the
        /// pointer in offset 76, indexed by offset 80, with each entry's first halfword as a
        /// duration. The call returns 0, -1 once the script has ended, or -2 after switching
        /// scripts. The A1 and A2 tables are used as described below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80178668(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 8u;
c.A3 = (uint)(short)mem.ReadU16(c.A0 + 82u);
c.T1 = 0u;
c.V0 = 0xffffffffu;
// A stored duration of -1 means the script has ended. Nothing advances, and -1 is returned.
if (c.A3 != c.V0) {
    c.V1 = c.A3;
} else {
    c.V1 = c.A3;
    c.T1 = 0xffffffffu;
    goto L1;
}
if (c.A3 != 0u) {
    c.V0 = c.V1 - 1u;
} else {
    // A duration of zero loads the current entry's duration without advancing.
    c.V0 = c.V1 - 1u;
    c.V0 = mem.ReadU16(c.A0 + 80u);
    c.V1 = mem.ReadU32(c.A0 + 76u);
    c.V0 <<= 2;
    c.V0 += c.V1;
    c.V0 = mem.ReadU16(c.V0 + 0u);
    mem.WriteU16(c.A0 + 82u, (ushort)(c.V0 & 0xFFFFu));
    goto L1;
}
mem.WriteU16(c.A0 + 82u, (ushort)(c.V0 & 0xFFFFu));
c.V0 <<= 16;
// The duration reached zero, so the index steps to the next entry.
if (c.V0 == 0u) {
    c.V0 = mem.ReadU16(c.A0 + 80u);
    c.T0 = c.V0 + 1u;
    mem.WriteU16(c.A0 + 80u, (ushort)(c.T0 & 0xFFFFu));
    c.V0 = mem.ReadU16(c.A0 + 80u);
    c.V1 = mem.ReadU32(c.A0 + 76u);
    c.V0 <<= 2;
    c.A3 = c.V0 + c.V1;
    c.V1 = mem.ReadU16(c.A3 + 0u);
    // A zero duration in the new entry is a jump. Its second halfword becomes the new index, and
    // that entry's duration is loaded.
    if (c.V1 != 0u) {
        c.V0 = 0xffffu;
    } else {
        c.V0 = 0xffffu;
        c.V0 = mem.ReadU16(c.A3 + 2u);
        mem.WriteU16(c.A0 + 80u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = mem.ReadU16(c.A0 + 80u);
        c.V1 = mem.ReadU32(c.A0 + 76u);
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 = mem.ReadU16(c.V0 + 0u);
        mem.WriteU16(c.A0 + 82u, (ushort)(c.V0 & 0xFFFFu));
        goto L1;
    }
    // Duration 0xFFFF ends the script. The index wraps back by one (T0 + 0xFFFF in 16 bits), and
    // the duration is set to -1 so later calls return -1 immediately.
    if (c.V1 != c.V0) {
        c.V0 = c.T0 + c.V1;
    } else {
        c.V0 = c.T0 + c.V1;
        c.T1 = 0xffffffffu;
        mem.WriteU16(c.A0 + 80u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = 0xffffffffu;
        goto L0;
    }
    c.V0 = 0xfffeu;
    // Duration 0xFFFE switches scripts. The second halfword indexes the A2 pointer table, the
    // index resets to 0, and -2 is returned.
    if (c.V1 == c.V0) {
        c.V0 = mem.ReadU16(c.A3 + 2u);
        c.V0 <<= 2;
        c.V0 += c.A2;
        c.V0 = mem.ReadU32(c.V0 + 0u);
        mem.WriteU32(c.A0 + 76u, c.V0);
        c.V0 = mem.ReadU32(c.A0 + 76u);
        mem.WriteU16(c.A0 + 80u, (ushort)(0u & 0xFFFFu));
        c.V0 = mem.ReadU16(c.V0 + 0u);
        c.T1 = 0xfffffffeu;
    } else {
        c.V0 = mem.ReadU16(c.A3 + 0u);
    }
    L0:
    mem.WriteU16(c.A0 + 82u, (ushort)(c.V0 & 0xFFFFu));
}
L1:
if (c.A1 != 0u) {
    c.V0 = mem.ReadU16(c.A0 + 80u);
    c.V1 = mem.ReadU32(c.A0 + 76u);
    c.V0 <<= 2;
    c.V0 += c.V1;
    c.V0 = mem.ReadU16(c.V0 + 2u);
    c.V0 >>= 9;
    c.V0 <<= 2;
    c.A1 += c.V0;
    c.V0 = mem.ReadU8(c.A1 + 0u);
    c.A1 += 1u;
    c.V0 <<= 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    mem.WriteU16(c.A0 + 16u, (ushort)(c.V0 & 0xFFFFu));
    c.V0 = mem.ReadU8(c.A1 + 0u);
    c.A1 += 1u;
    c.V0 <<= 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    mem.WriteU16(c.A0 + 18u, (ushort)(c.V0 & 0xFFFFu));
    c.V0 = mem.ReadU8(c.A1 + 0u);
    mem.WriteU8(c.A0 + 70u, (byte)(c.V0 & 0xFF));
    c.V0 = mem.ReadU8(c.A1 + 1u);
    mem.WriteU8(c.A0 + 71u, (byte)(c.V0 & 0xFF));
}
// The low 9 bits of the second halfword are stored at offset 86 on every call.
c.V0 = mem.ReadU16(c.A0 + 80u);
c.V1 = mem.ReadU32(c.A0 + 76u);
c.V0 <<= 2;
c.V0 += c.V1;
c.V0 = mem.ReadU16(c.V0 + 2u);
c.V0 &= 0x1ffu;
mem.WriteU16(c.A0 + 86u, (ushort)(c.V0 & 0xFFFFu));
c.V0 = c.T1;
c.SP += 8u;
        }

        /// <summary>
        /// Releases the entity in A0 and clears it to zeros.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_tt_005(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 24u;
mem.WriteU32(c.SP + 16u, c.S0);
c.S0 = c.A0;
mem.WriteU32(c.SP + 20u, c.RA);
// When bit 0x800000 of offset 52 is set, the function pointer read from memory is called with the
// chain index from offset 100.
c.V0 = mem.ReadU32(c.S0 + 52u);
c.V1 = 0x800000u;
c.V0 &= c.V1;
if (c.V0 != 0u) {
    c.V0 = 2147745792u;
    c.V0 = mem.ReadU32(c.V0 - 14412u);
    c.A0 = mem.ReadU32(c.S0 + 100u);
    c.RA = 2149025864u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
}
// Writes 47 zero words, clearing the first 188 bytes of the entity.
c.A0 = c.S0;
c.A1 = 47u;
c.V1 = 0u;
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
mem.WriteU32(c.A0 + 0u, 0u);
c.V1 += 1u;
c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
if (c.V0 == 0u) break;
c.A0 += 4u;
} // while
c.A0 += 4u;
c.RA = mem.ReadU32(c.SP + 20u);
c.S0 = mem.ReadU32(c.SP + 16u);
c.SP += 24u;
        }

        /// <summary>
        /// Moves the signed value in A0 toward zero by A1, clamping at zero. A0 = 10000 and A1 =
        /// 4096 give 5904, and A0 = 0 gives 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8017887C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            c.V0 = c.A0;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + c.A1;
                if ((int)c.V0 > 0) {
                    c.V0 = 0u;
                    return;
                }
            } else {
                c.V0 = c.V0 - c.A1;
                if ((int)c.V0 < 0) {
                    c.V0 = 0u;
                }
            }
        }
    }
}
