/*
 * Routines that act on a CPU register context and an emulated memory, reading inputs from
 * registers and record fields and leaving their results in memory. func_801D7FE8 and func_801D8000
 * advance a counter at S1+0x82 that flips sign once it passes a limit, derive S1+0x16 from it, and
 * write four halfwords from a 16-byte table row into a grid of halfword cells. Both of them, and
 * func_801D819C, end by restoring RA, FP and S0–S7 from a 0x40-byte frame at SP that they never
 * push, so a caller must already have stored that frame. EntityMistDoor_dai sets up its entity on
 * first use and, when flagged, allocates and configures a second entity. UnkPrimHelper_dai builds
 * a transform from the block reached through its record's first word, loads it into the geometry
 * unit and projects four rectangle corners into that record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_dai {
        /// <summary>
        /// S0 is dereferenced twice: it becomes the word it points to, and V0 is the word at that
        /// new address. A nonzero V0 passes control to func_801D7D94 and returns at once. A zero V0
        /// runs the same steps as func_801D8000 against the new S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D7FE8(CpuContext c, IMemory m) {
            // The cast requires m to be a PSMemory, and any other IMemory implementation throws
            // InvalidCastException here; every method below casts the same way.
            var mem = (PSMemory)m;
            // Later writes at S0+0x32 and S0+0xE go to the record found through this pointer, not
            // to the address S0 held on entry.
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU32(c.S0);
            // On this path the frame at SP is not restored here, unlike the fall-through path that
            // ends with the register reloads.
            if (c.V0 != 0) {
                c.S2 = (uint)((int)c.S2 + 1);
                func_801D7D94(c, m);
                return;
            }
            c.S2 = (uint)((int)c.S2 + 1);
            // A nonzero signed halfword at S1+0x56 selects 0x33 and zero selects 0xA, and the
            // chosen value goes to S0+0x32. The same field later picks which half of the table row
            // is copied.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
            if (c.V0 != 0) {
                c.V0 = 0x33;
            } else {
                c.V0 = 0xA;
            }
            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            // S1+0x16 is copied to S0+0xE before it is recomputed below, so S0+0xE receives the
            // value from the previous call.
            c.V0 = mem.ReadU16(c.S1 + 0x16);
            mem.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            // The counter at S1+0x82 grows by 32 on each call. Its new value, sign-extended from
            // 16 bits, is kept if below 897 and negated otherwise. Example: 880 becomes 912, which
            // fails the test, so -912 is stored; later calls step -880, -848 and so on back up
            // through zero.
            c.V0 = mem.ReadU16(c.S1 + 0x82);
            c.V1 = (uint)((int)c.V0 + 32);
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The test uses the truncated 16-bit sum, so a sum that wraps past 0x7FFF reads as
            // negative and is stored without negation.
            c.V0 = ((int)c.V0 < 897) ? 1u : 0u;
            mem.WriteU16(c.S1 + 0x82, (ushort)c.V1);
            if (c.V0 == 0) {
                c.V0 = 0 - c.V1;
                mem.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            }
            // The stored counter is read back signed, its absolute value is shifted right by 8,
            // and 581 is added. For -912: 912 >> 8 = 3, so 584 is written to S1+0x16. Any counter
            // within ±1023 gives 581 to 584.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x82);
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = (uint)((int)c.V0 + 581);
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            // The byte at S1+0x30 selects a 16-byte row of the table at 0x801822C0 (index << 4).
            // S1+0x56 is read again to pick the half of that row.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
            c.A0 = mem.ReadU8(c.S1 + 0x30);
            // Both branches run the same four-pass loop. This branch copies the halfwords at row
            // bytes 0–6, and the other branch copies bytes 8–14 because it reads at A2+0x8.
            if (c.V0 != 0) {
                c.S2 = 0;
                // A3 = 0x8007308E. The halfword at A3+0x4 is added to the row value and the
                // halfword at A3+0 to the column value, and the word at A3+0x16 scales the row.
                c.A3 = 0x80070000;
                c.A3 = (uint)((int)c.A3 + 0x308E);
                c.V1 = 0x80180000;
                c.V1 = (uint)((int)c.V1 + 0x22C0);
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                // A1 starts at -24 (0xFFFFFFE8) and rises by 16 per pass, so the four passes add
                // -24, -8, 8 and 24 to the halfword at S1+0x6.
                c.A1 = 0xFFFFFFE8;
                while (true) {
                    // Interrupts are polled at the top of every pass, before any of that pass's
                    // memory access.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x6);
                    c.V1 = mem.ReadU16(c.A3 + 0x4);
                    {
                        // Row value = S1+0x6 + A1 + the halfword at A3+0x4, cut to 16 bits,
                        // sign-extended and divided by 16 with an arithmetic shift (<< 16 then >>
                        // 20), so negatives round toward minus infinity.
                        var tmp = (int)c.V0 + (int)c.A1;
                        c.V0 = (uint)tmp;
                    }
                    {
                        var tmp = (int)c.V0 + (int)c.V1;
                        c.V0 = (uint)tmp;
                    }
                    c.V0 = c.V0 << 16;
                    c.V1 = mem.ReadU32(c.A3 + 0x16);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // The row is multiplied by the signed word at A3+0x16 as a 64-bit product.
                    // Both halves go to LO and HI, but only LO is used below.
                    long prod16 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)prod16;
                    c.HI = (uint)(prod16 >> 32);
                    // The table halfword is read before A2 advances by 2, so the passes read row
                    // bytes 0, 2, 4 and 6 in order.
                    c.A0 = mem.ReadU16(c.A2);
                    c.A2 = (uint)((int)c.A2 + 2);
                    c.S2 = (uint)((int)c.S2 + 1);
                    // Column value = the halfword at S1+0x2 plus the halfword at A3, cut to 16
                    // bits and divided by 16 the same way as the row.
                    c.S4 = mem.ReadU16(c.S1 + 0x2);
                    c.V1 = mem.ReadU16(c.A3);
                    {
                        var tmp = (int)c.S4 + (int)c.V1;
                        c.V1 = (uint)tmp;
                    }
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    // Cell address = (((LO << 4) + column) << 1) + the base word at 0x80073084,
                    // giving 16 halfword cells per row unit. Example: row 2 with scale word 4 and
                    // column 3 gives LO = 8, then (128 + 3) << 1 = 262 bytes past the base.
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    {
                        var tmp = (int)c.V1 + (int)c.V0;
                        c.V0 = (uint)tmp;
                    }
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    {
                        var tmp = (int)c.V0 + (int)c.V1;
                        c.V0 = (uint)tmp;
                    }
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    // S2 counts completed passes from 0, and the loop leaves after the fourth
                    // write, so exactly four cells are written per call.
                    c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A1 = c.A1 + 16;
                }
                c.A1 = c.A1 + 16;
            } else {
                c.S2 = 0;
                c.A3 = 0x80070000;
                c.A3 = (uint)((int)c.A3 + 0x308E);
                c.V1 = 0x80180000;
                c.V1 = (uint)((int)c.V1 + 0x22C0);
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x6);
                    c.V1 = mem.ReadU16(c.A3 + 0x4);
                    {
                        var tmp = (int)c.V0 + (int)c.A1;
                        c.V0 = (uint)tmp;
                    }
                    {
                        var tmp = (int)c.V0 + (int)c.V1;
                        c.V0 = (uint)tmp;
                    }
                    c.V0 = c.V0 << 16;
                    c.V1 = mem.ReadU32(c.A3 + 0x16);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long prod20 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)prod20;
                    c.HI = (uint)(prod20 >> 32);
                    // Offset 0x8 selects the second 8 bytes of the same 16-byte row. Every other
                    // step matches the branch above.
                    c.A0 = mem.ReadU16(c.A2 + 0x8);
                    c.A2 = (uint)((int)c.A2 + 2);
                    c.S2 = (uint)((int)c.S2 + 1);
                    c.S4 = mem.ReadU16(c.S1 + 0x2);
                    c.V1 = mem.ReadU16(c.A3);
                    {
                        var tmp = (int)c.S4 + (int)c.V1;
                        c.V1 = (uint)tmp;
                    }
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    {
                        var tmp = (int)c.V1 + (int)c.V0;
                        c.V0 = (uint)tmp;
                    }
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    {
                        var tmp = (int)c.V0 + (int)c.V1;
                        c.V0 = (uint)tmp;
                    }
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A1 = c.A1 + 16;
                }
                c.A1 = c.A1 + 16;
            }
            // RA, FP and S0–S7 are reloaded from SP+0x18..0x3C, and SP rises by 0x40. This
            // discards S2 and S4 as used by the loop.
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.FP = mem.ReadU32(c.SP + 0x38);
            c.S7 = mem.ReadU32(c.SP + 0x34);
            c.S6 = mem.ReadU32(c.SP + 0x30);
            c.S5 = mem.ReadU32(c.SP + 0x2C);
            c.S4 = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x40;
        }

        /// <summary>
        /// Same steps as func_801D7FE8 once it has passed its pointer test, but S0 and S1 are used
        /// exactly as they arrive, with no dereference of S0 and no hand-off to func_801D7D94.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D8000(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
            if (c.V0 != 0) {
                c.V0 = 0x33;
            } else {
                c.V0 = 0xA;
            }
            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x16);
            mem.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            // As in func_801D7FE8, the counter moves by 32 and is negated once the signed 16-bit
            // result reaches 897. The value written to S1+0x16 is 581 plus its magnitude >> 8.
            c.V0 = mem.ReadU16(c.S1 + 0x82);
            c.V1 = (uint)((int)c.V0 + 32);
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 897) ? 1u : 0u;
            mem.WriteU16(c.S1 + 0x82, (ushort)c.V1);
            if (c.V0 == 0) {
                c.V0 = 0 - c.V1;
                mem.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x82);
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = (uint)((int)c.V0 + 581);
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
            c.A0 = mem.ReadU8(c.S1 + 0x30);
            // The two loops differ only in the row offset (0 here, 0x8 below); each writes four
            // halfwords into the grid at the base word from 0x80073084.
            if (c.V0 != 0) {
                c.S2 = 0;
                c.A3 = 0x80070000;
                c.A3 = (uint)((int)c.A3 + 0x308E);
                c.V1 = 0x80180000;
                c.V1 = (uint)((int)c.V1 + 0x22C0);
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x6);
                    c.V1 = mem.ReadU16(c.A3 + 0x4);
                    {
                        var tmp = (int)c.V0 + (int)c.A1;
                        c.V0 = (uint)tmp;
                    }
                    {
                        var tmp = (int)c.V0 + (int)c.V1;
                        c.V0 = (uint)tmp;
                    }
                    c.V0 = c.V0 << 16;
                    c.V1 = mem.ReadU32(c.A3 + 0x16);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long prod16_2 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)prod16_2;
                    c.HI = (uint)(prod16_2 >> 32);
                    c.A0 = mem.ReadU16(c.A2);
                    c.A2 = (uint)((int)c.A2 + 2);
                    c.S2 = (uint)((int)c.S2 + 1);
                    c.S4 = mem.ReadU16(c.S1 + 0x2);
                    c.V1 = mem.ReadU16(c.A3);
                    {
                        var tmp = (int)c.S4 + (int)c.V1;
                        c.V1 = (uint)tmp;
                    }
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    {
                        var tmp = (int)c.V1 + (int)c.V0;
                        c.V0 = (uint)tmp;
                    }
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    {
                        var tmp = (int)c.V0 + (int)c.V1;
                        c.V0 = (uint)tmp;
                    }
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A1 = c.A1 + 16;
                }
                c.A1 = c.A1 + 16;
            } else {
                c.S2 = 0;
                c.A3 = 0x80070000;
                c.A3 = (uint)((int)c.A3 + 0x308E);
                c.V1 = 0x80180000;
                c.V1 = (uint)((int)c.V1 + 0x22C0);
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x6);
                    c.V1 = mem.ReadU16(c.A3 + 0x4);
                    {
                        var tmp = (int)c.V0 + (int)c.A1;
                        c.V0 = (uint)tmp;
                    }
                    {
                        var tmp = (int)c.V0 + (int)c.V1;
                        c.V0 = (uint)tmp;
                    }
                    c.V0 = c.V0 << 16;
                    c.V1 = mem.ReadU32(c.A3 + 0x16);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long prod20_2 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)prod20_2;
                    c.HI = (uint)(prod20_2 >> 32);
                    c.A0 = mem.ReadU16(c.A2 + 0x8);
                    c.A2 = (uint)((int)c.A2 + 2);
                    c.S2 = (uint)((int)c.S2 + 1);
                    c.S4 = mem.ReadU16(c.S1 + 0x2);
                    c.V1 = mem.ReadU16(c.A3);
                    {
                        var tmp = (int)c.S4 + (int)c.V1;
                        c.V1 = (uint)tmp;
                    }
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    {
                        var tmp = (int)c.V1 + (int)c.V0;
                        c.V0 = (uint)tmp;
                    }
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    {
                        var tmp = (int)c.V0 + (int)c.V1;
                        c.V0 = (uint)tmp;
                    }
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A1 = c.A1 + 16;
                }
                c.A1 = c.A1 + 16;
            }
            // The frame at SP must have been filled by the code that pushed it, since this method
            // pushes nothing before popping 0x40 bytes.
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.FP = mem.ReadU32(c.SP + 0x38);
            c.S7 = mem.ReadU32(c.SP + 0x34);
            c.S6 = mem.ReadU32(c.SP + 0x30);
            c.S5 = mem.ReadU32(c.SP + 0x2C);
            c.S4 = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x40;
        }

        /// <summary>
        /// Epilogue on its own: it reloads RA, FP and S0–S7 from the 0x40-byte frame at SP and pops
        /// it. It writes nothing to memory and changes no other register.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D819C(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.FP = mem.ReadU32(c.SP + 0x38);
            c.S7 = mem.ReadU32(c.SP + 0x34);
            c.S6 = mem.ReadU32(c.SP + 0x30);
            c.S5 = mem.ReadU32(c.SP + 0x2C);
            c.S4 = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x40;
        }

        /// <summary>
        /// Per-call routine for the entity whose address arrives in A0 and is kept in S1. A zero
        /// halfword at +0x2C marks the first call, which runs InitializeEntity_dai with 0x80180968
        /// and sets several fields. Whenever the byte at +0x48 is nonzero, it asks AllocEntity_dai
        /// for an entity, passes it to CreateEntityFromCurrentEntity_dai with A0 = 0xE, configures
        /// it, and clears +0x3C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMistDoor_dai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // A 0x20-byte frame saves S0, S1 and RA, because S1 must keep the entity address
            // across the calls below; the frame is restored in reverse at the end.
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x18, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 0x968);
                // RA is loaded with the address just past each call before making it, so the
                // context holds a matching return address during the callee.
                c.RA = 0x801D8204;
                InitializeEntity_dai(c, m);
                c.V0 = 1;
                // The initial values are +0x3C = 1, +0x3E = 0x7FFF, +0x40 = 0, and the bytes +0x46
                // = 0xC and +0x47 = 0x18.
                mem.WriteU16(c.S1 + 0x3C, (ushort)c.V0);
                c.V0 = 0x7FFF;
                mem.WriteU16(c.S1 + 0x3E, (ushort)c.V0);
                c.V0 = 0xC;
                mem.WriteU8(c.S1 + 0x46, (byte)c.V0);
                c.V0 = 0x18;
                mem.WriteU16(c.S1 + 0x40, (ushort)0);
                mem.WriteU8(c.S1 + 0x47, (byte)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 0x48);
            if (c.V0 != 0) {
                // A0 = 0x80080000 - 0x27A8 = 0x8007D858 and A1 = A0 + 0x1780 = 0x8007EFD8 are the
                // two addresses given to AllocEntity_dai. Its V0 result is either zero or the
                // entity address kept in S0.
                c.A0 = 0x80080000;
                c.A0 = (uint)((int)c.A0 - 0x27A8);
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801D8248;
                AllocEntity_dai(c, m);
                c.S0 = c.V0;
                // With a zero result nothing is created and +0x3C keeps its value, so a later call
                // with +0x48 still set tries the allocation again.
                if (c.S0 == 0) {
                    c.A0 = 0xE;
                } else {
                    c.A0 = 0xE;
                    c.A1 = c.S0;
                    c.RA = 0x801D825C;
                    CreateEntityFromCurrentEntity_dai(c, m);
                    c.V1 = 0x80040000;
                    // The word at 0x8003C9A0 picks the value stored at +0x7C of the new entity:
                    // 0x80182318 when zero, 0x8018232C otherwise. Both cases set +0x2 = 0x80 and
                    // +0x6 = 0xB0.
                    c.V1 = mem.ReadU32(c.V1 - 0x3660);
                    c.V0 = 0x80;
                    mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                    c.V0 = 0xB0;
                    if (c.V1 == 0) {
                        mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        c.V0 = 0x80180000;
                        c.V0 = (uint)((int)c.V0 + 0x2318);
                        mem.WriteU32(c.S0 + 0x7C, c.V0);
                    } else {
                        mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        c.V0 = 0x80180000;
                        c.V0 = (uint)((int)c.V0 + 0x232C);
                        mem.WriteU32(c.S0 + 0x7C, c.V0);
                    }
                    // The new entity gets +0x30 = 0x100, and clearing +0x3C on the parent happens
                    // only on this success path.
                    c.V0 = 0x100;
                    mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 0x3C, (ushort)0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// The record in A0, kept in S0, holds a pointer in its first word to a parameter block.
        /// The method updates two block values when flag bit 0x8 is set and copies one block byte
        /// into four slots of the record. It then builds a matrix from the block's fields, loads it
        /// into the geometry unit, and writes four projected corner points back into the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_dai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x90;
            mem.WriteU32(c.SP + 0x80, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x8C, c.RA);
            mem.WriteU32(c.SP + 0x88, c.S2);
            mem.WriteU32(c.SP + 0x84, c.S1);
            // Copies 8 bytes from 0x801C02E8 to SP+0x78 with paired left/right word loads and
            // stores, so neither address has to be 4-byte aligned. RotMatrix later reads them from
            // there.
            c.A1 = 0x801C0000;
            c.A1 = (uint)((int)c.A1 + 0x2E8);
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
            mem.WriteWordLeft(c.SP + 0x7B, c.V0);
            mem.WriteWordRight(c.SP + 0x78, c.V0);
            mem.WriteWordLeft(c.SP + 0x7F, c.V1);
            mem.WriteWordRight(c.SP + 0x7C, c.V1);
            // Bit 0x8 of the byte at S0+0x2B enables the update below. A1 is set to SP+0x78 on
            // both paths because it becomes RotMatrix's first argument.
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = (uint)((int)c.V0 & 0x8);
            if (c.V0 == 0) {
                c.A1 = c.SP + 0x78;
            } else {
                c.A1 = c.SP + 0x78;
                // The halfwords at block+0x14 and +0x16 are joined into one word at SP+0x10, with
                // +0x14 as the upper half in the little-endian layout. The word at block+0xC is
                // added and the result is split back. Example: 0x0002/0x8000 plus 0x9000 gives
                // 0x31000, so +0x14 becomes 3 and +0x16 becomes 0x1000.
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 0x14);
                mem.WriteU16(c.SP + 0x12, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 0x16);
                mem.WriteU16(c.SP + 0x10, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V1 = mem.ReadU32(c.V1 + 0xC);
                {
                    var tmp = (int)c.V0 + (int)c.V1;
                    c.V0 = (uint)tmp;
                }
                mem.WriteU32(c.SP + 0x10, c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 0x12);
                mem.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 0x10);
                mem.WriteU16(c.V1 + 0x16, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                // Separately, the word at block+0x10 is added to the word at block+0x8, with no
                // carry into any other field.
                c.V0 = mem.ReadU32(c.V1 + 0x8);
                c.A0 = mem.ReadU32(c.V1 + 0x10);
                {
                    var tmp = (int)c.V0 + (int)c.A0;
                    c.V0 = (uint)tmp;
                }
                mem.WriteU32(c.V1 + 0x8, c.V0);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A1;
            // The byte at block+0x2A is stored into each of four 12-byte groups of the record
            // starting at +0x4: a doubled halfword at +0x4/+0x10/+0x1C/+0x28 and a byte right
            // after it, which sets three bytes per group to the same value.
            c.V1 = mem.ReadU8(c.V0 + 0x2A);
            c.S1 = c.SP + 0x58;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 0x28, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x10, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x4, (ushort)c.V0);
            mem.WriteU8(c.S0 + 0x2A, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x1E, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x12, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x6, (byte)c.V1);
            // The three words at SP+0x28 start as 0, 0 and 0x400 minus the signed halfword at
            // block+0x18; for example 0x100 gives 0x300. TransMatrix later receives this vector.
            mem.WriteU32(c.SP + 0x28, 0);
            mem.WriteU32(c.SP + 0x2C, 0);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x18);
            c.V0 = 0x400;
            {
                var tmp = (int)c.V0 - (int)c.V1;
                c.V0 = (uint)tmp;
            }
            mem.WriteU32(c.SP + 0x30, c.V0);
            c.RA = 0x801D83E4;
            // RotMatrix reads the 8 bytes at SP+0x78 and fills the 32-byte matrix at SP+0x58 (S1),
            // which every later matrix call modifies in place.
            SoTN_main.RotMatrix(c, m);
            // With bit 0x20 set, the halfwords at block+0x2C and +0x2E are stored at SP+0x20/0x22
            // and applied sign-extended through RotMatrixX and then RotMatrixY. RotMatrixZ with
            // block+0x1A always follows, and this order is kept because rotations do not commute.
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = (uint)((int)c.V0 & 0x20);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.V0 + 0x2C);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 0x20, (ushort)c.A0);
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 0x2E);
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
                c.RA = 0x801D8424;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x22);
                c.A1 = c.S1;
                c.RA = 0x801D8430;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 0x1A);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
            c.RA = 0x801D8450;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            // S2 keeps SP+0x28 so the same vector area can be refilled and passed to ScaleMatrix
            // after TransMatrix has already used it.
            c.S2 = c.SP + 0x28;
            c.A1 = c.S2;
            c.RA = 0x801D8460;
            SoTN_main.TransMatrix(c, m);
            // With bit 0x10 set, the vector is overwritten with the signed halfword at block+0x20,
            // the signed halfword at block+0x22, and 0x1000, and is then passed to ScaleMatrix.
            // The translation set just before is not recomputed.
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = (uint)((int)c.V0 & 0x10);
            if (c.V0 == 0) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x20);
                mem.WriteU32(c.SP + 0x28, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x22);
                c.V0 = 0x1000;
                mem.WriteU32(c.SP + 0x30, c.V0);
                mem.WriteU32(c.SP + 0x2C, c.V1);
                c.RA = 0x801D84A4;
                SoTN_main.ScaleMatrix(c, m);
            }
            // The finished matrix is loaded as both rotation and translation. The screen distance
            // is then set to 0x400 and the offset to the signed halfwords at block+0x14 and
            // block+0xA, all before any projection.
            c.A0 = c.S1;
            c.RA = 0x801D84AC;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D84B4;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x400;
            c.RA = 0x801D84BC;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x14);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0xA);
            c.RA = 0x801D84D4;
            SoTN_main.SetGeomOffset(c, m);
            // Four vectors of three halfwords with z = 0 are built at SP+0x38, 0x40, 0x48 and 0x50
            // from W = block+0x1C and H = block+0x1E. They are (-W/2,-H/2), (W/2,-H/2), (-W/2,H/2)
            // and (W/2,H/2), a rectangle centred on the origin.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1C);
            c.V0 = 0 - c.V0;
            // Halving rounds toward zero: the sign bit (logical >> 31) is added before the
            // arithmetic shift. So -5 gives (-5 + 1) >> 1 = -2, matching 5 >> 1 = 2 on the
            // positive side.
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x38, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x3C, (ushort)0);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x3A, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 0x1C);
            // Positive coordinates are sign-extended with << 16 then >> 16 before the same
            // rounding, so a field of 0xFFFB is treated as -5.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x40, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x44, (ushort)0);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x42, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1C);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x48, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x4C, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x4A, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 0x1C);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x50, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x54, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x52, (ushort)c.V0);
            c.V0 = c.SP + 0x38;
            // Each vector's two words (x|y and z|pad) go into GTE data registers 0 and 1. RTPS
            // then transforms and projects it, and register 14 returns the resulting screen X/Y
            // pair as one word.
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            // The corners land at S0+0x8, +0x14, +0x20 and +0x2C in build order, each in the word
            // after a group filled earlier.
            c.V0 = c.S0 + 0x8;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 0x40;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x14;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 0x48;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x20;
            mem.WriteU32(c.V0, Gte.Read(14));
            c.V0 = c.SP + 0x50;
            Gte.Write(0, mem.ReadU32(c.V0));
            Gte.Write(1, mem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x2C;
            mem.WriteU32(c.V0, Gte.Read(14));
            // RA, S2, S1 and S0 are reloaded from the 0x90-byte frame and it is released, so the
            // caller's S0–S2 survive the helper.
            c.RA = mem.ReadU32(c.SP + 0x8C);
            c.S2 = mem.ReadU32(c.SP + 0x88);
            c.S1 = mem.ReadU32(c.SP + 0x84);
            c.S0 = mem.ReadU32(c.SP + 0x80);
            c.SP = c.SP + 0x90;
        }
    }
}
