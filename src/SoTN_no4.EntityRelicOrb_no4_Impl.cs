/*
 * Runs one update of an entity whose record address arrives in A0 and is kept in S1, as a state
 * machine driven by the halfword at +0x2C. After range checks, that step value indexes a table of
 * code addresses at 0x801C0BB4, and the switch jumps to the matching handler. The handlers share a
 * linked list of 0x34-byte drawing records at 0x80086FEC plus 0x34 times the index stored at
 * +0x64, plus per-entity counters at +0x7C, +0x80, +0x82 and +0x86. Setup handlers allocate the
 * list and build text images; later handlers stretch and fade the first records over timed runs of
 * calls. Most handlers end in a blink and sparkle tail that recycles the remaining records. The
 * banner handlers use S0 as the record base and leave through their own restore sequence.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;


namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>Relic orb entrypoint that checks if the relic is supposed to be present then spawns it.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_no4_Impl(CpuContext c, IMemory m)
        {
            // The cast requires the concrete PSMemory type; any other IMemory implementation makes
            // this line throw InvalidCastException.
            PSMemory mem = (PSMemory) m;
    
            // Reserves a 0x50-byte frame. S0 to S5 and RA go to +0x30 to +0x48, while +0x10 to
            // +0x28 hold outgoing stack arguments, a scratch rectangle and the scratch halfword
            // used by the image steps.
            c.SP -= 0x50;
            mem.WriteU32(c.SP + 0x34, c.S1);
            // S1 must be saved before it is overwritten; from here on it is the base of every
            // field access in the non-banner handlers.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x48, c.RA);
            mem.WriteU32(c.SP + 0x44, c.S5);
            mem.WriteU32(c.SP + 0x40, c.S4);
            mem.WriteU32(c.SP + 0x3C, c.S3);
            mem.WriteU32(c.SP + 0x38, c.S2);
            mem.WriteU32(c.SP + 0x30, c.S0);
            // The low 15 bits of +0x30 become the item id in S4. It indexes the byte table at
            // 0x80097964 and the 16-byte records reached through the pointer at 0x8003C850. +0x2C
            // is the step.
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            // Step 0 skips the +0x48 override and goes straight to the table lookup; for example,
            // +0x30 = 0x8012 with step 0 leaves S4 = 0x12.
            if (c.V1 == 0)
            {
                c.S4 = c.V0 & 0x7FFF;
            }
            else
            {
                c.S4 = c.V0 & 0x7FFF;
                // Steps 1 to 4 are checked against the byte at +0x48; steps 5 and above keep their
                // value and only get the upper-bound test at step_check.
                c.V0 = c.V1 < 5 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 < 10 ? 1u : 0u;
                    goto step_check;
                }
                c.V0 = c.V1 < 10 ? 1u : 0u;
                // A zero byte at +0x48 keeps the current step; V0 = 5 here is overwritten before
                // it is used.
                c.V0 = mem.ReadU8(c.S1 + 0x48);
                if (c.V0 == 0)
                {
                    c.V0 = 5;
                }
                else
                {
                    // When +0x48 is non-zero, a step from 1 to 4 is forced to 5 and stored. Step 3
                    // with +0x48 = 1, for example, dispatches as step 5 from this call on.
                    c.V0 = 5;
                    mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                    c.V1 = mem.ReadU16(c.S1 + 0x2C);
                }
            }
            // Every path reaches step_check with V0 = 1 only when the step is below 10.
            c.V0 = c.V1 < 10 ? 1u : 0u;
            step_check:
            if (c.V0 == 0)
            {
                // Steps 10 and above bypass the table and only run the blink and sparkle tail.
                c.V0 = c.V1 << 2;
                goto blink;
            }
            c.V0 = c.V1 << 2;
            // Each table entry is a 4-byte code address at 0x801C0BB4 + step*4; step 6 reads the
            // word at 0x801C0BCC.
            c.At = 0x801C0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0xBB4);
            // Addresses listed here map to handlers inside this method; the value itself is never
            // called for them.
            switch (c.V0)
            {
                case 0x801D0758:
                    goto step_init;
                case 0x801D0928:
                    goto step_float;
                case 0x801D0988:
                    goto step_pickup;
                case 0x801D0B48:
                    goto step_render_name;
                case 0x801D0C10:
                    goto step_expand;
                case 0x801D0CC0:
                    goto step_unfold;
                case 0x801D0E38:
                    goto step_fade;
                case 0x801D0F98:
                    goto blink;
                case 0x801D1314:
                    goto banner_init;
                case 0x801D13F8:
                    goto banner_clear;
                case 0x801D15D4:
                    goto banner_render;
                case 0x801D16AC:
                    goto banner_grow;
                case 0x801D17B0:
                    goto banner_close;
            }
            // Any address not listed is passed to Dispatcher.Call, and the method returns right
            // after that call.
            Dispatcher.Call(c, m, c.V0);
            return;
            step_init:
            c.V0 = c.S4 & 0xFFFF;
            c.At = 0x80090000;
            c.At += c.V0;
            c.V0 = mem.ReadU8(c.At + 0x7964);
            c.V0 &= 1;
            if (c.V0 != 0)
            {
                goto destroy;
            }
            // InitializeEntity_no4 gets the fixed address 0x80180B98 in A0. S0 is zeroed first
            // because it becomes the slot counter for the search below.
            c.A0 = 0x80180000;
            c.A0 += 0xB98;
            c.S0 = 0;
            c.RA = 0x801D0788;
            InitializeEntity_no4(c, m);
            // S5 = 0x801DF81C is the base of a halfword slot table shared with step_float; an
            // entry of zero counts as free.
            c.S5 = 0x801E0000;
            c.S5 -= 0x7E4;
            // The shift pair sign-extends the 16-bit slot index and doubles it in one go, giving
            // the byte offset into the slot table.
            c.V0 = c.S0 << 16;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 += c.S5;
                c.V0 = mem.ReadU16(c.V0);
                // The search stops at the first zero entry with S0 still holding its index.
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 + 1;
                    goto slot_found;
                }
                c.V0 = c.S0 + 1;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The search gives up after index 0x1E; when slots 0 to 0x1E are all non-zero, S0
                // ends at 0x1F.
                c.V0 = (int)c.V0 < 0x1F ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            slot_found:
            c.V0 = c.S0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            // S3 = 0x1F means no slot was free, which leads to the same reset as a failed
            // allocation.
            c.V0 = (int)c.S3 < 0x1F ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = 4;
            }
            else
            {
                // Calls the function whose address is stored at 0x8003C7B8, with A0 = 4 and A1 =
                // 7.
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 7;
                c.RA = 0x801D07EC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                // A sign-extended result of -1 is treated as failure; any other value is the list
                // index kept in S2.
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.S2 != c.V0)
                {
                    c.V1 = 0x800000;
                    goto prims_allocated;
                }
                c.V1 = 0x800000;
            }
            // Reached when no slot is free or the allocation fails. The step is reset to 0 and
            // nothing else is written, so the next call repeats the whole setup.
            mem.WriteU16(c.S1 + 0x2C, (ushort)(0));
            goto epilogue;
            prims_allocated:
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            mem.WriteU32(c.S1 + 0x64, c.S2);
            mem.WriteU16(c.S1 + 0x8C, (ushort)(c.S0));
            c.V0 |= c.V1;
            mem.WriteU32(c.S1 + 0x34, c.V0);
            // Writes 0x10 into the chosen slot of the table at S5, so later searches skip it.
            c.V0 = c.S3 << 1;
            c.V0 += c.S5;
            c.V1 = 0x10;
            mem.WriteU16(c.V0, (ushort)(c.V1));
            // Looks up the 16-byte record for item S4 in the table whose address is stored at
            // 0x8003C850. Its halfwords at +8 and +0xA, plus the slot in A2, go to the function
            // stored at 0x8003C82C.
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37B0);
            c.V0 = c.S4 << 4;
            c.V0 += c.V1;
            c.A0 = mem.ReadU16(c.V0 + 8);
            c.A1 = mem.ReadU16(c.V0 + 0xA);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37D4);
            c.A2 = c.S3;
            c.RA = 0x801D0858;
            Dispatcher.Call(c, m, c.V0);
            // The list address is 0x80086FEC + index * 0x34, built as ((index*3)*4 + index)*4;
            // index 2 gives 0x80087054.
            c.V0 = c.S2 << 1;
            c.V0 += c.S2;
            c.V0 = c.V0 << 2;
            c.V0 += c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0)
            {
                c.A3 = 0;
            }
            else
            {
                // Values derived from the slot use its low three bits and bits 3 to 4. For slot 9,
                // (9&7)<<4 = 0x10 gives T0 = 0x11 and A1 = 0x1F, and (9&0x18)<<1 = 0x10 gives A0 =
                // 0x91 and V1 = 0x9F, with T1 = 0x1D9. Each pair spans 0xE, so slots land in cells
                // 0x10 apart.
                c.A3 = 0;
                c.T3 = 8;
                c.T2 = 0x1A;
                c.T1 = c.S0 + 0x1D0;
                c.V1 = c.S0;
                c.V0 = c.V1 & 7;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1;
                c.A1 = c.V0 | 0xF;
                c.V1 = c.V1 & 0x18;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 0x81;
                c.V1 = c.V1 | 0x8F;
                // Walks the whole list until a null link. The head record gets the slot-derived
                // bytes, T2 and T1, and tag 6 at +0x32. Every later record gets tag 8, and all
                // records get 0x7E at +0x26.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A3 == 0)
                    {
                        c.V0 = 6;
                    }
                    else
                    {
                        c.V0 = 6;
                        mem.WriteU16(c.A2 + 0x32, (ushort)(c.T3));
                        goto prim_common;
                    }
                    mem.WriteU16(c.A2 + 0x1A, (ushort)(c.T2));
                    mem.WriteU16(c.A2 + 0xE, (ushort)(c.T1));
                    mem.WriteU8(c.A2 + 0x24, (byte)(c.T0));
                    mem.WriteU8(c.A2 + 0xC, (byte)(c.T0));
                    mem.WriteU8(c.A2 + 0x30, (byte)(c.A1));
                    mem.WriteU8(c.A2 + 0x18, (byte)(c.A1));
                    mem.WriteU8(c.A2 + 0x19, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0xD, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0x31, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 0x25, (byte)(c.V1));
                    mem.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
                    prim_common:
                    c.V0 = 0x7E;
                    mem.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
                    // The word at offset 0 of each record links to the next record, and zero ends
                    // the walk.
                    c.A2 = mem.ReadU32(c.A2);
                    if (c.A2 == 0)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1;
                }
                c.A3 = c.A3 + 1;
            }
            // Sets the starting motion values: +0x4 = 0x8000, +0xC = 0x4000, a countdown of 0x40
            // at +0x90 and a step of -0x200 at +0x94, all used by step_float. The step at +0x2C is
            // left unchanged here.
            c.V0 = 0xFFFF8000;
            mem.WriteU16(c.S1 + 0x4, (ushort)(c.V0));
            c.V0 = 0x4000;
            mem.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = 0x40;
            mem.WriteU16(c.S1 + 0x90, (ushort)(c.V0));
            c.V0 = 0xFFFFFE00;
            mem.WriteU32(c.S1 + 0x94, c.V0);
            goto blink;
            step_float:
            c.V0 = mem.ReadU32(c.S1 + 0xC);
            c.V1 = mem.ReadU16(c.S1 + 0x90);
            c.A0 = mem.ReadU32(c.S1 + 0x94);
            c.V1 -= 1;
            c.V0 += c.A0;
            mem.WriteU16(c.S1 + 0x90, (ushort)(c.V1));
            c.V1 = c.V1 & 0xFFFF;
            if (c.V1 != 0)
            {
                mem.WriteU32(c.S1 + 0xC, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 0xC, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 0x94);
                c.V1 = 0x40;
                mem.WriteU16(c.S1 + 0x90, (ushort)(c.V1));
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S1 + 0x94, c.V0);
            }
            c.RA = 0x801D0968;
            // MoveEntity_no4 runs after the offset update. The slot saved at +0x8C, sign-extended,
            // then gets 0x10 in the slot table again on every call.
            MoveEntity_no4(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x8C);
            c.V1 = 0x10;
            c.V0 <<= 1;
            c.At = 0x801E0000;
            c.At += c.V0;
            mem.WriteU16(c.At - 0x7E4, (ushort)(c.V1));
            goto blink;
            step_pickup:
            c.S0 = c.S4 & 0xFFFF;
            c.A0 = c.S0;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37B8);
            c.A1 = 0x2000;
            c.RA = 0x801D09A4;
            Dispatcher.Call(c, m, c.V0);
            // Ids below 0x16 and ids from 0x16 up both continue at pickup_clear with A0 = SP+0x20
            // and A1 = 0.
            c.V0 = c.S0 < 0x16 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = c.SP + 0x20;
            }
            else
            {
                c.A0 = c.SP + 0x20;
                c.V0 = c.S0 < 0x14 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A1 = 0;
                    goto pickup_clear;
                }
    
                c.A1 = 0;
                c.At = 0x80090000;
                c.At += c.S0;
                c.V0 = mem.ReadU8(c.At + 0x7964);
                c.V0 ^= 2;
                c.At = 0x80090000;
                c.At += c.S0;
                mem.WriteU8(c.At + 0x7964, (byte)(c.V0));
            }
            c.A1 = 0;
            pickup_clear:
            c.A2 = 0;
            c.A3 = 0;
            // Sets bit 0x10000 in the flags word at +0x34.
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V1 = 0x10000;
            c.V0 |= c.V1;
            mem.WriteU32(c.S1 + 0x34, c.V0);
            // Builds a RECT of x, y, w, h halfwords at SP+0x20 (0, 0x100, 0x40, 0x10) and clears
            // it with ClearImage to colour 0, 0, 0 in A1 to A3. step_render_name later uploads to
            // the same y of 0x100.
            c.V0 = 0x100;
            mem.WriteU16(c.SP + 0x22, (ushort)(c.V0));
            c.V0 = 0x40;
            mem.WriteU16(c.SP + 0x24, (ushort)(c.V0));
            c.V0 = 0x10;
            mem.WriteU16(c.SP + 0x20, (ushort)(0));
            mem.WriteU16(c.SP + 0x26, (ushort)(c.V0));
            c.RA = 0x801D0A18;
            SoTN_main.ClearImage(c, m);
            c.A3 = 0;
            c.T0 = 0x10;
            c.A0 = 0x80;
            // A2 is the head address itself, not the link stored in it, so the loop rewrites
            // records 0, 1 and 2.
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.A1 = 0xA7;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A2 = c.V0 + c.V1;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Record 0 gets the fixed values in the else branch and ends with tag 8 at +0x32
                // through pickup_prim_next, skipping the 0x1FD and 0x11 stores the other two
                // records receive.
                if (c.A3 != 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    c.V0 = 6;
                    mem.WriteU8(c.A2 + 0x7, (byte)(c.V0));
                    c.V0 = 0xA0;
                    mem.WriteU16(c.A2 + 0xA, (ushort)(c.V0));
                    c.V0 = 0xF0;
                    mem.WriteU8(c.A2 + 0x18, (byte)(c.V0));
                    c.V0 = 0x1A1;
                    mem.WriteU16(c.A2 + 0xE, (ushort)(c.V0));
                    c.V0 = 0x1FE;
                    mem.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
                    c.V0 = 8;
                    mem.WriteU16(c.A2 + 0x1A, (ushort)(c.T0));
                    mem.WriteU16(c.A2 + 0x8, (ushort)(c.T0));
                    mem.WriteU8(c.A2 + 0xC, (byte)(0));
                    mem.WriteU8(c.A2 + 0xD, (byte)(0));
                    mem.WriteU8(c.A2 + 0x19, (byte)(c.T0));
                    goto pickup_prim_next;
                }
                // Records 1 and 2 get byte 3 at +7. All four halfword pairs (+0x8/+0xA,
                // +0x14/+0x16, +0x20/+0x22, +0x2C/+0x2E) are set to the same point (0x80, 0xA7),
                // so the records start with zero extent and the next steps spread them.
                mem.WriteU8(c.A2 + 0x7, (byte)(c.V0));
                c.V0 = 1;
                mem.WriteU16(c.A2 + 0x2C, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 0x20, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 0x14, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 0x8, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 0x2E, (ushort)(c.A1));
                mem.WriteU16(c.A2 + 0x22, (ushort)(c.A1));
                mem.WriteU16(c.A2 + 0x16, (ushort)(c.A1));
                mem.WriteU16(c.A2 + 0xA, (ushort)(c.A1));
                // The four byte triples at +0x4, +0x10, +0x1C and +0x28 are zeroed first.
                mem.WriteU8(c.A2 + 0x28, (byte)(0));
                mem.WriteU8(c.A2 + 0x1C, (byte)(0));
                mem.WriteU8(c.A2 + 0x10, (byte)(0));
                mem.WriteU8(c.A2 + 0x4, (byte)(0));
                mem.WriteU8(c.A2 + 0x29, (byte)(0));
                mem.WriteU8(c.A2 + 0x1D, (byte)(0));
                mem.WriteU8(c.A2 + 0x11, (byte)(0));
                mem.WriteU8(c.A2 + 0x5, (byte)(0));
                mem.WriteU8(c.A2 + 0x2A, (byte)(0));
                mem.WriteU8(c.A2 + 0x1E, (byte)(0));
                mem.WriteU8(c.A2 + 0x12, (byte)(0));
                // Record 1 gets 0x80 in the third byte of each triple and record 2 in the second
                // byte; step_unfold lowers exactly those bytes by 0x10 per call.
                if (c.A3 != c.V0)
                {
                    mem.WriteU8(c.A2 + 0x6, (byte)(0));
                }
                else
                {
                    mem.WriteU8(c.A2 + 0x6, (byte)(0));
                    mem.WriteU8(c.A2 + 0x2A, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0x1E, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0x12, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0x6, (byte)(c.A0));
                    goto pickup_colour_done;
                }
                mem.WriteU8(c.A2 + 0x29, (byte)(c.A0));
                mem.WriteU8(c.A2 + 0x1D, (byte)(c.A0));
                mem.WriteU8(c.A2 + 0x11, (byte)(c.A0));
                mem.WriteU8(c.A2 + 0x5, (byte)(c.A0));
                pickup_colour_done:
                c.V0 = 0x1FD;
                mem.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
                c.V0 = 0x11;
                pickup_prim_next:
                mem.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1;
                c.V0 = (int)c.A3 < 3 ? 1u : 0u;
            } while (c.V0 != 0);
            // The step advances by one only after all three records are set.
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 1;
            goto store_step;
            step_render_name:
            c.S0 = 0;
            c.S3 = 0x80080000;
            c.S3 -= 0x101C;
            c.V0 = c.S3;
            c.A0 = 0x80180000;
            // A0 starts at the string whose address is stored at 0x801822E8. The halfword at
            // SP+0x28 starts at 0, and its address is passed to BlitChar_no4 for every character.
            c.A0 = mem.ReadU32(c.A0 + 0x22E8);
            c.A3 = 0xBFF;
            mem.WriteU16(c.SP + 0x28, (ushort)(0));
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Zeroes 0xC00 bytes: A3 counts down from 0xBFF and the loop ends when it goes
                // negative.
                mem.WriteU8(c.V0, (byte)(0));
                c.A3 = c.A3 - 1;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1;
            }
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.SP + 0x28, (ushort)(0));
            // S2 = id * 16, the offset of the item's record used when the first string ends.
            c.S2 = c.S4 << 4;
            // Draws characters until a zero byte. At the first zero, S0 goes from 0 to 1 and A0
            // switches to the word at offset 0 of the item's 16-byte record. The second zero ends
            // the loop, so two strings are drawn one after the other.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 != 0)
                {
                    c.A1 = c.SP + 0x28;
                }
                else
                {
                    c.A1 = c.SP + 0x28;
                    if (c.S0 != 0)
                    {
                        c.S0 = 1;
                        break;
                    }
                    c.S0 = 1;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37B0);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 0xC0;
                c.RA = 0x801D0BC0;
                // BlitChar_no4 gets the text pointer, the SP+0x28 halfword, the buffer in A2 and
                // 0xC0 in A3, and returns the next text pointer in V0.
                BlitChar_no4(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer, 0 for A1 to A3, and y 0x100, width 0x180 and height 0x10
            // on the stack. In libgpu's mode 0 (4-bit), that area is 0x180 * 0x10 / 2 = 0xC00
            // bytes, the size just cleared.
            c.A0 = c.S3;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            c.V0 = 0x100;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x180;
            mem.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = 0x10;
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x801D0BF4;
            SoTN_main.LoadTPage(c, m);
            // Resets the counter at +0x7C for step_expand, keeps the final SP+0x28 halfword at
            // +0x7E for step_fade, and advances the step.
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            mem.WriteU16(c.S1 + 0x7C, (ushort)(0));
            c.V1 = mem.ReadU16(c.SP + 0x28);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 0x7E, (ushort)(c.V1));
            mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
            goto blink;
            step_expand:
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.A3 = 0;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            c.A2 = mem.ReadU32(c.At + 0x6FEC);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Per call, record 1 spreads +0x20/+0x2C by 3 each way and moves +0xA/+0x16 down
                // by 4 and +0x22/+0x2E up by 2. Record 2 spreads +0x8/+0x14 by 3 and moves its
                // rows by 2 and 4.
                if (c.A3 == 0)
                {
                    c.A0 = mem.ReadU16(c.A2 + 0x16);
                    c.A1 = mem.ReadU16(c.A2 + 0x2E);
                    c.V0 = mem.ReadU16(c.A2 + 0x20);
                    c.V1 = mem.ReadU16(c.A2 + 0x2C);
                    c.A0 -= 4;
                    c.A1 += 2;
                    c.V0 -= 3;
                    c.V1 += 3;
                    mem.WriteU16(c.A2 + 0x20, (ushort)(c.V0));
                    mem.WriteU16(c.A2 + 0x2C, (ushort)(c.V1));
                }
                else
                {
                    c.A0 = mem.ReadU16(c.A2 + 0x16);
                    c.A1 = mem.ReadU16(c.A2 + 0x2E);
                    c.V0 = mem.ReadU16(c.A2 + 0x8);
                    c.V1 = mem.ReadU16(c.A2 + 0x14);
                    c.A0 -= 2;
                    c.A1 += 4;
                    c.V0 -= 3;
                    c.V1 += 3;
                    mem.WriteU16(c.A2 + 0x8, (ushort)(c.V0));
                    mem.WriteU16(c.A2 + 0x14, (ushort)(c.V1));
                }
                mem.WriteU16(c.A2 + 0x16, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 0xA, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 0x2E, (ushort)(c.A1));
                mem.WriteU16(c.A2 + 0x22, (ushort)(c.A1));
                // After 8 calls, record 1 spans 0x68 to 0x98 and 0x87 to 0xB7, and record 2 spans
                // 0x68 to 0x98 and 0x97 to 0xC7.
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1;
                c.V0 = (int)c.A3 < 2 ? 1u : 0u;
            } while (c.V0 != 0);
            goto unfold_count;
            step_unfold:
            c.A3 = 0;
            c.A2 = 0x92490000;
            c.A1 = mem.ReadU16(c.S1 + 0x7C);
            c.A2 |= 0x2493;
            c.V0 = c.A1 + 1;
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            // The signed multiply-high, add, shift by 2 and sign correction below give A0 = 120*t
            // / 7, truncated. For t = 7: A0 = 840, HI = -360, (-360 + 840) >> 2 = 120, minus a
            // sign bit of 0, giving 120.
            long unfoldProduct = (long)(int)c.A0 * (long)(int)c.A2;
            c.LO = (uint)unfoldProduct;
            c.HI = (uint)(unfoldProduct >> 32);
            c.V0 = 0x80;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 0x80;
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            // A1 = 2t indexes four 8-entry halfword tables at 0x801822EC, 0x801822FC, 0x8018230C
            // and 0x8018231C, and each value read gets 0xA7 added.
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            c.A2 = mem.ReadU32(c.At + 0x6FEC);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            // Covers three records from the head's link. Record 1 takes +0x20 = 0x68 + A0, +0x2C =
            // 0x98 - A0, T1 in +0x14 and T0 in +0x8, which at t = 7 are 0xE0, 0x20, 0x20 and 0xE0.
            // Later records take the mirrored assignment.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A3 != 0)
                {
                    c.V0 = c.A0 + 0x68;
                }
                else
                {
                    // Record 1's third triple byte (through +0x2A) drops by 0x10 per call, so the
                    // 0x80 from step_pickup reaches 0 after 8 calls.
                    c.V0 = c.A0 + 0x68;
                    mem.WriteU16(c.A2 + 0x20, (ushort)(c.V0));
                    c.V0 = 0x98;
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU16(c.A2 + 0x14, (ushort)(c.T1));
                    mem.WriteU16(c.A2 + 0x8, (ushort)(c.T0));
                    mem.WriteU16(c.A2 + 0x2C, (ushort)(c.V0));
                    c.At = 0x80180000;
                    c.At += c.A1;
                    c.V0 = mem.ReadU16(c.At + 0x22FC);
                    c.V0 = c.V0 + 0xA7;
                    mem.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
                    mem.WriteU16(c.A2 + 0xA, (ushort)(c.V0));
                    c.V0 = mem.ReadU8(c.A2 + 0x2A);
                    c.At = 0x80180000;
                    c.At += c.A1;
                    c.V1 = mem.ReadU16(c.At + 0x22EC);
                    c.V0 = c.V0 - 0x10;
                    c.V1 = c.V1 + 0xA7;
                    mem.WriteU8(c.A2 + 0x2A, (byte)(c.V0));
                    mem.WriteU8(c.A2 + 0x1E, (byte)(c.V0));
                    goto unfold_next;
                }
                // Records 2 and 3 lower the second triple byte (through +0x11) in the same way and
                // use the 0x8018230C and 0x8018231C tables.
                mem.WriteU16(c.A2 + 0x8, (ushort)(c.V0));
                c.V0 = 0x98;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 0x14, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 0x2C, (ushort)(c.T1));
                mem.WriteU16(c.A2 + 0x20, (ushort)(c.T0));
                c.At = 0x80180000;
                c.At += c.A1;
                c.V0 = mem.ReadU16(c.At + 0x230C);
                c.V0 = c.V0 + 0xA7;
                mem.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 0xA, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2 + 0x11);
                c.At = 0x80180000;
                c.At += c.A1;
                c.V1 = mem.ReadU16(c.At + 0x231C);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 + 0xA7;
                mem.WriteU8(c.A2 + 0x11, (byte)(c.V0));
                mem.WriteU8(c.A2 + 0x5, (byte)(c.V0));
                unfold_next:
                mem.WriteU16(c.A2 + 0x2E, (ushort)(c.V1));
                mem.WriteU16(c.A2 + 0x22, (ushort)(c.V1));
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1;
                c.V0 = (int)c.A3 < 3 ? 1u : 0u;
            } while (c.V0 != 0);
            unfold_count:
            c.V0 = mem.ReadU16(c.S1 + 0x7C);
            c.V1 = 8;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0));
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != c.V1)
            {
                goto blink;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            mem.WriteU16(c.S1 + 0x7C, (ushort)(0));
            c.V0 = c.V0 + 1;
            store_step:
            mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
            goto blink;
            step_fade:
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A2 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 0x7E);
            c.V0 = 0x80;
            mem.WriteU16(c.A2 + 0x32, (ushort)(0));
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A2 + 0x8, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x7C);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x7C);
            // +0x7C was reset when the unfold ended, so the entity is destroyed on the call that
            // raises it to 0x61, the 97th.
            c.V0 = c.V0 < 0x61 ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto blink;
            }
            destroy:
            c.A0 = c.S1;
            c.RA = 0x801D0EA0;
            DestroyEntity_no4(c, m);
            goto epilogue;
            sparkle_spawn:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 0x1A;
            mem.WriteU16(c.A2 + 0x1A, (ushort)(c.V0));
            c.V0 = 0x1B1;
            mem.WriteU16(c.A2 + 0xE, (ushort)(c.V0));
            c.V0 = 0x10;
            mem.WriteU8(c.A2 + 0x30, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x18, (byte)(c.V0));
            c.V0 = 0x50;
            mem.WriteU8(c.A2 + 0x19, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0xD, (byte)(c.V0));
            c.V0 = 0x60;
            mem.WriteU8(c.A2 + 0x24, (byte)(0));
            mem.WriteU8(c.A2 + 0xC, (byte)(0));
            mem.WriteU8(c.A2 + 0x31, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x25, (byte)(c.V0));
            // Offsets dx and dy come from 8-entry halfword tables at 0x8018232C and 0x8018233C,
            // indexed by +0x82 & 7; for +0x82 = 10 the index is 2, read at byte offset 4.
            c.V1 = mem.ReadU16(c.S1 + 0x82);
            c.S0 = mem.ReadU16(c.S1 + 0x2);
            c.V1 = c.V1 & 7;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000;
            c.At += c.V1;
            // +0x8/+0x20 get (+0x2 + dx) - 6 and +0x14/+0x2C get (+0x2 + dx) + 6, so the sparkle
            // is 12 units wide around that point.
            c.V0 = mem.ReadU16(c.At + 0x232C);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6;
            c.V0 = c.V0 + 6;
            mem.WriteU16(c.A2 + 0x20, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 0x8, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 0x2C, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 0x14, (ushort)(c.V0));
            // +0xA/+0x16 and +0x22/+0x2E are set from +0x6 + dy in the same way.
            c.S0 = mem.ReadU16(c.S1 + 0x6);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V1 = mem.ReadU16(c.At + 0x233C);
            // All twelve triple bytes start at 0x80, and sparkle_update lowers them by 6 per call.
            c.V0 = 0x80;
            mem.WriteU8(c.A2 + 0x28, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x1C, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x10, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x4, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x29, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x1D, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x11, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x5, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x2A, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x1E, (byte)(c.V0));
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6;
            c.V1 = c.V1 + 6;
            mem.WriteU16(c.A2 + 0x16, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 0xA, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 0x2E, (ushort)(c.V1));
            mem.WriteU16(c.A2 + 0x22, (ushort)(c.V1));
            mem.WriteU8(c.A2 + 0x12, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x6, (byte)(c.V0));
            c.V0 = 0x7F;
            mem.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
            // +0x13 is zeroed as the age counter, and tag 0x37 marks the record as live for
            // sparkle_update.
            c.V0 = 0x37;
            mem.WriteU8(c.A2 + 0x13, (byte)(0));
            mem.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
            goto sparkle_advance;
            blink:
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 < 2 ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto sparkle_update;
            }
            // BlinkItem_no4 gets the entity and the halfword at 0x8003C998.
            c.A1 = 0x80040000;
            c.A1 = mem.ReadU16(c.A1 - 0x3668);
            c.A0 = c.S1;
            c.RA = 0x801D0FBC;
            BlinkItem_no4(c, m);
            // Follows three links from the head, so A2 is record 3; sparkles are placed only from
            // there on.
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.A3 = 2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.A2 = c.V1 + c.V0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1;
            } while ((int)c.A3 >= 0);
            // +0x80 is a countdown, and while it is non-zero sparkle_wait lowers it by one. At
            // zero, up to four records from record 3 are scanned for tag 8, and the first one
            // found is filled.
            c.V0 = mem.ReadU16(c.S1 + 0x80);
            if (c.V0 != 0)
            {
                c.A3 = 0;
                goto sparkle_wait;
            }
            c.A3 = 0;
            // Whether or not a free record was found, sparkle_advance reloads the countdown to 4.
            // Spawn attempts therefore happen every fifth call, as the countdown reads 4, 3, 2, 1,
            // 0.
            c.V1 = 8;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 0x32);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1;
                    goto sparkle_spawn;
                }
                c.A3 = c.A3 + 1;
                c.A2 = mem.ReadU32(c.A2);
                c.V0 = (int)c.A3 < 4 ? 1u : 0u;
            } while (c.V0 != 0);
            sparkle_advance:
            c.V0 = mem.ReadU16(c.S1 + 0x82);
            c.V1 = 4;
            mem.WriteU16(c.S1 + 0x80, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
            goto sparkle_update;
            sparkle_wait:
            c.V0 = mem.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
            sparkle_update:
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.A3 = 2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.A2 = c.V1 + c.V0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0)
            {
                c.A3 = 8;
            }
            else
            {
                c.A3 = 8;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A2 + 0x32);
                    if (c.V0 != c.A3)
                    {
                        // On three calls in four (+0x13 & 3 non-zero), +0x16 and +0x2E are
                        // decremented and +0xA and +0x22 take their old values. On the fourth,
                        // +0x2E/+0x22 drop by 2 and +0x20/+0x2C move one step inward, with +0x8
                        // and +0x14 taking the old values.
                        c.V0 = mem.ReadU8(c.A2 + 0x13);
                        c.V0 = c.V0 & 3;
                        if (c.V0 != 0)
                        {
                            c.V1 = mem.ReadU16(c.A2 + 0x16);
                            c.A0 = mem.ReadU16(c.A2 + 0x2E);
                            c.V0 = c.V1 - 1;
                            mem.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
                            c.V0 = c.A0 - 1;
                            mem.WriteU16(c.A2 + 0xA, (ushort)(c.V1));
                            mem.WriteU16(c.A2 + 0x2E, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 0x22, (ushort)(c.A0));
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.A2 + 0x2E);
                            c.V1 = mem.ReadU16(c.A2 + 0x20);
                            c.A0 = mem.ReadU16(c.A2 + 0x2C);
                            c.V0 = c.V0 - 2;
                            mem.WriteU16(c.A2 + 0x2E, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 0x22, (ushort)(c.V0));
                            c.V0 = c.V1 + 1;
                            mem.WriteU16(c.A2 + 0x20, (ushort)(c.V0));
                            c.V0 = c.A0 - 1;
                            mem.WriteU16(c.A2 + 0x8, (ushort)(c.V1));
                            mem.WriteU16(c.A2 + 0x2C, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 0x14, (ushort)(c.A0));
                        }
                        // Every triple byte drops by 6 per update, stored as bytes so values wrap.
                        c.V1 = mem.ReadU8(c.A2 + 0x28);
                        c.A0 = mem.ReadU8(c.A2 + 0x29);
                        c.V0 = mem.ReadU8(c.A2 + 0x13);
                        c.V1 = c.V1 - 6;
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.A2 + 0x13, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.A2 + 0x2A);
                        c.A1 = mem.ReadU8(c.A2 + 0x13);
                        c.A0 = c.A0 - 6;
                        mem.WriteU8(c.A2 + 0x28, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 0x1C, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 0x10, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 0x4, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 0x29, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 0x1D, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 0x11, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 0x5, (byte)(c.A0));
                        c.V0 = c.V0 - 6;
                        // When the incremented +0x13 reaches 0x11, the record is tagged 8 again
                        // and becomes free. That takes 17 updates, leaving the bytes at 0x80 - 102
                        // = 26.
                        c.A1 = (uint)(c.A1 < 0x11 ? 1 : 0);
                        mem.WriteU8(c.A2 + 0x2A, (byte)(c.V0));
                        mem.WriteU8(c.A2 + 0x1E, (byte)(c.V0));
                        mem.WriteU8(c.A2 + 0x12, (byte)(c.V0));
                        if (c.A1 != 0)
                        {
                            mem.WriteU8(c.A2 + 0x6, (byte)(c.V0));
                        }
                        else
                        {
                            mem.WriteU8(c.A2 + 0x6, (byte)(c.V0));
                            mem.WriteU16(c.A2 + 0x32, (ushort)(c.A3));
                        }
                    }
                    // The walk continues through every link until a null one, including records
                    // that are already free.
                    c.A2 = mem.ReadU32(c.A2);
                } while (c.A2 != 0);
            }
            epilogue:
            c.RA = mem.ReadU32(c.SP + 0x48);
            c.S5 = mem.ReadU32(c.SP + 0x44);
            c.S4 = mem.ReadU32(c.SP + 0x40);
            c.S3 = mem.ReadU32(c.SP + 0x3C);
            c.S2 = mem.ReadU32(c.SP + 0x38);
            c.S1 = mem.ReadU32(c.SP + 0x34);
            c.S0 = mem.ReadU32(c.SP + 0x30);
            c.SP += 0x50;
            return;
            banner_init:
            c.A0 = 0x80180000;
            c.A0 += 0xB98;
            c.RA = 0x801D1324;
            InitializeEntity_no4(c, m);
            c.V1 = 0x10000;
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.A0 = mem.ReadU16(c.S0 + 0x30);
            c.V0 |= c.V1;
            // A zero +0x30 gets the default 0x60, which banner_close uses as its call limit.
            c.V1 = 0x8000000;
            c.V0 ^= c.V1;
            if (c.A0 != 0)
            {
                mem.WriteU32(c.S0 + 0x34, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = 0x60;
                mem.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
            }
            // Allocates through the function stored at 0x8003C7B8 with A0 = 4 and A1 = 3.
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 3;
            c.RA = 0x801D1364;
            Dispatcher.Call(c, m, c.V0);
            // On -1 the step is reset to 0 so the next call retries; otherwise the index goes to
            // +0x64 and flag bit 0x800000 is set.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 0x2C, (ushort)(0));
                goto banner_epilogue;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            mem.WriteU32(c.S0 + 0x64, c.A0);
            c.V0 |= c.V1;
            // Every record in the new list gets tag 8.
            if (c.A1 == 0)
            {
                mem.WriteU32(c.S0 + 0x34, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = 8;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0);
            }
            // +0x7C points to two header bytes followed by text. The first byte goes to +0x80 and
            // the second to +0x82, and the pointer moves past them for banner_render.
            c.A0 = mem.ReadU32(c.S0 + 0x7C);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0x7C);
            c.V1 = mem.ReadU8(c.A0 + 1);
            c.V0 = c.V0 + 2;
            mem.WriteU32(c.S0 + 0x7C, c.V0);
            mem.WriteU16(c.S0 + 0x82, (ushort)(c.V1));
            goto banner_epilogue;
            banner_clear:
            c.A0 = c.SP + 0x20;
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 0x180;
            mem.WriteU16(c.SP + 0x22, (ushort)(c.V0));
            c.V0 = 0x40;
            mem.WriteU16(c.SP + 0x20, (ushort)(0));
            mem.WriteU16(c.SP + 0x24, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.A3 = 0;
            mem.WriteU16(c.SP + 0x26, (ushort)(c.V0));
            c.RA = 0x801D1428;
            SoTN_main.ClearImage(c, m);
            // Lays out the list around the centre (+0x2, +0x6), using half sizes of +0x80/2 and
            // +0x82/2.
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0)
            {
                c.A2 = 0;
            }
            else
            {
                c.A2 = 0;
                c.A0 = 0x80;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The head gets byte 6 at +7 and tag 8. It is placed at (x - w/2, y - h/2),
                    // and the low bytes of +0x80 and +0x82 are copied to +0x18/+0x19.
                    if (c.A2 != 0)
                    {
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        c.V0 = 6;
                        mem.WriteU8(c.A1 + 0x7, (byte)(c.V0));
                        c.V0 = 0x10;
                        mem.WriteU16(c.A1 + 0x1A, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 0x80);
                        c.V1 = mem.ReadU16(c.S0 + 0x2);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0x8, (ushort)(c.V1));
                        c.V0 = mem.ReadU16(c.S0 + 0x82);
                        c.V1 = mem.ReadU16(c.S0 + 0x6);
                        mem.WriteU8(c.A1 + 0xC, (byte)(0));
                        mem.WriteU8(c.A1 + 0xD, (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0xA, (ushort)(c.V1));
                        c.V0 = mem.ReadU8(c.S0 + 0x80);
                        mem.WriteU8(c.A1 + 0x18, (byte)(c.V0));
                        c.V1 = mem.ReadU8(c.S0 + 0x82);
                        c.V0 = 0x1A1;
                        mem.WriteU16(c.A1 + 0xE, (ushort)(c.V0));
                        c.V0 = 0x1FD;
                        mem.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
                        c.V0 = 8;
                        mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                        mem.WriteU8(c.A1 + 0x19, (byte)(c.V1));
                        goto banner_prim_next;
                    }
                    // Later records get byte 3, tag 0x11 and zeroed triples, with +0x8/+0x20 at x
                    // - w/2 - 4 and +0x14/+0x2C at x + w/2 + 4.
                    mem.WriteU8(c.A1 + 0x7, (byte)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 0x80);
                    c.V0 = mem.ReadU16(c.S0 + 0x2);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                    mem.WriteU16(c.A1 + 0x20, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 0x8, (ushort)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 0x80);
                    c.V0 = mem.ReadU16(c.S0 + 0x2);
                    mem.WriteU8(c.A1 + 0x28, (byte)(0));
                    mem.WriteU8(c.A1 + 0x1C, (byte)(0));
                    mem.WriteU8(c.A1 + 0x10, (byte)(0));
                    mem.WriteU8(c.A1 + 0x4, (byte)(0));
                    mem.WriteU8(c.A1 + 0x29, (byte)(0));
                    mem.WriteU8(c.A1 + 0x1D, (byte)(0));
                    mem.WriteU8(c.A1 + 0x11, (byte)(0));
                    mem.WriteU8(c.A1 + 0x5, (byte)(0));
                    mem.WriteU8(c.A1 + 0x2A, (byte)(0));
                    mem.WriteU8(c.A1 + 0x1E, (byte)(0));
                    mem.WriteU8(c.A1 + 0x12, (byte)(0));
                    mem.WriteU8(c.A1 + 0x6, (byte)(0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                    mem.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));
                    c.V0 = 1;
                    // Record 1 puts all four rows at y - h/2 - 4 and sets the third triple byte to
                    // 0x80; every other record uses y + h/2 + 4 and the second byte. Example: x
                    // 0x80, y 0x60, +0x80 0x40, +0x82 0x10 gives 0x5C and 0xA4, record 1 at 0x54
                    // and the others at 0x6C.
                    if (c.A2 == c.V0)
                    {
                        c.V1 = mem.ReadU16(c.S0 + 0x82);
                        c.V0 = mem.ReadU16(c.S0 + 0x6);
                        mem.WriteU8(c.A1 + 0x2A, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x1E, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x12, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x6, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.S0 + 0x82);
                        c.V0 = mem.ReadU16(c.S0 + 0x6);
                        mem.WriteU8(c.A1 + 0x29, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x11, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x5, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4;
                    }
                    mem.WriteU16(c.A1 + 0x2E, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 0x22, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 0xA, (ushort)(c.V0));
                    c.V0 = 0x1FC;
                    mem.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
                    c.V0 = 0x11;
                    mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                    banner_prim_next:
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.A2 = c.A2 + 1;
            }
            // The step advances once the whole list has been rewritten.
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 1;
            goto banner_store_step;
            banner_render:
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.V1 = mem.ReadU16(c.S0 + 0x82);
            c.V0 = c.V0 >> 1;
            long areaProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)areaProduct;
            c.HI = (uint)(areaProduct >> 32);
            c.S2 = 0x80080000;
            c.S2 -= 0x101C;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 0x7C);
            c.A2 = 0;
            c.V0 = c.LO;
            // A product of zero or less skips the clear; inside the loop, the product is
            // recomputed from +0x80 and +0x82 on every pass.
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.SP + 0x28, (ushort)(0));
            }
            else
            {
                mem.WriteU16(c.SP + 0x28, (ushort)(0));
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, (byte)(0));
                    c.V0 = mem.ReadU16(c.S0 + 0x80);
                    c.V1 = mem.ReadU16(c.S0 + 0x82);
                    c.V0 = c.V0 >> 1;
                    long clearProduct = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)clearProduct;
                    c.HI = (uint)(clearProduct >> 32);
                    c.A2 = c.A2 + 1;
                    c.V0 = c.LO;
                    c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1;
                }
                c.S1 = c.S1 + 1;
                c.S1 = c.S2;
            }
            // Draws the text at +0x7C until a zero byte.
            c.S3 = 1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 == 0)
                {
                    c.A1 = 0;
                    break;
                }
                c.A1 = 0;
                // A byte of 1 is consumed without drawing. It resets the SP+0x28 halfword and
                // moves S1 to the buffer plus +0x80 * 8, which is 16 rows of +0x80/2 bytes past
                // the start.
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 0x28;
                }
                else
                {
                    c.A1 = c.SP + 0x28;
                    c.V0 = mem.ReadU16(c.S0 + 0x80);
                    c.A0 = c.A0 + 1;
                    mem.WriteU16(c.SP + 0x28, (ushort)(0));
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // Other bytes go to BlitChar_no4, with the row length +0x80/2 in A3; it returns
                // the next text pointer.
                c.A3 = mem.ReadU16(c.S0 + 0x80);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801D1674;
                BlitChar_no4(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with LoadTPage at y 0x180, width +0x80 and height +0x82, with 0
            // in A1; banner_next_step then resets +0x86 and advances the step.
            c.A0 = c.S2;
            c.V0 = 0x180;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.A2 = 0;
            mem.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.A3 = 0;
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x801D16A4;
            SoTN_main.LoadTPage(c, m);
            goto banner_next_step;
            banner_grow:
            c.V0 = mem.ReadU16(c.S0 + 0x86);
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            c.A1 = mem.ReadU32(c.At + 0x6FEC);
            if (c.A1 == 0)
            {
                c.A2 = 0;
            }
            else
            {
                c.A2 = 0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A2 == 0)
                    {
                        // Record 1 moves +0x22/+0x2E to +0xA + d and lowers its third triple byte
                        // by 0x10.
                        c.V0 = mem.ReadU16(c.S0 + 0x82);
                        c.V1 = mem.ReadU16(c.S0 + 0x86);
                        c.V0 = c.V0 + 8;
                        long growTop = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)growTop;
                        c.HI = (uint)(growTop >> 32);
                        c.V0 = c.LO;
                        // Adding 7 to a negative product before the arithmetic shift makes it
                        // round toward zero, like a signed division by 8.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0xA);
                        c.A0 = mem.ReadU8(c.A1 + 0x12);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10;
                        mem.WriteU16(c.A1 + 0x2E, (ushort)(c.V1));
                        mem.WriteU16(c.A1 + 0x22, (ushort)(c.V1));
                        mem.WriteU8(c.A1 + 0x12, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x6, (byte)(c.A0));
                    }
                    else
                    {
                        // Later records move +0xA/+0x16 to +0x22 - d and lower their second triple
                        // byte by 0x10. At +0x86 = 8, d = +0x82 + 8, so with height 0x10 record 1
                        // reaches from 0x54 to 0x6C.
                        c.V0 = mem.ReadU16(c.S0 + 0x82);
                        c.V1 = mem.ReadU16(c.S0 + 0x86);
                        c.V0 = c.V0 + 8;
                        long growBottom = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)growBottom;
                        c.HI = (uint)(growBottom >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0x22);
                        c.A0 = mem.ReadU8(c.A1 + 0x29);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10;
                        mem.WriteU16(c.A1 + 0x16, (ushort)(c.V1));
                        mem.WriteU16(c.A1 + 0xA, (ushort)(c.V1));
                        mem.WriteU8(c.A1 + 0x29, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.A2 = c.A2 + 1;
            }
            // Fewer than 8 calls leave the step unchanged.
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = 8;
            if (c.V1 != c.V0)
            {
                goto banner_epilogue;
            }
            banner_next_step:
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            mem.WriteU16(c.S0 + 0x86, (ushort)(0));
            c.V0 = c.V0 + 1;
            banner_store_step:
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            goto banner_epilogue;
            banner_close:
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            // Clears the head record's +0x32 tag; 0x701E is 0x6FEC + 0x32.
            mem.WriteU16(c.At + 0x701E, (ushort)(0));
            c.V0 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            // +0x86 was reset to 0 when the grow step ended. The entity is destroyed once +0x86
            // exceeds +0x30, so with the 0x60 default the 97th call destroys it.
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801D1808;
                DestroyEntity_no4(c, m);
            }
            banner_epilogue:
            c.RA = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP += 0x50;
        }
    }
}
