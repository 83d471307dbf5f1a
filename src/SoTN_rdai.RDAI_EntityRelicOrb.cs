/*
 * Runs one update of a multi-step object whose record address arrives in A0, working on emulated
 * memory through the register set c. A halfword step at record offset +44 selects a handler
 * through a table of 4-byte entries in memory, and most handlers advance that step, so repeated
 * calls walk through setup, text rendering, upload and frame-counted animation until the record is
 * destroyed. Setup claims a slot in a halfword table and a linked list of 52-byte graphics records
 * whose index is kept at +100; every later handler and the shared sparkle tail reach the list
 * through that index, so setup must succeed first. Frame counters at +124, +128, +130 and +134
 * carry state between calls, and steps 0 and 1 also spawn and fade small sparkle quads.
 */
using System.Runtime;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        /// <summary>
        /// Expects c to hold the caller's registers with A0 set to the record address, and m to be
        /// a PSMemory. Results come back only through memory writes and register state, mainly the
        /// step at +44, the list index at +100 and the list nodes themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_EntityRelicOrb(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is some other IMemory implementation, so
            // callers must pass the concrete memory.
            var ps = (PSMemory)m;
            // Opens an 80-byte frame: RA and S0-S5 are saved at +48..+72, +16..+24 carry stack
            // arguments for the upload calls, +32..+38 hold a rectangle and +40 a halfword counter
            // that the text routine updates.
            c.SP = c.SP - 80u;
            ps.WriteU32((uint)(c.SP + 52u), c.S1);
            // S1 keeps the record address for the first group of handlers, because A0 is reused as
            // an argument register for every call.
            c.S1 = c.A0;
            ps.WriteU32((uint)(c.SP + 72u), c.RA);
            ps.WriteU32((uint)(c.SP + 68u), c.S5);
            ps.WriteU32((uint)(c.SP + 64u), c.S4);
            ps.WriteU32((uint)(c.SP + 60u), c.S3);
            ps.WriteU32((uint)(c.SP + 56u), c.S2);
            ps.WriteU32((uint)(c.SP + 48u), c.S0);
            // The low 15 bits of the halfword at +48 become S4, which indexes a byte flag table
            // and a table of 16-byte entries in the handlers below.
            c.V0 = ps.ReadU16((uint)(c.S1 + 48u));
            c.V1 = ps.ReadU16((uint)(c.S1 + 44u));
            // Step 0 goes to the table lookup unchanged.
            if (c.V1 == 0u)
            {
                c.S4 = c.V0 & 32767u;
            }
            else
            {
                c.S4 = c.V0 & 32767u;
                // For steps 1 to 4 a nonzero byte at +72 forces the step to 5 before dispatch; for
                // example step 3 with that byte set is stored as 5 and handled as step 5 on this
                // same call.
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                // Steps 5 and above skip the +72 check and only need the range test.
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                    goto loc_check_step;
                }
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                c.V0 = ps.ReadU8((uint)(c.S1 + 72u));
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    ps.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
                    c.V1 = ps.ReadU16((uint)(c.S1 + 44u));
                }
            }
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
            // Steps 10 and above never use the table and go straight to the shared sparkle tail.
            loc_check_step:
            if (c.V0 == 0u)
            {
                // Each table entry is 4 bytes, so the step is scaled by 4; step 6 reads the word
                // 24 bytes into the table.
                c.V0 = c.V1 << 2;
                goto loc_801BAFD4;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = ps.ReadU32((uint)(c.At + 4456u));
            // The word read from the table is compared with the entry points below; a match jumps
            // to that handler.
            switch (c.V0)
            {
                case 2149296020u: goto loc_801BA794;
                case 2149296484u: goto loc_801BA964;
                case 2149296580u: goto loc_801BA9C4;
                case 2149297028u: goto loc_801BAB84;
                case 2149297228u: goto loc_801BAC4C;
                case 2149297404u: goto loc_801BACFC;
                case 2149297780u: goto loc_801BAE74;
                case 2149298132u: goto loc_801BAFD4;
                case 2149299024u: goto loc_801BB350;
                case 2149299252u: goto loc_801BB434;
                case 2149299728u: goto loc_801BB610;
                case 2149299944u: goto loc_801BB6E8;
                case 2149300204u: goto loc_801BB7EC;
                default: break;
            }
            // A table value with no handler here is run through Dispatcher.Call and the method
            // returns straight after it.
            Dispatcher.Call(c, m, (uint)(c.V0));
            return;
            loc_801BA794:
            c.V0 = c.S4 & 65535u;
            c.At = 2148073472u;
            c.At = (uint)(c.At + c.V0);
            // Bit 0 of the flag byte indexed by S4 sends the record to be destroyed before
            // anything is allocated.
            c.V0 = ps.ReadU8((uint)(c.At + 31076u));
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto loc_destroy;
            }
            // The record is initialised from a fixed data block, and S0 is cleared to start the
            // slot scan at index 0.
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 2036u);
            c.S0 = 0u;
            // RA is set before each call and is reloaded from the frame before returning, so these
            // assignments do not change where this method returns.
            c.RA = 2149296068u;
            RDAI_InitializeEntity(c, m);
            // S5 points to a table of halfword slots; the same address is rebuilt in the
            // oscillation handler to refresh the claimed slot.
            c.S5 = 2149384192u;
            c.S5 = (uint)(c.S5 - 32008u);
            c.V0 = c.S0 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Shifting S0 left 16 and then arithmetically right 15 yields the slot index times
                // 2 with its sign kept, the byte offset of that halfword.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = (uint)(c.V0 + c.S5);
                c.V0 = ps.ReadU16((uint)(c.V0));
                // A zero halfword is a free slot, and the scan stops at the first one.
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 + 1u;
                    goto loc_slot_found;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The scan gives up after index 30, so at most 31 slots are checked.
                c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            loc_slot_found:
            c.V0 = c.S0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            // An index of 31 or more means no free slot was found.
            c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                // A function pointer read from memory is called with 4 and 7; the low 16 bits of
                // its result, sign-extended, are a list index or -1.
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32((uint)(c.V0 - 14408u));
                c.A1 = 7u;
                c.RA = 2149296168u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                // Any result other than -1 means the list was obtained.
                if (c.S2 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto loc_slot_alloc;
                }
                c.V1 = 8388608u;
            }
            // On failure the step is reset to 0 so the whole setup is retried on the next call.
            ps.WriteU16((uint)(c.S1 + 44u), (ushort)(0u));
            goto loc_epilogue;
            loc_slot_alloc:
            c.V0 = ps.ReadU32((uint)(c.S1 + 52u));
            ps.WriteU32((uint)(c.S1 + 100u), (uint)(c.S2));
            ps.WriteU16((uint)(c.S1 + 140u), (ushort)(c.S0));
            c.V0 = c.V0 | c.V1;
            ps.WriteU32((uint)(c.S1 + 52u), c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = (uint)(c.V0 + c.S5);
            c.V1 = 16u;
            // Writing 16 into the claimed slot makes the scan above treat it as taken.
            ps.WriteU16((uint)(c.V0), (ushort)(c.V1));
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32((uint)(c.V1 - 14256u));
            // Each entry in this table is 16 bytes, selected by S4; its halfwords at +8 and +10
            // are passed with the slot index to another function pointer.
            c.V0 = c.S4 << 4;
            c.V0 = (uint)(c.V0 + c.V1);
            c.A0 = ps.ReadU16((uint)(c.V0 + 8u));
            c.A1 = ps.ReadU16((uint)(c.V0 + 10u));
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32((uint)(c.V0 - 14292u));
            c.A2 = c.S3;
            c.RA = 2149296276u;
            Dispatcher.Call(c, m, c.V0);
            // Multiplies the index by 52 through shifts and adds (3x, 12x, 13x, 52x): index 3
            // gives offset 156 into the node array.
            c.V0 = c.S2 << 1;
            c.V0 = (uint)(c.V0 + c.S2);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.S2);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A2 = (uint)(c.V0 + c.V1);
            if (c.A2 == 0u)
            {
                c.A3 = 0u;
            }
            else
            {
                c.A3 = 0u;
                // Derives per-slot byte values from the slot index: the low three bits step one
                // pair by 16, bits 3 and 4 step the other by 16. For slot 10, T0 is 33, A1 is 47,
                // A0 is 145 and V1 is 159, and T1 is 474.
                c.T3 = 8u;
                c.T2 = 26u;
                c.T1 = (uint)(c.S0 + 464u);
                c.V1 = c.S0;
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Only the first node gets the slot-specific fields; every later node is
                    // marked with 8 at +50.
                    if (c.A3 == 0u)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        ps.WriteU16((uint)(c.A2 + 50u), (ushort)(c.T3));
                        goto loc_prim_tail;
                    }
                    ps.WriteU16((uint)(c.A2 + 26u), (ushort)(c.T2));
                    ps.WriteU16((uint)(c.A2 + 14u), (ushort)(c.T1));
                    ps.WriteU8((uint)(c.A2 + 36u), (byte)(c.T0));
                    ps.WriteU8((uint)(c.A2 + 12u), (byte)(c.T0));
                    ps.WriteU8((uint)(c.A2 + 48u), (byte)(c.A1));
                    ps.WriteU8((uint)(c.A2 + 24u), (byte)(c.A1));
                    ps.WriteU8((uint)(c.A2 + 25u), (byte)(c.A0));
                    ps.WriteU8((uint)(c.A2 + 13u), (byte)(c.A0));
                    ps.WriteU8((uint)(c.A2 + 49u), (byte)(c.V1));
                    ps.WriteU8((uint)(c.A2 + 37u), (byte)(c.V1));
                    ps.WriteU16((uint)(c.A2 + 50u), (ushort)(c.V0));
                    // All nodes receive 126 at +38 before the walk follows the link word at +0
                    // until it is zero.
                    loc_prim_tail:
                    c.V0 = 126u;
                    ps.WriteU16((uint)(c.A2 + 38u), (ushort)(c.V0));
                    c.A2 = ps.ReadU32((uint)(c.A2));
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // The halfword at +4 becomes 0x8000 (the upper bits are dropped by the 16-bit write),
            // the word at +12 starts at 16384, the counter at +144 at 64 and the step added per
            // call at +148 at -512.
            c.V0 = 4294934528u;
            ps.WriteU16((uint)(c.S1 + 4u), (ushort)(c.V0));
            c.V0 = 16384u;
            ps.WriteU32((uint)(c.S1 + 12u), (uint)(c.V0));
            c.V0 = 64u;
            ps.WriteU16((uint)(c.S1 + 144u), (ushort)(c.V0));
            c.V0 = 4294966784u;
            ps.WriteU32((uint)(c.S1 + 148u), (uint)(c.V0));
            goto loc_801BAFD4;
            // Adds the signed step at +148 to the word at +12 and counts +144 down. With the
            // starting values, 64 calls take +12 from 16384 to -16384, then the step becomes +512
            // and the next 64 calls bring it back.
            loc_801BA964:
            c.V0 = ps.ReadU32((uint)(c.S1 + 12u));
            c.V1 = ps.ReadU16((uint)(c.S1 + 144u));
            c.A0 = ps.ReadU32((uint)(c.S1 + 148u));
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            ps.WriteU16((uint)(c.S1 + 144u), (ushort)(c.V1));
            c.V1 = c.V1 & 65535u;
            // On the call where the counter reaches zero the addition has already happened; only
            // then is the counter reset to 64 and the step negated.
            if (c.V1 != 0u)
            {
                ps.WriteU32((uint)(c.S1 + 12u), (uint)(c.V0));
            }
            else
            {
                ps.WriteU32((uint)(c.S1 + 12u), (uint)(c.V0));
                c.V0 = ps.ReadU32((uint)(c.S1 + 148u));
                c.V1 = 64u;
                ps.WriteU16((uint)(c.S1 + 144u), (ushort)(c.V1));
                c.V0 = 0u - c.V0;
                ps.WriteU32((uint)(c.S1 + 148u), (uint)(c.V0));
            }
            c.RA = 2149296548u;
            Dispatcher.Call(c, m, 2149285368u);
            // The claimed slot is rewritten with 16 on every call, using the sign-extended slot
            // index kept at +140.
            c.V0 = (uint)(short)ps.ReadU16((uint)(c.S1 + 140u));
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 2149384192u;
            c.At = (uint)(c.At + c.V0);
            ps.WriteU16((uint)(c.At - 32008u), (ushort)(c.V1));
            goto loc_801BAFD4;
            loc_801BA9C4:
            c.S0 = c.S4 & 65535u;
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32((uint)(c.V0 - 14264u));
            c.A1 = 8192u;
            c.RA = 2149296608u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.S0 < 22u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = (uint)(c.SP + 32u);
            }
            else
            {
                c.A0 = (uint)(c.SP + 32u);
                c.V0 = (uint)(c.S0 < 20u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    goto loc_clear_orb_area;
                }
                c.A1 = 0u;
                c.At = 2148073472u;
                c.At = (uint)(c.At + c.S0);
                c.V0 = ps.ReadU8((uint)(c.At + 31076u));
                c.V0 = c.V0 ^ 2u;
                c.At = 2148073472u;
                c.At = (uint)(c.At + c.S0);
                ps.WriteU8((uint)(c.At + 31076u), (byte)(c.V0));
            }
            c.A1 = 0u;
            loc_clear_orb_area:
            c.A2 = 0u;
            c.A3 = 0u;
            // Sets bit 16 of the word at +52.
            c.V0 = ps.ReadU32((uint)(c.S1 + 52u));
            c.V1 = 65536u;
            c.V0 = c.V0 | c.V1;
            ps.WriteU32((uint)(c.S1 + 52u), c.V0);
            // Builds a rectangle at SP+32 with x 0, y 256, width 64 and height 16, then clears it
            // with A1-A3 all zero.
            c.V0 = 256u;
            ps.WriteU16((uint)(c.SP + 34u), (ushort)(c.V0));
            c.V0 = 64u;
            ps.WriteU16((uint)(c.SP + 36u), (ushort)(c.V0));
            c.V0 = 16u;
            ps.WriteU16((uint)(c.SP + 32u), (ushort)(0u));
            ps.WriteU16((uint)(c.SP + 38u), (ushort)(c.V0));
            c.RA = 2149296724u;
            SoTN_main.ClearImage(c, m);
            // Sets up the first three nodes of the list: node 0 as a 16-by-16 textured entry, and
            // nodes 1 and 2 with all four corners at (128, 167) so that the next handler can grow
            // them outward.
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            c.V1 = ps.ReadU32((uint)(c.S1 + 100u));
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A2 = (uint)(c.V0 + c.V1);
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    // V0 is loaded with 3 and then overwritten with 6, so node 0 gets 6 at +7.
                    c.V0 = 3u;
                    c.V0 = 6u;
                    ps.WriteU8((uint)(c.A2 + 7u), (byte)(c.V0));
                    c.V0 = 160u;
                    ps.WriteU16((uint)(c.A2 + 10u), (ushort)(c.V0));
                    c.V0 = 240u;
                    ps.WriteU8((uint)(c.A2 + 24u), (byte)(c.V0));
                    c.V0 = 417u;
                    ps.WriteU16((uint)(c.A2 + 14u), (ushort)(c.V0));
                    c.V0 = 510u;
                    ps.WriteU16((uint)(c.A2 + 38u), (ushort)(c.V0));
                    c.V0 = 8u;
                    ps.WriteU16((uint)(c.A2 + 26u), (ushort)(c.T0));
                    ps.WriteU16((uint)(c.A2 + 8u), (ushort)(c.T0));
                    ps.WriteU8((uint)(c.A2 + 12u), (byte)(0u));
                    ps.WriteU8((uint)(c.A2 + 13u), (byte)(0u));
                    ps.WriteU8((uint)(c.A2 + 25u), (byte)(c.T0));
                    goto loc_quad_next;
                }
                // Nodes 1 and 2 get 3 at +7, their four corner coordinate pairs collapsed onto one
                // point and all colour bytes zeroed.
                ps.WriteU8((uint)(c.A2 + 7u), (byte)(c.V0));
                c.V0 = 1u;
                ps.WriteU16((uint)(c.A2 + 44u), (ushort)(c.A0));
                ps.WriteU16((uint)(c.A2 + 32u), (ushort)(c.A0));
                ps.WriteU16((uint)(c.A2 + 20u), (ushort)(c.A0));
                ps.WriteU16((uint)(c.A2 + 8u), (ushort)(c.A0));
                ps.WriteU16((uint)(c.A2 + 46u), (ushort)(c.A1));
                ps.WriteU16((uint)(c.A2 + 34u), (ushort)(c.A1));
                ps.WriteU16((uint)(c.A2 + 22u), (ushort)(c.A1));
                ps.WriteU16((uint)(c.A2 + 10u), (ushort)(c.A1));
                ps.WriteU8((uint)(c.A2 + 40u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 28u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 16u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 4u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 41u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 29u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 17u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 5u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 42u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 30u), (byte)(0u));
                ps.WriteU8((uint)(c.A2 + 18u), (byte)(0u));
                // Node 1 gets 128 in the byte set +6, +18, +30, +42, and node 2 in the set +5,
                // +17, +29, +41.
                if (c.A3 != c.V0)
                {
                    ps.WriteU8((uint)(c.A2 + 6u), (byte)(0u));
                }
                else
                {
                    ps.WriteU8((uint)(c.A2 + 6u), (byte)(0u));
                    ps.WriteU8((uint)(c.A2 + 42u), (byte)(c.A0));
                    ps.WriteU8((uint)(c.A2 + 30u), (byte)(c.A0));
                    ps.WriteU8((uint)(c.A2 + 18u), (byte)(c.A0));
                    ps.WriteU8((uint)(c.A2 + 6u), (byte)(c.A0));
                    goto loc_quad_blend;
                }
                ps.WriteU8((uint)(c.A2 + 41u), (byte)(c.A0));
                ps.WriteU8((uint)(c.A2 + 29u), (byte)(c.A0));
                ps.WriteU8((uint)(c.A2 + 17u), (byte)(c.A0));
                ps.WriteU8((uint)(c.A2 + 5u), (byte)(c.A0));
                loc_quad_blend:
                c.V0 = 509u;
                ps.WriteU16((uint)(c.A2 + 38u), (ushort)(c.V0));
                c.V0 = 17u;
                loc_quad_next:
                ps.WriteU16((uint)(c.A2 + 50u), (ushort)(c.V0));
                c.A2 = ps.ReadU32((uint)(c.A2));
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
            // This handler completes in one call and moves to the next step.
            c.V0 = ps.ReadU16((uint)(c.S1 + 44u));
            c.V0 = c.V0 + 1u;
            goto loc_store_step;
            loc_801BAB84:
            c.S0 = 0u;
            // S3 is a 3072-byte scratch buffer; the second text handler uses the same address.
            c.S3 = 2148007936u;
            c.S3 = (uint)(c.S3 - 4124u);
            c.V0 = c.S3;
            c.A0 = 2149056512u;
            c.A0 = ps.ReadU32((uint)(c.A0 + 5772u));
            // Counting A3 down from 3071 until it goes negative clears exactly 3072 bytes.
            c.A3 = 3071u;
            ps.WriteU16((uint)(c.SP + 40u), (ushort)(0u));
            while (true)
            {
                Interrupts.Poll(c, m);
                ps.WriteU8((uint)(c.V0), (byte)(0u));
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            // The halfword at SP+40 is cleared before rendering; the text routine advances it and
            // the final value is kept at +126.
            ps.WriteU16((uint)(c.SP + 40u), (ushort)(0u));
            c.S2 = c.S4 << 4;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8((uint)(c.A0));
                if (c.V0 != 0u)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    // A zero byte ends a string: after the first string the pointer switches to
                    // the word at offset 0 of the 16-byte entry for S4, and a second zero byte
                    // ends rendering.
                    if (c.S0 != 0u)
                    {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32((uint)(c.V0 - 14256u));
                    c.V0 = c.S2 + c.V0;
                    c.A0 = ps.ReadU32((uint)(c.V0));
                    continue;
                }
                // The text routine gets the string pointer, the counter address, the buffer and
                // 192, and returns the pointer to continue from. 192 times 16 rows is the 3072
                // bytes cleared above.
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = 2149297148u;
                Dispatcher.Call(c, m, 2149295200u);
                c.A0 = c.V0;
            }
            // The buffer is uploaded with A1-A3 zero and 256, 384 and 16 placed at SP+16, SP+20
            // and SP+24, where a callee reads its fifth and later arguments.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.V0));
            c.V0 = 384u;
            ps.WriteU32((uint)(c.SP + 20u), (uint)(c.V0));
            c.V0 = 16u;
            ps.WriteU32((uint)(c.SP + 24u), (uint)(c.V0));
            c.RA = 2149297200u;
            SoTN_main.LoadTPage(c, m);
            c.V0 = ps.ReadU16((uint)(c.S1 + 44u));
            // Resets the frame counter at +124, keeps the rendered length at +126 and advances the
            // step.
            ps.WriteU16((uint)(c.S1 + 124u), (ushort)(0u));
            c.V1 = ps.ReadU16((uint)(c.SP + 40u));
            c.V0 = c.V0 + 1u;
            ps.WriteU16((uint)(c.S1 + 126u), (ushort)(c.V1));
            ps.WriteU16((uint)(c.S1 + 44u), (ushort)(c.V0));
            goto loc_801BAFD4;
            loc_801BAC4C:
            c.V1 = ps.ReadU32((uint)(c.S1 + 100u));
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = (uint)(c.At + c.V0);
            c.A2 = ps.ReadU32((uint)(c.At + 28652u));
            do
            {
                Interrupts.Poll(c, m);
                // Each call moves node 1's edges by -4 and +2 in one axis and -3 and +3 in the
                // other, and node 2's by -2 and +4 and -3 and +3. From (128, 167), eight calls
                // leave node 1 at 104..152 by 135..183 and node 2 at 104..152 by 151..199.
                if (c.A3 == 0u)
                {
                    c.A0 = ps.ReadU16((uint)(c.A2 + 22u));
                    c.A1 = ps.ReadU16((uint)(c.A2 + 46u));
                    c.V0 = ps.ReadU16((uint)(c.A2 + 32u));
                    c.V1 = ps.ReadU16((uint)(c.A2 + 44u));
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    ps.WriteU16((uint)(c.A2 + 32u), (ushort)(c.V0));
                    ps.WriteU16((uint)(c.A2 + 44u), (ushort)(c.V1));
                }
                else
                {
                    c.A0 = ps.ReadU16((uint)(c.A2 + 22u));
                    c.A1 = ps.ReadU16((uint)(c.A2 + 46u));
                    c.V0 = ps.ReadU16((uint)(c.A2 + 8u));
                    c.V1 = ps.ReadU16((uint)(c.A2 + 20u));
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    ps.WriteU16((uint)(c.A2 + 8u), (ushort)(c.V0));
                    ps.WriteU16((uint)(c.A2 + 20u), (ushort)(c.V1));
                }
                ps.WriteU16((uint)(c.A2 + 22u), (ushort)(c.A0));
                ps.WriteU16((uint)(c.A2 + 10u), (ushort)(c.A0));
                ps.WriteU16((uint)(c.A2 + 46u), (ushort)(c.A1));
                ps.WriteU16((uint)(c.A2 + 34u), (ushort)(c.A1));
                c.A2 = ps.ReadU32((uint)(c.A2));
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            goto loc_count_frames;
            loc_801BACFC:
            c.A3 = 0u;
            c.A2 = 2454257664u;
            c.A1 = ps.ReadU16((uint)(c.S1 + 124u));
            c.A2 = c.A2 | 9363u;
            // V1 is 12 times (f+1), giving T1 = 128 - V1 and T0 = 128 + V1; at f = 0 these are 116
            // and 140, at f = 7 they are 32 and 224.
            c.V0 = (uint)(c.A1 + 1u);
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            // A0 becomes 120 times f, then is scaled down through the HI half of a signed multiply
            // by the combined constant, a shift of 2 and a sign correction.
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            {
                var p = (long)((int)c.A0) * (long)((int)c.A2);
                c.LO = (uint)(p & 0xFFFFFFFF);
                c.HI = (uint)((p >> 32) & 0xFFFFFFFF);
            }
            c.V0 = 128u;
            c.T1 = (uint)(c.V0 - c.V1);
            c.T0 = (uint)(c.V1 + 128u);
            c.V1 = ps.ReadU32((uint)(c.S1 + 100u));
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = (uint)(c.At + c.V0);
            c.A2 = ps.ReadU32((uint)(c.At + 28652u));
            c.V0 = c.HI;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            do
            {
                Interrupts.Poll(c, m);
                // Node 1 places its first pair of corners at A0 + 104 and 152 - A0, which at f = 0
                // equal the 104 and 152 left by the growth handler; later nodes mirror the layout.
                if (c.A3 != 0u)
                {
                    c.V0 = c.A0 + 104u;
                }
                else
                {
                    c.V0 = c.A0 + 104u;
                    ps.WriteU16((uint)(c.A2 + 32u), (ushort)(c.V0));
                    c.V0 = 152u;
                    c.V0 = c.V0 - c.A0;
                    ps.WriteU16((uint)(c.A2 + 20u), (ushort)(c.T1));
                    ps.WriteU16((uint)(c.A2 + 8u), (ushort)(c.T0));
                    ps.WriteU16((uint)(c.A2 + 44u), (ushort)(c.V0));
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + c.A1);
                    c.V0 = ps.ReadU16((uint)(c.At + 5792u));
                    c.V0 = c.V0 + 167u;
                    ps.WriteU16((uint)(c.A2 + 22u), (ushort)(c.V0));
                    ps.WriteU16((uint)(c.A2 + 10u), (ushort)(c.V0));
                    c.V0 = ps.ReadU8((uint)(c.A2 + 42u));
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + c.A1);
                    c.V1 = ps.ReadU16((uint)(c.At + 5776u));
                    // A colour byte drops by 16 per frame, so a starting value of 128 reaches 0
                    // after the eight frames of this step.
                    c.V0 = c.V0 - 16u;
                    c.V1 = c.V1 + 167u;
                    ps.WriteU8((uint)(c.A2 + 42u), (byte)(c.V0));
                    ps.WriteU8((uint)(c.A2 + 30u), (byte)(c.V0));
                    goto loc_pair_next;
                }
                ps.WriteU16((uint)(c.A2 + 8u), (ushort)(c.V0));
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                ps.WriteU16((uint)(c.A2 + 20u), (ushort)(c.V0));
                ps.WriteU16((uint)(c.A2 + 44u), (ushort)(c.T1));
                ps.WriteU16((uint)(c.A2 + 32u), (ushort)(c.T0));
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.A1);
                c.V0 = ps.ReadU16((uint)(c.At + 5808u));
                c.V0 = c.V0 + 167u;
                ps.WriteU16((uint)(c.A2 + 22u), (ushort)(c.V0));
                ps.WriteU16((uint)(c.A2 + 10u), (ushort)(c.V0));
                c.V0 = ps.ReadU8((uint)(c.A2 + 17u));
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.A1);
                c.V1 = ps.ReadU16((uint)(c.At + 5824u));
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                ps.WriteU8((uint)(c.A2 + 17u), (byte)(c.V0));
                ps.WriteU8((uint)(c.A2 + 5u), (byte)(c.V0));
                loc_pair_next:
                ps.WriteU16((uint)(c.A2 + 46u), (ushort)(c.V1));
                ps.WriteU16((uint)(c.A2 + 34u), (ushort)(c.V1));
                c.A2 = ps.ReadU32((uint)(c.A2));
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
            loc_count_frames:
            c.V0 = ps.ReadU16((uint)(c.S1 + 124u));
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            ps.WriteU16((uint)(c.S1 + 124u), (ushort)(c.V0));
            c.V0 = c.V0 & 65535u;
            if (c.V0 != c.V1)
            {
                goto loc_801BAFD4;
            }
            c.V0 = ps.ReadU16((uint)(c.S1 + 44u));
            ps.WriteU16((uint)(c.S1 + 124u), (ushort)(0u));
            c.V0 = c.V0 + 1u;
            loc_store_step:
            ps.WriteU16((uint)(c.S1 + 44u), (ushort)(c.V0));
            goto loc_801BAFD4;
            loc_801BAE74:
            c.V1 = ps.ReadU32((uint)(c.S1 + 100u));
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A2 = (uint)(c.V0 + c.V1);
            c.V1 = ps.ReadU16((uint)(c.S1 + 126u));
            c.V0 = 128u;
            ps.WriteU16((uint)(c.A2 + 50u), (ushort)(0u));
            c.V0 = c.V0 - c.V1;
            ps.WriteU16((uint)(c.A2 + 8u), (ushort)(c.V0));
            c.V0 = ps.ReadU16((uint)(c.S1 + 124u));
            c.V0 = c.V0 + 1u;
            ps.WriteU16((uint)(c.S1 + 124u), (ushort)(c.V0));
            c.V0 = ps.ReadU16((uint)(c.S1 + 124u));
            // The counter restarted at 0 when this step began, so the record is destroyed on the
            // 97th call.
            c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto loc_801BAFD4;
            }
            loc_destroy:
            c.A0 = c.S1;
            c.RA = 2149297884u;
            DestroyEntity_rdai(c, m);
            goto loc_epilogue;
            loc_spawn_sparkle:
            Interrupts.Poll(c, m);
            c.V0 = 26u;
            ps.WriteU16((uint)(c.A2 + 26u), (ushort)(c.V0));
            c.V0 = 433u;
            ps.WriteU16((uint)(c.A2 + 14u), (ushort)(c.V0));
            c.V0 = 16u;
            ps.WriteU8((uint)(c.A2 + 48u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 24u), (byte)(c.V0));
            c.V0 = 80u;
            ps.WriteU8((uint)(c.A2 + 25u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 13u), (byte)(c.V0));
            c.V0 = 96u;
            ps.WriteU8((uint)(c.A2 + 36u), (byte)(0u));
            ps.WriteU8((uint)(c.A2 + 12u), (byte)(0u));
            ps.WriteU8((uint)(c.A2 + 49u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 37u), (byte)(c.V0));
            c.V1 = ps.ReadU16((uint)(c.S1 + 130u));
            c.S0 = ps.ReadU16((uint)(c.S1 + 2u));
            c.V1 = c.V1 & 7u;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V1);
            c.V0 = ps.ReadU16((uint)(c.At + 5840u));
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6u;
            c.V0 = c.V0 + 6u;
            ps.WriteU16((uint)(c.A2 + 32u), (ushort)(c.A0));
            ps.WriteU16((uint)(c.A2 + 8u), (ushort)(c.A0));
            ps.WriteU16((uint)(c.A2 + 44u), (ushort)(c.V0));
            ps.WriteU16((uint)(c.A2 + 20u), (ushort)(c.V0));
            c.S0 = ps.ReadU16((uint)(c.S1 + 6u));
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V1);
            c.V1 = ps.ReadU16((uint)(c.At + 5856u));
            // All twelve colour bytes start at 128, which the fade below lowers by 6 per update.
            c.V0 = 128u;
            ps.WriteU8((uint)(c.A2 + 40u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 28u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 16u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 4u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 41u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 29u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 17u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 5u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 42u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 30u), (byte)(c.V0));
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6u;
            c.V1 = c.V1 + 6u;
            ps.WriteU16((uint)(c.A2 + 22u), (ushort)(c.A0));
            ps.WriteU16((uint)(c.A2 + 10u), (ushort)(c.A0));
            ps.WriteU16((uint)(c.A2 + 46u), (ushort)(c.V1));
            ps.WriteU16((uint)(c.A2 + 34u), (ushort)(c.V1));
            ps.WriteU8((uint)(c.A2 + 18u), (byte)(c.V0));
            ps.WriteU8((uint)(c.A2 + 6u), (byte)(c.V0));
            // Age byte +19 starts at 0, and 55 at +50 marks the node as in use, since the scans
            // treat 8 as free.
            c.V0 = 127u;
            ps.WriteU16((uint)(c.A2 + 38u), (ushort)(c.V0));
            c.V0 = 55u;
            ps.WriteU8((uint)(c.A2 + 19u), (byte)(0u));
            ps.WriteU16((uint)(c.A2 + 50u), (ushort)(c.V0));
            goto loc_sparkle_reset;
            loc_801BAFD4:
            c.V0 = ps.ReadU16((uint)(c.S1 + 44u));
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto loc_update_sparkles;
            }
            c.A1 = 2147745792u;
            c.A1 = ps.ReadU16((uint)(c.A1 - 13928u));
            c.A0 = c.S1;
            c.RA = 2149298168u;
            Dispatcher.Call(c, m, 2149293524u);
            // Following three links from node 0 reaches node 3, so sparkles never use the first
            // three nodes.
            c.V0 = ps.ReadU32((uint)(c.S1 + 100u));
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = (uint)(c.V0 + 28652u);
            c.A2 = (uint)(c.V1 + c.V0);
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = ps.ReadU32((uint)(c.A2));
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // The timer at +128 makes spawning periodic: a zero timer spawns and reloads 4, and
            // the next four calls count it to 0, so a sparkle appears every fifth call.
            c.V0 = ps.ReadU16((uint)(c.S1 + 128u));
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                goto loc_sparkle_wait;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            // At most four nodes from node 3 are checked for the free marker 8.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16((uint)(c.A2 + 50u));
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1u;
                    goto loc_spawn_sparkle;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = ps.ReadU32((uint)(c.A2));
                c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
            } while (c.V0 != 0u);
            loc_sparkle_reset:
            c.V0 = ps.ReadU16((uint)(c.S1 + 130u));
            c.V1 = 4u;
            ps.WriteU16((uint)(c.S1 + 128u), (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            ps.WriteU16((uint)(c.S1 + 130u), (ushort)(c.V0));
            goto loc_update_sparkles;
            loc_sparkle_wait:
            c.V0 = ps.ReadU16((uint)(c.S1 + 128u));
            c.V0 = c.V0 - 1u;
            ps.WriteU16((uint)(c.S1 + 128u), (ushort)(c.V0));
            loc_update_sparkles:
            c.V0 = ps.ReadU32((uint)(c.S1 + 100u));
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = (uint)(c.V0 + 28652u);
            c.A2 = (uint)(c.V1 + c.V0);
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = ps.ReadU32((uint)(c.A2));
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0u)
            {
                c.A3 = 8u;
            }
            else
            {
                c.A3 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16((uint)(c.A2 + 50u));
                    if (c.V0 != c.A3)
                    {
                        c.V0 = ps.ReadU8((uint)(c.A2 + 19u));
                        c.V0 = c.V0 & 3u;
                        // When the low two bits of the age are nonzero, the halfwords at +22 and
                        // +46 drop by one and +10 and +34 take the values those two held.
                        if (c.V0 != 0u)
                        {
                            c.V1 = ps.ReadU16((uint)(c.A2 + 22u));
                            c.A0 = ps.ReadU16((uint)(c.A2 + 46u));
                            c.V0 = c.V1 - 1u;
                            ps.WriteU16((uint)(c.A2 + 22u), (ushort)(c.V0));
                            c.V0 = c.A0 - 1u;
                            ps.WriteU16((uint)(c.A2 + 10u), (ushort)(c.V1));
                            ps.WriteU16((uint)(c.A2 + 46u), (ushort)(c.V0));
                            ps.WriteU16((uint)(c.A2 + 34u), (ushort)(c.A0));
                        }
                        else
                        {
                            // On every fourth update, +46 and +34 become +46 minus 2, +32 rises by
                            // one with +8 taking its old value, and +44 drops by one with +20
                            // taking its old value.
                            c.V0 = ps.ReadU16((uint)(c.A2 + 46u));
                            c.V1 = ps.ReadU16((uint)(c.A2 + 32u));
                            c.A0 = ps.ReadU16((uint)(c.A2 + 44u));
                            c.V0 = c.V0 - 2u;
                            ps.WriteU16((uint)(c.A2 + 46u), (ushort)(c.V0));
                            ps.WriteU16((uint)(c.A2 + 34u), (ushort)(c.V0));
                            c.V0 = c.V1 + 1u;
                            ps.WriteU16((uint)(c.A2 + 32u), (ushort)(c.V0));
                            c.V0 = c.A0 - 1u;
                            ps.WriteU16((uint)(c.A2 + 8u), (ushort)(c.V1));
                            ps.WriteU16((uint)(c.A2 + 44u), (ushort)(c.V0));
                            ps.WriteU16((uint)(c.A2 + 20u), (ushort)(c.A0));
                        }
                        // Every colour byte drops by 6 and the age rises by one.
                        c.V1 = ps.ReadU8((uint)(c.A2 + 40u));
                        c.A0 = ps.ReadU8((uint)(c.A2 + 41u));
                        c.V0 = ps.ReadU8((uint)(c.A2 + 19u));
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        ps.WriteU8((uint)(c.A2 + 19u), (byte)(c.V0));
                        c.V0 = ps.ReadU8((uint)(c.A2 + 42u));
                        c.A1 = ps.ReadU8((uint)(c.A2 + 19u));
                        c.A0 = c.A0 - 6u;
                        ps.WriteU8((uint)(c.A2 + 40u), (byte)(c.V1));
                        ps.WriteU8((uint)(c.A2 + 28u), (byte)(c.V1));
                        ps.WriteU8((uint)(c.A2 + 16u), (byte)(c.V1));
                        ps.WriteU8((uint)(c.A2 + 4u), (byte)(c.V1));
                        ps.WriteU8((uint)(c.A2 + 41u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A2 + 29u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A2 + 17u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A2 + 5u), (byte)(c.A0));
                        c.V0 = c.V0 - 6u;
                        // A sparkle lives 17 updates; its colour falls from 128 to 26, and then 8
                        // at +50 frees the node.
                        c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
                        ps.WriteU8((uint)(c.A2 + 42u), (byte)(c.V0));
                        ps.WriteU8((uint)(c.A2 + 30u), (byte)(c.V0));
                        ps.WriteU8((uint)(c.A2 + 18u), (byte)(c.V0));
                        if (c.A1 != 0u)
                        {
                            ps.WriteU8((uint)(c.A2 + 6u), (byte)(c.V0));
                        }
                        else
                        {
                            ps.WriteU8((uint)(c.A2 + 6u), (byte)(c.V0));
                            ps.WriteU16((uint)(c.A2 + 50u), (ushort)(c.A3));
                        }
                    }
                    c.A2 = ps.ReadU32((uint)(c.A2));
                } while (c.A2 != 0u);
            }
            loc_epilogue:
            c.RA = ps.ReadU32((uint)(c.SP + 72u));
            c.S5 = ps.ReadU32((uint)(c.SP + 68u));
            c.S4 = ps.ReadU32((uint)(c.SP + 64u));
            c.S3 = ps.ReadU32((uint)(c.SP + 60u));
            c.S2 = ps.ReadU32((uint)(c.SP + 56u));
            c.S1 = ps.ReadU32((uint)(c.SP + 52u));
            c.S0 = ps.ReadU32((uint)(c.SP + 48u));
            c.SP = c.SP + 80u;
            return;
            loc_801BB350:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 2036u);
            c.RA = 2149299040u;
            RDAI_InitializeEntity(c, m);
            // Sets bit 16 of +52 and flips bit 27.
            c.V1 = 65536u;
            c.V0 = ps.ReadU32((uint)(c.S0 + 52u));
            c.A0 = ps.ReadU16((uint)(c.S0 + 48u));
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            // A zero at +48 is replaced by 96; the last handler compares its counter with this
            // value.
            if (c.A0 != 0u)
            {
                ps.WriteU32((uint)(c.S0 + 52u), (uint)(c.V0));
            }
            else
            {
                ps.WriteU32((uint)(c.S0 + 52u), (uint)(c.V0));
                c.V0 = 96u;
                ps.WriteU16((uint)(c.S0 + 48u), (ushort)(c.V0));
            }
            // Requests a list with arguments 4 and 3; -1 resets the step to 0 and leaves.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32((uint)(c.V0 - 14408u));
            c.A1 = 3u;
            c.RA = 2149299104u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                ps.WriteU16((uint)(c.S0 + 44u), (ushort)(0u));
                goto loc_exit;
            }
            // Same 52-bytes-per-index address calculation as in the first setup.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = ps.ReadU32((uint)(c.S0 + 52u));
            c.V1 = 8388608u;
            ps.WriteU32((uint)(c.S0 + 100u), (uint)(c.A0));
            c.V0 = c.V0 | c.V1;
            // Marks every node in the new list free with 8 at +50.
            if (c.A1 == 0u)
            {
                ps.WriteU32((uint)(c.S0 + 52u), (uint)(c.V0));
            }
            else
            {
                ps.WriteU32((uint)(c.S0 + 52u), (uint)(c.V0));
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU16((uint)(c.A1 + 50u), (ushort)(c.V0));
                    c.A1 = ps.ReadU32((uint)(c.A1));
                } while (c.A1 != 0u);
            }
            // The word at +124 points at a two-byte header: the first byte becomes the width at
            // +128, the second the height at +130, and the pointer moves past them.
            c.A0 = ps.ReadU32((uint)(c.S0 + 124u));
            c.V0 = ps.ReadU8((uint)(c.A0));
            ps.WriteU16((uint)(c.S0 + 128u), (ushort)(c.V0));
            c.V0 = ps.ReadU32((uint)(c.S0 + 124u));
            c.V1 = ps.ReadU8((uint)(c.A0 + 1u));
            c.V0 = c.V0 + 2u;
            ps.WriteU32((uint)(c.S0 + 124u), (uint)(c.V0));
            ps.WriteU16((uint)(c.S0 + 130u), (ushort)(c.V1));
            goto loc_exit;
            loc_801BB434:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            ps.WriteU16((uint)(c.SP + 34u), (ushort)(c.V0));
            c.V0 = 64u;
            ps.WriteU16((uint)(c.SP + 32u), (ushort)(0u));
            ps.WriteU16((uint)(c.SP + 36u), (ushort)(c.V0));
            c.V0 = ps.ReadU16((uint)(c.S0 + 130u));
            c.A3 = 0u;
            ps.WriteU16((uint)(c.SP + 38u), (ushort)(c.V0));
            c.RA = 2149299300u;
            SoTN_main.ClearImage(c, m);
            c.V1 = ps.ReadU32((uint)(c.S0 + 100u));
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A1 = (uint)(c.V0 + c.V1);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Node 0 becomes a quad centred on the record's +2 and +6 position, with the
                    // width and height bytes as its size and 128 at +13.
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        ps.WriteU8((uint)(c.A1 + 7u), (byte)(c.V0));
                        c.V0 = 16u;
                        ps.WriteU16((uint)(c.A1 + 26u), (ushort)(c.V0));
                        c.V0 = ps.ReadU16((uint)(c.S0 + 128u));
                        c.V1 = ps.ReadU16((uint)(c.S0 + 2u));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        ps.WriteU16((uint)(c.A1 + 8u), (ushort)(c.V1));
                        c.V0 = ps.ReadU16((uint)(c.S0 + 130u));
                        c.V1 = ps.ReadU16((uint)(c.S0 + 6u));
                        ps.WriteU8((uint)(c.A1 + 12u), (byte)(0u));
                        ps.WriteU8((uint)(c.A1 + 13u), (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        ps.WriteU16((uint)(c.A1 + 10u), (ushort)(c.V1));
                        c.V0 = ps.ReadU8((uint)(c.S0 + 128u));
                        ps.WriteU8((uint)(c.A1 + 24u), (byte)(c.V0));
                        c.V1 = ps.ReadU8((uint)(c.S0 + 130u));
                        c.V0 = 417u;
                        ps.WriteU16((uint)(c.A1 + 14u), (ushort)(c.V0));
                        c.V0 = 509u;
                        ps.WriteU16((uint)(c.A1 + 38u), (ushort)(c.V0));
                        c.V0 = 8u;
                        ps.WriteU16((uint)(c.A1 + 50u), (ushort)(c.V0));
                        ps.WriteU8((uint)(c.A1 + 25u), (byte)(c.V1));
                        goto loc_frame_next;
                    }
                    // Nodes 1 and 2 become thin bars spanning the width plus 4 on each side, with
                    // all four y values equal: node 1 sits 4 above the top edge, node 2 4 below
                    // the bottom. With width 40, height 16 at (100, 80) they span x 76..124 at y
                    // 68 and 92.
                    ps.WriteU8((uint)(c.A1 + 7u), (byte)(c.V0));
                    c.V1 = ps.ReadU16((uint)(c.S0 + 128u));
                    c.V0 = ps.ReadU16((uint)(c.S0 + 2u));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    ps.WriteU16((uint)(c.A1 + 32u), (ushort)(c.V0));
                    ps.WriteU16((uint)(c.A1 + 8u), (ushort)(c.V0));
                    c.V1 = ps.ReadU16((uint)(c.S0 + 128u));
                    c.V0 = ps.ReadU16((uint)(c.S0 + 2u));
                    ps.WriteU8((uint)(c.A1 + 40u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 28u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 16u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 4u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 41u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 29u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 17u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 5u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 42u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 30u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 18u), (byte)(0u));
                    ps.WriteU8((uint)(c.A1 + 6u), (byte)(0u));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    ps.WriteU16((uint)(c.A1 + 44u), (ushort)(c.V0));
                    ps.WriteU16((uint)(c.A1 + 20u), (ushort)(c.V0));
                    c.V0 = 1u;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = ps.ReadU16((uint)(c.S0 + 130u));
                        c.V0 = ps.ReadU16((uint)(c.S0 + 6u));
                        ps.WriteU8((uint)(c.A1 + 42u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A1 + 30u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A1 + 18u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A1 + 6u), (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = ps.ReadU16((uint)(c.S0 + 130u));
                        c.V0 = ps.ReadU16((uint)(c.S0 + 6u));
                        ps.WriteU8((uint)(c.A1 + 41u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A1 + 29u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A1 + 17u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A1 + 5u), (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    ps.WriteU16((uint)(c.A1 + 46u), (ushort)(c.V0));
                    ps.WriteU16((uint)(c.A1 + 34u), (ushort)(c.V0));
                    ps.WriteU16((uint)(c.A1 + 22u), (ushort)(c.V0));
                    ps.WriteU16((uint)(c.A1 + 10u), (ushort)(c.V0));
                    c.V0 = 508u;
                    ps.WriteU16((uint)(c.A1 + 38u), (ushort)(c.V0));
                    c.V0 = 17u;
                    ps.WriteU16((uint)(c.A1 + 50u), (ushort)(c.V0));
                    loc_frame_next:
                    c.A1 = ps.ReadU32((uint)(c.A1));
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Frame setup completes in one call and advances the step.
            c.V0 = ps.ReadU16((uint)(c.S0 + 44u));
            c.V0 = c.V0 + 1u;
            goto loc_next_step;
            loc_801BB610:
            c.V0 = ps.ReadU16((uint)(c.S0 + 128u));
            c.V1 = ps.ReadU16((uint)(c.S0 + 130u));
            c.V0 = c.V0 >> 1;
            {
                var p = (long)((int)c.V0) * (long)((int)c.V1);
                c.LO = (uint)(p & 0xFFFFFFFF);
                c.HI = (uint)((p >> 32) & 0xFFFFFFFF);
            }
            c.S2 = 2148007936u;
            c.S2 = (uint)(c.S2 - 4124u);
            c.S1 = c.S2;
            c.A0 = ps.ReadU32((uint)(c.S0 + 124u));
            c.A2 = 0u;
            c.V0 = c.LO;
            // A product of zero or less skips the clearing loop.
            if ((int)c.V0 <= 0)
            {
                ps.WriteU16((uint)(c.SP + 40u), (ushort)(0u));
            }
            else
            {
                ps.WriteU16((uint)(c.SP + 40u), (ushort)(0u));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU8((uint)(c.S1), (byte)(0u));
                    c.V0 = ps.ReadU16((uint)(c.S0 + 128u));
                    c.V1 = ps.ReadU16((uint)(c.S0 + 130u));
                    c.V0 = c.V0 >> 1;
                    {
                        var p = (long)((int)c.V0) * (long)((int)c.V1);
                        c.LO = (uint)(p & 0xFFFFFFFF);
                        c.HI = (uint)((p >> 32) & 0xFFFFFFFF);
                    }
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // Reads the text a byte at a time: 0 ends it, 1 starts a new line at the buffer plus 8
            // times the width with the SP+40 counter cleared, and any other byte is rendered.
            c.S3 = 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8((uint)(c.A0));
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    c.V0 = ps.ReadU16((uint)(c.S0 + 128u));
                    c.A0 = c.A0 + 1u;
                    ps.WriteU16((uint)(c.SP + 40u), (ushort)(0u));
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // Each render call gets half the width as its fourth argument, matching the bytes
                // per row cleared above.
                c.A3 = ps.ReadU16((uint)(c.S0 + 128u));
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149299888u;
                Dispatcher.Call(c, m, 2149295200u);
                c.A0 = c.V0;
            }
            c.A0 = c.S2;
            // Uploads the buffer with stack arguments 384, the width and the height, then moves on
            // through the step reset.
            c.V0 = 384u;
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.V0));
            c.V0 = ps.ReadU16((uint)(c.S0 + 128u));
            c.A2 = 0u;
            ps.WriteU32((uint)(c.SP + 20u), (uint)(c.V0));
            c.V0 = ps.ReadU16((uint)(c.S0 + 130u));
            c.A3 = 0u;
            ps.WriteU32((uint)(c.SP + 24u), (uint)(c.V0));
            c.RA = 2149299936u;
            SoTN_main.LoadTPage(c, m);
            goto loc_next_step_reset;
            loc_801BB6E8:
            c.V0 = ps.ReadU16((uint)(c.S0 + 134u));
            c.V1 = ps.ReadU32((uint)(c.S0 + 100u));
            c.V0 = c.V0 + 1u;
            ps.WriteU16((uint)(c.S0 + 134u), (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = (uint)(c.At + c.V0);
            c.A1 = ps.ReadU32((uint)(c.At + 28652u));
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The offset d is (height + 8) times c divided by 8: for height 16, d is 3 at
                    // c = 1 and 24 at c = 8. Node 1 moves its +46/+34 edge to +10 plus d.
                    if (c.A2 == 0u)
                    {
                        c.V0 = ps.ReadU16((uint)(c.S0 + 130u));
                        c.V1 = ps.ReadU16((uint)(c.S0 + 134u));
                        c.V0 = c.V0 + 8u;
                        {
                            var p = (long)((int)c.V0) * (long)((int)c.V1);
                            c.LO = (uint)(p & 0xFFFFFFFF);
                            c.HI = (uint)((p >> 32) & 0xFFFFFFFF);
                        }
                        c.V0 = c.LO;
                        // Adding 7 to a negative product before the arithmetic shift makes the
                        // division round toward zero.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = ps.ReadU16((uint)(c.A1 + 10u));
                        c.A0 = ps.ReadU8((uint)(c.A1 + 18u));
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        ps.WriteU16((uint)(c.A1 + 46u), (ushort)(c.V1));
                        ps.WriteU16((uint)(c.A1 + 34u), (ushort)(c.V1));
                        ps.WriteU8((uint)(c.A1 + 18u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A1 + 6u), (byte)(c.A0));
                    }
                    else
                    {
                        // Later nodes move their +22/+10 edge to +34 minus d, and each node's
                        // colour bytes drop by 16 per call.
                        c.V0 = ps.ReadU16((uint)(c.S0 + 130u));
                        c.V1 = ps.ReadU16((uint)(c.S0 + 134u));
                        c.V0 = c.V0 + 8u;
                        {
                            var p = (long)((int)c.V0) * (long)((int)c.V1);
                            c.LO = (uint)(p & 0xFFFFFFFF);
                            c.HI = (uint)((p >> 32) & 0xFFFFFFFF);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = ps.ReadU16((uint)(c.A1 + 34u));
                        c.A0 = ps.ReadU8((uint)(c.A1 + 41u));
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        ps.WriteU16((uint)(c.A1 + 22u), (ushort)(c.V1));
                        ps.WriteU16((uint)(c.A1 + 10u), (ushort)(c.V1));
                        ps.WriteU8((uint)(c.A1 + 41u), (byte)(c.A0));
                        ps.WriteU8((uint)(c.A1 + 29u), (byte)(c.A0));
                    }
                    c.A1 = ps.ReadU32((uint)(c.A1));
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // After eight calls the counter is reset and the step advances.
            c.V1 = ps.ReadU16((uint)(c.S0 + 134u));
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto loc_exit;
            }
            loc_next_step_reset:
            c.V0 = ps.ReadU16((uint)(c.S0 + 44u));
            ps.WriteU16((uint)(c.S0 + 134u), (ushort)(0u));
            c.V0 = c.V0 + 1u;
            loc_next_step:
            ps.WriteU16((uint)(c.S0 + 44u), (ushort)(c.V0));
            goto loc_exit;
            loc_801BB7EC:
            c.V1 = ps.ReadU32((uint)(c.S0 + 100u));
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = (uint)(c.At + c.V0);
            ps.WriteU16((uint)(c.At + 28702u), (ushort)(0u));
            c.V0 = ps.ReadU16((uint)(c.S0 + 134u));
            c.V0 = c.V0 + 1u;
            ps.WriteU16((uint)(c.S0 + 134u), (ushort)(c.V0));
            c.V1 = ps.ReadU16((uint)(c.S0 + 134u));
            // Destroys the record once the counter at +134 exceeds the halfword at +48; with the
            // default 96 that is the 97th call.
            c.V0 = ps.ReadU16((uint)(c.S0 + 48u));
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149300292u;
                DestroyEntity_rdai(c, m);
            }
            loc_exit:
            c.RA = ps.ReadU32((uint)(c.SP + 72u));
            c.S3 = ps.ReadU32((uint)(c.SP + 68u));
            c.S2 = ps.ReadU32((uint)(c.SP + 64u));
            c.S1 = ps.ReadU32((uint)(c.SP + 60u));
            c.S0 = ps.ReadU32((uint)(c.SP + 56u));
            c.SP = c.SP + 80u;
        }
    }
}
