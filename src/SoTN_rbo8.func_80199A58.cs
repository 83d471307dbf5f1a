/*
 * Runs a stage entity through a table-driven sequence of handlers, and walks the stage's entity
 * slots once per frame. func_80199A58 keeps its position in the sequence in the entity's halfword
 * at offset 44 and raises it only at label L7. RBO8_Update_Impl and RBO8_UpdateStageEntities step
 * through the same 188-byte slots. They read that offset-44 step, the flags word at offset 52 and
 * the routine address at offset 40, then call the routine through Dispatcher.Call. All methods
 * pass arguments in A0–A3 and results in V0 of a shared CpuContext over PSMemory. The larger
 * methods save the S registers and RA they reuse in a frame carved from SP. Random_rbo8 supplies
 * the random offsets used when spawning child entities. The two hook wrappers let WidescreenPatch
 * decide whether the update and hit-detection implementations run.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        /// <summary>
        /// Advances the entity whose address arrives in A0 and is kept in S1 for the whole call.
        /// The halfword at offset 44 selects a handler, and the handler runs unless the halfword is
        /// 7 or more. The handlers place the entity, write four-halfword patterns into a shared
        /// buffer, wait on a shared flags word, bounce the entity while spawning children, or keep
        /// moving it. Any handler that advances the step goes through L7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80199A58(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 72-byte frame holds S0, S1 and RA at offsets 56, 60 and 64. SP+16 onward is the
            // output area for the call made in L3.
            c.SP = c.SP - 72;
            mem.WriteU32(c.SP + 60, (uint)c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 64, (uint)c.RA);
            mem.WriteU32(c.SP + 56, (uint)c.S0);
            c.V1 = (uint)(ushort)mem.ReadU16(c.S1 + 44);
            // This is an unsigned compare, so any step of 7 or more skips the table and goes
            // straight to the L9 exit, leaving the entity untouched.
            c.V0 = c.V1 < 7 ? 1U : 0U;
            if (c.V0 == 0U)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The step times 4 indexes a table of 32-bit code addresses at 2149122048+20520.
                c.At = 2149122048U;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 20520);
                // The fetched address is matched against the seven handler entry points in this
                // method, and the switch jumps to the matching label.
                switch (c.V0)
                {
                    case 2149161624U: goto L0;
                    case 2149161820U: goto L2;
                    case 2149161848U: goto L3;
                    case 2149162132U: goto L4;
                    case 2149162216U: goto L5;
                    case 2149162244U: goto L6;
                    case 2149162340U: goto L8;
                }
                // A table word that matches none of the seven addresses is run through
                // Dispatcher.Call, and this method returns straight after it.
                Dispatcher.Call(c, m, c.V0);
                return;
                // The handler first calls RBO8_InitializeEntity with the data pointer
                // 2149056512+2664. The halfword at offset 48 then chooses one of two placements.
                L0:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2664;
                c.RA = 2149161640U;
                RBO8_InitializeEntity(c, m);
                c.V0 = (uint)(ushort)mem.ReadU16(c.S1 + 48);
                c.V1 = (uint)(ushort)mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 + 16;
                // If offset 48 is nonzero, offset 2 becomes 7 minus the halfword at
                // 2147942400+12430 and offset 6 becomes 321 minus the halfword at +12434. If it is
                // zero, they become 503 and 65 minus the same halfwords. In both cases offset 86
                // gets the offset-48 value plus 16.
                if (c.V1 != 0U)
                {
                    mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                    c.V1 = 2147942400U;
                    c.V1 = (uint)(ushort)mem.ReadU16(c.V1 + 12430);
                    c.V0 = 7U;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S1 + 2, (ushort)c.V0);
                    c.V1 = 2147942400U;
                    c.V1 = (uint)(ushort)mem.ReadU16(c.V1 + 12434);
                    c.V0 = 321U;
                }
                else
                {
                    mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                    c.V1 = 2147942400U;
                    c.V1 = (uint)(ushort)mem.ReadU16(c.V1 + 12430);
                    c.V0 = 503U;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S1 + 2, (ushort)c.V0);
                    c.V1 = 2147942400U;
                    c.V1 = (uint)(ushort)mem.ReadU16(c.V1 + 12434);
                    c.V0 = 65U;
                }
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                c.V0 = (uint)(ushort)mem.ReadU16(c.S1 + 48);
                // The same offset-48 value picks the starting halfword index for the buffer copy:
                // 800 when it is nonzero and 319 when it is zero. In the nonzero branch the 319 is
                // overwritten.
                if (c.V0 == 0U)
                {
                    c.A2 = 319U;
                }
                else
                {
                    c.A2 = 319U;
                    c.A2 = 800U;
                }
                c.A1 = 0U;
                c.A3 = 2149056512U;
                c.A3 = c.A3 + 6064;
                // Copies four consecutive halfwords from 2149056512+6064 into the buffer whose
                // address is the word at 2147942400+12420. The destination index drops by 32 after
                // each write. Starting at 319, the byte offsets are 638, 574, 510 and 446.
                L1:
                Interrupts.Poll(c, m);
                c.V1 = c.A2 << 1;
                c.A2 = c.A2 - 32;
                c.A0 = (uint)(ushort)mem.ReadU16(c.A3);
                c.A3 = c.A3 + 2;
                c.V0 = 2147942400U;
                c.V0 = mem.ReadU32(c.V0 + 12420);
                c.A1 = c.A1 + 1;
                c.V1 = c.V1 + c.V0;
                // A1 is counted before the test, so the loop writes exactly four halfwords. The
                // last write happens after the loop exits.
                c.V0 = (int)c.A1 < 4 ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    mem.WriteU16(c.V1, (ushort)c.A0);
                    goto L1;
                }
                mem.WriteU16(c.V1, (ushort)c.A0);
                // Offset 36 is set to 95. Control then falls into L2 within the same call, so the
                // step can already advance this frame.
                c.V0 = 95U;
                mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                // Waits on the word at 2149056512+6072. A nonzero value advances the step through
                // L7; a zero value returns and retries on the next call.
                L2:
                c.V0 = 2149056512U;
                c.V0 = mem.ReadU32(c.V0 + 6072);
                if (c.V0 != 0U)
                {
                    goto L7;
                }
                else
                {
                    goto L9;
                }
                // Moves the entity by adding the velocity word at offset 12 to the 32-bit value at
                // offset 4. The velocity itself then grows by 32768 on every call.
                L3:
                c.A2 = c.SP + 16;
                c.A3 = 0U;
                c.V0 = mem.ReadU32(c.S1 + 4);
                c.V1 = mem.ReadU32(c.S1 + 12);
                // The offset-2 coordinate is sign-extended for A0. A1 is built by shifting left 16
                // and then arithmetically right 16, which sign-extends offset 6 plus 32.
                c.A0 = (uint)(short)(ushort)mem.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + c.V1;
                c.V1 = 32768U;
                mem.WriteU32(c.S1 + 4, (uint)c.V0);
                c.V0 = mem.ReadU32(c.S1 + 12);
                c.A1 = (uint)(ushort)mem.ReadU16(c.S1 + 6);
                c.V0 = c.V0 + c.V1;
                c.A1 = c.A1 + 32;
                c.A1 = c.A1 << 16;
                mem.WriteU32(c.S1 + 12, (uint)c.V0);
                c.V0 = 2147745792U;
                // Calls the routine whose address is stored at 2147745792−14404. The arguments are
                // the two coordinates, A2 = SP+16 as its output area and A3 = 0. This handler
                // afterwards reads the words at SP+16 and SP+40 of that area.
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149161924U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                // A zero first word in the output area returns without advancing the step. Any
                // nonzero value takes the bounce path below.
                if (c.V0 != 0U)
                {
                    c.V0 = mem.ReadU32(c.S1 + 12);
                    c.V1 = (uint)(ushort)mem.ReadU16(c.S1 + 6);
                    // The halfword at SP+40, which is offset 24 in the output area, is added to
                    // the offset-6 coordinate.
                    c.A0 = (uint)(ushort)mem.ReadU16(c.SP + 40);
                    // The velocity is negated and then divided by 4, rounding toward zero: 3 is
                    // added before the arithmetic shift only when the value is negative. For
                    // example, 40001 becomes −40001, then −39998, and −39998 >> 2 = −10000.
                    c.V0 = 0U - c.V0;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.S1 + 6, (ushort)c.V1);
                    if ((int)c.V0 >= 0)
                    {
                        mem.WriteU32(c.S1 + 12, (uint)c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S1 + 12, (uint)c.V0);
                        c.V0 = c.V0 + 3;
                    }
                    c.V1 = 2149056512U;
                    c.V1 = mem.ReadU32(c.V1 + 6072);
                    c.V0 = (uint)((int)c.V0 >> 2);
                    mem.WriteU32(c.S1 + 12, (uint)c.V0);
                    // Sets bit 16 of the word at 2149056512+6072, storing it only when the bit was
                    // clear. L2 and L5 test this same word.
                    c.V0 = c.V1 & 16U;
                    if (c.V0 != 0U)
                    {
                        c.V0 = c.V1 | 16U;
                    }
                    else
                    {
                        c.V0 = c.V1 | 16U;
                        c.At = 2149056512U;
                        mem.WriteU32(c.At + 6072, (uint)c.V0);
                    }
                    // RBO8_AllocEntity is given the range from 2148007936−10152 to 6016 bytes past
                    // it. V0 is the slot it returns, or 0, and S0 keeps it.
                    c.A0 = 2148007936U;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149162028U;
                    RBO8_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // When a slot was found, a type-6 entity is created from this one. Its offset
                    // 48 is set to 16 and its offset-6 coordinate is raised by 32. Its offset-2
                    // coordinate moves by −8 + 2×(random & 7), which ranges from −8 to +6 in steps
                    // of 2.
                    if (c.S0 != 0U)
                    {
                        c.A0 = 6U;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149162052U;
                        RBO8_CreateEntityFromEntity(c, m);
                        c.RA = 2149162060U;
                        // Random_rbo8 returns 0–255 in V0, and only the low 3 bits are kept.
                        Random_rbo8(c, m);
                        c.V1 = 16U;
                        c.V0 = c.V0 & 7U;
                        c.A0 = (uint)(ushort)mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 << 1;
                        mem.WriteU16(c.S0 + 48, (ushort)c.V1);
                        c.V1 = (uint)(ushort)mem.ReadU16(c.S0 + 6);
                        c.A0 = c.A0 - 8;
                        c.A0 = c.A0 + c.V0;
                        c.V1 = c.V1 + 32;
                        mem.WriteU16(c.S0 + 2, (ushort)c.A0);
                        mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                    }
                    else
                    {
                        c.A0 = 6U;
                    }
                    // After a bounce, a velocity below −8191 keeps this handler for the next call.
                    // A smaller rebound advances the step.
                    c.V0 = mem.ReadU32(c.S1 + 12);
                    c.V0 = (int)c.V0 < -8191 ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        goto L9;
                    }
                    else
                    {
                        goto L7;
                    }
                }
                else
                {
                    goto L9;
                }
                // Writes the four halfwords at 2149056512+6056 to the same buffer positions used
                // in L0, then advances the step.
                L4:
                c.V0 = (uint)(ushort)mem.ReadU16(c.S1 + 48);
                if (c.V0 == 0U)
                {
                    c.A2 = 319U;
                }
                else
                {
                    c.A2 = 319U;
                    c.A2 = 800U;
                }
                c.A1 = 0U;
                c.A3 = 2149056512U;
                c.A3 = c.A3 + 6056;
                L10:
                Interrupts.Poll(c, m);
                c.V1 = c.A2 << 1;
                c.A2 = c.A2 - 32;
                c.A0 = (uint)(ushort)mem.ReadU16(c.A3);
                c.A3 = c.A3 + 2;
                c.V0 = 2147942400U;
                c.V0 = mem.ReadU32(c.V0 + 12420);
                c.A1 = c.A1 + 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = (int)c.A1 < 4 ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    mem.WriteU16(c.V1, (ushort)c.A0);
                    goto L10;
                }
                mem.WriteU16(c.V1, (ushort)c.A0);
                goto L7;
                // This is the reverse of the L2 test: the step advances only once the word at
                // 2149056512+6072 is zero.
                L5:
                c.V0 = 2149056512U;
                c.V0 = mem.ReadU32(c.V0 + 6072);
                if (c.V0 != 0U)
                {
                    goto L9;
                }
                else
                {
                    goto L7;
                }
                // Repeats the L0 buffer copy from the 6064 table and then advances the step.
                L6:
                c.V0 = (uint)(ushort)mem.ReadU16(c.S1 + 48);
                if (c.V0 == 0U)
                {
                    c.A2 = 319U;
                }
                else
                {
                    c.A2 = 319U;
                    c.A2 = 800U;
                }
                c.A1 = 0U;
                c.A3 = 2149056512U;
                c.A3 = c.A3 + 6064;
                L11:
                Interrupts.Poll(c, m);
                c.V1 = c.A2 << 1;
                c.A2 = c.A2 - 32;
                c.A0 = (uint)(ushort)mem.ReadU16(c.A3);
                c.A3 = c.A3 + 2;
                c.V0 = 2147942400U;
                c.V0 = mem.ReadU32(c.V0 + 12420);
                c.A1 = c.A1 + 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = (int)c.A1 < 4 ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    mem.WriteU16(c.V1, (ushort)c.A0);
                    goto L11;
                }
                mem.WriteU16(c.V1, (ushort)c.A0);
                // The only place the offset-44 step is incremented. Every advancing handler
                // reaches it, and it then goes to the exit.
                L7:
                c.V0 = (uint)(ushort)mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto L9;
                // Sets bit 31 of the flags word at offset 52 and subtracts 1 from the offset-6
                // coordinate on every call, without ever advancing the step. Bit 31 is the flag
                // that makes RBO8_Update_Impl range-check the slot and destroy it when it is out
                // of range.
                L8:
                c.V0 = 2147483648U;
                c.V1 = mem.ReadU32(c.S1 + 52);
                c.A0 = (uint)(ushort)mem.ReadU16(c.S1 + 6);
                c.V1 = c.V1 | c.V0;
                c.A0 = c.A0 - 1;
                mem.WriteU32(c.S1 + 52, (uint)c.V1);
                mem.WriteU16(c.S1 + 6, (ushort)c.A0);
            }
            // Restores RA, S1 and S0 from the frame and releases the 72 bytes.
            L9:
            c.RA = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
        }

        /// <summary>
        /// A linear congruential generator. The 32-bit seed at 2148073472+30904 becomes
        /// seed×16843009+1, since the two shift-adds multiply by 257 and then 65537. The new seed
        /// is stored, and its top 8 bits are returned in V0. For example, seed 1 gives 16843010,
        /// which returns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_rbo8(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2148073472U;
            c.V1 = mem.ReadU32(c.V1 + 30904);
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.At = 2148073472U;
            mem.WriteU32(c.At + 30904, (uint)c.V0);
            c.V0 = c.V0 >> 24;
        }

        /// <summary>
        /// Runs WidescreenPatch.UpdateWide through PreHook.Run first. When that returns false,
        /// RBO8_Update_Impl is not called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_Update(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
            RBO8_Update_Impl(c, m);
        }
        /// <summary>
        /// Per-frame pass in three parts. It decrements 32 counters and ticks a countdown that
        /// fires a routine when it reaches zero. It then visits every 188-byte slot from
        /// 2147942400+25304 up to 2148007936−4136, destroying, skipping or updating each occupied
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_Update_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 40;
            c.A0 = 0U;
            c.A2 = 2149187584U;
            c.A2 = c.A2 + 30076;
            c.A1 = 65535U;
            mem.WriteU32(c.SP + 32, (uint)c.RA);
            mem.WriteU32(c.SP + 28, (uint)c.S1);
            mem.WriteU32(c.SP + 24, (uint)c.S0);
            c.V0 = c.A0 << 16;
            // Loops over the 32 halfwords at 2149187584+30076. Each nonzero halfword has 65535
            // added, which is minus 1 in 16 bits, so the counters stop at 0. Shifting the index
            // left 16 and then right 15 turns it into a byte offset of index×2.
            L0:
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = (uint)(ushort)mem.ReadU16(c.V1);
            if (c.V0 == 0U)
            {
                c.V0 = c.A0 + 1;
            }
            else
            {
                c.V0 = c.A0 + 1;
                c.V0 = (uint)(ushort)mem.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                mem.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = c.A0 + 1;
            }
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 32 ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.V0 = c.A0 << 16;
                goto L0;
            }

            c.V0 = c.A0 << 16;
            c.V1 = 2148073472U;
            c.V1 = c.V1 + 29712;
            // The countdown word at 2148073472+29712 stays put when it is zero. Otherwise it is
            // decremented, and on reaching 0 the routine whose address is at 2147745792−14412 is
            // called with A0 set to the word at +29716.
            c.V0 = mem.ReadU32(c.V1);
            if (c.V0 == 0U)
            {
                c.V0 = c.V0 - 1;
            }
            else
            {
                c.V0 = c.V0 - 1;
                if (c.V0 != 0U)
                {
                    mem.WriteU32(c.V1, (uint)c.V0);
                }
                else
                {
                    mem.WriteU32(c.V1, (uint)c.V0);
                    c.A0 = 2148073472U;
                    c.A0 = mem.ReadU32(c.A0 + 29716);
                    c.V0 = 2147745792U;
                    c.V0 = mem.ReadU32(c.V0 - 14412);
                    c.RA = 2149162604U;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // S1 is the slot base and S0 is S1+72. From S0, offset −32 is the routine address at
            // 40, −28 is the step at 44, −20 is the flags at 52, and −70 and −66 are the
            // coordinates at 2 and 6.
            c.S1 = 2147942400U;
            c.S1 = c.S1 + 25304;
            c.V0 = 2148007936U;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.S0 = c.S1 + 72;
            }
            else
            {
                c.S0 = c.S1 + 72;
                L1:
                Interrupts.Poll(c, m);
                // Slots with a zero routine address are skipped. Slots whose step is still 0
                // bypass every check below and go straight to their update.
                c.V0 = mem.ReadU32(c.S0 - 32);
                if (c.V0 != 0U)
                {
                    c.V0 = (uint)(ushort)mem.ReadU16(c.S0 - 28);
                    if (c.V0 != 0U)
                    {
                        // Flags bit 31 turns on a range test. With bit 30 set, each coordinate
                        // plus 64 must be below 385 (offset 2) or 353 (offset 6) as unsigned
                        // 16-bit values; with bit 30 clear, the test is plus 128 below 513 and
                        // 481. For example, x = −64 gives 0 and passes, while x = 321 gives 385
                        // and the slot is destroyed.
                        c.A1 = mem.ReadU32(c.S0 - 20);
                        if ((int)c.A1 >= 0)
                        {
                            c.V0 = 33554432U;
                        }
                        else
                        {
                            c.V0 = 33554432U;
                            c.V0 = 1073741824U;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = (uint)(ushort)mem.ReadU16(c.S0 - 70);
                            c.V1 = (uint)(ushort)mem.ReadU16(c.S0 - 66);
                            if (c.V0 == 0U)
                            {
                                c.V0 = c.A0 + 64;
                            }
                            else
                            {
                                c.V0 = c.A0 + 64;
                                c.V0 = (ushort)c.V0;
                                c.V0 = (uint)((ushort)c.V0 < 385 ? 1 : 0);
                                if (c.V0 == 0U)
                                {
                                    c.V0 = c.V1 + 64;
                                    goto L5;
                                }
                                c.V0 = c.V1 + 64;
                                c.V0 = (ushort)c.V0;
                                c.V0 = (uint)((ushort)c.V0 < 353 ? 1 : 0);
                                if (c.V0 != 0U)
                                {
                                    c.V0 = 33554432U;
                                    goto L2;
                                }
                                c.V0 = 33554432U;
                                goto L5;
                            }
                            c.V0 = c.A0 + 128;
                            c.V0 = (ushort)c.V0;
                            c.V0 = (uint)((ushort)c.V0 < 513 ? 1 : 0);
                            if (c.V0 == 0U)
                            {
                                c.V0 = c.V1 + 128;
                                goto L5;
                            }
                            c.V0 = c.V1 + 128;
                            c.V0 = (ushort)c.V0;
                            c.V0 = (uint)((ushort)c.V0 < 481 ? 1 : 0);
                            if (c.V0 == 0U)
                            {
                                c.V0 = 33554432U;
                                goto L5;
                            }
                            c.V0 = 33554432U;
                        }

                        // With flags bit 25 set, the slot is also destroyed when the offset-6
                        // coordinate plus the halfword at 2147942400+12434 is greater than the
                        // halfword at +12456 times 256 plus 128. Both sides are compared as signed
                        // 16-bit values; a stored value of 1 gives a limit of 384.
                        L2:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0U)
                        {
                            c.V0 = c.A1 & 15;
                            goto L6;
                        }
                        c.V0 = c.A1 & 15;
                        c.V0 = (uint)(ushort)mem.ReadU16(c.S0 - 66);
                        c.A0 = 2147942400U;
                        c.A0 = (uint)(ushort)mem.ReadU16(c.A0 + 12434);
                        c.V1 = 2147942400U;
                        c.V1 = (uint)(ushort)mem.ReadU16(c.V1 + 12456);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 128;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0U)
                        {
                            c.V0 = c.A1 & 15;
                            goto L6;
                        }
                        c.V0 = c.A1 & 15;
                        // DestroyEntity_rbo8 clears the slot. The walk then moves S1 on by 188
                        // here and jumps to L4, skipping L3 so the slot is not advanced twice.
                        L5:
                        c.A0 = c.S1;
                        c.RA = 2149162860U;
                        DestroyEntity_rbo8(c, m);
                        c.S1 = c.S1 + 188;
                        goto L4;
                        // A nonzero low nibble of the flags runs a countdown. The table at
                        // 2149056512+6108 is indexed by ((byte at offset 73)×2 + flags bit 0)×2,
                        // and that halfword is written to offset 22. The flags are then
                        // decremented, so bit 0 flips every frame; byte 2 with bit 0 set reads
                        // table offset 10. When the nibble reaches 0, offset 22 takes the halfword
                        // at offset 106, which is then cleared.
                        L6:
                        if (c.V0 == 0U)
                        {
                            c.V1 = c.A1 & 1;
                        }
                        else
                        {
                            c.V1 = c.A1 & 1;
                            c.V0 = mem.ReadU8(c.S0 + 1);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = mem.ReadU32(c.S0 - 20);
                            c.At = 2149056512U;
                            c.At = c.At + c.V0;
                            c.V0 = (uint)(ushort)mem.ReadU16(c.At + 6108);
                            c.V1 = c.V1 - 1;
                            mem.WriteU32(c.S0 - 20, (uint)c.V1);
                            c.V1 = c.V1 & 15;
                            if (c.V1 != 0U)
                            {
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 34);
                                mem.WriteU16(c.S0 + 34, 0);
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }

                        // Bit 29 set with bit 28 clear skips the update, without destroying the
                        // slot, when either coordinate falls outside the 64-margin window.
                        c.V0 = 536870912U;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0U)
                        {
                            c.V0 = 268435456U;
                        }
                        else
                        {
                            c.V0 = 268435456U;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0U)
                            {
                                c.V0 = (uint)(ushort)mem.ReadU16(c.S0 - 70);
                                c.V0 = c.V0 + 64;
                                c.V0 = (ushort)c.V0;
                                c.V0 = (uint)((ushort)c.V0 < 385 ? 1 : 0);
                                if (c.V0 == 0U)
                                {
                                    goto L3;
                                }

                                c.V0 = (uint)(ushort)mem.ReadU16(c.S0 - 66);
                                c.V0 = c.V0 + 64;
                                c.V0 = (ushort)c.V0;
                                c.V0 = (uint)((ushort)c.V0 < 353 ? 1 : 0);
                                if (c.V0 == 0U)
                                {
                                    goto L3;
                                }
                            }
                        }

                        // A nonzero signed halfword at offset 88 is decremented each frame. While
                        // it is nonzero, the update is skipped unless flags bit 20 is set.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16);
                        if (c.V0 == 0U)
                        {
                            c.V1 = c.V0;
                        }
                        else
                        {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1;
                            mem.WriteU16(c.S0 + 16, (ushort)c.V0);
                            c.V0 = 1048576U;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0U)
                            {
                                goto L3;
                            }
                        }

                        // When the word at 2148073472+29692 is nonzero, slots with flags bit 8 or
                        // 13 (mask 8448) still update. Other slots need bit 9 set and the low 2
                        // bits of the word at 2147745792−14140 equal to 0.
                        c.V0 = 2148073472U;
                        c.V0 = mem.ReadU32(c.V0 + 29692);
                        if (c.V0 == 0U)
                        {
                            c.V0 = c.A1 & 8448;
                        }
                        else
                        {
                            c.V0 = c.A1 & 8448;
                            if (c.V0 != 0U)
                            {
                                c.V0 = c.A1 & 512;
                            }
                            else
                            {
                                c.V0 = c.A1 & 512;
                                if (c.V0 == 0U)
                                {
                                    goto L3;
                                }

                                c.V0 = 2147745792U;
                                c.V0 = mem.ReadU32(c.V0 - 14140);
                                c.V0 = c.V0 & 3;
                                if (c.V0 != 0U)
                                {
                                    goto L3;
                                }
                            }
                        }
                    }

                    // The slot address is stored at 2147942400−15432 before its routine runs with
                    // A0 = slot. Afterward, the halfword at offset 68 and the byte at offset 72
                    // are cleared.
                    c.V0 = mem.ReadU32(c.S0 - 32);
                    c.At = 2147942400U;
                    mem.WriteU32(c.At - 15432, (uint)c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149163148U;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU16(c.S0 - 4, 0);
                    mem.WriteU8(c.S0, 0);
                }

                // Normal advance to the next slot. The S0 field pointer is moved in step at L4 so
                // both stay 188 bytes apart per slot.
                L3:
                c.S1 = c.S1 + 188;

                L4:
                c.V0 = 2148007936U;
                c.V0 = c.V0 - 4136;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 != 0U)
                {
                    c.S0 = c.S0 + 188;
                    goto L1;
                }

                c.S0 = c.S0 + 188;
            }

            // Restores RA, S1 and S0 and releases the 40-byte frame.
            c.RA = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Walks the same slot range as RBO8_Update_Impl, with no range tests, destruction,
        /// counters or countdown. An occupied slot whose step is 0 is always updated. A slot with a
        /// nonzero step is updated only when flags bit 16 is set, after the same offset-22
        /// countdown handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_UpdateStageEntities(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, (uint)c.S1);
            c.S1 = 2147942400U;
            c.S1 = c.S1 + 25304;
            c.V0 = 2148007936U;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            mem.WriteU32(c.SP + 28, (uint)c.RA);
            mem.WriteU32(c.SP + 24, (uint)c.S2);
            if (c.V0 == 0U)
            {
                mem.WriteU32(c.SP + 16, (uint)c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 16, (uint)c.S0);
                // S2 holds the lookup table base 2149056512+6108 for the whole loop, so each index
                // is added to it directly.
                c.S2 = 2149056512U;
                c.S2 = c.S2 + 6108;
                c.S0 = c.S1 + 72;
                L0:
                Interrupts.Poll(c, m);

                c.V0 = mem.ReadU32(c.S0 - 32);
                if (c.V0 != 0U)
                {
                    c.V0 = (uint)(ushort)mem.ReadU16(c.S0 - 28);
                    if (c.V0 == 0U)
                    {
                        c.V0 = 65536U;
                    }
                    else
                    {
                        c.V0 = 65536U;
                        c.V1 = mem.ReadU32(c.S0 - 20);
                        c.V0 = c.V1 & c.V0;
                        // With flags bit 16 clear, control jumps to L1 and the slot's routine is
                        // not called, although the slot keeps its state.
                        if (c.V0 == 0U)
                        {
                            c.V0 = c.V1 & 15;
                            goto L1;
                        }
                        c.V0 = c.V1 & 15;
                        if (c.V0 != 0U)
                        {
                            c.V0 = mem.ReadU8(c.S0 + 1);
                            c.V1 = mem.ReadU16(c.S0 - 20);
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 & 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S2;
                            c.V1 = mem.ReadU32(c.S0 - 20);
                            c.V0 = (uint)(ushort)mem.ReadU16(c.V0);
                            c.V1 = c.V1 - 1;
                            mem.WriteU32(c.S0 - 20, (uint)c.V1);
                            c.V1 = c.V1 & 15;
                            if (c.V1 != 0U)
                            {
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 34);
                                mem.WriteU16(c.S0 + 34, 0);
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }
                    }

                    // This block matches RBO8_Update_Impl: it records the current slot at
                    // 2147942400−15432, calls the routine at offset 40 with A0 = slot, then clears
                    // the halfword at offset 68 and the byte at offset 72.
                    c.V0 = mem.ReadU32(c.S0 - 32);
                    c.At = 2147942400U;
                    mem.WriteU32(c.At - 15432, (uint)c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149163408U;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU16(c.S0 - 4, 0);
                    mem.WriteU8(c.S0, 0);
                }

                L1:
                c.S1 = c.S1 + 188;
                c.V0 = 2148007936U;
                c.V0 = c.V0 - 4136;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 != 0U)
                {
                    c.S0 = c.S0 + 188;
                    goto L0;
                }

                c.S0 = c.S0 + 188;
            }

            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Uses the same hook pattern as RBO8_Update: RBO8_HitDetection_Impl runs only when
        /// PreHook.Run with WidescreenPatch.HitDetectionWide returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_HitDetection(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
            RBO8_HitDetection_Impl(c, m);
        }
    }
}
