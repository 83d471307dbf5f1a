/*
 * Runs two routines on entity and drawing data in emulated memory, passing values through a CPU
 * register context. EntityBigRedFireball_np3 sets up an entity on its first call by deriving an
 * angle and a speed from entity bytes and turning them into two signed words with rsin and rcos.
 * On every call it may shrink those words, then moves and animates the entity, and destroys it
 * when AnimateEntity_np3 returns 0. UnkRecursivePrimFunc1_np3 takes four corner points and a
 * 52-byte record and splits the quad into a 3x3 grid by averaging. It projects each of the four
 * sub-quads with RotTransPers4, then either recurses on each one or copies the result into a chain
 * of nodes. Both methods take arguments in A0-A3 and on the stack, return in V0, and save and
 * restore the S registers they use.
 */
using ZalriVel.Runtime.Context;

using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_np3 {
    /// <summary>
    /// The entity pointer arrives in A0 and stays in S1 for the whole call. S0, S1 and RA are
    /// spilled to a 32-byte frame because the called routines may change them. A zero halfword at
    /// +44 selects the one-time setup; otherwise only the per-call tail runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityBigRedFireball_np3(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V0 = a.ReadU16(c.S1 + 44u);
        if (c.V0 == 0u) {
            // A0 is a base plus an offset pointing at a data block for InitializeEntity_np3. Byte
            // +24 is read only after that call, so the ORs below apply on top of whatever it set.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2644u;
            c.RA = 2149324060u;
            InitializeEntity_np3(c, m);
            c.V1 = a.ReadU8(c.S1 + 24u);
            c.V0 = 2u;
            a.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 33206u;
            a.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = 112u;
            a.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = 192u;
            a.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S1 + 25u);
            // Byte +24 gains bits 48 and byte +25 gains bits 12, keeping their other bits.
            c.V1 = c.V1 | 48u;
            a.WriteU8(c.S1 + 24u, (byte)c.V1);
            c.V1 = a.ReadU8(c.S1 + 132u);
            c.V0 = c.V0 | 12u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            // Byte +132 picks how the angle halfword at +128 changes. With 1 and byte +133 at
            // least 4, +133 drops by 3 and the angle by 2048. With 2, the angle gains 192 times
            // byte +133. Any other value, or 1 with +133 below 4, leaves both alone. Every path
            // loads A0 with the upper half of a multiplier before joining at l1.
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.A0 = 715784192u;
                    goto l0;
                }
                c.A0 = 715784192u;
                goto l1;
            }
            c.V0 = a.ReadU8(c.S1 + 133u);
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 715784192u;
                goto l1;
            }
            c.A0 = 715784192u;
            c.V0 = a.ReadU8(c.S1 + 133u);
            c.V1 = a.ReadU16(c.S1 + 128u);
            // Adding 253 and storing a byte wraps to subtracting 3, e.g. 5 gives 258, stored as 2.
            // The halfword wraps too: 1000 - 2048 stores as 64488, which becomes 3048 after the
            // 12-bit mask below.
            c.V0 = c.V0 + 253u;
            c.V1 = c.V1 - 2048u;
            a.WriteU8(c.S1 + 133u, (byte)c.V0);
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            goto l1;
            l0:
            c.V0 = a.ReadU8(c.S1 + 133u);
            // (v<<1)+v then <<6 is v*192, so byte +133 of 2 adds 384 to the angle.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V1 = c.V1 << 6;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            l1:
            c.V0 = a.ReadU8(c.S1 + 133u);
            // V1 is byte +133 times 320, built as (v<<2)+v then <<6. The signed high product with
            // A0 is about V1/6. With the >>2 and the sign correction below, S0 ends as V1/24
            // truncated toward zero: +133 = 3 gives 960 and S0 = 40, while 2 gives 640/24 = 26.
            c.A0 = c.A0 | 43691u;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            long b;
            b = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.V0 = a.ReadU16(c.S1 + 128u);
            // The mask keeps the angle in 0..4095. The masked value is written back to +128 and
            // copied to +30, and the reread value is what rsin and rcos receive.
            c.V0 = c.V0 & 4095u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.A0 = a.ReadU16(c.S1 + 128u);
            c.A0 = (uint)((short)c.A0);
            // V1 becomes 0 for a non-negative product input and all ones for a negative one.
            // Subtracting it then adds 1 to a negative quotient, rounding it toward zero.
            c.V1 = (uint)((int)c.V1 >> 31);
            a.WriteU16(c.S1 + 30u, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 2149324296u;
            // The rsin result times S0 is stored at +8. S0 is a saved register under the calling
            // convention, so the same factor is still there for rcos.
            SoTN_main.rsin(c, m);
            long c0;
            c0 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)c0;
            c.HI = (uint)(c0 >> 32);
            c.A0 = a.ReadU16(c.S1 + 128u);
            c.A0 = (uint)((short)c.A0);
            c.V0 = c.LO;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149324316u;
            SoTN_main.rcos(c, m);
            long d;
            d = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)d;
            c.HI = (uint)(d >> 32);
            c.V0 = c.LO;
            // The rcos product is negated before it is stored at +12, so a positive rcos result
            // gives a negative word.
            c.V0 = 0u - c.V0;
            a.WriteU32(c.S1 + 12u, c.V0);
        }
        // On each call where the halfword at +80 is 13 or more, the words at +8 and +12 are cut to
        // three quarters. Adding 3 before the arithmetic >>2 makes negatives divide toward zero:
        // 1000 gives 250 then 750, and -1000 gives -997>>2 = -250 then -750. Repeating every call
        // shrinks both values geometrically.
        c.V0 = a.ReadU16(c.S1 + 80u);
        c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V1 = a.ReadU32(c.S1 + 8u);
            if ((int)c.V1 < 0) {
                c.V1 = c.V1 + 3u;
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = a.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 + c.V1;
            // Both paths store the scaled +8; only a negative +12 gets the +3 before its shift.
            if ((int)c.A0 >= 0) {
                a.WriteU32(c.S1 + 8u, c.V0);
                goto l0;
            }
            a.WriteU32(c.S1 + 8u, c.V0);
            c.A0 = c.A0 + 3u;
            l0:
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 12u, c.V0);
        }
        // MoveEntity_np3 runs before AnimateEntity_np3, which takes a base-plus-offset data block
        // in A0 and the entity in A1. A zero return from it passes the entity to
        // DestroyEntity_np3.
        c.RA = 2149324424u;
        MoveEntity_np3(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7848u;
        c.A1 = c.S1;
        c.RA = 2149324440u;
        AnimateEntity_np3(c, m);
        if (c.V0 == 0u) {
            c.A0 = c.S1;
            c.RA = 2149324456u;
            DestroyEntity_np3(c, m);
        }
        // Restores RA, S1 and S0 from the frame and releases its 32 bytes.
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// A0-A3 point at four 8-byte corner points. The caller's stack slots +16..+28, seen here at
    /// SP+144..+156, hold a 52-byte source record, a level count, a node pointer and a work buffer.
    /// V0 returns the node pointer after the last one filled, or 0 when that pointer is or becomes
    /// zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void UnkRecursivePrimFunc1_np3(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 128u;
        c.T0 = c.A0;
        // T3 is the node pointer, T4 the work buffer and T5 the source record. The level count at
        // SP+148 is reread each time it is needed, since T registers change.
        c.T3 = a.ReadU32(c.SP + 152u);
        c.T4 = a.ReadU32(c.SP + 156u);
        c.T5 = a.ReadU32(c.SP + 144u);
        c.T1 = c.A1;
        a.WriteU32(c.SP + 124u, c.RA);
        a.WriteU32(c.SP + 120u, c.FP);
        a.WriteU32(c.SP + 116u, c.S7);
        a.WriteU32(c.SP + 112u, c.S6);
        a.WriteU32(c.SP + 108u, c.S5);
        a.WriteU32(c.SP + 104u, c.S4);
        a.WriteU32(c.SP + 100u, c.S3);
        a.WriteU32(c.SP + 96u, c.S2);
        a.WriteU32(c.SP + 92u, c.S1);
        // A zero node pointer returns 0 after only the register saves.
        if (c.T3 == 0u) {
            a.WriteU32(c.SP + 88u, c.S0);
            goto l1;
        }
        a.WriteU32(c.SP + 88u, c.S0);
        // Work buffer layout: bytes 0..51 hold this level's record, 52..123 (S5) hold nine 8-byte
        // points, and 124..141 (S6) hold nine byte pairs. The next level's buffer starts at 144
        // (T4), so a level count of n needs 144 bytes per level.
        c.T2 = c.T4;
        c.T4 = c.T4 + 52u;
        c.S5 = c.T4;
        c.T4 = c.T4 + 72u;
        // The left/right word pairs move 8 bytes without needing 4-byte alignment. The corners
        // from A0, A1, A2 and A3 land in grid slots 0, 2, 6 and 8, where slot k sits at S5 + 8k.
        c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.T0);
        c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.T0 + 4u);
        a.WriteWordLeft(c.S5 + 3u, c.V0);
        a.WriteWordRight(c.S5, c.V0);
        a.WriteWordLeft(c.S5 + 7u, c.V1);
        a.WriteWordRight(c.S5 + 4u, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.T1);
        c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.T1 + 4u);
        a.WriteWordLeft(c.S5 + 19u, c.V0);
        a.WriteWordRight(c.S5 + 16u, c.V0);
        a.WriteWordLeft(c.S5 + 23u, c.V1);
        a.WriteWordRight(c.S5 + 20u, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.A2);
        c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.A2 + 4u);
        a.WriteWordLeft(c.S5 + 51u, c.V0);
        a.WriteWordRight(c.S5 + 48u, c.V0);
        a.WriteWordLeft(c.S5 + 55u, c.V1);
        a.WriteWordRight(c.S5 + 52u, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.A3);
        c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.A3 + 4u);
        a.WriteWordLeft(c.S5 + 67u, c.V0);
        a.WriteWordRight(c.S5 + 64u, c.V0);
        a.WriteWordLeft(c.S5 + 71u, c.V1);
        a.WriteWordRight(c.S5 + 68u, c.V1);
        c.S6 = c.T4;
        c.T4 = c.T4 + 20u;
        c.A3 = c.T2;
        c.A2 = c.T5;
        // T0 marks byte 48 of the source record, where the 16-byte copy loop below stops.
        c.T0 = c.A2 + 48u;
        // Each midpoint coordinate is (a + b + 1) >> 1 of sign-extended halfwords, e.g. 3 and 6
        // give 5. Slot 1 comes from 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, and slot 5
        // from 2 and 8. The centre slot 4 comes from 3 and 5, so those two must be filled first.
        c.V0 = a.ReadU16(c.S5);
        c.V0 = (uint)((short)c.V0);
        c.V1 = a.ReadU16(c.S5 + 16u);
        c.V1 = (uint)((short)c.V1);
        c.A0 = a.ReadU16(c.S5 + 18u);
        c.A0 = (uint)((short)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = a.ReadU16(c.S5 + 2u);
        c.V1 = (uint)((short)c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S5 + 4u);
        c.V0 = (uint)((short)c.V0);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU16(c.S5 + 20u);
        c.A0 = (uint)((short)c.A0);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 10u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S5 + 48u);
        c.V1 = (uint)((short)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = a.ReadU16(c.S5 + 64u);
        c.A0 = (uint)((short)c.A0);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 12u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S5 + 50u);
        c.V0 = (uint)((short)c.V0);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU16(c.S5 + 66u);
        c.A0 = (uint)((short)c.A0);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 56u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S5 + 52u);
        c.V1 = (uint)((short)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = a.ReadU16(c.S5 + 68u);
        c.A0 = (uint)((short)c.A0);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 58u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S5);
        c.V0 = (uint)((short)c.V0);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU16(c.S5 + 48u);
        c.A0 = (uint)((short)c.A0);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 60u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S5 + 2u);
        c.V1 = (uint)((short)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = a.ReadU16(c.S5 + 50u);
        c.A0 = (uint)((short)c.A0);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 24u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S5 + 4u);
        c.V0 = (uint)((short)c.V0);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU16(c.S5 + 52u);
        c.A0 = (uint)((short)c.A0);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 26u, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 28u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S5 + 16u);
        c.V0 = (uint)((short)c.V0);
        c.V1 = a.ReadU16(c.S5 + 64u);
        c.V1 = (uint)((short)c.V1);
        c.A0 = a.ReadU16(c.S5 + 66u);
        c.A0 = (uint)((short)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = a.ReadU16(c.S5 + 18u);
        c.V1 = (uint)((short)c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 40u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S5 + 20u);
        c.V0 = (uint)((short)c.V0);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU16(c.S5 + 68u);
        c.A0 = (uint)((short)c.A0);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 42u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S5 + 24u);
        c.V1 = (uint)((short)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = a.ReadU16(c.S5 + 40u);
        c.A0 = (uint)((short)c.A0);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 44u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S5 + 42u);
        c.V0 = (uint)((short)c.V0);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU16(c.S5 + 26u);
        c.A0 = (uint)((short)c.A0);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 32u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S5 + 44u);
        c.V1 = (uint)((short)c.V1);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1u;
        c.V0 = a.ReadU16(c.S5 + 28u);
        c.V0 = (uint)((short)c.V0);
        c.A0 = (uint)((int)c.A0 >> 1);
        a.WriteU16(c.S5 + 34u, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 36u, (ushort)c.V0);
        // Byte pairs at record offsets 12, 24, 36 and 48 become pair slots 0, 2, 6 and 8 at S6 +
        // 2k. The middle five are averaged the same way but on unsigned bytes, so sums up to 511
        // still halve back into a byte.
        c.V0 = a.ReadU8(c.T5 + 12u);
        c.V0 = (uint)((sbyte)c.V0);
        c.V1 = a.ReadU8(c.T5 + 13u);
        c.V1 = (uint)((sbyte)c.V1);
        a.WriteU8(c.S6, (byte)c.V0);
        a.WriteU8(c.S6 + 1u, (byte)c.V1);
        c.V0 = a.ReadU8(c.T5 + 24u);
        c.V0 = (uint)((sbyte)c.V0);
        c.V1 = a.ReadU8(c.T5 + 25u);
        c.V1 = (uint)((sbyte)c.V1);
        a.WriteU8(c.S6 + 4u, (byte)c.V0);
        a.WriteU8(c.S6 + 5u, (byte)c.V1);
        c.V0 = a.ReadU8(c.T5 + 36u);
        c.V0 = (uint)((sbyte)c.V0);
        c.V1 = a.ReadU8(c.T5 + 37u);
        c.V1 = (uint)((sbyte)c.V1);
        a.WriteU8(c.S6 + 12u, (byte)c.V0);
        a.WriteU8(c.S6 + 13u, (byte)c.V1);
        c.V0 = a.ReadU8(c.T5 + 48u);
        c.V0 = (uint)((sbyte)c.V0);
        c.V1 = a.ReadU8(c.T5 + 49u);
        c.V1 = (uint)((sbyte)c.V1);
        a.WriteU8(c.S6 + 16u, (byte)c.V0);
        a.WriteU8(c.S6 + 17u, (byte)c.V1);
        c.V0 = a.ReadU8(c.S6);
        c.V1 = a.ReadU8(c.S6 + 4u);
        c.A0 = a.ReadU8(c.S6 + 5u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = a.ReadU8(c.S6 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 2u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 12u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU8(c.S6 + 16u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 3u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 14u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 13u);
        c.V1 = a.ReadU8(c.S6 + 17u);
        c.A0 = a.ReadU8(c.S6 + 12u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = a.ReadU8(c.S6);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 15u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 1u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU8(c.S6 + 13u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 6u, (byte)c.V1);
        c.V1 = a.ReadU8(c.S6 + 4u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = a.ReadU8(c.S6 + 16u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 7u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 5u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU8(c.S6 + 17u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 10u, (byte)c.V1);
        c.V1 = a.ReadU8(c.S6 + 6u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = a.ReadU8(c.S6 + 10u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 11u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 7u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU8(c.S6 + 11u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 8u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 9u, (byte)c.V0);
        // Copies the 52-byte source record into the work buffer: three 16-byte blocks until A2
        // reaches byte 48, then the last word at 48.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            c.A1 = a.ReadU32(c.A2 + 12u);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            a.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T0) {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        // S4 walks a table of four signed halfword slot indices per sub-quad, 8 bytes per entry,
        // read four times under the counter at SP+48. SP+56 keeps the end of the 48-byte block
        // copy because T6 is reused.
        c.S4 = 2149056512u;
        c.S4 = c.S4 + 8216u;
        a.WriteU32(c.SP + 48u, 0u);
        c.T6 = c.T2 + 48u;
        a.WriteU32(c.SP + 56u, c.T6);
        l0:
        Interrupts.Poll(c, m);
        c.S0 = a.ReadU16(c.S4);
        c.S0 = (uint)((short)c.S0);
        c.S4 = c.S4 + 2u;
        c.S1 = a.ReadU16(c.S4);
        c.S1 = (uint)((short)c.S1);
        c.S4 = c.S4 + 2u;
        c.S2 = a.ReadU16(c.S4);
        c.S2 = (uint)((short)c.S2);
        c.S4 = c.S4 + 2u;
        c.S3 = a.ReadU16(c.S4);
        c.S3 = (uint)((short)c.S3);
        c.S4 = c.S4 + 2u;
        c.V0 = c.T2 + 8u;
        a.WriteU32(c.SP + 16u, c.V0);
        c.V0 = c.T2 + 20u;
        a.WriteU32(c.SP + 20u, c.V0);
        c.V0 = c.T2 + 32u;
        a.WriteU32(c.SP + 24u, c.V0);
        c.V0 = c.T2 + 44u;
        a.WriteU32(c.SP + 28u, c.V0);
        c.V0 = c.SP + 40u;
        a.WriteU32(c.SP + 32u, c.V0);
        c.V0 = c.SP + 44u;
        a.WriteU32(c.SP + 36u, c.V0);
        a.WriteU32(c.SP + 72u, c.T2);
        a.WriteU32(c.SP + 76u, c.T3);
        a.WriteU32(c.SP + 80u, c.T4);
        // Each index times 8 past S5 gives a point address in A0-A3. The other RotTransPers4
        // arguments go on the stack: record offsets 8, 20, 32 and 44 for the four results, and
        // SP+40 and SP+44 for two more outputs. T0-T4 are parked on the stack because the call may
        // change them.
        c.V0 = c.S0 << 3;
        c.T1 = c.S5 + c.V0;
        c.A0 = c.T1;
        c.V0 = c.S1 << 3;
        c.T0 = c.S5 + c.V0;
        c.A1 = c.T0;
        c.V0 = c.S2 << 3;
        c.FP = c.S5 + c.V0;
        c.A2 = c.FP;
        c.V0 = c.S3 << 3;
        c.S7 = c.S5 + c.V0;
        c.A3 = c.S7;
        a.WriteU32(c.SP + 64u, c.T0);
        a.WriteU32(c.SP + 68u, c.T1);
        c.RA = 2149325604u;
        SoTN_main.RotTransPers4(c, m);
        // The same indices times 2 past S6 pick the byte pairs copied into the record at 12/13,
        // 24/25, 36/37 and 48/49. T2 is reloaded first because the call may have changed it.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S6;
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S6;
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = a.ReadU32(c.SP + 72u);
        c.S3 = c.S3 + c.S6;
        c.V1 = a.ReadU8(c.S0);
        c.V1 = (uint)((sbyte)c.V1);
        c.A0 = a.ReadU8(c.S0 + 1u);
        c.A0 = (uint)((sbyte)c.A0);
        a.WriteU8(c.T2 + 12u, (byte)c.V1);
        a.WriteU8(c.T2 + 13u, (byte)c.A0);
        c.V1 = a.ReadU8(c.S1);
        c.V1 = (uint)((sbyte)c.V1);
        c.A0 = a.ReadU8(c.S1 + 1u);
        c.A0 = (uint)((sbyte)c.A0);
        a.WriteU8(c.T2 + 24u, (byte)c.V1);
        a.WriteU8(c.T2 + 25u, (byte)c.A0);
        c.V1 = a.ReadU8(c.S2);
        c.V1 = (uint)((sbyte)c.V1);
        c.A0 = a.ReadU8(c.S2 + 1u);
        c.A0 = (uint)((sbyte)c.A0);
        a.WriteU8(c.T2 + 36u, (byte)c.V1);
        a.WriteU8(c.T2 + 37u, (byte)c.A0);
        c.V1 = a.ReadU8(c.S3);
        c.V1 = (uint)((sbyte)c.V1);
        c.A0 = a.ReadU8(c.S3 + 1u);
        c.A0 = (uint)((sbyte)c.A0);
        a.WriteU8(c.T2 + 48u, (byte)c.V1);
        a.WriteU8(c.T2 + 49u, (byte)c.A0);
        // RotTransPers4's return value moves to V1. It matters only when the level count is 1,
        // where a value of 0 or less skips this sub-quad.
        c.V1 = c.V0;
        c.V0 = 1u;
        c.T0 = a.ReadU32(c.SP + 64u);
        c.T1 = a.ReadU32(c.SP + 68u);
        c.T3 = a.ReadU32(c.SP + 76u);
        c.T6 = a.ReadU32(c.SP + 148u);
        c.T4 = a.ReadU32(c.SP + 80u);
        // A level count other than 1 recurses on this sub-quad, while a count of 1 writes it out.
        // A count of 2 therefore recurses four times, each writing up to four records, for up to
        // 16.
        if (c.T6 != c.V0) {
            c.A0 = c.T1;
            goto l2;
        }
        c.A0 = c.T1;
        if ((int)c.V1 <= 0) {
            c.A3 = c.T3;
            goto l3;
        }
        c.A3 = c.T3;
        // The node's first word is saved, the 52-byte record is copied over the node, and the
        // saved word is put back and becomes the new node pointer. The nodes thus form a chain
        // through their first word, and the record's own first word is not kept.
        c.T0 = a.ReadU32(c.T3);
        c.A2 = c.T2;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            c.A1 = a.ReadU32(c.A2 + 12u);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            a.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            c.T6 = a.ReadU32(c.SP + 56u);
            if (c.A2 == c.T6) {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        a.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        // A zero next pointer means the chain is used up: the call returns 0 at once and skips the
        // remaining sub-quads.
        if (c.T3 != 0u) {
            goto l3;
        }
        l1:
        c.V0 = 0u;
        goto l4;
        l2:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = a.ReadU32(c.SP + 148u);
        c.A3 = c.S7;
        a.WriteU32(c.SP + 16u, c.T2);
        a.WriteU32(c.SP + 24u, c.T3);
        a.WriteU32(c.SP + 28u, c.T4);
        a.WriteU32(c.SP + 72u, c.T2);
        a.WriteU32(c.SP + 80u, c.T4);
        c.V0 = c.T6 - 1u;
        a.WriteU32(c.SP + 20u, c.V0);
        c.RA = 2149325892u;
        UnkRecursivePrimFunc1_np3(c, m);
        c.T3 = c.V0;
        c.T4 = a.ReadU32(c.SP + 80u);
        c.T2 = a.ReadU32(c.SP + 72u);
        l3:
        c.T6 = a.ReadU32(c.SP + 48u);
        c.T6 = c.T6 + 1u;
        c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
        if (c.V0 != 0u) {
            a.WriteU32(c.SP + 48u, c.T6);
            goto l0;
        }
        a.WriteU32(c.SP + 48u, c.T6);
        c.V0 = c.T3;
        l4:
        c.RA = a.ReadU32(c.SP + 124u);
        c.FP = a.ReadU32(c.SP + 120u);
        c.S7 = a.ReadU32(c.SP + 116u);
        c.S6 = a.ReadU32(c.SP + 112u);
        c.S5 = a.ReadU32(c.SP + 108u);
        c.S4 = a.ReadU32(c.SP + 104u);
        c.S3 = a.ReadU32(c.SP + 100u);
        c.S2 = a.ReadU32(c.SP + 96u);
        c.S1 = a.ReadU32(c.SP + 92u);
        c.S0 = a.ReadU32(c.SP + 88u);
        c.SP = c.SP + 128u;
    }
}
