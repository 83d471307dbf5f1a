/*
 * Runs one update of an entity whose address arrives in A0 and stays in S1, as a small state
 * machine keyed by the halfword at +44 and configured by bit fields of the halfword at +48. Step 0
 * sets the entity up. It then obtains a linked chain of 52-byte records through an indirect call,
 * keeping that chain's index at +100, and fills each record from the entity's halfwords at +2 and
 * +6 and from two small divisor tables. Afterwards it makes a second indirect call, loads a pair
 * of per-frame values from a table and spawns a child entity. Step 1 accumulates the value at +124
 * into +12 until a threshold moves it to step 2. Step 2 waits for the first record's byte +4 to
 * fade below 9 and then destroys the entity. Every path that does not destroy finishes in a shared
 * pass over the chain that re-derives two halfwords per record from the entity's current offset
 * and fades the records' colour bytes.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using SysDiag = System.Diagnostics;

namespace Recompiled {
    public static partial class SoTN_rno4 {
        /// <summary>
        /// Takes the entity in A0 and returns nothing in registers; all results land in the entity,
        /// its record chain and a child entity. Callee-saved registers S0–S6 and RA are preserved
        /// across the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D3A6C(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException unless the memory passed in is a PSMemory.
            PSMemory mem = (PSMemory)m;
            // Opens a 56-byte stack frame. The save slots at +24 through +52 must match the
            // restores at the end, which release the same 56 bytes.
            c.SP = (uint)((int)c.SP + -56);
            mem.WriteU32((uint)((int)c.SP + 28), c.S1);
            // S1 keeps the entity address for the whole update, because A0 is overwritten by every
            // call's arguments.
            c.S1 = c.A0;
            mem.WriteU32((uint)((int)c.SP + 52), c.RA);
            mem.WriteU32((uint)((int)c.SP + 48), c.S6);
            mem.WriteU32((uint)((int)c.SP + 44), c.S5);
            mem.WriteU32((uint)((int)c.SP + 40), c.S4);
            mem.WriteU32((uint)((int)c.SP + 36), c.S3);
            mem.WriteU32((uint)((int)c.SP + 32), c.S2);
            mem.WriteU32((uint)((int)c.SP + 24), c.S0);
            // S3 first holds the whole settings halfword so the fields can be cut from it, and is
            // later reduced to its low 4 bits.
            c.S3 = mem.ReadU16((uint)((int)c.S1 + 48));
            // S6 becomes 0x80073084. Its halfword at +14 is read both at setup and in every
            // update, and the difference between those readings drives the per-record offset.
            c.S6 = 0x80070000u;
            c.S6 = (uint)((int)c.S6 + 12420);
            // Unpacks the settings: S2 = bits 11–15 (0–31), S5 = bits 8–10, S4 = bits 5–7, S3 =
            // bits 0–3. For example 0x3AE5 gives S2 = 7, S5 = 2, S4 = 7, S3 = 5.
            c.V0 = c.S3 & 0xFFFFu;
            c.S2 = c.V0 >> 11;
            c.V1 = c.V0 >> 8;
            c.S5 = c.V1 & 7u;
            c.V0 = c.V0 >> 5;
            c.S4 = c.V0 & 7u;
            // Dispatches on the step at +44. Step 1 skips the setup block and lands at the step-1
            // code after it. Inside the else branch the value is a zero-extended halfword, so the
            // signed "< 2" test can only see 0 there. Step 2 jumps to L_StateTwo, and any other
            // value goes straight to L_Update.
            c.V1 = mem.ReadU16((uint)((int)c.S1 + 44));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.S3 = c.S3 & 0xFu;
            } else {
                c.S3 = c.S3 & 0xFu;
                c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) goto L_Update;
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto L_Update;
                    goto L_StateTwo;
                }
                // Step 0 setup. RNO4_InitializeEntity receives the address 0x80180B30 in A0.
                c.A0 = 0x80180000u;
                c.A0 = (uint)((int)c.A0 + 2864);
                c.RA = 0x801D3B08u;
                RNO4_InitializeEntity(c, m);
                // Picks the second argument for the indirect call. It is 2 when S2 is 0 or S4 is
                // 7, and 4 otherwise; A0 is 4 on every path. The routine is called through the
                // word stored at 0x8003C7B8.
                if (c.S2 == 0u) {
                    c.V1 = c.S4 & 0xFFFFu;
                } else {
                    c.V1 = c.S4 & 0xFFFFu;
                    c.V0 = 7u;
                    if (c.V1 == c.V0) {
                        c.A0 = 4u;
                    } else {
                        c.A0 = 4u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32((uint)((int)c.V0 + -14408));
                        c.A1 = 4u;
                        goto L_SelectCall;
                    }
                }
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((uint)((int)c.V0 + -14408));
                c.A1 = 2u;
            L_SelectCall:
                c.RA = 0x801D3B44u;
                // The result is used as a signed 16-bit chain index. A value of -1 sends the
                // entity straight to destruction with no record set up and nothing stored at +100.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L_Destroy;
                }
                // Builds index*52 with shifts and adds: 2a+a = 3a, <<2 = 12a, +a = 13a, <<2 = 52a.
                // It then adds the pool base 0x80086FEC, so index 3 gives 0x80086FEC + 156 =
                // 0x80087088.
                c.V0 = c.A0 << 1;
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = (uint)((int)c.V1 + 28652);
                c.A3 = (uint)((int)c.V0 + (int)c.V1);
                c.V1 = 8388608u;
                c.T3 = mem.ReadU16((uint)((int)c.S1 + 6));
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 52));
                c.T0 = 0u;
                // Stores the index at +100 so steps 1, 2 and L_Update can find the same chain, and
                // sets bit 23 (0x800000) in the word at +52.
                mem.WriteU32((uint)((int)c.S1 + 100), c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32((uint)((int)c.S1 + 52), c.V0);
                c.V0 = mem.ReadU16((uint)((int)c.S6 + 14));
                c.T8 = mem.ReadU16((uint)((int)c.S1 + 2));
                // +130 keeps the sum of the entity's halfword at +6 and the halfword at
                // 0x80073084+14. L_Update subtracts both current values from it, so a record only
                // shifts when that sum has changed since setup.
                c.V0 = (uint)((int)c.T3 + (int)c.V0);
                if (c.A3 == 0u) {
                    mem.WriteU16((uint)((int)c.S1 + 130), (ushort)c.V0);
                } else {
                    mem.WriteU16((uint)((int)c.S1 + 130), (ushort)c.V0);
                    // Computes T4 = (S2*32)/28 without a divide. It multiplies by 0x92492493,
                    // takes the high word, adds the dividend back, shifts right by 4 and subtracts
                    // the sign bit. For S2 = 7 this gives 224/28 = 8; for S2 = 31 it gives 992/28
                    // = 35.
                    c.V0 = 0x92490000u;
                    c.V0 = c.V0 | 0x2493u;
                    c.T7 = c.S2 & 0xFFFFu;
                    c.V1 = c.T7 << 5;
                    long product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    // Loop constants: T2 = 0x60; T6 and, per record, T8+14 span 14 either side of
                    // the entity's +2 value; T9 = 0x80182210, a halfword table indexed by S4 and
                    // S5; T5 = S2 < 15; T1 = +2 sign-extended.
                    c.T2 = 0x60u;
                    c.T6 = (uint)((int)c.T8 + -14);
                    c.T9 = 0x80180000u;
                    c.T9 = (uint)((int)c.T9 + 8720);
                    c.T5 = (c.T7 < 15u ? 1u : 0u);
                    c.V0 = c.T8 << 16;
                    c.T1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.T4 = (uint)((int)c.V0 - (int)c.V1);
                    // Walks the chain with A3 as the current record, S0 as the previous one and T0
                    // counting from 0. Even positions are laid out from the entity, and odd
                    // positions copy their coordinates from the even record just before them.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // On odd positions S0 has always been set to the preceding record at the
                        // loop's end, since position 0 is even. The entry value of S0 is therefore
                        // never read here.
                        c.V0 = c.T0 & 1u;
                        if (c.V0 == 0u) {
                            c.V1 = (uint)((int)c.T8 + 14);
                        } else {
                            c.V1 = (uint)((int)c.T8 + 14);
                            c.V0 = mem.ReadU8((uint)((int)c.S0 + 12));
                            // Copies the previous record's bytes at 12, 24, 13 and 37 and its
                            // halfwords at 34, 46, 8 and 20 into paired slots. The bytes and the
                            // halfwords at 8 and 20 are each written to two places.
                            mem.WriteU8((uint)((int)c.A3 + 36), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.A3 + 12), (byte)c.V0);
                            c.V0 = mem.ReadU8((uint)((int)c.S0 + 24));
                            mem.WriteU8((uint)((int)c.A3 + 48), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.A3 + 24), (byte)c.V0);
                            c.V0 = mem.ReadU8((uint)((int)c.S0 + 13));
                            mem.WriteU8((uint)((int)c.A3 + 25), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.A3 + 13), (byte)c.V0);
                            c.V0 = mem.ReadU8((uint)((int)c.S0 + 37));
                            mem.WriteU8((uint)((int)c.A3 + 49), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.A3 + 37), (byte)c.V0);
                            c.V0 = mem.ReadU16((uint)((int)c.S0 + 34));
                            mem.WriteU16((uint)((int)c.A3 + 34), (ushort)c.V0);
                            c.V0 = mem.ReadU16((uint)((int)c.S0 + 46));
                            mem.WriteU16((uint)((int)c.A3 + 46), (ushort)c.V0);
                            c.V0 = mem.ReadU16((uint)((int)c.S0 + 8));
                            mem.WriteU16((uint)((int)c.A3 + 8), (ushort)c.V0);
                            mem.WriteU16((uint)((int)c.A3 + 32), (ushort)c.V0);
                            c.V0 = mem.ReadU16((uint)((int)c.S0 + 20));
                            mem.WriteU16((uint)((int)c.A3 + 20), (ushort)c.V0);
                            mem.WriteU16((uint)((int)c.A3 + 44), (ushort)c.V0);
                            goto L_PrimDone;
                        }
                        // Even records get fixed bytes 0x20, 0x7C, 0 and 0x60. Their halfwords
                        // come from the entity: +34/+46 = entity+6, +8/+32 = entity+2 − 14, and
                        // +20/+44 = entity+2 + 14.
                        c.V0 = 0x20u;
                        mem.WriteU8((uint)((int)c.A3 + 48), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 24), (byte)c.V0);
                        c.V0 = 0x7Cu;
                        mem.WriteU8((uint)((int)c.A3 + 49), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 37), (byte)c.V0);
                        // Only the first record (T0 = 0) goes on to the S2/S5 adjustments below.
                        // Later even records instead chain their start onto the previous record.
                        c.V0 = ((int)c.T0 < 2 ? 1u : 0u);
                        mem.WriteU8((uint)((int)c.A3 + 36), (byte)0);
                        mem.WriteU8((uint)((int)c.A3 + 12), (byte)0);
                        mem.WriteU8((uint)((int)c.A3 + 25), (byte)c.T2);
                        mem.WriteU8((uint)((int)c.A3 + 13), (byte)c.T2);
                        mem.WriteU16((uint)((int)c.A3 + 46), (ushort)c.T3);
                        mem.WriteU16((uint)((int)c.A3 + 34), (ushort)c.T3);
                        mem.WriteU16((uint)((int)c.A3 + 8), (ushort)c.T6);
                        mem.WriteU16((uint)((int)c.A3 + 32), (ushort)c.T6);
                        mem.WriteU16((uint)((int)c.A3 + 20), (ushort)c.V1);
                        if (c.V0 != 0u) {
                            mem.WriteU16((uint)((int)c.A3 + 44), (ushort)c.V1);
                        } else {
                            mem.WriteU16((uint)((int)c.A3 + 44), (ushort)c.V1);
                            // A2 is the table entry for S4, read at 0x80182210 + S4*2 and used
                            // sign-extended as a divisor. An entry of 0 skips the division and
                            // just copies the halfword across.
                            c.V0 = c.S4 << 1;
                            c.V0 = (uint)((int)c.V0 + (int)c.T9);
                            c.A2 = mem.ReadU16(c.V0);
                            // When S2 ≥ 15, the record starts where the previous one's +20 ended,
                            // and +46 = prev+46 − (+20 − +8)/divisor. For example, a span of 28
                            // with divisor 4 and prev+46 = 100 gives 93.
                            if (c.T5 == 0u) {
                                c.V0 = mem.ReadU8((uint)((int)c.S0 + 24));
                                mem.WriteU8((uint)((int)c.A3 + 36), (byte)c.V0);
                                mem.WriteU8((uint)((int)c.A3 + 12), (byte)c.V0);
                                c.V0 = mem.ReadU16((uint)((int)c.S0 + 20));
                                mem.WriteU16((uint)((int)c.A3 + 32), (ushort)c.V0);
                                mem.WriteU16((uint)((int)c.A3 + 8), (ushort)c.V0);
                                c.V0 = c.A2 << 16;
                                c.A1 = mem.ReadU16((uint)((int)c.S0 + 46));
                                c.A0 = (uint)((int)c.V0 >> 16);
                                if (c.A0 == 0u) {
                                    mem.WriteU16((uint)((int)c.A3 + 34), (ushort)c.A1);
                                } else {
                                    mem.WriteU16((uint)((int)c.A3 + 34), (ushort)c.A1);
                                    c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 20));
                                    c.V1 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 8));
                                    c.V0 = (uint)((int)c.V0 - (int)c.V1);
                                    if (c.A0 != 0u) {
                                        // Emulates MIPS div. LO gets the quotient truncated toward
                                        // zero and HI the remainder; a zero divisor leaves both
                                        // unchanged; INT_MIN / −1 yields 0x80000000 and remainder
                                        // 0. The checks that follow call Bios.Break for a zero
                                        // divisor or that overflow pair.
                                        if (c.V0 != 0x80000000u || c.A0 != 0xFFFFFFFFu) {
                                            c.LO = (uint)((int)c.V0 / (int)c.A0);
                                            c.HI = (uint)((int)c.V0 % (int)c.A0);
                                        } else {
                                            c.LO = 0x80000000u;
                                            c.HI = 0u;
                                        }
                                    }
                                    if (c.A0 == 0u) Bios.Break(c, m);
                                    c.At = 0xFFFFFFFFu;
                                    if (c.A0 != c.At) {
                                        c.At = 0x80000000u;
                                    } else {
                                        c.At = 0x80000000u;
                                        if (c.V0 == c.At) Bios.Break(c, m);
                                    }
                                    c.V0 = c.LO;
                                    c.V0 = (uint)((int)c.A1 - (int)c.V0);
                                    mem.WriteU16((uint)((int)c.A3 + 46), (ushort)c.V0);
                                    goto L_PrimDone;
                                }
                                mem.WriteU16((uint)((int)c.A3 + 46), (ushort)c.A1);
                                goto L_PrimDone;
                            }
                            // When S2 < 15, the mirror case applies. Bytes +48/+24 take prev+12
                            // and halfwords +44/+20 take prev+8. Then +34 = prev+34 + (+20 −
                            // +8)/divisor, while +46 keeps prev+34.
                            c.V0 = mem.ReadU8((uint)((int)c.S0 + 12));
                            mem.WriteU8((uint)((int)c.A3 + 48), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.A3 + 24), (byte)c.V0);
                            c.V0 = mem.ReadU16((uint)((int)c.S0 + 8));
                            mem.WriteU16((uint)((int)c.A3 + 44), (ushort)c.V0);
                            mem.WriteU16((uint)((int)c.A3 + 20), (ushort)c.V0);
                            c.V0 = c.A2 << 16;
                            c.A1 = mem.ReadU16((uint)((int)c.S0 + 34));
                            c.A0 = (uint)((int)c.V0 >> 16);
                            if (c.A0 == 0u) {
                                mem.WriteU16((uint)((int)c.A3 + 46), (ushort)c.A1);
                            } else {
                                mem.WriteU16((uint)((int)c.A3 + 46), (ushort)c.A1);
                                c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 20));
                                c.V1 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 8));
                                c.V0 = (uint)((int)c.V0 - (int)c.V1);
                                if (c.A0 != 0u) {
                                    if (c.V0 != 0x80000000u || c.A0 != 0xFFFFFFFFu) {
                                        c.LO = (uint)((int)c.V0 / (int)c.A0);
                                        c.HI = (uint)((int)c.V0 % (int)c.A0);
                                    } else {
                                        c.LO = 0x80000000u;
                                        c.HI = 0u;
                                    }
                                }
                                if (c.A0 == 0u) Bios.Break(c, m);
                                c.At = 0xFFFFFFFFu;
                                if (c.A0 != c.At) {
                                    c.At = 0x80000000u;
                                } else {
                                    c.At = 0x80000000u;
                                    if (c.V0 == c.At) Bios.Break(c, m);
                                }
                                c.V0 = c.LO;
                                c.V0 = (uint)((int)c.A1 + (int)c.V0);
                                mem.WriteU16((uint)((int)c.A3 + 34), (ushort)c.V0);
                                goto L_PrimDone;
                            }
                            mem.WriteU16((uint)((int)c.A3 + 34), (ushort)c.A1);
                            goto L_PrimDone;
                        }
                        // The first record's own adjustment. S2 = 0 changes nothing. If S2 ≥ 15,
                        // bytes +48/+24 become byte +12 + T4 and halfwords +44/+20 become +8 + S2.
                        // Otherwise bytes +36/+12 grow by T4 and halfwords +32/+8 grow by S2; with
                        // S2 = 7, byte +36 goes from 0 to 8 and +32 grows by 7.
                        if (c.T7 == 0u) {
                            c.V0 = c.S5 & 0xFFFFu;
                        } else {
                            c.V0 = c.S5 & 0xFFFFu;
                            if (c.T5 == 0u) {
                                c.V0 = mem.ReadU8((uint)((int)c.A3 + 12));
                                c.V1 = mem.ReadU16((uint)((int)c.A3 + 8));
                                c.V0 = (uint)((int)c.V0 + (int)c.T4);
                                c.V1 = (uint)((int)c.S2 + (int)c.V1);
                                mem.WriteU8((uint)((int)c.A3 + 48), (byte)c.V0);
                                mem.WriteU8((uint)((int)c.A3 + 24), (byte)c.V0);
                                mem.WriteU16((uint)((int)c.A3 + 44), (ushort)c.V1);
                                mem.WriteU16((uint)((int)c.A3 + 20), (ushort)c.V1);
                            } else {
                                c.V0 = mem.ReadU8((uint)((int)c.A3 + 36));
                                c.V1 = mem.ReadU16((uint)((int)c.A3 + 32));
                                c.V0 = (uint)((int)c.V0 + (int)c.T4);
                                c.V1 = (uint)((int)c.S2 + (int)c.V1);
                                mem.WriteU8((uint)((int)c.A3 + 36), (byte)c.V0);
                                mem.WriteU8((uint)((int)c.A3 + 12), (byte)c.V0);
                                mem.WriteU16((uint)((int)c.A3 + 32), (ushort)c.V1);
                                mem.WriteU16((uint)((int)c.A3 + 8), (ushort)c.V1);
                            }
                            c.V0 = c.S5 & 0xFFFFu;
                        }
                        // S5 picks a second signed divisor from the same table; S5 = 0 leaves the
                        // record as it is. The span from +8 to +20 is compared with T1, the
                        // entity's +2 value.
                        if (c.V0 == 0u) {
                            c.V0 = c.V0 << 1;
                        } else {
                            c.V0 = c.V0 << 1;
                            c.V0 = (uint)((int)c.V0 + (int)c.T9);
                            c.A0 = (uint)(short)mem.ReadU16(c.V0);
                            // For a negative divisor, a span ending at or before T1 is divided
                            // whole and added to +34. Otherwise the span is split at T1.
                            if ((int)c.A0 < 0) {
                                c.V1 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 20));
                                c.V0 = ((int)c.T1 < (int)c.V1 ? 1u : 0u);
                                if (c.V0 == 0u) {
                                    c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 8));
                                    c.V0 = (uint)((int)c.V1 - (int)c.V0);
                                    if (c.A0 != 0u) {
                                        if (c.V0 != 0x80000000u || c.A0 != 0xFFFFFFFFu) {
                                            c.LO = (uint)((int)c.V0 / (int)c.A0);
                                            c.HI = (uint)((int)c.V0 % (int)c.A0);
                                        } else {
                                            c.LO = 0x80000000u;
                                            c.HI = 0u;
                                        }
                                    }
                                    if (c.A0 == 0u) Bios.Break(c, m);
                                    c.At = 0xFFFFFFFFu;
                                    if (c.A0 != c.At) {
                                        c.At = 0x80000000u;
                                    } else {
                                        c.At = 0x80000000u;
                                        if (c.V0 == c.At) Bios.Break(c, m);
                                    }
                                    c.V0 = c.LO;
                                    c.V1 = mem.ReadU16((uint)((int)c.A3 + 34));
                                    c.V1 = (uint)((int)c.V1 + (int)c.V0);
                                    mem.WriteU16((uint)((int)c.A3 + 34), (ushort)c.V1);
                                    goto L_PrimDone;
                                }
                                // Split case for a negative divisor: +34 += (T1 − x0)/d and +46 −=
                                // (x1 − T1)/d. With x0 = 90, x1 = 118, T1 = 100 and d = −2, +34
                                // drops by 5 and +46 rises by 9.
                                c.A1 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 8));
                                c.A1 = (uint)((int)c.T1 - (int)c.A1);
                                if (c.A0 != 0u) {
                                    if (c.A1 != 0x80000000u || c.A0 != 0xFFFFFFFFu) {
                                        c.LO = (uint)((int)c.A1 / (int)c.A0);
                                        c.HI = (uint)((int)c.A1 % (int)c.A0);
                                    } else {
                                        c.LO = 0x80000000u;
                                        c.HI = 0u;
                                    }
                                }
                                if (c.A0 == 0u) Bios.Break(c, m);
                                c.At = 0xFFFFFFFFu;
                                if (c.A0 != c.At) {
                                    c.At = 0x80000000u;
                                } else {
                                    c.At = 0x80000000u;
                                    if (c.A1 == c.At) Bios.Break(c, m);
                                }
                                c.A1 = c.LO;
                                c.V1 = (uint)((int)c.V1 - (int)c.T1);
                                if (c.A0 != 0u) {
                                    if (c.V1 != 0x80000000u || c.A0 != 0xFFFFFFFFu) {
                                        c.LO = (uint)((int)c.V1 / (int)c.A0);
                                        c.HI = (uint)((int)c.V1 % (int)c.A0);
                                    } else {
                                        c.LO = 0x80000000u;
                                        c.HI = 0u;
                                    }
                                }
                                if (c.A0 == 0u) Bios.Break(c, m);
                                c.At = 0xFFFFFFFFu;
                                if (c.A0 != c.At) {
                                    c.At = 0x80000000u;
                                } else {
                                    c.At = 0x80000000u;
                                    if (c.V1 == c.At) Bios.Break(c, m);
                                }
                                c.V1 = c.LO;
                                c.V0 = mem.ReadU16((uint)((int)c.A3 + 34));
                                c.A0 = mem.ReadU16((uint)((int)c.A3 + 46));
                                c.V0 = (uint)((int)c.V0 + (int)c.A1);
                                c.A0 = (uint)((int)c.A0 - (int)c.V1);
                                mem.WriteU16((uint)((int)c.A3 + 34), (ushort)c.V0);
                            } else {
                                // For a non-negative divisor, a span starting at or after T1
                                // reduces +46 by (x1 − x0)/d. A span starting before T1 is split
                                // at T1 the same way as the negative case, with A1 carrying T1 −
                                // x0.
                                c.V1 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 8));
                                c.V0 = ((int)c.V1 < (int)c.T1 ? 1u : 0u);
                                if (c.V0 != 0u) {
                                    c.A1 = (uint)((int)c.T1 - (int)c.V1);
                                } else {
                                    c.A1 = (uint)((int)c.T1 - (int)c.V1);
                                    c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 20));
                                    c.V0 = (uint)((int)c.V0 - (int)c.V1);
                                    if (c.A0 != 0u) {
                                        if (c.V0 != 0x80000000u || c.A0 != 0xFFFFFFFFu) {
                                            c.LO = (uint)((int)c.V0 / (int)c.A0);
                                            c.HI = (uint)((int)c.V0 % (int)c.A0);
                                        } else {
                                            c.LO = 0x80000000u;
                                            c.HI = 0u;
                                        }
                                    }
                                    if (c.A0 == 0u) Bios.Break(c, m);
                                    c.At = 0xFFFFFFFFu;
                                    if (c.A0 != c.At) {
                                        c.At = 0x80000000u;
                                    } else {
                                        c.At = 0x80000000u;
                                        if (c.V0 == c.At) Bios.Break(c, m);
                                    }
                                    c.V0 = c.LO;
                                    c.V1 = mem.ReadU16((uint)((int)c.A3 + 46));
                                    c.V1 = (uint)((int)c.V1 - (int)c.V0);
                                    mem.WriteU16((uint)((int)c.A3 + 46), (ushort)c.V1);
                                    goto L_PrimDone;
                                }
                                if (c.A0 != 0u) {
                                    if (c.A1 != 0x80000000u || c.A0 != 0xFFFFFFFFu) {
                                        c.LO = (uint)((int)c.A1 / (int)c.A0);
                                        c.HI = (uint)((int)c.A1 % (int)c.A0);
                                    } else {
                                        c.LO = 0x80000000u;
                                        c.HI = 0u;
                                    }
                                }
                                if (c.A0 == 0u) Bios.Break(c, m);
                                c.At = 0xFFFFFFFFu;
                                if (c.A0 != c.At) {
                                    c.At = 0x80000000u;
                                } else {
                                    c.At = 0x80000000u;
                                    if (c.A1 == c.At) Bios.Break(c, m);
                                }
                                c.A1 = c.LO;
                                c.V1 = (uint)(short)mem.ReadU16((uint)((int)c.A3 + 20));
                                c.V1 = (uint)((int)c.V1 - (int)c.T1);
                                if (c.A0 != 0u) {
                                    if (c.V1 != 0x80000000u || c.A0 != 0xFFFFFFFFu) {
                                        c.LO = (uint)((int)c.V1 / (int)c.A0);
                                        c.HI = (uint)((int)c.V1 % (int)c.A0);
                                    } else {
                                        c.LO = 0x80000000u;
                                        c.HI = 0u;
                                    }
                                }
                                if (c.A0 == 0u) Bios.Break(c, m);
                                c.At = 0xFFFFFFFFu;
                                if (c.A0 != c.At) {
                                    c.At = 0x80000000u;
                                } else {
                                    c.At = 0x80000000u;
                                    if (c.V1 == c.At) Bios.Break(c, m);
                                }
                                c.V1 = c.LO;
                                c.V0 = mem.ReadU16((uint)((int)c.A3 + 34));
                                c.A0 = mem.ReadU16((uint)((int)c.A3 + 46));
                                c.V0 = (uint)((int)c.V0 + (int)c.A1);
                                mem.WriteU16((uint)((int)c.A3 + 34), (ushort)c.V0);
                                c.A0 = (uint)((int)c.A0 - (int)c.V1);
                            }
                            mem.WriteU16((uint)((int)c.A3 + 46), (ushort)c.A0);
                        }
                    L_PrimDone:
                        c.V0 = 0xFFu;
                        mem.WriteU8((uint)((int)c.A3 + 18), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 17), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 16), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 6), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 5), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 4), (byte)c.V0);
                        c.V0 = 0x80u;
                        mem.WriteU8((uint)((int)c.A3 + 42), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 41), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 40), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 30), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 29), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 28), (byte)c.V0);
                        c.V0 = 0x162u;
                        mem.WriteU16((uint)((int)c.A3 + 14), (ushort)c.V0);
                        c.V0 = 0x1Au;
                        mem.WriteU16((uint)((int)c.A3 + 26), (ushort)c.V0);
                        c.V1 = mem.ReadU16((uint)((int)c.S1 + 36));
                        c.V0 = 0x77u;
                        mem.WriteU16((uint)((int)c.A3 + 50), (ushort)c.V0);
                        c.V0 = c.T0 & 1u;
                        c.V1 = (uint)((int)c.V1 + 2);
                        if (c.V0 == 0u) {
                            mem.WriteU16((uint)((int)c.A3 + 38), (ushort)c.V1);
                        } else {
                            mem.WriteU16((uint)((int)c.A3 + 38), (ushort)c.V1);
                            // Odd records override those values: +14 = 0x15F, bytes 4–6 and 16–18
                            // = 0, bytes 28–30 and 40–42 = 0x60, +50 = 0x37. Re-reading +38 and
                            // adding 2 leaves it at entity+36 + 4.
                            c.V1 = mem.ReadU16((uint)((int)c.A3 + 38));
                            c.V0 = 0x15Fu;
                            mem.WriteU16((uint)((int)c.A3 + 14), (ushort)c.V0);
                            c.V0 = 0x37u;
                            mem.WriteU8((uint)((int)c.A3 + 18), (byte)0);
                            mem.WriteU8((uint)((int)c.A3 + 17), (byte)0);
                            mem.WriteU8((uint)((int)c.A3 + 16), (byte)0);
                            mem.WriteU8((uint)((int)c.A3 + 6), (byte)0);
                            mem.WriteU8((uint)((int)c.A3 + 5), (byte)0);
                            mem.WriteU8((uint)((int)c.A3 + 4), (byte)0);
                            mem.WriteU8((uint)((int)c.A3 + 42), (byte)c.T2);
                            mem.WriteU8((uint)((int)c.A3 + 41), (byte)c.T2);
                            mem.WriteU8((uint)((int)c.A3 + 40), (byte)c.T2);
                            mem.WriteU8((uint)((int)c.A3 + 30), (byte)c.T2);
                            mem.WriteU8((uint)((int)c.A3 + 29), (byte)c.T2);
                            mem.WriteU8((uint)((int)c.A3 + 28), (byte)c.T2);
                            mem.WriteU16((uint)((int)c.A3 + 50), (ushort)c.V0);
                            c.V1 = (uint)((int)c.V1 + 2);
                            mem.WriteU16((uint)((int)c.A3 + 38), (ushort)c.V1);
                        }
                        // The word at offset 0 of each record links to the next one, and 0 ends
                        // the chain. S0 remembers the record just finished for the odd copy on the
                        // next pass.
                        c.S0 = c.A3;
                        c.A3 = mem.ReadU32(c.A3);
                        if (c.A3 == 0u) break;
                        c.T0 = (uint)((int)c.T0 + 1);
                    }
                    c.T0 = (uint)((int)c.T0 + 1);
                }
                // Derives an argument from the entity's +2 value: ((short)value − 120) >> 4, an
                // arithmetic shift that rounds down. Inputs of 0, 200 and 300 give −8, 5 and 11.
                c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 2));
                c.V0 = (uint)((int)c.V0 - 120);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.A2 = c.V0;
                // Clamps to −8..8. The low test uses the full 32-bit value, and the high test uses
                // the sign-extended low half, so 11 becomes 8. The shift pair below sign-extends
                // the final A2.
                c.V0 = ((int)c.V0 < -8 ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.V0 = c.A2 << 16;
                } else {
                    c.V0 = c.A2 << 16;
                    c.A2 = 0xFFFFFFF8u;
                    c.V0 = c.A2 << 16;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 9 ? 1u : 0u);
                if (c.V0 != 0u) {
                    c.A1 = 0x7Fu;
                } else {
                    c.A1 = 0x7Fu;
                    c.A2 = 8u;
                }
                c.A2 = c.A2 << 16;
                // A0 is the halfword at 0x80180E58 and A1 is 0x7F. The routine is called through
                // the word stored at 0x8003C858.
                c.A0 = 0x80180000u;
                c.A0 = mem.ReadU16((uint)((int)c.A0 + 3672));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((uint)((int)c.V0 + -14248));
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801D4130u;
                Dispatcher.Call(c, m, c.V0);
                // Reads an 8-byte table entry at 0x80182230 + S3*8, with S3 in 0..15. The first
                // word, negated, goes to +12 and the second to +124; S3 = 5 reads 0x80182258 and
                // 0x8018225C.
                c.V1 = c.S3 << 3;
                c.At = 0x80180000u;
                c.At = (uint)((int)c.At + (int)c.V1);
                c.V0 = mem.ReadU32((uint)((int)c.At + 8752));
                // RNO4_AllocEntity gets the range 0x8007D858 to 0x8007EFD8 in A0/A1. A zero result
                // skips the child, and the update carries on.
                c.A0 = 0x80080000u;
                c.A0 = (uint)((int)c.A0 + -10152);
                c.V0 = 0u - c.V0;
                mem.WriteU32((uint)((int)c.S1 + 12), c.V0);
                c.At = 0x80180000u;
                c.At = (uint)((int)c.At + (int)c.V1);
                c.V0 = mem.ReadU32((uint)((int)c.At + 8756));
                c.A1 = (uint)((int)c.A0 + 6016);
                mem.WriteU32((uint)((int)c.S1 + 124), c.V0);
                c.RA = 0x801D4168u;
                RNO4_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 0x1Bu;
                    goto L_Update;
                }
                // The new entity is filled by RNO4_CreateEntityFromCurrentEntity with 0x1B in A0,
                // and then inherits this entity's +12 value.
                c.A0 = 0x1Bu;
                c.A1 = c.S0;
                c.RA = 0x801D417Cu;
                RNO4_CreateEntityFromCurrentEntity(c, m);
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 12));
                mem.WriteU32((uint)((int)c.S0 + 12), c.V0);
                goto L_Update;
            }
            // Step 1 calls 0x801CD9B0 with the entity, then does +12 −= +124. When +12 becomes
            // signed-less than 0xFFFD8000 (−0x28000), +44 steps to 2. Starting at −0x10000 with
            // +124 = 0x2000, the 13th update crosses it.
            c.A0 = c.S1;
            c.RA = 0x801D4190u;
            Dispatcher.Call(c, m, 0x801CD9B0u);
            c.V0 = 0xFFFD0000u;
            c.V1 = mem.ReadU32((uint)((int)c.S1 + 12));
            c.A0 = mem.ReadU32((uint)((int)c.S1 + 124));
            c.V0 = c.V0 | 0x8000u;
            c.V1 = (uint)((int)c.V1 - (int)c.A0);
            mem.WriteU32((uint)((int)c.S1 + 12), c.V1);
            c.V1 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
            if (c.V1 == 0u) goto L_Update;
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 44));
            c.V0 = (uint)((int)c.V0 + 1);
            mem.WriteU16((uint)((int)c.S1 + 44), (ushort)c.V0);
            goto L_Update;
        // Step 2 makes the same call and then reads byte +4 of the chain's first record at
        // 0x80086FF0 + 52*index. Below 9 the entity is destroyed; otherwise the shared pass keeps
        // fading that byte.
        L_StateTwo:
            c.A0 = c.S1;
            c.RA = 0x801D41D0u;
            Dispatcher.Call(c, m, 0x801CD9B0u);
            c.V0 = mem.ReadU32((uint)((int)c.S1 + 100));
            c.V1 = c.V0 << 1;
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            c.V1 = c.V1 << 2;
            c.At = 0x80080000u;
            c.At = (uint)((int)c.At + (int)c.V1);
            c.V0 = mem.ReadU8((uint)((int)c.At + 28656));
            c.V0 = (c.V0 < 9u ? 1u : 0u);
            if (c.V0 == 0u) goto L_Update;
        // Destruction returns directly and skips the record pass, so the chain is not touched
        // after DestroyEntity_rno4.
        L_Destroy:
            c.A0 = c.S1;
            c.RA = 0x801D4210u;
            DestroyEntity_rno4(c, m);
            goto L_Return;
        // T3 = +130 − entity+6 − the halfword at 0x80073084+14. If setup saw 40 and 10 (stored 50)
        // and the values are now 46 and 10, T3 = −6, so each derived halfword sits 6 above its
        // base.
        L_Update:
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 130));
            c.V1 = mem.ReadU16((uint)((int)c.S1 + 6));
            c.A0 = mem.ReadU16((uint)((int)c.S6 + 14));
            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            c.V1 = mem.ReadU32((uint)((int)c.S1 + 100));
            c.T3 = (uint)((int)c.V0 - (int)c.A0);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = (uint)((int)c.V1 + 28652);
            c.A3 = (uint)((int)c.V0 + (int)c.V1);
            if (c.A3 == 0u) {
                c.T0 = 0u;
            } else {
                c.T0 = 0u;
                // For every record, +10 = +34 − T3 and +22 = +46 − T3, so +34 and +46 act as fixed
                // bases and only the copies move.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((uint)((int)c.A3 + 34));
                    c.V1 = mem.ReadU16((uint)((int)c.A3 + 46));
                    c.V0 = (uint)((int)c.V0 - (int)c.T3);
                    c.V1 = (uint)((int)c.V1 - (int)c.T3);
                    mem.WriteU16((uint)((int)c.A3 + 10), (ushort)c.V0);
                    c.V0 = c.T0 & 1u;
                    if (c.V0 == 0u) {
                        mem.WriteU16((uint)((int)c.A3 + 22), (ushort)c.V1);
                    } else {
                        mem.WriteU16((uint)((int)c.A3 + 22), (ushort)c.V1);
                        // Odd records fade byte +42 by 4 while it is at least 4; adding 252 to a
                        // byte is the same as subtracting 4. Starting from 0x60 it reaches 0 after
                        // 24 updates and stays there, and the value is mirrored to 41, 40, 30, 29
                        // and 28.
                        c.V0 = mem.ReadU8((uint)((int)c.A3 + 42));
                        c.V0 = (c.V0 < 4u ? 1u : 0u);
                        if (c.V0 == 0u) {
                            c.V0 = mem.ReadU8((uint)((int)c.A3 + 42));
                            c.V0 = (uint)((int)c.V0 + 252);
                            mem.WriteU8((uint)((int)c.A3 + 42), (byte)c.V0);
                        }
                        c.V0 = mem.ReadU8((uint)((int)c.A3 + 42));
                        mem.WriteU8((uint)((int)c.A3 + 41), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 40), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 30), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 29), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 28), (byte)c.V0);
                        goto L_NextFade;
                    }
                    // Even records fade byte +42 by 4 while it is at least 8, so 0x80 reaches 8
                    // after 30 updates and stops at 4 on the 31st. The result is mirrored to 41,
                    // 40, 30, 29 and 28.
                    c.V0 = mem.ReadU8((uint)((int)c.A3 + 42));
                    c.V0 = (c.V0 < 8u ? 1u : 0u);
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU8((uint)((int)c.A3 + 42));
                        c.V0 = (uint)((int)c.V0 + 252);
                        mem.WriteU8((uint)((int)c.A3 + 42), (byte)c.V0);
                    }
                    c.V1 = mem.ReadU8((uint)((int)c.A3 + 42));
                    c.V0 = mem.ReadU8((uint)((int)c.A3 + 42));
                    c.V1 = (c.V1 < 9u ? 1u : 0u);
                    mem.WriteU8((uint)((int)c.A3 + 41), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.A3 + 40), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.A3 + 30), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.A3 + 29), (byte)c.V0);
                    // Once the faded byte +42 is at most 8, byte +18 falls by 8 while it is at
                    // least 8. 0xFF reaches 7 after 31 steps and is mirrored to 17, 16, 6, 5 and
                    // 4, which is what step 2 watches.
                    if (c.V1 == 0u) {
                        mem.WriteU8((uint)((int)c.A3 + 28), (byte)c.V0);
                    } else {
                        mem.WriteU8((uint)((int)c.A3 + 28), (byte)c.V0);
                        c.V0 = mem.ReadU8((uint)((int)c.A3 + 18));
                        c.V0 = (c.V0 < 8u ? 1u : 0u);
                        if (c.V0 == 0u) {
                            c.V0 = mem.ReadU8((uint)((int)c.A3 + 18));
                            c.V0 = (uint)((int)c.V0 + 248);
                            mem.WriteU8((uint)((int)c.A3 + 18), (byte)c.V0);
                        }
                        c.V0 = mem.ReadU8((uint)((int)c.A3 + 18));
                        mem.WriteU8((uint)((int)c.A3 + 17), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 16), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 6), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 5), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.A3 + 4), (byte)c.V0);
                    }
                L_NextFade:
                    c.A3 = mem.ReadU32(c.A3);
                    if (c.A3 == 0u) break;
                    c.T0 = (uint)((int)c.T0 + 1);
                }
                c.T0 = (uint)((int)c.T0 + 1);
            }
        L_Return:
            c.RA = mem.ReadU32((uint)((int)c.SP + 52));
            c.S6 = mem.ReadU32((uint)((int)c.SP + 48));
            c.S5 = mem.ReadU32((uint)((int)c.SP + 44));
            c.S4 = mem.ReadU32((uint)((int)c.SP + 40));
            c.S3 = mem.ReadU32((uint)((int)c.SP + 36));
            c.S2 = mem.ReadU32((uint)((int)c.SP + 32));
            c.S1 = mem.ReadU32((uint)((int)c.SP + 28));
            c.S0 = mem.ReadU32((uint)((int)c.SP + 24));
            c.SP = (uint)((int)c.SP + 56);
        }
    }
}
