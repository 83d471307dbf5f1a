/*
 * Runs a floating number display entity and creates entities from layout entries. Each routine
 * reads and writes guest memory through the register context, and saves and restores its
 * callee-saved registers in a stack frame. RCHI_EntityDamageDisplay is a per-call state machine on
 * the entity in A0. Step 0 splits its parameter into decimal digits, requests a chain of 0x34-byte
 * records through a function pointer, and fills one record per digit. Step 1 counts a 64-call
 * timer down while animating record sizes and positions, and the entity is destroyed when the
 * timer ends or after the attempt counter at +0x2E reaches 9. The vertical-range creator filters a
 * layout entry by its y and by the top bits of its id word, then passes it with a target entity to
 * RCHI_CreateEntityFromLayout, which copies the entry's fields into that entity; both range entry
 * points first run a widescreen pre-hook that can skip them.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rchi {

    /// <summary>
    /// The entity pointer arrives in A0 and stays in S0. S1 holds the parameter from +0x30 and S2
    /// the address of the digit counter at +0x7E. All three and RA are saved in the 0x20-byte
    /// frame, and every exit path passes through L_B4B17EA8, which restores them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntityDamageDisplay(CpuContext c, IMemory rdram) {
        // Pointer pre-casts
        var m = (PSMemory)rdram;
        c.SP -= 0x20;
        m.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 0x001C, c.RA);
        m.WriteU32(c.SP + 0x0018, c.S2);
        m.WriteU32(c.SP + 0x0014, c.S1);
        // When +0x88 is nonzero, the words at +0x00 and +0x04 are reloaded on every call from
        // 0x800733D8 and 0x800733DC. 0xFFF00000 is added to the second word, so its upper 16 bits
        // end up 16 lower.
        c.V0 = m.ReadU16(c.S0 + 0x0088);
        if (c.V0 == 0){ // branch delay slot
            c.V1 = 0xFFF00000;
        } else {
            c.V1 = 0xFFF00000;
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 + 0x33D8);
            m.WriteU32(c.S0 + 0x0000, c.V0);
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 + 0x33DC);
            c.V0 = c.V0 + c.V1;
            m.WriteU32(c.S0 + 0x0004, c.V0);
        }
        // +0x2C is the step. 0 runs the setup below, and 1 jumps to the countdown at L_B4B17E9C
        // with V0 = 0xFFFF as the decrement. Any other value returns at once.
        c.V1 = m.ReadU16(c.S0 + 0x002C);
        if (c.V1 == 0) {
            c.V0 = 0x0001;
        } else {
            c.V0 = 0x0001;
            if (c.V1 == c.V0) {
                c.V0 = 0xFFFF;
                goto L_B4B17E9C;
            }
            c.V0 = 0xFFFF;
            goto L_B4B17EA8;
        }
        // +0x2E counts setup attempts, and at 9 the entity is destroyed instead of retrying. A
        // nonzero count below 9 skips the digit split and only repeats the record request, using
        // the count already in +0x7C.
        c.V1 = m.ReadU16(c.S0 + 0x002E);
        c.V0 = 0x0009;
        if (c.V1 == c.V0) {
            goto L_B4B17E9E;
        }
        c.S1 = m.ReadU16(c.S0 + 0x0030);
        if (c.V1 != 0) {
            c.S2 = c.S0 + 0x007E;
        } else {
            c.S2 = c.S0 + 0x007E;
            // This runs on the first attempt only. It initializes from the data at 0x801805E8 and
            // then splits the parameter. A parameter of exactly 0xC000 has no digits and only
            // bumps +0x7C once, at the end of this block.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x05E8;
            c.RA = 0x8019C1D8;
            RCHI_InitializeEntity(c, rdram);
            c.V1 = c.S1 & 0xFFFF;
            c.V0 = 0xC000;
            if (c.V1 == c.V0) {
                m.WriteU16(c.S0 + 0x002C, 0x0000);
            } else {
                m.WriteU16(c.S0 + 0x002C, 0x0000);
                // Multiplying by 0x10624DD3 and shifting the upper word right by 6 gives x / 1000.
                // With x = param & 0x3FFF (at most 16383), the thousands value can reach 16, and
                // it is stored as a byte.
                c.V0 = 0x10620000;
                c.V0 = c.V0 | 0x4DD3;
                c.A2 = c.S1 & 0x3FFF;
                ulong mult0 = (ulong)c.A2 * c.V0;
                c.LO = (uint)(mult0 >> 0);
                c.HI = (uint)(mult0 >> 32);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 6;
                c.A1 = c.A0 & 0xFFFF;
                // +0x7C counts the records to request and +0x7E counts the digits shown. Both rise
                // for each digit that is not a leading zero.
                if (c.A1 == 0) {
                    c.V0 = c.A1 << 5;
                } else {
                    c.V0 = c.A1 << 5;
                    c.V0 = m.ReadU16(c.S0 + 0x007C);
                    c.V1 = m.ReadU16(c.S0 + 0x007E);
                    c.V0 = c.V0 + 0x0001;
                    c.V1 = c.V1 + 0x0001;
                    m.WriteU16(c.S0 + 0x007C, (ushort)c.V0);
                    m.WriteU16(c.S0 + 0x007E, (ushort)c.V1);
                    c.V0 = c.A1 << 5;
                }
                // Builds A1 * 1000 as ((A1*32 - A1)*4 + A1)*8, so T0 becomes the remainder below
                // 1000.
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 3;
                c.T0 = c.A2 - c.V0;
                // 0x51EB851F with a further shift of 5 divides by 100; for example, T0 = 375 gives
                // a hundreds digit of 3.
                c.V1 = 0x51EB0000;
                c.V1 = c.V1 | 0x851F;
                c.V0 = c.T0 & 0xFFFF;
                ulong mult1 = (ulong)c.V0 * c.V1;
                c.LO = (uint)(mult1 >> 0);
                c.HI = (uint)(mult1 >> 32);
                m.WriteU8(c.S0 + 0x0080, (byte)c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;
                c.V0 = c.A0 & 0xFFFF;
                // A zero hundreds digit is counted only when an earlier digit was counted (+0x7E
                // nonzero). This drops leading zeros but keeps inner zeros.
                if (c.V0 == 0) {
                    c.V0 = m.ReadU16(c.S0 + 0x007E);
                    if (c.V0 == 0) {
                        c.V1 = c.A0 & 0xFFFF;
                        goto L_02E7EBFC;
                    }
                    c.V1 = c.A0 & 0xFFFF;
                }
                c.V0 = m.ReadU16(c.S0 + 0x007C);
                c.V1 = m.ReadU16(c.S0 + 0x007E);
                c.V0 = c.V0 + 0x0001;
                c.V1 = c.V1 + 0x0001;
                m.WriteU16(c.S0 + 0x007C, (ushort)c.V0);
                m.WriteU16(c.S0 + 0x007E, (ushort)c.V1);
                c.V1 = c.A0 & 0xFFFF;
            L_02E7EBFC:
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.T0 = c.T0 - c.V0;
                // 0xCCCCCCCD with a further shift of 3 divides by 10.
                c.V1 = 0xCCCC0000;
                c.V1 = c.V1 | 0xCCCD;
                c.V0 = c.T0 & 0xFFFF;
                ulong mult2 = (ulong)c.V0 * c.V1;
                c.LO = (uint)(mult2 >> 0);
                c.HI = (uint)(mult2 >> 32);
                m.WriteU8(c.S0 + 0x0081, (byte)c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;
                c.V0 = c.A0 & 0xFFFF;
                // Applies the same leading-zero rule to the tens digit, reading the counter
                // through S2.
                if (c.V0 == 0) {
                    c.V0 = m.ReadU16(c.S2);
                    if (c.V0 == 0) {
                        goto L_02E7EC6C;
                    }
                }
                c.V0 = m.ReadU16(c.S0 + 0x007C);
                c.V0 = c.V0 + 0x0001;
                m.WriteU16(c.S0 + 0x007C, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S2);
                c.V0 = c.V0 + 0x0001;
                m.WriteU16(c.S2, (ushort)c.V0);
            L_02E7EC6C:
                c.V0 = m.ReadU16(c.S0 + 0x007C);
                c.V1 = c.A0 & 0xFFFF;
                m.WriteU8(c.S0 + 0x0082, (byte)c.A0);
                c.V0 = c.V0 + 0x0001;
                m.WriteU16(c.S0 + 0x007C, (ushort)c.V0);
                // ones = T0 - tens*10, with tens*10 built as (tens*4 + tens)*2.
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.T0 = c.T0 - c.V0;
                c.V1 = m.ReadU16(c.S2);
                c.V0 = c.S1 & 0x4000;
                c.V1 = c.V1 + 0x0001;
                m.WriteU16(c.S2, (ushort)c.V1);
                // When bit 0x4000 is set, the code falls through to one extra +0x7C increment,
                // which counts a prefix record drawn before the digits.
                if (c.V0 == 0) {
                    m.WriteU8(c.S0 + 0x0083, (byte)c.T0);
                    goto L_02E7ECE8;
                }
                m.WriteU8(c.S0 + 0x0083, (byte)c.T0);
            }
            c.V0 = m.ReadU16(c.S0 + 0x007C);
            c.V0 = c.V0 + 0x0001;
            m.WriteU16(c.S0 + 0x007C, (ushort)c.V0);
        }
    // Calls the function whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = the record
    // count. The sign-extended low 16 bits of the result are the index of the first record. A zero
    // result leaves step 0 to retry on the next call.
    L_02E7ECE8:
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x3848);
        c.A1 = m.ReadU16(c.S0 + 0x007C);
        c.A0 = 0x0004;
        c.RA = 0x8019C360;
        Dispatcher.Call(c, rdram, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        if (c.A0 == 0) {
            c.V0 = c.A0 << 1;
        } else {
            // The record address is index * 0x34 + 0x80086FEC, with 0x34 built as ((i*3)*4 + i)*4.
            // The index is kept at +0x64 so step 1 can rebuild the same address, and bit 0x800000
            // is set in the word at +0x34.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.T2 = 0x0000;
            c.V0 = m.ReadU32(c.S0 + 0x0034);
            c.V1 = 0x800000;
            m.WriteU32(c.S0 + 0x0064, c.A0);
            // A0 starts at 4 minus the digit count, so it indexes the first kept digit byte in
            // +0x80..+0x83. T0 starts at minus twice the count and grows by 4 per digit, so three
            // digits get x offsets -6, -2 and 2.
            c.A0 = 0x0004;
            c.V0 = c.V0 | c.V1;
            m.WriteU32(c.S0 + 0x0034, c.V0);
            c.V1 = m.ReadU16(c.S2);
            c.V0 = m.ReadU16(c.S2);
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A3 == 0){ // branch delay slot
                c.T0 = 0x0000 - c.V0;
            } else {
                c.T0 = 0x0000 - c.V0;
                // T5 and V1 choose the form of the first record. T2 is 0 only on the first pass,
                // so only that pass can write a prefix record.
                c.T5 = c.S1 & 0xC000;
                c.T1 = 0x004A;
                c.A2 = 0x0052;
                c.T3 = 0x0005;
                c.T4 = 0xFFFFFFF0;
                c.V1 = c.S1 & 0x4000;
                c.V0 = c.T2 & 0xFFFF;
                // Walks the chain through the word at offset 0 of each record. On the first pass,
                // both top bits set or bit 0x4000 alone writes a prefix record. With neither bit,
                // the pass jumps to the end test without advancing A3, so the same record is
                // reused for the first digit.
                while (true) {
                    Interrupts.Poll(c, rdram);
                    if (c.V0 != 0) {
                        c.V0 = 0xC000;
                    } else {
                        c.V0 = 0xC000;
                        if (c.T5 != c.V0) {
                            c.T2 = c.T2 + 0x0001;
                        } else {
                            c.T2 = c.T2 + 0x0001;
                            c.V0 = 0x0043;
                            m.WriteU8(c.A3 + 0x0024, (byte)c.V0);
                            m.WriteU8(c.A3 + 0x000C, (byte)c.V0);
                            c.V0 = 0x0059;
                            m.WriteU8(c.A3 + 0x0030, (byte)c.V0);
                            m.WriteU8(c.A3 + 0x0018, (byte)c.V0);
                            c.V0 = 0x000B;
                            m.WriteU8(c.A3 + 0x0019, (byte)c.T1);
                            m.WriteU8(c.A3 + 0x000D, (byte)c.T1);
                            m.WriteU8(c.A3 + 0x0031, (byte)c.A2);
                            m.WriteU8(c.A3 + 0x0025, (byte)c.A2);
                            m.WriteU16(c.A3 + 0x001C, (ushort)c.V0);
                            m.WriteU16(c.A3 + 0x001E, (ushort)c.T3);
                            m.WriteU16(c.A3 + 0x0010, 0x0000);
                            m.WriteU16(c.A3 + 0x0012, (ushort)c.T4);
                            goto L_02E7EDF8;
                        }
                        if (c.V1 == 0) {
                            c.V0 = 0x0020;
                            goto L_02E7EDD0;
                        }
                        c.V0 = 0x0020;
                        m.WriteU8(c.A3 + 0x0024, (byte)c.V0);
                        m.WriteU8(c.A3 + 0x000C, (byte)c.V0);
                        c.V0 = 0x0042;
                        m.WriteU8(c.A3 + 0x0030, (byte)c.V0);
                        m.WriteU8(c.A3 + 0x0018, (byte)c.V0);
                        c.V0 = 0x0011;
                        m.WriteU16(c.A3 + 0x001C, (ushort)c.V0);
                        c.V0 = 0xFFFFFFE8;
                        m.WriteU8(c.A3 + 0x0019, (byte)c.T1);
                        m.WriteU8(c.A3 + 0x000D, (byte)c.T1);
                        m.WriteU8(c.A3 + 0x0031, (byte)c.A2);
                        m.WriteU8(c.A3 + 0x0025, (byte)c.A2);
                        m.WriteU16(c.A3 + 0x001E, (ushort)c.T3);
                        m.WriteU16(c.A3 + 0x0010, 0x0000);
                        m.WriteU16(c.A3 + 0x0012, (ushort)c.V0);
                        goto L_02E7EDF8;
                    }
                    // A digit record gets x offset T0 and y offset -16. Its sizes at +0x1C/+0x1E
                    // are 0x17 by 0 normally, or 3 by 5 when bit 0x4000 is set; step 1 animates
                    // these sizes.
                    m.WriteU16(c.A3 + 0x0010, (ushort)c.T0);
                    if (c.V1 == 0) {
                        m.WriteU16(c.A3 + 0x0012, (ushort)c.T4);
                    } else {
                        m.WriteU16(c.A3 + 0x0012, (ushort)c.T4);
                        c.V0 = 0x0003;
                        m.WriteU16(c.A3 + 0x001C, (ushort)c.V0);
                        m.WriteU16(c.A3 + 0x001E, (ushort)c.T3);
                        goto L_02E7EDF0;
                    }
                    c.V0 = 0x0017;
                    m.WriteU16(c.A3 + 0x001C, (ushort)c.V0);
                    m.WriteU16(c.A3 + 0x001E, 0x0000);
                L_02E7EDF0:
                    c.V0 = c.A0 & 0xFFFF;
                    c.V0 = c.S0 + c.V0;
                    c.V0 = m.ReadU8(c.V0 + 0x0080);
                    if (c.V0 == 0) {
                        c.V0 = c.V0 << 3;
                    } else {
                        c.V0 = c.V0 << 3;
                        c.A1 = c.V0 + 0x18;
                        c.V0 = c.V0 + 0x1E;
                        m.WriteU8(c.A3 + 0x0024, (byte)c.A1);
                        m.WriteU8(c.A3 + 0x000C, (byte)c.A1);
                        goto L_02E7EDD4;
                    }
                    c.V0 = 0x0068;
                    m.WriteU8(c.A3 + 0x0024, (byte)c.V0);
                    m.WriteU8(c.A3 + 0x000C, (byte)c.V0);
                    c.V0 = 0x006E;
                L_02E7EDD4:
                    m.WriteU8(c.A3 + 0x0030, (byte)c.V0);
                    m.WriteU8(c.A3 + 0x0018, (byte)c.V0);
                    c.T0 = c.T0 + 0x0004;
                    c.A0 = c.A0 + 0x0001;
                    c.V0 = 0x0040;
                    m.WriteU8(c.A3 + 0x0019, (byte)c.V0);
                    m.WriteU8(c.A3 + 0x000D, (byte)c.V0);
                    c.V0 = 0x0049;
                    m.WriteU8(c.A3 + 0x0031, (byte)c.V0);
                    m.WriteU8(c.A3 + 0x0025, (byte)c.V0);
                L_02E7EDF8:
                    c.V0 = 0x001A;
                    m.WriteU16(c.A3 + 0x001A, (ushort)c.V0);
                    c.V0 = 0x01F8;
                    m.WriteU16(c.A3 + 0x0026, (ushort)c.V0);
                    c.V0 = 0x0008;
                    m.WriteU16(c.A3 + 0x0032, (ushort)c.V0);
                    c.A3 = m.ReadU32(c.A3);
                L_02E7EDD0:
                    if (c.A3 == 0) {
                        break;
                    }
                    c.V0 = c.T2 & 0xFFFF;
                }
                c.V0 = c.T2 & 0xFFFF;
            }
            // Setup is done: +0x2E is reset, the countdown at +0x84 is armed with 0x40, and the
            // step advances to 1. The shared increment below then leaves +0x2E at 1.
            c.V0 = m.ReadU16(c.S0 + 0x002C);
            c.V1 = 0x0040;
            m.WriteU16(c.S0 + 0x002E, 0x0000);
            m.WriteU16(c.S0 + 0x0084, (ushort)c.V1);
            c.V0 = c.V0 + 0x0001;
            m.WriteU16(c.S0 + 0x002C, (ushort)c.V0);
        }
        // Reached both on success and on a zero index. On failure, this increment is what
        // eventually reaches 9 and destroys the entity.
        c.V0 = m.ReadU16(c.S0 + 0x002E);
        c.V0 = c.V0 + 0x0001;
        m.WriteU16(c.S0 + 0x002E, (ushort)c.V0);
        goto L_B4B17EA8;
    // Step 1 decrements the 16-bit timer at +0x84. At zero the entity is destroyed; otherwise the
    // records are updated. A0 keeps the full 32-bit sum, and its low bit equals the new timer's
    // low bit.
    L_B4B17E9C:
        c.V1 = m.ReadU16(c.S0 + 0x0084);
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        m.WriteU16(c.S0 + 0x0084, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != 0) {
            goto L_B4B17EC8;
        }
    L_B4B17E9E:
        c.A0 = c.S0;
        c.RA = 0x8019C57C;
        DestroyEntity_rchi(c, rdram);
        goto L_B4B17EA8;
    // Rebuilds the first record address from the index saved at +0x64, the same way setup did.
    L_B4B17EC8:
        c.V1 = m.ReadU32(c.S0 + 0x0064);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A3 = c.V0 + c.V1;
        // Bits 14 and 15 of the parameter become V1 in {0,2,4,6}. ORed with the timer's low bit
        // and doubled, this indexes a u16 table at 0x80180CF8, so T0 alternates between two
        // entries on successive calls. For example, param 0x4000 with an odd timer reads byte
        // offset 6.
        c.V1 = m.ReadU16(c.S0 + 0x0030);
        c.V0 = c.A0 & 0x0001;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 0x0006;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.T0 = m.ReadU16(c.At + 0x0CF8);
        // A V1 of 0 or 4 (bit 0x4000 clear) uses the second loop further down; 2 or 6 uses the
        // loop that follows.
        if (c.V1 == 0) {
            c.V0 = 0x0004;
        } else {
            c.V0 = 0x0004;
            if (c.V1 != c.V0) {
                if (c.A3 != 0) {
                    c.T1 = 0xFFFF;
                    do {
                        Interrupts.Poll(c, rdram);
                        // At timer 0x3C and above both sizes grow by 1, from 0x38 to 0x3B they
                        // shrink by 1, and below 0x38 they stay. Counting down from 0x3F, that is
                        // four growth steps followed by four shrink steps.
                        c.V1 = m.ReadU16(c.S0 + 0x0084);
                        c.V0 = (uint)((ushort)c.V1 < (ushort)0x003C ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = (uint)((ushort)c.V1 < (ushort)0x0038 ? 1 : 0);
                        } else {
                            c.V0 = (uint)((ushort)c.V1 < (ushort)0x0038 ? 1 : 0);
                            c.V0 = m.ReadU16(c.A3 + 0x001C);
                            c.V1 = m.ReadU16(c.A3 + 0x001E);
                            c.V0 = c.V0 + 0x0001;
                            c.V1 = c.V1 + 0x0001;
                            goto L_B4B17FA4;
                        }
                        if (c.V0 != 0) {
                            goto L_B4B17FB8;
                        }
                        c.V0 = m.ReadU16(c.A3 + 0x001C);
                        c.V1 = m.ReadU16(c.A3 + 0x001E);
                        c.V0 = c.V0 + c.T1;
                        c.V1 = c.V1 + c.T1;
                    L_B4B17FA4:
                        m.WriteU16(c.A3 + 0x001C, (ushort)c.V0);
                        m.WriteU16(c.A3 + 0x001E, (ushort)c.V1);
                    L_B4B17FB8:
                        c.V1 = m.ReadU16(c.S0 + 0x0002);
                        c.A2 = m.ReadU16(c.S0 + 0x0006);
                        c.V0 = m.ReadU16(c.A3 + 0x0010);
                        c.A1 = m.ReadU16(c.A3 + 0x001C);
                        c.A0 = m.ReadU16(c.A3 + 0x001C);
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = m.ReadU16(c.A3 + 0x0012);
                        c.V1 = m.ReadU16(c.A3 + 0x001E);
                        m.WriteU16(c.A3 + 0x000E, (ushort)c.T0);
                        m.WriteU16(c.A3 + 0x0020, (ushort)c.A1);
                        m.WriteU16(c.A3 + 0x0008, (ushort)c.A1);
                        m.WriteU16(c.A3 + 0x002C, (ushort)c.A0);
                        m.WriteU16(c.A3 + 0x0014, (ushort)c.A0);
                        c.A2 = c.A2 + c.V0;
                        c.V0 = m.ReadU16(c.A3 + 0x001E);
                        c.V1 = c.V1 + c.A2;
                        m.WriteU16(c.A3 + 0x002E, (ushort)c.V1);
                        m.WriteU16(c.A3 + 0x0022, (ushort)c.V1);
                        c.V0 = c.A2 - c.V0;
                        m.WriteU16(c.A3 + 0x0016, (ushort)c.V0);
                        m.WriteU16(c.A3 + 0x000A, (ushort)c.V0);
                        // +0x32 becomes 0x13 for the last five timer values and 2 before that.
                        c.V0 = m.ReadU16(c.S0 + 0x0084);
                        c.V0 = (uint)((ushort)c.V0 < (ushort)0x0006 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 0x0013;
                        } else {
                            c.V0 = 0x0013;
                            c.V0 = 0x0002;
                        }
                        m.WriteU16(c.A3 + 0x0032, (ushort)c.V0);
                        c.A3 = m.ReadU32(c.A3);
                    } while (c.A3 != 0);
                }
                // With +0x88 set, the position was already reloaded on this call, so this path
                // skips the drift at L_B4B1809C.
                c.V0 = m.ReadU16(c.S0 + 0x0088);
                if (c.V0 != 0) {
                    goto L_B4B17EA8;
                }
                goto L_B4B1809C;
            }
        }
        // Width shrinks by 1 per call down to 3 and height grows by 1 up to 10. From the 0x17-by-0
        // start that takes 20 and 10 calls respectively.
        if (c.A3 != 0) {
            do {
                Interrupts.Poll(c, rdram);
                c.V0 = m.ReadU16(c.A3 + 0x001C);
                c.V0 = (uint)((ushort)c.V0 < (ushort)0x0004 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = m.ReadU16(c.A3 + 0x001C);
                    c.V0 = c.V0 - 0x0001;
                    m.WriteU16(c.A3 + 0x001C, (ushort)c.V0);
                }
                c.V0 = m.ReadU16(c.A3 + 0x001E);
                c.V0 = (uint)((ushort)c.V0 < (ushort)0x000A ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = m.ReadU16(c.A3 + 0x001E);
                    c.V0 = c.V0 + 0x0001;
                    m.WriteU16(c.A3 + 0x001E, (ushort)c.V0);
                }
                // The pair at +0x08/+0x14 spans x ± width at row y + offset - (height - 5). The
                // pair at +0x20/+0x2C sits height rows further on and spans only x ± 3.
                c.A1 = m.ReadU16(c.S0 + 0x0002);
                c.A0 = m.ReadU16(c.S0 + 0x0006);
                c.V1 = m.ReadU16(c.A3 + 0x0012);
                c.V0 = m.ReadU16(c.A3 + 0x001E);
                c.A2 = m.ReadU16(c.A3 + 0x001E);
                m.WriteU16(c.A3 + 0x000E, (ushort)c.T0);
                c.A0 = c.A0 + c.V1;
                c.V0 = c.V0 - 0x0005;
                c.A0 = c.A0 - c.V0;
                c.A2 = c.A2 + c.A0;
                c.V0 = m.ReadU16(c.A3 + 0x0010);
                c.V1 = m.ReadU16(c.A3 + 0x001C);
                m.WriteU16(c.A3 + 0x0016, (ushort)c.A0);
                m.WriteU16(c.A3 + 0x000A, (ushort)c.A0);
                m.WriteU16(c.A3 + 0x002E, (ushort)c.A2);
                m.WriteU16(c.A3 + 0x0022, (ushort)c.A2);
                c.A1 = c.A1 + c.V0;
                c.V0 = m.ReadU16(c.A3 + 0x001C);
                c.V1 = c.A1 + c.V1;
                m.WriteU16(c.A3 + 0x0014, (ushort)c.V1);
                c.V0 = c.A1 - c.V0;
                m.WriteU16(c.A3 + 0x0008, (ushort)c.V0);
                c.V0 = c.A1 - 0x0003;
                c.A1 = c.A1 + 0x0003;
                m.WriteU16(c.A3 + 0x0020, (ushort)c.V0);
                m.WriteU16(c.A3 + 0x002C, (ushort)c.A1);
                c.V0 = m.ReadU16(c.S0 + 0x0084);
                c.V0 = (uint)((ushort)c.V0 < (ushort)0x0006 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0x0013;
                } else {
                    c.V0 = 0x0013;
                    c.V0 = 0x0002;
                }
                m.WriteU16(c.A3 + 0x0032, (ushort)c.V0);
                c.A3 = m.ReadU32(c.A3);
            } while (c.A3 != 0);
        }
    L_B4B1809C:
        c.V0 = m.ReadU32(c.S0 + 0x0004);
        c.V1 = 0xFFFF8000;
        c.V0 = c.V0 + c.V1;
        m.WriteU32(c.S0 + 0x0004, c.V0);
    // Common exit: restores RA, S2, S1 and S0 and pops the frame.
    L_B4B17EA8:
        c.RA = m.ReadU32(c.SP + 0x001C);
        c.S2 = m.ReadU32(c.SP + 0x0018);
        c.S1 = m.ReadU32(c.SP + 0x0014);
        c.S0 = m.ReadU32(c.SP + 0x0010);
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Expects the target entity in A0 and the layout entry in A1. The entity goes through
    /// DestroyEntity_rchi before any of its fields are written, so the copies below land after that
    /// call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntityFromLayout(CpuContext c, IMemory rdram) {
        // Pointer pre-casts
        var m = (PSMemory)rdram;
        c.SP -= 0x20;
        m.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 0x0014, c.S1);
        m.WriteU32(c.SP + 0x0018, c.RA);
        c.S1 = c.A1;
        c.RA = 0x8019C800;
        DestroyEntity_rchi(c, rdram);
        c.V0 = m.ReadU16(c.S1 + 0x0004);
        // The id is masked to 10 bits, and +0x68 takes bits 10 to 12. For example, 0x2C05 gives id
        // 5, and (0x2C05 >> 10) & 7 = 3.
        c.V0 = c.V0 & 0x03FF;
        m.WriteU16(c.S0 + 0x0026, (ushort)c.V0);
        // +0x28 receives the word at 0x801804F0 + id*4, read back from the masked id.
        c.V0 = m.ReadU16(c.S0 + 0x0026);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At + 0x04F0);
        m.WriteU32(c.S0 + 0x0028, c.V0);
        // The layout position is made relative by subtracting the u16 values at 0x8007308E and
        // 0x80073092.
        c.V0 = m.ReadU16(c.S1 + 0x0000);
        c.V1 = 0x80070000;
        c.V1 = m.ReadU16(c.V1 + 0x308E);
        c.V0 = c.V0 - c.V1;
        m.WriteU16(c.S0 + 0x0002, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S1 + 0x0002);
        c.V1 = 0x80070000;
        c.V1 = m.ReadU16(c.V1 + 0x3092);
        c.V0 = c.V0 - c.V1;
        m.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S1 + 0x0008);
        m.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S1 + 0x0006);
        c.V0 = c.V0 >> 8;
        m.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S1 + 0x0004);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 0x0007;
        m.WriteU16(c.S0 + 0x0068, (ushort)c.V0);
        c.RA = m.ReadU32(c.SP + 0x0018);
        c.S1 = m.ReadU32(c.SP + 0x0014);
        c.S0 = m.ReadU32(c.SP + 0x0010);
        c.SP = c.SP + 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntityWhenInVerticalRange(CpuContext c, IMemory rdram) {
        // Runs the widescreen pre-hook with the same context. When it returns false, the range
        // check and entity creation are skipped entirely.
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, rdram)) {
            return;
        }
        RCHI_CreateEntityWhenInVerticalRange_Impl(c, rdram);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory rdram) {
        // Pointer pre-casts
        var m = (PSMemory)rdram;
        // The layout entry arrives in A0 and is moved to A1, where both the comparisons and
        // RCHI_CreateEntityFromLayout read it.
        c.SP -= 0x18;
        c.V1 = 0x80070000;
        c.V1 = m.ReadU16(c.V1 + 0x3092);
        c.A1 = c.A0;
        m.WriteU32(c.SP + 0x0010, c.RA);
        // The window's low bound is the u16 at 0x80073092 minus 0x40, clamped to 0 when negative
        // as a 16-bit value; the high bound is that u16 plus 0x120. An entry whose signed y at +2
        // lies outside [low, high] is left alone. For example, 0x30 gives the window 0 to 0x150.
        c.V0 = c.V1 - 0x40;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.A2 = c.V1 + 0x120;
        } else {
            c.A2 = c.V1 + 0x120;
            c.A0 = 0x0000;
        }
        c.V1 = (uint)(short)m.ReadU16(c.A1 + 0x0002);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                // The top three bits of the id word choose the rule. 0 creates only if the target
                // slot's +0x26 is zero, 0xA000 creates regardless, and 0x8000 or any other value
                // creates nothing.
                c.V0 = m.ReadU16(c.A1 + 0x0004);
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        if (c.V1 != 0) {
                            goto L_C0AE084C;
                        }
                    } else {
                        c.V0 = 0xA000;
                        if (c.V1 != c.V0) {
                            goto L_C0AE084C;
                        }
                        goto L_C0AE07DC;
                    }
                    // The target entity is 0x800762D8 + slot * 0xBC, where slot is the byte at +6
                    // and 0xBC is built as ((s*3)*16 - s)*4. Slot 2 gives 0x80076450.
                    c.V1 = m.ReadU8(c.A1 + 0x0006);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 0x62D8;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = m.ReadU16(c.A0 + 0x0026);
                    if (c.V0 != 0) {
                        goto L_C0AE084C;
                    }
                    goto L_C0AE081C;
                L_C0AE07DC:
                    c.V0 = m.ReadU8(c.A1 + 0x0006);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = c.V0 + 0x62D8;
                    c.A0 = c.A0 + c.V0;
                L_C0AE081C:
                    c.RA = 0x8019C9B0;
                    RCHI_CreateEntityFromLayout(c, rdram);
                }
            }
        }
    L_C0AE084C:
        c.RA = m.ReadU32(c.SP + 0x0010);
        c.SP = c.SP + 0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory rdram) {
        // This is the same gate as the vertical version: the widescreen pre-hook runs first and
        // can skip the horizontal-range routine.
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, rdram)) {
            return;
        }
        RCHI_CreateEntityWhenInHorizontalRange_Impl(c, rdram);
    }
}
