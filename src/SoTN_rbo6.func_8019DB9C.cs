/*
 * Runs one update of a record whose address arrives in A0 and stays in S2. The halfword at +44
 * selects a case (0 to 12 or 255), and the halfword at +46 is a sub-step within that case. Most
 * cases call RBO6_AnimateEntity with a table and func_801A8C88, then set or wait on words in the
 * block at 2149056512 + 1764 to 1796, some waiting for values this function never writes. A case
 * ends by passing a number in A0 to the routine at 2149225748. Every path reaching L44 copies +22
 * into 2149056512 + 1796 and restores the saved registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo6
{
    /// <summary>
    /// A0 must hold the record address, and SP must have 40 bytes free below it. S0 to S3 and RA
    /// are saved in that frame and reloaded at L44 on every path that reaches it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DB9C(CpuContext c, IMemory m)
    {
        // The cast needs m to be a PSMemory; any other IMemory throws InvalidCastException here.
        PSMemory mem = (PSMemory)m;
        // Offsets 16 to 32 of the new frame hold S0, S1, S2, S3 and RA, and L44 reads the same
        // offsets back before raising SP again.
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 24, c.S2);
        // From here on, every field access is S2 plus an offset, so S2 must not be reused for
        // anything else in this method.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        // The block below runs only when either of the two low bits of the byte at +72 is set;
        // with both clear no routine is called before the case test.
        c.V0 = mem.ReadU8(c.S2 + 72);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0)
        {
            // Only the V0 results of the two calls to 2149209276 are used. The first must have its
            // three low bits clear. The low bit of the second then picks A0 = 2140 when clear or
            // 2139 when set.
            c.RA = 2149178324u;
            Dispatcher.Call(c, m, 2149209276u);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0)
            {
                c.RA = 2149178344u;
                Dispatcher.Call(c, m, 2149209276u);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.A0 = 2139;
                }
                else
                {
                    c.A0 = 2139;
                    c.V0 = 2147745792u;
                    // The call target is read from the word at 2147745792 - 14372 each time, and
                    // the same pointer is used with other A0 values in later cases.
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    goto L0;
                }
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 2140;
            L0:
                c.RA = 2149178392u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // Bit 256 of the word at +52 matters only when +44 is not already 12; then 12 is passed to
        // the routine at 2149225748. +44 is reread afterwards, so any change that call makes to it
        // is what the switch sees.
        c.V0 = mem.ReadU32(c.S2 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.V0 = 12;
        }
        else
        {
            c.V0 = 12;
            c.V1 = (ushort)mem.ReadU16(c.S2 + 44);
            if (c.V1 == c.V0)
            {
                c.V0 = 6;
                goto L1;
            }
            c.V0 = 6;
            c.A0 = 12;
            c.RA = 2149178436u;
            Dispatcher.Call(c, m, 2149225748u);
        }
        c.V1 = (ushort)mem.ReadU16(c.S2 + 44);
        c.V0 = 6;
    // Binary search on the case value in V1: 0 to L2, 1 to L3, 2 to L12, 3 to L14, 4 to L16, 5 to
    // L17, 6 to the block after this switch, 7 to L23, 8 to L24, 9 to L25, 10 to L32, 11 to L34,
    // 12 to L7 and 255 to L43. Any other value goes straight to L44.
    L1:
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 7 ? 1u : 0;
        }
        else
        {
            c.V0 = c.V1 < 7 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.V1 < 3 ? 1u : 0;
                    goto L12;
                }
                c.V0 = c.V1 < 3 ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 1;
                        goto L2;
                    }
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        goto L44;
                    }
                    goto L3;
                }
                c.V0 = 4;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.V1 < 5 ? 1u : 0;
                    goto L16;
                }
                c.V0 = c.V1 < 5 ? 1u : 0;
                if (c.V0 != 0)
                {
                    goto L14;
                }
                goto L17;
            }
            c.V0 = 10;
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 11 ? 1u : 0;
                goto L32;
            }
            c.V0 = c.V1 < 11 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.V1 < 9 ? 1u : 0;
                    goto L24;
                }
                c.V0 = c.V1 < 9 ? 1u : 0;
                if (c.V0 != 0)
                {
                    goto L23;
                }
                goto L25;
            }
            c.V0 = 12;
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 12 ? 1u : 0;
                goto L7;
            }
            c.V0 = c.V1 < 12 ? 1u : 0;
            if (c.V0 != 0)
            {
                c.V0 = 255;
                goto L34;
            }
            c.V0 = 255;
            if (c.V1 != c.V0)
            {
                goto L44;
            }
            goto L43;
        // Case 0 calls RBO6_InitializeEntity with A0 = 2149056512 + 1332. It then fills entries
        // laid out from base 2147942400 + 28500 at a stride of 188 bytes. Before the loops, +36
        // becomes 128 and +18 becomes 0xFFFC, which is -4 as a signed halfword.
        L2:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1332;
            c.S3 = 0;
            c.RA = 2149178624u;
            RBO6_InitializeEntity(c, m);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 28500;
            c.S0 = c.S1 + 48;
            c.V0 = 128;
            mem.WriteU16(c.S2 + 36, (ushort)c.V0);
            c.V0 = 4294967292u;
            mem.WriteU16(c.S2 + 18, (ushort)c.V0);
            // Five passes, S3 = 0 to 4. Each calls 2149219124 with A0 = 25 and A1 = the current
            // entry. It writes the pass index into the entry's +48 and the record's +36 plus 1
            // into the entry's +36. S0 tracks S1 + 48, so S0 - 12 is the entry's +36.
            while (true)
            {
                // Interrupts.Poll is called at the top of every pass of both setup loops.
                Interrupts.Poll(c, m);
                c.A0 = 25;
                c.A1 = c.S1;
                c.RA = 2149178664u;
                Dispatcher.Call(c, m, 2149219124u);
                c.V0 = (ushort)mem.ReadU16(c.S2 + 36);
                mem.WriteU16(c.S0, (ushort)c.S3);
                c.S3 = c.S3 + 1;
                c.S1 = c.S1 + 188;
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 - 12, (ushort)c.V0);
                c.V0 = c.S3 < 5 ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            // The entries at base + 940, + 1316 and + 1692 are entries 5, 7 and 9 at the 188
            // stride (940 = 5 × 188). The fixed writes below land on their +48 or +36; for example
            // 28500 + 940 + 48 = 29488 and 28500 + 1692 + 36 = 30228.
            c.S0 = c.S0 + 188;
            c.A0 = 26;
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 28500;
            c.A1 = c.S0 + 940;
            c.RA = 2149178720u;
            Dispatcher.Call(c, m, 2149219124u);
            c.A0 = 26;
            c.A1 = c.S0 + 1316;
            c.S1 = c.S0 + 1880;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 29488, (ushort)0);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 36);
            c.V0 = c.V0 + 3;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 29476, (ushort)c.V0);
            c.S3 = 0;
            c.RA = 2149178768u;
            Dispatcher.Call(c, m, 2149219124u);
            c.A0 = 24;
            c.V0 = 1;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 29864, (ushort)c.V0);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 36);
            c.A1 = c.S0 + 1692;
            c.V0 = c.V0 + 3;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 29852, (ushort)c.V0);
            // The record keeps base + 1128 in +96 and 0 in +92; 1128 is six 188-byte entries, the
            // step used by the next loop.
            c.V0 = c.S0 + 1128;
            mem.WriteU32(c.S2 + 96, c.V0);
            mem.WriteU32(c.S2 + 92, 0);
            c.RA = 2149178820u;
            Dispatcher.Call(c, m, 2149219124u);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 36);
            c.S0 = c.S0 + 1916;
            c.V0 = c.V0 + 1;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 30228, (ushort)c.V0);
            // Three passes from base + 1880 in 1128-byte steps, each calling 2149219124 with A0 =
            // 28. S0 starts at base + 1916, which is entry + 36. So S0 + 12 (entry +48) gets the
            // pass index and S0 (entry +36) gets the record's +36 plus 6.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 28;
                c.A1 = c.S1;
                c.RA = 2149178852u;
                Dispatcher.Call(c, m, 2149219124u);
                mem.WriteU16(c.S0 + 12, (ushort)c.S3);
                c.S3 = c.S3 + 1;
                c.V0 = (ushort)mem.ReadU16(c.S2 + 36);
                c.S1 = c.S1 + 1128;
                c.V0 = c.V0 + 6;
                mem.WriteU16(c.S0, (ushort)c.V0);
                c.V0 = c.S3 < 3 ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 1128;
            }
            c.S0 = c.S0 + 1128;
            // A0 = 30 goes with the entry at 2148007936 - 31772. Its +36, at -31736, gets the
            // record's +36 unchanged.
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 31772;
            c.A0 = 30;
            c.RA = 2149178904u;
            Dispatcher.Call(c, m, 2149219124u);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 36);
            c.At = 2148007936u;
            mem.WriteU16(c.At - 31736, (ushort)c.V0);
            // Case 0 passes 1 to the routine at 2149225748 and then falls into L3 in the same
            // call, so case 1's code also runs once now.
            c.A0 = 1;
            c.RA = 2149178924u;
            Dispatcher.Call(c, m, 2149225748u);
        // Case 1 clears +60 and sets the word at 2149056512 + 1768 to 1 on each call. It then
        // branches on sub-step +46: 0 to L4, 1 to the block after L4, 2 to L5, 3 to L6, and
        // anything else to L44.
        L3:
            c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = 1;
            mem.WriteU16(c.S2 + 60, (ushort)0);
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1768, c.V0);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 2 ? 1u : 0;
            }
            else
            {
                c.V0 = c.V1 < 2 ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 8;
                        goto L4;
                    }
                    c.V0 = 8;
                    goto L44;
                }
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L5;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto L44;
                }
                goto L6;
            // Sub-step 0 sets byte +25 to 8, clears byte +108 and sets +86 to 1 on every call. It
            // advances only once bit 32 of the word at 2149253120 + 16380 is set, and then loads
            // 128 into the countdown at +128.
            L4:
                mem.WriteU8(c.S2 + 25, (byte)c.V0);
                mem.WriteU8(c.S2 + 108, (byte)0);
                c.V0 = 2149253120u;
                c.V0 = mem.ReadU32(c.V0 + 16380);
                c.V1 = 1;
                c.V0 = c.V0 & 32;
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.S2 + 86, (ushort)c.V1);
                    goto L44;
                }
                mem.WriteU16(c.S2 + 86, (ushort)c.V1);
                c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
                c.V1 = 128;
                mem.WriteU16(c.S2 + 128, (ushort)c.V1);
                goto L39;
            }
            // Sub-step 1 decrements +128 before testing its low 16 bits, so the 128 loaded in
            // sub-step 0 reaches 0, and advances +46, on the 128th call.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1800;
            c.A1 = c.S2;
            c.RA = 2149179068u;
            RBO6_AnimateEntity(c, m);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L44;
            }
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            goto L40;
        // Sub-step 2 counts byte +108 up from the 0 set in sub-step 0. It advances on the call
        // that makes it 128, clearing byte +25 at that point.
        L5:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1800;
            c.A1 = c.S2;
            c.RA = 2149179124u;
            RBO6_AnimateEntity(c, m);
            c.V0 = (byte)mem.ReadU8(c.S2 + 108);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S2 + 108, (byte)c.V0);
            c.V0 = (byte)mem.ReadU8(c.S2 + 108);
            c.V0 = c.V0 < 128 ? 1u : 0;
            if (c.V0 != 0)
            {
                goto L44;
            }
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            mem.WriteU8(c.S2 + 25, (byte)0);
            goto L39;
        // Sub-step 3 waits for bit 2 of the word at 2149253120 + 16380. It then calls the pointer
        // at 2147745792 - 14272 with A0 = 28, A1 = 2, and the pointer at -14372 with A0 = 2155,
        // and passes 2 to 2149225748. +46 is not advanced here.
        L6:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1800;
            c.A1 = c.S2;
            c.RA = 2149179188u;
            RBO6_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 + 16380);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.A0 = 28;
                goto L44;
            }
            c.A0 = 28;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14272);
            c.A1 = 2;
            c.RA = 2149179232u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 2155;
            c.RA = 2149179252u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2;
            c.RA = 2149179260u;
            Dispatcher.Call(c, m, 2149225748u);
            goto L44;
        // Case 12 reads a word from the table at 2149187584 - 12968 indexed by +46 × 4; a sub-step
        // of 5 or more goes to L44. The word is compared with known addresses to pick L8 to L11 or
        // L44. A word matching none is called through the dispatcher, and this call ends there.
        L7:
            c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = c.V1 < 5 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L44;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 12968);
            if (c.V0 <= 2149179400u)
            {
                if (c.V0 == 2149179312u)
                {
                    goto L8;
                }
                if (c.V0 == 2149179400u)
                {
                    goto L9;
                }
            }
            else
            {
                if (c.V0 == 2149179476u)
                {
                    goto L10;
                }
                if (c.V0 == 2149179620u)
                {
                    goto L11;
                }
                if (c.V0 == 2149182128u)
                {
                    goto L44;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Calls the pointer at 2147745792 - 14272 with A0 = 28, A1 = 1 and sets +22 to 512, which
        // L44 copies out. It clears +60, ORs 1 into the word at 2149056512 + 1764 and advances
        // +46. It also clears the four low bits of +52 with the mask 0xFFFFFFF0.
        L8:
            c.A0 = 28;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14272);
            c.A1 = 1;
            c.RA = 2149179336u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = 512;
            mem.WriteU16(c.S2 + 22, (ushort)c.V0);
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 1764);
            c.V1 = 4294967280u;
            mem.WriteU16(c.S2 + 60, (ushort)0);
            c.V0 = c.V0 | 1;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1764, c.V0);
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.A0 = c.A0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.A0);
            c.V0 = c.V0 & c.V1;
            mem.WriteU32(c.S2 + 52, c.V0);
            goto L44;
        // Calls 2149219124 with A0 = 39 for the entry at 2148007936 - 14664. It writes 1 to that
        // entry's +48 (at -14616), ORs 65536 into its +52 word (at -14612) and stores 255 at
        // 2148073472 + 29728 before advancing.
        L9:
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 14664;
            c.A0 = 39;
            c.RA = 2149179416u;
            Dispatcher.Call(c, m, 2149219124u);
            c.V0 = 1;
            c.At = 2148007936u;
            mem.WriteU16(c.At - 14616, (ushort)c.V0);
            c.V0 = 255;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29728, c.V0);
            c.V0 = 2148007936u;
            c.V0 = mem.ReadU32(c.V0 - 14612);
            c.V1 = 65536;
            c.V0 = c.V0 | c.V1;
            c.At = 2148007936u;
            mem.WriteU32(c.At - 14612, c.V0);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            goto L40;
        // S3 = 128 minus the signed halfword at +2, and S1 = 138 minus the signed halfword at +6.
        // ratan2 gets A0 = S1 and A1 = S3, and its result is sign-extended from 16 bits before
        // rcos and rsin use it.
        L10:
            c.V0 = 128;
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.S1 = 138;
            c.S3 = c.V0 - c.V1;
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.A1 = c.S3;
            c.S1 = c.S1 - c.V0;
            c.A0 = c.S1;
            c.RA = 2149179512u;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149179528u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Shifting left 15 and then arithmetic right 12 keeps the low 17 bits, sign-extends
            // them and multiplies by 8. A result of 4096 becomes 32768 in +8, and -4096 becomes
            // -32768.
            c.V0 = c.V0 << 15;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S2 + 8, c.V0);
            c.RA = 2149179548u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 15;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S2 + 12, c.V0);
            c.RA = 2149179564u;
            // func_801A8C88 runs after the new +8 and +12 are stored. The distance test below
            // still uses S3 and S1 from before that call.
            func_801A8C88(c, m);
            {
                // Only LO of each 64-bit product is used, so A0 = S3² + S1² in 32 bits; S3 = 3 and
                // S1 = 4 give 25. The sub-step advances when SquareRoot0 returns a value below 3,
                // compared as signed.
                long _lo_hi = (long)(int)c.S3 * (long)(int)c.S3;
                c.LO = (uint)_lo_hi;
                c.HI = (uint)(_lo_hi >> 32);
            }
            c.V0 = c.LO;
            {
                long _lo_hi = (long)(int)c.S1 * (long)(int)c.S1;
                c.LO = (uint)_lo_hi;
                c.HI = (uint)(_lo_hi >> 32);
            }
            c.A0 = c.LO;
            c.A0 = c.V0 + c.A0;
            c.RA = 2149179596u;
            SoTN_main.SquareRoot0(c, m);
            c.V0 = (int)c.V0 < 3 ? 1u : 0;
            if (c.V0 == 0)
            {
                goto L44;
            }
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            goto L40;
        // Zeroes +8 and +12, ORs 2 into the word at 2149056512 + 1764 (L8 ORs 1 into the same
        // word) and advances +46.
        L11:
            c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 1764);
            mem.WriteU32(c.S2 + 8, 0);
            mem.WriteU32(c.S2 + 12, 0);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 2;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1764, c.V0);
            mem.WriteU16(c.S2 + 46, (ushort)c.V1);
            goto L44;
        // Case 2 animates with the table at 2149056512 + 1800, sets the word at +1768 to 1 and
        // clears +60 on every call. Sub-step 0 loads 393216 into +12, advances and falls into L13.
        // Sub-step 1 goes to L13, and any other value to L44.
        L12:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1800;
            c.A1 = c.S2;
            c.RA = 2149179680u;
            RBO6_AnimateEntity(c, m);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V1 = 1;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1768, c.V1);
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S2 + 60, (ushort)0);
            }
            else
            {
                mem.WriteU16(c.S2 + 60, (ushort)0);
                if (c.V0 != c.V1)
                {
                    goto L44;
                }
                goto L13;
            }
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V1 = 393216;
            mem.WriteU32(c.S2 + 12, c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        // After func_801A8C88, +12 as it then stands drops by 16384; left alone, 393216 reaches 0
        // after 24 calls and goes negative. Once the signed halfword at +6 is below -96, 3 is
        // passed to 2149225748, and +46 is not touched.
        L13:
            c.RA = 2149179748u;
            func_801A8C88(c, m);
            c.V0 = mem.ReadU32(c.S2 + 12);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.V0 = c.V0 - 16384;
            c.V1 = (int)c.V1 < -96 ? 1u : 0;
            if (c.V1 == 0)
            {
                mem.WriteU32(c.S2 + 12, c.V0);
                goto L44;
            }
            mem.WriteU32(c.S2 + 12, c.V0);
            c.A0 = 3;
            c.RA = 2149179780u;
            Dispatcher.Call(c, m, 2149225748u);
            goto L44;
        // Case 3 uses the table at 2149056512 + 1952, clears +1768 and sets +60 to 2, the opposite
        // of cases 1 and 2. Sub-step 0 sets +12 = 81920 (65536 | 16384), +6 = -80, +8 = 0, +2 and
        // +36 = 128 and +128 = 0. It then advances into L15.
        L14:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1952;
            c.A1 = c.S2;
            c.RA = 2149179804u;
            RBO6_AnimateEntity(c, m);
            c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = 2;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1768, 0);
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S2 + 60, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S2 + 60, (ushort)c.V0);
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    goto L44;
                }
                goto L15;
            }
            c.V0 = 65536;
            c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 | 16384;
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 4294967216u;
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.V0 = 128;
            mem.WriteU32(c.S2 + 8, 0);
            mem.WriteU16(c.S2 + 2, (ushort)c.V0);
            mem.WriteU16(c.S2 + 36, (ushort)c.V0);
            mem.WriteU16(c.S2 + 128, (ushort)0);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V1);
        // +128 counts up from 0. It is tested before the increment, so the pointer at 2147745792 -
        // 14372 gets A0 = 2003 at the values 0, 64, 128 and so on. Once the signed halfword at +6
        // is 145 or more, L42 passes 4 to 2149225748.
        L15:
            c.V0 = (ushort)mem.ReadU16(c.S2 + 128);
            c.V0 = c.V0 & 63;
            if (c.V0 == 0)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 2003;
                c.RA = 2149179940u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = (ushort)mem.ReadU16(c.S2 + 128);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.RA = 2149179960u;
            func_801A8C88(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.V0 = (int)c.V0 < 145 ? 1u : 0;
            if (c.V0 != 0)
            {
                goto L44;
            }
            goto L42;
        // Case 4 sub-step 0 loads 64 into +128 and advances. On every call, 32 is added to the
        // halfword at +130, and rcos of it, sign-extended and scaled by 8, is stored in +12. As
        // +130 grows, +12 rises and falls.
        L16:
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            if (c.V0 != 0)
            {
                c.V1 = 64;
            }
            else
            {
                c.V1 = 64;
                c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
                mem.WriteU16(c.S2 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1952;
            c.A1 = c.S2;
            c.RA = 2149180036u;
            RBO6_AnimateEntity(c, m);
            c.V0 = 2;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1768, 0);
            mem.WriteU16(c.S2 + 60, (ushort)c.V0);
            c.RA = 2149180056u;
            func_801A8C88(c, m);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 130);
            c.V0 = c.V0 + 32;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.S2 + 130, (ushort)c.V0);
            c.RA = 2149180084u;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 15;
            c.V1 = (ushort)mem.ReadU16(c.S2 + 128);
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.S2 + 128, (ushort)c.V1);
            // +128 reaches 0 on the 64th call counted from sub-step 0. Then the halfword at
            // 2149056512 + 2096 + 2 × byte +132 is passed to 2149225748, and byte +132 steps 0, 1,
            // 2, 3 and back to 0.
            c.V1 = c.V1 << 16;
            if (c.V1 != 0)
            {
                goto L44;
            }
            c.V0 = (byte)mem.ReadU8(c.S2 + 132);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = (ushort)mem.ReadU16(c.At + 2096);
            c.RA = 2149180152u;
            Dispatcher.Call(c, m, 2149225748u);
            c.V0 = (byte)mem.ReadU8(c.S2 + 132);
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 & 3;
            mem.WriteU8(c.S2 + 132, (byte)c.V0);
            goto L44;
        // Case 5 repeats case 4's animation, flag writes and +130/+12 swing. It then uses +46 to
        // index the five-word table at 2149187584 - 12944, reaching L18 to L22; an unmatched word
        // is dispatched as in case 12.
        L17:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1952;
            c.A1 = c.S2;
            c.RA = 2149180192u;
            RBO6_AnimateEntity(c, m);
            c.V0 = 2;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1768, 0);
            mem.WriteU16(c.S2 + 60, (ushort)c.V0);
            c.RA = 2149180212u;
            func_801A8C88(c, m);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 130);
            c.V0 = c.V0 + 32;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.S2 + 130, (ushort)c.V0);
            c.RA = 2149180240u;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 15;
            c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V0 = c.V1 < 5 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L44;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 12944);
            if (c.V0 <= 2149180356u)
            {
                if (c.V0 == 2149180292u)
                {
                    goto L18;
                }
                if (c.V0 == 2149180356u)
                {
                    goto L19;
                }
            }
            else
            {
                if (c.V0 == 2149180388u)
                {
                    goto L20;
                }
                if (c.V0 == 2149180432u)
                {
                    goto L21;
                }
                if (c.V0 == 2149180464u)
                {
                    goto L22;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Sets the word at 2149056512 + 1772 to 1 and calls 2149219124 with A0 = 32 for the entry
        // at 2148007936 - 28012. That entry's +36 (at -27976) gets the record's +36 plus 3, then
        // +46 advances into L19.
        L18:
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 28012;
            c.V0 = 1;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1772, c.V0);
            c.A0 = 32;
            c.RA = 2149180320u;
            Dispatcher.Call(c, m, 2149219124u);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 36);
            c.V0 = c.V0 + 3;
            c.At = 2148007936u;
            mem.WriteU16(c.At - 27976, (ushort)c.V0);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        // Waits until +1772 equals 2, then advances. This function writes only 1, 3 and 0 to that
        // word.
        L19:
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(c.V1 + 1772);
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                goto L44;
            }
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            goto L40;
        // Sets +1772 to 3, calls the pointer at 2147745792 - 14372 with A0 = 2132 and advances
        // into L21. L21 waits for +1772 to read 5, a value not written here, then loads 160 into
        // +128.
        L20:
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14372);
            c.V0 = 3;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1772, c.V0);
            c.A0 = 2132;
            c.RA = 2149180416u;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        L21:
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(c.V1 + 1772);
            c.V0 = 5;
            if (c.V1 != c.V0)
            {
                c.V1 = 160;
                goto L44;
            }
            c.V1 = 160;
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            mem.WriteU16(c.S2 + 128, (ushort)c.V1);
            goto L39;
        // Counts +128 down from 160. At 0, the word at 2149056512 + 1776 is incremented and stored
        // as 0 when it reaches 8, so it cycles 0 to 7. Then +1772 is cleared and 6 is passed to
        // 2149225748.
        L22:
            c.V0 = (ushort)mem.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L44;
            }
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 1776);
            c.V0 = c.V0 + 1;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1776, c.V0);
            c.V0 = (int)c.V0 < 8 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.At = 2149056512u;
                mem.WriteU32(c.At + 1776, 0);
            }
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1772, 0);
            c.A0 = 6;
            c.RA = 2149180552u;
            Dispatcher.Call(c, m, 2149225748u);
            goto L44;
        }
        // Case 6 sub-step 0 sets +8 = 0 and +12 = 65536, calls the pointer at 2147745792 - 14372
        // with A0 = 2127 and advances. Each call then lowers +12 by 4096, so 65536 hits 0 after 16
        // calls unless something else changes it. Once the signed halfword at +6 is below -64, 7
        // is passed to 2149225748.
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        if (c.V0 != 0)
        {
            c.V0 = 65536;
        }
        else
        {
            c.V0 = 65536;
            mem.WriteU32(c.S2 + 8, 0);
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 2127;
            c.RA = 2149180604u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1952;
        c.A1 = c.S2;
        c.RA = 2149180636u;
        RBO6_AnimateEntity(c, m);
        c.V0 = 2;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1768, 0);
        mem.WriteU16(c.S2 + 60, (ushort)c.V0);
        c.RA = 2149180656u;
        func_801A8C88(c, m);
        c.V0 = mem.ReadU32(c.S2 + 12);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6);
        c.V0 = c.V0 - 4096;
        c.V1 = (int)c.V1 < -64 ? 1u : 0;
        if (c.V1 == 0)
        {
            mem.WriteU32(c.S2 + 12, c.V0);
            goto L44;
        }
        mem.WriteU32(c.S2 + 12, c.V0);
        c.A0 = 7;
        c.RA = 2149180688u;
        Dispatcher.Call(c, m, 2149225748u);
        goto L44;
    // Case 7 sub-step 0 sets +6 = -64, +2 and +36 = 128, +8 = 0 and +12 = 196608, then advances.
    // Every call animates with the 1800 table, sets +1768 to 1 and clears +60.
    L23:
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        if (c.V0 != 0)
        {
            c.A0 = 128;
        }
        else
        {
            c.A0 = 128;
            c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
            c.V0 = 4294967232u;
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.V0 = 196608;
            mem.WriteU16(c.S2 + 2, (ushort)c.A0);
            mem.WriteU32(c.S2 + 8, 0);
            mem.WriteU32(c.S2 + 12, c.V0);
            mem.WriteU16(c.S2 + 36, (ushort)c.A0);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V1);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1800;
        c.A1 = c.S2;
        c.RA = 2149180768u;
        RBO6_AnimateEntity(c, m);
        c.V0 = 1;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1768, c.V0);
        mem.WriteU16(c.S2 + 60, (ushort)0);
        c.RA = 2149180788u;
        func_801A8C88(c, m);
        c.V0 = mem.ReadU32(c.S2 + 12);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6);
        // +12 loses 1/64 of itself per call through an arithmetic shift: 196608 becomes 196608 -
        // 3072 = 193536, and -64 becomes -63. When the signed halfword at +6 reaches 113, 8 is
        // passed to 2149225748.
        c.A0 = (uint)((int)c.V0 >> 6);
        c.V0 = c.V0 - c.A0;
        c.V1 = (int)c.V1 < 113 ? 1u : 0;
        if (c.V1 != 0)
        {
            mem.WriteU32(c.S2 + 12, c.V0);
            goto L44;
        }
        mem.WriteU32(c.S2 + 12, c.V0);
        c.A0 = 8;
        c.RA = 2149180824u;
        Dispatcher.Call(c, m, 2149225748u);
        goto L44;
    // Case 8 sub-step 0 clears the word at 2149056512 + 1780 and advances. S0 = 1 is written to
    // +1768 now and reused for +1780 below. RBO6_AnimateEntity uses the table at 2149056512 +
    // 1808, and a 0 result in V0 passes 2 to 2149225748.
    L24:
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        if (c.V0 != 0)
        {
            c.A1 = c.S2;
        }
        else
        {
            c.A1 = c.S2;
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1780, 0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1808;
        c.S0 = 1;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1768, c.S0);
        mem.WriteU16(c.S2 + 60, (ushort)0);
        c.RA = 2149180896u;
        RBO6_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 2;
            c.RA = 2149180912u;
            Dispatcher.Call(c, m, 2149225748u);
        }
        // The word at +80 is tested twice. At 2, RBO6_CreateEntityFromEntity gets A0 = 35, A1 =
        // the record and A2 = 2148007936 - 27448, whose +36 (at -27412) becomes the record's +36
        // plus 1. At 3, the pointer at -14372 gets A0 = 2137 and +1780 becomes 1. +80 is reread
        // after the create call.
        c.V1 = mem.ReadU32(c.S2 + 80);
        c.V0 = 2;
        if (c.V1 != c.V0)
        {
            c.V0 = 3;
        }
        else
        {
            c.V0 = 3;
            c.A0 = 35;
            c.A2 = 2148007936u;
            c.A2 = c.A2 - 27448;
            c.A1 = c.S2;
            c.RA = 2149180948u;
            RBO6_CreateEntityFromEntity(c, m);
            c.V0 = (ushort)mem.ReadU16(c.S2 + 36);
            c.V0 = c.V0 + 1;
            c.At = 2148007936u;
            mem.WriteU16(c.At - 27412, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S2 + 80);
            c.V0 = 3;
        }
        if (c.V1 != c.V0)
        {
            goto L44;
        }
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 2137;
        c.RA = 2149181004u;
        Dispatcher.Call(c, m, c.V0);
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1780, c.S0);
        goto L44;
    // Case 9 animates, writes the flags and swings +12 from +130 as case 4 does. It then uses +46
    // to index the five-word table at 2149187584 - 12920, reaching L26, L27, L29, L30 or L31.
    L25:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1952;
        c.A1 = c.S2;
        c.RA = 2149181036u;
        RBO6_AnimateEntity(c, m);
        c.V0 = 2;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1768, 0);
        mem.WriteU16(c.S2 + 60, (ushort)c.V0);
        c.RA = 2149181056u;
        func_801A8C88(c, m);
        c.V0 = (ushort)mem.ReadU16(c.S2 + 130);
        c.V0 = c.V0 + 32;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16(c.S2 + 130, (ushort)c.V0);
        c.RA = 2149181084u;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 15;
        c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
        c.V0 = (uint)((int)c.V0 >> 12);
        mem.WriteU32(c.S2 + 12, c.V0);
        c.V0 = c.V1 < 5 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L44;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 12920);
        if (c.V0 <= 2149181156u)
        {
            if (c.V0 == 2149181136u)
            {
                goto L26;
            }
            if (c.V0 == 2149181156u)
            {
                goto L27;
            }
        }
        else
        {
            if (c.V0 == 2149181236u)
            {
                goto L29;
            }
            if (c.V0 == 2149181312u)
            {
                goto L30;
            }
            if (c.V0 == 2149181364u)
            {
                goto L31;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // Loads 4 into byte +133, the count that L31 decrements, then advances into L27.
    L26:
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        c.V1 = 4;
        mem.WriteU8(c.S2 + 133, (byte)c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
    // Chooses by the signed halfword at 2147942400 + 13274. Below 128, it stores 1 in the word at
    // 2149056512 + 1784 and -32768 in +8. Otherwise it stores 2 there and +32768 in +8. It then
    // loads 40 into +128 and advances into L29.
    L27:
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
        c.V0 = (int)c.V0 < 128 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1784, c.V0);
            c.V0 = 4294934528u;
            goto L28;
        }
        c.V0 = 2;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1784, c.V0);
        c.V0 = 32768;
    L28:
        mem.WriteU32(c.S2 + 8, c.V0);
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        c.V1 = 40;
        mem.WriteU16(c.S2 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
    // +8 loses 1/16 of itself per call (32768 becomes 30720) while +128 counts down from 40. At 0,
    // +8 becomes 131072 if +1784 is 1 and -131072 otherwise, the opposite sign to L27's start
    // while +1784 keeps L27's value. Then +46 advances.
    L29:
        c.V0 = mem.ReadU32(c.S2 + 8);
        c.V1 = (ushort)mem.ReadU16(c.S2 + 128);
        c.A0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.S2 + 128, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0)
        {
            mem.WriteU32(c.S2 + 8, c.V0);
            goto L44;
        }
        mem.WriteU32(c.S2 + 8, c.V0);
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(c.V1 + 1784);
        c.V0 = 1;
        if (c.V1 != c.V0)
        {
            c.V0 = 4294836224u;
        }
        else
        {
            c.V0 = 4294836224u;
            c.V0 = 131072;
        }
        mem.WriteU32(c.S2 + 8, c.V0);
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        c.V0 = c.V0 + 1;
        goto L40;
    // +8 keeps losing 1/16 per call. The step advances only once +1784 reads 3, and this function
    // writes only 1, 2 and 0 there.
    L30:
        c.V0 = mem.ReadU32(c.S2 + 8);
        c.V1 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 - c.V1;
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(c.V1 + 1784);
        mem.WriteU32(c.S2 + 8, c.V0);
        c.V0 = 3;
        if (c.V1 != c.V0)
        {
            goto L44;
        }
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        c.V0 = c.V0 + 1;
        goto L40;
    // S3 = 128 minus the signed halfword at +2. A positive S3 sets +8 = 73728 (65536 | 8192), a
    // negative one sets -73728 (0xFFFE0000 | 0xE000), and 0 leaves +8 as it was.
    L31:
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
        c.V0 = 128;
        c.S3 = c.V0 - c.V1;
        if ((int)c.S3 <= 0)
        {
            c.V0 = 65536;
        }
        else
        {
            c.V0 = 65536;
            c.V0 = c.V0 | 8192;
            mem.WriteU32(c.S2 + 8, c.V0);
        }
        if ((int)c.S3 >= 0)
        {
            c.V0 = 4294836224u;
        }
        else
        {
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 57344;
            mem.WriteU32(c.S2 + 8, c.V0);
        }
        // When |S3| < 3, +8 is cleared and byte +133 drops by one. While it is nonzero, +46 is set
        // to 1 to rerun table entry 1. At 0, +1784 is cleared and L42 passes 4 to 2149225748, so
        // L26's 4 allows four passes.
        if ((int)c.S3 >= 0)
        {
            c.V0 = c.S3;
        }
        else
        {
            c.V0 = c.S3;
            c.V0 = 0 - c.V0;
        }
        c.V0 = (int)c.V0 < 3 ? 1u : 0;
        if (c.V0 == 0)
        {
            goto L44;
        }
        c.V0 = (byte)mem.ReadU8(c.S2 + 133);
        mem.WriteU32(c.S2 + 8, 0);
        c.V0 = c.V0 - 1;
        mem.WriteU8(c.S2 + 133, (byte)c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 != 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 1784, 0);
            goto L42;
        }
        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        goto L44;
    // Case 10 swings +12 like case 4. Sub-step 0 sets the word at 2149056512 + 1788 to 1 and
    // advances into L33. L33 waits for that word to read 4, which is never written here, then
    // clears it and exits through L42.
    L32:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1952;
        c.A1 = c.S2;
        c.RA = 2149181500u;
        RBO6_AnimateEntity(c, m);
        c.V0 = 2;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1768, 0);
        mem.WriteU16(c.S2 + 60, (ushort)c.V0);
        c.RA = 2149181520u;
        func_801A8C88(c, m);
        c.V0 = (ushort)mem.ReadU16(c.S2 + 130);
        c.V0 = c.V0 + 32;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16(c.S2 + 130, (ushort)c.V0);
        c.RA = 2149181548u;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 15;
        c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
        c.V0 = (uint)((int)c.V0 >> 12);
        if (c.V1 == 0)
        {
            mem.WriteU32(c.S2 + 12, c.V0);
        }
        else
        {
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto L44;
            }
            goto L33;
        }
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        c.V1 = 1;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1788, c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
    L33:
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(c.V1 + 1788);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            goto L44;
        }
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1788, 0);
        goto L42;
    // Case 11 animates and writes the flags but neither calls func_801A8C88 nor moves +12. It uses
    // +46 to index the five-word table at 2149187584 - 12896, reaching L35, L36, L37, L38 or L41.
    L34:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1952;
        c.A1 = c.S2;
        c.RA = 2149181664u;
        RBO6_AnimateEntity(c, m);
        c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
        c.V0 = 2;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1768, 0);
        mem.WriteU16(c.S2 + 60, (ushort)c.V0);
        c.V0 = c.V1 < 5 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L44;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 12896);
        if (c.V0 <= 2149181744u)
        {
            if (c.V0 == 2149181720u)
            {
                goto L35;
            }
            if (c.V0 == 2149181744u)
            {
                goto L36;
            }
        }
        else
        {
            if (c.V0 == 2149181776u)
            {
                goto L37;
            }
            if (c.V0 == 2149181888u)
            {
                goto L38;
            }
            if (c.V0 == 2149181940u)
            {
                goto L41;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // Sets the word at 2149056512 + 1792 to 1 and advances into L36. L36 waits for that word to
    // read 4, which is not written here, then loads 64 into +128 and advances.
    L35:
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        c.V1 = 1;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1792, c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
    L36:
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(c.V1 + 1792);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            c.V1 = 64;
            goto L44;
        }
        c.V1 = 64;
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        mem.WriteU16(c.S2 + 128, (ushort)c.V1);
        goto L39;
    // As +128 counts down from 64, the values with four low bits clear (64, 48, 32, 16) call
    // RBO6_AllocEntity with A0 = 2148007936 - 22184 and A1 = A0 + 6016. A nonzero result gets
    // 2149219124 with A0 = 36, and its +36 becomes the record's +36 plus 8. A zero result is
    // skipped.
    L37:
        c.V0 = (ushort)mem.ReadU16(c.S2 + 128);
        c.V0 = c.V0 & 15;
        if (c.V0 == 0)
        {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 2149181812u;
            RBO6_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 36;
            }
            else
            {
                c.A0 = 36;
                c.A1 = c.S1;
                c.RA = 2149181832u;
                Dispatcher.Call(c, m, 2149219124u);
                c.V0 = (ushort)mem.ReadU16(c.S2 + 36);
                c.V0 = c.V0 + 8;
                mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            }
        }
        // At 0, +128 is reloaded with 64 and +46 advances. L38 then counts another 64 calls and
        // writes 5 to +1792 before advancing.
        c.V0 = (ushort)mem.ReadU16(c.S2 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S2 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            c.V1 = 64;
            goto L44;
        }
        c.V1 = 64;
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        mem.WriteU16(c.S2 + 128, (ushort)c.V1);
        goto L39;
    L38:
        c.V0 = (ushort)mem.ReadU16(c.S2 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S2 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            c.V1 = 5;
            goto L44;
        }
        c.V1 = 5;
        c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1792, c.V1);
    // L39 adds 1 to the +46 value that each jumping path loaded into V0 just before, and L40
    // stores it, so each jump advances the sub-step by exactly one.
    L39:
        c.V0 = c.V0 + 1;
    L40:
        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        goto L44;
    // Clears +1792 and falls into L42, the exit that cases 3, 9, 10 and 11 share for passing 4 to
    // 2149225748.
    L41:
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1792, 0);
    L42:
        c.A0 = 4;
        c.RA = 2149181956u;
        Dispatcher.Call(c, m, 2149225748u);
        goto L44;
    // Case 255 prints the signed halfword +86 with FntPrint, using the format at 2149187584 -
    // 12984. It then changes +86 from bits of the halfword at 2148073472 + 29848.
    L43:
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 86);
        c.A0 = 2149187584u;
        c.A0 = c.A0 - 12984;
        c.RA = 2149181984u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        c.V0 = (ushort)mem.ReadU16(c.V0 + 29848);
        // Bit 128 adds one to +86 only on the call where it turns on, with +48 latched by ORing 1
        // and cleared while the bit is off. While the bit stays on after being counted, the call
        // jumps to L44 and skips the bit 32 test.
        c.V0 = c.V0 & 128;
        if (c.V0 != 0)
        {
            c.V0 = (ushort)mem.ReadU16(c.S2 + 48);
            if (c.V0 != 0)
            {
                goto L44;
            }
            c.V0 = (ushort)mem.ReadU16(c.S2 + 86);
            c.V1 = (ushort)mem.ReadU16(c.S2 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            mem.WriteU16(c.S2 + 48, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.S2 + 48, (ushort)0);
        }
        c.V0 = 2148073472u;
        c.V0 = (ushort)mem.ReadU16(c.V0 + 29848);
        // Bit 32 uses +46 as its latch the same way and lowers +86 by one per press; in this case
        // +46 does not act as a sub-step.
        c.V0 = c.V0 & 32;
        if (c.V0 != 0)
        {
            c.V0 = (ushort)mem.ReadU16(c.S2 + 46);
            if (c.V0 == 0)
            {
                c.V0 = (ushort)mem.ReadU16(c.S2 + 86);
                c.V1 = (ushort)mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                mem.WriteU16(c.S2 + 46, (ushort)c.V1);
            }
        }
        else
        {
            mem.WriteU16(c.S2 + 46, (ushort)0);
        }
    // The halfword at +22 is copied to the word at 2149056512 + 1796 on every path that reaches
    // here. L8 sets +22 to 512 before this copy.
    L44:
        c.V0 = (ushort)mem.ReadU16(c.S2 + 22);
        c.At = 2149056512u;
        mem.WriteU32(c.At + 1796, c.V0);
        c.RA = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }
}
