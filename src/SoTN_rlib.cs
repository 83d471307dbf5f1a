/*
 * Entity routines that run against an emulated CPU context. Each takes its arguments from
 * registers, with A0 holding the entity pointer, and keeps state in guest memory through PSMemory.
 * Each calls other routines either directly or through Dispatcher.Call with a numeric address. In
 * the entity routines the halfword at entity+44 serves as a step counter, where zero means setup
 * has not run yet, and the halfword at entity+48 is a parameter that picks rows in fixed tables.
 * On step zero they call RLIB_InitializeEntity with a descriptor address and fill entity fields
 * from those tables. func_801A0AE8 also reacts to a nonzero entity+68 by spawning children,
 * playing sounds and removing itself.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rlib
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void func_8019EEB8(CpuContext c, IMemory m)
        {
            // Jumps to whatever address the At register holds, through the shared dispatcher, so
            // the caller's register state alone picks the target.
            Dispatcher.Call(c, m, c.At);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void func_801A0860_rlib(CpuContext c, IMemory m)
        {
            // Unsafe.As reinterprets m as PSMemory with no type check, so the memory object passed
            // in must really be a PSMemory.
            PSMemory a = Unsafe.As<PSMemory>(m);
            // Reserves 32 bytes of guest stack and saves S0, S1 and RA there; the loads at the end
            // restore them, so the caller's values survive the nested calls.
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            // S0 keeps the entity pointer across both calls, because A0 is reused for call
            // arguments.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            c.V1 = a.ReadU16(c.S0 + 48);
            c.A0 = a.ReadU16(c.S0 + 44);
            // Multiplies the parameter by 20 as (p*4+p)*4 to index 20-byte rows; for example,
            // parameter 3 gives 12, then 15, then 60, so the row starts 60 bytes past base+1780.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1780;
            // A nonzero step skips setup and goes straight to animation. S1 is assigned on both
            // branches so the row pointer is ready either way.
            if (c.A0 != 0)
            {
                c.S1 = c.V0 + c.V1;
                goto L_519C;
            }
            c.S1 = c.V0 + c.V1;
            {
                // After this call the code relies on S0 and S1 still holding the entity and row
                // pointers.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1576;
                c.RA = 2149189800;
                RLIB_InitializeEntity(c, m); goto after_0;
            after_0:;
            }
            // Copies the row's halfwords at +0, +2, +4 and +6 into entity fields +84, +36, +90 and
            // +22, and its bytes at +8 and +10 into +25 and +24.
            c.V0 = a.ReadU16(c.S1);
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2);
            a.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4);
            a.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6);
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V1 = a.ReadU8(c.S1 + 8);
            // Field +30 gets 2048 for every row, not a value from the table.
            c.V0 = 2048u;
            a.WriteU16(c.S0 + 30, (ushort)c.V0);
            a.WriteU8(c.S0 + 25, (byte)c.V1);
            c.V0 = a.ReadU8(c.S1 + 10);
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            // A zero word at row+12 leaves entity+52 as setup left it; only a nonzero word
            // overwrites it.
            c.V0 = a.ReadU32(c.S1 + 12);
            if (c.V0 != 0)
            {
                a.WriteU32(c.S0 + 52, c.V0);
            }
        // Runs on every call: the word at row+16 is passed in A0 as the animation argument, with
        // the entity in A1.
        L_519C:
            c.A0 = a.ReadU32(c.S1 + 16);
            c.A1 = c.S0;
            c.RA = 2149189908;
            RLIB_AnimateEntity(c, m); goto after_1;
        after_1:;
            // Restores the saved registers in the reverse of the prologue's order and releases the
            // frame.
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RLIB_EntityLockCamera(CpuContext c, IMemory m)
        {
            PSMemory a = Unsafe.As<PSMemory>(m);
            // Same 32-byte frame as above; S0 holds the entity and S1 the parameter from
            // entity+48.
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = a.ReadU16(c.S0 + 48);
            c.V0 = a.ReadU16(c.S0 + 44);
            // With step zero, +109 is cleared and control falls past the else block to the setup
            // code near the end.
            if (c.V0 == 0u)
            {
                a.WriteU8(c.S0 + 109, (byte)0);
            }
            else
            {
                // With a nonzero step, the parameter picks the path: below 4 and above 6 go to the
                // table copy, 4 and 5 first test a word, and exactly 6 tests a flag bit.
                a.WriteU8(c.S0 + 109, (byte)0);
                c.V1 = c.S1 & 65535;
                c.V0 = (uint)((c.V1) < 4 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)((c.V1) < 6 ? 1 : 0);
                    goto L_two;
                }
                c.V0 = (uint)((c.V1) < 6 ? 1 : 0);
                // Both this branch and the else set V0 to 6; the else compares the parameter
                // against it, so only 6 reaches the flag test.
                if (c.V0 != 0)
                {
                    c.V0 = 6u;
                }
                else
                {
                    c.V0 = 6u;
                    if (c.V1 != c.V0)
                    {
                        goto L_two;
                    }
                    goto L_1C098;
                }
                // For parameters 4 and 5, a nonzero word at fixed+12480 ends the call. That word
                // is the first of the four that the table copy below writes.
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12480);
                if (c.V0 != 0)
                {
                    goto L_reg_collection_end;
                }
                goto L_two;
            L_1C098:
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 16;
                if (c.V0 == 0)
                {
                    c.V0 = 1280u;
                }
                else
                {
                    c.V0 = 1280u;
                    {
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12480, (uint)0);
                    }
                    {
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12488, c.V0);
                    }
                    // The step only grows here, and later calls still take the nonzero-step path
                    // because only zero is tested.
                    c.V0 = a.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L_reg_collection_end;
                }
            L_two:
                c.V0 = a.ReadU16(c.S0 + 68);
                if (c.V0 == 0)
                {
                    goto L_reg_collection_end;
                }
                {
                    c.RA = 2149190124;
                    // Only one bit of the GetSideToPlayer result in V0 is used: bit 1 if
                    // entity+124 is nonzero, otherwise bit 0. Either bit becomes 0 or 4.
                    RLIB_GetSideToPlayer(c, m); goto after_2;
                    after_2:;
                }
                c.V1 = a.ReadU16(c.S0 + 124);
                if (c.V1 != 0)
                {
                    c.V0 = c.V0 & 2;
                    c.V1 = c.V0 << 1;
                }
                else
                {
                    c.V0 = c.V0 & 1;
                    c.V1 = c.V0 << 2;
                }
                // Computes the halfword index parameter*8 plus 0 or 4. For example, parameter 2
                // with the bit set gives 16+4=20, which is byte offset 40 from base+1972.
                c.V0 = c.S1 << 3;
                c.S1 = c.V1 + c.V0;
                c.V0 = c.S1 & 65535;
                c.V0 = c.V0 << 1;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 1972;
                c.V0 = c.V0 + c.V1;
                // Copies four consecutive halfwords from the table into the four consecutive words
                // at fixed+12480 through +12492, widened to 32 bits.
                c.V1 = a.ReadU16(c.V0);
                c.V0 = c.V0 + 2;
                {
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12480, c.V1);
                }
                c.V1 = a.ReadU16(c.V0);
                c.V0 = c.V0 + 2;
                {
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12484, c.V1);
                }
                c.V1 = a.ReadU16(c.V0);
                {
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12488, c.V1);
                }
                c.V0 = a.ReadU16(c.V0 + 2);
                {
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12492, c.V0);
                }
                goto L_reg_collection_end;
            }
            // Setup path, reached only when the step was zero. It initializes from the descriptor
            // at base+1564, then uses two byte tables indexed by the parameter.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1564;
            c.RA = 2149190268;
            RLIB_InitializeEntity(c, m); goto after_3;
        after_3:;
            c.V1 = c.S1 & 65535;
            {
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU8(c.At + 1964);
            }
            // The byte at base+1964+parameter is stored at +124 either way. If it is zero, +70
            // gets 16 and +71 the byte at base+1956; otherwise the two targets swap.
            if (c.V0 == 0)
            {
                a.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S0 + 124, (ushort)c.V0);
                {
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V1 = a.ReadU8(c.At + 1956);
                }
                c.V0 = 16u;
                a.WriteU8(c.S0 + 71, (byte)c.V0);
                a.WriteU8(c.S0 + 70, (byte)c.V1);
                goto L_reg_collection_end;
            }
            c.V0 = 16u;
            a.WriteU8(c.S0 + 70, (byte)c.V0);
            {
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU8(c.At + 1956);
            }
            a.WriteU8(c.S0 + 71, (byte)c.V0);
        L_reg_collection_end:;
            // Common exit for every path: restores S0, S1 and RA and pops the 32-byte frame.
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void func_801A0AE8(CpuContext c, IMemory m)
        {
            PSMemory a = Unsafe.As<PSMemory>(m);
            // A 40-byte frame saves S0 through S3 and RA, since this routine keeps the entity, the
            // kind and an address range alive across many calls.
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            // The top four bits of the parameter form a kind from 0 to 15; for example, 0x3105
            // gives kind 3.
            c.V0 = a.ReadU16(c.S1 + 48);
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 != 0)
            {
                c.S2 = c.V0 >> 12;
                goto L_not_init;
            }
            c.S2 = c.V0 >> 12;
            {
                // Setup runs only on step zero; S0 takes a copy of the kind for the table lookups
                // below.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1492;
            }
            c.S0 = c.S2 & 65535;
            {
                c.RA = 2149190440;
                RLIB_InitializeEntity(c, m); goto after_1;
            after_1:;
            }
            // Field +36 is set to a halfword read from a fixed address, minus 20.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29704);
            c.V0 = c.V0 - 20;
            a.WriteU16(c.S1 + 36, (ushort)c.V0);
            // Only kinds 0 to 4 call the routine at the fixed address, with 27, the entity and
            // entity+188. They then store the kind at +236 and copy +36 to +224.
            c.V0 = (uint)((c.S0) < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = 27u;
            }
            else
            {
                c.A0 = 27u;
                c.A1 = c.S1;
                c.A2 = c.S1 + 188;
                c.RA = 2149190484;
                Dispatcher.Call(c, m, 2149208652); goto after_3;
            after_3:;
                c.V0 = a.ReadU16(c.S1 + 36);
                a.WriteU16(c.S1 + 236, (ushort)c.S2);
                a.WriteU16(c.S1 + 224, (ushort)c.V0);
            }
            {
                // Every kind reads these per-kind tables. Byte tables are indexed by kind and
                // halfword tables by kind*2, filling fields +24, +71, +84, +90, +22 and +18.
                c.At = 2149056512u;
                c.At = c.At + c.S0;
                c.V0 = a.ReadU8(c.At + 2268);
            }
            a.WriteU8(c.S1 + 24, (byte)c.V0);
            {
                c.At = 2149056512u;
                c.At = c.At + c.S0;
                c.V0 = a.ReadU8(c.At + 2204);
            }
            c.V1 = c.S0 << 1;
            a.WriteU8(c.S1 + 71, (byte)c.V0);
            {
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU16(c.At + 2248);
            }
            a.WriteU16(c.S1 + 84, (ushort)c.V0);
            {
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU16(c.At + 2280);
            }
            a.WriteU16(c.S1 + 90, (ushort)c.V0);
            {
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU16(c.At + 2228);
            }
            a.WriteU16(c.S1 + 22, (ushort)c.V0);
            {
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU16(c.At + 2300);
            }
            a.WriteU16(c.S1 + 18, (ushort)c.V0);
        L_not_init:;
            // Runs on every call: picks a word from base+2164 at index kind*4 and animates the
            // entity with it.
            c.S2 = c.S2 & 65535;
            c.V0 = c.S2 << 2;
            {
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU32(c.At + 2164);
            }
            c.A1 = c.S1;
            c.RA = 2149190644;
            RLIB_AnimateEntity(c, m); goto after_6;
        after_6:;
            // A nonzero entity+68 starts the breaking sequence; zero leaves the entity alone this
            // call.
            c.V0 = a.ReadU16(c.S1 + 68);
            if (c.V0 != 0)
            {
                // AllocEntity gets two addresses 6016 bytes apart. A zero result means no entity
                // was obtained, so the child setup is skipped.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149190676;
                RLIB_AllocEntity(c, m); goto after_7;
            after_7:;
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.RA = 2149190696;
                    // Builds child 2 from the current entity and gives it the per-kind parameter
                    // from base+2216.
                    RLIB_CreateEntityFromCurrentEntity(c, m); goto after_8;
                after_8:;
                    {
                        c.At = 2149056512u;
                        c.At = c.At + c.S2;
                        c.V0 = a.ReadU8(c.At + 2216);
                    }
                    a.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                // The unsigned test S2-2 < 8 accepts only kinds 2 to 9. Kinds 0 and 1 wrap to huge
                // values, and they and kinds 10 and up fall through to the fallback that plays
                // sound 1563.
                c.V1 = c.S2 - 2;
                c.V0 = (uint)((c.V1) < 8 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    {
                        // Reads a word from the table at index kind-2 and compares it with five
                        // known addresses; any other value goes to Dispatcher.Call.
                        c.At = 2149187584u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU32(c.At + 1748);
                    }
                    {
                        var switchValue = c.V0;
                        if (switchValue <= 2149190772)
                        {
                            if (switchValue == 2149190756)
                            {
                                goto L_1BE04;
                            }
                            if (switchValue == 2149190772)
                            {
                                goto L_1C8F4;
                            }
                        } else {
                            if (switchValue == 2149190892)
                            {
                                goto L_1C968;
                            }
                            if (switchValue == 2149190964)
                            {
                                goto L_20BD4;
                            }
                            if (switchValue == 2149191056)
                            {
                                goto L_1A320;
                            }
                        }
                        {
                            Dispatcher.Call(c, m, c.V0); return;
                        }
                    }
                L_1BE04:;
                    // Plays sound 1565, then joins the path that replaces the breakable with an
                    // item drop.
                    c.A0 = 1565u;
                    c.RA = 2149190764;
                    RLIB_PlaySfxPositional(c, m); goto after_11;
                after_11:;
                    goto L_1C9F0;
                L_1C8F4:;
                    // S2 and S3 now hold the allocation range across the following calls; the kind
                    // is no longer needed on this path.
                    c.S2 = 2148007936u;
                    c.S2 = c.S2 - 22184;
                    c.A0 = c.S2;
                    c.S3 = c.S2 + 6016;
                    c.A1 = c.S3;
                    c.RA = 2149190796;
                    RLIB_AllocEntity(c, m); goto after_12;
                after_12:;
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 40u;
                    }
                    else
                    {
                        c.A0 = 40u;
                        c.A1 = c.S0;
                        c.RA = 2149190816;
                        // When allocation succeeds, child 40 is created with parameter 256.
                        RLIB_CreateEntityFromCurrentEntity(c, m); goto after_13;
                    after_13:;
                        c.V0 = 256u;
                        a.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    {
                        // Loads a routine address from a fixed word and calls it with 1565; the
                        // same load appears on the next two paths.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14372);
                    }
                    c.A0 = 1565u;
                    c.RA = 2149190844;
                    Dispatcher.Call(c, m, c.V0); goto after_14;
                after_14:;
                    c.A0 = c.S2;
                    c.A1 = c.S3;
                    c.RA = 2149190856;
                    RLIB_AllocEntity(c, m); goto after_15;
                after_15:;
                    // If the second allocation fails, the call to the fixed routine is skipped and
                    // the entity is still marked and destroyed.
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 12u;
                        goto L_1CA34;
                    }
                    c.A0 = 12u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149190880;
                    // The same fixed routine as in setup, called here with 12, the entity in A1
                    // and the new child in A2.
                    Dispatcher.Call(c, m, 2149208652); goto after_16;
                after_16:;
                    // The child gets the low nine bits of the entity's parameter; for example,
                    // 0x3105 gives 0x105, which is 261.
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 511;
                    goto L_1CA20;
                L_1C968:;
                    {
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14372);
                    }
                    c.A0 = 1565u;
                    c.RA = 2149190912;
                    Dispatcher.Call(c, m, c.V0); goto after_17;
                after_17:;
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149190928;
                    RLIB_AllocEntity(c, m); goto after_18;
                after_18:;
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 12u;
                        goto L_1CA34;
                    }
                    c.A0 = 12u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149190952;
                    Dispatcher.Call(c, m, 2149208652); goto after_19;
                after_19:;
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 511;
                    goto L_1CA20;
                L_20BD4:;
                    {
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14372);
                    }
                    c.A0 = 1565u;
                    c.RA = 2149190984;
                    Dispatcher.Call(c, m, c.V0); goto after_20;
                after_20:;
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149191000;
                    RLIB_AllocEntity(c, m); goto after_21;
                after_21:;
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 12u;
                        goto L_1CA34;
                    }
                    c.A0 = 12u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149191024;
                    Dispatcher.Call(c, m, 2149208652); goto after_22;
                after_22:;
                    // This path gives the child parameter 3 instead of the masked value.
                    c.V0 = 3u;
                L_1CA20:;
                    a.WriteU16(c.S0 + 48, (ushort)c.V0);
                L_1CA34:;
                    // Marks the entity so it does not respawn, destroys it, and skips the
                    // item-drop step.
                    c.A0 = c.S1;
                    c.RA = 2149191040;
                    RLIB_PreventEntityFromRespawning(c, m); goto after_23;
                after_23:;
                    c.A0 = c.S1;
                    c.RA = 2149191048;
                    DestroyEntity_rlib(c, m); goto after_24;
                after_24:;
                    goto L_1CC58;
                }
            L_1A320:;
                {
                    // Fallback for the remaining kinds: calls the loaded routine with 1563, then
                    // replaces the breakable with an item drop.
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                }
                c.A0 = 1563u;
                c.RA = 2149191076;
                Dispatcher.Call(c, m, c.V0); goto after_25;
            after_25:;
            L_1C9F0:;
                c.A0 = c.S1;
                c.RA = 2149191084;
                RLIB_ReplaceBreakableWithItemDrop(c, m); goto after_26;
            after_26:;
            }
        L_1CC58:;
            c.RA = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
            return;
        }

        /// Generic. Has var for the animation to use.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RLIB_EntityBreakableHelper(CpuContext c, IMemory m)
        {
            PSMemory a = Unsafe.As<PSMemory>(m);
            // A 24-byte frame saves only S0 and RA; S0 holds the entity.
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            // Setup on step zero: initializes from base+1540, stores 48 at +24 and writes +84; the
            // cast keeps only the low 16 bits of the constant, which is 32770.
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1540;
                c.RA = 2149191164;
                RLIB_InitializeEntity(c, m); goto after_1;
            after_1:;
                c.V0 = 48u;
                a.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 4294934530u;
                a.WriteU16(c.S0 + 84, (ushort)c.V0);
            }
            // A zero parameter picks the animation at base+2084; any other value keeps base+2092.
            c.V0 = a.ReadU16(c.S0 + 48);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2092;
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2084;
            }
            c.A1 = c.S0;
            c.RA = 2149191216;
            RLIB_AnimateEntity(c, m); goto after_2;
        after_2:;
            // Reads a halfword 150 bytes before the entity. When it is not 1, field +86 is set
            // from the parameter; when it is 1, +86 is left unchanged.
            c.V1 = a.ReadU16(c.S0 - 150);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.V0 = a.ReadU16(c.S0 + 48);
                if (c.V0 != 0)
                {
                    c.V0 = 14u;
                }
                else
                {
                    c.V0 = 14u;
                    // The second store wins, so a zero parameter gives 13 and a nonzero one gives
                    // 14.
                    c.V0 = 13u;
                }
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RLIB_EntityBreakableDebris(CpuContext c, IMemory m)
        {
            PSMemory a = Unsafe.As<PSMemory>(m);
            // A 64-byte frame is reserved, but only S0 and RA are saved in it.
            c.SP = c.SP - 64;
            a.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 60, c.RA);
            // Acts only on step zero; with any other step the routine returns without touching the
            // entity.
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.V0 = a.ReadU16(c.S0 + 48);
                // Bit 256 of the parameter selects the variant; parameter 256, which one child in
                // func_801A0AE8 receives, has that bit set.
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1540;
                    c.RA = 2149191344;
                    RLIB_InitializeEntity(c, m); goto after_1;
                after_1: ;
                    // Both 16-bit stores of large constants keep only the low half, so +84 gets
                    // 32775.
                    c.V0 = 4294934535u;
                    a.WriteU16(c.S0 + 84, (ushort)c.V0);
                    c.V0 = 91u;
                    a.WriteU16(c.S0 + 90, (ushort)c.V0);
                    c.V0 = 531u;
                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 21u;
                    a.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 106u;
                    a.WriteU16(c.S0 + 36, (ushort)c.V0);
                    // Sets the step directly to 256 so that later calls skip setup.
                    c.V0 = 256u;
                    a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L_1C288;
                }
                // Without the bit, the entity is only initialized from the descriptor at
                // base+1516.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1516;
                c.RA = 2149191412;
                RLIB_InitializeEntity(c, m); goto after_2;
            after_2: ;
            }
        L_1C288:;
            c.RA = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
            return;
        }
    }
}
