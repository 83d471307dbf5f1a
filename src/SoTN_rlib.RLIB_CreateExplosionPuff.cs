/*
 * Spawns small effect entities and runs per-frame logic for them and for one other entity, with a
 * shared pseudo-random generator and a hooked update entry. All routines work on a CPU register
 * context and emulated memory. Arguments arrive in A0..A2 and results return in V0, while saved S
 * registers and RA are stored on the emulated stack on entry and reloaded before exit. Entity
 * state lives at fixed byte offsets from the entity address. The step at +44 picks the branch a
 * call runs, the sub-step at +46 sequences work inside a step, and the spawner writes the
 * +132/+136/+137 fields that func_801A24E4 later reads.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rlib {
    /// <summary>
    /// Allocates up to six entities and seeds each one; a failed allocation only skips that slot,
    /// so fewer than six may be created. The two random draws happen once, so all six share one
    /// angle value and one kind, while the byte at +137 counts down 6, 5, ..., 1 with the loop
    /// index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_CreateExplosionPuff(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Reserves a 48-byte frame and saves RA and S0-S5, which this routine reuses across its
        // calls; they are reloaded at the end before the frame is released.
        c.SP -= 48u;
        mem.WriteU32(c.SP + 40u, c.RA);
        mem.WriteU32(c.SP + 36u, c.S5);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2149196872u;
        Random_rlib(c, m);
        // Low two bits of the first draw give a kind of 0..3, later stored in the byte at +136 of
        // each child.
        c.S4 = c.V0 & 3u;
        c.RA = 2149196880u;
        Random_rlib(c, m);
        c.V0 = c.V0 & 15u;
        c.V0 <<= 8;
        // Low nibble of the second draw times 256, minus 2048: nibble 5 gives 1280 - 2048 = -768,
        // stored at +132 as the halfword 0xFD00. The range is -2048..1792.
        c.S3 = c.V0 - 2048u;
        c.S1 = 0u;
        c.S2 = 2148007936u;
        c.S2 -= 10152u;
        c.S5 = 2u;
        c.A0 = c.S2;
        while (true) {
            // Gives pending interrupts a chance to run once per pass of the loop.
            Interrupts.Poll(c, m);
            // RLIB_AllocEntity receives two addresses 6016 bytes apart in A0 and A1 and returns
            // the new entity in V0, or zero when none is available.
            c.A1 = c.S2 + 6016u;
            c.RA = 2149196920u;
            RLIB_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 38u;
            } else {
                c.A0 = 38u;
                c.A1 = 2147942400u;
                c.A1 = mem.ReadU32(c.A1 - 15432u);
                c.A2 = c.S0;
                c.RA = 2149196948u;
                // Called with A0 = 38, a word read from memory in A1 and the new entity in A2,
                // before the spawn fields are written.
                Dispatcher.Call(c, m, 2149208652u);
                c.V0 = 6u;
                c.V0 -= c.S1;
                // Writes parameter 2 at +48, then 6 minus the loop index at +137, the shared angle
                // at +132 and the kind at +136.
                mem.WriteU16(c.S0 + 48u, (ushort)c.S5);
                mem.WriteU8(c.S0 + 137u, (byte)c.V0);
                mem.WriteU16(c.S0 + 132u, (ushort)c.S3);
                mem.WriteU8(c.S0 + 136u, (byte)c.S4);
            }
            c.S1 += 1u;
            // The signed compare ends the loop once S1 reaches 6, giving exactly six allocation
            // attempts.
            c.V0 = (uint)((int)(c.S1) < 6 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = mem.ReadU32(c.SP + 40u);
        c.S5 = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 48u;
    }
    /// <summary>
    /// Per-frame routine for the entity passed in A0. The step at +44 indexes a table of code
    /// addresses held in memory; steps 5 and above skip all work, and a table word matching none of
    /// the five known targets is run through Dispatcher.Call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A24E4(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At += c.V0;
            // Each table slot is 4 bytes, so step 3 reads the word 12 bytes past the table start.
            c.V0 = mem.ReadU32(c.At + 1780u);
            switch (c.V0) {
                case 2149197092u:
                    goto L0;
                case 2149197272u:
                    goto L1;
                case 2149197300u:
                    goto L2;
                case 2149197456u:
                    goto L6;
                case 2149197804u:
                    goto L9;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
L0:;
            // Initialisation: after RLIB_InitializeEntity, the low nibble of the parameter at +48
            // picks a 12-byte record from a table in memory, so nibble 2 reads the record 24 bytes
            // in.
            c.A0 = 2149056512u;
            c.A0 += 1516u;
            c.RA = 2149197108u;
            RLIB_InitializeEntity(c, m);
            c.A0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = 2149056512u;
            c.V0 += 2968u;
            c.A0 &= 15u;
            // index*3 shifted left by 2 is index*12, the record size.
            c.V1 = c.A0 << 1;
            c.V1 += c.A0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            // Record halfword +4 plus 736 goes to +22, byte +6 to +24, halfwords +0 and +2 to +84
            // and +90, and word +8 to +128, the pointer later handed to RLIB_AnimateEntity.
            c.V0 = mem.ReadU16(c.V1 + 4u);
            c.V0 += 736u;
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 6u);
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.V1);
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2u);
            mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            // The step becomes nibble+1, so the parameter decides which step runs next frame;
            // parameter 2 from the spawner leads to step 3.
            c.A0 += 1u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
            mem.WriteU32(c.S1 + 128u, c.V0);
            // A nonzero high byte of the parameter is copied to +36; a zero byte leaves +36 as
            // initialised.
            c.V0 = c.V1 & 65280u;
            if (c.V0 == 0u) {
                c.V0 >>= 8;
            } else {
                c.V0 >>= 8;
                mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 + 48u);
            // If any of bits 4-7 of the parameter are set, +22, +24 and +20 get fixed values,
            // replacing what the record supplied.
            c.V0 &= 240u;
            if (c.V0 == 0u) {
                c.V0 = 33183u;
                goto L13;
            }
            c.V0 = 33183u;
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = 16u;
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            goto L13;
L1:;
            c.RA = 2149197280u;
            // Sets +12 to 0xFFFF0000 after func_801A632C, then joins the shared tail that animates
            // and destroys the entity when the animation returns zero.
            func_801A632C(c, m);
            c.A1 = c.S1;
            c.A0 = mem.ReadU32(c.S1 + 128u);
            c.V0 = 4294901760u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            goto L11;
L2:;
            c.A0 = mem.ReadU32(c.S1 + 128u);
            c.A1 = c.S1;
            c.RA = 2149197312u;
            // A zero result from RLIB_AnimateEntity destroys the entity at once; otherwise the
            // sub-step at +46 selects the work below.
            RLIB_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto L12;
            }
            c.V0 = 1u;
            // Sub-step 0 sets +25 to 8 and +108 to 128, then advances. Sub-step 1 waits until the
            // halfword at +80 equals 5 before advancing. Sub-step 2 lowers +108 by 4 each frame,
            // since adding 252 wraps in a byte, and any other value does nothing.
            c.V1 = mem.ReadU16(c.S1 + 46u);
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = 8u;
                        goto L3;
                    }
                    c.V0 = 8u;
                    goto L13;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L13;
                }
                goto L5;
L3:;
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V1 = 128u;
                mem.WriteU8(c.S1 + 108u, (byte)c.V1);
                goto L4;
            }
            c.V1 = mem.ReadU16(c.S1 + 80u);
            c.V0 = 5u;
            if (c.V1 != c.V0) {
                goto L13;
            }
            c.V0 = mem.ReadU16(c.S1 + 46u);
L4:;
            c.V0 += 1u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L13;
L5:;
            c.V0 = mem.ReadU8(c.S1 + 108u);
            c.V0 += 252u;
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            goto L13;
L6:;
            // On its first frame (sub-step 0) this branch sets bit 2 of +25 and adjusts the angle
            // at +132 and the count at +137 by the kind at +136 before deriving a velocity.
            c.V0 = mem.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU8(c.S1 + 25u);
                c.V1 = mem.ReadU8(c.S1 + 136u);
                c.V0 |= 4u;
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 1u;
                // Kind 1 with a count of 4 or more subtracts 3 from the count and 2048 from the
                // angle, and kind 2 adds count*192 to the angle, so count 6 adds 1152. Other kinds
                // leave both unchanged.
                if (c.V1 == c.V0) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.A0 = 2454257664u;
                        goto L7;
                    }
                    c.A0 = 2454257664u;
                    goto L8;
                }
                c.V0 = mem.ReadU8(c.S1 + 137u);
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 2454257664u;
                    goto L8;
                }
                c.A0 = 2454257664u;
                c.V0 = mem.ReadU8(c.S1 + 137u);
                c.V1 = mem.ReadU16(c.S1 + 132u);
                c.V0 += 253u;
                c.V1 -= 2048u;
                mem.WriteU8(c.S1 + 137u, (byte)c.V0);
                mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
                goto L8;
L7:;
                c.V0 = mem.ReadU8(c.S1 + 137u);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V0 = mem.ReadU16(c.S1 + 132u);
                c.V1 <<= 6;
                c.V0 += c.V1;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
L8:;
                // The magnitude starts as count*320, so count 6 gives 1920. It is then scaled by a
                // signed multiply with a fixed constant, and the high word plus the value is
                // shifted right 4 and rounded toward zero by subtracting the sign bit.
                c.V0 = mem.ReadU8(c.S1 + 137u);
                c.A0 |= 9363u;
                c.V1 = c.V0 << 2;
                c.V1 += c.V0;
                c.V1 <<= 6;
                long gen_x_1 = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)gen_x_1;
                c.HI = (uint)((ulong)gen_x_1 >> 32);
                c.V0 = mem.ReadU16(c.S1 + 132u);
                // Masking wraps the angle into 0..4095, and the wrapped value is also copied to
                // +30, which the other branch reads back.
                c.V0 &= 4095u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 += c.V1;
                c.S0 = (uint)((int)(c.S0) >> 4);
                c.V1 = (uint)((int)(c.V1) >> 31);
                c.S0 -= c.V1;
                c.RA = 2149197668u;
                // rsin of the angle times the magnitude goes to +8 and the negated rcos product
                // goes to +12; only the low 32 bits in LO are kept.
                SoTN_main.rsin(c, m);
                long gen_x_2 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)gen_x_2;
                c.HI = (uint)((ulong)gen_x_2 >> 32);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                c.V0 = c.LO;
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149197688u;
                SoTN_main.rcos(c, m);
                long gen_x_3 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)gen_x_3;
                c.HI = (uint)((ulong)gen_x_3 >> 32);
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V0 += 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                c.V0 = c.LO;
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S1 + 12u, c.V0);
            }
            // Every frame of this branch, once the halfword at +80 is 13 or more, both +8 and +12
            // lose a quarter of their value rounded toward zero. So 10 becomes 8, and -10 becomes
            // -8 because 3 is added to negatives before the shift.
            c.V0 = mem.ReadU16(c.S1 + 80u);
            c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
            if (c.V0 != 0u) {
                goto L10;
            }
            c.V1 = mem.ReadU32(c.S1 + 8u);
            if ((int)(c.V1) >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 3u;
            }
            c.V0 = (uint)((int)(c.V0) >> 2);
            c.A0 = mem.ReadU32(c.S1 + 12u);
            c.V0 = c.V1 - c.V0;
            mem.WriteU32(c.S1 + 8u, c.V0);
            if ((int)(c.A0) >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 3u;
            }
            c.V0 = (uint)((int)(c.V0) >> 2);
            c.V0 = c.A0 - c.V0;
            mem.WriteU32(c.S1 + 12u, c.V0);
            goto L10;
L9:;
            // On sub-step 0, +20 gets a random 0 or 1, +26 becomes 192, and bits 0 and 2 of +25
            // are set. The velocity comes from the angle saved at +30 minus 1024, sign-extended
            // from 16 bits.
            c.V0 = mem.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                c.RA = 2149197828u;
                Random_rlib(c, m);
                c.V0 &= 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = 192u;
                mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 25u);
                c.S0 = mem.ReadU16(c.S1 + 30u);
                c.V0 |= 1u;
                c.S0 -= 1024u;
                c.S0 <<= 16;
                c.S0 = (uint)((int)(c.S0) >> 16);
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 25u);
                c.A0 = c.S0;
                c.V0 |= 4u;
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.RA = 2149197892u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // 7*v shifted left 13 then arithmetically right 12 yields 14*v while it fits, so
                // an rcos result of 4096 puts 57344 at +8; the rsin result fills +12 the same way.
                c.V1 = c.V0 << 3;
                c.V1 -= c.V0;
                c.V1 <<= 13;
                c.V1 = (uint)((int)(c.V1) >> 12);
                mem.WriteU32(c.S1 + 8u, c.V1);
                c.RA = 2149197920u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 3;
                c.V1 -= c.V0;
                c.V1 <<= 13;
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V1 = (uint)((int)(c.V1) >> 12);
                mem.WriteU32(c.S1 + 12u, c.V1);
                c.V0 += 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
L10:;
            c.RA = 2149197960u;
            // Shared tail: func_801A632C, then RLIB_AnimateEntity with the pointer at +128 and the
            // entity; a zero result falls through to DestroyEntity_rlib.
            func_801A632C(c, m);
            c.A0 = mem.ReadU32(c.S1 + 128u);
            c.A1 = c.S1;
L11:;
            c.RA = 2149197976u;
            RLIB_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L13;
            }
L12:;
            c.A0 = c.S1;
            c.RA = 2149197992u;
            DestroyEntity_rlib(c, m);
        }
L13:;
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }
    /// <summary>
    /// Per-frame routine for another entity in A0, keyed on the step at +44. Step 0 sets up from
    /// the parameter at +48, 1 animates, 2 spawns a child and moves to 3, and 3 keeps +86 at 8.
    /// Step 255 prints +86 and adjusts it from two bits of a shared halfword, and any other value
    /// does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A28C0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = 2u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)(c.V1) < 3 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)(c.V1) < 3 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                    goto L0;
                }
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L5;
                }
                goto L2;
            }
            c.V0 = 4u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)(c.V1) < 4 ? 1 : 0);
                goto L5;
            }
            c.V0 = (uint)((int)(c.V1) < 4 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 8u;
                goto L3;
            }
            c.V0 = 8u;
            c.V0 = 255u;
            if (c.V1 != c.V0) {
                goto L5;
            }
            goto L4;
L0:;
            c.A0 = 2149056512u;
            c.A0 += 1720u;
            c.RA = 2149198140u;
            RLIB_InitializeEntity(c, m);
            // Bit 0x400 of the parameter wins over 0x200; they set +86 to 17 or 18 and jump the
            // step to 4. With neither, bit 0x100 sets three display bytes and animates at once
            // while the step stays 0.
            c.V1 = mem.ReadU16(c.S1 + 48u);
            c.V0 = 116u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = c.V1 & 1024u;
            if (c.V0 != 0u) {
                c.V0 = 17u;
            } else {
                c.V0 = 17u;
                c.V0 = c.V1 & 512u;
                if (c.V0 == 0u) {
                    c.V0 = 18u;
                    goto L1;
                }
                c.V0 = 18u;
            }
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 4u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L5;
L1:;
            c.V0 = c.V1 & 256u;
            if (c.V0 == 0u) {
                c.V0 = 112u;
            } else {
                c.V0 = 112u;
                mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = 8u;
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 192u;
                mem.WriteU8(c.S1 + 108u, (byte)c.V0);
                goto L2;
            }
            // With none of the three bits set, several fields get fixed values. Dispatcher.Call
            // then runs with A0 = 41, the entity, and the address 188 bytes into it, and this path
            // leaves the step unchanged.
            c.A0 = 41u;
            c.A1 = c.S1;
            c.A2 = c.S1 + 188u;
            c.V0 = 120u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 12u;
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 10u;
            mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 16u, (ushort)0);
            mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.RA = 2149198288u;
            Dispatcher.Call(c, m, 2149208652u);
            c.V0 = 256u;
            mem.WriteU16(c.S1 + 236u, (ushort)c.V0);
L2:;
            // Bit 0x100 chooses between two animation tables 16 bytes apart. Only the second table
            // checks the byte at +72 and, when it is nonzero, calls func_801A6BB8 with 2.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 &= 256u;
            if (c.V0 != 0u) {
                c.A0 = 2149056512u;
                c.A0 += 3068u;
                c.A1 = c.S1;
                c.RA = 2149198332u;
                RLIB_AnimateEntity(c, m);
                goto L5;
            }
            c.A0 = 2149056512u;
            c.A0 += 3052u;
            c.A1 = c.S1;
            c.RA = 2149198356u;
            RLIB_AnimateEntity(c, m);
            c.V0 = mem.ReadU8(c.S1 + 72u);
            if (c.V0 == 0u) {
                goto L5;
            }
            c.A0 = 2u;
            c.RA = 2149198380u;
            func_801A6BB8(c, m);
            goto L5;
        }
        // Step 2: after Dispatcher.Call with A0 = 12, +236 becomes 6 and one child is requested
        // from RLIB_AllocEntity with the same address pair the spawner uses.
        c.A0 = 12u;
        c.A1 = c.S1;
        c.A2 = c.S1 + 188u;
        c.RA = 2149198404u;
        Dispatcher.Call(c, m, 2149208652u);
        c.V0 = 6u;
        mem.WriteU16(c.S1 + 236u, (ushort)c.V0);
        c.A0 = 2148007936u;
        c.A0 -= 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149198428u;
        RLIB_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 2u;
        } else {
            // An allocated child gets parameter 2 at +48 and its halfword at +6 lowered by 8; a
            // failed allocation still advances the step.
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149198452u;
            Dispatcher.Call(c, m, 2149208652u);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = 2u;
            mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
            c.V0 -= 8u;
            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        }
        // Clears +60, advances the step to 3 and sets +86 to 8 through the shared store below.
        c.V0 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU16(c.S1 + 60u, (ushort)0);
        c.V0 += 1u;
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        c.V0 = 8u;
L3:;
        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
        goto L5;
L4:;
        // Step 255 prints the sign-extended value at +86 with FntPrint, using a format string at a
        // fixed address.
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
        c.A0 = 2149187584u;
        c.A0 += 1800u;
        c.RA = 2149198520u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29848u);
        c.V0 &= 128u;
        // While bit 128 of the shared halfword stays set, +48 acts as a latch, so +86 rises only
        // once until the bit clears and resets the latch to 0.
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 48u);
            if (c.V0 != 0u) {
                goto L5;
            }
            c.V0 = mem.ReadU16(c.S1 + 86u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            c.V0 += 1u;
            c.V1 |= 1u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
        } else {
            mem.WriteU16(c.S1 + 48u, (ushort)0);
        }
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29848u);
        // Bit 32 lowers +86 the same way, with its latch kept in +46.
        c.V0 &= 32u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S1 + 86u);
                c.V1 = mem.ReadU16(c.S1 + 46u);
                c.V0 -= 1u;
                c.V1 |= 1u;
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
        } else {
            mem.WriteU16(c.S1 + 46u, (ushort)0);
        }
L5:;
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }
    /// <summary>
    /// Advances a 32-bit seed kept in memory to seed*257*65537 + 1, wrapping at 32 bits, and
    /// returns its top byte in V0 (0..255). A seed of 1 becomes 0x01010102 and returns 1, and a
    /// seed of 0 becomes 1 and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_rlib(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 30904u);
        c.V0 = c.V1 << 8;
        c.V0 += c.V1;
        c.V1 = c.V0 << 16;
        c.V0 += c.V1;
        c.V0 += 1u;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 30904u, c.V0);
        c.V0 >>= 24;
    }
    /// <summary>
    /// Runs WidescreenPatch.UpdateWide through PreHook.Run first; a false result skips
    /// RLIB_Update_Impl for this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_Update(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
            return;
        }
        RLIB_Update_Impl(c, m);
    }
}
