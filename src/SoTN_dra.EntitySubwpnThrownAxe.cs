/*
 * Runs one frame of a spinning thrown entity, addressed by A0 and held in S7, as a state machine
 * on its halfword +44. State 0 claims primitives, sets speeds, angle and sound, then moves to
 * state 1. States 1 and 2 spin the angle at +124, increase the vertical speed at +12 and move the
 * entity; state 2 starts when byte +72 equals 2. Each surviving frame then redraws the primitive
 * chain: the first primitive gets four rotated corner points around the entity, and the later ones
 * replay frozen copies of it that change colour bytes from a table for ten frames. A failed
 * allocation, or a y of 257 or more, calls DestroyEntity_dra instead.
 */
namespace Recompiled;

public static partial class SoTN_dra
{

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntitySubwpnThrownAxe(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
c.SP = c.SP - 80u;
m.WriteU32(c.SP + 68u, c.S7);
c.S7 = c.A0;
m.WriteU32(c.SP + 76u, c.RA);
m.WriteU32(c.SP + 72u, c.FP);
m.WriteU32(c.SP + 64u, c.S6);
m.WriteU32(c.SP + 60u, c.S5);
m.WriteU32(c.SP + 56u, c.S4);
m.WriteU32(c.SP + 52u, c.S3);
m.WriteU32(c.SP + 48u, c.S2);
m.WriteU32(c.SP + 44u, c.S1);
m.WriteU32(c.SP + 40u, c.S0);
// The state is read once per frame, and state 0 falls through to the redraw below in that same
// frame, so the primitives are positioned before their first draw.
c.V1 = m.ReadU16(c.S7 + 44u);
c.V0 = 1u;
bool destroy = false;
if (c.V1 == c.V0) {
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    // The spin direction comes from +20: the angle gains 128 per frame when +20 is 0, and 128 is
    // subtracted otherwise.
    c.V0 = m.ReadU16(c.S7 + 20u);
    if (c.V0 == 0u) {
        c.A1 = 128u;
    } else {
        c.A1 = 128u;
        c.A1 = 0xFFFFFF80u;
    }
    c.V0 = m.ReadU16(c.S7 + 124u);
    c.V0 = c.A1 + c.V0;
    m.WriteU16(c.S7 + 124u, (ushort)c.V0);
    // The sound repeats whenever the low 10 bits of the angle return to 0. Starting from 0x400 or
    // 0xC00 and stepping by 128, that happens on every 8th frame.
    c.V0 = c.V0 & 1023u;
    if (c.V0 != 0u) {
        c.A0 = 0x60Cu;
    } else {
        c.A0 = 0x60Cu;
        // The word at +152 starts at 127 and drops by 8 after each repeat, clamped at 0: 127, 119,
        // and so on down to 7, then 0 from then on.
        c.A1 = m.ReadU32(c.S7 + 152u);
        c.A2 = 0u;
        c.RA = 0x80125558u;
        PlaySfxVolPan(c, m);
        c.V0 = m.ReadU32(c.S7 + 152u);
        c.V0 = c.V0 - 8u;
        if ((int)c.V0 >= 0) {
            m.WriteU32(c.S7 + 152u, c.V0);
        } else {
            m.WriteU32(c.S7 + 152u, c.V0);
            m.WriteU32(c.S7 + 152u, 0u);
        }
    }
    // The vertical speed at +12 grows by 0x4400 per frame and is capped at 0x80000. From the start
    // value 0xFFFA0000 (-393216) it becomes positive on the 23rd frame: -393216 + 23*17408 = 7168.
    c.V0 = m.ReadU32(c.S7 + 12u);
    c.V1 = 0x80000u;
    c.V0 = c.V0 + 17408u;
    m.WriteU32(c.S7 + 12u, c.V0);
    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
    if (c.V0 != 0u) {
        m.WriteU32(c.S7 + 12u, c.V1);
    }
    // The word at +4 gains the vertical speed, and +0 gains the horizontal speed at +8. The signed
    // halfword at +6 overlaps the word at +4, so the limit test sees the position just written.
    c.V0 = m.ReadU32(c.S7 + 4u);
    c.V1 = m.ReadU32(c.S7 + 12u);
    c.A0 = m.ReadU32(c.S7 + 8u);
    c.V0 = c.V0 + c.V1;
    m.WriteU32(c.S7 + 4u, c.V0);
    c.V0 = m.ReadU32(c.S7 + 0u);
    c.V1 = (uint)(short)m.ReadU16(c.S7 + 6u);
    c.V0 = c.V0 + c.A0;
    c.V1 = (uint)((int)c.V1 < 257 ? 1 : 0);
    // At 257 or more the entity is destroyed, but the new x word is still stored first.
    if (c.V1 == 0u) {
        m.WriteU32(c.S7 + 0u, c.V0);
        destroy = true;
    } else {
        m.WriteU32(c.S7 + 0u, c.V0);
        // A byte value of 2 at +72 switches to state 2. The vertical speed becomes 0xFFFD0000, +60
        // is cleared, and the horizontal speed is halved toward zero and negated; for example, -5
        // gives (-5+1)>>1 = -2, which is stored as 2.
        c.V1 = m.ReadU8(c.S7 + 72u);
        c.V0 = 2u;
        if (c.V1 != c.V0) {
            c.V0 = 0xFFFD0000u;
        } else {
            c.V0 = 0xFFFD0000u;
            m.WriteU32(c.S7 + 12u, c.V0);
            c.V0 = m.ReadU32(c.S7 + 8u);
            c.V1 = 2u;
            m.WriteU16(c.S7 + 60u, (ushort)0u);
            m.WriteU16(c.S7 + 44u, (ushort)c.V1);
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = 0u - c.V0;
            m.WriteU32(c.S7 + 8u, c.V0);
        }
    }
} else {
    // Any state other than 0, 1 or 2 goes straight to the redraw without moving.
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    if (c.V0 != 0u) {
        if (c.V1 == 0u) {
            c.A0 = 4u;
            c.A1 = 5u;
            c.RA = 0x801253A4u;
            // AllocPrimitives is called with 4 and 5. A return of -1 is still stored at +100, but
            // the entity is then destroyed without any drawing.
            AllocPrimitives(c, m);
            c.V1 = 4294967295u;
            if (c.V0 == c.V1) {
                m.WriteU32(c.S7 + 100u, c.V0);
                destroy = true;
            } else {
                m.WriteU32(c.S7 + 100u, c.V0);
                // The word at +52 gets 0x0C820000. The facing at +20 gets the inverse of bit 0 of
                // the global halfword at 0x80070000 + 13292, computed as (x + 1) & 1. Then
                // SetSpeedX_dra is called with 0xFFFE0000.
                c.V0 = 0x0C820000u;
                m.WriteU32(c.S7 + 52u, c.V0);
                c.V0 = 0x80070000u;
                c.V0 = m.ReadU16(c.V0 + 13292u);
                c.A0 = 0xFFFE0000u;
                c.V0 = c.V0 + 1u;
                c.V0 = c.V0 & 1u;
                m.WriteU16(c.S7 + 20u, (ushort)c.V0);
                c.RA = 0x801253D4u;
                SetSpeedX_dra(c, m);
                c.V1 = m.ReadU16(c.S7 + 20u);
                // Both facings start with a vertical speed of 0xFFFA0000. The angle at +124 starts
                // at 0xC00 for facing 0 and at 0x400 otherwise.
                c.V0 = 0xFFFA0000u;
                if (c.V1 == 0u) {
                    m.WriteU32(c.S7 + 12u, c.V0);
                    c.V0 = 0x00000C00u;
                } else {
                    m.WriteU32(c.S7 + 12u, c.V0);
                    c.V0 = 0x00000400u;
                }
                m.WriteU16(c.S7 + 124u, (ushort)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = m.ReadU32(c.V0 + 12076u);
                // When bit 5 of the global word at 0x80070000 + 12076 is clear, the y halfword at
                // +6 is reduced by 12.
                c.V0 = c.V0 & 32u;
                if (c.V0 == 0u) {
                    c.V0 = m.ReadU16(c.S7 + 6u);
                    c.V0 = c.V0 - 12u;
                    m.WriteU16(c.S7 + 6u, (ushort)c.V0);
                }
                // The first primitive's address is 0x80086FEC + 52 * index, built by shifts and
                // adds as 2i, 3i, 12i, 13i, then 52i; for example, index 3 gives 0x80086FEC + 156.
                c.V0 = m.ReadU32(c.S7 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 28652u;
                c.S6 = c.V1 + c.V0;
                // The chain is followed through each primitive's +0 word until that word is 0. The
                // running count k is kept in SP+16 across calls.
                if (c.S6 == 0u) {
                    m.WriteU32(c.SP + 16u, 0u);
                } else {
                    m.WriteU32(c.SP + 16u, 0u);
                    c.T1 = 28u;
                    c.A0 = 24u;
                    c.V1 = 40u;
                    c.T0 = 0x80070000u;
                    c.T0 = c.T0 + 13308u;
                    c.A3 = 65534u;
                    c.A2 = 317u;
                    c.A1 = 264u;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Every primitive gets +26 = 28 and the byte pairs (0,0), (24,0), (0,40)
                        // and (24,40) at +12, +24, +36 and +48. Its +38 gets the global halfword
                        // at 0x80070000 + 13308 minus 2, where the 65534 added wraps modulo 2^16.
                        m.WriteU16(c.S6 + 26u, (ushort)c.T1);
                        m.WriteU8(c.S6 + 12u, (byte)0u);
                        m.WriteU8(c.S6 + 13u, (byte)0u);
                        m.WriteU8(c.S6 + 24u, (byte)c.A0);
                        m.WriteU8(c.S6 + 25u, (byte)0u);
                        m.WriteU8(c.S6 + 36u, (byte)0u);
                        m.WriteU8(c.S6 + 37u, (byte)c.V1);
                        m.WriteU8(c.S6 + 48u, (byte)c.A0);
                        m.WriteU8(c.S6 + 49u, (byte)c.V1);
                        c.V0 = m.ReadU16(c.T0);
                        c.V0 = c.V0 + c.A3;
                        m.WriteU16(c.S6 + 38u, (ushort)c.V0);
                        c.T2 = m.ReadU32(c.SP + 16u);
                        // Primitive 0 gets +50 = 264. Each later primitive k gets 317 and has
                        // entity bytes +139+k, +143+k and +147+k cleared, so it is skipped by the
                        // redraw until the slot rotation arms it.
                        if (c.T2 == 0u) {
                            c.V0 = c.S7 + c.T2;
                            m.WriteU16(c.S6 + 50u, (ushort)c.A1);
                        } else {
                            c.V0 = c.S7 + c.T2;
                            m.WriteU16(c.S6 + 50u, (ushort)c.A2);
                            m.WriteU8(c.V0 + 139u, (byte)0u);
                            m.WriteU8(c.V0 + 143u, (byte)0u);
                            m.WriteU8(c.V0 + 147u, (byte)0u);
                        }
                        c.T2 = m.ReadU32(c.SP + 16u);
                        c.S6 = m.ReadU32(c.S6 + 0u);
                        c.T2 = c.T2 + 1u;
                        if (c.S6 == 0u) {
                            break;
                        }
                        m.WriteU32(c.SP + 16u, c.T2);
                    }
                    m.WriteU32(c.SP + 16u, c.T2);
                }
                c.A0 = c.S7;
                c.RA = 0x801254E4u;
                // After func_8011A290 is called on the entity, bytes +70 and +71 are set to 12 and
                // PlaySfx plays 0x60C.
                func_8011A290(c, m);
                c.A0 = 0x60Cu;
                c.V0 = 12u;
                m.WriteU8(c.S7 + 70u, (byte)c.V0);
                m.WriteU8(c.S7 + 71u, (byte)c.V0);
                c.RA = 0x801254F8u;
                PlaySfx(c, m);
                c.V0 = 4u;
                c.At = 0x80070000u;
                // The global halfword at 0x80070000 + 12052 becomes 4, the word at +152 starts at
                // 127 for the repeating sound in state 1, and the state advances to 1.
                m.WriteU16(c.At + 12052u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S7 + 44u);
                c.V1 = 127u;
                m.WriteU32(c.S7 + 152u, c.V1);
                c.V0 = c.V0 + 1u;
                m.WriteU16(c.S7 + 44u, (ushort)c.V0);
            }
        } else {
            c.A0 = 4u;
        }
    } else {
        c.V0 = 2u;
        if (c.V1 == c.V0) {
            c.V0 = m.ReadU16(c.S7 + 20u);
            if (c.V0 == 0u) {
                // State 2 spins the opposite way and faster: the angle loses 192 per frame for
                // facing 0 and gains 192 otherwise. The vertical speed grows by 0x2400 per frame
                // up to the same 0x80000 cap, and no sound repeats.
                c.A1 = 0xFFFFFF40u;
            } else {
                c.A1 = 0xFFFFFF40u;
                c.A1 = 192u;
            }
            c.V0 = m.ReadU16(c.S7 + 124u);
            c.V1 = m.ReadU32(c.S7 + 12u);
            c.V0 = c.A1 + c.V0;
            c.V1 = c.V1 + 9216u;
            m.WriteU16(c.S7 + 124u, (ushort)c.V0);
            c.V0 = 0x00080000u;
            m.WriteU32(c.S7 + 12u, c.V1);
            c.V1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V1 != 0u) {
                m.WriteU32(c.S7 + 12u, c.V0);
            }
            c.V0 = m.ReadU32(c.S7 + 4u);
            c.V1 = m.ReadU32(c.S7 + 12u);
            c.A0 = m.ReadU32(c.S7 + 8u);
            c.V0 = c.V0 + c.V1;
            m.WriteU32(c.S7 + 4u, c.V0);
            c.V0 = m.ReadU32(c.S7 + 0u);
            c.V1 = (uint)(short)m.ReadU16(c.S7 + 6u);
            c.V0 = c.V0 + c.A0;
            c.V1 = (uint)((int)c.V1 < 257 ? 1 : 0);
            // The y limit is the same as in state 1: a value of 257 or more destroys the entity.
            if (c.V1 != 0u) {
                m.WriteU32(c.S7 + 0u, c.V0);
            } else {
                m.WriteU32(c.S7 + 0u, c.V0);
                destroy = true;
            }
        }
    }
}
if (destroy) {
    c.A0 = c.S7;
    c.RA = 0x8012566Cu;
    // A destroyed entity skips the redraw, so its primitives are not touched in that frame.
    DestroyEntity_dra(c, m);
} else {
    // The signed timer at +82 counts down. When it reaches 0, a new copy slot is armed and the
    // timer is reset to 2, so one slot starts on every third frame.
    c.V0 = (uint)(short)m.ReadU16(c.S7 + 82u);
    if (c.V0 != 0u) {
        c.V1 = c.V0;
        c.V0 = c.V1 - 1u;
        m.WriteU16(c.S7 + 82u, (ushort)c.V0);
    } else {
        c.V1 = c.V0;
        // The slot number s is the halfword at +80, from 0 to 3. Entity byte +140+s is zeroed, and
        // +144+s and +148+s are set to 1; the redraw reads these three bytes for primitive s+1.
        // Then s advances as (s + 1) & 3, so 3 wraps to 0.
        c.T2 = m.ReadU16(c.S7 + 80u);
        c.V0 = 1u;
        c.V1 = c.S7 + c.T2;
        c.T2 = c.T2 + 1u;
        c.T2 = c.T2 & 3u;
        m.WriteU32(c.SP + 24u, c.T2);
        m.WriteU8(c.V1 + 140u, (byte)0u);
        m.WriteU8(c.V1 + 144u, (byte)c.V0);
        m.WriteU8(c.V1 + 148u, (byte)c.V0);
        c.T2 = m.ReadU16(c.SP + 24u);
        c.V0 = 2u;
        m.WriteU16(c.S7 + 82u, (ushort)c.V0);
        m.WriteU16(c.S7 + 80u, (ushort)c.T2);
    }
    // The same 52-byte primitive address is computed again, and FP keeps the first primitive so
    // that later ones can copy its corners.
    c.V1 = m.ReadU32(c.S7 + 100u);
    c.A0 = 0x80080000u;
    c.A0 = c.A0 + 28652u;
    m.WriteU32(c.SP + 16u, 0u);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.S6 = c.V0 + c.A0;
    // Every primitive's +14 halfword gets 427 or 428, chosen by bit 1 of the global word at
    // 0x80040000 - 14140.
    c.V1 = 0x80040000u;
    c.V1 = m.ReadU32(c.V1 - 14140u);
    c.FP = c.S6;
    c.V1 = c.V1 >> 1;
    c.V1 = c.V1 & 1u;
    c.V1 = c.V1 + 427u;
    if (c.S6 == 0u) {
        m.WriteU32(c.SP + 24u, c.V1);
    } else {
        m.WriteU32(c.SP + 24u, c.V1);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.T2 = m.ReadU16(c.SP + 24u);
            m.WriteU16(c.S6 + 14u, (ushort)c.T2);
            c.T2 = m.ReadU32(c.SP + 16u);
            // Primitive k, for k of 1 or more, is processed only while its entity byte +143+k is
            // nonzero.
            if (c.T2 != 0u) {
                c.A0 = c.S7 + c.T2;
                c.V0 = m.ReadU8(c.A0 + 143u);
                if (c.V0 != 0u) {
                    c.V0 = m.ReadU8(c.A0 + 147u);
                    // A nonzero byte +147+k is used up once: the eight corner halfwords at +8/+10,
                    // +20/+22, +32/+34 and +44/+46 are copied from the first primitive, which
                    // keeps this frame's position for this slot.
                    if (c.V0 != 0u) {
                        m.WriteU8(c.A0 + 147u, (byte)0u);
                        c.V0 = m.ReadU16(c.FP + 8u);
                        m.WriteU16(c.S6 + 8u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.FP + 10u);
                        m.WriteU16(c.S6 + 10u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.FP + 20u);
                        m.WriteU16(c.S6 + 20u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.FP + 22u);
                        m.WriteU16(c.S6 + 22u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.FP + 32u);
                        m.WriteU16(c.S6 + 32u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.FP + 34u);
                        m.WriteU16(c.S6 + 34u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.FP + 44u);
                        m.WriteU16(c.S6 + 44u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.FP + 46u);
                        m.WriteU16(c.S6 + 46u, (ushort)c.V0);
                    }
                    // Byte +139+k is incremented once per frame, and its old value v drives the
                    // rest of this step.
                    c.V0 = m.ReadU8(c.A0 + 139u);
                    c.V1 = c.V0 + 1u;
                    m.WriteU8(c.A0 + 139u, (byte)c.V1);
                    c.V1 = c.V0 & 255u;
                    c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                    // When v is 10 or more, the slot is switched off through +143+k and bit 3
                    // (0x8) of +50 is set. The counter byte is not read again once +143+k is 0.
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 << 2;
                        m.WriteU8(c.A0 + 143u, (byte)0u);
                        c.V0 = m.ReadU16(c.S6 + 50u);
                        c.V0 = c.V0 | 8u;
                        m.WriteU16(c.S6 + 50u, (ushort)c.V0);
                    } else {
                        // When v is below 10, it selects 4-byte entry v of the table at
                        // 0x800B0628. That entry's first three bytes go into the triples at +4,
                        // +16, +28 and +40, and bit 3 of +50 is cleared (65527 = 0xFFF7). For
                        // example, v = 2 reads 0x800B0630 through 0x800B0632.
                        c.V0 = c.V1 << 2;
                        c.T2 = 0x800B0000u;
                        c.T2 = c.T2 + 1576u;
                        c.V1 = c.V0 + c.T2;
                        c.A0 = c.T2 + c.V0;
                        c.T2 = 0x800B0000u;
                        c.T2 = c.T2 + 1578u;
                        c.V0 = c.V0 + c.T2;
                        c.V1 = m.ReadU8(c.V1 + 0u);
                        c.A0 = m.ReadU8(c.A0 + 1u);
                        c.A1 = m.ReadU16(c.S6 + 50u);
                        c.V0 = m.ReadU8(c.V0 + 0u);
                        c.A1 = c.A1 & 65527u;
                        m.WriteU8(c.S6 + 4u, (byte)c.V1);
                        m.WriteU8(c.S6 + 5u, (byte)c.A0);
                        m.WriteU8(c.S6 + 6u, (byte)c.V0);
                        m.WriteU8(c.S6 + 16u, (byte)c.V1);
                        m.WriteU8(c.S6 + 17u, (byte)c.A0);
                        m.WriteU8(c.S6 + 18u, (byte)c.V0);
                        m.WriteU8(c.S6 + 28u, (byte)c.V1);
                        m.WriteU8(c.S6 + 29u, (byte)c.A0);
                        m.WriteU8(c.S6 + 30u, (byte)c.V0);
                        m.WriteU8(c.S6 + 40u, (byte)c.V1);
                        m.WriteU8(c.S6 + 41u, (byte)c.A0);
                        m.WriteU8(c.S6 + 42u, (byte)c.V0);
                        m.WriteU16(c.S6 + 50u, (ushort)c.A1);
                    }
                }
            } else {
                c.A0 = c.S7 + c.T2;
                c.V0 = m.ReadU16(c.S7 + 20u);
                // Four corner angles are loaded into S0, S1, S2 and S3: 672, 1376, 3424 and 2720
                // for facing 0, or 1376, 672, 2720 and 3424 otherwise. On the first path S0 is
                // assigned twice, and only 672 is kept.
                if (c.V0 == 0u) {
                    c.S0 = 1376u;
                    c.S1 = 1376u;
                    c.S0 = 672u;
                    c.S3 = 2720u;
                    c.S2 = 3424u;
                } else {
                    c.S0 = 1376u;
                    c.S1 = 672u;
                    c.S2 = 2720u;
                    c.S3 = 3424u;
                }
                // Each angle gets the spin at +124 added and is sign-extended to 16 bits before it
                // is passed to rcos and rsin. S4 and S5 hold the entity's x at +2 and y at +6.
                c.A1 = m.ReadU16(c.S7 + 124u);
                c.S4 = m.ReadU16(c.S7 + 2u);
                c.S5 = m.ReadU16(c.S7 + 6u);
                c.S0 = c.S0 + c.A1;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.S1 = c.S1 + c.A1;
                c.S2 = c.S2 + c.A1;
                c.S3 = c.S3 + c.A1;
                c.RA = 0x80125784u;
                SoTN_main.rcos(c, m);
                // Each offset is (trig << 4) * 21 >> 16, computed through LO. A trig value of 4096
                // gives 1376256 >> 16 = 21. The x coordinates add the cosine term, and the y
                // coordinates subtract the sine term.
                c.V0 = c.V0 << 4;
                c.T2 = 21u;
                long product = (long)(int)c.V0 * (long)(int)c.T2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.S4 + c.V0;
                m.WriteU16(c.S6 + 8u, (ushort)c.V0);
                c.RA = 0x801257A8u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4;
                c.T2 = 21u;
                product = (long)(int)c.V0 * (long)(int)c.T2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.S1 = c.S1 << 16;
                c.S1 = (uint)((int)c.S1 >> 16);
                c.A0 = c.S1;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.S5 - c.V0;
                m.WriteU16(c.S6 + 10u, (ushort)c.V0);
                c.RA = 0x801257D4u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                c.T2 = 21u;
                product = (long)(int)c.V0 * (long)(int)c.T2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = c.S1;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.S4 + c.V0;
                m.WriteU16(c.S6 + 20u, (ushort)c.V0);
                c.RA = 0x801257F8u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4;
                c.T2 = 21u;
                product = (long)(int)c.V0 * (long)(int)c.T2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.S2 = c.S2 << 16;
                c.S2 = (uint)((int)c.S2 >> 16);
                c.A0 = c.S2;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.S5 - c.V0;
                m.WriteU16(c.S6 + 22u, (ushort)c.V0);
                c.RA = 0x80125824u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                c.T2 = 21u;
                product = (long)(int)c.V0 * (long)(int)c.T2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = c.S2;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.S4 + c.V0;
                m.WriteU16(c.S6 + 32u, (ushort)c.V0);
                c.RA = 0x80125848u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4;
                c.T2 = 21u;
                product = (long)(int)c.V0 * (long)(int)c.T2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.S3 = c.S3 << 16;
                c.S3 = (uint)((int)c.S3 >> 16);
                c.A0 = c.S3;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.S5 - c.V0;
                m.WriteU16(c.S6 + 34u, (ushort)c.V0);
                c.RA = 0x80125874u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                c.T2 = 21u;
                product = (long)(int)c.V0 * (long)(int)c.T2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = c.S3;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The last corner updates S4 and S5 in place, because they are not read again in
                // this call.
                c.S4 = c.S4 + c.V0;
                m.WriteU16(c.S6 + 44u, (ushort)c.S4);
                c.RA = 0x80125898u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4;
                c.T2 = 21u;
                product = (long)(int)c.V0 * (long)(int)c.T2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                // Bit 3 of +50 is cleared on the first primitive every frame it is rebuilt.
                c.V0 = m.ReadU16(c.S6 + 50u);
                c.V0 = c.V0 & 65527u;
                m.WriteU16(c.S6 + 50u, (ushort)c.V0);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S5 = c.S5 - c.V0;
                m.WriteU16(c.S6 + 46u, (ushort)c.S5);
            }
            c.T2 = m.ReadU32(c.SP + 16u);
            c.S6 = m.ReadU32(c.S6 + 0u);
            c.T2 = c.T2 + 1u;
            if (c.S6 == 0u) {
                break;
            }
            m.WriteU32(c.SP + 16u, c.T2);
        }
        m.WriteU32(c.SP + 16u, c.T2);
    }
}
c.RA = m.ReadU32(c.SP + 76u);
c.FP = m.ReadU32(c.SP + 72u);
c.S7 = m.ReadU32(c.SP + 68u);
c.S6 = m.ReadU32(c.SP + 64u);
c.S5 = m.ReadU32(c.SP + 60u);
c.S4 = m.ReadU32(c.SP + 56u);
c.S3 = m.ReadU32(c.SP + 52u);
c.S2 = m.ReadU32(c.SP + 48u);
c.S1 = m.ReadU32(c.SP + 44u);
c.S0 = m.ReadU32(c.SP + 40u);
c.SP = c.SP + 80u;
}

}
