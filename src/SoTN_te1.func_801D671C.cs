/*
 * Four per-frame update routines for entity records. Each takes a record's address in A0 and
 * branches on the 16-bit step value at offset 44. func_801D671C drives a parent: it spawns 24
 * linked entities (passing 0x4D) and one more (passing 0x4F) into the 188-byte slots right after
 * itself, then updates offsets 12 and 136 and queries a callback whose address is read from
 * 0x8003C6B8; at step 4 it flags bit 0x100 in those slots, creates up to five further entities and
 * destroys itself. func_801D6B74 and func_801D6DE0 work from an index at offset 48, and
 * func_801D6EEC mirrors the record 25 slots before it. All keep registers in CpuContext c, save RA
 * and callee-saved registers on the stack in m on entry, restore them before returning, and call
 * Interrupts.Poll on every loop pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Updates the parent entity at A0. Steps 0, 1, 3 and 4 of the halfword at +44 have work;
        /// any other value only refreshes the frame fields in the shared tail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D671C(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Reserves 0x68 bytes: S0–S4 and RA go to SP+80..100, and SP+16 onward holds outgoing
            // stack arguments and the callback's result buffer.
            c.SP -= 0x68;
            p.WriteU32(c.SP + 92, c.S3);
            // S3 holds the entity pointer for the whole routine, because every call overwrites A0.
            c.S3 = c.A0;
            p.WriteU32(c.SP + 100, c.RA);
            p.WriteU32(c.SP + 96, c.S4);
            p.WriteU32(c.SP + 88, c.S2);
            p.WriteU32(c.SP + 84, c.S1);
            p.WriteU32(c.SP + 80, c.S0);
            // When bit 0x100 of the word at +52 is set, 0x801C4578 is called with 4 before the
            // step dispatch, and the step logic still runs afterwards.
            c.V0 = p.ReadU32(c.S3 + 52);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.A0 = 0x4;
                c.RA = 0x801D6758;
                Dispatcher.Call(c, m, 0x801C4578u);
            }
            // Dispatch on the unsigned halfword at +44: 0 initialises, 1 spawns, 3 and 4 jump to
            // their labels, and 2 or anything above 4 goes straight to the tail.
            c.V1 = p.ReadU16(c.S3 + 44);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0x0)
                    {
                        goto L_801D6AFC;
                    }
                }
                else
                {
                    c.V0 = 0x3;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x4;
                        goto L_801D6864;
                    }
                    c.V0 = 0x4;
                    if (c.V1 == c.V0)
                    {
                        c.S2 = 0x0;
                        goto L_801D6A3C;
                    }
                    c.S2 = 0x0;
                    goto L_801D6AFC;
                }
                // Step 0: initialises from the data at 0x80180C14, sets +86 to 1 so the tail picks
                // table entry 0, sets byte +133 to 2 and ORs 0x4 into byte +25.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xC14;
                c.RA = 0x801D67AC;
                TE1_InitializeEntity(c, m);
                c.V0 = 0x1;
                p.WriteU16(c.S3 + 86, (ushort)c.V0);
                c.V0 = p.ReadU8(c.S3 + 25);
                c.V1 = 0x2;
                p.WriteU8(c.S3 + 133, (byte)c.V1);
                c.V0 = c.V0 | 0x4;
                p.WriteU8(c.S3 + 25, (byte)c.V0);
                goto L_801D6AFC;
            }
            // Step 1: the spawn runs only when bit 0 of TE1_UnkCollisionFunc3's result (called
            // with 0x80182A4C) is set. Otherwise only the tail runs and the step value stays 1.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2A4C;
            c.RA = 0x801D67DC;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0)
            {
                c.S0 = c.S3 + 188;
                goto L_801D6AFC;
            }
            // S0 walks the slots after the parent (S3+188, S3+376, …) and S1 stays at S0+96, so
            // S1-90 is S0+6, S1-48 is S0+48 and S1 itself is S0+96.
            c.S0 = c.S3 + 188;
            c.S2 = 0x0;
            c.S1 = c.S3 + 284;
            // Creates 24 entities (passing 0x4D) in consecutive slots. Each gets its 1-based index
            // (1..24) at +48, a pointer at +96 to the slot before it (the parent for index 1), and
            // its +6 raised by 8 from what TE1_CreateEntityFromEntity set.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x4D;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 0x801D6800;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = c.S2 + 0x1;
                c.S2 = c.V0;
                // The previous-slot pointer is taken before S0 advances by 188.
                c.V1 = c.S0 - 0xBC;
                c.V0 = p.ReadU16(c.S1 - 90);
                c.S0 = c.S0 + 188;
                p.WriteU16(c.S1 - 48, (ushort)c.S2);
                p.WriteU32(c.S1, c.V1);
                c.V0 = c.V0 + 8;
                p.WriteU16(c.S1 - 90, (ushort)c.V0);
                // Stops once S2 reaches 24, leaving S0 at S3 + 25*188.
                c.V0 = (uint)((int)(c.S2) < 0x18 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 188;
            }
            c.S1 = c.S1 + 188;
            // The 0x4F entity goes in the 25th slot. Its +96 points to the last 0x4D entity and
            // its +92 to the parent; the parent's +96 points to it and the parent's +92 is
            // cleared. Following +96 from the parent therefore visits the 0x4F entity, then
            // indices 24 down to 1, then the parent again.
            c.A0 = 0x4F;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801D6840;
            TE1_CreateEntityFromEntity(c, m);
            c.A0 = 0x3;
            c.V0 = c.S0 - 188;
            p.WriteU32(c.S0 + 96, c.V0);
            p.WriteU32(c.S0 + 92, c.S3);
            p.WriteU32(c.S3 + 92, 0x0);
            p.WriteU32(c.S3 + 96, c.S0);
            c.RA = 0x801D685C;
            // Then 0x801C4578 is called with 3; the step value is not changed here.
            Dispatcher.Call(c, m, 0x801C4578u);
            goto L_801D6AFC;
            // Step 3: after func_801C3A98, the word at +136 is added into +12 and then grows by
            // 0x100. With +136 at 0, the next three calls add 0, 0x100 and 0x200, until the
            // callback below reports bit 0.
            L_801D6864:
            c.RA = 0x801D686C;
            func_801C3A98(c, m);
            c.V0 = p.ReadU32(c.S3 + 12);
            c.V1 = p.ReadU32(c.S3 + 136);
            c.A0 = p.ReadU8(c.S3 + 132);
            c.V0 = c.V0 + c.V1;
            p.WriteU32(c.S3 + 12, c.V0);
            c.V0 = p.ReadU32(c.S3 + 136);
            c.V1 = p.ReadU16(c.S3 + 20);
            c.V0 = c.V0 + 0x100;
            // When byte +132 differs from halfword +20, TE1_AnimateEntity runs with 0x80182A44;
            // once it returns zero, +20 takes +132 and +86 goes back to 1.
            if (c.A0 == c.V1)
            {
                p.WriteU32(c.S3 + 136, c.V0);
            }
            else
            {
                p.WriteU32(c.S3 + 136, c.V0);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2A44;
                c.A1 = c.S3;
                c.RA = 0x801D68A4;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    c.V0 = 0x1;
                }
                else
                {
                    c.V0 = 0x1;
                    c.V1 = p.ReadU8(c.S3 + 132);
                    p.WriteU16(c.S3 + 86, (ushort)c.V0);
                    p.WriteU16(c.S3 + 20, (ushort)c.V1);
                }
            }
            // A nonzero signed halfword at +30 drops by 0x10 per call, so the 0x200 set below
            // reaches zero after 32 calls.
            c.V0 = (uint)(short)p.ReadU16(c.S3 + 30);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x10;
                p.WriteU16(c.S3 + 30, (ushort)c.V0);
            }
            // Calls the function stored at 0x8003C6B8 with the signed +2, the signed +6 plus 12,
            // the buffer SP+32 and 0. Only bit 0 of the buffer's first word and the halfword at
            // buffer offset 24 (SP+56) are read back.
            c.A2 = c.SP + 32;
            c.A3 = 0x0;
            c.A0 = (uint)(short)p.ReadU16(c.S3 + 2);
            c.A1 = (uint)(short)p.ReadU16(c.S3 + 6);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3948);
            c.A1 = c.A1 + 12;
            c.RA = 0x801D68F4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 32);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0)
            {
                c.V1 = 0xFFFD0000;
                goto L_801D6AFC;
            }
            // On bit 0: +12 becomes 0xFFFD4000 (-0x2C000 signed), +136 resets to 0, and +6 moves
            // by the returned halfword.
            c.V1 = 0xFFFD0000;
            c.V0 = p.ReadU16(c.S3 + 6);
            c.A0 = p.ReadU16(c.SP + 56);
            // Byte +132 is kept in S0 across TE1_GetSideToPlayer. When bit 0 of the result equals
            // it, the counter at byte +133 drops by one; otherwise it is reset to 2.
            c.S0 = p.ReadU8(c.S3 + 132);
            c.V1 = c.V1 | 0x4000;
            p.WriteU32(c.S3 + 12, c.V1);
            p.WriteU32(c.S3 + 136, 0x0);
            c.V0 = c.V0 + c.A0;
            p.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.RA = 0x801D692C;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.S0 == c.V0)
            {
                c.V0 = p.ReadU8(c.S3 + 133);
                c.V0 = c.V0 - 0x1;
            }
            else
            {
                c.V0 = 0x2;
            }
            p.WriteU8(c.S3 + 133, (byte)c.V0);
            // Adds the signed halfword at 0x80072B3E to the signed +2. With +132 zero, a signed
            // sum below 0x80 forces +133 to 0. Otherwise the sum is compared unsigned with the
            // word at 0x80072B54 shifted left 8 minus 0x80, and a larger sum forces +133 to 0; a
            // word of 4 gives a limit of 0x380.
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x2B3E);
            c.V1 = (uint)(short)p.ReadU16(c.S3 + 2);
            c.A0 = p.ReadU8(c.S3 + 132);
            if (c.A0 == 0)
            {
                c.V1 = c.V0 + c.V1;
                c.V0 = (uint)((int)(c.V1) < 0x80 ? 1 : 0);
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x80070000;
                c.V0 = p.ReadU32(c.V0 + 0x2B54);
                c.V0 = c.V0 << 8;
                c.V0 = c.V0 - 0x80;
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            }
            if (c.V0 != 0)
            {
                p.WriteU8(c.S3 + 133, (byte)0x0);
            }
            // A nonzero +133 sets +30 to 0x200. At zero, +133 resets to 2, +80 and +82 are cleared
            // and +132 flips between 0 and 1. Starting from 2 with the side test matching twice,
            // the second match flips +132.
            c.V0 = p.ReadU8(c.S3 + 133);
            if (c.V0 != 0)
            {
                c.V0 = 0x200;
                p.WriteU16(c.S3 + 30, (ushort)c.V0);
            }
            else
            {
                c.V0 = 0x200;
                c.V1 = p.ReadU8(c.S3 + 132);
                c.V0 = 0x2;
                p.WriteU8(c.S3 + 133, (byte)c.V0);
                p.WriteU16(c.S3 + 82, (ushort)0x0);
                p.WriteU16(c.S3 + 80, (ushort)0x0);
                c.V1 = c.V1 ^ 0x1;
                p.WriteU8(c.S3 + 132, (byte)c.V1);
            }
            // TE1_EntityGreyPuffSpawner gets the entity, 5, 3 and a fourth argument, plus stack
            // arguments 12, 0 and a seventh that is the fourth's negation. With +132 zero, +8
            // becomes 0xFFFE8000 (-0x18000) and the fourth argument -4; otherwise +8 becomes
            // 0x18000 and the fourth argument 4.
            c.V0 = p.ReadU8(c.S3 + 132);
            if (c.V0 == 0)
            {
                c.V0 = 0x10000;
                c.V0 = 0xFFFE0000;
                c.V0 = c.V0 | 0x8000;
                c.A0 = c.S3;
                c.A1 = 0x5;
                c.A2 = 0x3;
                c.A3 = 0xFFFFFFFC;
                p.WriteU32(c.S3 + 8, c.V0);
                c.V0 = 0xC;
                p.WriteU32(c.SP + 16, c.V0);
                c.V0 = 0x4;
            }
            else
            {
                c.V0 = 0x10000;
                c.V0 = c.V0 | 0x8000;
                c.A0 = c.S3;
                c.A1 = 0x5;
                c.A2 = 0x3;
                c.A3 = 0x4;
                p.WriteU32(c.S3 + 8, c.V0);
                c.V0 = 0xC;
                p.WriteU32(c.SP + 16, c.V0);
                c.V0 = 0xFFFFFFFC;
            }
            p.WriteU32(c.SP + 20, 0x0);
            p.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x801D6A34;
            TE1_EntityGreyPuffSpawner(c, m);
            goto L_801D6AFC;
            // Step 4: ORs 0x100 into the word at +52 of each of the 24 slots after the parent,
            // which is the bit tested at the start of this routine and of func_801D6B74. The 0x4F
            // slot is not touched.
            L_801D6A3C:
            c.V1 = c.S3 + 240;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU32(c.V1);
                c.S2 = c.S2 + 0x1;
                c.V0 = c.V0 | 0x100;
                p.WriteU32(c.V1, c.V0);
                c.V0 = (uint)((int)(c.S2) < 0x18 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 188;
            }
            c.V1 = c.V1 + 188;
            // S1 is 0x8007D308, and TE1_AllocEntity gets the range S1 to S1+0x1780, which is 32
            // times the 188-byte stride.
            c.S1 = 0x80080000;
            c.S1 = c.S1 - 0x2CF8;
            c.A0 = c.S1;
            c.A1 = c.S1 + 0x1780;
            c.RA = 0x801D6A70;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            // A successful allocation is filled from the parent with 2 and gets +48 = 3; a zero
            // result skips it.
            if (c.S0 == 0)
            {
                c.S2 = 0x0;
            }
            else
            {
                c.S2 = 0x0;
                c.A0 = 0x2;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 0x801D6A8C;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 0x3;
                p.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            // Up to four entities are made with 0x49. Each copies the parent's +20 and +8, gets
            // +12 = 0xFFFE8000, and gets its loop index 0..3 at +48. A failed allocation skips
            // that index but still counts it.
            c.S4 = 0xFFFE0000;
            c.S4 = c.S4 | 0x8000;
            c.A0 = c.S1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S1 + 0x1780;
                c.RA = 0x801D6AA8;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x49;
                }
                else
                {
                    c.A0 = 0x49;
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = 0x801D6AC0;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = p.ReadU16(c.S3 + 20);
                    p.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S3 + 8);
                    p.WriteU32(c.S0 + 12, c.S4);
                    p.WriteU16(c.S0 + 48, (ushort)c.S2);
                    p.WriteU32(c.S0 + 8, c.V0);
                }
                c.S2 = c.S2 + 0x1;
                c.V0 = (uint)((int)(c.S2) < 0x4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.S1;
            }
            // The parent is destroyed and the tail is skipped, so no field of the destroyed record
            // is written afterwards.
            c.A0 = c.S1;
            c.A0 = c.S3;
            c.RA = 0x801D6AF4;
            TE1_DestroyEntity(c, m);
            goto L_801D6B4C;
            // Tail: picks an 8-byte entry from 0x80182A8C using +86 minus 1, with negatives
            // clamped to 0. Its two halfwords go to +16 and +18, and its bytes at offsets 4 and 6
            // go to +70 and +71. +86 = 3 uses the entry at offset 16; +86 = 0 uses entry 0.
            L_801D6AFC:
            c.V0 = (uint)(short)p.ReadU16(c.S3 + 86);
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x2A8C;
            c.V0 = c.V0 - 0x1;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.V0 << 3;
            }
            else
            {
                c.V0 = 0;
            }
            c.V1 = c.V0 + c.V1;
            c.V0 = p.ReadU16(c.V1);
            c.V1 = c.V1 + 0x2;
            p.WriteU16(c.S3 + 16, (ushort)c.V0);
            c.V0 = p.ReadU16(c.V1);
            c.V1 = c.V1 + 0x2;
            p.WriteU16(c.S3 + 18, (ushort)c.V0);
            c.V0 = p.ReadU8(c.V1);
            p.WriteU8(c.S3 + 70, (byte)c.V0);
            c.V0 = p.ReadU8(c.V1 + 0x2);
            p.WriteU8(c.S3 + 71, (byte)c.V0);
            // Every path ends here: the saved registers are restored and the 0x68-byte frame is
            // released.
            L_801D6B4C:
            c.RA = p.ReadU32(c.SP + 100);
            c.S4 = p.ReadU32(c.SP + 96);
            c.S3 = p.ReadU32(c.SP + 92);
            c.S2 = p.ReadU32(c.SP + 88);
            c.S1 = p.ReadU32(c.SP + 84);
            c.S0 = p.ReadU32(c.SP + 80);
            c.SP = c.SP + 0x68;
        }

        /// <summary>
        /// Updates an entity at A0, kept in S0, that carries an index at +48. Steps 0, 1, 2 and 8
        /// have work, and every path except step 8 ends in the animation tail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D6B74(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // 0x48-byte frame: SP+16 onward is the callback result buffer, and S0 and RA are saved
            // at SP+64 and SP+68.
            c.SP -= 0x48;
            p.WriteU32(c.SP + 64, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 68, c.RA);
            // With bit 0x100 of +52 set and the step below 8, +60 is cleared, 0xC0000000 is ORed
            // into +52 and 0x801C4578 is called with 8. At step 8 or above nothing happens here.
            c.V0 = p.ReadU32(c.S0 + 52);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU16(c.S0 + 44);
                c.V0 = (uint)(c.V0 < 0x8u ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = 0x8;
                }
                else
                {
                    c.A0 = 0x8;
                    c.V0 = p.ReadU32(c.S0 + 52);
                    c.V1 = 0xC0000000;
                    p.WriteU16(c.S0 + 60, (ushort)0x0);
                    c.V0 = c.V0 | c.V1;
                    p.WriteU32(c.S0 + 52, c.V0);
                    c.RA = 0x801D6BC4;
                    Dispatcher.Call(c, m, 0x801C4578u);
                }
            }
            // Dispatch on +44: 0 initialises and then falls into the step-1 countdown, 1 counts
            // down, 2 and 8 jump to their labels, and any other value only animates.
            c.V1 = p.ReadU16(c.S0 + 44);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0x0)
                    {
                        goto L_801D6D90;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x8;
                        goto L_801D6CC8;
                    }
                    c.V0 = 0x8;
                    if (c.V1 != c.V0)
                    {
                        goto L_801D6D90;
                    }
                    goto L_801D6D78;
                }
                // Step 0, after TE1_InitializeEntity with 0x80180C20: multiplying by 0xAAAAAAAB
                // and shifting HI right by 2 divides the index at +48 by 6, so +80 gets the index
                // mod 6. Index 14 gives quotient 2 and +80 = 2.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xC20;
                c.RA = 0x801D6C18;
                TE1_InitializeEntity(c, m);
                c.V0 = 0xAAAA0000;
                c.A0 = p.ReadU16(c.S0 + 48);
                c.V0 = c.V0 | 0xAAAB;
                ulong b = (ulong)c.A0 * (ulong)c.V0;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.A1 = p.ReadU16(c.S0 + 48);
                // Byte +108 gets the low byte of 0x80 minus the index (0x7B for index 5), and 0x8
                // is ORed into byte +25.
                c.V1 = 0xFFFFFF80;
                c.V1 = c.V1 - c.A1;
                c.V0 = p.ReadU8(c.S0 + 25);
                c.A1 = c.A1 - 0xA;
                p.WriteU8(c.S0 + 108, (byte)c.V1);
                c.V0 = c.V0 | 0x8;
                p.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V1 = c.HI;
                c.V1 = c.V1 >> 2;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.A0 = c.A0 - c.V0;
                // For an index above 10, byte +25 is overwritten with 3, dropping the 0x8 just
                // set. +26 and +28 both get 0x100 minus 6 times (index-10); index 24 gives
                // 0x100-84 = 0xAC.
                if ((int)c.A1 <= 0)
                {
                    p.WriteU16(c.S0 + 80, (ushort)c.A0);
                }
                else
                {
                    p.WriteU16(c.S0 + 80, (ushort)c.A0);
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 1;
                    c.V1 = 0x100;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = 0x3;
                    p.WriteU8(c.S0 + 25, (byte)c.V0);
                    p.WriteU16(c.S0 + 28, (ushort)c.V1);
                    p.WriteU16(c.S0 + 26, (ushort)c.V1);
                }
                // The countdown at +128 starts at 5 times the index, e.g. 120 for index 24.
                c.V1 = p.ReadU16(c.S0 + 48);
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S0 + 128, (ushort)c.V0);
            }
            // Step 1: a nonzero +128 drops by one per call, and at zero the step becomes 2. Either
            // way the animation tail runs.
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 128);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x1;
                p.WriteU16(c.S0 + 128, (ushort)c.V0);
                goto L_801D6D90;
            }
            c.V0 = 0x2;
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_801D6D90;
            // Step 2 works like func_801D671C's step 3: +136 is added into +12 and then grows by
            // 0x100. The callback at 0x8003C6B8 is queried with the signed +6 plus 6 and the
            // buffer at SP+16.
            L_801D6CC8:
            c.RA = 0x801D6CD0;
            func_801C3A98(c, m);
            c.A3 = 0x0;
            c.A1 = (uint)(short)p.ReadU16(c.S0 + 6);
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 2);
            c.V0 = p.ReadU32(c.S0 + 12);
            c.A2 = p.ReadU32(c.S0 + 136);
            c.V1 = p.ReadU32(c.S0 + 136);
            c.A1 = c.A1 + 0x6;
            c.V0 = c.V0 + c.A2;
            c.V1 = c.V1 + 0x100;
            p.WriteU32(c.S0 + 12, c.V0);
            p.WriteU32(c.S0 + 136, c.V1);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3948);
            c.A2 = c.SP + 16;
            c.RA = 0x801D6D10;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFD0000;
                goto L_801D6D90;
            }
            // On bit 0: +12 becomes 0xFFFD4000, +136 resets, and +6 moves by the halfword at
            // buffer offset 24 (SP+40).
            c.V0 = 0xFFFD0000;
            c.A1 = p.ReadU16(c.SP + 40);
            c.V0 = c.V0 | 0x4000;
            p.WriteU32(c.S0 + 12, c.V0);
            c.V0 = p.ReadU16(c.S0 + 6);
            // S0-56 is byte +132 of the record one 188-byte slot earlier (188-56 = 132), and that
            // value is copied into this entity's +132 when they differ. In func_801D671C's chain,
            // that record is the previous index or, for index 1, the parent.
            c.A0 = p.ReadU8(c.S0 - 0x38);
            c.V1 = p.ReadU8(c.S0 + 132);
            p.WriteU32(c.S0 + 136, 0x0);
            c.V0 = c.V0 + c.A1;
            if (c.A0 == c.V1)
            {
                p.WriteU16(c.S0 + 6, (ushort)c.V0);
            }
            else
            {
                p.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = p.ReadU8(c.S0 - 0x38);
                p.WriteU8(c.S0 + 132, (byte)c.V0);
            }
            // +8 follows +132 as in the parent's step 3: 0x18000 when it is nonzero, 0xFFFE8000
            // when it is zero.
            c.V0 = p.ReadU8(c.S0 + 132);
            if (c.V0 != 0)
            {
                c.V0 = 0x10000;
            }
            else
            {
                c.V0 = 0x10000;
                c.V0 = 0xFFFE0000;
            }
            c.V0 = c.V0 | 0x8000;
            p.WriteU32(c.S0 + 8, c.V0);
            goto L_801D6D90;
            // Step 8: after func_801C3A98, +12 grows by 0x1400 per call and the animation tail is
            // skipped.
            L_801D6D78:
            c.RA = 0x801D6D80;
            func_801C3A98(c, m);
            c.V0 = p.ReadU32(c.S0 + 12);
            c.V0 = c.V0 + 0x1400;
            p.WriteU32(c.S0 + 12, c.V0);
            goto L_801D6DCC;
            // Animates with 0x80182A34, then sets +60 to 3 when the low two bits of +48 equal
            // those of the word at 0x8003C854, and to 0 otherwise. Indices 2, 6, 10, … match when
            // that word ends in binary 10.
            L_801D6D90:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2A34;
            c.A1 = c.S0;
            c.RA = 0x801D6DA4;
            TE1_AnimateEntity(c, m);
            c.V1 = p.ReadU16(c.S0 + 48);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x37AC);
            c.A1 = c.V1 & 0x3;
            c.V0 = c.V0 & 0x3;
            if (c.V0 != c.A1)
            {
                c.V0 = 0x3;
            }
            else
            {
                c.V0 = 0x3;
                p.WriteU16(c.S0 + 60, (ushort)c.V0);
                goto L_801D6DCC;
            }
            p.WriteU16(c.S0 + 60, (ushort)0x0);
            L_801D6DCC:
            c.RA = p.ReadU32(c.SP + 68);
            c.S0 = p.ReadU32(c.SP + 64);
            c.SP = c.SP + 0x48;
        }

        /// <summary>
        /// Updates an entity at A0, kept in S0, whose index at +48 selects a 12-byte entry in the
        /// table at 0x80182A5C. Only step 0 has extra setup; the rest runs on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D6DE0(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 0x18;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.RA);
            // Step 0, after TE1_InitializeEntity with 0x80180C2C: byte +25 becomes 4, +86 becomes
            // index+8, +60 is cleared and +36 is raised by the index.
            c.V0 = p.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xC2C;
                c.RA = 0x801D6E10;
                TE1_InitializeEntity(c, m);
                c.V1 = p.ReadU16(c.S0 + 48);
                c.V0 = 0x4;
                p.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = p.ReadU16(c.S0 + 36);
                c.A0 = p.ReadU16(c.S0 + 48);
                c.V1 = c.V1 + 0x8;
                p.WriteU16(c.S0 + 86, (ushort)c.V1);
                c.V1 = p.ReadU16(c.S0 + 48);
                p.WriteU16(c.S0 + 60, (ushort)0x0);
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S0 + 36, (ushort)c.V0);
                // The entry lies at 0x80182A5C + 12*index (index 2 gives 0x80182A74). Its first
                // word is subtracted from +8 when halfword +20 is zero and added otherwise; its
                // second word is added to +12.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 0x2A5C;
                c.A0 = p.ReadU16(c.S0 + 20);
                if (c.A0 == 0)
                {
                    c.A1 = c.V0 + c.V1;
                    c.V0 = p.ReadU32(c.S0 + 8);
                    c.V1 = p.ReadU32(c.A1);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.A1 = c.V0 + c.V1;
                    c.V0 = p.ReadU32(c.S0 + 8);
                    c.V1 = p.ReadU32(c.A1);
                    c.V0 = c.V0 + c.V1;
                }
                p.WriteU32(c.S0 + 8, c.V0);
                c.V0 = p.ReadU32(c.S0 + 12);
                c.V1 = p.ReadU32(c.A1 + 0x4);
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S0 + 12, c.V0);
            }
            c.RA = 0x801D6EA0;
            // Every call: after func_801C3A98, +12 grows by 0x1800 and +30 by the halfword at
            // entry offset 8 (0x80182A64 + 12*index).
            func_801C3A98(c, m);
            c.V0 = p.ReadU32(c.S0 + 12);
            c.V1 = p.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 0x1800;
            p.WriteU32(c.S0 + 12, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = p.ReadU16(c.S0 + 30);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 0x2A64);
            c.V1 = c.V1 + c.V0;
            p.WriteU16(c.S0 + 30, (ushort)c.V1);
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Mirrors the record 4700 bytes (25 slots of 188) before this one, the distance at which
        /// func_801D671C's step 1 places its 0x4F entity from the parent. It destroys itself when
        /// that record's +38 is not 0x4C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D6EEC(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 0x18;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.RA);
            // Step 0 only: TE1_InitializeEntity with 0x80180C14, the same data func_801D671C uses,
            // and +86 cleared.
            c.V0 = p.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xC14;
                c.RA = 0x801D6F1C;
                TE1_InitializeEntity(c, m);
                p.WriteU16(c.S0 + 86, (ushort)0x0);
            }
            // Each negative offset is 4700 minus a field offset: -0x125A is +2, -0x1256 is +6,
            // -0x1206 is +86, -0x1248 is +20 and -0x1236 is +38 of that record. The first two and
            // +20 are copied into the same fields here.
            c.A2 = 0x80180000;
            c.A2 = c.A2 + 0x2AA4;
            c.A0 = p.ReadU16(c.S0 - 0x125A);
            c.A1 = p.ReadU16(c.S0 - 0x1256);
            c.V0 = (uint)(short)p.ReadU16(c.S0 - 0x1206);
            c.V1 = p.ReadU16(c.S0 - 0x1248);
            // That record's +86 minus 1, clamped at 0, picks an 8-byte entry from 0x80182AA4, laid
            // out like the tail table of func_801D671C: two halfwords go to +16 and +18, and the
            // bytes at offsets 4 and 6 go to +70 and +71.
            c.V0 = c.V0 - 0x1;
            p.WriteU16(c.S0 + 2, (ushort)c.A0);
            p.WriteU16(c.S0 + 6, (ushort)c.A1);
            if ((int)c.V0 >= 0)
            {
                p.WriteU16(c.S0 + 20, (ushort)c.V1);
            }
            else
            {
                p.WriteU16(c.S0 + 20, (ushort)c.V1);
                c.V0 = 0;
            }
            c.V0 = c.V0 << 3;
            c.A2 = c.V0 + c.A2;
            c.V0 = p.ReadU16(c.A2);
            c.V1 = p.ReadU16(c.S0 - 0x1236);
            c.A2 = c.A2 + 0x2;
            p.WriteU16(c.S0 + 16, (ushort)c.V0);
            c.V0 = p.ReadU16(c.A2);
            c.A2 = c.A2 + 0x2;
            p.WriteU16(c.S0 + 18, (ushort)c.V0);
            c.V0 = p.ReadU8(c.A2);
            p.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = p.ReadU8(c.A2 + 0x2);
            p.WriteU8(c.S0 + 71, (byte)c.V0);
            // All fields are written before this test, so a record destroyed here has already
            // taken the copied values.
            c.V0 = 0x4C;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801D6FA0;
                TE1_DestroyEntity(c, m);
            }
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x18;
        }

    }
}
