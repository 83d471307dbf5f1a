/*
 * Runs one update of a character held in emulated memory, using the CpuContext registers and typed
 * PSMemory reads and writes. Sixteen 16-bit countdown slots are walked first: each nonzero slot
 * runs a table-chosen action and counts down, and a second table picks an action when it reaches
 * zero. A tracked word and its newly set bits are then updated, BO6_RicSetStep may force a step
 * change, and a step-indexed table picks the step handler. A second step table builds a flag word
 * whose bits, compared with the previous call's, start invincibility frames, after-images and
 * follow-up calls.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO6_RicMain(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The memory interface is cast to PSMemory for its typed reads and writes. The cast
            // through object compiles for any IMemory, but a caller passing another implementation
            // gets an InvalidCastException here, before any state is touched.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Reserves a 64-byte frame. Offsets 32 to 60 keep S0 to S6 and RA, which this method
            // overwrites. Offsets 16 and 20 carry two words, chosen in the step-change code, down
            // to the hit and dead step handlers. The restore at the end releases the same 64
            // bytes.
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 36u, c.S1);
            // S1 is a base pointer built in two steps: the high part, then offset 32348. The sine
            // action later writes bytes from S1+24 through S1+38, and one expiry action clears
            // S1+27.
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 32348u;
            a.WriteU32(c.SP + 40u, c.S2);
            // S2 counts the sixteen countdown slots from 0 to 15. Each slot is a 16-bit value, so
            // S4 moves by 2 per slot.
            c.S2 = 0u;
            c.V1 = 2149384192u;
            c.V1 = c.V1 + 5732u;
            a.WriteU32(c.SP + 48u, c.S4);
            // S4 starts at the first slot, 108 bytes below the halfword V1 points to, which is
            // zeroed a few lines down. The slots therefore lie at offsets 5624 to 5654 from the
            // base 2149384192, the base used throughout this method.
            c.S4 = c.V1 - 108u;
            // V0 becomes an address inside the block at 2147942400 and is stored as a pointer just
            // below that block, at offset -15432. The step-change checks reload this pointer and
            // read bytes at +72 and +73 through it, so it must be stored before they run.
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 25304u;
            a.WriteU32(c.SP + 60u, c.RA);
            a.WriteU32(c.SP + 56u, c.S6);
            a.WriteU32(c.SP + 52u, c.S5);
            a.WriteU32(c.SP + 44u, c.S3);
            // S3 collects this call's flag word. It starts at zero and is not touched by the slot
            // loop or the step handlers' dispatch. A step whose flag-table entry sets no bit
            // leaves only the common bits added at L49.
            c.S3 = 0u;
            a.WriteU32(c.SP + 32u, c.S0);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15432u, c.V0);
            // Clears the halfword at base+5732 before any slot or step code runs.
            a.WriteU16(c.V1, (ushort)0);
            uint b;
            do
            {
                // Gives the runtime a chance to service pending interrupts once per slot, sixteen
                // times per call.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The slot is read sign-extended, but only zero versus nonzero matters, so a slot
                // holding 32768 or more still counts as running. A zero slot skips both tables and
                // goes to L11 to advance S4.
                c.V0 = (uint)(short)a.ReadU16(c.S4);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.S2 < 16u ? 1 : 0);
                }
                else
                {
                    // S2 is below 16 for every pass of the loop, so this test passes and the
                    // action table is consulted. Both arms of the surrounding branches compute the
                    // same V0; only the path taken differs.
                    c.V0 = (uint)(c.S2 < 16u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S2 << 2;
                    }
                    else
                    {
                        c.V0 = c.S2 << 2;
                        // Indexes a table of 32-bit code addresses at 2149187584+25840 by slot
                        // number times 4. For slot 3 the entry is read from offset 25852. The
                        // matching label runs the slot's action before the slot is decremented at
                        // L5.
                        c.At = 2149187584u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU32(c.At + 25840u);
                        b = c.V0;
                        // The address read from the table is matched by a balanced tree of
                        // comparisons against the label addresses, and a match jumps to that
                        // label. An entry of 2149274204 selects L5, so that slot has no action and
                        // only counts down.
                        if (b <= 2149275156u)
                        {
                            if (b <= 2149274392u)
                            {
                                if (b <= 2149274192u)
                                {
                                    if (b <= 2149273936u)
                                    {
                                        if (b == 2149273916u)
                                        {
                                            goto L0;
                                        }
                                        if (b == 2149273936u)
                                        {
                                            goto L1;
                                        }
                                    }
                                    else
                                    {
                                        if (b == 2149273960u)
                                        {
                                            goto L2;
                                        }
                                        if (b == 2149274172u)
                                        {
                                            goto L3;
                                        }
                                        if (b == 2149274192u)
                                        {
                                            goto L4;
                                        }
                                    }
                                }
                                else if (b <= 2149274284u)
                                {
                                    if (b == 2149274204u)
                                    {
                                        goto L5;
                                    }
                                    if (b == 2149274264u)
                                    {
                                        goto L6;
                                    }
                                    if (b == 2149274284u)
                                    {
                                        goto L7;
                                    }
                                }
                                else
                                {
                                    if (b == 2149274292u)
                                    {
                                        goto L8;
                                    }
                                    if (b == 2149274312u)
                                    {
                                        goto L9;
                                    }
                                    if (b == 2149274392u)
                                    {
                                        goto L10;
                                    }
                                }
                            }
                            else if (b <= 2149275020u)
                            {
                                if (b <= 2149274972u)
                                {
                                    if (b == 2149274400u)
                                    {
                                        goto L11;
                                    }
                                    if (b == 2149274956u)
                                    {
                                        goto L16;
                                    }
                                    if (b == 2149274972u)
                                    {
                                        goto L17;
                                    }
                                }
                                else
                                {
                                    if (b == 2149274988u)
                                    {
                                        goto L18;
                                    }
                                    if (b == 2149275004u)
                                    {
                                        goto L19;
                                    }
                                    if (b == 2149275020u)
                                    {
                                        goto L20;
                                    }
                                }
                            }
                            else if (b <= 2149275088u)
                            {
                                if (b == 2149275036u)
                                {
                                    goto L21;
                                }
                                if (b == 2149275052u)
                                {
                                    goto L22;
                                }
                                if (b == 2149275088u)
                                {
                                    goto L23;
                                }
                            }
                            else
                            {
                                if (b == 2149275124u)
                                {
                                    goto L24;
                                }
                                if (b == 2149275140u)
                                {
                                    goto L25;
                                }
                                if (b == 2149275156u)
                                {
                                    goto L26;
                                }
                            }
                        }
                        else if (b <= 2149275324u)
                        {
                            if (b <= 2149275236u)
                            {
                                if (b <= 2149275188u)
                                {
                                    if (b == 2149275172u)
                                    {
                                        goto L27;
                                    }
                                    if (b == 2149275188u)
                                    {
                                        goto L28;
                                    }
                                }
                                else
                                {
                                    if (b == 2149275204u)
                                    {
                                        goto L29;
                                    }
                                    if (b == 2149275220u)
                                    {
                                        goto L30;
                                    }
                                    if (b == 2149275236u)
                                    {
                                        goto L31;
                                    }
                                }
                            }
                            else if (b <= 2149275284u)
                            {
                                if (b == 2149275252u)
                                {
                                    goto L32;
                                }
                                if (b == 2149275268u)
                                {
                                    goto L33;
                                }
                                if (b == 2149275284u)
                                {
                                    goto L34;
                                }
                            }
                            else
                            {
                                if (b == 2149275300u)
                                {
                                    goto L35;
                                }
                                if (b == 2149275316u)
                                {
                                    goto L36;
                                }
                                if (b == 2149275324u)
                                {
                                    goto L37;
                                }
                            }
                        }
                        else if (b <= 2149275464u)
                        {
                            if (b <= 2149275424u)
                            {
                                if (b == 2149275388u)
                                {
                                    goto L38;
                                }
                                if (b == 2149275396u)
                                {
                                    goto L39;
                                }
                                if (b == 2149275424u)
                                {
                                    goto L40;
                                }
                            }
                            else
                            {
                                if (b == 2149275436u)
                                {
                                    goto L41;
                                }
                                if (b == 2149275456u)
                                {
                                    goto L42;
                                }
                                if (b == 2149275464u)
                                {
                                    goto L43;
                                }
                            }
                        }
                        else if (b <= 2149275516u)
                        {
                            if (b == 2149275492u)
                            {
                                goto L44;
                            }
                            if (b == 2149275496u)
                            {
                                goto L45;
                            }
                            if (b == 2149275516u)
                            {
                                goto L46;
                            }
                        }
                        else
                        {
                            if (b == 2149275524u)
                            {
                                goto L47;
                            }
                            if (b == 2149275548u)
                            {
                                goto L48;
                            }
                            if (b == 2149275568u)
                            {
                                goto L49;
                            }
                        }
                        // An address matched by none of the comparisons is passed to
                        // Dispatcher.Call. This method then returns at once, without running any
                        // of the steps below.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                        L0: ;
                        // This slot action writes 2048 into slot 0 itself, at base+5624, before
                        // the decrement at L5. If slot 0 runs this action, L5 then lowers it to
                        // 2047.
                        c.V0 = 2048u;
                        c.At = 2149384192u;
                        a.WriteU16(c.At + 5624u, (ushort)c.V0);
                        goto L5;
                        L1: ;
                        // Copies the halfword at base+5720 into the halfword at 2147942400+25326.
                        // The same destination is written later by an expiry action, by the
                        // flag-edge code and by the table lookups near the end, so the last write
                        // in the call is the one that stays.
                        c.V0 = 2149384192u;
                        c.V0 = a.ReadU16(c.V0 + 5720u);
                        c.At = 2147942400u;
                        a.WriteU16(c.At + 25326u, (ushort)c.V0);
                        goto L5;
                        L2: ;
                        // Takes the low 4 bits of the word at 2147745792-14140 and shifts them
                        // left by 8. This gives a start angle that is a multiple of 256 between 0
                        // and 3840. S0 keeps it so the next three angles can be S0+512, S0+1024
                        // and S0+1536.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14140u);
                        c.V0 = c.V0 & 15u;
                        c.A0 = c.V0 << 8;
                        c.S0 = c.V0 << 8;
                        // Every call in this method is preceded by loading RA with an address, so
                        // the context's RA field holds that value for the duration of the call.
                        c.RA = 2149273988u;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0;
                        c.V0 = c.V1 + 4096u;
                        // Each rsin result r becomes a byte. First 4096 is added, plus 63 more if
                        // the sum is negative (4159 = 4096+63), so the signed shift by 6 rounds
                        // toward zero. Then 96 is added. For r = 0 the byte is 4096/64+96 = 160,
                        // for r = 4096 it is 224, and for r = -4096 it is 96. The next angle is
                        // loaded into A0 in both arms, so it is ready before rsin is called again.
                        if ((int)c.V0 >= 0)
                        {
                            c.A0 = c.S0 + 512u;
                        }
                        else
                        {
                            c.A0 = c.S0 + 512u;
                            c.V0 = c.V1 + 4159u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 6);
                        c.V0 = c.V0 + 96u;
                        // Each result is written to three consecutive bytes. The four results fill
                        // S1+24..26, S1+28..30, S1+36..38 and S1+32..34 in that order. S1+27 gets
                        // 1 after the fourth result, and S1+31 and S1+35 are not written.
                        a.WriteU8(c.S1 + 25u, (byte)c.V0);
                        a.WriteU8(c.S1 + 26u, (byte)c.V0);
                        a.WriteU8(c.S1 + 24u, (byte)c.V0);
                        c.RA = 2149274032u;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0;
                        c.V0 = c.V1 + 4096u;
                        if ((int)c.V0 >= 0)
                        {
                            c.A0 = c.S0 + 1024u;
                        }
                        else
                        {
                            c.A0 = c.S0 + 1024u;
                            c.V0 = c.V1 + 4159u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 6);
                        c.V0 = c.V0 + 96u;
                        a.WriteU8(c.S1 + 29u, (byte)c.V0);
                        a.WriteU8(c.S1 + 30u, (byte)c.V0);
                        a.WriteU8(c.S1 + 28u, (byte)c.V0);
                        c.RA = 2149274076u;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0;
                        c.V0 = c.V1 + 4096u;
                        if ((int)c.V0 >= 0)
                        {
                            c.A0 = c.S0 + 1536u;
                        }
                        else
                        {
                            c.A0 = c.S0 + 1536u;
                            c.V0 = c.V1 + 4159u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 6);
                        c.V0 = c.V0 + 96u;
                        a.WriteU8(c.S1 + 37u, (byte)c.V0);
                        a.WriteU8(c.S1 + 38u, (byte)c.V0);
                        a.WriteU8(c.S1 + 36u, (byte)c.V0);
                        c.RA = 2149274120u;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0;
                        c.V0 = c.V1 + 4096u;
                        // No angle is needed after the fourth result, so both arms do the shift
                        // here instead. In the negative arm the first shift is discarded, because
                        // V0 is recomputed with the +63 bias and shifted again.
                        if ((int)c.V0 >= 0)
                        {
                            c.V0 = (uint)((int)c.V0 >> 6);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.V0 >> 6);
                            c.V0 = c.V1 + 4159u;
                            c.V0 = (uint)((int)c.V0 >> 6);
                        }
                        c.V0 = c.V0 + 96u;
                        a.WriteU8(c.S1 + 33u, (byte)c.V0);
                        a.WriteU8(c.S1 + 34u, (byte)c.V0);
                        a.WriteU8(c.S1 + 32u, (byte)c.V0);
                        // Sets the byte at S1+27 to 1 once all four results are written. The
                        // expiry action at L7 sets it back to 0.
                        c.V0 = 1u;
                        a.WriteU8(c.S1 + 27u, (byte)c.V0);
                        goto L5;
                        L3: ;
                        // This slot action stores 4 in the halfword at base+5650. That halfword is
                        // later ORed with base+5652. A nonzero result blocks the step 11 change,
                        // and in the final section it makes the halfword at 2147942400+25364 end
                        // up 0.
                        c.V0 = 4u;
                        c.At = 2149384192u;
                        a.WriteU16(c.At + 5650u, (ushort)c.V0);
                        goto L5;
                        L4: ;
                        // This slot action calls BO6_DisableAfterImage with both arguments 0, then
                        // falls into the countdown at L5 like the other actions.
                        c.A0 = 0u;
                        c.A1 = 0u;
                        c.RA = 2149274204u;
                        BO6_DisableAfterImage(c, m);
                    }
                    L5: ;
                    // Counts the slot down by one and stores it back as 16 bits. The shift left by
                    // 16 keeps only the low 16 bits for the test, so a slot that reaches 0 counts
                    // as just expired. For example, 1 becomes 0 and runs the expiry table, while 5
                    // becomes 4 and moves on to L11.
                    c.V0 = a.ReadU16(c.S4);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S4, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0u)
                    {
                        c.V0 = (uint)(c.S2 < 16u ? 1 : 0);
                        goto L11;
                    }
                    c.V0 = (uint)(c.S2 < 16u ? 1 : 0);
                    // S2 is below 16 here as well, so an expiring slot always consults the expiry
                    // table. That table sits at 2149187584+25904, uses the same slot-times-4
                    // indexing, and starts exactly 64 bytes (16 entries) after the action table.
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S2 << 2;
                        goto L11;
                    }
                    c.V0 = c.S2 << 2;
                    c.At = 2149187584u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At + 25904u);
                    b = c.V0;
                    if (b <= 2149275204u)
                    {
                        if (b <= 2149275004u)
                        {
                            if (b <= 2149274392u)
                            {
                                if (b <= 2149274284u)
                                {
                                    if (b == 2149274264u)
                                    {
                                        goto L6;
                                    }
                                    if (b == 2149274284u)
                                    {
                                        goto L7;
                                    }
                                }
                                else
                                {
                                    if (b == 2149274292u)
                                    {
                                        goto L8;
                                    }
                                    if (b == 2149274312u)
                                    {
                                        goto L9;
                                    }
                                    if (b == 2149274392u)
                                    {
                                        goto L10;
                                    }
                                }
                            }
                            else if (b <= 2149274956u)
                            {
                                if (b == 2149274400u)
                                {
                                    goto L11;
                                }
                                if (b == 2149274956u)
                                {
                                    goto L16;
                                }
                            }
                            else
                            {
                                if (b == 2149274972u)
                                {
                                    goto L17;
                                }
                                if (b == 2149274988u)
                                {
                                    goto L18;
                                }
                                if (b == 2149275004u)
                                {
                                    goto L19;
                                }
                            }
                        }
                        else if (b <= 2149275124u)
                        {
                            if (b <= 2149275036u)
                            {
                                if (b == 2149275020u)
                                {
                                    goto L20;
                                }
                                if (b == 2149275036u)
                                {
                                    goto L21;
                                }
                            }
                            else
                            {
                                if (b == 2149275052u)
                                {
                                    goto L22;
                                }
                                if (b == 2149275088u)
                                {
                                    goto L23;
                                }
                                if (b == 2149275124u)
                                {
                                    goto L24;
                                }
                            }
                        }
                        else if (b <= 2149275156u)
                        {
                            if (b == 2149275140u)
                            {
                                goto L25;
                            }
                            if (b == 2149275156u)
                            {
                                goto L26;
                            }
                        }
                        else
                        {
                            if (b == 2149275172u)
                            {
                                goto L27;
                            }
                            if (b == 2149275188u)
                            {
                                goto L28;
                            }
                            if (b == 2149275204u)
                            {
                                goto L29;
                            }
                        }
                    }
                    else if (b <= 2149275396u)
                    {
                        if (b <= 2149275284u)
                        {
                            if (b <= 2149275236u)
                            {
                                if (b == 2149275220u)
                                {
                                    goto L30;
                                }
                                if (b == 2149275236u)
                                {
                                    goto L31;
                                }
                            }
                            else
                            {
                                if (b == 2149275252u)
                                {
                                    goto L32;
                                }
                                if (b == 2149275268u)
                                {
                                    goto L33;
                                }
                                if (b == 2149275284u)
                                {
                                    goto L34;
                                }
                            }
                        }
                        else if (b <= 2149275316u)
                        {
                            if (b == 2149275300u)
                            {
                                goto L35;
                            }
                            if (b == 2149275316u)
                            {
                                goto L36;
                            }
                        }
                        else
                        {
                            if (b == 2149275324u)
                            {
                                goto L37;
                            }
                            if (b == 2149275388u)
                            {
                                goto L38;
                            }
                            if (b == 2149275396u)
                            {
                                goto L39;
                            }
                        }
                    }
                    else if (b <= 2149275492u)
                    {
                        if (b <= 2149275436u)
                        {
                            if (b == 2149275424u)
                            {
                                goto L40;
                            }
                            if (b == 2149275436u)
                            {
                                goto L41;
                            }
                        }
                        else
                        {
                            if (b == 2149275456u)
                            {
                                goto L42;
                            }
                            if (b == 2149275464u)
                            {
                                goto L43;
                            }
                            if (b == 2149275492u)
                            {
                                goto L44;
                            }
                        }
                    }
                    else if (b <= 2149275516u)
                    {
                        if (b == 2149275496u)
                        {
                            goto L45;
                        }
                        if (b == 2149275516u)
                        {
                            goto L46;
                        }
                    }
                    else
                    {
                        if (b == 2149275524u)
                        {
                            goto L47;
                        }
                        if (b == 2149275548u)
                        {
                            goto L48;
                        }
                        if (b == 2149275568u)
                        {
                            goto L49;
                        }
                    }
                    // An expiry address outside the known labels is also handed to
                    // Dispatcher.Call, and the method returns at once.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
                    L6: ;
                    // This expiry action writes 33312 to the halfword at 2147942400+25326, the
                    // same value the flag-edge code writes. It advances S4 itself and jumps to
                    // L12, skipping the shared increment at L11, so the slot pointer still moves
                    // by exactly 2.
                    c.V0 = 33312u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 25326u, (ushort)c.V0);
                    c.S4 = c.S4 + 2u;
                    goto L12;
                    L7: ;
                    // This expiry action clears the byte at S1+27 that the sine action sets to 1.
                    a.WriteU8(c.S1 + 27u, (byte)0);
                    goto L11;
                    L8: ;
                    // This expiry action calls BO6_RicSetInvincibilityFrames with A0 = 1 and A1 =
                    // 16. Like L6, it advances S4 itself before jumping to L12.
                    c.A0 = 1u;
                    c.A1 = 16u;
                    c.RA = 2149274304u;
                    BO6_RicSetInvincibilityFrames(c, m);
                    c.S4 = c.S4 + 2u;
                    goto L12;
                    L9: ;
                    // This expiry action has two guards. It does nothing unless the halfword at
                    // 2147942400+25348, the step number both step tables use, equals 4. It also
                    // does nothing if the word at 2147942400+25380 already equals the address
                    // 2149056512+8380.
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU16(c.V1 + 25348u);
                    c.V0 = 4u;
                    if (c.V1 != c.V0)
                    {
                        goto L11;
                    }
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 25380u);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 8380u;
                    if (c.V0 == c.A0)
                    {
                        goto L11;
                    }
                    // A0 still holds 2149056512+8380 from the comparison, so BO6_RicSetAnimation
                    // receives that address as its argument. The guard above therefore skips the
                    // call when that address is already stored.
                    c.S4 = c.S4 + 2u;
                    c.RA = 2149274364u;
                    BO6_RicSetAnimation(c, m);
                    c.V1 = 2149384192u;
                    c.V1 = c.V1 + 5724u;
                    c.V0 = a.ReadU16(c.V1);
                    // The mask 65519 clears only bit 4 (value 16) of the halfword at base+5724 and
                    // keeps its other fifteen bits.
                    c.V0 = c.V0 & 65519u;
                    a.WriteU16(c.V1, (ushort)c.V0);
                    goto L12;
                    L10: ;
                    // This expiry action calls func_us_801B9C14, then continues at L11 to advance
                    // S4.
                    c.RA = 2149274400u;
                    func_us_801B9C14(c, m);
                }
                L11: ;
                // This is the shared slot advance for paths that did not move S4 themselves.
                // Actions that already added 2 enter at L12 directly, so each slot moves S4 by
                // exactly 2.
                c.S4 = c.S4 + 2u;
                L12: ;
                c.S2 = c.S2 + 1u;
                // The loop ends after slot 15, when S2 reaches 16. The signed test here gives the
                // same answer as the unsigned tests inside, because S2 never goes above 16.
                c.V0 = (uint)((int)c.S2 < 16 ? 1 : 0);
            } while (c.V0 != 0u);
            // Copies the current word at base+5600 to base+5608 before it is replaced, so
            // base+5608 holds the value from the previous call.
            c.V0 = 2149384192u;
            c.V0 = a.ReadU32(c.V0 + 5600u);
            c.A0 = 2149384192u;
            c.A0 = a.ReadU32(c.A0 + 5620u);
            c.At = 2149384192u;
            a.WriteU32(c.At + 5608u, c.V0);
            // While the word at base+5620 is nonzero, it is counted down by one and the current
            // value is taken from base+5612. When it is zero, the current value is the
            // zero-extended halfword at 2148073472+29848. For example, with 3 stored there, the
            // next three calls use base+5612 and the fourth reads the halfword.
            if (c.A0 == 0u)
            {
                c.V0 = c.A0 - 1u;
            }
            else
            {
                c.V0 = c.A0 - 1u;
                c.V1 = 2149384192u;
                c.V1 = a.ReadU32(c.V1 + 5612u);
                c.At = 2149384192u;
                a.WriteU32(c.At + 5620u, c.V0);
                c.At = 2149384192u;
                a.WriteU32(c.At + 5600u, c.V1);
                goto L13;
            }
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848u);
            c.At = 2149384192u;
            a.WriteU32(c.At + 5600u, c.V0);
            L13: ;
            c.V0 = 2149384192u;
            c.V0 = a.ReadU32(c.V0 + 5608u);
            c.V1 = 2149384192u;
            c.V1 = a.ReadU32(c.V1 + 5600u);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 25348u;
            // Stores the bits that are set now but were clear before, computed as (previous XOR
            // current) AND current. With previous 0101 and current 0110 in binary, the XOR is 0011
            // and the result is 0010.
            c.V0 = c.V0 ^ c.V1;
            c.V0 = c.V0 & c.V1;
            c.At = 2149384192u;
            a.WriteU32(c.At + 5604u, c.V0);
            // Reads the step number used by both step tables below. When it is already 112 or 17,
            // the forced step changes are skipped and only the two input checks at the end of this
            // section run.
            c.V1 = a.ReadU16(c.A0);
            c.V0 = 112u;
            if (c.V1 == c.V0)
            {
                c.V0 = 17u;
            }
            else
            {
                c.V0 = 17u;
                if (c.V1 != c.V0)
                {
                    // First forced change, taken when bit 8 (value 256) of the word at
                    // 2147942400+25356 is set. The current step goes to S5 and the halfword at
                    // 25350 to S6. Bit 1 of base+5796 is set, a table word is saved at SP+16, and
                    // BO6_RicSetStep is called with 17.
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 25356u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u)
                    {
                        c.S5 = a.ReadU16(c.A0);
                        c.V0 = 2149384192u;
                        c.V0 = a.ReadU32(c.V0 + 5796u);
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU32(c.V1 - 15432u);
                        c.V0 = c.V0 | 2u;
                        c.At = 2149384192u;
                        a.WriteU32(c.At + 5796u, c.V0);
                        // The byte at +73 of the object the stored pointer addresses is scaled by
                        // 4 to pick a 32-bit entry from the table at 2149056512+4624. A byte of 2
                        // reads offset 4632.
                        c.V0 = a.ReadU8(c.V1 + 73u);
                        c.S6 = 2147942400u;
                        c.S6 = a.ReadU16(c.S6 + 25350u);
                        c.V0 = c.V0 << 2;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU32(c.At + 4624u);
                        c.A0 = 17u;
                        a.WriteU32(c.SP + 16u, c.V0);
                        c.RA = 2149274660u;
                        // After this change, the blade dash and high jump input checks are
                        // bypassed by jumping to L15.
                        BO6_RicSetStep(c, m);
                        goto L15;
                    }
                    // Second forced change: a nonzero word at base+5788 switches to step 112
                    // through BO6_RicSetStep. This path also bypasses the input checks.
                    c.V0 = 2149384192u;
                    c.V0 = a.ReadU32(c.V0 + 5788u);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 112u;
                        c.RA = 2149274696u;
                        BO6_RicSetStep(c, m);
                        goto L15;
                    }
                    // Third forced change, taken only when the halfwords at base+5650 and
                    // base+5652 are both zero and the byte at +72 of the pointed-to object is from
                    // 1 to 3. A byte of 0, or of 4 and above, leaves the step as it is.
                    c.V0 = 2149384192u;
                    c.V0 = a.ReadU16(c.V0 + 5650u);
                    c.V1 = 2149384192u;
                    c.V1 = a.ReadU16(c.V1 + 5652u);
                    c.V0 = c.V0 | c.V1;
                    if (c.V0 == 0u)
                    {
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU32(c.V1 - 15432u);
                        c.V0 = a.ReadU8(c.V1 + 72u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                // As in the first change, S5 and S6 keep the old step and the
                                // halfword at 25350, so the hit and dead handlers can receive them
                                // as A2 and A3.
                                c.S5 = a.ReadU16(c.A0);
                                c.V0 = a.ReadU8(c.V1 + 73u);
                                c.V1 = 2149384192u;
                                c.V1 = a.ReadU16(c.V1 + 5762u);
                                c.V0 = c.V0 << 2;
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.A0 = a.ReadU32(c.At + 4624u);
                                c.V0 = 2149384192u;
                                c.V0 = a.ReadU16(c.V0 + 5764u);
                                c.S6 = 2147942400u;
                                c.S6 = a.ReadU16(c.S6 + 25350u);
                                // SP+20 gets 2 when the halfword at base+5764 minus the one at
                                // base+5762 is below 10 as a signed value, and 3 otherwise. With
                                // 105 and 100 the difference is 5, giving 2. With 120 and 100 it
                                // is 20, giving 3. A negative difference also gives 2.
                                c.V0 = c.V0 - c.V1;
                                c.V0 = (uint)((int)c.V0 < 10 ? 1 : 0);
                                if (c.V0 != 0u)
                                {
                                    a.WriteU32(c.SP + 16u, c.A0);
                                }
                                else
                                {
                                    a.WriteU32(c.SP + 16u, c.A0);
                                    c.V0 = 3u;
                                    goto L14;
                                }
                                c.V0 = 2u;
                                L14: ;
                                a.WriteU32(c.SP + 20u, c.V0);
                                // Switches to step 11, with the table word kept at SP+16 and the 2
                                // or 3 at SP+20. Unlike the first two changes, this path still
                                // falls through to the input checks.
                                c.A0 = 11u;
                                c.RA = 2149274860u;
                                BO6_RicSetStep(c, m);
                            }
                        }
                    }
                }
            }
            // Both input checks run on every path except the first two forced changes. When step
            // 11 was just set, they run after that change.
            c.RA = 2149274868u;
            BO6_CheckBladeDashInput(c, m);
            c.RA = 2149274876u;
            BO6_CheckHighJumpInput(c, m);
            L15: ;
            // Copies the step and the halfword at 25350 into base+5736 and base+5738 before the
            // step handler runs.
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 25348u;
            c.V1 = a.ReadU16(c.V0);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU16(c.A0 + 25350u);
            c.V0 = a.ReadU16(c.V0);
            c.At = 2149384192u;
            a.WriteU16(c.At + 5736u, (ushort)c.V1);
            // Steps are numbered from 1, so step minus one indexes the handler table. The unsigned
            // test sends step 0, which wraps to 4294967295, and any step above 112 straight to L37
            // with no handler. Step 1 reads the entry at 2149187584+25968, and step 112 reads the
            // one at +26412.
            c.V1 = c.V0 - 1u;
            c.V0 = (uint)(c.V1 < 112u ? 1 : 0);
            c.At = 2149384192u;
            a.WriteU16(c.At + 5738u, (ushort)c.A0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L37;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 25968u);
            b = c.V0;
            if (b <= 2149275252u)
            {
                if (b <= 2149275088u)
                {
                    if (b <= 2149275004u)
                    {
                        if (b <= 2149274972u)
                        {
                            if (b == 2149274956u)
                            {
                                goto L16;
                            }
                            if (b == 2149274972u)
                            {
                                goto L17;
                            }
                        }
                        else
                        {
                            if (b == 2149274988u)
                            {
                                goto L18;
                            }
                            if (b == 2149275004u)
                            {
                                goto L19;
                            }
                        }
                    }
                    else if (b <= 2149275036u)
                    {
                        if (b == 2149275020u)
                        {
                            goto L20;
                        }
                        if (b == 2149275036u)
                        {
                            goto L21;
                        }
                    }
                    else
                    {
                        if (b == 2149275052u)
                        {
                            goto L22;
                        }
                        if (b == 2149275088u)
                        {
                            goto L23;
                        }
                    }
                }
                else if (b <= 2149275172u)
                {
                    if (b <= 2149275140u)
                    {
                        if (b == 2149275124u)
                        {
                            goto L24;
                        }
                        if (b == 2149275140u)
                        {
                            goto L25;
                        }
                    }
                    else
                    {
                        if (b == 2149275156u)
                        {
                            goto L26;
                        }
                        if (b == 2149275172u)
                        {
                            goto L27;
                        }
                    }
                }
                else if (b <= 2149275204u)
                {
                    if (b == 2149275188u)
                    {
                        goto L28;
                    }
                    if (b == 2149275204u)
                    {
                        goto L29;
                    }
                }
                else
                {
                    if (b == 2149275220u)
                    {
                        goto L30;
                    }
                    if (b == 2149275236u)
                    {
                        goto L31;
                    }
                    if (b == 2149275252u)
                    {
                        goto L32;
                    }
                }
            }
            else if (b <= 2149275424u)
            {
                if (b <= 2149275316u)
                {
                    if (b <= 2149275284u)
                    {
                        if (b == 2149275268u)
                        {
                            goto L33;
                        }
                        if (b == 2149275284u)
                        {
                            goto L34;
                        }
                    }
                    else
                    {
                        if (b == 2149275300u)
                        {
                            goto L35;
                        }
                        if (b == 2149275316u)
                        {
                            goto L36;
                        }
                    }
                }
                else if (b <= 2149275388u)
                {
                    if (b == 2149275324u)
                    {
                        goto L37;
                    }
                    if (b == 2149275388u)
                    {
                        goto L38;
                    }
                }
                else
                {
                    if (b == 2149275396u)
                    {
                        goto L39;
                    }
                    if (b == 2149275424u)
                    {
                        goto L40;
                    }
                }
            }
            else if (b <= 2149275492u)
            {
                if (b <= 2149275456u)
                {
                    if (b == 2149275436u)
                    {
                        goto L41;
                    }
                    if (b == 2149275456u)
                    {
                        goto L42;
                    }
                }
                else
                {
                    if (b == 2149275464u)
                    {
                        goto L43;
                    }
                    if (b == 2149275492u)
                    {
                        goto L44;
                    }
                }
            }
            else if (b <= 2149275516u)
            {
                if (b == 2149275496u)
                {
                    goto L45;
                }
                if (b == 2149275516u)
                {
                    goto L46;
                }
            }
            else
            {
                if (b == 2149275524u)
                {
                    goto L47;
                }
                if (b == 2149275548u)
                {
                    goto L48;
                }
                if (b == 2149275568u)
                {
                    goto L49;
                }
            }
            // An unmatched handler address goes to Dispatcher.Call, and the method returns without
            // building flags.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L16: ;
            // Each handler label calls one step function, or a fixed address through
            // Dispatcher.Call, and then continues at L37. L36 needs no jump because L37 follows it
            // directly.
            c.RA = 2149274964u;
            BO6_RicStepStand(c, m);
            goto L37;
            L17: ;
            c.RA = 2149274980u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149281340u);
            goto L37;
            L18: ;
            c.RA = 2149274996u;
            BO6_RicStepCrouch(c, m);
            goto L37;
            L19: ;
            c.RA = 2149275012u;
            BO6_RicStepFall(c, m);
            goto L37;
            L20: ;
            c.RA = 2149275028u;
            BO6_RicStepJump(c, m);
            goto L37;
            L21: ;
            c.RA = 2149275044u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149289848u);
            goto L37;
            L22: ;
            // The hit and dead handlers get the words saved at SP+16 and SP+20 as A0 and A1. They
            // also get S5 and S6, sign-extended from their low 16 bits, as A2 and A3. The shift
            // left then arithmetic shift right by 16 turns 65535 into -1.
            c.A2 = c.S5 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.A3 = c.S6 << 16;
            c.A0 = a.ReadU32(c.SP + 16u);
            c.A1 = a.ReadU32(c.SP + 20u);
            c.A3 = (uint)((int)c.A3 >> 16);
            c.RA = 2149275080u;
            BO6_RicStepHit(c, m);
            goto L37;
            L23: ;
            c.A2 = c.S5 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.A3 = c.S6 << 16;
            c.A0 = a.ReadU32(c.SP + 16u);
            c.A1 = a.ReadU32(c.SP + 20u);
            c.A3 = (uint)((int)c.A3 >> 16);
            c.RA = 2149275116u;
            BO6_RicStepDead(c, m);
            goto L37;
            L24: ;
            c.RA = 2149275132u;
            BO6_RicStepStandInAir(c, m);
            goto L37;
            L25: ;
            c.RA = 2149275148u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149287388u);
            goto L37;
            L26: ;
            c.RA = 2149275164u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149287556u);
            goto L37;
            L27: ;
            c.RA = 2149275180u;
            BO6_RicStepThrowDaggers(c, m);
            goto L37;
            L28: ;
            c.RA = 2149275196u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149287608u);
            goto L37;
            L29: ;
            c.RA = 2149275212u;
            BO6_RicStepSlide(c, m);
            goto L37;
            L30: ;
            c.RA = 2149275228u;
            BO6_RicStepRun(c, m);
            goto L37;
            L31: ;
            c.RA = 2149275244u;
            BO6_RicStepSlideKick(c, m);
            goto L37;
            L32: ;
            c.RA = 2149275260u;
            BO6_RicStepBladeDash(c, m);
            goto L37;
            L33: ;
            c.RA = 2149275276u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290300u);
            goto L37;
            L34: ;
            c.RA = 2149275292u;
            func_us_801B9144(c, m);
            goto L37;
            L35: ;
            c.RA = 2149275308u;
            func_us_801B9338(c, m);
            goto L37;
            L36: ;
            c.RA = 2149275324u;
            func_us_801B9340(c, m);
            L37: ;
            // Moves the flag word the previous call stored at base+5668 to base+5664 before the
            // new one is built, so the edge test below can compare the two.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 25348u);
            c.V0 = 2149384192u;
            c.V0 = a.ReadU32(c.V0 + 5668u);
            // The flag table at 2149187584+26416 starts right after the handler table's last entry
            // and uses the same indexing and range test. Step 0, or a step above 112, leaves S3 at
            // zero before the common bits are added at L49.
            c.V1 = c.V1 - 1u;
            c.At = 2149384192u;
            a.WriteU32(c.At + 5664u, c.V0);
            c.V0 = (uint)(c.V1 < 112u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L49;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 26416u);
            b = c.V0;
            // Only labels L38 to L49 are matched here, so this table can pick a flag setting but
            // cannot rerun a step handler.
            if (b <= 2149275464u)
            {
                if (b <= 2149275424u)
                {
                    if (b == 2149275388u)
                    {
                        goto L38;
                    }
                    if (b == 2149275396u)
                    {
                        goto L39;
                    }
                    if (b == 2149275424u)
                    {
                        goto L40;
                    }
                }
                else
                {
                    if (b == 2149275436u)
                    {
                        goto L41;
                    }
                    if (b == 2149275456u)
                    {
                        goto L42;
                    }
                    if (b == 2149275464u)
                    {
                        goto L43;
                    }
                }
            }
            else if (b <= 2149275516u)
            {
                if (b == 2149275492u)
                {
                    goto L44;
                }
                if (b == 2149275496u)
                {
                    goto L45;
                }
                if (b == 2149275516u)
                {
                    goto L46;
                }
            }
            else
            {
                if (b == 2149275524u)
                {
                    goto L47;
                }
                if (b == 2149275548u)
                {
                    goto L48;
                }
                if (b == 2149275568u)
                {
                    goto L49;
                }
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L38: ;
            // L38 sets only bit 27 (134217728).
            c.S3 = 134217728u;
            goto L49;
            L39: ;
            // L39 sets bit 27, and adds bit 5 (32) unless the halfword at 2147942400+25350 is 2.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 25350u);
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.S3 = 134217728u;
                goto L49;
            }
            c.S3 = 134217728u;
            c.S3 = c.S3 | 32u;
            goto L49;
            L40: ;
            // L40 sets bit 27 and bit 13 (8192).
            c.S3 = 134217728u;
            c.S3 = c.S3 | 8192u;
            goto L49;
            L41: ;
            // L41 sets no flag bit. It only calls BO6_RicSetInvincibilityFrames with 1 and 4.
            c.A0 = 1u;
            c.A1 = 4u;
            c.RA = 2149275448u;
            BO6_RicSetInvincibilityFrames(c, m);
            goto L49;
            L42: ;
            // 134283264 is bit 27 plus bit 16 (65536). Bit 16 is the bit whose clearing between
            // calls triggers the edge code below.
            c.S3 = 134283264u;
            goto L45;
            L43: ;
            // When the halfword at 25350 is not 128, the word is bits 27, 18 and 16
            // (134217728+262144+65536). When it is 128, the word is bits 27, 19, 18 and 16
            // (135069696). Both paths go on to the frames call at L45.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 25350u);
            c.V0 = 128u;
            if (c.V1 != c.V0)
            {
                c.S3 = 134545408u;
                goto L45;
            }
            c.S3 = 134545408u;
            c.S3 = 135069696u;
            goto L45;
            L44: ;
            // L44 sets bit 27. It shares the BO6_RicSetInvincibilityFrames call at L45 with L42
            // and L43, and all of them pass 1 and 8.
            c.S3 = 134217728u;
            L45: ;
            c.A0 = 1u;
            c.A1 = 8u;
            c.RA = 2149275508u;
            BO6_RicSetInvincibilityFrames(c, m);
            goto L49;
            L46: ;
            // L46 sets only bit 5, so the BO6_DisableAfterImage call after L50 does not run for
            // this step.
            c.S3 = 32u;
            goto L49;
            L47: ;
            // L47 calls the function whose address is stored at 2147745792-14272, with A0 = 14 and
            // A1 = 1. It then falls into L48, which calls BO6_RicSetInvincibilityFrames and adds
            // bit 27.
            c.A0 = 14u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14272u);
            c.A1 = 1u;
            c.RA = 2149275548u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            L48: ;
            c.A0 = 1u;
            c.A1 = 8u;
            c.RA = 2149275560u;
            BO6_RicSetInvincibilityFrames(c, m);
            c.V0 = 134217728u;
            c.S3 = c.S3 | c.V0;
            L49: ;
            // Adds the common bits: nonzero halfwords at base+5642, base+5644 and base+5648 add
            // bits 10, 11 and 12 (1024, 2048, 4096). Bit 28 (268435456) is added on every path
            // that reaches here, so the stored flag word is never zero.
            c.V0 = 2149384192u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 5642u);
            if (c.V0 != 0u)
            {
                c.S3 = c.S3 | 1024u;
            }
            c.V0 = 2149384192u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 5644u);
            if (c.V0 != 0u)
            {
                c.S3 = c.S3 | 2048u;
            }
            c.V0 = 2149384192u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 5648u);
            if (c.V0 == 0u)
            {
                c.V1 = 65536u;
            }
            else
            {
                c.V1 = 65536u;
                c.S3 = c.S3 | 4096u;
            }
            c.V0 = 268435456u;
            c.S3 = c.S3 | c.V0;
            c.V0 = 2149384192u;
            c.V0 = a.ReadU32(c.V0 + 5664u);
            c.At = 2149384192u;
            // Stores this call's flags at base+5668, where the next call will find them as the
            // previous flags.
            a.WriteU32(c.At + 5668u, c.S3);
            // Edge test on bit 16, held in V1 as 65536. The work below runs only when the previous
            // flags had bit 16 and the new ones do not. In every other case control goes straight
            // to the bit 27 test.
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.V0 = c.S3 & c.V1;
            }
            else
            {
                c.V0 = c.S3 & c.V1;
                if (c.V0 != 0u)
                {
                    c.V0 = 134217728u;
                    goto L50;
                }
                c.V0 = 134217728u;
                c.V0 = 2149384192u;
                // On that falling edge, a zero halfword at base+5748 leads to three actions.
                // BO6_RicSetInvincibilityFrames is called with 1 and 8. The value 8 is written
                // into slot 4, at base+5632, since (5632-5624)/2 = 4. And 33312 is written to
                // 2147942400+25326.
                c.V0 = a.ReadU16(c.V0 + 5748u);
                if (c.V0 == 0u)
                {
                    c.A0 = 1u;
                }
                else
                {
                    c.A0 = 1u;
                    // When that halfword is nonzero, the call to the fixed address 2149296256 and
                    // the frames call happen only while the signed word at 2148073472+31648 is
                    // below 2. At 2 or more, nothing is done here.
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU32(c.V0 + 31648u);
                    c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 134217728u;
                        goto L50;
                    }
                    c.V0 = 134217728u;
                    c.RA = 2149275736u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296256u);
                    c.A0 = 1u;
                    c.A1 = 8u;
                    c.RA = 2149275748u;
                    BO6_RicSetInvincibilityFrames(c, m);
                    c.V0 = 134217728u;
                    goto L50;
                }
                c.A1 = 8u;
                c.RA = 2149275764u;
                BO6_RicSetInvincibilityFrames(c, m);
                c.V0 = 8u;
                c.At = 2149384192u;
                a.WriteU16(c.At + 5632u, (ushort)c.V0);
                c.V0 = 33312u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 25326u, (ushort)c.V0);
            }
            c.V0 = 134217728u;
            L50: ;
            // Any flag word with bit 27 set leads to a BO6_DisableAfterImage call with A0 = 1 and
            // A1 = 4.
            c.V0 = c.S3 & c.V0;
            if (c.V0 == 0u)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.A1 = 4u;
                c.RA = 2149275812u;
                BO6_DisableAfterImage(c, m);
            }
            // Calls the function whose address is stored at 2147745792-14396, passing two
            // addresses inside the 2149056512 block as A0 and A1.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9380u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14396u);
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 7956u;
            c.RA = 2149275844u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // When the word at 2147942400+25380 equals 2149056512+8780, the halfword at 25384
            // indexes a table of halfwords at 2149056512+4688. Index 3 reads offset 4694, and the
            // entry goes to 2147942400+25326.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 25380u);
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 8780u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 25384u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 4688u);
                c.At = 2147942400u;
                a.WriteU16(c.At + 25326u, (ushort)c.V0);
            }
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 8672u;
            // V1 still holds that word, because the block above changes only V0 and At. A second
            // match needs the word to equal 2149056512+8672 and the halfword at 25384 to be 4. It
            // then picks one of four halfwords at 4720 by the low two bits of the halfword at
            // 25386.
            if (c.V1 != c.V0)
            {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 25384u);
                if (c.V1 == c.V0)
                {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU16(c.V0 + 25386u);
                    c.V0 = c.V0 & 3u;
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU16(c.At + 4720u);
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 25326u, (ushort)c.V0);
                }
            }
            c.V0 = 2149384192u;
            c.V0 = a.ReadU32(c.V0 + 5668u);
            c.V1 = 262144u;
            c.V0 = c.V0 & c.V1;
            // With bit 18 (262144) in this call's flags, bit 15 of the halfword at 25390 is set
            // when the halfword at 25386 is negative as a signed 16-bit value. In that case the
            // halfword at 2147942400+25364 is also cleared, whatever its sign.
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 25386u);
                if ((int)c.V0 < 0)
                {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU16(c.V0 + 25390u);
                    c.V0 = c.V0 | 32768u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 25390u, (ushort)c.V0);
                }
                c.At = 2147942400u;
                a.WriteU16(c.At + 25364u, (ushort)0);
            }
            else
            {
                c.A1 = 2147942400u;
                c.A1 = c.A1 + 25364u;
                // Without bit 18, the halfword at 25364 takes the value from base+5768. If
                // base+5650 or base+5652 is nonzero, that value is written and then overwritten
                // with 0 straight away.
                c.V1 = 2149384192u;
                c.V1 = a.ReadU16(c.V1 + 5650u);
                c.A0 = 2149384192u;
                c.A0 = a.ReadU16(c.A0 + 5652u);
                c.V0 = 2149384192u;
                c.V0 = a.ReadU16(c.V0 + 5768u);
                c.V1 = c.V1 | c.A0;
                if (c.V1 == 0u)
                {
                    a.WriteU16(c.A1, (ushort)c.V0);
                }
                else
                {
                    a.WriteU16(c.A1, (ushort)c.V0);
                    a.WriteU16(c.A1, (ushort)0);
                }
            }
            // These three follow-up calls run on every path that reaches the end, after the flags
            // and the halfword at 25364 are settled.
            c.RA = 2149276120u;
            func_us_801B94CC(c, m);
            c.RA = 2149276128u;
            func_us_801B4EAC(c, m);
            c.RA = 2149276136u;
            func_us_801B96F4(c, m);
            // Reloads RA and S0 to S6 from the frame and releases the 64 bytes, so the caller gets
            // back the values it had on entry.
            c.RA = a.ReadU32(c.SP + 60u);
            c.S6 = a.ReadU32(c.SP + 56u);
            c.S5 = a.ReadU32(c.SP + 52u);
            c.S4 = a.ReadU32(c.SP + 48u);
            c.S3 = a.ReadU32(c.SP + 44u);
            c.S2 = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 64u;
        }
    }
}
