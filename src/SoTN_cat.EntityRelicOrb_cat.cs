/*
 * Advances an object record, passed in A0, by one stage per call. The halfword at +44 picks the
 * stage through a table of code addresses, and each stage edits the record and a chain of 52-byte
 * nodes whose index it stores at +100. Early stages claim one of 31 halfword slots and a node
 * chain, draw zero-terminated byte strings into a cleared buffer through BlitChar_cat, and pass
 * that buffer to LoadTPage. Later stages move node corners over counted calls and then destroy the
 * record. A shared tail spawns, shifts and dims small node quads on each call, paced by counters
 * at +124, +128, +130 and +134.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;

public static partial class SoTN_cat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // Opens an 80-byte frame, with RA and S0–S5 stored at offsets 48–72 and read back at L23.
        // S1 receives A0, so every S1+n access below addresses the passed record.
        c.SP = c.SP - 80u;
        mem.WriteU32(c.SP + 52u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72u, c.RA);
        mem.WriteU32(c.SP + 68u, c.S5);
        mem.WriteU32(c.SP + 64u, c.S4);
        mem.WriteU32(c.SP + 60u, c.S3);
        mem.WriteU32(c.SP + 56u, c.S2);
        mem.WriteU32(c.SP + 48u, c.S0);
        // V1 holds the stage number from +44. S4 keeps only the low 15 bits of the halfword at
        // +48; it later indexes a byte table and, times 16, a table of 16-byte entries.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.S4 = 0x7FFFu & c.V0;
        }
        else
        {
            c.S4 = 0x7FFFu & c.V0;
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                goto L0;
            }
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
            // Only for stages 1 to 4, a nonzero byte at +72 rewrites the stage to 5 and reloads
            // it, so that byte sends the record straight into stage 5. Stage 0 and stages 5 and
            // above skip this check.
            c.V0 = mem.ReadU8(c.S1 + 72u);
            if (c.V0 == 0u)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S1 + 44u);
            }
        }
        c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
L0:
        if (c.V0 == 0u)
        {
            // Stages 10 and above bypass the table and go directly to the common tail at L19.
            // Below 10, the stage times 4 indexes a table of 32-bit code addresses; stage 3, for
            // example, reads the word 12 bytes past the table start.
            c.V0 = c.V1 << 2;
            goto L19;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At += c.V0;
        c.V0 = mem.ReadU32(c.At + 26904u);
        uint target = c.V0;
        // Each listed address maps to a label in this method. Any other address is handed to
        // Dispatcher.Call, and the method returns right after.
        switch (target)
        {
            case 2149333928u: goto L1;
            case 2149334392u: goto L5;
            case 2149334488u: goto L6;
            case 2149334936u: goto L10;
            case 2149335136u: goto L11;
            case 2149335312u: goto L12;
            case 2149335688u: goto L16;
            case 2149336040u: goto L19;
            case 2149336936u: goto L24;
            case 2149337164u: goto L25;
            case 2149337640u: goto L27;
            case 2149337856u: goto L28;
            case 2149338116u: goto L31;
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
L1:
        c.V0 = c.S4 & 0xFFFFu;
        // If the low bit of the byte-table entry chosen by S4 is set, the record goes straight to
        // DestroyEntity_cat at L17. Otherwise it is initialized from the fixed block in A0 before
        // a slot is sought.
        c.At = 2148073472u;
        c.At += c.V0;
        c.V0 = mem.ReadU8(c.At + 31076u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            goto L17;
        }
        c.A0 = 2149056512u;
        c.A0 += 4392u;
        c.S0 = 0u;
        c.RA = 2149333976u;
        InitializeEntity_cat(c, m);
        // S5 points at 31 halfword slots, and the loop looks for the first zero. S0<<16 followed
        // by an arithmetic >>15 gives the sign-extended index times 2, so slot 5 reads S5+10. The
        // scan stops at a zero entry with S0 as its index, or after index 30 with S0 = 31.
        c.S5 = 2149449728u;
        c.S5 -= 31360u;
        c.V0 = c.S0 << 16;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 += c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 + 1u;
                goto L2;
            }
            c.V0 = c.S0 + 1u;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
L2:
        c.V0 = c.S0 << 16;
        // If no slot was free (S3 = 31), or if the routine read from the fixed word returns -1 in
        // its low 16 bits, the stage is reset to 0 and the method leaves through L23. The next
        // call then starts over. The routine gets A0 = 4 and A1 = 7, and its sign-extended result
        // in S2 is used as the node-chain index.
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A0 = 4u;
        }
        else
        {
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 7u;
            c.RA = 2149334076u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 != c.V0)
            {
                c.V1 = 8388608u;
                goto L3;
            }
            c.V1 = 8388608u;
        }
        mem.WriteU16(c.S1 + 44u, 0);
        goto L23;
L3:
        c.V0 = mem.ReadU32(c.S1 + 52u);
        mem.WriteU32(c.S1 + 100u, c.S2);
        mem.WriteU16(c.S1 + 140u, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 += c.S5;
        c.V1 = 16u;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // A fixed word points to a table of 16-byte entries. Entry S4 supplies the halfwords at +8
        // and +10, which are passed with the slot index in A2 to the routine whose address is read
        // from another fixed word.
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14256u);
        c.V0 = c.S4 << 4;
        c.V0 += c.V1;
        c.A0 = mem.ReadU16(c.V0 + 8u);
        c.A1 = mem.ReadU16(c.V0 + 10u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14292u);
        c.A2 = c.S3;
        c.RA = 2149334184u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The chain-head address is index*52 + base, built as ((3n)<<2 + n)<<2. For index 3 this
        // goes 9 -> 36 -> 39 -> 156. The same sequence recurs wherever +100 is read.
        c.V0 = c.S2 << 1;
        c.V0 += c.S2;
        c.V0 = c.V0 << 2;
        c.V0 += c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0u)
        {
            c.A3 = 0u;
        }
        else
        {
            c.A3 = 0u;
            // Computes slot-dependent bytes for the head node: the low 3 bits of the slot choose
            // one range of 16 and bits 3–4 choose another. Slot 10 gives T0 = 33, A1 = 47, A0 =
            // 145, V1 = 159 and T1 = 474.
            c.T3 = 8u;
            c.T2 = 26u;
            c.T1 = c.S0 + 464u;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7u;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1u;
            c.A1 = c.V0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            // Walks the chain through the word at +0 of each node until that word is zero. The
            // head node (A3 = 0) gets the slot values and 6 at +50, each later node gets 8 at +50,
            // and all nodes get 126 at +38.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A3 == 0u)
                {
                    c.V0 = 6u;
                }
                else
                {
                    c.V0 = 6u;
                    mem.WriteU16(c.A2 + 50u, (ushort)c.T3);
                    goto L4;
                }
                mem.WriteU16(c.A2 + 26u, (ushort)c.T2);
                mem.WriteU16(c.A2 + 14u, (ushort)c.T1);
                mem.WriteU8(c.A2 + 36u, (byte)c.T0);
                mem.WriteU8(c.A2 + 12u, (byte)c.T0);
                mem.WriteU8(c.A2 + 48u, (byte)c.A1);
                mem.WriteU8(c.A2 + 24u, (byte)c.A1);
                mem.WriteU8(c.A2 + 25u, (byte)c.A0);
                mem.WriteU8(c.A2 + 13u, (byte)c.A0);
                mem.WriteU8(c.A2 + 49u, (byte)c.V1);
                mem.WriteU8(c.A2 + 37u, (byte)c.V1);
                mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
L4:
                c.V0 = 126u;
                mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.A2 = mem.ReadU32(c.A2);
                if (c.A2 == 0u)
                {
                    break;
                }
                c.A3 = c.A3 + 1u;
            }
            c.A3 = c.A3 + 1u;
        }
        // Sets start values for the next stage: the halfword 0x8000 at +4, the word 16384 at +12,
        // a countdown of 64 at +144, and the step -512 (4294966784 as a signed word) at +148.
        c.V0 = 4294934528u;
        mem.WriteU16(c.S1 + 4u, (ushort)c.V0);
        c.V0 = 16384u;
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.S1 + 144u, (ushort)c.V0);
        c.V0 = 4294966784u;
        mem.WriteU32(c.S1 + 148u, c.V0);
        goto L19;
L5:
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.V1 = mem.ReadU16(c.S1 + 144u);
        c.A0 = mem.ReadU32(c.S1 + 148u);
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.S1 + 144u, (ushort)c.V1);
        c.V1 = c.V1 & 0xFFFFu;
        if (c.V1 != 0u)
        {
            mem.WriteU32(c.S1 + 12u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 148u);
            c.V1 = 64u;
            mem.WriteU16(c.S1 + 144u, (ushort)c.V1);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S1 + 148u, c.V0);
        }
        // After MoveEntity_cat, the claimed slot (index from +140, sign-extended, times 2) is
        // written with 16 again.
        c.RA = 2149334456u;
        MoveEntity_cat(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140u);
        c.V1 = 16u;
        c.V0 = c.V0 << 1;
        c.At = 2149449728u;
        c.At += c.V0;
        mem.WriteU16(c.At - 31360u, (ushort)c.V1);
        goto L19;
L6:
        c.S0 = c.S4 & 0xFFFFu;
        c.A0 = c.S0;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14264u);
        c.A1 = 8192u;
        c.RA = 2149334516u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.S0 < 22u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.A0 = c.SP + 32u;
        }
        else
        {
            c.A0 = c.SP + 32u;
            c.V0 = (uint)(c.S0 < 20u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A1 = 0u;
                goto L7;
            }
            c.A1 = 0u;
            c.At = 2148073472u;
            c.At += c.S0;
            c.V0 = mem.ReadU8(c.At + 31076u);
            c.V0 = c.V0 ^ 2u;
            c.At = 2148073472u;
            c.At += c.S0;
            mem.WriteU8(c.At + 31076u, (byte)c.V0);
        }
        c.A1 = 0u;
L7:
        c.A2 = 0u;
        c.A3 = 0u;
        // Sets bit 0x10000 in the flags at +52. It then fills four halfwords at SP+32 with 0, 256,
        // 64 and 16 and passes their address to ClearImage, with A1–A3 zero.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 65536u;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 256u;
        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = 16u;
        mem.WriteU16(c.SP + 32u, 0);
        mem.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 2149334632u;
        SoTN_main.ClearImage(c, m);
        // The loop runs exactly three times, following the link at +0 between passes. Node 0 gets
        // fixed values: 6 at +7, 16 at +8, +25 and +26, 160 at +10, 240 at +24, 417 at +14, 510 at
        // +38 and 8 at +50. Nodes 1 and 2 get 3 at +7, 128 in +8/+20/+32/+44, 167 in
        // +10/+22/+34/+46, twelve zeroed bytes, 509 at +38 and 17 at +50.
        c.A3 = 0u;
        c.T0 = 16u;
        c.A0 = 128u;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A1 = 167u;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A2 = c.V0 + c.V1;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A3 != 0u)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                c.V0 = 6u;
                mem.WriteU8(c.A2 + 7u, (byte)c.V0);
                c.V0 = 160u;
                mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = 240u;
                mem.WriteU8(c.A2 + 24u, (byte)c.V0);
                c.V0 = 417u;
                mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
                c.V0 = 510u;
                mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.A2 + 26u, (ushort)c.T0);
                mem.WriteU16(c.A2 + 8u, (ushort)c.T0);
                mem.WriteU8(c.A2 + 12u, 0);
                mem.WriteU8(c.A2 + 13u, 0);
                mem.WriteU8(c.A2 + 25u, (byte)c.T0);
                goto L9;
            }
            mem.WriteU8(c.A2 + 7u, (byte)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.A2 + 44u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 32u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
            mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
            mem.WriteU16(c.A2 + 22u, (ushort)c.A1);
            mem.WriteU16(c.A2 + 10u, (ushort)c.A1);
            mem.WriteU8(c.A2 + 40u, 0);
            mem.WriteU8(c.A2 + 28u, 0);
            mem.WriteU8(c.A2 + 16u, 0);
            mem.WriteU8(c.A2 + 4u, 0);
            mem.WriteU8(c.A2 + 41u, 0);
            mem.WriteU8(c.A2 + 29u, 0);
            mem.WriteU8(c.A2 + 17u, 0);
            mem.WriteU8(c.A2 + 5u, 0);
            mem.WriteU8(c.A2 + 42u, 0);
            mem.WriteU8(c.A2 + 30u, 0);
            mem.WriteU8(c.A2 + 18u, 0);
            // Node 1 sets its byte group +6/+18/+30/+42 to 128, and node 2 sets +5/+17/+29/+41 to
            // 128. The other group in each node stays zero.
            if (c.A3 != c.V0)
            {
                mem.WriteU8(c.A2 + 6u, 0);
            }
            else
            {
                mem.WriteU8(c.A2 + 6u, 0);
                mem.WriteU8(c.A2 + 42u, (byte)c.A0);
                mem.WriteU8(c.A2 + 30u, (byte)c.A0);
                mem.WriteU8(c.A2 + 18u, (byte)c.A0);
                mem.WriteU8(c.A2 + 6u, (byte)c.A0);
                goto L8;
            }
            mem.WriteU8(c.A2 + 41u, (byte)c.A0);
            mem.WriteU8(c.A2 + 29u, (byte)c.A0);
            mem.WriteU8(c.A2 + 17u, (byte)c.A0);
            mem.WriteU8(c.A2 + 5u, (byte)c.A0);
L8:
            c.V0 = 509u;
            mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 17u;
L9:
            mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0u);
        // Advances the stage by one through the shared store at L15.
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto L15;
L10:
        c.S0 = 0u;
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 4124u;
        c.V0 = c.S3;
        c.A0 = 2149056512u;
        c.A0 = mem.ReadU32(c.A0 + 8512u);
        c.A3 = 3071u;
        mem.WriteU16(c.SP + 40u, 0);
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU8(c.V0, 0);
            c.A3 = c.A3 - 1u;
            if ((int)c.A3 < 0)
            {
                break;
            }
            c.V0 = c.V0 + 1u;
        }
        c.V0 = c.V0 + 1u;
        // SP+40 is the cursor halfword passed to BlitChar_cat in A1, reset before drawing. Two
        // zero-terminated strings are drawn back to back. The first is the one whose address came
        // from the fixed word. When its zero byte is met with S0 = 0, drawing continues with the
        // string addressed by offset 0 of the 16-byte entry S4 (S2 = S4*16). A second zero, met
        // with S0 = 1, ends the loop.
        mem.WriteU16(c.SP + 40u, 0);
        c.S2 = c.S4 << 4;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 != 0u)
            {
                c.A1 = c.SP + 40u;
            }
            else
            {
                c.A1 = c.SP + 40u;
                if (c.S0 != 0u)
                {
                    c.S0 = 1u;
                    break;
                }
                c.S0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14256u);
                c.V0 = c.S2 + c.V0;
                c.A0 = mem.ReadU32(c.V0);
                continue;
            }
            // Each nonzero byte goes to BlitChar_cat with the buffer in A2 and 192 in A3. The V0
            // it returns becomes the next read position.
            c.A2 = c.S3;
            c.A3 = 192u;
            c.RA = 2149335056u;
            BlitChar_cat(c, m);
            c.A0 = c.V0;
        }
        // Passes the buffer to LoadTPage with A1–A3 zero and the stack words 256, 384 and 16.
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 256u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = 384u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 16u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149335108u;
        SoTN_main.LoadTPage(c, m);
        // Clears the counter at +124 and keeps the final cursor value at +126, where L16 uses it,
        // then advances the stage.
        c.V0 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU16(c.S1 + 124u, 0);
        c.V1 = mem.ReadU16(c.SP + 40u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 126u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L19;
L11:
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 0u;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At += c.V0;
        c.A2 = mem.ReadU32(c.At + 28652u);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A3 == 0u)
            {
                c.A0 = mem.ReadU16(c.A2 + 22u);
                c.A1 = mem.ReadU16(c.A2 + 46u);
                c.V0 = mem.ReadU16(c.A2 + 32u);
                c.V1 = mem.ReadU16(c.A2 + 44u);
                c.A0 = c.A0 - 4u;
                c.A1 = c.A1 + 2u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
            }
            else
            {
                c.A0 = mem.ReadU16(c.A2 + 22u);
                c.A1 = mem.ReadU16(c.A2 + 46u);
                c.V0 = mem.ReadU16(c.A2 + 8u);
                c.V1 = mem.ReadU16(c.A2 + 20u);
                c.A0 = c.A0 - 2u;
                c.A1 = c.A1 + 4u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
            }
            mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
            mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        } while (c.V0 != 0u);
        goto L14;
L12:
        c.A3 = 0u;
        // With the counter k at +124, V1 = (k+1)*12, T1 = 128 - V1 and T0 = 128 + V1. A0 = 120k,
        // and the multiply by the constant, then HI + A0, >>2, and subtracting the sign bit,
        // leaves 120k/7 truncated. For k = 1: 120 -> HI = -52 -> 68 -> 17. For k = 7: V1 = 96, T1
        // = 32, T0 = 224, A0 = 120.
        c.A2 = 2454257664u;
        c.A1 = mem.ReadU16(c.S1 + 124u);
        c.A2 = c.A2 | 9363u;
        c.V0 = c.A1 + 1u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        long scaled = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)scaled;
        c.HI = (uint)(scaled >> 32);
        c.V0 = 128u;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128u;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        // A1 becomes k*2, the halfword index into four tables at fixed offsets from one base. Each
        // value read from them has 167 added.
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At += c.V0;
        c.A2 = mem.ReadU32(c.At + 28652u);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        // Makes three passes, starting at the node linked from the head. The first node takes
        // A0+104 at +32, T1 at +20, T0 at +8 and 152-A0 at +44, and lowers byte +42 by 16 (also
        // written to +30). The other two take A0+104 at +8, 152-A0 at +20, T1 at +44 and T0 at
        // +32, and lower byte +17 by 16 (also written to +5). At k = 7, A0+104 = 224 = T0 and
        // 152-A0 = 32 = T1.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A3 != 0u)
            {
                c.V0 = c.A0 + 104u;
            }
            else
            {
                c.V0 = c.A0 + 104u;
                mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 20u, (ushort)c.T1);
                mem.WriteU16(c.A2 + 8u, (ushort)c.T0);
                mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
                c.At = 2149056512u;
                c.At += c.A1;
                c.V0 = mem.ReadU16(c.At + 8532u);
                c.V0 = c.V0 + 167u;
                mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.A2 + 42u);
                c.At = 2149056512u;
                c.At += c.A1;
                c.V1 = mem.ReadU16(c.At + 8516u);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                mem.WriteU8(c.A2 + 42u, (byte)c.V0);
                mem.WriteU8(c.A2 + 30u, (byte)c.V0);
                goto L13;
            }
            mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = 152u;
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 44u, (ushort)c.T1);
            mem.WriteU16(c.A2 + 32u, (ushort)c.T0);
            c.At = 2149056512u;
            c.At += c.A1;
            c.V0 = mem.ReadU16(c.At + 8548u);
            c.V0 = c.V0 + 167u;
            mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.A2 + 17u);
            c.At = 2149056512u;
            c.At += c.A1;
            c.V1 = mem.ReadU16(c.At + 8564u);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 + 167u;
            mem.WriteU8(c.A2 + 17u, (byte)c.V0);
            mem.WriteU8(c.A2 + 5u, (byte)c.V0);
L13:
            mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
            mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0u);
L14:
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V1 = 8u;
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFFu;
        if (c.V0 != c.V1)
        {
            goto L19;
        }
        c.V0 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU16(c.S1 + 124u, 0);
        c.V0 = c.V0 + 1u;
L15:
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L19;
L16:
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A2 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S1 + 126u);
        c.V0 = 128u;
        mem.WriteU16(c.A2 + 50u, 0);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
        if (c.V0 != 0u)
        {
            goto L19;
        }
L17:
        c.A0 = c.S1;
        c.RA = 2149335792u;
        DestroyEntity_cat(c, m);
        goto L23;
L18:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = 26u;
        mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
        c.V0 = 433u;
        mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
        c.V0 = 16u;
        mem.WriteU8(c.A2 + 48u, (byte)c.V0);
        mem.WriteU8(c.A2 + 24u, (byte)c.V0);
        c.V0 = 80u;
        mem.WriteU8(c.A2 + 25u, (byte)c.V0);
        mem.WriteU8(c.A2 + 13u, (byte)c.V0);
        c.V0 = 96u;
        mem.WriteU8(c.A2 + 36u, 0);
        mem.WriteU8(c.A2 + 12u, 0);
        mem.WriteU8(c.A2 + 49u, (byte)c.V0);
        mem.WriteU8(c.A2 + 37u, (byte)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 130u);
        c.S0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = c.V1 & 7u;
        c.V1 = c.V1 << 1;
        c.At = 2149056512u;
        c.At += c.V1;
        c.V0 = mem.ReadU16(c.At + 8580u);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6u;
        c.V0 = c.V0 + 6u;
        mem.WriteU16(c.A2 + 32u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
        c.S0 = mem.ReadU16(c.S1 + 6u);
        c.At = 2149056512u;
        c.At += c.V1;
        c.V1 = mem.ReadU16(c.At + 8596u);
        // Twelve bytes are set to 128, +19 to 0, +38 to 127 and +50 to 55, so L22 will treat this
        // node as active.
        c.V0 = 128u;
        mem.WriteU8(c.A2 + 40u, (byte)c.V0);
        mem.WriteU8(c.A2 + 28u, (byte)c.V0);
        mem.WriteU8(c.A2 + 16u, (byte)c.V0);
        mem.WriteU8(c.A2 + 4u, (byte)c.V0);
        mem.WriteU8(c.A2 + 41u, (byte)c.V0);
        mem.WriteU8(c.A2 + 29u, (byte)c.V0);
        mem.WriteU8(c.A2 + 17u, (byte)c.V0);
        mem.WriteU8(c.A2 + 5u, (byte)c.V0);
        mem.WriteU8(c.A2 + 42u, (byte)c.V0);
        mem.WriteU8(c.A2 + 30u, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6u;
        c.V1 = c.V1 + 6u;
        mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
        mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
        mem.WriteU8(c.A2 + 18u, (byte)c.V0);
        mem.WriteU8(c.A2 + 6u, (byte)c.V0);
        c.V0 = 127u;
        mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
        c.V0 = 55u;
        mem.WriteU8(c.A2 + 19u, 0);
        mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
        goto L20;
L19:
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0u)
        {
            goto L22;
        }
        c.A1 = 2147745792u;
        c.A1 = mem.ReadU16(c.A1 - 13928u);
        c.A0 = c.S1;
        c.RA = 2149336076u;
        BlinkItem_cat(c, m);
        // Follows three links from the chain head (A3 runs 2, 1, 0) to reach the fourth node.
        // Spawned quads are taken from that node onward.
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        // The halfword at +128 is a delay, decremented at L21 while nonzero. When it is zero, up
        // to four nodes from the fourth one are checked for +50 == 8, and the first match is
        // rebuilt at L18. Either way, L20 reloads the delay with 4 and raises +130, so a spawn is
        // tried every fifth call.
        c.V0 = mem.ReadU16(c.S1 + 128u);
        if (c.V0 != 0u)
        {
            c.A3 = 0u;
            goto L21;
        }
        c.A3 = 0u;
        c.V1 = 8u;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A2 + 50u);
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1u;
                goto L18;
            }
            c.A3 = c.A3 + 1u;
            c.A2 = mem.ReadU32(c.A2);
            c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        } while (c.V0 != 0u);
L20:
        c.V0 = mem.ReadU16(c.S1 + 130u);
        c.V1 = 4u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
        goto L22;
L21:
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
L22:
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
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
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50u);
                if (c.V0 != c.A3)
                {
                    c.V0 = mem.ReadU8(c.A2 + 19u);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 != 0u)
                    {
                        c.V1 = mem.ReadU16(c.A2 + 22u);
                        c.A0 = mem.ReadU16(c.A2 + 46u);
                        c.V0 = c.V1 - 1u;
                        mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        mem.WriteU16(c.A2 + 10u, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 34u, (ushort)c.A0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A2 + 46u);
                        c.V1 = mem.ReadU16(c.A2 + 32u);
                        c.A0 = mem.ReadU16(c.A2 + 44u);
                        c.V0 = c.V0 - 2u;
                        mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
                        c.V0 = c.V1 + 1u;
                        mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        mem.WriteU16(c.A2 + 8u, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
                    }
                    // All three byte groups fall by 6 and +19 rises by 1. Once +19 reaches 17, the
                    // node's +50 is set back to 8, which makes it a candidate for L18 again.
                    // Starting from 128, seventeen calls leave 128 - 102 = 26.
                    c.V1 = mem.ReadU8(c.A2 + 40u);
                    c.A0 = mem.ReadU8(c.A2 + 41u);
                    c.V0 = mem.ReadU8(c.A2 + 19u);
                    c.V1 = c.V1 - 6u;
                    c.V0 = c.V0 + 1u;
                    mem.WriteU8(c.A2 + 19u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A2 + 42u);
                    c.A1 = mem.ReadU8(c.A2 + 19u);
                    c.A0 = c.A0 - 6u;
                    mem.WriteU8(c.A2 + 40u, (byte)c.V1);
                    mem.WriteU8(c.A2 + 28u, (byte)c.V1);
                    mem.WriteU8(c.A2 + 16u, (byte)c.V1);
                    mem.WriteU8(c.A2 + 4u, (byte)c.V1);
                    mem.WriteU8(c.A2 + 41u, (byte)c.A0);
                    mem.WriteU8(c.A2 + 29u, (byte)c.A0);
                    mem.WriteU8(c.A2 + 17u, (byte)c.A0);
                    mem.WriteU8(c.A2 + 5u, (byte)c.A0);
                    c.V0 = c.V0 - 6u;
                    c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
                    mem.WriteU8(c.A2 + 42u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 30u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 18u, (byte)c.V0);
                    if (c.A1 != 0u)
                    {
                        mem.WriteU8(c.A2 + 6u, (byte)c.V0);
                    }
                    else
                    {
                        mem.WriteU8(c.A2 + 6u, (byte)c.V0);
                        mem.WriteU16(c.A2 + 50u, (ushort)c.A3);
                    }
                }
                c.A2 = mem.ReadU32(c.A2);
            } while (c.A2 != 0u);
        }
L23:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S5 = mem.ReadU32(c.SP + 68u);
        c.S4 = mem.ReadU32(c.SP + 64u);
        c.S3 = mem.ReadU32(c.SP + 60u);
        c.S2 = mem.ReadU32(c.SP + 56u);
        c.S1 = mem.ReadU32(c.SP + 52u);
        c.S0 = mem.ReadU32(c.SP + 48u);
        c.SP = c.SP + 80u;
        return;
L24:
        c.A0 = 2149056512u;
        c.A0 += 4392u;
        c.RA = 2149336952u;
        InitializeEntity_cat(c, m);
        c.V1 = 65536u;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.A0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728u;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0u)
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 96u;
            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        // Requests a chain with A0 = 4 and A1 = 3. A -1 result resets the stage to 0 and leaves.
        // Otherwise the index goes to +100, bit 0x800000 is set, and each node in the chain gets 8
        // at +50.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 3u;
        c.RA = 2149337016u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44u, 0);
            goto L32;
        }
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S0 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0u)
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 8u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        // The word at +124 points to two bytes followed by text. The first byte goes to +128 and
        // the second to +130, and the pointer is advanced past them.
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.V0 = mem.ReadU8(c.A0);
        mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 124u);
        c.V1 = mem.ReadU8(c.A0 + 1u);
        c.V0 = c.V0 + 2u;
        mem.WriteU32(c.S0 + 124u, c.V0);
        mem.WriteU16(c.S0 + 130u, (ushort)c.V1);
        goto L32;
L25:
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.SP + 32u, 0);
        mem.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 2149337212u;
        SoTN_main.ClearImage(c, m);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A1 = c.V0 + c.V1;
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
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Node 0 gets +8 = (+2) - (+128)/2 and +10 = (+6) - (+130)/2, plus the low bytes
                // of +128 and +130, 417 at +14, 509 at +38 and 8 at +50. Later nodes extend 4
                // beyond each side: with +2 = 100 and +128 = 64, +8 is 64 and +44 is 136. Node 1
                // uses (+6) - (+130)/2 - 4 and sets its +6 byte group to 128; other nodes use (+6)
                // + (+130)/2 + 4 and set the +5 group.
                if (c.A2 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V0 = 16u;
                    mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.V1 = mem.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.V1 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU8(c.A1 + 12u, 0);
                    mem.WriteU8(c.A1 + 13u, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.S0 + 128u);
                    mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S0 + 130u);
                    c.V0 = 417u;
                    mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = 509u;
                    mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 8u;
                    mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    mem.WriteU8(c.A1 + 25u, (byte)c.V1);
                    goto L26;
                }
                mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4u;
                mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = mem.ReadU16(c.S0 + 2u);
                mem.WriteU8(c.A1 + 40u, 0);
                mem.WriteU8(c.A1 + 28u, 0);
                mem.WriteU8(c.A1 + 16u, 0);
                mem.WriteU8(c.A1 + 4u, 0);
                mem.WriteU8(c.A1 + 41u, 0);
                mem.WriteU8(c.A1 + 29u, 0);
                mem.WriteU8(c.A1 + 17u, 0);
                mem.WriteU8(c.A1 + 5u, 0);
                mem.WriteU8(c.A1 + 42u, 0);
                mem.WriteU8(c.A1 + 30u, 0);
                mem.WriteU8(c.A1 + 18u, 0);
                mem.WriteU8(c.A1 + 6u, 0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4u;
                mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = 1u;
                if (c.A2 == c.V0)
                {
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU8(c.A1 + 42u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 30u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 18u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 6u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                }
                else
                {
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU8(c.A1 + 41u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 29u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 17u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 5u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                }
                mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = 508u;
                mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
L26:
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        goto L30;
L27:
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V1 = mem.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        long area = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)area;
        c.HI = (uint)(area >> 32);
        c.S2 = 2148007936u;
        c.S2 -= 4124u;
        c.S1 = c.S2;
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.A2 = 0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            mem.WriteU16(c.SP + 40u, 0);
        }
        else
        {
            mem.WriteU16(c.SP + 40u, 0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU8(c.S1, 0);
                c.V0 = mem.ReadU16(c.S0 + 128u);
                c.V1 = mem.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                long currentArea = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)currentArea;
                c.HI = (uint)(currentArea >> 32);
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
        // Draws the text from +124. Byte 0 ends it. Byte 1 resets the cursor at SP+40 and sets the
        // output to buffer + (+128)*8, for example 512 for 64; later 1 bytes reset it to that same
        // offset. Other bytes go to BlitChar_cat with half of +128 in A3.
        c.S3 = 1u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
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
                c.V0 = mem.ReadU16(c.S0 + 128u);
                c.A0 = c.A0 + 1u;
                mem.WriteU16(c.SP + 40u, 0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = mem.ReadU16(c.S0 + 128u);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149337800u;
            BlitChar_cat(c, m);
            c.A0 = c.V0;
        }
        // Passes the buffer to LoadTPage with the stack words 384, +128 and +130, then advances
        // the stage through L29.
        c.A0 = c.S2;
        c.V0 = 384u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.A2 = 0u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149337848u;
        SoTN_main.LoadTPage(c, m);
        goto L29;
L28:
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At += c.V0;
        c.A1 = mem.ReadU32(c.At + 28652u);
        if (c.A1 == 0u)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A2 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    long growth = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)growth;
                    c.HI = (uint)(growth >> 32);
                    c.V0 = c.LO;
                    // Adding 7 before the arithmetic shift makes a negative product round toward
                    // zero, the same as signed division by 8.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 10u);
                    c.A0 = mem.ReadU8(c.A1 + 18u);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16u;
                    mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 34u, (ushort)c.V1);
                    mem.WriteU8(c.A1 + 18u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 6u, (byte)c.A0);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    long shrink = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)shrink;
                    c.HI = (uint)(shrink >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 34u);
                    c.A0 = mem.ReadU8(c.A1 + 41u);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16u;
                    mem.WriteU16(c.A1 + 22u, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    mem.WriteU8(c.A1 + 41u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 29u, (byte)c.A0);
                }
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        // On the eighth count, +134 is cleared and the stage advances; otherwise the method leaves
        // through L32.
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = 8u;
        if (c.V1 != c.V0)
        {
            goto L32;
        }
L29:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 134u, 0);
        c.V0 = c.V0 + 1u;
L30:
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L32;
L31:
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At += c.V0;
        mem.WriteU16(c.At + 28702u, 0);
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.A0 = c.S0;
            c.RA = 2149338204u;
            DestroyEntity_cat(c, m);
        }
L32:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }
}
