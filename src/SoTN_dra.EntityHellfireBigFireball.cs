/*
 * Frame-update routines for effect entities and two helpers. Each routine takes an entity address
 * in A0, keeps it in S0, and dispatches on the halfword at +44: 0 runs one-time setup and advances
 * it to 1, and 1 runs the per-call update. The fireball moves itself by adding deltas to its
 * position words. The two rectangle routines allocate a primitive record with AllocPrimitives,
 * find its 52-byte slot from the index kept at +100, and rewrite its corner coordinates on every
 * call. They destroy the entity when allocation returns -1 or when a counter passes its limit. The
 * two Bounce helpers do not take an entity; they load an entity address from a global word and
 * reflect its halfword at +124 about a doubled argument.
 */
#nullable disable
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHellfireBigFireball(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if the IMemory passed in is not a PSMemory, since
        // every read and write below goes through it.
        PSMemory _m = (PSMemory)m;
        // Opens a 24-byte frame holding the caller's S0 at SP+16 and RA at SP+20. The exit block
        // restores both, which is needed because S0 is overwritten with the entity address and RA
        // is overwritten before each call.
        c.SP = c.SP - 24u;
        _m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        _m.WriteU32(c.SP + 20u, c.RA);
            // A step of 0 runs setup, 1 jumps to the movement block, and any other value returns
            // without touching the entity.
            c.V1 = _m.ReadU16(c.S0 + 44u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
                if (c.V1 != c.V0) {
                goto bb_2148694444;
                }
            goto bb_2148694260;
        }
            // PlaySfx is called with 1667 in A0 only when the halfword at +48 is nonzero.
            c.V0 = _m.ReadU16(c.S0 + 48u);
        if (c.V0 != 0u) {
                c.A0 = 1667u;
                c.RA = 2148694152u;
                PlaySfx(c, m);
        }
            // The halfword at +48 is read again and also picks the adjustment to +6: zero
            // subtracts 4, nonzero adds 16. The same constant goes to +52 on both paths.
            c.V1 = _m.ReadU16(c.S0 + 48u);
            c.V0 = 135266304u;
        if (c.V1 == 0u) {
                _m.WriteU32(c.S0 + 52u, c.V0);
            goto bb_2148694160;
        } else {
                _m.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = _m.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 + 16u;
            goto bb_2148694168;
        }
            bb_2148694160:
            c.V0 = _m.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 4u;
            bb_2148694168:
            _m.WriteU16(c.S0 + 6u, (ushort)c.V0);
            // Stores 9 at +84 and zeroes +30. Sets the 4 bit in byte +25 while keeping its other
            // bits, and stores the address 2148204544+1992 at +76.
            c.V0 = 9u;
            _m.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = _m.ReadU8(c.S0 + 25u);
            c.V1 = 2148204544u;
            c.V1 = c.V1 + 1992u;
            _m.WriteU16(c.S0 + 30u, (ushort)0);
            _m.WriteU32(c.S0 + 76u, c.V1);
            c.V0 = c.V0 | 4u;
            _m.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU16(c.V0 + 13308u);
            c.V0 = c.V0 + 2u;
            _m.WriteU16(c.S0 + 36u, (ushort)c.V0);
            // The low bit of (global + 1) is the inverse of the global's low bit, so +20 gets 1
            // when that halfword is even and 0 when it is odd.
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU16(c.V0 + 13292u);
            // 4294967280 is -16 as a signed 32-bit value; it is the argument passed to
            // SetSpeedX_dra.
            c.A0 = 4294967280u;
            c.V0 = c.V0 + 1u;
            c.V0 = c.V0 & 1u;
            _m.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.RA = 2148694280u;
        SetSpeedX_dra(c, m);
            c.A0 = c.S0;
            c.A1 = 2u;
            c.RA = 2148694292u;
        func_8011A328(c, m);
            // Sets bytes +70 and +71 to 8, then advances the step to 1 so the next call takes the
            // movement block.
            c.V0 = _m.ReadU16(c.S0 + 44u);
            c.V1 = 8u;
            _m.WriteU8(c.S0 + 70u, (byte)c.V1);
            _m.WriteU8(c.S0 + 71u, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            _m.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto bb_2148694444;
            bb_2148694260:
            c.V0 = _m.ReadU16(c.S0 + 80u);
            c.V0 = ((int)c.V0 < 23) ? 1u : 0u;
                if (c.V0 == 0u) {
            // The global word at 2147745792-14140 is tested here. When its low two bits are zero
            // (one value in four), +30 gains 1024, wrapping at 16 bits.
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14140u);
            c.V0 = c.V0 & 3u;
                    if (c.V0 == 0u) {
                c.V0 = _m.ReadU16(c.S0 + 30u);
                c.V0 = c.V0 + 1024u;
                _m.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    }
            // The word at +8 grows in magnitude by 6144 and keeps its sign; zero counts as
            // non-negative. For example, 0 becomes 6144 and -100 becomes -6244.
            c.V0 = _m.ReadU32(c.S0 + 8u);
            bool neg52 = ((int)c.V0) < 0;
                    if (neg52) {
                c.V0 = c.V0 - 6144u;
                    } else {
                c.V0 = c.V0 + 6144u;
                    }
            _m.WriteU32(c.S0 + 8u, c.V0);
            // On calls where the same global word is even, rand decides the next step. An odd
            // result calls CreateEntFactoryFromEntity_dra with A1 = 65536|36 = 65572 and A2 = 0;
            // an even result makes no call.
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14140u);
            c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u) {
                c.RA = 2148694444u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 1u;
                        if (c.V0 == 0u) {
                    c.A0 = c.S0;
                        } else {
                    c.A0 = c.S0;
                    c.A1 = 65536u;
                    c.A1 = c.A1 | 36u;
                    c.A2 = 0u;
                    c.RA = 2148694472u;
                    CreateEntFactoryFromEntity_dra(c, m);
                        }
                    }
            // Adds the word at +8 (already updated above) to +0, and the word at +12 to +4, both
            // with 32-bit wraparound.
            c.V0 = _m.ReadU32(c.S0);
            c.A0 = _m.ReadU32(c.S0 + 8u);
            c.V1 = _m.ReadU32(c.S0 + 4u);
            c.A1 = _m.ReadU32(c.S0 + 12u);
            c.V0 = (uint)((long)c.V0 + (long)c.A0);
            c.V1 = (uint)((long)c.V1 + (long)c.A1);
            _m.WriteU32(c.S0, c.V0);
            _m.WriteU32(c.S0 + 4u, c.V1);
                }
            bb_2148694444:
            c.RA = _m.ReadU32(c.SP + 20u);
        c.S0 = _m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExpandingCircle(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
            // X at +2 is recomputed on every call from the global halfword at +13274: +10 when the
            // halfword at +13292 is nonzero and -10 when it is zero, so the rectangle follows
            // those globals.
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU16(c.V0 + 13292u);
        c.SP = c.SP - 24u;
        _m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        if (c.V0 != 0u) {
            _m.WriteU32(c.SP + 20u, c.RA);
            goto bb_2148694628;
        } else {
            _m.WriteU32(c.SP + 20u, c.RA);
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU16(c.V0 + 13274u);
            c.V0 = c.V0 - 10u;
            goto bb_2148694640;
        }
            bb_2148694628:
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU16(c.V0 + 13274u);
            c.V0 = c.V0 + 10u;
            bb_2148694640:
            _m.WriteU16(c.S0 + 2u, (ushort)c.V0);
            // Y at +6 is likewise rewritten on every call as the global halfword at +13278 plus 2.
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU16(c.V0 + 13278u);
            c.V1 = _m.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 2u;
        // A step of 0 runs setup, 1 grows the rectangle, and any other value goes straight to
        // drawing.
        if (c.V1 == 0u) {
                _m.WriteU16(c.S0 + 6u, (ushort)c.V0);
        } else {
                _m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                goto bb_2148694852;
                }
            goto bb_2148694680;
        }
            // Requests a primitive with arguments 4 and 1. The returned index is stored at +100
            // even when it is -1, and -1 destroys the entity before anything is drawn.
            c.A0 = 4u;
            c.A1 = 1u;
            c.RA = 2148694644u;
            AllocPrimitives(c, m);
            c.V1 = 4294967295u;
            if (c.V0 == c.V1) {
                _m.WriteU32(c.S0 + 100u, c.V0);
                goto bb_2148694904;
            } else {
                _m.WriteU32(c.S0 + 100u, c.V0);
                c.V0 = 22u;
                c.V1 = _m.ReadU32(c.S0 + 100u);
                c.A0 = 26u;
                // The half-extents start at 22 (+124, horizontal) and 26 (+126, vertical).
                _m.WriteU16(c.S0 + 124u, (ushort)c.V0);
                _m.WriteU16(c.S0 + 126u, (ushort)c.A0);
                // Shift-adds form index*52 (2i, 3i, 12i, 13i, 52i), which is added to the base
                // 2148007936+28652. For example, index 3 gives base+156. The draw block repeats
                // this computation.
                c.V0 = (uint)((long)c.V1 << 1);
                c.V0 = (uint)((long)c.V0 + (long)c.V1);
                c.V0 = (uint)((long)c.V0 << 2);
                c.V0 = (uint)((long)c.V0 + (long)c.V1);
                c.V0 = (uint)((long)c.V0 << 2);
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = (uint)((long)c.V0 + (long)c.V1);
                // The byte triples at +4, +16, +28 and +40 start as 128, 128, 64. The fade in the
                // draw block lowers them from these values.
                c.V1 = 64u;
                c.V0 = 127u;
                _m.WriteU8(c.A1 + 48u, (byte)c.V0);
                _m.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = 192u;
                _m.WriteU8(c.A1 + 25u, (byte)c.V0);
                _m.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 255u;
                _m.WriteU8(c.A1 + 49u, (byte)c.V0);
                _m.WriteU8(c.A1 + 37u, (byte)c.V0);
                c.V0 = 128u;
                _m.WriteU8(c.A1 + 40u, (byte)c.V0);
                _m.WriteU8(c.A1 + 28u, (byte)c.V0);
                _m.WriteU8(c.A1 + 16u, (byte)c.V0);
                _m.WriteU8(c.A1 + 4u, (byte)c.V0);
                _m.WriteU8(c.A1 + 41u, (byte)c.V0);
                _m.WriteU8(c.A1 + 29u, (byte)c.V0);
                _m.WriteU8(c.A1 + 17u, (byte)c.V0);
                _m.WriteU8(c.A1 + 5u, (byte)c.V0);
                c.V0 = 351u;
                _m.WriteU8(c.A1 + 36u, (byte)c.V1);
                _m.WriteU8(c.A1 + 12u, (byte)c.V1);
                _m.WriteU8(c.A1 + 42u, (byte)c.V1);
                _m.WriteU8(c.A1 + 30u, (byte)c.V1);
                _m.WriteU8(c.A1 + 18u, (byte)c.V1);
                _m.WriteU8(c.A1 + 6u, (byte)c.V1);
                _m.WriteU16(c.A1 + 26u, (ushort)c.A0);
                _m.WriteU16(c.A1 + 14u, (ushort)c.V0);
                // Stores the global halfword at +13308 plus 1 at record +38 and 53 at record +50,
                // and 75759616 at entity +52. The step then becomes 1, and the code falls into
                // drawing on this same call.
                c.V0 = 2147942400u;
                c.V0 = _m.ReadU16(c.V0 + 13308u);
                c.V1 = 53u;
                _m.WriteU16(c.A1 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = _m.ReadU16(c.S0 + 44u);
                c.V1 = 75759616u;
                _m.WriteU32(c.S0 + 52u, c.V1);
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto bb_2148694852;
            }
            bb_2148694680:
            c.V0 = _m.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 + 2u;
            _m.WriteU16(c.S0 + 124u, (ushort)c.V0);
            c.V0 = _m.ReadU16(c.S0 + 126u);
            c.V1 = (uint)(short)_m.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 + 2u;
            c.V1 = ((int)c.V1 < 57) ? 1u : 0u;
        if (c.V1 != 0u) {
                _m.WriteU16(c.S0 + 126u, (ushort)c.V0);
            goto bb_2148694852;
        } else {
                _m.WriteU16(c.S0 + 126u, (ushort)c.V0);
            goto bb_2148694904;
        }
            bb_2148694904:
            c.A0 = c.S0;
            c.RA = 2148694916u;
            DestroyEntity_dra(c, m);
            goto bb_2148694924;
            bb_2148694852:
            c.A1 = 2148007936u;
            c.A1 = c.A1 + 28652u;
            c.V1 = _m.ReadU32(c.S0 + 100u);
            c.A0 = _m.ReadU16(c.S0 + 124u);
            c.V0 = (uint)((long)c.V1 << 1);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            c.V0 = (uint)((long)c.V0 << 2);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            c.V0 = (uint)((long)c.V0 << 2);
            c.V1 = _m.ReadU16(c.S0 + 2u);
            c.A1 = (uint)((long)c.V0 + (long)c.A1);
            c.V1 = (uint)((long)c.V1 - (long)c.A0);
            _m.WriteU16(c.A1 + 8u, (ushort)c.V1);
            c.V0 = _m.ReadU16(c.S0 + 6u);
            c.V1 = _m.ReadU16(c.S0 + 126u);
            c.V0 = (uint)((long)c.V0 - (long)c.V1);
            _m.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = _m.ReadU16(c.S0 + 2u);
            c.V1 = _m.ReadU16(c.S0 + 124u);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            _m.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = _m.ReadU16(c.S0 + 6u);
            c.V1 = _m.ReadU16(c.S0 + 126u);
            c.V0 = (uint)((long)c.V0 - (long)c.V1);
            _m.WriteU16(c.A1 + 22u, (ushort)c.V0);
            c.V0 = _m.ReadU16(c.S0 + 2u);
            c.V1 = _m.ReadU16(c.S0 + 124u);
            c.V0 = (uint)((long)c.V0 - (long)c.V1);
            _m.WriteU16(c.A1 + 32u, (ushort)c.V0);
            c.V0 = _m.ReadU16(c.S0 + 6u);
            c.V1 = _m.ReadU16(c.S0 + 126u);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            _m.WriteU16(c.A1 + 34u, (ushort)c.V0);
            c.V0 = _m.ReadU16(c.S0 + 2u);
            c.V1 = _m.ReadU16(c.S0 + 124u);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            _m.WriteU16(c.A1 + 44u, (ushort)c.V0);
            c.V0 = _m.ReadU16(c.S0 + 6u);
            c.V1 = _m.ReadU16(c.S0 + 126u);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            _m.WriteU16(c.A1 + 46u, (ushort)c.V0);
            // From w = 41 upward, the first two bytes of the +40 triple drop by 12 (adding 244 mod
            // 256) and the third drops by 6 (adding 250). The triple is then copied to the other
            // three. Widths 42 to 56 give 8 fading calls, so the bytes go 128 to 32 and 64 to 16
            // without wrapping.
            c.V0 = (uint)(short)_m.ReadU16(c.S0 + 124u);
            c.V0 = ((int)c.V0 < 41) ? 1u : 0u;
        if (c.V0 == 0u) {
                c.V0 = _m.ReadU8(c.A1 + 40u);
                c.V1 = _m.ReadU8(c.A1 + 42u);
                c.V0 = c.V0 + 244u;
                _m.WriteU8(c.A1 + 40u, (byte)c.V0);
                c.V0 = _m.ReadU8(c.A1 + 41u);
                c.V1 = c.V1 + 250u;
                _m.WriteU8(c.A1 + 42u, (byte)c.V1);
                c.A0 = _m.ReadU8(c.A1 + 42u);
                c.V0 = c.V0 + 244u;
                _m.WriteU8(c.A1 + 41u, (byte)c.V0);
                c.V0 = _m.ReadU8(c.A1 + 40u);
                c.V1 = _m.ReadU8(c.A1 + 41u);
                _m.WriteU8(c.A1 + 30u, (byte)c.A0);
                _m.WriteU8(c.A1 + 18u, (byte)c.A0);
                _m.WriteU8(c.A1 + 6u, (byte)c.A0);
                _m.WriteU8(c.A1 + 28u, (byte)c.V0);
                _m.WriteU8(c.A1 + 16u, (byte)c.V0);
                _m.WriteU8(c.A1 + 4u, (byte)c.V0);
                _m.WriteU8(c.A1 + 29u, (byte)c.V1);
                _m.WriteU8(c.A1 + 17u, (byte)c.V1);
                _m.WriteU8(c.A1 + 5u, (byte)c.V1);
        }
            bb_2148694924:
            c.RA = _m.ReadU32(c.SP + 20u);
        c.S0 = _m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80127CC8(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.SP = c.SP - 24u;
        _m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
            // The entity exists only while the global halfword at 2147942400+13316 equals 34. Any
            // other value destroys it at once, whatever its step.
            c.V1 = 2147942400u;
            c.V1 = _m.ReadU16(c.V1 + 13316u);
            c.V0 = 34u;
        if (c.V1 == c.V0) {
            _m.WriteU32(c.SP + 20u, c.RA);
            goto bb_2148695016;
        } else {
            _m.WriteU32(c.SP + 20u, c.RA);
            c.RA = 2148695280u;
            DestroyEntity_dra(c, m);
            goto bb_2148695444;
        }
            bb_2148695016:
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU16(c.V0 + 13274u);
            // A step of 0 runs setup, 1 counts, and any other value only draws.
            c.V1 = _m.ReadU16(c.S0 + 44u);
        if (c.V1 == 0u) {
                _m.WriteU16(c.S0 + 2u, (ushort)c.V0);
        } else {
                _m.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                goto bb_2148695364;
                }
            goto bb_2148695276;
        }
            // Requests a primitive with arguments 3 and 1. On -1 the entity is destroyed, and
            // 65535 is written to the global halfword at 2147942400+12156.
            c.A0 = 3u;
            c.A1 = 1u;
            c.RA = 2148695344u;
            AllocPrimitives(c, m);
            c.V1 = 4294967295u;
        if (c.V0 != c.V1) {
                _m.WriteU32(c.S0 + 100u, c.V0);
            goto bb_2148695076;
        } else {
                _m.WriteU32(c.S0 + 100u, c.V0);
                c.A0 = c.S0;
                c.RA = 2148695364u;
                DestroyEntity_dra(c, m);
                c.V0 = 65535u;
                c.At = 2147942400u;
                _m.WriteU16(c.At + 12156u, (ushort)c.V0);
            goto bb_2148695444;
        }
            bb_2148695076:
            c.V1 = _m.ReadU32(c.S0 + 100u);
            // Stores 75890688 at +52. The record address is index*52 past the same base used by
            // EntityExpandingCircle.
            c.V0 = 75890688u;
            _m.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = (uint)((long)c.V1 << 1);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            c.V0 = (uint)((long)c.V0 << 2);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            c.V0 = (uint)((long)c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = (uint)((long)c.V0 + (long)c.V1);
            // In each byte triple at +4, +16, +28 and +40, the first byte is set to 192 and the
            // other two to 64.
            c.V0 = 192u;
            _m.WriteU8(c.A0 + 40u, (byte)c.V0);
            _m.WriteU8(c.A0 + 28u, (byte)c.V0);
            _m.WriteU8(c.A0 + 16u, (byte)c.V0);
            _m.WriteU8(c.A0 + 4u, (byte)c.V0);
            c.V0 = 64u;
            _m.WriteU8(c.A0 + 41u, (byte)c.V0);
            _m.WriteU8(c.A0 + 29u, (byte)c.V0);
            _m.WriteU8(c.A0 + 17u, (byte)c.V0);
            _m.WriteU8(c.A0 + 5u, (byte)c.V0);
            _m.WriteU8(c.A0 + 42u, (byte)c.V0);
            _m.WriteU8(c.A0 + 30u, (byte)c.V0);
            _m.WriteU8(c.A0 + 18u, (byte)c.V0);
            _m.WriteU8(c.A0 + 6u, (byte)c.V0);
            // Stores 789 at record +50 and 448 at both entity +36 and record +38. The step then
            // advances to 1, and this call goes on to draw.
            c.V0 = 789u;
            _m.WriteU16(c.A0 + 50u, (ushort)c.V0);
            c.V0 = 448u;
            _m.WriteU16(c.S0 + 36u, (ushort)c.V0);
            _m.WriteU16(c.A0 + 38u, (ushort)c.V0);
            c.V0 = _m.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            _m.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto bb_2148695364;
            bb_2148695276:
            c.V0 = _m.ReadU16(c.S0 + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 14) ? 1u : 0u;
        if (c.V0 != 0u) {
                _m.WriteU16(c.S0 + 124u, (ushort)c.V1);
            goto bb_2148695364;
        } else {
                _m.WriteU16(c.S0 + 124u, (ushort)c.V1);
                c.A0 = c.S0;
                c.RA = 2148695564u;
                DestroyEntity_dra(c, m);
            goto bb_2148695444;
        }
            bb_2148695364:
            c.V1 = _m.ReadU32(c.S0 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = (uint)((long)c.V1 << 1);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            c.V0 = (uint)((long)c.V0 << 2);
            c.V0 = (uint)((long)c.V0 + (long)c.V1);
            c.V0 = (uint)((long)c.V0 << 2);
            c.V1 = _m.ReadU16(c.S0 + 2u);
            c.A0 = (uint)((long)c.V0 + (long)c.A0);
            _m.WriteU16(c.A0 + 10u, (ushort)0);
            _m.WriteU16(c.A0 + 22u, (ushort)0);
            c.V1 = (uint)((long)c.V1 - 3L);
            _m.WriteU16(c.A0 + 32u, (ushort)c.V1);
            _m.WriteU16(c.A0 + 8u, (ushort)c.V1);
            c.V1 = _m.ReadU16(c.S0 + 2u);
            c.V0 = 240u;
            _m.WriteU16(c.A0 + 46u, (ushort)c.V0);
            _m.WriteU16(c.A0 + 34u, (ushort)c.V0);
            // Bit 3 (value 8) of record +50 is set when the global word's low bit is 1. It is
            // cleared with mask 65527 when that bit is 0, so it follows that bit and the other
            // bits are kept.
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14140u);
            c.V1 = (uint)((long)c.V1 + 3L);
            c.V0 = c.V0 & 1u;
            _m.WriteU16(c.A0 + 44u, (ushort)c.V1);
        if (c.V0 == 0u) {
                _m.WriteU16(c.A0 + 20u, (ushort)c.V1);
            goto bb_2148695396;
        } else {
                _m.WriteU16(c.A0 + 20u, (ushort)c.V1);
                c.V0 = _m.ReadU16(c.A0 + 50u);
                c.V0 = c.V0 | 8u;
            goto bb_2148695404;
        }
            bb_2148695396:
            c.V0 = _m.ReadU16(c.A0 + 50u);
            c.V0 = c.V0 & 65527u;
            bb_2148695404:
            _m.WriteU16(c.A0 + 50u, (ushort)c.V0);
            bb_2148695444:
            c.RA = _m.ReadU32(c.SP + 20u);
        c.S0 = _m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReboundStoneBounce1_dra(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        // Shifting left by 16 and then arithmetically right by 15 sign-extends the low 16 bits and
        // doubles them. For example, 65535 gives -2 and 1000 gives 2000.
        c.A0 = c.A0 << 16;
        // The target entity address is reloaded from the global word at 2147942400-15432 on every
        // call. No stack frame is set up because nothing is called.
        c.A1 = 2147942400u;
        c.A1 = _m.ReadU32(c.A1 - 15432u);
        c.A0 = (uint)((int)c.A0 >> 15);
        c.V0 = _m.ReadU16(c.A1 + 124u);
        c.V1 = (uint)(short)_m.ReadU16(c.A1 + 130u);
        // The new +124 is 2a minus the old value, which reflects the old value about a, stored mod
        // 65536. For example, a=1000 and old 300 give 1700. Both branches store it.
        c.A0 = (uint)((long)c.A0 - (long)c.V0);
        // The counters at +128 and +130 are incremented only when the signed halfword at +130 is
        // zero. After that, +130 is 1, so repeat calls only reflect while it stays nonzero.
        if (c.V1 != 0u) {
            _m.WriteU16(c.A1 + 124u, (ushort)c.A0);
            return;
        } else {
            _m.WriteU16(c.A1 + 124u, (ushort)c.A0);
            c.V0 = _m.ReadU16(c.A1 + 128u);
            c.V1 = _m.ReadU16(c.A1 + 130u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 1u;
            _m.WriteU16(c.A1 + 128u, (ushort)c.V0);
            _m.WriteU16(c.A1 + 130u, (ushort)c.V1);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReboundStoneBounce2_dra(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.A2 = 2147942400u;
        c.A2 = _m.ReadU32(c.A2 - 15432u);
        // Unlike ReboundStoneBounce1_dra, a nonzero +130 here returns with nothing written. The
        // argument is copied to V1 on both paths.
        c.V0 = (uint)(short)_m.ReadU16(c.A2 + 130u);
        if (c.V0 != 0u) {
            c.V1 = c.A0;
            return;
        } else {
            c.V1 = c.A0;
            // When +130 is zero, this path applies the same doubling, reflection of +124 and
            // counter increments as ReboundStoneBounce1_dra.
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 15);
            c.A0 = _m.ReadU16(c.A2 + 128u);
            c.A1 = _m.ReadU16(c.A2 + 130u);
            c.V1 = _m.ReadU16(c.A2 + 124u);
            c.A0 = c.A0 + 1u;
            c.A1 = c.A1 + 1u;
            c.V0 = (uint)((long)c.V0 - (long)c.V1);
            _m.WriteU16(c.A2 + 124u, (ushort)c.V0);
            _m.WriteU16(c.A2 + 128u, (ushort)c.A0);
            _m.WriteU16(c.A2 + 130u, (ushort)c.A1);
        }
    }
}
