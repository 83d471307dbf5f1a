/*
 * Splits a 52-byte four-corner record into four smaller records by midpoint subdivision. It
 * recurses until a depth count reaches 1, then copies each finished record into the next node of a
 * linked output chain. Arguments arrive in A0 (source record), A1 (depth count), A2 (first output
 * node) and A3 (scratch space, 144 bytes per level, with deeper levels using the space after it).
 * Each level builds a 3x3 grid of corner values in three parallel tables and fills the edge and
 * centre entries with rounded averages. Index quadruples read from a table at a fixed address then
 * assemble each child. V0 returns the node after the last one written, or 0 once the chain runs
 * out, and every exit restores the saved registers and RA.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using CpuContext = ZalriVel.Runtime.Context.CpuContext;
using IMemory = ZalriVel.Runtime.Memory.IMemory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled {
    public static partial class SoTN_rnz0 {
        [MethodImpl(MethodImplOptions.NoInlining )]
        public static void UnkRecursivePrimFunc2_rnz0(CpuContext c, IMemory m) {
            // Offsets 24 to 63 of the 64-byte frame hold S0 through S7, FP and RA, and offset 16
            // keeps the depth count across the recursive call.
            c.SP = c.SP - 64u;
            m.WriteU32( c.SP + 44u, c.S5);
            // For the whole call, S5 keeps the source record, T4 the remaining depth and T3 the
            // current output node, while S7 takes the scratch pointer.
            c.S5 = c.A0;
            c.T4 = c.A1;
            c.T3 = c.A2;
            m.WriteU32( c.SP + 52u, c.S7);
            c.S7 = c.A3;
            m.WriteU32( c.SP + 60u, c.RA);
            m.WriteU32( c.SP + 56u, c.FP);
            m.WriteU32( c.SP + 48u, c.S6);
            m.WriteU32( c.SP + 40u, c.S4);
            m.WriteU32( c.SP + 36u, c.S3);
            m.WriteU32( c.SP + 32u, c.S2);
            m.WriteU32( c.SP + 28u, c.S1);
            // A null first node does no work and returns 0 through L1. S0 is saved on both paths
            // because L7 restores it on every exit.
            if (c.T3 == 0u) {
                m.WriteU32( c.SP + 24u, c.S0);
                goto L1;
            }
            m.WriteU32( c.SP + 24u, c.S0);
            // Scratch layout from A3: +0 is the 52-byte child record (S4), +52 a 36-byte grid of
            // four-byte words (S2), +88 a 36-byte grid of int16 pairs (S3), and +124 an 18-byte
            // grid of byte pairs (S1) padded to 20 bytes.
            c.S4 = c.S7;
            c.S7 = c.S7 + 52u;
            c.S2 = c.S7;
            // Source corner words sit every 12 bytes, at +4, +16, +28 and +40. They go to slots 0,
            // 2, 6 and 8 (byte offsets 0, 8, 24, 32), the corners of a row-major 3x3 grid. Each
            // Left/Right pair moves one 32-bit word whose address need not be 4-byte aligned.
            c.V0 = m.ReadWordLeft(c.V0, c.S5 + 7u);
            c.V0 = m.ReadWordRight(c.V0, c.S5 + 4u);
            m.WriteWordLeft(c.S2 + 3u, c.V0);
            m.WriteWordRight(c.S2, c.V0);
            c.V0 = m.ReadWordLeft(c.V0, c.S5 + 19u);
            c.V0 = m.ReadWordRight(c.V0, c.S5 + 16u);
            m.WriteWordLeft(c.S2 + 11u, c.V0);
            m.WriteWordRight(c.S2 + 8u, c.V0);
            c.V0 = m.ReadWordLeft(c.V0, c.S5 + 31u);
            c.V0 = m.ReadWordRight(c.V0, c.S5 + 28u);
            m.WriteWordLeft(c.S2 + 27u, c.V0);
            m.WriteWordRight(c.S2 + 24u, c.V0);
            c.V0 = m.ReadWordLeft(c.V0, c.S5 + 43u);
            c.V0 = m.ReadWordRight(c.V0, c.S5 + 40u);
            m.WriteWordLeft(c.S2 + 35u, c.V0);
            m.WriteWordRight(c.S2 + 32u, c.V0);
            // S7 ends 144 bytes past the scratch start, and the next level works there, so depth d
            // needs 144 times d bytes of scratch: 432 bytes for d = 3.
            c.S7 = c.S7 + 36u;
            c.S3 = c.S7;
            c.S7 = c.S7 + 36u;
            c.S1 = c.S7;
            c.S7 = c.S7 + 20u;
            // A3, A2 and T0 are set up for the copy loop at L0, which runs only after all three
            // grids are filled.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48u;
            // Grid slots 1, 7, 3, 5 and then 4 are filled from the first three bytes of their
            // neighbours using (a + b + 1) >> 1, which rounds halves up: 10 and 13 give 24 >> 1 =
            // 12. The fourth byte of these five slots is never written here.
            c.V0 = m.ReadU8( c.S2 + 0u);
            c.V1 = m.ReadU8( c.S2 + 8u);
            c.A0 = m.ReadU8( c.S2 + 9u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = m.ReadU8( c.S2 + 1u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S2 + 4u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S2 + 2u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S2 + 10u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S2 + 5u, (byte)(c.V1 & 0xFFu));
            c.V1 = m.ReadU8( c.S2 + 24u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = m.ReadU8( c.S2 + 32u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S2 + 6u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S2 + 25u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S2 + 33u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S2 + 28u, (byte)(c.V1 & 0xFFu));
            c.V1 = m.ReadU8( c.S2 + 26u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = m.ReadU8( c.S2 + 34u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S2 + 29u, (byte)(c.V0 & 0xFFu));
            // Slot 3 (offset 12) averages slots 0 and 6, the two corners of the first column.
            c.V0 = m.ReadU8( c.S2 + 0u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S2 + 24u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S2 + 30u, (byte)(c.V1 & 0xFFu));
            c.V1 = m.ReadU8( c.S2 + 1u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = m.ReadU8( c.S2 + 25u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S2 + 12u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S2 + 2u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S2 + 26u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S2 + 13u, (byte)(c.V1 & 0xFFu));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S2 + 14u, (byte)(c.V0 & 0xFFu));
            // Slot 5 (offset 20) averages slots 2 and 8. The centre slot 4 (offset 16) then
            // averages the freshly written slots 3 and 5, so it must come last.
            c.V0 = m.ReadU8( c.S2 + 8u);
            c.V1 = m.ReadU8( c.S2 + 32u);
            c.A0 = m.ReadU8( c.S2 + 33u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = m.ReadU8( c.S2 + 9u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S2 + 20u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S2 + 10u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S2 + 34u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S2 + 21u, (byte)(c.V1 & 0xFFu));
            c.V1 = m.ReadU8( c.S2 + 12u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = m.ReadU8( c.S2 + 20u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S2 + 22u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S2 + 21u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S2 + 13u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S2 + 16u, (byte)(c.V1 & 0xFFu));
            c.V1 = m.ReadU8( c.S2 + 22u);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1u;
            c.V0 = m.ReadU8( c.S2 + 14u);
            c.A0 = (uint)((int)c.A0 >> 1);
            m.WriteU8( c.S2 + 17u, (byte)(c.A0 & 0xFFu));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S2 + 18u, (byte)(c.V0 & 0xFFu));
            // Byte pairs at source +12, +24, +36 and +48 become the corners of the two-byte grid
            // (offsets 0, 4, 12, 16). The sign extension on load has no effect because only the
            // low byte is stored.
            c.V0 = (uint)(sbyte)m.ReadU8( c.S5 + 12u);
            c.V1 = (uint)(sbyte)m.ReadU8( c.S5 + 13u);
            m.WriteU8( c.S1 + 0u, (byte)(c.V0 & 0xFFu));
            m.WriteU8( c.S1 + 1u, (byte)(c.V1 & 0xFFu));
            c.V0 = (uint)(sbyte)m.ReadU8( c.S5 + 24u);
            c.V1 = (uint)(sbyte)m.ReadU8( c.S5 + 25u);
            m.WriteU8( c.S1 + 4u, (byte)(c.V0 & 0xFFu));
            m.WriteU8( c.S1 + 5u, (byte)(c.V1 & 0xFFu));
            c.V0 = (uint)(sbyte)m.ReadU8( c.S5 + 36u);
            c.V1 = (uint)(sbyte)m.ReadU8( c.S5 + 37u);
            m.WriteU8( c.S1 + 12u, (byte)(c.V0 & 0xFFu));
            m.WriteU8( c.S1 + 13u, (byte)(c.V1 & 0xFFu));
            c.V0 = (uint)(sbyte)m.ReadU8( c.S5 + 48u);
            c.V1 = (uint)(sbyte)m.ReadU8( c.S5 + 49u);
            m.WriteU8( c.S1 + 16u, (byte)(c.V0 & 0xFFu));
            m.WriteU8( c.S1 + 17u, (byte)(c.V1 & 0xFFu));
            // The order matches the four-byte grid: slot 1 at offset 2, slot 7 at 14, slot 3 at 6,
            // slot 5 at 10, and the centre at 8 last. Bytes are read back unsigned, so 250 and 4
            // average to (250 + 4 + 1) >> 1 = 127.
            c.V0 = m.ReadU8( c.S1 + 0u);
            c.V1 = m.ReadU8( c.S1 + 4u);
            c.A0 = m.ReadU8( c.S1 + 5u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = m.ReadU8( c.S1 + 1u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S1 + 2u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S1 + 12u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S1 + 16u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S1 + 3u, (byte)(c.V1 & 0xFFu));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S1 + 14u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S1 + 13u);
            c.V1 = m.ReadU8( c.S1 + 17u);
            c.A0 = m.ReadU8( c.S1 + 12u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = m.ReadU8( c.S1 + 0u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S1 + 15u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S1 + 1u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S1 + 13u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S1 + 6u, (byte)(c.V1 & 0xFFu));
            c.V1 = m.ReadU8( c.S1 + 4u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = m.ReadU8( c.S1 + 16u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S1 + 7u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S1 + 5u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S1 + 17u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S1 + 10u, (byte)(c.V1 & 0xFFu));
            // The centre slot (offsets 8 and 9) is built from slots 3 and 5, so offsets 6, 7, 10
            // and 11 must already be written.
            c.V1 = m.ReadU8( c.S1 + 6u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = m.ReadU8( c.S1 + 10u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S1 + 11u, (byte)(c.V0 & 0xFFu));
            c.V0 = m.ReadU8( c.S1 + 7u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = m.ReadU8( c.S1 + 11u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8( c.S1 + 8u, (byte)(c.V1 & 0xFFu));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8( c.S1 + 9u, (byte)(c.V0 & 0xFFu));
            // Source words at +8, +20, +32 and +44 fill the corners of the int16-pair grid
            // (offsets 0, 8, 24, 32). Each word holds two signed halves that are averaged
            // separately.
            c.V0 = m.ReadWordLeft(c.V0, c.S5 + 11u);
            c.V0 = m.ReadWordRight(c.V0, c.S5 + 8u);
            m.WriteWordLeft(c.S3 + 3u, c.V0);
            m.WriteWordRight(c.S3, c.V0);
            c.V0 = m.ReadWordLeft(c.V0, c.S5 + 23u);
            c.V0 = m.ReadWordRight(c.V0, c.S5 + 20u);
            m.WriteWordLeft(c.S3 + 11u, c.V0);
            m.WriteWordRight(c.S3 + 8u, c.V0);
            c.V0 = m.ReadWordLeft(c.V0, c.S5 + 35u);
            c.V0 = m.ReadWordRight(c.V0, c.S5 + 32u);
            m.WriteWordLeft(c.S3 + 27u, c.V0);
            m.WriteWordRight(c.S3 + 24u, c.V0);
            c.V0 = m.ReadWordLeft(c.V0, c.S5 + 47u);
            c.V0 = m.ReadWordRight(c.V0, c.S5 + 44u);
            m.WriteWordLeft(c.S3 + 35u, c.V0);
            m.WriteWordRight(c.S3 + 32u, c.V0);
            // Halves are sign-extended before adding, so the arithmetic shift rounds halves toward
            // positive infinity: -3 and 0 give (-3 + 0 + 1) >> 1 = -1, and 7 and 8 give 8. Slots
            // 1, 7, 3 and 5 come first and the centre (offsets 16 and 18) last.
            c.V1 = (uint)(short)m.ReadU16( c.S3 + 0u);
            c.V0 = (uint)(short)m.ReadU16( c.S3 + 8u);
            c.A0 = (uint)(short)m.ReadU16( c.S3 + 10u);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)(short)m.ReadU16( c.S3 + 2u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU16( c.S3 + 4u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16( c.S3 + 6u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = (uint)(short)m.ReadU16( c.S3 + 24u);
            c.V1 = (uint)(short)m.ReadU16( c.S3 + 32u);
            c.A0 = (uint)(short)m.ReadU16( c.S3 + 34u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = (uint)(short)m.ReadU16( c.S3 + 26u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16( c.S3 + 28u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = (uint)(short)m.ReadU16( c.S3 + 0u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)m.ReadU16( c.S3 + 24u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU16( c.S3 + 30u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = (uint)(short)m.ReadU16( c.S3 + 2u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)m.ReadU16( c.S3 + 26u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16( c.S3 + 12u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = (uint)(short)m.ReadU16( c.S3 + 8u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)m.ReadU16( c.S3 + 32u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU16( c.S3 + 14u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = (uint)(short)m.ReadU16( c.S3 + 10u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)m.ReadU16( c.S3 + 34u);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16( c.S3 + 20u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = (uint)(short)m.ReadU16( c.S3 + 20u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)m.ReadU16( c.S3 + 12u);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU16( c.S3 + 22u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = (uint)(short)m.ReadU16( c.S3 + 22u);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1u;
            c.V0 = (uint)(short)m.ReadU16( c.S3 + 14u);
            c.A0 = (uint)((int)c.A0 >> 1);
            m.WriteU16( c.S3 + 16u, (ushort)(c.A0 & 0xFFFFu));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16( c.S3 + 18u, (ushort)(c.V0 & 0xFFFFu));
// The whole 52-byte source record is copied into the child record at S4 as three 16-byte blocks
// plus the word at +48. A2 steps by exactly 16, so it meets T0 after three passes. Fields not
// overwritten below, such as the first word, are inherited from this copy.
L0: ;
            Interrupts.Poll(c, m);
            c.V0 = m.ReadU32( c.A2 + 0u);
            c.V1 = m.ReadU32( c.A2 + 4u);
            c.A0 = m.ReadU32( c.A2 + 8u);
            c.A1 = m.ReadU32( c.A2 + 12u);
            m.WriteU32( c.A3 + 0u, c.V0);
            m.WriteU32( c.A3 + 4u, c.V1);
            m.WriteU32( c.A3 + 8u, c.A0);
            m.WriteU32( c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 != c.T0) {
                c.A3 = c.A3 + 16u;
                goto L0;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = m.ReadU32( c.A2 + 0u);
            m.WriteU32( c.A3 + 0u, c.V0);
            // S0 walks the index table eight bytes per child, reading four signed 16-bit slot
            // numbers in the child's corner order. Each number must be 0 to 8 to stay inside the
            // grids. S6 counts children and FP marks where the child's block copy stops.
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 6060u;
            c.S6 = 0u;
            c.FP = c.S4 + 48u;
L3: ;
            Interrupts.Poll(c, m);
            // Three 2-byte steps happen here and the fourth comes after the copies below, so each
            // pass consumes eight table bytes.
            c.A0 = (uint)(short)m.ReadU16( c.S0 + 0u);
            c.S0 = c.S0 + 2u;
            c.A1 = (uint)(short)m.ReadU16( c.S0 + 0u);
            c.S0 = c.S0 + 2u;
            c.A2 = (uint)(short)m.ReadU16( c.S0 + 0u);
            c.S0 = c.S0 + 2u;
            c.V1 = (uint)(short)m.ReadU16( c.S0 + 0u);
            // Slot k selects the byte pair at S1 + 2k, the int16 pair at S3 + 4k and the four-byte
            // word at S2 + 4k. For k = 4 these are offsets 8, 16 and 16.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)m.ReadU8( c.V0 + 0u);
            c.T0 = (uint)(sbyte)m.ReadU8( c.V0 + 1u);
            m.WriteU8( c.S4 + 12u, (byte)(c.A3 & 0xFFu));
            m.WriteU8( c.S4 + 13u, (byte)(c.T0 & 0xFFu));
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)m.ReadU8( c.V0 + 0u);
            c.T0 = (uint)(sbyte)m.ReadU8( c.V0 + 1u);
            m.WriteU8( c.S4 + 24u, (byte)(c.A3 & 0xFFu));
            m.WriteU8( c.S4 + 25u, (byte)(c.T0 & 0xFFu));
            c.V0 = c.A2 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)m.ReadU8( c.V0 + 0u);
            c.T0 = (uint)(sbyte)m.ReadU8( c.V0 + 1u);
            m.WriteU8( c.S4 + 36u, (byte)(c.A3 & 0xFFu));
            m.WriteU8( c.S4 + 37u, (byte)(c.T0 & 0xFFu));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)m.ReadU8( c.V0 + 0u);
            c.T0 = (uint)(sbyte)m.ReadU8( c.V0 + 1u);
            m.WriteU8( c.S4 + 48u, (byte)(c.A3 & 0xFFu));
            m.WriteU8( c.S4 + 49u, (byte)(c.T0 & 0xFFu));
            // Shifting each index left by 2 turns it into a four-byte offset, used first in S3 for
            // child words +8, +20, +32 and +44.
            c.A0 = c.A0 << 2;
            c.V0 = c.A0 + c.S3;
            c.A3 = m.ReadWordLeft(c.A3, c.V0 + 3u);
            c.A3 = m.ReadWordRight(c.A3, c.V0);
            m.WriteWordLeft(c.S4 + 11u, c.A3);
            m.WriteWordRight(c.S4 + 8u, c.A3);
            c.A1 = c.A1 << 2;
            c.V0 = c.A1 + c.S3;
            c.A3 = m.ReadWordLeft(c.A3, c.V0 + 3u);
            c.A3 = m.ReadWordRight(c.A3, c.V0);
            m.WriteWordLeft(c.S4 + 23u, c.A3);
            m.WriteWordRight(c.S4 + 20u, c.A3);
            c.A2 = c.A2 << 2;
            c.V0 = c.A2 + c.S3;
            c.A3 = m.ReadWordLeft(c.A3, c.V0 + 3u);
            c.A3 = m.ReadWordRight(c.A3, c.V0);
            m.WriteWordLeft(c.S4 + 35u, c.A3);
            m.WriteWordRight(c.S4 + 32u, c.A3);
            c.V1 = c.V1 << 2;
            c.V0 = c.V1 + c.S3;
            c.A3 = m.ReadWordLeft(c.A3, c.V0 + 3u);
            c.A3 = m.ReadWordRight(c.A3, c.V0);
            m.WriteWordLeft(c.S4 + 47u, c.A3);
            m.WriteWordRight(c.S4 + 44u, c.A3);
            // The indices already hold 4k, so adding S2 addresses the four-byte grid words that go
            // to child +4, +16, +28 and +40.
            c.A0 = c.A0 + c.S2;
            c.V0 = m.ReadWordLeft(c.V0, c.A0 + 3u);
            c.V0 = m.ReadWordRight(c.V0, c.A0);
            m.WriteWordLeft(c.S4 + 7u, c.V0);
            m.WriteWordRight(c.S4 + 4u, c.V0);
            c.A1 = c.A1 + c.S2;
            c.V0 = m.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = m.ReadWordRight(c.V0, c.A1);
            m.WriteWordLeft(c.S4 + 19u, c.V0);
            m.WriteWordRight(c.S4 + 16u, c.V0);
            c.A2 = c.A2 + c.S2;
            c.V0 = m.ReadWordLeft(c.V0, c.A2 + 3u);
            c.V0 = m.ReadWordRight(c.V0, c.A2);
            m.WriteWordLeft(c.S4 + 31u, c.V0);
            m.WriteWordRight(c.S4 + 28u, c.V0);
            c.V1 = c.V1 + c.S2;
            c.V0 = m.ReadWordLeft(c.V0, c.V1 + 3u);
            c.V0 = m.ReadWordRight(c.V0, c.V1);
            m.WriteWordLeft(c.S4 + 43u, c.V0);
            m.WriteWordRight(c.S4 + 40u, c.V0);
            // The fourth byte of the first corner word is taken back from source +7, because
            // midpoint slots never have that byte computed. The other three corners keep their
            // grid slot's byte.
            c.V0 = m.ReadU8( c.S5 + 7u);
            m.WriteU8( c.S4 + 7u, (byte)(c.V0 & 0xFFu));
            // A count of exactly 1 marks this child as final; any other count recurses. Descent
            // stops only at 1, so callers pass at least 1, and depth d yields up to 4^(d-1) final
            // records, e.g. 16 for d = 3.
            c.V0 = 1u;
            c.S0 = c.S0 + 2u;
            if (c.T4 != c.V0) {
                goto L4;
            }
            // The node's first word is the link to the next node. It is read before the 52-byte
            // copy overwrites it and written back afterwards, so the copy fills everything except
            // the link.
            c.T0 = m.ReadU32( c.T3 + 0u);
            c.A3 = c.T3;
            c.A2 = c.S4;
L5: ;
            Interrupts.Poll(c, m);
            c.V0 = m.ReadU32( c.A2 + 0u);
            c.V1 = m.ReadU32( c.A2 + 4u);
            c.A0 = m.ReadU32( c.A2 + 8u);
            c.A1 = m.ReadU32( c.A2 + 12u);
            m.WriteU32( c.A3 + 0u, c.V0);
            m.WriteU32( c.A3 + 4u, c.V1);
            m.WriteU32( c.A3 + 8u, c.A0);
            m.WriteU32( c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 != c.FP) {
                c.A3 = c.A3 + 16u;
                goto L5;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = m.ReadU32( c.A2 + 0u);
            m.WriteU32( c.A3 + 0u, c.V0);
            m.WriteU32( c.T3 + 0u, c.T0);
            // Moving to the linked node: a zero link ends the chain, and the function returns 0 at
            // once even if children remain.
            c.T3 = c.T0;
            if (c.T3 != 0u) {
                c.S6 = c.S6 + 1u;
                goto L6;
            }
            c.S6 = c.S6 + 1u;
// This exit is shared by an empty or exhausted chain, and V0 = 0 tells the caller that no output
// node is left.
L1: ;
            c.V0 = 0u;
            goto L7;
// Recursion splits this child. The child record becomes the source and the deeper level uses the
// scratch at S7. T4 is parked at SP+16 because the call overwrites it.
L4: ;
            c.A0 = c.S4;
            c.A1 = c.T4 - 1u;
            c.A2 = c.T3;
            c.A3 = c.S7;
            m.WriteU32( c.SP + 16u, c.T4);
            c.RA = 2149277340u;
            UnkRecursivePrimFunc2_rnz0(c, m);
            // The returned node, possibly 0, becomes the current one. Once it is 0, every later
            // call here returns 0 immediately through its null check.
            c.T3 = c.V0;
            c.T4 = m.ReadU32( c.SP + 16u);
            c.S6 = c.S6 + 1u;
L6: ;
            // The loop continues while fewer than four children are done. V0 mirrors T3 so that
            // leaving after the fourth child returns the next free node.
            c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.T3;
                goto L3;
            }
            c.V0 = c.T3;
L7: ;
            // Restoring from this frame also means a caller resuming after a recursive return
            // finds its S1 to S7 and FP unchanged for its next child.
            c.RA = m.ReadU32( c.SP + 60u);
            c.FP = m.ReadU32( c.SP + 56u);
            c.S7 = m.ReadU32( c.SP + 52u);
            c.S6 = m.ReadU32( c.SP + 48u);
            c.S5 = m.ReadU32( c.SP + 44u);
            c.S4 = m.ReadU32( c.SP + 40u);
            c.S3 = m.ReadU32( c.SP + 36u);
            c.S2 = m.ReadU32( c.SP + 32u);
            c.S1 = m.ReadU32( c.SP + 28u);
            c.S0 = m.ReadU32( c.SP + 24u);
            c.SP = c.SP + 64u;
            return;
        }
    }
}
