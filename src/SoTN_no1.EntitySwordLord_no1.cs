/*
 * Runs one update of a step-driven entity whose record address arrives in A0 and stays in S3 for
 * the whole call. A preamble checks bit 0x100 of the flag word at +0x34 and, while the step at
 * +0x2C is below 6, forces step 6 and links the entity to a record chosen through a function
 * pointer. The step then selects a handler label through a table of code addresses. The handlers
 * animate, move, reverse on contact, spawn child entities and change step by writing +0x2C. Each
 * handler leaves through the shared epilogue at LOC_801D0494, which restores the saved registers
 * and releases the 0x60-byte stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySwordLord_no1(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // The frame is 0x60 bytes. Saved registers sit at +0x48..+0x5C. The words at
            // +0x10..+0x18 pass extra arguments to EntityExplosionVariantsSpawner_no1, and +0x20
            // receives output from the function-pointer call in LOC_801D01CC.
            c.SP -= 0x60;
            mem.WriteU32((c.SP + 0x54), c.S3);
            // Every access written as an offset from S3 refers to this entity's record, including
            // those made after calls, because S3 is not reassigned until the epilogue.
            c.S3 = c.A0;
            mem.WriteU32((c.SP + 0x5C), c.RA);
            mem.WriteU32((c.SP + 0x58), c.S4);
            mem.WriteU32((c.SP + 0x50), c.S2);
            mem.WriteU32((c.SP + 0x4C), c.S1);
            mem.WriteU32((c.SP + 0x48), c.S0);
            c.V0 = (uint)mem.ReadU32(c.S3+0x34);
            c.V0 &= 0x100;
            if (c.V0 != 0) {
                // The comparison is unsigned, so only steps 0 to 5 take the forced switch. Once
                // the step is 6 or more, this block is skipped on later calls.
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x2C));
                c.V0 = (c.V0 < 6 ? 1u : 0u);
                if (c.V0 != 0) {
                    c.A0 = 0x77F;
                    c.RA = 0x801CF8A0;
                    Dispatcher.Call(c, m, 0x801CA21C);
                    c.A0 = 0x4;
                    c.V1 = (uint)mem.ReadU16((c.S3 + 0x24));
                    c.V0 = 0x6;
                    // Clears +0x3C, +0xF8, +0x50 and +0x52. It also clears the substep at +0x2E,
                    // so the substep machine on +0x2E starts at 0. Byte +0x84 is cleared too; it
                    // is the state byte that DeathCommon passes to func_us_801CF57C_no1.
                    mem.WriteU16((c.S3 + 0x3C), 0);
                    mem.WriteU16((c.S3 + 0xF8), 0);
                    mem.WriteU16((c.S3 + 0x50), 0);
                    mem.WriteU16((c.S3 + 0x52), 0);
                    mem.WriteU16((c.S3 + 0x2E), 0);
                    mem.WriteU16((c.S3 + 0x2C), (ushort)c.V0);
                    mem.WriteU8((c.S3 + 0x84), 0);
                    // The halfword at +0x24 drops by one. The store keeps only 16 bits, so 0 wraps
                    // to 0xFFFF.
                    c.V1 = (uint)(c.V1 - 0x1);
                    mem.WriteU16((c.S3 + 0x24), (ushort)c.V1);
                    // The callee address is the word at 0x8003C7B8 (0x80040000 - 0x3848). It is
                    // called with A0 = 4 and A1 = 2, and its V0 is used as a signed 16-bit index.
                    c.V0 = 0x80040000u;
                    c.V0 = (uint)mem.ReadU32(c.V0-0x3848);
                    c.A1 = 0x2;
                    c.RA = 0x801CF8E4;
                    Dispatcher.Call(c, m, c.V0);
                    // Shifting left 16 and then arithmetic-right 16 sign-extends the low halfword.
                    // A return of 0xFFFF therefore becomes -1 and matches the 0xFFFFFFFF test
                    // below.
                    c.V0 = (uint)(c.V0 << 16);
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFu;
                    if (c.A1 == c.V0) {
                        // An index of -1 stores 0 at +0x88, which makes DeathCommon skip
                        // func_us_801CF57C_no1 for the rest of this entity's life.
                        c.V0 = (uint)(c.A1 << 1);
                        mem.WriteU32((c.S3 + 0x88), 0);
                    } else {
                        // The shifts and adds multiply the index by 52: 2i + i = 3i, shifted left
                        // 2 gives 12i, plus i gives 13i, shifted left 2 gives 52i. The record is
                        // at 0x80086FEC + 52i; for i = 2 that is 0x80086FEC + 104 = 0x80087054.
                        c.V0 = (uint)(c.A1 << 1);
                        c.V0 = (uint)(c.V0 + c.A1);
                        c.V0 = (uint)(c.V0 << 2);
                        c.V0 = (uint)(c.V0 + c.A1);
                        c.V0 = (uint)(c.V0 << 2);
                        c.V1 = 0x80080000u;
                        c.V1 = (uint)(c.V1 + 0x6FEC);
                        c.A0 = (uint)(c.V0 + c.V1);
                        c.V0 = (uint)mem.ReadU32(c.S3+0x34);
                        c.V1 = 0x800000;
                        // The index is stored at +0x64 and the record address at +0x88, and bit
                        // 0x800000 is set in the flag word at +0x34.
                        mem.WriteU32((c.S3 + 0x64), c.A1);
                        mem.WriteU32((c.S3 + 0x88), c.A0);
                        c.V0 = (uint)(c.V0 | c.V1);
                        mem.WriteU32((c.S3 + 0x34), c.V0);
                        // The record heads a list linked through the word at offset 0 of each
                        // node. The value 8 is written to the halfword at +0x32 of the head and of
                        // each following node until a link of 0 ends the walk.
                        if (c.A0 != 0) {
                            c.V0 = 0x8;
                            mem.WriteU16((c.A0 + 0x32), (ushort)c.V0);
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.A0 = (uint)mem.ReadU32(c.A0);
                                if (c.A0 == 0) {
                                    break;
                                }
                                mem.WriteU16((c.A0 + 0x32), (ushort)c.V0);
                            }
                        }
                    }
                }
            }
            // Steps 0x11 and above go straight to the epilogue. Smaller steps load a code address
            // from the word table at 0x801B4B1C + step*4 and jump to the matching label; step 3,
            // for example, reads the word at 0x801B4B28.
            c.V1 = (uint)mem.ReadU16((c.S3 + 0x2C));
            c.V0 = (c.V1 < 0x11 ? 1u : 0u);
            if (c.V0 == 0) {
                c.V0 = (uint)(c.V1 << 2);
                goto LOC_801D0494;
            }
            c.V0 = (uint)(c.V1 << 2);
            c.At = 0x801B0000;
            c.At = (uint)(c.At + c.V0);
            c.V0 = (uint)mem.ReadU32(c.At+0x4B1C);
            switch (c.V0) {
                case 0x801CF980: goto LOC_801CF980;
                case 0x801CF9C0: goto LOC_801CF9C0;
                case 0x801CF9E4: goto LOC_801CF9E4;
                case 0x801CFA5C: goto LOC_801CFA5C;
                case 0x801CFB5C: goto LOC_801CFB5C;
                case 0x801CFCDC: goto LOC_801CFCDC;
                case 0x801CFEE0: goto LOC_801CFEE0;
                case 0x801D0168: goto LOC_801D0168;
                case 0x801D01CC: goto LOC_801D01CC;
                case 0x801D0300: goto LOC_801D0300;
                case 0x801D03F0: goto LOC_801D03F0;
                case 0x801D0494: goto LOC_801D0494;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Bit 0 of the value returned by 0x801C44C8 goes into +0x14. That halfword is the
            // selector the other handlers test to choose the sign of a velocity or offset. The
            // record at S3 + 0xBC is then cleared with DestroyEntity_no1 and rebuilt by
            // CreateEntityFromEntity_no1 with 0x49 and this entity as the source.
            LOC_801CF980:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0xAAC);
            c.S0 = (uint)(c.S3 + 0xBC);
            c.RA = 0x801CF990;
            InitializeEntity_no1(c, m);
            c.RA = 0x801CF998;
            Dispatcher.Call(c, m, 0x801C44C8);
            c.V0 &= 0x1;
            mem.WriteU16((c.S3 + 0x14), (ushort)c.V0);
            c.A0 = c.S0;
            c.RA = 0x801CF9A8;
            DestroyEntity_no1(c, m);
            c.A0 = 0x49;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801CF9B8;
            CreateEntityFromEntity_no1(c, m);
            goto LOC_801D0494;
            // The handler repeats each frame until bit 0 of the UnkCollisionFunc3_no1 result
            // (called with 0x80182A88) is set; only then is the step set to 2. Both branches load
            // 2 into V0, but only the taken branch stores it.
            LOC_801CF9C0:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2A88);
            c.RA = 0x801CF9D0;
            UnkCollisionFunc3_no1(c, m);
            c.V0 &= 0x1;
            if (c.V0 == 0) {
                c.V0 = 0x2;
            } else {
                c.V0 = 0x2;
                mem.WriteU16((c.S3 + 0x2C), (ushort)c.V0);
            }
            goto LOC_801D0494;
            // Animates with the data at 0x80182B1C and refreshes +0x14 from 0x801C44C8 on every
            // call. When the signed result of 0x801C4458 is 0x60 or more, the handler returns and
            // checks again on the next call.
            LOC_801CF9E4:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2B1C);
            c.A1 = c.S3;
            c.RA = 0x801CF9F4;
            AnimateEntity_no1(c, m);
            c.RA = 0x801CF9FC;
            Dispatcher.Call(c, m, 0x801C44C8);
            c.V0 &= 0x1;
            mem.WriteU16((c.S3 + 0x14), (ushort)c.V0);
            c.RA = 0x801CFA08;
            Dispatcher.Call(c, m, 0x801C4458);
            c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
            if (c.V0 == 0) {
                goto LOC_801D0494;
            }
            // Below 0x60, +0x50 and +0x52 are cleared. The low two bits of 0x801C19F0's result
            // pick one of the four bytes at 0x80182A98..0x80182A9B, which is stored in +0x7D as
            // the limit for the counter at +0x7C in LOC_801CFA5C. The step becomes 3.
            mem.WriteU16((c.S3 + 0x52), 0);
            mem.WriteU16((c.S3 + 0x50), 0);
            c.RA = 0x801CFA20;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.V0 &= 0x3;
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.V0);
            c.V1 = (uint)mem.ReadU8(c.At+0x2A98);
            c.A0 = (uint)mem.ReadU16((c.S3 + 0x14));
            c.V0 = 0x3;
            mem.WriteU16((c.S3 + 0x2C), (ushort)c.V0);
            mem.WriteU8((c.S3 + 0x7D), (byte)c.V1);
            // The word at +0x8 becomes +0x10000 when +0x14 is nonzero and 0xFFFF0000 (-0x10000)
            // when it is zero.
            if (c.A0 != 0) {
                c.V0 = 0x10000u;
            } else {
                c.V0 = 0xFFFF0000u;
            }
            mem.WriteU32((c.S3 + 0x8), c.V0);
            goto LOC_801D0494;
            // Animates with 0x80182A9C and then calls UnkCollisionFunc2_no1 with 0x80182A80. If
            // bit 0x20 or 0x40 of the result is set, +0x8 is subtracted from the word at +0x0 and
            // +0x8 is negated. For example, with +0x8 = 0x10000, +0x0 drops by 0x10000 and +0x8
            // becomes 0xFFFF0000.
            LOC_801CFA5C:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2A9C);
            c.A1 = c.S3;
            c.RA = 0x801CFA6C;
            AnimateEntity_no1(c, m);
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2A80);
            c.RA = 0x801CFA7C;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = (uint)(c.V0 & 0x60);
            if (c.V0 != 0) {
                c.V0 = (uint)mem.ReadU32(c.S3);
                c.A0 = (uint)mem.ReadU32(c.S3+0x8);
                c.V1 = (uint)mem.ReadU32(c.S3+0x8);
                c.V0 = (uint)(c.V0 - c.A0);
                c.V1 = 0u - c.V1;
                mem.WriteU32((c.S3 + 0x0), c.V0);
                mem.WriteU32((c.S3 + 0x8), c.V1);
            }
            // The halfword result of 0x801C4458 is sign-extended and compared against two bounds.
            // At 0x61 or more, +0x8 becomes -0x10000 if +0x14 is nonzero and +0x10000 otherwise.
            // Below 0x40 the signs are reversed. From 0x40 to 0x60, +0x8 keeps its value, so a
            // result of 0x50 changes nothing.
            c.RA = 0x801CFAAC;
            Dispatcher.Call(c, m, 0x801C4458);
            c.V1 = c.V0;
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x61 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)(c.V1 << 16);
            } else {
                c.V0 = (uint)(c.V1 << 16);
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x14));
                if (c.V0 != 0) {
                    c.V0 = 0xFFFF0000u;
                } else {
                    c.V0 = 0xFFFF0000u;
                    c.V0 = 0x10000u;
                }
                mem.WriteU32((c.S3 + 0x8), c.V0);
                c.V0 = (uint)(c.V1 << 16);
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x14));
                if (c.V0 != 0) {
                    c.V0 = 0x10000u;
                } else {
                    c.V0 = 0x10000u;
                    c.V0 = 0xFFFF0000u;
                }
                mem.WriteU32((c.S3 + 0x8), c.V0);
            }
            // The counter at +0x7C is incremented on every call, but the test uses its old value.
            // With a limit of 3 in +0x7D, old values 0 to 3 keep walking, and the fifth call (old
            // value 4) leaves.
            c.V0 = (uint)mem.ReadU8(c.S3+0x7C);
            c.V1 = (uint)mem.ReadU8(c.S3+0x7D);
            c.A0 = (uint)(c.V0 + 1);
            c.V1 = (c.V1 < c.V0 ? 1u : 0u);
            mem.WriteU8((c.S3 + 0x7C), (byte)c.A0);
            if (c.V1 == 0) {
                goto LOC_801D0494;
            }
            // Leaving clears +0x50, +0x52, the counter and +0x8. Bit 0 of 0x801C19F0's result then
            // selects step 4, or otherwise step 5 with +0x7E preset to 1.
            mem.WriteU16((c.S3 + 0x50), 0);
            mem.WriteU16((c.S3 + 0x52), 0);
            mem.WriteU8((c.S3 + 0x7C), 0);
            mem.WriteU32((c.S3 + 0x8), 0);
            c.RA = 0x801CFB34;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.V0 = (uint)(c.V0 & 0x1);
            if (c.V0 != 0) {
                c.V0 = 0x4;
                mem.WriteU16((c.S3 + 0x2C), (ushort)c.V0);
                goto LOC_801D0494;
            }
            c.V0 = 0x1;
            mem.WriteU8((c.S3 + 0x7E), (byte)c.V0);
            c.V0 = 0x5;
            mem.WriteU16((c.S3 + 0x2C), (ushort)c.V0);
            goto LOC_801D0494;
            // On contact bits 0x60, this handler subtracts +0x8 from +0x0 and then zeroes +0x8
            // instead of reversing it. When AnimateEntity_no1 with 0x80182AAC returns 0, the
            // entity returns to step 3 with a new limit in +0x7D, a fresh ±0x10000 velocity, and
            // +0x7E and +0x2E cleared.
            LOC_801CFB5C:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2A80);
            c.RA = 0x801CFB6C;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = (uint)(c.V0 & 0x60);
            if (c.V0 != 0) {
                c.V0 = (uint)mem.ReadU32(c.S3);
                c.V1 = (uint)mem.ReadU32(c.S3+0x8);
                mem.WriteU32((c.S3 + 0x8), 0);
                c.V0 = (uint)(c.V0 - c.V1);
                mem.WriteU32((c.S3 + 0x0), c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2AAC);
            c.A1 = c.S3;
            c.RA = 0x801CFB9C;
            AnimateEntity_no1(c, m);
            if (c.V0 == 0) {
                mem.WriteU16((c.S3 + 0x50), 0);
                mem.WriteU16((c.S3 + 0x52), 0);
                c.RA = 0x801CFBB0;
                Dispatcher.Call(c, m, 0x801C19F0);
                c.V0 &= 0x3;
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V0);
                c.V0 = (uint)mem.ReadU8(c.At+0x2A98);
                c.V1 = (uint)mem.ReadU16((c.S3 + 0x14));
                mem.WriteU8((c.S3 + 0x7D), (byte)c.V0);
                if (c.V1 != 0) {
                    c.V0 = 0x10000u;
                } else {
                    c.V0 = 0xFFFF0000u;
                }
                mem.WriteU32((c.S3 + 0x8), c.V0);
                c.V0 = 0x3;
                mem.WriteU8((c.S3 + 0x7E), 0);
                mem.WriteU16((c.S3 + 0x2E), 0);
                mem.WriteU16((c.S3 + 0x2C), (ushort)c.V0);
            }
            // The halfword at +0x56 is read signed. At 9, and only while +0x2E is 0, 0x801CA21C is
            // called with 0x77D and then with 0x6C7. +0x8 becomes 0xFFFC0000 when +0x14 is nonzero
            // and 0x40000 otherwise, and +0x2E is set to 1 so this runs once while +0x56 stays 9.
            c.V1 = (uint)(short)mem.ReadU16((c.S3 + 0x56));
            c.V0 = 0x9;
            if (c.V1 == c.V0) {
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x2E));
                if (c.V0 == 0) {
                    c.A0 = 0x77D;
                    c.RA = 0x801CFC18;
                    Dispatcher.Call(c, m, 0x801CA21C);
                    c.A0 = 0x6C7;
                    c.RA = 0x801CFC20;
                    Dispatcher.Call(c, m, 0x801CA21C);
                    c.V0 = (uint)mem.ReadU16((c.S3 + 0x14));
                    if (c.V0 != 0) {
                        c.V0 = 0xFFFC0000u;
                    } else {
                        c.V0 = 0x40000u;
                    }
                    mem.WriteU32((c.S3 + 0x8), c.V0);
                    c.V0 = 0x1;
                    mem.WriteU16((c.S3 + 0x2E), (ushort)c.V0);
                    c.V1 = (uint)(short)mem.ReadU16((c.S3 + 0x56));
                }
            }
            c.V0 = 0xD;
            // V1 still holds the signed +0x56. On a value of 0xD, +0x8 is zeroed on every call,
            // but the spawn below runs only while +0x7E is 0.
            if (c.V1 != c.V0) {
                goto LOC_801D0494;
            }
            c.V0 = (uint)mem.ReadU8(c.S3+0x7E);
            mem.WriteU32((c.S3 + 0x8), 0);
            if (c.V0 != 0) {
                goto LOC_801D0494;
            }
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x14));
            c.A0 = c.S3;
            c.A1 = 0x4;
            c.A2 = 0x1;
            c.A3 = 0xFFFFFFF0u;
            // Two EntityExplosionVariantsSpawner_no1 calls are made with A1 = 4, A2 = 1 and A3 =
            // -16, then +16. Both use the stack words 0x1E, 1, and 4 or -4 (4 when +0x14 is
            // nonzero), which are carried in S2, S1 and S0. Setting +0x7E to 1 afterwards allows
            // only one pair until +0x7E is cleared again.
            c.S2 = 0x1E;
            c.S1 = 0x1;
            if (c.V0 != 0) {
                c.S0 = 0x4;
            } else {
                c.S0 = 0xFFFFFFFCu;
            }
            mem.WriteU32((c.SP + 0x10), c.S2);
            mem.WriteU32((c.SP + 0x14), c.S1);
            mem.WriteU32((c.SP + 0x18), c.S0);
            c.RA = 0x801CFCB4;
            EntityExplosionVariantsSpawner_no1(c, m);
            c.A0 = c.S3;
            c.A1 = 0x4;
            c.A2 = 0x1;
            c.A3 = 0x10;
            mem.WriteU32((c.SP + 0x10), c.S2);
            mem.WriteU32((c.SP + 0x14), c.S1);
            mem.WriteU32((c.SP + 0x18), c.S0);
            c.RA = 0x801CFCD4;
            EntityExplosionVariantsSpawner_no1(c, m);
            c.V0 = 0x1;
            mem.WriteU8((c.S3 + 0x7E), (byte)c.V0);
            goto LOC_801D0494;
            // Contact handling matches LOC_801CFB5C. +0x2E is flipped with XOR 1 before animating
            // with 0x80182AD4, so it alternates 1, 0, 1 on successive calls. A zero return from
            // AnimateEntity_no1 sends the entity back to step 3 and stores 0 in +0x2E.
            LOC_801CFCDC:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2A80);
            c.RA = 0x801CFCEC;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = (uint)(c.V0 & 0x60);
            c.A1 = c.S3;
            if (c.V0 != 0) {
                c.V0 = (uint)mem.ReadU32(c.S3);
                c.V1 = (uint)mem.ReadU32(c.S3+0x8);
                mem.WriteU32((c.S3 + 0x8), 0);
                c.V0 = (uint)(c.V0 - c.V1);
                mem.WriteU32((c.S3 + 0x0), c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2AD4);
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x2E));
            c.V0 = (uint)(c.V0 ^ 0x1);
            mem.WriteU16((c.S3 + 0x2E), (ushort)c.V0);
            c.RA = 0x801CFD28;
            AnimateEntity_no1(c, m);
            if (c.V0 == 0) {
                mem.WriteU16((c.S3 + 0x50), 0);
                mem.WriteU16((c.S3 + 0x52), 0);
                c.RA = 0x801CFD3C;
                Dispatcher.Call(c, m, 0x801C19F0);
                c.V0 &= 0x3;
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V0);
                c.V0 = (uint)mem.ReadU8(c.At+0x2A98);
                c.V1 = (uint)mem.ReadU16((c.S3 + 0x14));
                mem.WriteU8((c.S3 + 0x7D), (byte)c.V0);
                if (c.V1 != 0) {
                    c.V0 = 0x10000u;
                } else {
                    c.V0 = 0xFFFF0000u;
                }
                mem.WriteU32((c.S3 + 0x8), c.V0);
                c.V0 = 0x3;
                mem.WriteU8((c.S3 + 0x7E), 0);
                mem.WriteU16((c.S3 + 0x2E), 0);
                mem.WriteU16((c.S3 + 0x2C), (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16((c.S3 + 0x56));
            c.V0 = 0x13;
            // At 0x13, on calls where +0x2E is 1, 0x801CA21C is called with 0x64A only if the
            // signed halfword at +0x52 is 0. A single spawner call follows with A1 = 2, A2 = 1, A3
            // = +8 or -8 by +0x14, and stack words 0x1E, 0 and ±4.
            if (c.V1 == c.V0) {
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x2E));
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)mem.ReadU16((c.S3 + 0x52));
                    if (c.V0 == 0) {
                        c.A0 = 0x64A;
                        c.RA = 0x801CFDB4;
                        Dispatcher.Call(c, m, 0x801CA21C);
                    }
                    c.V0 = (uint)mem.ReadU16((c.S3 + 0x14));
                    c.A0 = c.S3;
                    c.A1 = 0x2;
                    c.A2 = 0x1;
                    if (c.V0 != 0) {
                        c.A3 = 0x8;
                        c.V0 = 0x1E;
                        mem.WriteU32((c.SP + 0x10), c.V0);
                        c.V0 = 0x4;
                    } else {
                        c.A3 = 0xFFFFFFF8u;
                        c.V0 = 0x1E;
                        mem.WriteU32((c.SP + 0x10), c.V0);
                        c.V0 = 0xFFFFFFFCu;
                    }
                    mem.WriteU32((c.SP + 0x14), 0);
                    mem.WriteU32((c.SP + 0x18), c.V0);
                    c.RA = 0x801CFE04;
                    EntityExplosionVariantsSpawner_no1(c, m);
                    c.V1 = (uint)(short)mem.ReadU16((c.S3 + 0x56));
                }
            }
            c.V0 = 0x12;
            // At 0x12, +0x8 becomes 0xFFFC0000 or 0x40000 by +0x14, and +0x7E is cleared, which
            // arms the 0x11 spawn below. If +0x7E was preset to 1, as the exit from LOC_801CFA5C
            // that writes step 5 does, the 0x11 spawn waits for a 0x12 value first.
            if (c.V1 == c.V0) {
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x14));
                if (c.V0 != 0) {
                    c.V0 = 0xFFFC0000u;
                } else {
                    c.V0 = 0x40000u;
                }
                mem.WriteU32((c.S3 + 0x8), c.V0);
                mem.WriteU8((c.S3 + 0x7E), 0);
            }
            c.V1 = (uint)(short)mem.ReadU16((c.S3 + 0x56));
            c.V0 = 0x11;
            // At 0x11, +0x8 is zeroed on every call. If the spawn is armed, two spawner calls (A1
            // = 5, A2 = 3, A3 = -16 then +16, stack words 0x1E, 0, ±4) and three 0x801CA21C calls
            // (0x77E, 0x60B, 0x649) run once before +0x7E is set back to 1.
            if (c.V1 != c.V0) {
                goto LOC_801D0494;
            }
            c.V0 = (uint)mem.ReadU8(c.S3+0x7E);
            mem.WriteU32((c.S3 + 0x8), 0);
            if (c.V0 != 0) {
                goto LOC_801D0494;
            }
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x14));
            c.A0 = c.S3;
            c.A1 = 0x5;
            c.A2 = 0x3;
            c.A3 = 0xFFFFFFF0u;
            c.S1 = 0x1E;
            if (c.V0 != 0) {
                c.S0 = 0x4;
            } else {
                c.S0 = 0xFFFFFFFCu;
            }
            mem.WriteU32((c.SP + 0x10), c.S1);
            mem.WriteU32((c.SP + 0x14), 0);
            mem.WriteU32((c.SP + 0x18), c.S0);
            c.RA = 0x801CFE9C;
            EntityExplosionVariantsSpawner_no1(c, m);
            c.A0 = c.S3;
            c.A1 = 0x5;
            c.A2 = 0x3;
            c.A3 = 0x10;
            mem.WriteU32((c.SP + 0x10), c.S1);
            mem.WriteU32((c.SP + 0x14), 0);
            mem.WriteU32((c.SP + 0x18), c.S0);
            c.RA = 0x801CFEBC;
            EntityExplosionVariantsSpawner_no1(c, m);
            c.A0 = 0x77E;
            c.RA = 0x801CFEC4;
            Dispatcher.Call(c, m, 0x801CA21C);
            c.A0 = 0x60B;
            c.RA = 0x801CFECC;
            Dispatcher.Call(c, m, 0x801CA21C);
            c.A0 = 0x649;
            c.RA = 0x801CFED4;
            Dispatcher.Call(c, m, 0x801CA21C);
            c.V0 = 0x1;
            mem.WriteU8((c.S3 + 0x7E), (byte)c.V0);
            goto LOC_801D0494;
            // This handler branches on the substep at +0x2E. Value 1 goes to DeathSubstep1, 2 to
            // DeathSubstep2 and 3 to DeathSubstep3. Value 0 runs the code below, and any other
            // value goes straight to DeathCommon.
            LOC_801CFEE0:
            c.V1 = (uint)mem.ReadU16((c.S3 + 0x2E));
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto DeathSubstep1;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.V0 = 0x3;
                    goto DeathSubstep2;
                }
                c.V0 = 0x3;
                if (c.V1 != c.V0) {
                    goto DeathCommon;
                }
                goto DeathSubstep3;
            }
            if (c.V1 != 0) {
                goto DeathCommon;
            }
            // Substep 0: when the low three bits of 0x801C19F0's result are 0, AllocEntity_no1
            // searches the range 0x8007D858 to 0x8007EFD8 (0x80080000 - 0x27A8, plus 0x1780). A
            // slot it returns is filled by CreateEntityFromEntity_no1 with 6, using this entity as
            // the source.
            c.RA = 0x801CFF2C;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.V0 = (uint)(c.V0 & 0x7);
            if (c.V0 == 0) {
                c.A0 = 0x80080000;
                c.A0 = (uint)(c.A0 - 0x27A8);
                c.A1 = (uint)(c.A0 + 0x1780);
                c.RA = 0x801CFF48;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                c.A0 = 0x6;
                if (c.S0 != 0) {
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = 0x801CFF60;
                    CreateEntityFromEntity_no1(c, m);
                    c.RA = 0x801CFF68;
                    Dispatcher.Call(c, m, 0x801C19F0);
                    // The child's halfwords at +0x2 and +0x6 each shift by 0x20 minus a masked
                    // value. With mask 0x2F the shift lies between -0xF and +0x20; with mask 0x3F
                    // it lies between -0x1F and +0x20. A masked value of 0x10 shifts the halfword
                    // by +0x10.
                    c.V1 = (uint)mem.ReadU16((c.S0 + 0x2));
                    c.V0 = (uint)(c.V0 & 0x2F);
                    c.V1 = (uint)(c.V1 + 0x20);
                    c.V1 = (uint)(c.V1 - c.V0);
                    mem.WriteU16((c.S0 + 0x2), (ushort)c.V1);
                    c.RA = 0x801CFF80;
                    Dispatcher.Call(c, m, 0x801C19F0);
                    c.V1 = (uint)mem.ReadU16((c.S0 + 0x6));
                    c.V0 = (uint)(c.V0 & 0x3F);
                    c.V1 = (uint)(c.V1 + 0x20);
                    c.V1 = (uint)(c.V1 - c.V0);
                    mem.WriteU16((c.S0 + 0x6), (ushort)c.V1);
                }
            }
            // While AnimateEntity_no1 with 0x80182B00 returns nonzero, substep 0 repeats;
            // DeathCommon then returns because +0x2E is still 0. On a zero return, a child built
            // with 2 gets 3 at +0x30 and 0x801CA21C is called with 0x695, but only if a slot was
            // found.
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2B00);
            c.A1 = c.S3;
            c.RA = 0x801CFFA4;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0) {
                goto DeathCommon;
            }
            c.A0 = 0x80080000;
            c.A0 = (uint)(c.A0 - 0x27A8);
            c.A1 = (uint)(c.A0 + 0x1780);
            c.RA = 0x801CFFBC;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            c.A0 = 0x2;
            if (c.S0 != 0) {
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 0x801CFFD4;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = 0x3;
                mem.WriteU16((c.S0 + 0x30), (ushort)c.V0);
                c.A0 = 0x695;
                c.RA = 0x801CFFE4;
                Dispatcher.Call(c, m, 0x801CA21C);
            }
            // V0 must hold +0x2E on the jump to NextDeathSubstep. It stores V0 + 1, moving from
            // substep 0 to 1 here.
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x2E));
            mem.WriteU16((c.S3 + 0x50), 0);
            mem.WriteU16((c.S3 + 0x52), 0);
            goto NextDeathSubstep;
            // When the signed +0x56 is 0x1D, one child is built with 0x48. It gets +0x30 = 0, step
            // 7 in +0x2C, this entity's +0x14, and bit 0x2000 in its +0x34. The substep then
            // advances to 2 even if no slot was found. In every case, control falls into
            // DeathSubstep2 on the same call.
            DeathSubstep1:
            c.V1 = (uint)(short)mem.ReadU16((c.S3 + 0x56));
            c.V0 = 0x1D;
            if (c.V1 == c.V0) {
                c.A0 = 0x80080000;
                c.A0 = (uint)(c.A0 - 0x27A8);
                c.A1 = (uint)(c.A0 + 0x1780);
                c.RA = 0x801D0014;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                c.A0 = 0x48;
                if (c.S0 != 0) {
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = 0x801D002C;
                    CreateEntityFromEntity_no1(c, m);
                    mem.WriteU16((c.S0 + 0x30), 0);
                    c.A0 = (uint)mem.ReadU16((c.S3 + 0x14));
                    c.V1 = (uint)mem.ReadU32(c.S0+0x34);
                    c.V0 = 0x7;
                    mem.WriteU16((c.S0 + 0x2C), (ushort)c.V0);
                    c.V1 = (uint)(c.V1 | 0x2000);
                    mem.WriteU16((c.S0 + 0x14), (ushort)c.A0);
                    mem.WriteU32((c.S0 + 0x34), c.V1);
                }
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x2E));
                c.V0 = (uint)(c.V0 + 0x1);
                mem.WriteU16((c.S3 + 0x2E), (ushort)c.V0);
            }
            DeathSubstep2:
            c.V1 = (uint)mem.ReadU32(c.S3+0x50);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.A0 = 0x640;
                c.RA = 0x801D0074;
                Dispatcher.Call(c, m, 0x801CA21C);
            }
            // While AnimateEntity_no1 with 0x80182B10 returns nonzero, control goes to
            // DeathCommon. On a zero return, the loop below builds up to five children with 0x48.
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2B10);
            c.A1 = c.S3;
            c.RA = 0x801D0084;
            AnimateEntity_no1(c, m);
            c.S1 = 0x0;
            if (c.V0 != 0) {
                goto DeathCommon;
            }
            c.S2 = 0x80080000;
            c.S2 = (uint)(c.S2 - 0x27A8);
            c.S4 = 0x7;
            c.A0 = c.S2;
            // S1 counts 0 to 4 and each child gets S1 + 1 (1 to 5) at +0x30. Each is also given
            // step 7 in +0x2C, this entity's +0x14, and bit 0x2000. A failed allocation skips that
            // child but still advances the count, and A0 is reset from S2 before each
            // AllocEntity_no1 call.
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = (uint)(c.S2 + 0x1780);
                c.RA = 0x801D00A4;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                c.A0 = 0x48;
                if (c.S0 != 0) {
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = 0x801D00BC;
                    CreateEntityFromEntity_no1(c, m);
                    c.V0 = (uint)(c.S1 + 0x1);
                    mem.WriteU16((c.S0 + 0x30), (ushort)c.V0);
                    c.V1 = (uint)mem.ReadU16((c.S3 + 0x14));
                    c.V0 = (uint)mem.ReadU32(c.S0+0x34);
                    mem.WriteU16((c.S0 + 0x2C), (ushort)c.S4);
                    c.V0 = (uint)(c.V0 | 0x2000);
                    mem.WriteU16((c.S0 + 0x14), (ushort)c.V1);
                    mem.WriteU32((c.S0 + 0x34), c.V0);
                }
                c.S1 = (uint)(c.S1 + 0x1);
                c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S2;
            }
            // Clears +0x56 and loads the counter +0x7C with 0x30 for DeathSubstep3. The substep
            // read here is then incremented. Entering from substep 1 after a 0x1D match reads 2
            // and stores 3; entering without the match reads 1 and stores 2.
            c.A0 = c.S2;
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x2E));
            c.V1 = 0x30;
            mem.WriteU16((c.S3 + 0x56), 0);
            mem.WriteU8((c.S3 + 0x7C), (byte)c.V1);
            NextDeathSubstep:
            c.V0 = (uint)(c.V0 + 0x1);
            mem.WriteU16((c.S3 + 0x2E), (ushort)c.V0);
            goto DeathCommon;
            // Decrements +0x7C and tests only its low byte. Starting from 0x30, the 48th call
            // reaches 0, calls 0x801CA21C with 0x696 and destroys this entity; earlier calls
            // continue to DeathCommon.
            DeathSubstep3:
            c.V0 = (uint)mem.ReadU8(c.S3+0x7C);
            c.V0 = (uint)(c.V0 - 0x1);
            mem.WriteU8((c.S3 + 0x7C), (byte)c.V0);
            c.V0 = (uint)(c.V0 & 0xFF);
            if (c.V0 == 0) {
                c.A0 = 0x696;
                c.RA = 0x801D012C;
                Dispatcher.Call(c, m, 0x801CA21C);
                goto DestroySelf;
            }
            // Runs only when the substep is nonzero and +0x88 holds the record address set by the
            // preamble. func_us_801CF57C_no1 then receives byte +0x84 in A0 and the record in A1,
            // and its V0 is stored back into +0x84, so the byte carries state from call to call.
            DeathCommon:
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x2E));
            if (c.V0 == 0) {
                goto LOC_801D0494;
            }
            c.A1 = (uint)mem.ReadU32(c.S3+0x88);
            if (c.A1 == 0) {
                goto LOC_801D0494;
            }
            c.A0 = (uint)mem.ReadU8(c.S3+0x84);
            c.RA = 0x801D0160;
            func_us_801CF57C_no1(c, m);
            mem.WriteU8((c.S3 + 0x84), (byte)c.V0);
            goto LOC_801D0494;
            // Child setup: sets +0x56 = +0x30 + 0x1E, ORs 0xC0202000 into the flags, decrements
            // +0x24, sets byte +0x6C to 0xA0, and loads +0x80 from the word table at 0x80182B34
            // indexed by +0x30. For +0x30 = 2 this gives +0x56 = 0x20 and +0x80 = the word at
            // 0x80182B3C.
            LOC_801D0168:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0xAAC);
            c.RA = 0x801D0178;
            InitializeEntity_no1(c, m);
            c.A0 = 0xC0200000;
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x30));
            c.V1 = (uint)mem.ReadU16((c.S3 + 0x30));
            c.A0 = (uint)(c.A0 | 0x2000);
            mem.WriteU16((c.S3 + 0x3C), 0);
            c.V0 = (uint)(c.V0 + 0x1E);
            mem.WriteU16((c.S3 + 0x56), (ushort)c.V0);
            c.V0 = (uint)mem.ReadU32(c.S3+0x34);
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = (uint)(c.V0 | c.A0);
            mem.WriteU32((c.S3 + 0x34), c.V0);
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x24));
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.V1);
            c.V1 = (uint)mem.ReadU32(c.At+0x2B34);
            c.V0 = (uint)(c.V0 - 0x1);
            mem.WriteU16((c.S3 + 0x24), (ushort)c.V0);
            c.V0 = (uint)0xA0;
            mem.WriteU8((c.S3 + 0x6C), (byte)c.V0);
            mem.WriteU32((c.S3 + 0x80), c.V1);
            goto LOC_801D0494;
            // After MoveEntity_no1, the word at +0x80 is added to +0xC on every call. A point is
            // built from the halfwords at +0x2 and +0x6 plus the pair at 0x80182B4C + (+0x30)*4.
            // The first halfword of the pair is added when +0x14 is nonzero and subtracted
            // otherwise; the second is always added.
            LOC_801D01CC:
            c.RA = 0x801D01D4;
            MoveEntity_no1(c, m);
            c.S1 = (uint)mem.ReadU16((c.S3 + 0x2));
            c.S2 = (uint)mem.ReadU16((c.S3 + 0x6));
            c.V0 = (uint)mem.ReadU32(c.S3+0xC);
            c.V1 = (uint)mem.ReadU32(c.S3+0x80);
            c.A0 = (uint)mem.ReadU16((c.S3 + 0x14));
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32((c.S3 + 0xC), c.V0);
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x30));
            c.V0 = (uint)(c.V0 << 2);
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.V0);
            c.V0 = (uint)mem.ReadU16(c.At+0x2B4C);
            if (c.A0 != 0) {
                c.V0 = (uint)(c.S1 + c.V0);
            } else {
                c.V0 = (uint)(c.S1 - c.V0);
            }
            c.S1 = c.V0;
            c.A0 = (uint)(c.S1 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)(c.SP + 0x20);
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x30));
            c.A3 = 0x0;
            c.V0 = (uint)(c.V0 << 2);
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.V0);
            c.A1 = (uint)mem.ReadU16(c.At+0x2B4E);
            // The callee is the word at 0x8003C7BC. It receives the sign-extended point in A0 and
            // A1, the frame slot SP+0x20 in A2 and 0 in A3, and the word at SP+0x20 is read back
            // afterwards as its result.
            c.V0 = 0x80040000u;
            c.V0 = (uint)mem.ReadU32(c.V0-0x3844);
            c.A1 = (uint)(c.S2 + c.A1);
            c.S2 = c.A1;
            c.A1 = (uint)(c.A1 << 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801D0278;
            Dispatcher.Call(c, m, c.V0);
            // For +0x30 of 0 or 1, a zero result keeps the entity running. A nonzero result
            // replaces it: a child made by CreateEntityFromCurrentEntity_no1 with 2 gets +0x30 = 2
            // and the point stored into +0x2 and +0x6, and this entity is destroyed. It is
            // destroyed even when no slot was free.
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x30));
            c.V0 = (c.V0 < 2 ? 1u : 0u);
            if (c.V0 != 0) {
                c.V0 = (uint)mem.ReadU32(c.SP+0x20);
                if (c.V0 == 0) {
                    goto LOC_801D0494;
                }
                c.A0 = 0x80080000;
                c.A0 = (uint)(c.A0 - 0x27A8);
                c.A1 = (uint)(c.A0 + 0x1780);
                c.RA = 0x801D02AC;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                c.A0 = 0x2;
                if (c.S0 == 0) {
                    goto DestroySelf;
                }
                c.A1 = c.S0;
                c.RA = 0x801D02C0;
                CreateEntityFromCurrentEntity_no1(c, m);
                c.V0 = 0x2;
                mem.WriteU16((c.S0 + 0x30), (ushort)c.V0);
                mem.WriteU16((c.S0 + 0x2), (ushort)c.S1);
                mem.WriteU16((c.S0 + 0x6), (ushort)c.S2);
                goto DestroySelf;
            }
            // For +0x30 of 2 or more, a nonzero result advances the step by one and sets bit 0x8
            // in byte +0x19.
            c.V0 = (uint)mem.ReadU32(c.SP+0x20);
            if (c.V0 == 0) {
                goto LOC_801D0494;
            }
            c.V1 = (uint)mem.ReadU16((c.S3 + 0x2C));
            c.V0 = (uint)mem.ReadU8(c.S3+0x19);
            c.V1 = (uint)(c.V1 + 0x1);
            c.V0 = (uint)(c.V0 | 0x8);
            mem.WriteU8((c.S3 + 0x19), (byte)c.V0);
            mem.WriteU16((c.S3 + 0x2C), (ushort)c.V1);
            goto LOC_801D0494;
            // Recomputes the same offset point without moving. Whenever the low four bits of
            // 0x801C19F0's result are nonzero (15 of the 16 values), a child with 2 and +0x30 = 2
            // is placed at the point.
            LOC_801D0300:
            c.S1 = (uint)mem.ReadU16((c.S3 + 0x2));
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x14));
            c.S2 = (uint)mem.ReadU16((c.S3 + 0x6));
            if (c.V0 != 0) {
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x30));
                c.V0 = (uint)(c.V0 << 2);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V0);
                c.V0 = (uint)mem.ReadU16(c.At+0x2B4C);
                c.V0 = (uint)(c.S1 + c.V0);
            } else {
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x30));
                c.V0 = (uint)(c.V0 << 2);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V0);
                c.V0 = (uint)mem.ReadU16(c.At+0x2B4C);
                c.V0 = (uint)(c.S1 - c.V0);
            }
            c.S1 = c.V0;
            c.V0 = (uint)mem.ReadU16((c.S3 + 0x30));
            c.V0 = (uint)(c.V0 << 2);
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.V0);
            c.V0 = (uint)mem.ReadU16(c.At+0x2B4E);
            c.V0 = (uint)(c.S2 + c.V0);
            c.S2 = c.V0;
            c.RA = 0x801D0380;
            Dispatcher.Call(c, m, 0x801C19F0);
            c.V0 = (uint)(c.V0 & 0xF);
            if (c.V0 != 0) {
                c.A0 = 0x80080000;
                c.A0 = (uint)(c.A0 - 0x27A8);
                c.A1 = (uint)(c.A0 + 0x1780);
                c.RA = 0x801D039C;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                c.A0 = 0x2;
                if (c.S0 != 0) {
                    c.A1 = c.S0;
                    c.RA = 0x801D03B0;
                    CreateEntityFromCurrentEntity_no1(c, m);
                    c.V0 = 0x2;
                    mem.WriteU16((c.S0 + 0x30), (ushort)c.V0);
                    mem.WriteU16((c.S0 + 0x2), (ushort)c.S1);
                    mem.WriteU16((c.S0 + 0x6), (ushort)c.S2);
                }
            }
            // Adding 0xFC to byte +0x6C subtracts 4 modulo 256. From the 0xA0 set in LOC_801D0168,
            // it reaches 0 on the 40th call, and the entity falls into DestroySelf.
            c.V0 = (uint)mem.ReadU8(c.S3+0x6C);
            c.V0 = (uint)(c.V0 + 0xFC);
            mem.WriteU8((c.S3 + 0x6C), (byte)c.V0);
            c.V0 = (uint)mem.ReadU8(c.S3+0x6C);
            if (c.V0 != 0) {
                goto LOC_801D0494;
            }
            // DestroySelf is reached from DeathSubstep3, from both replacement exits of
            // LOC_801D01CC, and from the end of the +0x6C countdown.
            DestroySelf:
            c.A0 = c.S3;
            c.RA = 0x801D03E8;
            DestroyEntity_no1(c, m);
            goto LOC_801D0494;
            // Prints the signed +0x56 through SoTN_main.FntPrint with the string at 0x801B4B10. It
            // then adjusts +0x56 from the halfword at 0x80097498: bit 0x80 adds one and bit 0x20
            // subtracts one.
            LOC_801D03F0:
            c.A1 = (uint)(short)mem.ReadU16((c.S3 + 0x56));
            c.A0 = 0x801B0000;
            c.A0 = (uint)(c.A0 + 0x4B10);
            c.RA = 0x801D0404;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000u;
            c.V0 = (uint)mem.ReadU16(c.V0+0x7498);
            c.V0 = (uint)(c.V0 & 0x80);
            if (c.V0 != 0) {
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x30));
                // Each adjustment happens only on the call where its bit first appears. +0x30 (for
                // 0x80) and +0x2E (for 0x20) latch to 1 while the bit stays set and are cleared
                // when it drops, so a bit held across many calls counts once.
                if (c.V0 != 0) {
                    goto LOC_801D0494;
                }
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x56));
                c.V1 = (uint)mem.ReadU16((c.S3 + 0x30));
                c.V0 = (uint)(c.V0 + 0x1);
                c.V1 = (uint)(c.V1 | 0x1);
                mem.WriteU16((c.S3 + 0x56), (ushort)c.V0);
                mem.WriteU16((c.S3 + 0x30), (ushort)c.V1);
            } else {
                mem.WriteU16((c.S3 + 0x30), 0);
            }
            c.V0 = 0x80090000u;
            c.V0 = (uint)mem.ReadU16(c.V0+0x7498);
            c.V0 = (uint)(c.V0 & 0x20);
            if (c.V0 != 0) {
                c.V0 = (uint)mem.ReadU16((c.S3 + 0x2E));
                if (c.V0 == 0) {
                    c.V0 = (uint)mem.ReadU16((c.S3 + 0x56));
                    c.V1 = (uint)mem.ReadU16((c.S3 + 0x2E));
                    c.V0 = (uint)(c.V0 - 0x1);
                    c.V1 = (uint)(c.V1 | 0x1);
                    mem.WriteU16((c.S3 + 0x56), (ushort)c.V0);
                    mem.WriteU16((c.S3 + 0x2E), (ushort)c.V1);
                }
            } else {
                mem.WriteU16((c.S3 + 0x2E), 0);
            }
            // Restores RA and S0–S4 from the offsets used in the prologue and releases the
            // 0x60-byte frame.
            LOC_801D0494:
            c.RA = (uint)mem.ReadU32(c.SP+0x5C);
            c.S4 = (uint)mem.ReadU32(c.SP+0x58);
            c.S3 = (uint)mem.ReadU32(c.SP+0x54);
            c.S2 = (uint)mem.ReadU32(c.SP+0x50);
            c.S1 = (uint)mem.ReadU32(c.SP+0x4C);
            c.S0 = (uint)mem.ReadU32(c.SP+0x48);
            c.SP = (uint)(c.SP + 0x60);
        }
    }
}
