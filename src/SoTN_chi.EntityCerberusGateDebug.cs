/*
 * Runs one call's worth of a step-driven entity routine for the entity record passed in A0, using
 * a 16-bit step counter at offset 44 of that record. The step picks a 32-bit target from a table
 * in memory, and the switch maps that target to one of the labelled step bodies. The bodies
 * initialize the entity, write values into a tile buffer reached through a pointer word, move the
 * entity and bounce it, spawn child entities, and animate a linked chain of 52-byte records whose
 * pointer sits at offset 124. Values pass between steps and callees only through the emulated
 * registers in CpuContext and through memory. Every loop calls Interrupts.Poll at the top of each
 * pass.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityCerberusGateDebug(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast throws InvalidCastException unless the caller passes a PSMemory instance.
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;

            // Reserves an 80-byte stack frame and saves S1, RA and S0 in it; L_Return reloads them
            // from the same slots. S1 keeps the entity pointer for the steps up to L_Return.
            c.SP = c.SP - 80u;
            mem.WriteU32((c.SP + 68u), c.S1);
            c.S1 = c.A0;
            mem.WriteU32((c.SP + 72u), c.RA);
            mem.WriteU32((c.SP + 64u), c.S0);
            c.V1 = mem.ReadU16((c.S1 + 44u));
            // The unsigned compare lets only steps 0 to 5 reach the table lookup; a step of 6 or
            // more returns without doing anything.
            c.V0 = ((c.V1 < 6u) ? 1u : 0u);  // unsigned: matches sltiu / sltu
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L_Return;
            }
            // The step times 4 is a byte offset into a table of 32-bit entries, so step 3 reads
            // the word 12 bytes past the table start.
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((c.At - 20120u));
            // A loaded value that matches no case goes to Dispatcher.Call and the method returns
            // straight away, skipping the restore at L_Return.
            switch (c.V0)
            {
                case 0x8019CBE8u: goto L_8019CBE8;
                case 0x8019CDC0u: goto L_8019CDC0;
                case 0x8019CDE0u: goto L_8019CDE0;
                case 0x8019CEF8u: goto L_8019CEF8;
                case 0x8019CF48u: goto L_8019CF48;
                case 0x8019D03Cu: goto L_8019D03C;
                case 0x8019D1FCu: goto L_8019D1FC;
                case 0x8019D314u: goto L_8019D314;
                case 0x8019D378u: goto L_8019D378;
                case 0x8019D558u: goto L_8019D558;
                case 0x8019D8B8u: goto L_8019D8B8;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // Runs InitializeEntity_chi on the entity with A0 set to a fixed address. The halfword at
        // offset 48 then picks one of two layouts: nonzero gives 6 at offset 86 and start index
        // 223, zero gives 5 and start index 192. Both layouts store 106 at offset 36.
        L_8019CBE8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1660u;
            c.RA = 2149174264u;
            InitializeEntity_chi(c, m);
            c.V1 = mem.ReadU16((c.S1 + 48u));
            c.V0 = 106u;
            if (c.V1 == 0u)
            {
                goto L_InitLeft;
            }
            mem.WriteU16((c.S1 + 36u), (ushort)c.V0);
            c.V0 = 6u;
            mem.WriteU16((c.S1 + 86u), (ushort)c.V0);
            c.A1 = 223u;
            goto L_InitTiles;
        L_InitLeft:
            mem.WriteU16((c.S1 + 36u), (ushort)c.V0);
            c.V0 = 5u;
            mem.WriteU16((c.S1 + 86u), (ushort)c.V0);
            c.A1 = 192u;
        // The countdown starts at 3 and is tested only after it is decremented, so the loop stores
        // 814 four times. The indices step by 32, so start 192 writes indices 192, 224, 256 and
        // 288. Each index is doubled into a byte offset and added to the buffer pointer, which is
        // reloaded from memory on every pass.
        L_InitTiles:
            c.A2 = 814u;
            c.A0 = 3u;
        L_InitTilesLoop:
            Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.A1 = c.A1 + 32u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((c.V1 + 12420u));
            c.A0 = c.A0 - 1u;
            c.V0 = c.V0 + c.V1;
            if (((int)c.A0 < 0) /* bltz */)
            {
                goto L_InitTilesDone;
            }
            mem.WriteU16(c.V0, (ushort)c.A2);
            goto L_InitTilesLoop;
        L_InitTilesDone:
            mem.WriteU16(c.V0, (ushort)c.A2);
            // Calls a function pointer read from a fixed table slot with A0 = 4 and A1 = 16. The
            // result is sign-extended from 16 bits, and -1 makes the step return with no record
            // attached.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14408u));
            c.A1 = 16u;
            c.RA = 2149174372u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_Return;
            }
            // The shift-and-add sequence multiplies the index by 52 (2a, 3a, 12a, 13a, 52a). Index
            // 2 therefore lands 104 bytes past the fixed base.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32((c.S1 + 52u));
            c.V1 = 8388608u;
            // Stores the index at offset 100 and the record pointer at offset 124, then sets bit
            // 23 (8388608) in the flag word at offset 52. The later dust and particle steps find
            // the chain only through offset 124.
            mem.WriteU32((c.S1 + 100u), c.A0);
            mem.WriteU32((c.S1 + 124u), c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32((c.S1 + 52u), c.V0);
            c.V0 = 15u;
            mem.WriteU16((c.S0 + 26u), (ushort)c.V0);
            c.V0 = 27u;
            mem.WriteU16((c.S0 + 14u), (ushort)c.V0);
            // Offset 48 picks the byte pairs: nonzero writes 227 to bytes 36 and 12 and then 211
            // to bytes 48 and 24. Zero writes 212 and then 228 to the same bytes.
            c.V0 = mem.ReadU16((c.S1 + 48u));
            if (c.V0 == 0u)
            {
                c.V0 = 227u;
                goto L_LeftColors;
            }
            c.V0 = 227u;
            mem.WriteU8((c.S0 + 36u), (byte)c.V0);
            mem.WriteU8((c.S0 + 12u), (byte)c.V0);
            c.V0 = 211u;
            goto L_SetColors;
        L_LeftColors:
            c.V0 = 212u;
            mem.WriteU8((c.S0 + 36u), (byte)c.V0);
            mem.WriteU8((c.S0 + 12u), (byte)c.V0);
            c.V0 = 228u;
        L_SetColors:
            mem.WriteU8((c.S0 + 48u), (byte)c.V0);
            mem.WriteU8((c.S0 + 24u), (byte)c.V0);
            c.V0 = 156u;
            mem.WriteU8((c.S0 + 25u), (byte)c.V0);
            mem.WriteU8((c.S0 + 13u), (byte)c.V0);
            c.V0 = 220u;
            mem.WriteU8((c.S0 + 49u), (byte)c.V0);
            mem.WriteU8((c.S0 + 37u), (byte)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 48u));
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16((c.A0 + 12430u));
            c.V1 = 28u;
            mem.WriteU16((c.S0 + 22u), (ushort)c.V1);
            mem.WriteU16((c.S0 + 10u), (ushort)c.V1);
            c.V1 = 92u;
            mem.WriteU16((c.S0 + 46u), (ushort)c.V1);
            mem.WriteU16((c.S0 + 34u), (ushort)c.V1);
            c.V1 = 107u;
            mem.WriteU16((c.S0 + 38u), (ushort)c.V1);
            c.V1 = 2u;
            mem.WriteU16((c.S0 + 50u), (ushort)c.V1);
            // Turns the nonzero test into a mask: 1 negated is all ones and 0 stays 0, so the AND
            // yields either 496 or 0. The halfword at the fixed address is then subtracted. For
            // example, with the flag set and a halfword of 100, offsets 32 and 8 get 396 and
            // offsets 44 and 20 get 412.
            c.V0 = ((0u < c.V0) ? 1u : 0u);
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 & 496u;
            c.V0 = c.V0 - c.A0;
            c.A2 = c.V0;
            c.V0 = c.V0 + 16u;
            mem.WriteU16((c.S0 + 32u), (ushort)c.A2);
            mem.WriteU16((c.S0 + 8u), (ushort)c.A2);
            mem.WriteU16((c.S0 + 44u), (ushort)c.V0);
            mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
            // Follows the link word at offset 0 of each record. Every record after the first gets
            // byte 7 = 1 and the same fixed bytes and halfwords, and the walk stops at a null
            // link.
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = 1u;
            if (c.S0 == 0u)
            {
                goto L_Return;
            }
            c.V1 = 32u;
            c.A2 = 64u;
            c.A1 = 108u;
            c.A0 = 8u;
            mem.WriteU8((c.S0 + 7u), (byte)c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8((c.S0 + 13u), (byte)c.V0);
                mem.WriteU8((c.S0 + 12u), (byte)c.V0);
                mem.WriteU8((c.S0 + 4u), (byte)c.V1);
                mem.WriteU8((c.S0 + 5u), (byte)c.A2);
                mem.WriteU8((c.S0 + 6u), (byte)c.V1);
                mem.WriteU16((c.S0 + 38u), (ushort)c.A1);
                mem.WriteU16((c.S0 + 50u), (ushort)c.A0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0u)
                {
                    goto L_Return;
                }
                mem.WriteU8((c.S0 + 7u), (byte)c.V0);
            }
        // Reads a halfword at a fixed address and advances the step only when bit 12 (4096) is
        // set; otherwise it returns and checks again on the next call.
        L_8019CDC0:
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16((c.V0 + 29840u));
            c.V0 = c.V0 & 4096u;
            if (c.V0 != 0u)
            {
                goto L_AdvanceStep;
            }
            goto L_Return;
        // Adds the velocity word at offset 12 to the word at offset 4, then adds 32768 to the
        // velocity. A1 is computed as the halfword at offset 6 plus 34 before the range test,
        // because the call below needs it.
        L_8019CDE0:
            c.V0 = mem.ReadU32((c.S1 + 4u));
            c.V1 = mem.ReadU32((c.S1 + 12u));
            c.A2 = mem.ReadU16((c.S1 + 2u));
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU32((c.S1 + 12u));
            c.A0 = 32768u;
            mem.WriteU32((c.S1 + 4u), c.V0);
            c.V0 = mem.ReadU16((c.S1 + 6u));
            c.V1 = c.V1 + c.A0;
            c.A1 = c.V0 + 34u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // While the sign-extended halfword at offset 6 is below 97, the step only keeps moving
            // the entity.
            c.V0 = (((int)c.V0 < 97) ? 1u : 0u); // signed slti
            mem.WriteU32((c.S1 + 12u), c.V1);
            if (c.V0 != 0u)
            {
                goto L_Return;
            }
            c.A0 = c.A2 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // Calls a function pointer with A0 = the halfword at offset 2, A1 = the offset-6
            // halfword plus 34, A2 = a result buffer at SP+16 and A3 = 0. A zero first word in the
            // buffer means no contact, and the step returns.
            c.A2 = c.SP + 16u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14404u));
            c.A3 = 0u;
            c.RA = 2149174852u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((c.SP + 16u));
            if (c.V0 == 0u)
            {
                goto L_Return;
            }
            c.V0 = mem.ReadU32((c.S1 + 12u));
            c.V1 = mem.ReadU16((c.S1 + 6u));
            // On contact, adds the halfword 24 bytes into the buffer (SP+40) to offset 6. The
            // velocity is then negated and divided by 4, rounding toward zero: the +3 before the
            // arithmetic shift handles negative values. For example, -10 becomes -7, and -7 >> 2
            // is -2.
            c.A0 = mem.ReadU16((c.SP + 40u));
            c.V0 = 0u - c.V0;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16((c.S1 + 6u), (ushort)c.V1);
            mem.WriteU32((c.S1 + 12u), c.V0);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 3u;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            mem.WriteU32((c.S1 + 12u), c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149174928u;
            // AllocEntity_chi receives a start address in A0 and that address plus 6016 in A1, and
            // returns the new entity in V0, or 0. Only a non-null result is filled in from this
            // entity with A0 = 6.
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            c.A0 = 6u;
            if (c.S0 != 0u)
            {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149174952u;
                CreateEntityFromEntity_chi(c, m);
                c.RA = 2149174960u;
                Random_chi(c, m);
                // Random bits masked by 7 and doubled give an even value from 0 to 14. Taking 8
                // off puts the child from -8 to +6 on offset 2, and it sits 32 higher on offset 6,
                // with 16 at offset 48.
                c.V1 = 16u;
                c.V0 = c.V0 & 7u;
                c.A0 = mem.ReadU16((c.S0 + 2u));
                c.V0 = c.V0 << 1;
                mem.WriteU16((c.S0 + 48u), (ushort)c.V1);
                c.V1 = mem.ReadU16((c.S0 + 6u));
                c.A0 = c.A0 - 8u;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.V1 + 32u;
                mem.WriteU16((c.S0 + 2u), (ushort)c.A0);
                mem.WriteU16((c.S0 + 6u), (ushort)c.V1);
            }
            c.V0 = mem.ReadU32((c.S1 + 12u));
            // A bounce velocity below -8191 keeps the step going. A weaker bounce, for example
            // -4000, advances to the next step.
            c.V0 = (((int)c.V0 < -8191) ? 1u : 0u); // signed slti
            if (c.V0 != 0u)
            {
                goto L_Return;
            }
            goto L_AdvanceStep;
        // Writes 929 through the same four-store loop as the init step. It starts at index 223
        // when offset 48 is nonzero and at 192 otherwise, and then falls into L_AdvanceStep.
        L_8019CEF8:
            c.V0 = mem.ReadU16((c.S1 + 48u));
            c.A1 = 192u;
            if (c.V0 != 0u)
            {
                c.A1 = 223u;
            }
            c.A2 = 929u;
            c.A0 = 3u;
        L_CloseTilesLoop:
            Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.A1 = c.A1 + 32u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((c.V1 + 12420u));
            c.A0 = c.A0 - 1u;
            c.V0 = c.V0 + c.V1;
            if (((int)c.A0 < 0) /* bltz */)
            {
                goto L_CloseTilesDone;
            }
            mem.WriteU16(c.V0, (ushort)c.A2);
            goto L_CloseTilesLoop;
        L_CloseTilesDone:
            mem.WriteU16(c.V0, (ushort)c.A2);
        // Shared step increment; the new step takes effect on the next call.
        L_AdvanceStep:
            c.V0 = mem.ReadU16((c.S1 + 44u));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((c.S1 + 44u), (ushort)c.V0);
            goto L_Return;
        L_8019CF48:
            c.V0 = mem.ReadU32((c.S1 + 4u));
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32((c.V1 - 13928u));
            c.V0 = c.V0 - 16384u;
            mem.WriteU32((c.S1 + 4u), c.V0);
            c.V0 = c.V1 & 7u;
            c.A1 = 288u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 1u;
                if (c.V0 != 0u)
                {
                    c.S0 = mem.ReadU32((c.S1 + 124u));
                    c.A0 = mem.ReadU32(c.S0);
                    c.RA = 2149175176u;
                    FindFirstUnkPrim_chi(c, m);
                    c.S0 = c.V0;
                    c.V0 = 1u;
                    if (c.S0 != 0u)
                    {
                        mem.WriteU8((c.S0 + 43u), (byte)c.V0);
                        c.RA = 2149175196u;
                        Random_chi(c, m);
                        c.A0 = mem.ReadU16((c.S1 + 2u));
                        c.V1 = 92u;
                        mem.WriteU16((c.S0 + 10u), (ushort)c.V1);
                        c.V1 = 2u;
                        c.V0 = c.V0 & 15u;
                        mem.WriteU16((c.S0 + 50u), (ushort)c.V1);
                        c.A0 = c.A0 + c.V0;
                        c.A2 = c.A0 - 8u;
                        mem.WriteU16((c.S0 + 8u), (ushort)c.A2);
                    }
                    c.A1 = 288u;
                }
            }
            // The row count is (122 - y) >> 4, using the sign-extended halfword at offset 6. For
            // example, y = 58 gives 64 >> 4 = 4 rows, and a y of 122 or more gives a count of 0 or
            // less, which skips the loop.
            c.V0 = (uint)(short)mem.ReadU16((c.S1 + 6u));
            c.V1 = 122u;
            c.V1 = c.V1 - c.V0;
            c.V0 = mem.ReadU16((c.S1 + 48u));
            c.V1 = (uint)((int)c.V1 >> 4);
            if (c.V0 != 0u)
            {
                c.A1 = 319u;
            }
            c.A0 = 0u;
            if ((int)c.V1 <= 0)
            {
                goto L_RowsDone;
            }
            c.A3 = 814u;
            c.A2 = c.V1;
        // Writes 814 once per row, starting at index 288, or 319 when offset 48 is nonzero, and
        // moving back 32 indices each pass. With 4 rows and start 288, it writes indices 288, 256,
        // 224 and 192.
        L_RowLoop:
            Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((c.V1 + 12420u));
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A3);
            c.V0 = (((int)c.A0 < (int)c.A2) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                goto L_RowLoopDone;
            }
            c.A1 = c.A1 - 32u;
            goto L_RowLoop;
        L_RowLoopDone:
            c.A1 = c.A1 - 32u;
        L_RowsDone:
            c.V0 = (uint)(short)mem.ReadU16((c.S1 + 6u));
            c.V1 = 32u;
            c.V0 = (((int)c.V0 < 58) ? 1u : 0u); // signed slti
            mem.WriteU16((c.S1 + 128u), (ushort)c.V1);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16((c.S1 + 44u));
                c.V0 = c.V0 + 1u;
                mem.WriteU16((c.S1 + 44u), (ushort)c.V0);
            }
        L_8019D03C:
            c.S0 = mem.ReadU32((c.S1 + 124u));
            if (c.S0 != 0u)
            {
                c.V1 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8((c.S0 + 43u));
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU16((c.S0 + 10u));
                        c.V0 = c.V0 + 2u;
                        mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (((int)c.V0 < 161) ? 1u : 0u);
                        if (c.V0 == 0u)
                        {
                            mem.WriteU16((c.S0 + 50u), (ushort)c.V1);
                            mem.WriteU8((c.S0 + 43u), (byte)0);
                        }
                    }
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Decrements the offset-128 countdown and destroys the entity when its low 16 bits
            // reach 0. The step above rewrites 32 every time it runs, so the count can only reach
            // 0 on calls that enter at L_8019D03C directly.
            c.V0 = mem.ReadU16((c.S1 + 128u));
            c.V0 = c.V0 - 1u;
            mem.WriteU16((c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
                c.RA = 2149175488u;
                DestroyEntity_chi(c, m);
            }
        L_Return:
            c.RA = mem.ReadU32((c.SP + 72u));
            c.S1 = mem.ReadU32((c.SP + 68u));
            c.S0 = mem.ReadU32((c.SP + 64u));
            c.SP = c.SP + 80u;
            return;
        L_8019D1FC:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU8((c.V0 - 16834u));
            c.S1 = 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.S2;
                c.RA = 2149175832u;
                DestroyEntity_chi(c, m);
                goto L_ReturnLarge;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1660u;
            // Places the entity at 207 minus one fixed halfword on offset 2 and 575 minus another
            // on offset 6, then runs InitializeEntity_chi. Offset 86 is cleared and bit 2 of byte
            // 25 is set.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16((c.V1 + 12430u));
            c.V0 = 207u;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16((c.S2 + 2u), (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16((c.V1 + 12434u));
            c.V0 = 575u;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16((c.S2 + 6u), (ushort)c.V0);
            c.RA = 2149175892u;
            InitializeEntity_chi(c, m);
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 2420u;
            c.V0 = mem.ReadU8((c.S2 + 25u));
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 2492u;
            mem.WriteU16((c.S2 + 86u), (ushort)0);
            c.V0 = c.V0 | 4u;
            mem.WriteU8((c.S2 + 25u), (byte)c.V0);
            // Copies 17 values into the tile buffer: each pass reads a signed index from the table
            // at A1 and a value from the table at A2. S1 is counted before the test, so exactly 17
            // stores happen.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)(short)mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2u;
                c.A0 = mem.ReadU16(c.A2);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32((c.V1 + 12420u));
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (((int)c.S1 < 17) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 2u;
            }
            c.A2 = c.A2 + 2u;
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 2456u;
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 2528u;
            c.S1 = 0u;
            // Clears 15 buffer entries, reading indices from a second table that starts 2456 bytes
            // past the fixed base.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)(short)mem.ReadU16(c.A1);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32((c.V1 + 12420u));
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)0);
                c.V0 = (((int)c.S1 < 15) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 2u;
            }
            c.A1 = c.A1 + 2u;
            c.S1 = 0u;
            // Continues the same index table for 2 more stores, with values taken from the table
            // at offset 2528.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)(short)mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2u;
                c.A0 = mem.ReadU16(c.A2);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32((c.V1 + 12420u));
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (((int)c.S1 < 2) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 2u;
            }
            c.A2 = c.A2 + 2u;
        L_8019D314:
            c.S4 = 2147942400u;
            c.S4 = (uint)(short)mem.ReadU16((c.S4 + 13274u));
            c.S3 = 2147942400u;
            c.S3 = (uint)(short)mem.ReadU16((c.S3 + 13278u));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16((c.V0 + 12430u));
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16((c.V1 + 12434u));
            c.V0 = c.S4 + c.V0;
            c.S5 = c.S3 + c.V1;
            c.V0 = c.V0 - 80u;
            c.V0 = ((c.V0 < 112u) ? 1u : 0u);
            c.S5 = c.S5 - 512u;
            if (c.V0 == 0u)
            {
                goto L_UpdateDust;
            }
            c.V0 = ((c.S5 < 64u) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                goto L_UpdateDust;
            }
            // The step advances only when both sums are in range and bit 0 of the word at the
            // fixed address is set. Any other case goes straight to the dust update.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((c.V0 + 12064u));
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto L_AdvanceStepLarge;
            }
            goto L_UpdateDust;
        L_8019D378:
            c.V0 = 35u;
            mem.WriteU16((c.S2 + 86u), (ushort)c.V0);
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 2420u;
            c.S1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)(short)mem.ReadU16(c.A1);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32((c.V1 + 12420u));
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)0);
                c.V0 = (((int)c.S1 < 17) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 2u;
            }
            c.A1 = c.A1 + 2u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14400u));
            c.A0 = 1u;
            c.RA = 2149176264u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14372u));
            c.A0 = 1604u;
            c.RA = 2149176284u;
            Dispatcher.Call(c, m, c.V0);
            // Spawns a child from S2 with A0 = 2 and stores 49171 in its offset 48 when allocation
            // succeeds.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149176300u;
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            c.A0 = 2u;
            if (c.S0 != 0u)
            {
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149176324u;
                CreateEntityFromEntity_chi(c, m);
                c.V0 = 49171u;
                mem.WriteU16((c.S0 + 48u), (ushort)c.V0);
            }
            // Requests a 17-record chain with A1 = 96. A result of -1 stores 0 at offset 124, so
            // the dust update skips this entity, and the step still advances.
            c.A0 = 17u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14368u));
            c.A1 = 96u;
            c.RA = 2149176356u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                mem.WriteU32((c.S2 + 124u), 0u);
                goto L_AdvanceStepLarge;
            }
            // Uses the same times-52 addressing as the init step. The first record is placed at
            // the entity's x and 24 above its y, with 10 at offset 50.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32((c.S2 + 52u));
            mem.WriteU32((c.S2 + 100u), c.A0);
            c.A0 = mem.ReadU16((c.S2 + 2u));
            c.V1 = 8388608u;
            mem.WriteU32((c.S2 + 124u), c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32((c.S2 + 52u), c.V0);
            mem.WriteU16((c.S0 + 8u), (ushort)c.A0);
            c.V0 = mem.ReadU16((c.S2 + 6u));
            c.V1 = 10u;
            mem.WriteU16((c.S0 + 50u), (ushort)c.V1);
            c.V0 = c.V0 - 24u;
            mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0);
            c.V1 = 96u;
            if (c.S0 != 0u)
            {
                c.A2 = 32u;
                c.V0 = 1u;
                c.A1 = 192u;
                c.A0 = 8u;
                // Sets the fixed fields on each following record. It also overwrites offset 136 on
                // every pass, so offset 136 ends up pointing at the last record in the chain.
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8((c.S0 + 43u), (byte)0);
                    mem.WriteU8((c.S0 + 4u), (byte)c.V1);
                    mem.WriteU8((c.S0 + 5u), (byte)c.V1);
                    mem.WriteU8((c.S0 + 6u), (byte)c.A2);
                    mem.WriteU8((c.S0 + 13u), (byte)c.V0);
                    mem.WriteU8((c.S0 + 12u), (byte)c.V0);
                    mem.WriteU16((c.S0 + 38u), (ushort)c.A1);
                    mem.WriteU16((c.S0 + 50u), (ushort)c.A0);
                    mem.WriteU32((c.S2 + 136u), c.S0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // The base position is read once from the first record. Each of 8 passes asks
            // FindFirstUnkPrim_chi for a record starting after the first. A found record gets byte
            // 43 = 1, x = base + (random & 4) - 2, giving -2 or +2, and y = base + 0..31. The
            // counter rises whether or not a record is found, so at most 8 are activated.
            c.S1 = 0u;
            c.S0 = mem.ReadU32((c.S2 + 124u));
            c.S5 = 1u;
            c.S4 = (uint)(short)mem.ReadU16((c.S0 + 8u));
            c.S3 = (uint)(short)mem.ReadU16((c.S0 + 10u));
            do
            {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32((c.S2 + 124u));
                c.A0 = mem.ReadU32(c.S0);
                c.RA = 2149176580u;
                FindFirstUnkPrim_chi(c, m);
                c.S0 = c.V0;
                c.S1 = c.S1 + 1u;
                if (c.S0 != 0u)
                {
                    mem.WriteU8((c.S0 + 43u), (byte)c.S5);
                    mem.WriteU8((c.S0 + 31u), (byte)0);
                    c.RA = 2149176604u;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 4u;
                    c.V0 = c.S4 + c.V0;
                    c.V0 = c.V0 - 2u;
                    mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
                    c.RA = 2149176624u;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 31u;
                    c.V0 = c.S3 + c.V0;
                    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                }
                c.V0 = (((int)c.S1 < 8) ? 1u : 0u);
            } while (c.V0 != 0u);
            goto L_AdvanceStepLarge;
        L_8019D558:
            c.V1 = mem.ReadU16((c.S2 + 46u));
            c.V0 = 1u;
            if (c.V1 != 0u)
            {
                if (c.V1 != c.V0)
                {
                    goto L_UpdateCamera;
                }
                goto L_Rising;
            }
            // After MoveEntity_chi, adds 16384 to the velocity at offset 12 and 18 to the halfword
            // at offset 30. S5 is the entity's y plus a fixed halfword.
            c.RA = 2149176704u;
            MoveEntity_chi(c, m);
            c.V1 = mem.ReadU32((c.S2 + 12u));
            c.V0 = mem.ReadU16((c.S2 + 30u));
            c.V1 = c.V1 + 16384u;
            mem.WriteU32((c.S2 + 12u), c.V1);
            c.V1 = (uint)(short)mem.ReadU16((c.S2 + 6u));
            c.V0 = c.V0 + 18u;
            mem.WriteU16((c.S2 + 30u), (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16((c.V0 + 12434u));
            c.A0 = mem.ReadU32((c.S2 + 124u));
            c.S5 = c.V1 + c.V0;
            if (c.A0 != 0u)
            {
                c.S0 = c.A0;
                c.S1 = 0u;
                c.S6 = 1u;
                c.S4 = (uint)(short)mem.ReadU16((c.S0 + 8u));
                c.S3 = (uint)(short)mem.ReadU16((c.S0 + 10u));
                // Activates up to 3 chain records around the first record's position. Their x
                // jitter is (random & 7) - 3, giving -3..+4, and their y offset is 0..31.
                do
                {
                    Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32((c.S2 + 124u));
                    c.A0 = mem.ReadU32(c.S0);
                    c.RA = 2149176796u;
                    FindFirstUnkPrim_chi(c, m);
                    c.S0 = c.V0;
                    c.S1 = c.S1 + 1u;
                    if (c.S0 != 0u)
                    {
                        mem.WriteU8((c.S0 + 43u), (byte)c.S6);
                        mem.WriteU8((c.S0 + 31u), (byte)0);
                        c.RA = 2149176820u;
                        Random_chi(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.S4 + c.V0;
                        c.V0 = c.V0 - 3u;
                        mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
                        c.RA = 2149176840u;
                        Random_chi(c, m);
                        c.V0 = c.V0 & 31u;
                        c.V0 = c.S3 + c.V0;
                        mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                    }
                    c.V0 = (((int)c.S1 < 3) ? 1u : 0u);
                } while (c.V0 != 0u);
            }
            // While S5 is below 672 the fall continues. Otherwise y is clamped so that y plus the
            // fixed halfword equals 671, an indirect call is made with A0 = 1621, and a child is
            // spawned with 49169 at offset 48.
            c.V0 = (((int)c.S5 < 672) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = 671u;
                goto L_UpdateCamera;
            }
            c.V0 = 671u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16((c.V1 + 12434u));
            c.V0 = c.V0 - c.V1;
            mem.WriteU16((c.S2 + 6u), (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14372u));
            c.A0 = 1621u;
            c.RA = 2149176916u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149176932u;
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            c.A0 = 2u;
            if (c.S0 != 0u)
            {
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149176956u;
                CreateEntityFromEntity_chi(c, m);
                c.V0 = 49169u;
                mem.WriteU16((c.S0 + 48u), (ushort)c.V0);
            }
            // Activates up to 8 records near the entity's own position, with y jitter limited to
            // 0..3. It then moves the sub-state at offset 46 on to 1.
            c.V0 = mem.ReadU32((c.S2 + 124u));
            if (c.V0 != 0u)
            {
                c.S1 = 0u;
                c.S5 = 1u;
                c.S4 = (uint)(short)mem.ReadU16((c.S2 + 2u));
                c.S3 = (uint)(short)mem.ReadU16((c.S2 + 6u));
                do
                {
                    Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32((c.S2 + 124u));
                    c.A0 = mem.ReadU32(c.S0);
                    c.RA = 2149177016u;
                    FindFirstUnkPrim_chi(c, m);
                    c.S0 = c.V0;
                    c.S1 = c.S1 + 1u;
                    if (c.S0 != 0u)
                    {
                        mem.WriteU8((c.S0 + 43u), (byte)c.S5);
                        mem.WriteU8((c.S0 + 31u), (byte)0);
                        c.RA = 2149177040u;
                        Random_chi(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.S4 + c.V0;
                        c.V0 = c.V0 - 3u;
                        mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
                        c.RA = 2149177060u;
                        Random_chi(c, m);
                        c.V0 = c.V0 & 3u;
                        c.V0 = c.S3 + c.V0;
                        mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                    }
                    c.V0 = (((int)c.S1 < 8) ? 1u : 0u);
                } while (c.V0 != 0u);
            }
            c.V0 = mem.ReadU16((c.S2 + 46u));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((c.S2 + 46u), (ushort)c.V0);
            goto L_UpdateCamera;
        L_Rising:
            c.V0 = mem.ReadU16((c.S2 + 30u));
            c.A0 = mem.ReadU16((c.S2 + 132u));
            c.V1 = mem.ReadU16((c.S2 + 132u));
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 + 1u;
            mem.WriteU16((c.S2 + 30u), (ushort)c.V0);
            c.V0 = 116u;
            mem.WriteU16((c.S2 + 132u), (ushort)c.V1);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16((c.V1 + 12430u));
            c.A0 = 704u;
            c.S4 = c.V0 - c.V1;
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16((c.V0 + 12434u));
            c.V1 = (uint)(short)mem.ReadU16((c.S2 + 30u));
            c.S3 = c.A0 - c.V0;
            // Once offset 30 goes negative it is clamped to 0, the two indirect calls run, a child
            // gets 49168 at offset 48 and the S4/S3 position, 8 records are activated around that
            // point, and the step at offset 44 advances.
            if ((int)c.V1 < 0)
            {
                mem.WriteU16((c.S2 + 30u), (ushort)0);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32((c.V0 - 14372u));
                c.A0 = 1621u;
                c.RA = 2149177200u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32((c.V0 - 14400u));
                c.A0 = 1u;
                c.RA = 2149177220u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149177236u;
                AllocEntity_chi(c, m);
                c.S0 = c.V0;
                c.A0 = 6u;
                if (c.S0 != 0u)
                {
                    c.A1 = c.S0;
                    c.RA = 2149177256u;
                    CreateEntityFromCurrentEntity_chi(c, m);
                    c.V0 = 49168u;
                    mem.WriteU16((c.S0 + 48u), (ushort)c.V0);
                    mem.WriteU16((c.S0 + 2u), (ushort)c.S4);
                    mem.WriteU16((c.S0 + 6u), (ushort)c.S3);
                }
                c.V0 = mem.ReadU32((c.S2 + 124u));
                if (c.V0 != 0u)
                {
                    c.S1 = 0u;
                    c.S5 = 1u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.S0 = mem.ReadU32((c.S2 + 124u));
                        c.A0 = mem.ReadU32(c.S0);
                        c.RA = 2149177316u;
                        FindFirstUnkPrim_chi(c, m);
                        c.S0 = c.V0;
                        c.S1 = c.S1 + 1u;
                        if (c.S0 != 0u)
                        {
                            mem.WriteU8((c.S0 + 43u), (byte)c.S5);
                            mem.WriteU8((c.S0 + 31u), (byte)0);
                            c.RA = 2149177340u;
                            Random_chi(c, m);
                            c.V0 = c.V0 & 7u;
                            c.V0 = c.S4 + c.V0;
                            c.V0 = c.V0 - 3u;
                            mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
                            c.RA = 2149177360u;
                            Random_chi(c, m);
                            c.V0 = c.V0 & 3u;
                            c.V0 = c.S3 + c.V0;
                            mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                        }
                        c.V0 = (((int)c.S1 < 8) ? 1u : 0u);
                    } while (c.V0 != 0u);
                }
                c.V0 = mem.ReadU16((c.S2 + 44u));
                c.V0 = c.V0 + 1u;
                mem.WriteU16((c.S2 + 44u), (ushort)c.V0);
            }
        L_UpdateCamera:
            c.A0 = (uint)(short)mem.ReadU16((c.S2 + 2u));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16((c.V0 + 13274u));
            c.V1 = (uint)(short)mem.ReadU16((c.S2 + 6u));
            c.S4 = c.A0 - c.V0;
            c.V0 = ((c.S4 < 128u) ? 1u : 0u);
            c.S0 = c.V1 - 31u;
            if (c.V0 == 0u)
            {
                goto L_UpdateDust;
            }
            c.V0 = (uint)(short)mem.ReadU16((c.S2 + 30u));
            // Calls rsin with 256 minus the signed halfword at offset 30 and multiplies the result
            // by S4 into LO/HI. Only LO is used below, shifted right 12 as a signed value.
            c.A0 = 256u;
            c.A0 = c.A0 - c.V0;
            c.RA = 2149177448u;
            SoTN_main.rsin(c, m);
            long product = (long)(int)c.S4 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16((c.V1 + 13278u));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.S0 + c.V0;
            c.V0 = c.V0 - 24u;
            // S3 is the point computed from the offset-6 y minus 31, plus that product, minus 24,
            // taken relative to the halfword at 13278. When S3 is 0 or below, the halfword is
            // stored as itself + 1 + S3 and bits 0 and 6 (65) are set in the word at 12064. For
            // example, S3 = -5 with a halfword of 40 stores 36.
            c.S3 = c.V0 - c.V1;
            c.V0 = c.V1;
            if ((int)c.S3 > 0)
            {
                goto L_UpdateDust;
            }
            c.V0 = c.V0 + 1u;
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 12064u;
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = c.V0 + c.S3;
            c.At = 2147942400u;
            mem.WriteU16((c.At + 13278u), (ushort)c.V0);
            c.V1 = c.V1 | 65u;
            mem.WriteU32(c.A0, c.V1);
            goto L_UpdateDust;
        L_8019D8B8:
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 2456u;
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 2492u;
            c.S1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)(short)mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2u;
                c.A0 = mem.ReadU16(c.A2);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32((c.V1 + 12420u));
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (((int)c.S1 < 16) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 2u;
            }
            c.A2 = c.A2 + 2u;
            c.V0 = (uint)(short)mem.ReadU16(c.A1);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((c.V1 + 12420u));
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            c.V1 = 442u;
            mem.WriteU16(c.V0, (ushort)c.V1);
            c.V0 = 1u;
            mem.WriteU16((c.S2 + 86u), (ushort)0);
            c.At = 2147745792u;
            mem.WriteU8((c.At - 16834u), (byte)c.V0);
        L_AdvanceStepLarge:
            c.V0 = mem.ReadU16((c.S2 + 44u));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((c.S2 + 44u), (ushort)c.V0);
        L_UpdateDust:
            c.V0 = mem.ReadU32((c.S2 + 124u));
            if (c.V0 != 0u)
            {
                c.S0 = mem.ReadU32(c.V0);
                if (c.S0 != 0u)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8((c.S0 + 43u));
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149177712u;
                            UpdateDustParticles(c, m);
                        }
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                c.S0 = mem.ReadU32((c.S2 + 136u));
                c.V0 = 2u;
                mem.WriteU8((c.S0 + 13u), (byte)0);
                mem.WriteU8((c.S0 + 12u), (byte)0);
                mem.WriteU16((c.S0 + 10u), (ushort)0);
                mem.WriteU16((c.S0 + 8u), (ushort)0);
                mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
            }
        L_ReturnLarge:
            c.RA = mem.ReadU32((c.SP + 52u));
            c.S6 = mem.ReadU32((c.SP + 48u));
            c.S5 = mem.ReadU32((c.SP + 44u));
            c.S4 = mem.ReadU32((c.SP + 40u));
            c.S3 = mem.ReadU32((c.SP + 36u));
            c.S2 = mem.ReadU32((c.SP + 32u));
            c.S1 = mem.ReadU32((c.SP + 28u));
            c.S0 = mem.ReadU32((c.SP + 24u));
            c.SP = c.SP + 56u;
        }
    }
}
