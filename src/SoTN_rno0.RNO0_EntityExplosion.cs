/*
 * Drives two kinds of stage entities by running routines against a MIPS-style register set: each
 * method takes a CpuContext of registers and an IMemory cast to PSMemory, with the entity address
 * in A0. RNO0_EntityExplosion sets the entity up on its first call and afterwards advances word +4
 * until a routine at 0x801ba86c returns zero. RNO0_EntityEquipItemDrop is a step machine keyed on
 * halfword +44. It reserves one of 32 slots at 0x801D4B4C and a 52-byte record at 0x80086FEC, and
 * its shared tail hands that record to RNO0_BlinkItem, which rewrites the record around the
 * entity's position. Methods that call others spill S registers and RA in a prologue and reload
 * them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

#pragma warning disable CS0162

namespace Recompiled;

public static partial class SoTN_rno0 {
    /// <summary>
    /// Advances the entity in A0. On the first call, when halfword +44 is zero, it initializes from
    /// 0x80180A50 and derives fields from parameter +48. On later calls it adds word +12 to word +4
    /// and calls 0x801ba86c with A0 from a per-type table and A1 the entity, destroying the entity
    /// when that returns zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityExplosion(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Opens a 24-byte frame and spills S0 and RA so the nested calls can reuse them; the tail
        // reloads both from the same offsets.
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44u);

        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2640u;
            c.RA = 0x801bca00u;
            RNO0_InitializeEntity(c, m);
            c.V0 = 2u;
            mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            mem.WriteU16(c.S0 + 80u, (ushort)0u);
            mem.WriteU16(c.S0 + 82u, (ushort)0u);
            // Bits 4-7 of +48 choose the variant: if any is set, +22 gets 33173 and byte +24 ends
            // as 16, replacing the 48 stored first; otherwise byte +24 stays 48.
            c.V0 = c.V0 & 240u;

            if (c.V0 == 0u) {
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
            } else {
                // Branch delay slot
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.V0 = 33173u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            }

            c.V0 = mem.ReadU16(c.S0 + 48u);
            // Bits 8-15 of +48, shifted down, go to +36 only when nonzero; parameter 0x0213 stores
            // 2.
            c.V0 = c.V0 & 65280u;

            if (c.V0 == 0u) {
                c.V0 = c.V0 >> 8;
            } else {
                // Branch delay slot
                c.V0 = c.V0 >> 8;
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }

            // The parameter is cut to its low nibble and written back, so every later table index
            // is 0-15; for 0x0213 it becomes 3, the byte offset 12, and the word at 0x8018189C +
            // 12 goes to +12.
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 15u;
            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 6300u);
            mem.WriteU32(c.S0 + 12u, c.V0);
        } else {
            // Word +12, set during setup, is added to word +4 on each call, and the nibble kept in
            // +48 indexes the word table at 0x80181948 for A0.
            c.V0 = mem.ReadU32(c.S0 + 4u);
            c.A0 = mem.ReadU32(c.S0 + 12u);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            mem.WriteU32(c.S0 + 4u, c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.A0 = mem.ReadU32(c.At + 6472u);
            c.A1 = c.S0;
            c.RA = 0x801bcaa8u;
            Dispatcher.Call(c, m, 0x801ba86cu);

            // A zero result ends the entity through DestroyEntity_rno0; any other value keeps it
            // for the next call.
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801bcab8u;
                DestroyEntity_rno0(c, m);
            }
        }

        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;

    }

    /// <summary>
    /// Places a 14x14 square around the entity in A0 into the 52-byte record at 0x80086FEC +
    /// index*52, with the index taken from word +100. It then fills twelve bytes with 255 when bit
    /// 1 of A1 is set, or with 128 otherwise. It uses no stack frame and makes no calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_BlinkItem(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A2 = mem.ReadU16(c.A0 + 2u);
        c.V1 = mem.ReadU32(c.A0 + 100u);
        c.A3 = c.A2 - 7u;
        c.A2 = c.A2 + 7u;
        // Multiplies by 52 with shifts and adds: 2v+v = 3v, <<2 = 12v, +v = 13v, <<2 = 52v; index
        // 2 lands at 0x80086FEC + 104.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.T0 = c.V0 + c.V1;
        // Corners from x (+2) and y (+6): (x-7,y-7) at +8/+10, (x+7,y-7) at +20/+22, (x-7,y+7) at
        // +32/+34, (x+7,y+7) at +44/+46; x=100, y=50 spans 93-107 and 43-57. The subtraction wraps
        // in 16 bits.
        mem.WriteU16(c.T0 + 32u, (ushort)c.A3);
        mem.WriteU16(c.T0 + 8u, (ushort)c.A3);
        mem.WriteU16(c.T0 + 44u, (ushort)c.A2);
        mem.WriteU16(c.T0 + 20u, (ushort)c.A2);
        c.V0 = mem.ReadU16(c.A0 + 6u);
        c.A1 = c.A1 & 2u;
        c.V1 = c.V0 - 7u;
        c.V0 = c.V0 + 7u;
        mem.WriteU16(c.T0 + 22u, (ushort)c.V1);
        mem.WriteU16(c.T0 + 10u, (ushort)c.V1);
        mem.WriteU16(c.T0 + 46u, (ushort)c.V0);

        // Both paths store +34; only the fill value differs.
        if (c.A1 == 0u) {
            mem.WriteU16(c.T0 + 34u, (ushort)c.V0);
        } else {
            // Branch delay slot
            mem.WriteU16(c.T0 + 34u, (ushort)c.V0);
            c.V0 = 255u;
            goto label;
        }

        c.V0 = 128u;

        label:
        mem.WriteU8(c.T0 + 42u, (byte)c.V0);
        mem.WriteU8(c.T0 + 30u, (byte)c.V0);
        mem.WriteU8(c.T0 + 18u, (byte)c.V0);
        mem.WriteU8(c.T0 + 6u, (byte)c.V0);
        mem.WriteU8(c.T0 + 41u, (byte)c.V0);
        mem.WriteU8(c.T0 + 29u, (byte)c.V0);
        mem.WriteU8(c.T0 + 17u, (byte)c.V0);
        mem.WriteU8(c.T0 + 5u, (byte)c.V0);
        mem.WriteU8(c.T0 + 40u, (byte)c.V0);
        mem.WriteU8(c.T0 + 28u, (byte)c.V0);
        mem.WriteU8(c.T0 + 16u, (byte)c.V0);
        mem.WriteU8(c.T0 + 4u, (byte)c.V0);
    }

    /// <summary>
    /// Runs one call of the step machine for the entity in A0, with halfword +44 as the step and a
    /// jump table choosing the handler. Paths that neither exit early nor stop at the destroy block
    /// reach the countdown and RNO0_BlinkItem at label_204. S2 holds parameter +48 without bit 15
    /// and indexes two lookup tables split at 169.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityEquipItemDrop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Opens a 96-byte frame: SP+16 onward is the buffer the probe routine fills, and
        // SP+64..SP+91 hold S0-S5 and RA for label_205.
        c.SP = c.SP - 96u;
        mem.WriteU32(c.SP + 64u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 88u, c.RA);
        mem.WriteU32(c.SP + 84u, c.S5);
        mem.WriteU32(c.SP + 80u, c.S4);
        mem.WriteU32(c.SP + 76u, c.S3);
        mem.WriteU32(c.SP + 72u, c.S2);
        mem.WriteU32(c.SP + 68u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        // The unsigned compare of step-2 against 3 is true only for steps 2, 3 and 4, since steps
        // 0 and 1 wrap to large values; in that range a nonzero byte +72 forces step 5.
        c.V0 = c.V0 - 2u;
        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);

        if (c.V0 == 0u) {
            c.S2 = c.V1 & 32767u;
        } else {
            // Branch delay slot
            c.S2 = c.V1 & 32767u;
            c.V0 = mem.ReadU8(c.S0 + 72u);

            if (c.V0 == 0u) {
                c.V0 = 5u;
            } else {
                // Branch delay slot
                c.V0 = 5u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        }

        c.V1 = mem.ReadU16(c.S0 + 44u);
        // Steps 0-5 read a handler address from the word table at 0x801B5B88 + step*4 and jump to
        // the matching label. Steps of 6 or more skip every handler and go straight to label_204.
        // An address not listed is passed to Dispatcher.Call and the method returns at once.
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);

        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            // Branch delay slot
            c.V0 = c.V1 << 2;
            c.At = 0x801b0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 23432u);

            switch (c.V0) {
                case 0x801bcbf0u: {
                    goto label_20;
                }

                case 0x801bcc48u: {
                    goto label_22;
                }

                case 0x801bce70u: {
                    goto label_165;
                }

                case 0x801bcf54u: {
                    goto label_184;
                }

                case 0x801bcfc0u: {
                    goto label_198;
                }

                case 0x801bd030u: {
                    goto label_217;
                }

                default: {
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }

            label_20:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 13920u);

            if (c.V0 == 0u) {
                c.A0 = 0u;
            } else {
                // Branch delay slot
                c.A0 = 0u;
                c.V0 = 0x801c0000u;
                c.V0 = c.V0 - 16036u;
                mem.WriteU32(c.S0 + 40u, c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.S0 + 48u, (ushort)0u);
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.RA = 0x801bcc20u;
                func_801BB37C(c, m);
                c.A0 = c.S0;
                c.RA = 0x801bcc28u;
                Dispatcher.Call(c, m, 0x801bc15cu);
                goto label_205;
            }

            // Otherwise the entity is initialized from 0x80180A44 and countdown +124 is cleared,
            // so RNO0_BlinkItem fills 128.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2628u;
            c.RA = 0x801bcc40u;
            RNO0_InitializeEntity(c, m);
            mem.WriteU16(c.S0 + 124u, (ushort)0u);
            goto label_204;

            label_22:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 0x801bcc68u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;

            if (c.V0 != 0u) {
                c.S1 = 0u;
                goto label_203;
            }

            // Branch delay slot
            c.S1 = 0u;
            // Scans the 32 halfword slots at 0x801D4B4C for the first zero, leaving S1 at that
            // index or at 32 when all are busy. The <<16 then arithmetic >>15 sign-extends the
            // index and doubles it, so index 5 reads 0x801D4B56.
            c.S5 = 0x801d0000u;
            c.S5 = c.S5 + 19276u;
            c.V0 = c.S1 << 16;

            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = mem.ReadU16(c.V0);

                if (c.V0 == 0u) {
                    c.V0 = c.S1 + 1u;
                    goto label_34;
                }

                // Branch delay slot
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);

                if (c.V0 == 0u) {
                    break;
                }

                // Branch delay slot
                c.V0 = c.S1 << 16;
            }

            c.V0 = c.S1 << 16;

            label_34:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);

            // With a free slot, a nonzero signed +148 sets one bit in the byte array at
            // 0x8003BF9C: n = value-1, byte n>>3, bit n&7; value 10 gives n=9 and ORs 0x02 into
            // byte 1.
            if (c.V0 != 0u) {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148u);

                if (c.V0 == 0u) {
                    c.A0 = c.V0;
                } else {
                    // Branch delay slot
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8(c.At - 16484u);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    mem.WriteU8(c.At - 16484u, (byte)c.V1);
                }

                // Calls the pointer at 0x8003C7B8 with A0=4 and A1=1. Its sign-extended 16-bit
                // result in S3 is a record index, and -1 destroys the entity, as a full slot table
                // does.
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 0x801bcd28u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xffffffffu /* -1 */;

                if (c.S3 != c.V0) {
                    c.V1 = 8388608u;
                    goto label_61;
                }

                // Branch delay slot
                c.V1 = 8388608u;
            }

            c.A0 = c.S0;
            c.RA = 0x801bcd44u;
            DestroyEntity_rno0(c, m);
            goto label_205;

            label_61:
            c.V0 = mem.ReadU32(c.S0 + 52u);
            mem.WriteU32(c.S0 + 100u, c.S3);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            mem.WriteU16(c.V0, (ushort)c.V1);
            // Parameters below 169 index 52-byte records via the pointer at 0x8003C830 and read
            // halfwords +44/+46. Others use index-169 into 32-byte records via 0x8003C834 and read
            // +24/+26, so 170 selects the second record.
            c.V1 = c.S2 & 65535u;
            c.V0 = (uint)(c.V1 < 169u ? 1 : 0);

            if (c.V0 == 0u) {
                mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
            } else {
                // Branch delay slot
                mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 44u);
                c.A1 = mem.ReadU16(c.V0 + 46u);
                goto label_74;
            }

            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 24u);
            c.A1 = mem.ReadU16(c.V0 + 26u);

            label_74:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14292u);
            c.A2 = c.S4;
            c.RA = 0x801bcde0u;
            Dispatcher.Call(c, m, c.V0);
            // Fills S3's record, which has the same base and stride as in RNO0_BlinkItem, from
            // slot S1. Bits 0-2 give (S1&7)*16 + 1 and +15, and bits 3-4 give (S1&24)*2 + 129 and
            // +143. Slot 10 yields 0x21/0x2F and 0x91/0x9F, stored after each corner pair.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
            c.V0 = c.S1 + 464u;
            mem.WriteU8(c.A3 + 49u, (byte)c.V1);
            mem.WriteU8(c.A3 + 37u, (byte)c.V1);
            c.V1 = 128u;
            mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = 6u;
            mem.WriteU8(c.A3 + 36u, (byte)c.A1);
            mem.WriteU8(c.A3 + 12u, (byte)c.A1);
            mem.WriteU8(c.A3 + 48u, (byte)c.A0);
            mem.WriteU8(c.A3 + 24u, (byte)c.A0);
            mem.WriteU8(c.A3 + 25u, (byte)c.A2);
            mem.WriteU8(c.A3 + 13u, (byte)c.A2);
            mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            // The countdown +124 starts at 128, and label_160 advances the step.
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
            goto label_160;

            label_165:
            c.V0 = mem.ReadU32(c.S0 + 12u);

            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 16u;
            } else {
                // Branch delay slot
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 0x801bcea0u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;

                if (c.V0 != 0u) {
                    mem.WriteU32(c.S0 + 12u, 0u);
                }
            }

            c.RA = 0x801bcec0u;
            func_801BAAF0(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 0x801bcee4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;

            // Landing needs the lower probe hit and a positive +12. It clears +8 and +12, sets
            // byte +128 to 240, adds the halfword at SP+40 from the probe buffer to y, advances
            // the step and skips the 0x801bab20 call made in every other case.
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.S0 + 12u);

                if ((int)c.V0 <= 0) {
                    c.V0 = 240u;
                } else {
                    // Branch delay slot
                    c.V0 = 240u;
                    mem.WriteU32(c.S0 + 8u, 0u);
                    mem.WriteU32(c.S0 + 12u, 0u);
                    c.A0 = mem.ReadU16(c.SP + 40u);
                    c.V1 = mem.ReadU16(c.S0 + 44u);
                    mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto label_185;
                }
            }

            c.RA = 0x801bcf3cu;
            Dispatcher.Call(c, m, 0x801bab20u);

            label_185:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 6288u;
            c.A1 = 2u;
            c.RA = 0x801bcf4cu;
            RNO0_CheckFieldCollision(c, m);

            goto label_204;

            label_184:
            c.A0 = 1u;
            c.RA = 0x801bcf5cu;
            RNO0_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 32768u;

            if (c.V0 != 0u) {
                c.V1 = 16u;
                goto label_189;
            }

            // Branch delay slot
            c.V1 = 16u;
            c.V0 = mem.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;

            if (c.V0 != 0u) {
                c.V1 = 80u;
                goto label_204;
            }

            // Branch delay slot
            c.V1 = 80u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU8(c.S0 + 128u, (byte)c.V1);

            label_160:
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto label_204;

            label_189:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140u);
            c.V0 = c.V0 << 1;
            c.At = 0x801d0000u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 19276u, (ushort)c.V1); goto label_204;

            label_198:
            c.A0 = 1u;
            c.RA = 0x801bcfc8u;
            RNO0_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU8(c.S0 + 128u);
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;

            if (c.V0 == 0u) {
                goto label_203;
            }

            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2u;

            if (c.V0 == 0u) {
                c.V0 = 8u;
            } else {
                // Branch delay slot
                c.V0 = 8u;
                mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
                goto label_204;
            }

            c.V0 = 2u;
            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto label_204;

            label_217:
            c.S1 = 0x80090000u;
            c.S1 = c.S1 + 29712u;
            c.V0 = mem.ReadU32(c.S1);

            if (c.V0 != 0u) {
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32(c.A0 + 29716u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 0x801bd064u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S1, 0u);
            }

            // Calls the pointer at 0x8003C7DC with 1660, then fetches the first word of the
            // parameter's table record with A1 = 0 for the first table or 2 for the second. It
            // calls the pointer at 0x8003C84C and passes that word to RNO0_BottomCornerText with
            // A1 = 1.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1660u;
            c.RA = 0x801bd07cu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S2 & 65535u;
            c.V0 = (uint)(c.A0 < 169u ? 1 : 0);

            if (c.V0 == 0u) {
                c.V0 = c.A0 << 1;
            } else {
                // Branch delay slot
                c.V0 = c.A0 << 1;
                c.A1 = 0u;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                goto label_254;
            }

            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14284u);
            c.V0 = c.A0 << 5;

            label_254:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14260u);
            c.S1 = mem.ReadU32(c.V0);
            c.RA = 0x801bd0dcu;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 0x801bd0e8u;
            RNO0_BottomCornerText(c, m);

            label_203:
            c.A0 = c.S0;
            c.RA = 0x801bd0f0u;
            DestroyEntity_rno0(c, m);

        }

        label_204:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);

        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S0 + 124u);

            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
            }

            c.A1 = mem.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 0x801bd130u;
            RNO0_BlinkItem(c, m);
        }

        label_205:
        c.RA = mem.ReadU32(c.SP + 88u);
        c.S5 = mem.ReadU32(c.SP + 84u);
        c.S4 = mem.ReadU32(c.SP + 80u);
        c.S3 = mem.ReadU32(c.SP + 76u);
        c.S2 = mem.ReadU32(c.SP + 72u);
        c.S1 = mem.ReadU32(c.SP + 68u);
        c.S0 = mem.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;

    }
}
