/*
 * Runs one frame of a state machine for the object whose address arrives in A0, working directly
 * on a CPU register context and emulated memory. The halfword at object+0x2C is the step: steps
 * below 10 are sent through a table of code addresses to a handler, and steps 10 and up go
 * straight to a shared tail. The handlers set up a chain of 52-byte records found through the
 * index at object+0x64, build and upload a pixel buffer with BlitChar_dai and LoadTPage, and then
 * animate that chain over later frames. The shared tail then fills free records from the chain and
 * ages them. Fields at object+0x7C, +0x7E, +0x80, +0x82 and +0x86 carry counters from one frame to
 * the next, so each step relies on values the earlier steps left there.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_dai
    {
        /// <summary>
        /// Entry point for one update. The object pointer comes in A0, and callers reach it with
        /// the usual register conventions. It reserves 0x50 bytes of stack: saved registers at
        /// SP+0x30..0x48, a four-halfword rectangle at SP+0x20, a halfword pen position at SP+0x28,
        /// and the fifth to seventh call arguments at SP+0x10..0x18.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_dai_Impl(CpuContext c, IMemory m)
        {
            // Typed view used for every load and store here. The untyped m is still what gets
            // passed on to callees and Dispatcher.
            var mem = (PSMemory)m;
            // Opens the frame. The later stores save the callee-saved registers and RA so they can
            // be put back on exit, and S1 is saved before A0 overwrites it.
            c.SP = c.SP - 0x50u;
            mem.WriteU32(c.SP + 0x34u, c.S1);
            // S1 holds the object address for the whole first group of handlers and the shared
            // tail. Every +offset field in that code is relative to it.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x48u, c.RA);
            mem.WriteU32(c.SP + 0x44u, c.S5);
            mem.WriteU32(c.SP + 0x40u, c.S4);
            mem.WriteU32(c.SP + 0x3Cu, c.S3);
            mem.WriteU32(c.SP + 0x38u, c.S2);
            mem.WriteU32(c.SP + 0x30u, c.S0);
            // The halfword at +0x30 is read before the step. Its low 15 bits (S4) select an entry
            // in a byte table at 0x80097964 and a 16-byte record in the table pointed to by
            // 0x8003C850.
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
            // Step 0 needs no further checks and falls through to the range test below with V1
            // still 0.
            if (c.V1 == 0x0u)
            {
                c.S4 = c.V0 & 0x7FFFu;
            }
            else
            {
                c.S4 = c.V0 & 0x7FFFu;
                // For steps 1 to 4, a nonzero byte at +0x48 forces the step to 5. The new value is
                // stored and reloaded into V1, so the table lookup below uses 5. Steps 5 to 9 skip
                // this check and go straight to l0.
                c.V0 = (c.V1 < 0x5u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = (c.V1 < 0xAu) ? 1u : 0u;
                    goto l0;
                }
                c.V0 = (c.V1 < 0xAu) ? 1u : 0u;
                c.V0 = mem.ReadU8(c.S1 + 0x48u);
                if (c.V0 == 0x0u)
                {
                    c.V0 = 0x5u;
                }
                else
                {
                    c.V0 = 0x5u;
                    mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
                }
            }
            // V0 is 1 only when the step is below 10. That is the table's range: 10 four-byte
            // entries.
            c.V0 = (c.V1 < 0xAu) ? 1u : 0u;
            l0:
            if (c.V0 == 0x0u)
            {
                // Steps 10 and up run no step handler this frame and go straight to the shared
                // tail at l19.
                c.V0 = c.V1 << 2;
                goto l19;
            }
            // The handler address comes from 0x801C0090 + step*4. For example, step 3 reads the
            // word at 0x801C009C.
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x90u);
            // Each value the table can hold is matched to a label in this method, so control stays
            // local instead of leaving through a real indirect jump.
            switch (c.V0)
            {
                case 0x801CC0F0u: goto l1;
                case 0x801CC2C0u: goto l5;
                case 0x801CC320u: goto l6;
                case 0x801CC4E0u: goto l10;
                case 0x801CC5A8u: goto l11;
                case 0x801CC658u: goto l12;
                case 0x801CC7D0u: goto l16;
                case 0x801CC930u: goto l19;
                case 0x801CCCACu: goto l24;
                case 0x801CCD90u: goto l25;
                case 0x801CCF6Cu: goto l27;
                case 0x801CD044u: goto l28;
                case 0x801CD148u: goto l31;
            }
            // Unrecognized jump table jr - switch on v0
            Dispatcher.Call(c, m, c.V0);
            // A table value outside this list is called through Dispatcher, and the method then
            // returns without running either register-restore sequence.
            return;
            // Setup step. If bit 0 of the byte at 0x80097964 + parameter is set, the object skips
            // all setup and goes straight to the teardown call at l17.
            l1:
            c.V0 = c.S4 & 0xFFFFu;
            c.At = 0x80090000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 0x7964u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0u) goto l17;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x944;
            c.S0 = 0x0u;
            c.RA = 0x801CC120u;
            // InitializeEntity_dai receives the object in S1 and a data pointer, 0x80180944, in
            // A0. S0 is zeroed first because it becomes the slot counter below.
            InitializeEntity_dai(c, m);
            // S5 points to a halfword slot array at 0x801DB3C4. A zero entry marks a free slot,
            // and this object claims one by writing 0x10 into it.
            c.S5 = 0x801E0000u;
            c.S5 = c.S5 - 0x4C3Cu;
            c.V0 = c.S0 << 16;
            // Linear search for the first zero slot, from index 0 to 30. It stops at the first
            // free one, or with S0 = 31 if all 31 are taken.
            while (true)
            {
                Interrupts.Poll(c, m);
                // Shifting S0 left 16 and then arithmetically right 15 gives the sign-extended
                // index times 2, the byte offset of a halfword entry. For example, S0 = 5 gives
                // offset 10.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = mem.ReadU16(c.V0);
                if (c.V0 == 0x0u)
                {
                    c.V0 = c.S0 + 0x1u;
                    goto l2;
                }
                c.V0 = c.S0 + 0x1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The bound is 0x1F. When index 30 is also in use, S0 becomes 31 and the loop
                // exits with no slot found.
                c.V0 = ((int)c.V0 < 0x1F) ? 1u : 0u;
                if (c.V0 == 0x0u)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            l2:
            c.V0 = c.S0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            // S3 keeps the signed slot index. When it is 31 or more, no slot was found and the
            // code takes the reset path at 147.
            c.V0 = ((int)c.S3 < 0x1F) ? 1u : 0u;
            if (c.V0 == 0x0u)
            {
                c.A0 = 0x4u;
            }
            else
            {
                c.A0 = 0x4u;
                c.V0 = 0x80040000u;
                // Calls the routine whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = 7.
                // Its V0 result is narrowed to a signed 16-bit record index in S2, and -1 means no
                // chain could be obtained.
                c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x7u;
                c.RA = 0x801CC184u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S2 != c.V0)
                {
                    c.V1 = 0x800000u;
                    goto l3;
                }
                c.V1 = 0x800000u;
            }
            // Failure, either no free slot or no chain: the step goes back to 0 so setup is tried
            // again next frame, and the method returns through l23.
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)0);
            goto l23;
            // Success path. It records the chain index at +0x64, the slot index at +0x8C, and sets
            // bit 0x800000 in the flag word at +0x34.
            l3:
            c.V0 = mem.ReadU32(c.S1 + 0x34u);
            mem.WriteU32(c.S1 + 0x64u, c.S2);
            mem.WriteU16(c.S1 + 0x8Cu, (ushort)c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34u, c.V0);
            // Claims the found slot by writing 0x10 into S5[slot].
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x10u;
            mem.WriteU16(c.V0, (ushort)c.V1);
            // Looks up this parameter's 16-byte record in the table pointed to by 0x8003C850. Its
            // halfwords at +8 and +0xA, together with the slot index in A2, are passed to the
            // routine stored at 0x8003C82C.
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 0x37B0u);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 0x8u);
            c.A1 = mem.ReadU16(c.V0 + 0xAu);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37D4u);
            c.A2 = c.S3;
            c.RA = 0x801CC1F0u;
            Dispatcher.Call(c, m, c.V0);
            // Scales the index by 52 in steps: S2*3, then *12, then *13, then *52. For example,
            // index 2 gives 104, so the record is at 0x80086FEC + 104.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            // The list walk only runs when the computed record address is nonzero. Each pass then
            // follows the word at offset 0 to the next record until it reads 0.
            if (c.A2 == 0x0u)
            {
                c.A3 = 0x0u;
            }
            else
            {
                c.A3 = 0x0u;
                c.T3 = 0x8u;
                c.T2 = 0x1Au;
                // Values are derived from the slot number. For S0 = 10: +0xE gets 0x1DA; (10&7)<<4
                // = 0x20, so T0 = 0x21 and A1 = 0x2F; (10&0x18)<<1 = 0x10, so A0 = 0x91 and V1 =
                // 0x9F.
                c.T1 = c.S0 + 0x1D0u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 0x7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 0x1u;
                c.A1 = c.V0 | 0xFu;
                c.V1 = c.V1 & 0x18u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 0x81u;
                c.V1 = c.V1 | 0x8Fu;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Only the first record in the chain gets the slot-based fields and a +0x32 of
                    // 6. Every later record just gets +0x32 = 8, the value the shared tail treats
                    // as free.
                    if (c.A3 == 0x0u)
                    {
                        c.V0 = 0x6u;
                    }
                    else
                    {
                        c.V0 = 0x6u;
                        mem.WriteU16(c.A2 + 0x32u, (ushort)c.T3);
                        goto l4;
                    }
                    mem.WriteU16(c.A2 + 0x1Au, (ushort)c.T2);
                    mem.WriteU16(c.A2 + 0xEu, (ushort)c.T1);
                    mem.WriteU8(c.A2 + 0x24u, (byte)c.T0);
                    mem.WriteU8(c.A2 + 0xCu, (byte)c.T0);
                    mem.WriteU8(c.A2 + 0x30u, (byte)c.A1);
                    mem.WriteU8(c.A2 + 0x18u, (byte)c.A1);
                    mem.WriteU8(c.A2 + 0x19u, (byte)c.A0);
                    mem.WriteU8(c.A2 + 0xDu, (byte)c.A0);
                    mem.WriteU8(c.A2 + 0x31u, (byte)c.V1);
                    mem.WriteU8(c.A2 + 0x25u, (byte)c.V1);
                    mem.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
                    l4:
                    c.V0 = 0x7Eu;
                    // Every record in the chain, first or not, gets 0x7E at +0x26 before the walk
                    // moves on.
                    mem.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    c.A2 = mem.ReadU32(c.A2);
                    if (c.A2 == 0x0u) break;
                    c.A3 = c.A3 + 0x1;
                    continue;
                }
                c.A3 = c.A3 + 0x1;
            }
            // Sets up motion. The halfword at +0x4 gets 0x8000, +0xC starts at 0x4000, the
            // countdown at +0x90 starts at 64 (0x40), and +0x94 holds a step of -0x200 per frame.
            // The step at +0x2C is not changed here.
            c.V0 = 0xFFFF8000u;
            mem.WriteU16(c.S1 + 0x4u, (ushort)c.V0);
            c.V0 = 0x4000u;
            mem.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = 0x40u;
            mem.WriteU16(c.S1 + 0x90u, (ushort)c.V0);
            c.V0 = 0xFFFFFE00u;
            mem.WriteU32(c.S1 + 0x94u, c.V0);
            goto l19;
            // Oscillation step. Each frame adds the signed step at +0x94 to +0xC. When the
            // 64-frame countdown at +0x90 reaches zero it is reloaded and the step is negated.
            // From 0x4000 with step -0x200, 64 frames bring +0xC to -0x4000, and then it climbs
            // back.
            l5:
            c.V0 = mem.ReadU32(c.S1 + 0xCu);
            c.V1 = mem.ReadU16(c.S1 + 0x90u);
            c.A0 = mem.ReadU32(c.S1 + 0x94u);
            c.V1 = c.V1 - 0x1;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S1 + 0x90u, (ushort)c.V1);
            c.V1 = c.V1 & 0xFFFFu;
            if (c.V1 != 0u)
            {
                mem.WriteU32(c.S1 + 0xCu, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 0xCu, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 0x94u);
                c.V1 = 0x40u;
                mem.WriteU16(c.S1 + 0x90u, (ushort)c.V1);
                c.V0 = 0x0u - c.V0;
                mem.WriteU32(c.S1 + 0x94u, c.V0);
            }
            c.RA = 0x801CC300u;
            // After moving, the object rewrites 0x10 into its own slot. The slot index at +0x8C is
            // read as signed to form the halfword offset.
            MoveEntity_dai(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x8Cu);
            c.V1 = 0x10u;
            c.V0 = c.V0 << 1;
            c.At = 0x801E0000u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At - 0x4C3Cu, (ushort)c.V1);
            goto l19;
            // Passes the parameter and 0x2000 to the routine stored at 0x8003C848 before building
            // the next image.
            l6:
            c.S0 = c.S4 & 0xFFFFu;
            c.A0 = c.S0;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37B8u);
            c.A1 = 0x2000u;
            c.RA = 0x801CC33Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 < 0x16u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.SP + 0x20u;
            }
            else
            {
                c.A0 = c.SP + 0x20u;
                c.V0 = c.S0 < 0x14u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A1 = 0x0u;
                    goto l7;
                }
                c.A1 = 0x0u;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                c.V0 = mem.ReadU8(c.At + 0x7964u);
                c.V0 = c.V0 ^ 0x2u;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                mem.WriteU8(c.At + 0x7964u, (byte)c.V0);
            }
            c.A1 = 0x0u;
            // Sets flag 0x10000 at +0x34. It then fills the stack rectangle with halfwords 0,
            // 0x100, 0x40 and 0x10 (at SP+0x20, +0x22, +0x24, +0x26) and hands its address, plus
            // three zero arguments, to ClearImage.
            l7:
            c.A2 = 0x0u;
            c.A3 = 0x0u;
            c.V0 = mem.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x10000u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34u, c.V0);
            c.V0 = 0x100u;
            mem.WriteU16(c.SP + 0x22u, (ushort)c.V0);
            c.V0 = 0x40u;
            mem.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.V0 = 0x10u;
            mem.WriteU16(c.SP + 0x20u, (ushort)0);
            mem.WriteU16(c.SP + 0x26u, (ushort)c.V0);
            c.RA = 0x801CC3B0u;
            SoTN_main.ClearImage(c, m);
            // Walks exactly three records from the start of this object's chain. There is no null
            // check, so the chain must have at least three records.
            c.A3 = 0x0u;
            c.T0 = 0x10u;
            c.A0 = 0x80u;
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            c.A1 = 0xA7u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            do
            {
                Interrupts.Poll(c, m);
                // Record 0 gets a fixed setup: 6 at +0x7, 0x10 at +0x8 and +0x1A, 0xA0 at +0xA,
                // 0x1A1 at +0xE, 0x1FE at +0x26 and 8 at +0x32.
                if (c.A3 != 0x0u)
                {
                    c.V0 = 0x3u;
                }
                else
                {
                    c.V0 = 0x3u;
                    c.V0 = 0x6u;
                    mem.WriteU8(c.A2 + 0x7u, (byte)c.V0);
                    c.V0 = 0xA0u;
                    mem.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                    c.V0 = 0xF0u;
                    mem.WriteU8(c.A2 + 0x18u, (byte)c.V0);
                    c.V0 = 0x1A1u;
                    mem.WriteU16(c.A2 + 0xEu, (ushort)c.V0);
                    c.V0 = 0x1FEu;
                    mem.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    c.V0 = 0x8u;
                    mem.WriteU16(c.A2 + 0x1Au, (ushort)c.T0);
                    mem.WriteU16(c.A2 + 0x8u, (ushort)c.T0);
                    mem.WriteU8(c.A2 + 0xCu, (byte)0);
                    mem.WriteU8(c.A2 + 0xDu, (byte)0);
                    mem.WriteU8(c.A2 + 0x19u, (byte)c.T0);
                    goto l9;
                }
                // Records 1 and 2 get 3 at +0x7. All four halfword pairs at 0x8/0x14/0x20/0x2C are
                // set to 0x80, and the four at 0xA/0x16/0x22/0x2E to 0xA7. Their byte triples
                // start zeroed.
                mem.WriteU8(c.A2 + 0x7u, (byte)c.V0);
                c.V0 = 0x1u;
                mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0x20u, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0x14u, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0x8u, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.A1);
                mem.WriteU16(c.A2 + 0x22u, (ushort)c.A1);
                mem.WriteU16(c.A2 + 0x16u, (ushort)c.A1);
                mem.WriteU16(c.A2 + 0xAu, (ushort)c.A1);
                mem.WriteU8(c.A2 + 0x28u, (byte)0);
                mem.WriteU8(c.A2 + 0x1Cu, (byte)0);
                mem.WriteU8(c.A2 + 0x10u, (byte)0);
                mem.WriteU8(c.A2 + 0x4u, (byte)0);
                mem.WriteU8(c.A2 + 0x29u, (byte)0);
                mem.WriteU8(c.A2 + 0x1Du, (byte)0);
                mem.WriteU8(c.A2 + 0x11u, (byte)0);
                mem.WriteU8(c.A2 + 0x5u, (byte)0);
                mem.WriteU8(c.A2 + 0x2Au, (byte)0);
                mem.WriteU8(c.A2 + 0x1Eu, (byte)0);
                mem.WriteU8(c.A2 + 0x12u, (byte)0);
                // Record 1 gets 0x80 in the bytes at 0x6/0x12/0x1E/0x2A, and record 2 gets it in
                // the bytes at 0x5/0x11/0x1D/0x29. Both then get 0x1FD at +0x26 and 0x11 at +0x32.
                if (c.A3 != c.V0)
                {
                    mem.WriteU8(c.A2 + 0x6u, (byte)0);
                }
                else
                {
                    mem.WriteU8(c.A2 + 0x6u, (byte)0);
                    mem.WriteU8(c.A2 + 0x2Au, (byte)c.A0);
                    mem.WriteU8(c.A2 + 0x1Eu, (byte)c.A0);
                    mem.WriteU8(c.A2 + 0x12u, (byte)c.A0);
                    mem.WriteU8(c.A2 + 0x6u, (byte)c.A0);
                    goto l8;
                }
                mem.WriteU8(c.A2 + 0x29u, (byte)c.A0);
                mem.WriteU8(c.A2 + 0x1Du, (byte)c.A0);
                mem.WriteU8(c.A2 + 0x11u, (byte)c.A0);
                mem.WriteU8(c.A2 + 0x5u, (byte)c.A0);
                l8:
                c.V0 = 0x1FDu;
                mem.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                c.V0 = 0x11u;
                l9:
                mem.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 0x1;
                c.V0 = (c.A3 < 0x3u) ? 1u : 0u;
            } while (c.V0 != 0u);
            // Advances the step by one through the shared store at l15.
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 0x1;
            goto l15;
            // Clears the 0xC00-byte buffer at 0x8007EFE4 and resets the pen halfword at SP+0x28 to
            // 0.
            l10:
            c.S0 = 0x0u;
            c.S3 = 0x80080000u;
            c.S3 = c.S3 - 0x101Cu;
            c.V0 = c.S3;
            c.A0 = 0x80180000u;
            c.A0 = mem.ReadU32(c.A0 + 0x1964);
            // The counter starts at 0xBFF and the loop exits once it goes negative. That gives
            // 0xBFF + 1 = 3072 byte writes, matching the 0xC00 size.
            c.A3 = 0xBFFu;
            mem.WriteU16(c.SP + 0x28u, (ushort)0);
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.V0, (byte)0);
                c.A3 = c.A3 - 0x1;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 0x1;
            }
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.SP + 0x28u, (ushort)0);
            // S2 = parameter*16, the offset of this parameter's record in the table pointed to by
            // 0x8003C850.
            c.S2 = c.S4 << 4;
            // Renders two zero-terminated byte strings in turn: first the one at the pointer
            // stored at 0x80181964, then the one whose pointer is the first word of the
            // parameter's record. S0 counts how many terminators have been seen.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 != 0u)
                {
                    c.A1 = c.SP + 0x28u;
                }
                else
                {
                    c.A1 = c.SP + 0x28u;
                    // The first terminator switches A0 to the second string. The second terminator
                    // ends the loop.
                    if (c.S0 != 0u)
                    {
                        c.S0 = 0x1u;
                        break;
                    }
                    else
                    {
                        c.S0 = 0x1u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37B0u);
                        c.V0 = c.S2 + c.V0;
                        c.A0 = mem.ReadU32(c.V0);
                        continue;
                    }
                }
                // BlitChar_dai gets the source in A0, the pen in A1, the buffer in A2 and 0xC0 in
                // A3. Its V0 result becomes the next read position, so it decides how many bytes
                // each character takes.
                c.A2 = c.S3;
                c.A3 = 0xC0u;
                c.RA = 0x801CC558u;
                BlitChar_dai(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with LoadTPage. A1 to A3 are 0, and the stack arguments are
            // 0x100, 0x180 and 0x10.
            c.A0 = c.S3;
            c.A1 = 0x0u;
            c.A2 = 0x0u;
            c.A3 = 0x0u;
            c.V0 = 0x100u;
            mem.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = 0x180u;
            mem.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = 0x10u;
            mem.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801CC58Cu;
            SoTN_main.LoadTPage(c, m);
            // The final pen position from SP+0x28 is kept at +0x7E for the later step at l16. The
            // frame counter at +0x7C is cleared and the step advances.
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            mem.WriteU16(c.S1 + 0x7Cu, (ushort)0);
            c.V1 = mem.ReadU16(c.SP + 0x28u);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x7Eu, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            goto l19;
            // Spreads two records apart over 8 frames. It starts from the word at the chain head,
            // so it uses the records after the first.
            l11:
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            c.A3 = 0x0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 0x6FECu);
            do
            {
                Interrupts.Poll(c, m);
                // In the first record handled, the edge at +0x20 moves by -3 and +0x2C by +3 each
                // frame. Over 8 frames, an edge starting at 0x80 ends at 0x68 and 0x98, the base
                // values used at l12.
                if (c.A3 == 0x0u)
                {
                    c.A0 = mem.ReadU16(c.A2 + 0x16u);
                    c.A1 = mem.ReadU16(c.A2 + 0x2Eu);
                    c.V0 = mem.ReadU16(c.A2 + 0x20u);
                    c.V1 = mem.ReadU16(c.A2 + 0x2Cu);
                    c.A0 = c.A0 - 0x4;
                    c.A1 = c.A1 + 0x2;
                    c.V0 = c.V0 - 0x3;
                    c.V1 = c.V1 + 0x3;
                    mem.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V1);
                }
                else
                {
                    // The second record handled moves +0x8 by -3 and +0x14 by +3, and its vertical
                    // halfwords by -2 and +4 instead of -4 and +2.
                    c.A0 = mem.ReadU16(c.A2 + 0x16u);
                    c.A1 = mem.ReadU16(c.A2 + 0x2Eu);
                    c.V0 = mem.ReadU16(c.A2 + 0x8u);
                    c.V1 = mem.ReadU16(c.A2 + 0x14u);
                    c.A0 = c.A0 - 0x2;
                    c.A1 = c.A1 + 0x4;
                    c.V0 = c.V0 - 0x3;
                    c.V1 = c.V1 + 0x3;
                    mem.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0x14u, (ushort)c.V1);
                }
                // The updated vertical values are copied to their paired offsets (+0xA and +0x22),
                // so each pair always holds the same value.
                mem.WriteU16(c.A2 + 0x16u, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0xAu, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.A1);
                mem.WriteU16(c.A2 + 0x22u, (ushort)c.A1);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 0x1;
                c.V0 = (c.A3 < 0x2u) ? 1u : 0u;
            } while (c.V0 != 0u);
            goto l14;
            // Uses the frame counter k at +0x7C, counting 0 to 7. V1 = (k+1)*12 sets T1 = 0x80 -
            // V1 and T0 = 0x80 + V1, and A0 = k*120.
            l12:
            c.A3 = 0x0u;
            c.A2 = 0x92490000u;
            c.A1 = mem.ReadU16(c.S1 + 0x7Cu);
            c.A2 = c.A2 | 0x2493u;
            c.V0 = c.A1 + 0x1;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            {
                // This signed multiply by 0x92492493 is followed by adding the dividend, an
                // arithmetic shift right by 2, and subtracting the sign bit. Together these give a
                // truncating signed division by 7, so A0 becomes k*120/7.
                long product = /* signed */(long)(int)c.A0 * /* signed */(long)(int)c.A2;
                c.LO = (uint)product; c.HI = (uint)(product >> 32);
            }
            c.V0 = 0x80u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 0x80u;
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            // k is doubled to index halfword tables at 0x80181968, 0x80181978, 0x80181988 and
            // 0x80181998, each of which is offset by 0xA7 when stored.
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 0x6FECu);
            // For k = 7: 840/7 = 120. So +0x20 reaches 0x68 + 120 = 0xE0 and +0x2C reaches 0x98 -
            // 120 = 0x20, while T0 = 0x80 + 96 = 0xE0.
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            do
            {
                Interrupts.Poll(c, m);
                // The first record handled gets its verticals from the 0x80181978 and 0x80181968
                // tables, and the others from 0x80181988 and 0x80181998. Each frame, one byte of
                // each record drops by 0x10, at +0x2A or +0x11, and is mirrored to +0x1E or +0x5.
                if (c.A3 != 0x0u)
                {
                    c.V0 = c.A0 + 0x68u;
                }
                else
                {
                    c.V0 = c.A0 + 0x68u;
                    mem.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                    c.V0 = 0x98u;
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU16(c.A2 + 0x14u, (ushort)c.T1);
                    mem.WriteU16(c.A2 + 0x8u, (ushort)c.T0);
                    mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V0 = mem.ReadU16(c.At + 0x1978);
                    c.V0 = c.V0 + 0xA7u;
                    mem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A2 + 0x2Au);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU16(c.At + 0x1968);
                    c.V0 = c.V0 - 0x10u;
                    c.V1 = c.V1 + 0xA7u;
                    mem.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                    mem.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                    goto l13;
                }
                mem.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                c.V0 = 0x98u;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.T1);
                mem.WriteU16(c.A2 + 0x20u, (ushort)c.T0);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = mem.ReadU16(c.At + 0x1988);
                c.V0 = c.V0 + 0xA7u;
                mem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.A2 + 0x11u);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU16(c.At + 0x1998);
                c.V0 = c.V0 - 0x10u;
                c.V1 = c.V1 + 0xA7u;
                mem.WriteU8(c.A2 + 0x11u, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x5u, (byte)c.V0);
                l13:
                mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V1);
                mem.WriteU16(c.A2 + 0x22u, (ushort)c.V1);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 0x1;
                c.V0 = (c.A3 < 0x3u) ? 1u : 0u;
            } while (c.V0 != 0u);
            // Counts frames in +0x7C. On the 8th frame the counter resets to 0 and the step
            // advances. Otherwise the step stays and the shared tail runs.
            l14:
            c.V0 = mem.ReadU16(c.S1 + 0x7Cu);
            c.V1 = 0x8u;
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 != c.V1)
            {
                goto l19;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            mem.WriteU16(c.S1 + 0x7Cu, (ushort)0);
            c.V0 = c.V0 + 0x1;
            l15:
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            goto l19;
            // Clears +0x32 on the chain's first record and sets its +0x8 to 0x80 minus the pen
            // width saved at +0x7E.
            l16:
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 0x7Eu);
            c.V0 = 0x80u;
            mem.WriteU16(c.A2 + 0x32u, (ushort)0);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x7Cu);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x7Cu);
            // The counter keeps rising from 0. Once it reaches 0x61 (97) the object is torn down
            // through l17 instead of going to the shared tail.
            c.V0 = (c.V0 < 0x61u) ? 1u : 0u;
            if (c.V0 != 0u) goto l19;
            // Teardown: calls the routine at 0x801C93A0 with the object in A0, then restores
            // registers and returns.
            l17:
            c.A0 = c.S1;
            c.RA = 0x801CC838u;
            Dispatcher.Call(c, m, 0x801C93A0u);
            goto l23;
            // Fills a free record found by the shared tail (+0x32 == 8). It sets fixed byte values
            // and clears the counter at +0x13 that the fade at l22 uses.
            l18:
            Interrupts.Poll(c, m);
            c.V0 = 0x1Au;
            mem.WriteU16(c.A2 + 0x1Au, (ushort)c.V0);
            c.V0 = 0x1B1u;
            mem.WriteU16(c.A2 + 0xEu, (ushort)c.V0);
            c.V0 = 0x10u;
            mem.WriteU8(c.A2 + 0x30u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x18u, (byte)c.V0);
            c.V0 = 0x50u;
            mem.WriteU8(c.A2 + 0x19u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0xDu, (byte)c.V0);
            c.V0 = 0x60u;
            mem.WriteU8(c.A2 + 0x24u, (byte)0);
            mem.WriteU8(c.A2 + 0xCu, (byte)0);
            mem.WriteU8(c.A2 + 0x31u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x25u, (byte)c.V0);
            // The low 3 bits of +0x82 pick one of 8 signed offsets from each of the tables at
            // 0x801819A8 and 0x801819B8. So eight successive fills cycle through 8 positions
            // around the halfwords at +0x2 and +0x6.
            c.V1 = mem.ReadU16(c.S1 + 0x82u);
            c.S0 = mem.ReadU16(c.S1 + 0x2u);
            c.V1 = c.V1 & 0x7u;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x19A8);
            // Each edge pair sits 6 on either side of the chosen point. With +0x2 = 100 and offset
            // 4, the pairs become 98 and 110.
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 0x6u;
            c.V0 = c.V0 + 0x6u;
            mem.WriteU16(c.A2 + 0x20u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x8u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
            mem.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
            c.S0 = mem.ReadU16(c.S1 + 0x6u);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 0x19B8);
            c.V0 = 0x80u;
            mem.WriteU8(c.A2 + 0x28u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x1Cu, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x10u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x4u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x29u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x1Du, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x11u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x5u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 0x6u;
            c.V1 = c.V1 + 0x6u;
            mem.WriteU16(c.A2 + 0x16u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0xAu, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V1);
            mem.WriteU16(c.A2 + 0x22u, (ushort)c.V1);
            mem.WriteU8(c.A2 + 0x12u, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x6u, (byte)c.V0);
            // Sets +0x32 to 0x37 rather than 8, so this record counts as in use until the fade
            // hands it back.
            c.V0 = 0x7Fu;
            mem.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
            c.V0 = 0x37u;
            mem.WriteU8(c.A2 + 0x13u, (byte)0);
            mem.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
            goto l20;
            // Shared tail. Steps 0 and 1 skip the spawning part and go straight to the fade at
            // l22.
            l19:
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = (c.V0 < 0x2u) ? 1u : 0u;
            if (c.V0 == 0x0u)
            {
                goto l22;
            }
            // Calls the routine at 0x801CB730 with the object in A0 and the halfword at 0x8003C998
            // in A1.
            c.A1 = 0x80040000u;
            c.A1 = mem.ReadU16(c.A1 - 0x3668u);
            c.A0 = c.S1;
            c.RA = 0x801CC954u;
            Dispatcher.Call(c, m, 0x801CB730u);
            c.V0 = mem.ReadU32(c.S1 + 0x64u);
            // The counter runs 2, 1, 0 and stops at -1, so it takes three next-links. A2 ends on
            // the fourth record of the chain, and the records before it are left out of spawning
            // and fading.
            c.A3 = 0x2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 0x1;
            } while ((int)c.A3 >= 0);
            // While the timer at +0x80 is nonzero it just counts down at l21. Only at zero does
            // the code look for a record to fill.
            c.V0 = mem.ReadU16(c.S1 + 0x80u);
            if (c.V0 == 0u)
            {
                c.A3 = 0x0u;
            }
            else
            {
                c.A3 = 0x0u;
                goto l21;
            }
            c.A3 = 0x0u;
            // Checks at most four records from A2. The first one whose +0x32 is 8 goes to l18. If
            // none is found, the code still falls into l20, so the timer and counter are reset
            // either way.
            c.V1 = 0x8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 0x32u);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 0x1;
                    goto l18;
                }
                else
                {
                    c.A3 = c.A3 + 0x1;
                    c.A2 = mem.ReadU32(c.A2);
                    c.V0 = (c.A3 < 0x4u) ? 1u : 0u;
                    continue;
                }
            } while (c.V0 != 0u);
            // Reloads the timer with 4 and bumps +0x82. With 4 frames of countdown between tries,
            // a fill is attempted once every 5 frames.
            l20:
            c.V0 = mem.ReadU16(c.S1 + 0x82u);
            c.V1 = 0x4u;
            mem.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
            goto l22;
            l21:
            c.V0 = mem.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 - 0x1;
            mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            // Fade pass. It starts again at the fourth record and visits every record until a
            // next-link of 0. It skips records marked 8.
            l22:
            c.V0 = mem.ReadU32(c.S1 + 0x64u);
            c.A3 = 0x2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 0x1;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0u)
            {
                c.A3 = 0x8u;
            }
            else
            {
                c.A3 = 0x8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A2 + 0x32u);
                    if (c.V0 != c.A3)
                    {
                        c.V0 = mem.ReadU8(c.A2 + 0x13u);
                        c.V0 = c.V0 & 0x3u;
                        // Uses +0x13 mod 4. On three of every four frames, the halfwords at +0x16
                        // and +0x2E drop by 1 and the old values move into +0xA and +0x22. On the
                        // fourth frame, +0x2E/+0x22 drop by 2 and +0x20/+0x2C close in by 1, with
                        // the old values moved into +0x8 and +0x14.
                        if (c.V0 != 0u)
                        {
                            c.V1 = mem.ReadU16(c.A2 + 0x16u);
                            c.A0 = mem.ReadU16(c.A2 + 0x2Eu);
                            c.V0 = c.V1 - 0x1;
                            mem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                            c.V0 = c.A0 - 0x1;
                            mem.WriteU16(c.A2 + 0xAu, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x22u, (ushort)c.A0);
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.A2 + 0x2Eu);
                            c.V1 = mem.ReadU16(c.A2 + 0x20u);
                            c.A0 = mem.ReadU16(c.A2 + 0x2Cu);
                            c.V0 = c.V0 - 0x2;
                            mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x22u, (ushort)c.V0);
                            c.V0 = c.V1 + 0x1;
                            mem.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                            c.V0 = c.A0 - 0x1;
                            mem.WriteU16(c.A2 + 0x8u, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x14u, (ushort)c.A0);
                        }
                        // The three bytes at +0x28, +0x29 and +0x2A each drop by 6 and are copied
                        // to their three mirrored offsets. +0x13 counts the frames.
                        c.V1 = mem.ReadU8(c.A2 + 0x28u);
                        c.A0 = mem.ReadU8(c.A2 + 0x29u);
                        c.V0 = mem.ReadU8(c.A2 + 0x13u);
                        c.V1 = c.V1 - 0x6u;
                        c.V0 = c.V0 + 0x1;
                        mem.WriteU8(c.A2 + 0x13u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 + 0x2Au);
                        c.A1 = mem.ReadU8(c.A2 + 0x13u);
                        c.A0 = c.A0 - 0x6u;
                        mem.WriteU8(c.A2 + 0x28u, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x1Cu, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x10u, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x4u, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x29u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x1Du, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x11u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x5u, (byte)c.A0);
                        c.V0 = c.V0 - 0x6u;
                        // Once +0x13 reaches 0x11, the record is marked 8 again and can be
                        // refilled. A fill that started at 0x80 has had 17 drops of 6, leaving
                        // 0x80 - 102 = 0x1A.
                        c.A1 = (c.A1 < 0x11u) ? 1u : 0u;
                        mem.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x12u, (byte)c.V0);
                        if (c.A1 != 0u)
                        {
                            mem.WriteU8(c.A2 + 0x6u, (byte)c.V0);
                        }
                        else
                        {
                            mem.WriteU8(c.A2 + 0x6u, (byte)c.V0);
                            mem.WriteU16(c.A2 + 0x32u, (ushort)c.A3);
                        }
                    }
                    c.A2 = mem.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
            // Normal exit: reloads RA and S0 to S5 from the offsets they were saved to on entry,
            // and releases the 0x50-byte frame.
            l23:
            c.RA = mem.ReadU32(c.SP + 0x48u);
            c.S5 = mem.ReadU32(c.SP + 0x44u);
            c.S4 = mem.ReadU32(c.SP + 0x40u);
            c.S3 = mem.ReadU32(c.SP + 0x3Cu);
            c.S2 = mem.ReadU32(c.SP + 0x38u);
            c.S1 = mem.ReadU32(c.SP + 0x34u);
            c.S0 = mem.ReadU32(c.SP + 0x30u);
            c.SP = c.SP + 0x50u;
            return;
            // The handlers from here to the end work on the object whose address is in S0, not S1,
            // and leave through the separate restore at l32.
            l24:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x944;
            c.RA = 0x801CCCBCu;
            InitializeEntity_dai(c, m);
            // Sets flag 0x10000 and toggles flag 0x8000000 in +0x34. If +0x30 is zero it gets a
            // default of 0x60, which l31 later compares against.
            c.V1 = 0x10000u;
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.A0 = mem.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u)
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 0x60u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            }
            // Asks the routine stored at 0x8003C7B8 for a chain with A0 = 4 and A1 = 3. A result
            // of -1 resets the step to 0 and exits.
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x3u;
            c.RA = 0x801CCCFCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 0x2Cu, (ushort)0);
                goto l32;
            }
            // Computes the same 52-byte stride as in setup, then stores the index at +0x64 and
            // sets bit 0x800000 in +0x34.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            mem.WriteU32(c.S0 + 0x64u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u)
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 0x8u;
                // Marks every record in the new chain with 8 at +0x32, walking next-links until
                // one reads 0.
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // +0x7C holds a byte pointer. Its first two bytes are copied to +0x80 and +0x82, and
            // the pointer is moved past them, so later steps read the rest from +0x7C.
            c.A0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 0x80u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.V1 = mem.ReadU8(c.A0 + 0x1u);
            c.V0 = c.V0 + 0x2u;
            mem.WriteU32(c.S0 + 0x7Cu, c.V0);
            mem.WriteU16(c.S0 + 0x82u, (ushort)c.V1);
            goto l32;
            // Uses the stack rectangle with halfwords 0, 0x180, 0x40 and the +0x82 value, and
            // passes it with three zero arguments to ClearImage.
            l25:
            c.A0 = c.SP + 0x20u;
            c.A1 = 0x0u;
            c.A2 = 0x0u;
            c.V0 = 0x180u;
            mem.WriteU16(c.SP + 0x22u, (ushort)c.V0);
            c.V0 = 0x40u;
            mem.WriteU16(c.SP + 0x20u, (ushort)0);
            mem.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82u);
            c.A3 = 0x0u;
            mem.WriteU16(c.SP + 0x26u, (ushort)c.V0);
            c.RA = 0x801CCDC0u;
            SoTN_main.ClearImage(c, m);
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u)
            {
                c.A2 = 0x0u;
            }
            else
            {
                c.A2 = 0x0u;
                c.A0 = 0x80u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The first record is placed at (+0x2 - (+0x80 >> 1), +0x6 - (+0x82 >> 1)).
                    // The low bytes of +0x80 and +0x82 go into +0x18 and +0x19, and +0x32 is set
                    // to 8.
                    if (c.A2 != 0x0u)
                    {
                        c.V0 = 0x3u;
                    }
                    else
                    {
                        c.V0 = 0x3u;
                        c.V0 = 0x6u;
                        mem.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                        c.V0 = 0x10u;
                        mem.WriteU16(c.A1 + 0x1Au, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 0x80u);
                        c.V1 = mem.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0x8u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x6u);
                        mem.WriteU8(c.A1 + 0xCu, (byte)0);
                        mem.WriteU8(c.A1 + 0xDu, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        c.V0 = mem.ReadU8(c.S0 + 0x80u);
                        mem.WriteU8(c.A1 + 0x18u, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 0x82u);
                        c.V0 = 0x1A1u;
                        mem.WriteU16(c.A1 + 0xEu, (ushort)c.V0);
                        c.V0 = 0x1FDu;
                        mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                        c.V0 = 0x8u;
                        mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                        mem.WriteU8(c.A1 + 0x19u, (byte)c.V1);
                        goto l26;
                    }
                    // The other records get horizontal edges 4 beyond half of +0x80 on each side
                    // of +0x2. For +0x2 = 0x80 and +0x80 = 0x40, that gives 0x5C and 0xA4.
                    mem.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 0x80u);
                    c.V0 = mem.ReadU16(c.S0 + 0x2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x4u;
                    mem.WriteU16(c.A1 + 0x20u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x8u, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 0x80u);
                    c.V0 = mem.ReadU16(c.S0 + 0x2u);
                    mem.WriteU8(c.A1 + 0x28u, (byte)0);
                    mem.WriteU8(c.A1 + 0x1Cu, (byte)0);
                    mem.WriteU8(c.A1 + 0x10u, (byte)0);
                    mem.WriteU8(c.A1 + 0x4u, (byte)0);
                    mem.WriteU8(c.A1 + 0x29u, (byte)0);
                    mem.WriteU8(c.A1 + 0x1Du, (byte)0);
                    mem.WriteU8(c.A1 + 0x11u, (byte)0);
                    mem.WriteU8(c.A1 + 0x5u, (byte)0);
                    mem.WriteU8(c.A1 + 0x2Au, (byte)0);
                    mem.WriteU8(c.A1 + 0x1Eu, (byte)0);
                    mem.WriteU8(c.A1 + 0x12u, (byte)0);
                    mem.WriteU8(c.A1 + 0x6u, (byte)0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x4u;
                    mem.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
                    c.V0 = 0x1u;
                    // The second record takes the vertical edge above, +0x6 - (+0x82 >> 1) - 4,
                    // and the later ones take the edge below, +0x6 + (+0x82 >> 1) + 4. All four
                    // vertical halfwords of a record get the same value.
                    if (c.A2 == c.V0)
                    {
                        c.V1 = mem.ReadU16(c.S0 + 0x82u);
                        c.V0 = mem.ReadU16(c.S0 + 0x6u);
                        mem.WriteU8(c.A1 + 0x2Au, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x1Eu, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 0x4u;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.S0 + 0x82u);
                        c.V0 = mem.ReadU16(c.S0 + 0x6u);
                        mem.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x11u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 0x4u;
                    }
                    mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
                    c.V0 = 0x1FCu;
                    mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                    c.V0 = 0x11u;
                    mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                    l26:
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 0x1;
                    continue;
                }
                c.A2 = c.A2 + 0x1;
            }
            // Advances the step through l30.
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 0x1;
            goto l30;
            // Computes (+0x80 >> 1) * +0x82 as a signed product. It clears that many bytes of the
            // buffer at 0x8007EFE4, and clears none when the product is 0 or less.
            l27:
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.V1 = mem.ReadU16(c.S0 + 0x82u);
            c.V0 = c.V0 >> 1;
            {
                long product = /* signed */(long)(int)c.V0 * /* signed */(long)(int)c.V1;
                c.LO = (uint)product; c.HI = (uint)(product >> 32);
            }
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 0x101Cu;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.A2 = 0x0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.SP + 0x28u, (ushort)0);
            }
            else
            {
                mem.WriteU16(c.SP + 0x28u, (ushort)0);
                // The product is recomputed on every pass. The loop stops once the count A2 is no
                // longer below it.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, (byte)0);
                    c.V0 = mem.ReadU16(c.S0 + 0x80u);
                    c.V1 = mem.ReadU16(c.S0 + 0x82u);
                    c.V0 = c.V0 >> 1;
                    {
                        long product = /* signed */(long)(int)c.V0 * /* signed */(long)(int)c.V1;
                        c.LO = (uint)product; c.HI = (uint)(product >> 32);
                    }
                    c.A2 = c.A2 + 0x1;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    c.S1 = c.S1 + 0x1;
                }
                c.S1 = c.S1 + 0x1;
                c.S1 = c.S2;
            }
            // Walks the byte string at the +0x7C pointer. 0 ends it, 1 starts a new line, and any
            // other byte is drawn by BlitChar_dai.
            c.S3 = 0x1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 == 0x0u)
                {
                    c.A1 = 0x0u;
                    break;
                }
                c.A1 = 0x0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 0x28u;
                }
                else
                {
                    // A line break skips the 1 byte, resets the pen at SP+0x28 to 0, and sets the
                    // destination to the buffer start plus +0x80 * 8.
                    c.A1 = c.SP + 0x28u;
                    c.V0 = mem.ReadU16(c.S0 + 0x80u);
                    c.A0 = c.A0 + 0x1;
                    mem.WriteU16(c.SP + 0x28u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // BlitChar_dai gets the string position, the pen, the destination and half of
                // +0x80. Its V0 result is the next string position.
                c.A3 = mem.ReadU16(c.S0 + 0x80u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801CD00Cu;
                BlitChar_dai(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with LoadTPage. The stack arguments are 0x180, +0x80 and +0x82,
            // and A1 to A3 end up 0.
            c.A0 = c.S2;
            c.V0 = 0x180u;
            mem.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.A2 = 0x0u;
            mem.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82u);
            c.A3 = 0x0u;
            mem.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801CD03Cu;
            SoTN_main.LoadTPage(c, m);
            goto l29;
            // Opens the frame over 8 frames using counter k at +0x86. Each frame it computes
            // ((+0x82 + 8) * k) / 8, truncated toward zero by adding 7 before the shift when the
            // product is negative.
            l28:
            c.V0 = mem.ReadU16(c.S0 + 0x86u);
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 0x6FECu);
            if (c.A1 == 0u)
            {
                c.A2 = 0x0u;
            }
            else
            {
                c.A2 = 0x0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The first record's lower verticals become +0xA + d. Later records' upper
                    // verticals become +0x22 - d. Either way one byte drops by 0x10 per frame. For
                    // +0x82 = 0x10 and k = 4, d = 12.
                    if (c.A2 == 0x0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 0x8u;
                        {
                            long product = /* signed */(long)(int)c.V0 * /* signed */(long)(int)c.V1;
                            c.LO = (uint)product; c.HI = (uint)(product >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0xAu);
                        c.A0 = mem.ReadU8(c.A1 + 0x12u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10u;
                        mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 0x22u, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 0x8u;
                        {
                            long product = /* signed */(long)(int)c.V0 * /* signed */(long)(int)c.V1;
                            c.LO = (uint)product; c.HI = (uint)(product >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0x22u);
                        c.A0 = mem.ReadU8(c.A1 + 0x29u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10u;
                        mem.WriteU16(c.A1 + 0x16u, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 0x1;
                    continue;
                }
                c.A2 = c.A2 + 0x1;
            }
            // When k reaches 8, the code goes to l29, which clears +0x86 and advances the step.
            // Otherwise the method exits.
            c.V1 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = 0x8u;
            if (c.V1 != c.V0)
            {
                goto l32;
            }
            l29:
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            mem.WriteU16(c.S0 + 0x86u, (ushort)0);
            c.V0 = c.V0 + 0x1;
            l30:
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto l32;
            // Clears +0x32 of the chain's first record at 0x80086FEC + 52*index + 0x32, then
            // counts frames in +0x86.
            l31:
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 0x701Eu, (ushort)0);
            c.V0 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = mem.ReadU16(c.S0 + 0x30u);
            // Once the frame count passes the limit held in +0x30 (0x60 by default from l24), the
            // object is handed to the teardown routine at 0x801C93A0.
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801CD1A0u;
                Dispatcher.Call(c, m, 0x801C93A0u);
            }
            // Exit for the S0-based handlers. It restores RA and S0 to S3 from the stack and
            // releases the 0x50-byte frame.
            l32:
            c.RA = mem.ReadU32(c.SP + 0x48u);
            c.S3 = mem.ReadU32(c.SP + 0x44u);
            c.S2 = mem.ReadU32(c.SP + 0x40u);
            c.S1 = mem.ReadU32(c.SP + 0x3Cu);
            c.S0 = mem.ReadU32(c.SP + 0x38u);
            c.SP = c.SP + 0x50u;
        }
    }
}
