/*
 * Update routines for entity records held in emulated memory. Each receives the entity address in
 * A0, saves the callee-saved registers and RA in a frame it carves from the emulated stack, and
 * restores them at one shared exit. Every handler treats the halfword at entity offset 44 as its
 * state: zero means the entity still needs setup through RBO7_InitializeEntity, and func_801939D4
 * also uses it as a multi-step counter. Data comes from tables at a fixed base (2149056512) plus
 * per-table offsets, and from globals at two other fixed bases. The base+1380 word is shared:
 * func_801939D4 sets it in one step and waits for it to clear in another.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_rbo7
    {
        /// <summary>
        /// Uses the halfword at entity+48 as an index into 20-byte records at base+1120. It copies
        /// setup fields from the record only while entity+44 is zero. Every call then drives
        /// animation with the record's word at +16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019361C(CpuContext c, IMemory m)
        {
            // A direct cast, so passing any IMemory that is not a PSMemory throws
            // InvalidCastException before anything is written.
            PSMemory a = (PSMemory)m;

            // Opens a 32-byte frame; S0 at +16, S1 at +20 and RA at +24 are restored symmetrically
            // at the end.
            c.SP = c.SP - 32u;

            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            // Both fields are read before the branch; A0 is reused for the table argument only on
            // the setup path.
            c.V1 = a.ReadU16(c.S1 + 48u);
            c.A0 = a.ReadU16(c.S1 + 44u);
            // Computes index*20 as ((index<<2)+index)<<2, so index 3 gives 60 and the record
            // starts at base+1180.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;

            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1120u;

            // Both branches compute the same record address into S0. They differ only in whether
            // setup runs; entity+44 is not changed here.
            if (c.A0 != 0)
            {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                // The init descriptor is base+1032 for every index, whatever the record chosen.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1032u;
                c.RA = 2149135972u;
                Recompiled.SoTN_rbo7.RBO7_InitializeEntity(c, m);
                // Copies record halfwords 0, 2, 4 and 6 to entity offsets 84, 36, 90 and 22, and
                // record bytes 8 and 10 to entity bytes 25 and 24. Record bytes 9 and 11 are never
                // read.
                c.V0 = a.ReadU16(c.S0 + 0u);
                a.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 2u);
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 4u);
                a.WriteU16(c.S1 + 90u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 8u);
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + 10u);
                a.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = a.ReadU32(c.S0 + 12u);

                // A zero word at record+12 leaves whatever entity+52 already held, including a
                // value written by RBO7_InitializeEntity.
                if (c.V0 != 0)
                {
                    a.WriteU32(c.S1 + 52u, c.V0);
                }
            }

            // Runs on both paths, so animation starts on the same call that does setup.
            c.A0 = a.ReadU32(c.S0 + 16u);
            c.A1 = c.S1;
            c.RA = 2149136076u;
            Recompiled.SoTN_rbo7.RBO7_AnimateEntity(c, m);
            // The saved values are reloaded after the callee returns, so changes the callee made
            // to S0, S1 or RA do not leak to this method's caller.
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Keyed by the halfword at entity+48 (kept in S1). On setup it picks two bytes from tables
        /// at base+1156 and base+1164. Afterwards it may fill four global words at the second fixed
        /// base +12480..+12492 from a halfword table at base+1172.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_EntityLockCamera(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 32u;

            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            // Only the low 16 bits of S1 are used as an index. The masking at 94 and 206 keeps it
            // inside that range even after S1 is rebuilt.
            c.S1 = a.ReadU16(c.S0 + 48u);
            c.V0 = a.ReadU16(c.S0 + 44u);

            if (c.V0 == 0)
            {
                // Byte 109 is cleared on every call, whatever branch follows.
                a.WriteU8(c.S0 + 109u, (byte)0);
            }
            else
            {
                a.WriteU8(c.S0 + 109u, (byte)0);
                // The ranges of the parameter split as follows: 0–3 go straight to the table load
                // at l_0; 4 and 5 first check the global word at +12480; 6 checks an input-style
                // bit; 7 and above go to l_0.
                c.V1 = (uint)((int)c.S1 & 0xFFFF);
                c.V0 = (c.V1 < 4 ? 1u : 0u);

                if (c.V0 != 0)
                {
                    c.V0 = (c.V1 < 6 ? 1u : 0u);
                }
                else
                {
                    c.V0 = (c.V1 < 6 ? 1u : 0u);

                    if (c.V0 == 0)
                    {
                        c.V0 = 6u;

                        if (c.V1 != c.V0)
                        {
                            goto l_0;
                        }
                        goto toc_1;
                    }
                    else
                    {
                        c.V0 = 6u;
                    }

                    // For parameters 4 and 5, a nonzero word at +12480 skips the table load. So
                    // once that word is filled, later calls leave all four words untouched.
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12480u);

                    if (c.V0 != 0)
                    {
                        goto l_0_post;
                    }
                    goto l_0;

                    toc_1:
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU16(c.V0 + 29840u);
                    c.V0 = (uint)((int)c.V0 & 0x10);

                    if (c.V0 == 0)
                    {
                        c.V0 = 0x500u;
                    }
                    else
                    {
                        // Zeroes the word at +12480 and stores 0x500 at +12488. It then advances
                        // entity+44 from its current value, so this path leaves the step above 1
                        // on later calls. The +12484 and +12492 words are left as they were.
                        c.V0 = 0x500u;
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12480u, 0u);
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12488u, c.V0);
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        goto l_0_post;
                    }
                }

                // A zero halfword at entity+68 skips the load, so the four globals change only
                // while that field is nonzero.
                l_0:
                c.V0 = a.ReadU16(c.S0 + 68u);

                if (c.V0 == 0)
                {
                    goto l_0_post;
                }
                // The returned side value is masked differently depending on entity+124. With +124
                // set, bit 1 is used; otherwise bit 0 is used. In both cases the result is 0 or 4,
                // selecting the first or second group of four halfwords.
                c.RA = 2149136292u;
                Recompiled.SoTN_rbo7.RBO7_GetSideToPlayer(c, m);
                c.V1 = a.ReadU16(c.S0 + 124u);

                if (c.V1 != 0)
                {
                    c.V0 = (uint)((int)c.V0 & 0x2);
                    c.V1 = c.V0 << 1;
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 & 0x1);
                    c.V1 = c.V0 << 2;
                }

                // The row index is param*8 + group. Each parameter owns eight halfwords (16 bytes)
                // at base+1172. Example: param 2 with group 4 gives 20, and a byte offset of 40.
                c.V0 = c.S1 << 3;
                c.S1 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.S1 & 0xFFFF);
                c.V0 = c.V0 << 1;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 1172u;
                c.V0 = c.V0 + c.V1;
                // Reads four consecutive halfwords and widens each into its own 32-bit global at
                // +12480, +12484, +12488 and +12492, in that order.
                c.V1 = a.ReadU16(c.V0 + 0u);
                c.V0 = c.V0 + 2u;

                c.At = 2147942400u;
                a.WriteU32(c.At + 12480u, c.V1);
                c.V1 = a.ReadU16(c.V0 + 0u);
                c.V0 = c.V0 + 2u;

                c.At = 2147942400u;
                a.WriteU32(c.At + 12484u, c.V1);
                c.V1 = a.ReadU16(c.V0 + 0u);

                c.At = 2147942400u;
                a.WriteU32(c.At + 12488u, c.V1);
                c.V0 = a.ReadU16(c.V0 + 2u);

                c.At = 2147942400u;
                a.WriteU32(c.At + 12492u, c.V0);
                goto l_0_post;
            }

            // Setup path (entity+44 zero). It initializes from the base+1020 descriptor and then
            // reads the per-parameter byte at base+1164.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1020u;
            c.RA = 2149136436u;
            Recompiled.SoTN_rbo7.RBO7_InitializeEntity(c, m);
            c.V1 = (uint)((int)c.S1 & 0xFFFF);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // This byte is stored into entity+124, which later chooses which side bit the table
            // load uses.
            c.V0 = a.ReadU8(c.At + 1164u);

            // When +124 is nonzero, byte 71 gets 16 and byte 70 gets the base+1156 entry. When it
            // is zero, the two are swapped: 70 gets 16 and 71 gets the table byte.
            if (c.V0 == 0)
            {
                a.WriteU16(c.S0 + 124u, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU8(c.At + 1156u);
                c.V0 = 16u;
                a.WriteU8(c.S0 + 71u, (byte)c.V0);
                a.WriteU8(c.S0 + 70u, (byte)c.V1);
                goto l_0_post;
            }

            // Zero case: byte 70 is fixed at 16 and byte 71 takes the per-parameter table value.
            c.V0 = 16u;
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU8(c.At + 1156u);
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            l_0_post:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// The top four bits of the halfword at entity+48 (value &gt;&gt; 12, so 0–15) index every
        /// table used here. Setup fills fields from byte and halfword tables. Later calls animate,
        /// and once entity+68 is nonzero they spawn a child and make two further calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_EntityBreakable(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 32u;

            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V1 = a.ReadU16(c.S1 + 44u);

            if (c.V1 == 0)
            {
                // Shifting a 16-bit read right by 12 leaves only bits 12–15. For example, 0x3xyz
                // gives index 3, whatever the low 12 bits hold.
                c.S0 = c.V0 >> 12;
            }
            else
            {
                c.S0 = c.V0 >> 12;
                // S2 keeps the index across the calls below, because S0 is reused for the
                // allocated entity.
                c.S2 = (uint)((int)c.S0 & 0xFFFF);
                c.V0 = c.S2 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                // The animation argument is the index-th word of a word table at base+1300, so
                // index 3 reads base+1312.
                c.A0 = a.ReadU32(c.At + 1300u);
                c.A1 = c.S1;
                c.RA = 2149136616u;
                Recompiled.SoTN_rbo7.RBO7_AnimateEntity(c, m);
                // While entity+68 is zero, the method returns right after animating.
                c.V0 = a.ReadU16(c.S1 + 68u);

                if (c.V0 == 0)
                {
                    goto l_0_post;
                }
                // Calls through a code address loaded from memory at a negative offset from the
                // fixed base. The argument is 0x634, and RA holds the return point.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u);
                c.A0 = 0x634u;
                c.RA = 2149136652u;
                Dispatcher.Call(c, m, c.V0);
                // The two arguments bound the allocation search: A0 is the start address and A1
                // lies 6016 bytes past it.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149136668u;
                Recompiled.SoTN_rbo7.RBO7_AllocEntity(c, m);
                c.S0 = c.V0;

                // A zero result means no slot was found. The child setup is skipped, but the final
                // dispatch at 304 still runs.
                if (c.S0 == 0)
                {
                    c.A0 = 0x2u;
                }
                else
                {
                    c.A0 = 0x2u;
                    c.A1 = c.S0;
                    c.RA = 2149136688u;
                    Recompiled.SoTN_rbo7.RBO7_CreateEntityFromCurrentEntity(c, m);
                    c.At = 2149056512u;
                    // The child's +48 field gets the parent index's byte from base+1340, so each
                    // of the 16 indices can pick the child's parameter.
                    c.At = c.At + c.S2;
                    c.V0 = a.ReadU8(c.At + 1340u);
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }

                // Dispatches to a fixed code address with the parent entity in A0. It runs whether
                // or not allocation succeeded.
                c.A0 = c.S1;
                c.RA = 2149136716u;
                Dispatcher.Call(c, m, 2149164772u);
                goto l_0_post;
            }

            // Setup path. It initializes from the base+948 descriptor and then places entity+36 20
            // units below a halfword global at the third base +29704.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 948u;
            c.RA = 2149136740u;
            Recompiled.SoTN_rbo7.RBO7_InitializeEntity(c, m);
            // The subtraction is done in 32 bits and then truncated. A global below 20 wraps, for
            // example 5 gives 0xFFF1 in the halfword.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29704u);
            c.V0 = c.V0 - 20u;
            a.WriteU16(c.S1 + 36u, (ushort)c.V0);
            // The byte tables at base+1364 and base+1332 use the index directly, while the
            // halfword table at base+1348 uses index*2.
            c.V0 = (uint)((int)c.S0 & 0xFFFF);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU8(c.At + 1364u);
            a.WriteU8(c.S1 + 24u, (byte)c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU8(c.At + 1332u);
            // Doubling happens after the two byte reads, so only the last lookup uses a 2-byte
            // stride.
            c.V0 = c.V0 << 1;
            a.WriteU8(c.S1 + 71u, (byte)c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 1348u);
            a.WriteU16(c.S1 + 84u, (ushort)c.V0);
            l_0_post:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// A step machine driven by the halfword at entity+44. Steps 0–6 and 255 each have a
        /// branch; any other value returns without changes. The halfword at entity+48 selects
        /// between two variants of tables, directions and limits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801939D4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 40u;

            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S1);
            // Steps go as follows: 3 → l_0_pre_9; 1 → l_2_post; 2 → l_3; 0 → l_0; 5 → l_7; 4 →
            // l_6; 6 → l_9; 255 → l_0_pre_11.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 3u;

            if (c.V1 == c.V0)
            {
                c.V0 = (c.V1 < 4 ? 1u : 0u);
                goto l_0_pre_9;
            }
            else
            {
                c.V0 = (c.V1 < 4 ? 1u : 0u);

                if (c.V0 == 0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;

                    if (c.V1 == c.V0)
                    {
                        c.V0 = (c.V1 < 2 ? 1u : 0u);
                        goto l_2_post;
                    }

                    c.V0 = (c.V1 < 2 ? 1u : 0u);

                    if (c.V0 == 0)
                    {
                        goto l_3;
                    }

                    if (c.V1 != 0)
                    {
                        goto l_0_post;
                    }
                    goto l_0;
                }

                // Step values 7–254 and those above 255 take the final compare and return.
                c.V0 = 5u;

                if (c.V1 == c.V0)
                {
                    c.V0 = (c.V1 < 5 ? 1u : 0u);
                    goto l_7;
                }

                c.V0 = (c.V1 < 5 ? 1u : 0u);

                if (c.V0 != 0)
                {
                    c.V0 = 6u;
                    goto l_6;
                }

                c.V0 = 6u;

                if (c.V1 == c.V0)
                {
                    c.V0 = 255u;
                    goto l_9;
                }

                c.V0 = 255u;

                if (c.V1 != c.V0)
                {
                    goto l_0_post;
                }
                goto l_0_pre_11;
            }

            // Step 0. It initializes from the base+1068 descriptor, sets entity+36 to 0x69 and
            // entity+86 to 14, then copies one of two halfword blocks.
            l_0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1068u;
            c.RA = 2149136988u;
            Recompiled.SoTN_rbo7.RBO7_InitializeEntity(c, m);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = 0x69u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = 14u;

            if (c.V1 == 0)
            {
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                // Stores -24 minus the global halfword at +12430 into entity+2, truncated to 16
                // bits. It is done only when entity+48 is nonzero.
                c.V0 = 4294967272u;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12430u);
                c.A0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 - c.V1;

                if (c.A0 == 0)
                {
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                }
                else
                {
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.A1 = 2149056512u;
                    c.A1 = c.A1 + 1384u;
                    c.T0 = 802u;
                    goto l_1;
                }
            }

            // With entity+48 zero, entity+2 keeps its value, and the block comes from base+1432
            // with destination index 831.
            c.T0 = 831u;
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 1432u;

            // The copy loop is used in three places. Each pass reads a 6-byte record of three
            // halfwords. It writes them to halfword indices T0, T0-1 and T0-2 of the array whose
            // address is the global word at +12420.
            l_1:
            c.A3 = 0u;
            c.A2 = c.A1 + 4u;

            do
            {
                Interrupts.Poll(c, m);
                // T0 drops by 32 each pass, so four passes write rows 32 entries apart. Example:
                // T0=802 writes indices 802–800, 770–768, 738–736 and 706–704.
                c.A0 = c.T0 << 1;
                c.T0 = c.T0 - 32u;
                c.A3 = c.A3 + 1u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A1 + 0u);
                c.A1 = c.A1 + 6u;
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.V0 + 0u, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                // The second and third halfwords of the record are read through A2, which runs 4
                // bytes ahead of the record start and also steps by 6.
                c.V1 = a.ReadU16(c.A2 - 2u);
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.V0 - 2u, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A2 + 0u);
                c.A2 = c.A2 + 6u;
                c.A0 = c.A0 + c.V0;
                // The loop stops after the fourth pass, so exactly 24 table bytes (four records)
                // are consumed. The pending third write of that pass is done after the loop.
                c.V0 = (c.A3 < 4 ? 1u : 0u);

                if (c.V0 == 0)
                {
                    break;
                }

                a.WriteU16(c.A0 - 4u, (ushort)c.V1);
            } while (true);

            // Step 0 continues directly into the step-1 check below in the same call.
            a.WriteU16(c.A0 - 4u, (ushort)c.V1);

            // Step 1, also reached after step 0. The signed halfwords at +13274 and +12430 are
            // added together. While their sum is below 25, the step does not advance.
            l_2_post:
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 12430u;
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 0u);
            c.A1 = c.V0 + c.V1;
            c.V0 = ((int)c.A1 < 25 ? 1u : 0u);

            if (c.V0 != 0)
            {
                c.V0 = 1u;
                goto l_0_post;
            }

            c.V0 = 1u;
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.At = 2149056512u;
            // Sets the shared flag at base+1380 to 1, which step 4 waits on to become zero.
            a.WriteU32(c.At + 1380u, c.V0);

            // With entity+48 nonzero, it creates a type 0x16 entity from this one into the slot at
            // entity+188. With +48 zero, it only advances the step.
            if (c.V1 == 0)
            {
                c.A0 = 0x16u;
                goto l_10;
            }

            c.A0 = 0x16u;
            c.A1 = c.S0;
            c.A2 = c.S0 + 188u;
            c.RA = 2149137236u;
            Recompiled.SoTN_rbo7.RBO7_CreateEntityFromEntity(c, m);
            c.V1 = a.ReadU16(c.S1 + 0u);
            c.V0 = 0x218u;
            // Offsets 236 and 190 are fields 48 and 2 of the 188-byte-later slot. The new entity's
            // +48 is cleared and its +2 is set to 0x218 minus the +12430 halfword.
            a.WriteU16(c.S0 + 236u, (ushort)0u);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 190u, (ushort)c.V0);
            goto l_10;

            // Step 2. The word at entity+8 is written once, guarded by entity+46 acting as a
            // latch. It gets 0x8000 when entity+48 is nonzero and 0xFFFF8000 (-0x8000) when it is
            // zero.
            l_3:
            c.V0 = a.ReadU16(c.S0 + 46u);

            if (c.V0 != 0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.V0 = a.ReadU16(c.S0 + 48u);

                if (c.V0 != 0)
                {
                    c.V0 = 0x8000u;
                }
                else
                {
                    c.V0 = 0x8000u;
                    c.V0 = 4294934528u;
                }

                a.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 46u, (ushort)c.V0);
                c.A0 = c.S0;
            }

            c.A1 = 0x18u;
            c.A2 = 0x20u;
            c.A3 = 0x5u;
            c.RA = 2149137336u;
            // Collision check with arguments 0x18, 0x20 and 5, followed by func_801996A0, before
            // the position is tested.
            Recompiled.SoTN_rbo7.RBO7_GetPlayerCollisionWith(c, m);
            c.RA = 2149137344u;
            Recompiled.SoTN_rbo7.func_801996A0(c, m);
            // The sum is entity+2 plus the +12430 halfword, both sign-extended.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
            c.A1 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S0 + 48u);

            // With +48 nonzero, the step ends once the sum reaches 25 or more, and entity+2 is set
            // so the sum equals 24. With +48 zero, a sum at or above 488 returns unchanged, and
            // one below 488 is set so the sum equals 488.
            if (c.V0 == 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.V0 = ((int)c.A1 < 25 ? 1u : 0u);

                if (c.V0 != 0)
                {
                    c.V0 = 0x18u;
                    goto l_0_post;
                }

                c.V0 = 0x18u;
                goto l_4;
            }

            c.V0 = ((int)c.A1 < 488 ? 1u : 0u);

            if (c.V0 == 0)
            {
                c.V0 = 0x1E8u;
                goto l_0_post;
            }

            c.V0 = 0x1E8u;

            // Stores target minus the +12430 halfword into entity+2. Example: target 488 with 100
            // there gives 388. The step then advances.
            l_4:
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - c.A0;
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V1 = c.V1 + 1;
            a.WriteU16(c.S0 + 44u, (ushort)c.V1);
            goto l_0_post;

            // Step 3 copies the blocks 24 bytes further on (base+1408 or base+1456) to the same
            // destination indices as step 0, then advances.
            l_0_pre_9:
            c.V0 = a.ReadU16(c.S0 + 48u);

            if (c.V0 == 0)
            {
                c.T0 = 802u;
            }
            else
            {
                c.T0 = 802u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 1408u;
                c.A3 = 0u;
                goto l_5;
            }

            c.T0 = 831u;
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 1456u;
            c.A3 = 0u;

            l_5:
            c.A2 = c.A1 + 4u;

            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.T0 << 1;
                c.T0 = c.T0 - 32u;
                c.A3 = c.A3 + 1u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A1 + 0u);
                c.A1 = c.A1 + 6u;
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.V0 + 0u, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A2 - 2u);
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.V0 - 2u, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A2 + 0u);
                c.A2 = c.A2 + 6u;
                c.A0 = c.A0 + c.V0;
                c.V0 = (c.A3 < 4 ? 1u : 0u);

                if (c.V0 == 0)
                {
                    break;
                }

                a.WriteU16(c.A0 - 4u, (ushort)c.V1);
            } while (true);

            a.WriteU16(c.A0 - 4u, (ushort)c.V1);
            goto l_10;

            // Step 4 holds while the base+1380 word is nonzero and advances only after it is
            // cleared.
            l_6:
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 1380u);

            if (c.V0 != 0)
            {
                goto l_0_post;
            }
            goto l_10;

            // Step 5 recopies the step-0 blocks and then sets entity+8 to the opposite sign from
            // step 2. It gets 0xFFFF8000 when entity+48 is nonzero and 0x8000 when it is zero.
            l_7:
            c.V0 = a.ReadU16(c.S0 + 48u);

            if (c.V0 == 0)
            {
                c.T0 = 802u;
            }
            else
            {
                c.T0 = 802u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 1384u;
                c.A3 = 0u;
                goto l_8;
            }

            c.T0 = 831u;
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 1432u;
            c.A3 = 0u;

            l_8:
            c.A2 = c.A1 + 4u;

            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.T0 << 1;
                c.T0 = c.T0 - 32u;
                c.A3 = c.A3 + 1u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A1 + 0u);
                c.A1 = c.A1 + 6u;
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.V0 + 0u, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A2 - 2u);
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.V0 - 2u, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12420u);
                c.V1 = a.ReadU16(c.A2 + 0u);
                c.A2 = c.A2 + 6u;
                c.A0 = c.A0 + c.V0;
                c.V0 = (c.A3 < 4 ? 1u : 0u);

                if (c.V0 == 0)
                {
                    break;
                }

                a.WriteU16(c.A0 - 4u, (ushort)c.V1);
            } while (true);

            a.WriteU16(c.A0 - 4u, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S0 + 48u);

            if (c.V0 != 0)
            {
                c.V0 = 4294934528u;
            }
            else
            {
                c.V0 = 4294934528u;
                c.V0 = 32768u;
            }

            a.WriteU32(c.S0 + 8u, c.V0);
            goto l_10;

            // Step 6 runs func_801996A0 and then compares the signed sum of entity+2 and +12430.
            // With +48 nonzero, it advances once the sum is below -48; with +48 zero, once it
            // reaches 561.
            l_9:
            c.RA = 2149137788u;
            Recompiled.SoTN_rbo7.func_801996A0(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
            c.A0 = a.ReadU16(c.S0 + 48u);

            if (c.A0 == 0)
            {
                c.A1 = c.V0 + c.V1;
            }
            else
            {
                c.A1 = c.V0 + c.V1;
                c.V0 = ((int)c.A1 < -48 ? 1u : 0u);

                if (c.V0 != 0)
                {
                    goto l_10;
                }
                goto l_0_post;
            }

            c.V0 = ((int)c.A1 < 561 ? 1u : 0u);

            if (c.V0 != 0)
            {
                goto l_0_post;
            }

            // Shared step advance: entity+44 goes up by one and wraps in 16 bits.
            l_10:
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto l_0_post;

            // Step 255 prints the signed halfword at entity+86 using the format at
            // 2149122048+13344. It then adjusts +86 from two bits of the halfword at the third
            // base +29848.
            l_0_pre_11:
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 86u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 13344u;
            c.RA = 2149137888u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848u);
            c.V0 = (uint)((int)c.V0 & 0x80);

            // Bit 0x80 raises +86 once per press, using bit 0 of entity+48 as the held latch.
            // While the latch is set, the method returns here and skips the 0x20 check for that
            // call.
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S0 + 48u);

                if (c.V0 != 0)
                {
                    goto l_0_post;
                }

                c.V0 = a.ReadU16(c.S0 + 86u);
                c.V1 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 1;
                c.V1 = (uint)((int)c.V1 | 0x1);
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            }
            else
            {
                // Releasing bit 0x80 clears the latch, so the next press counts again.
                a.WriteU16(c.S0 + 48u, (ushort)0u);
            }

            // Bit 0x20 lowers +86 once per press, latched through bit 0 of entity+46. Releasing it
            // clears that latch.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848u);
            c.V0 = (uint)((int)c.V0 & 0x20);

            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S0 + 46u);

                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU16(c.S0 + 86u);
                    c.V1 = a.ReadU16(c.S0 + 46u);
                    c.V0 = c.V0 - 1;
                    c.V1 = (uint)((int)c.V1 | 0x1);
                    a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                }
            }
            else
            {
                a.WriteU16(c.S0 + 46u, (ushort)0u);
            }

            // Shared exit for every step. It reloads RA, S1 and S0 from the 40-byte frame.
            l_0_post:
            c.RA = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Forwards to RandoPatch.func_80193E88 with the same context and memory, so its behaviour
        /// is defined entirely there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80193E88(CpuContext c, IMemory m) => RandoPatch.func_80193E88(c, m);
    }
}
