/*
 * Runs a step-driven update for one entity whose address arrives in A0, operating on a saved
 * register context and a memory image. The step halfword at entity+0x2C picks a handler through a
 * jump table, and inside step 1 a substep halfword at +0x2E does the same through a second table.
 * Step 0 obtains a slot, stores it at +0x64 and fills a chain of records that starts at 0x80086FEC
 * + 52·slot and is linked through each record's word at offset 0. Later steps count a halfword at
 * +0x7C up to 16 or down to 0 while calling func_us_801B245C, move the index at +0x30 in response
 * to bits of halfwords at 0x80097494/0x80097496, and finally destroy the entity. func_us_801B8958
 * separately chains seven func_us_801B1064 calls and writes 8 into the +0x32 halfword of each node
 * in the resulting list.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled; 

public static partial class SoTN_lib {
    /// <summary>
    /// Each call runs one step's handler and then returns. S0 holds the entity for the whole call.
    /// RA, S0 and S1 are spilled in a 0x60-byte frame and are restored at L_Break.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B8234(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x60;
        mem.WriteU32(c.SP + 0x50, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x58, c.RA);
        mem.WriteU32(c.SP + 0x54, c.S1);
        // The index at +0x30 selects a halfword from the 0x80180E90 table into A2. Step 1's
        // substep 4 still uses this value, because nothing on that path rewrites A2.
        c.V0 = mem.ReadU16(c.S0 + 0x30);
        c.A0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 <<= 1;
        // Only steps 0–8 have jump-table entries. The compare is unsigned, so any step of 9 or
        // more falls straight through to the epilogue.
        c.V1 = c.A0 < 9 ? 1U : 0;
        c.At = 0x80180000U;
        c.At += c.V0;
        c.A2 = mem.ReadU16(c.At + 0xE90);
        if (c.V1 == 0) {
            c.V0 = c.A0 << 2;
        } else {
            c.V0 = c.A0 << 2;
            c.At = 0x801B0000U;
            c.At += c.V0;
            // The step's jump-table word is at 0x801AD490 + step·4 (0x801B0000 − 0x2B70). Each
            // known target maps to a label. Any other value is handed to Dispatcher.Call, after
            // which this method returns at once.
            c.V0 = mem.ReadU32(c.At - 0x2B70);
            switch (c.V0) {
                case 0x801B8284U:
                    goto L_801B8284;
                case 0x801B84B8U:
                    goto L_801B84B8;
                case 0x801B85E0U:
                    goto L_801B85E0;
                case 0x801B8668U:
                    goto L_801B8668;
                case 0x801B87D4U:
                    goto L_801B87D4;
                case 0x801B87F4U:
                    goto L_801B87F4;
                case 0x801B8874U:
                    goto L_801B8874;
                case 0x801B88A8U:
                    goto L_801B88A8;
                // Step 8's target is the address just after DestroyEntity_lib, so step 8 does
                // nothing but the epilogue.
                case 0x801B8940U:
                    goto L_Break;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            L_801B8284:
            c.A0 = 0x6U;
            // Step 0 calls the function pointer stored at 0x8003C7B8 with A0 = 6 and A1 = 0x86.
            // The low 16 bits of the result, sign-extended, become the slot in S1. A result of
            // 0xFFFF (−1) skips all setup and leaves the step at 0 as far as this method goes.
            c.V0 = 0x80040000U;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x86U;
            c.RA = 0x801B829C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFU;
            if (c.S1 == c.V0) {
                goto L_Break;
            }
            c.A0 = 0x80180000U;
            c.A0 += 0x854;
            c.RA = 0x801B82C0;
            // InitializeEntity_lib receives 0x80180854 in A0. It runs before the slot store at
            // +0x64 and before the flag write at +0x34.
            InitializeEntity_lib(c, m);
            c.A1 = 0;
            // Slot × 52 is built from shifts as ((s·2 + s)·4 + s)·4. For example, slot 3 gives
            // ((6+3)·4+3)·4 = 156, so the head record is at 0x80086FEC + 0x9C = 0x80087088.
            c.V0 = c.S1 << 1;
            c.V0 += c.S1;
            c.V0 <<= 2;
            c.V0 += c.S1;
            c.V0 <<= 2;
            c.V1 = 0x80080000U;
            c.V1 += 0x6FEC;
            c.A0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000U;
            mem.WriteU32(c.S0 + 0x64, c.S1);
            // Bit 0x800000 is OR'd into the word at +0x34 on both paths. A zero head address stops
            // setup with only that flag written.
            c.V0 |= c.V1;
            if (c.A0 == 0) {
                mem.WriteU32(c.S0 + 0x34, c.V0);
                goto L_Break;
            }
            mem.WriteU32(c.S0 + 0x34, c.V0);
            // These are constants for the chain loop. A2 is reset to 8 here, so every node's +0x32
            // halfword receives 8 at L_18. T0 and A3 advance by 0x70 for every node, whichever
            // branch writes it.
            c.T5 = 0x1FAU;
            c.A2 = 0x8U;
            c.V1 = 0x80U;
            c.T3 = 0x1EU;
            c.T2 = 0x26U;
            c.T1 = 0xD6U;
            c.T4 = 0x20U;
            c.T0 = 0xFFFFFC00U;
            c.A3 = 0xFFFFFB90U;
            while (true) {
                Interrupts.Poll(c, m);
                // The node index A1 starts at 0 and is compared signed. It picks a layout: 0–5,
                // 6–7, 8–9, 10, 11, or 12 and above. Each branch writes its own fields and then
                // joins the shared tail.
                c.V0 = (int)c.A1 < 6 ? 1U : 0;
                if (c.V0 == 0) {
                    c.V0 = 0x2U;
                } else {
                    c.V0 = 0x2U;
                    mem.WriteU8(c.A0 + 0x7, (byte)c.V0);
                    mem.WriteU8(c.A0 + 0x10, (byte)c.V1);
                    mem.WriteU8(c.A0 + 0x4, (byte)c.V1);
                    mem.WriteU8(c.A0 + 0x11, (byte)c.V1);
                    mem.WriteU8(c.A0 + 0x5, (byte)c.V1);
                    mem.WriteU8(c.A0 + 0x12, (byte)c.V1);
                    mem.WriteU8(c.A0 + 0x6, (byte)c.V1);
                    mem.WriteU16(c.A0 + 0x26, (ushort)c.T5);
                    // Nodes 0–7 set +0x26 themselves, so they jump past L_17In straight to the
                    // +0x32 write.
                    goto L_18;
                }
                c.V0 = (int)c.A1 < 8 ? 1U : 0;
                if (c.V0 == 0) {
                    c.V0 = 0x3U;
                } else {
                    c.V0 = 0x3U;
                    mem.WriteU8(c.A0 + 0x7, (byte)c.V0);
                    c.V0 = 0xDEU;
                    mem.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 0x20, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 0x14, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 0x8, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 0x16, (ushort)c.T3);
                    mem.WriteU16(c.A0 + 0xA, (ushort)c.T3);
                    mem.WriteU16(c.A0 + 0x2E, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 0x22, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 0x26, (ushort)c.T5);
                    goto L_18;
                }
                c.V0 = (int)c.A1 < 10 ? 1U : 0;
                if (c.V0 == 0) {
                    c.V0 = 0x4U;
                } else {
                    c.V0 = 0x4U;
                    mem.WriteU8(c.A0 + 0x7, (byte)c.V0);
                    c.V0 = 0x114U;
                    mem.WriteU16(c.A0 + 0x1A, (ushort)c.V0);
                    // Only the low bytes of A3 and T0 are stored. At node 8, T0 = 0xFFFFFC00 +
                    // 8·0x70 = 0xFFFFFF80 and A3 = 0xFFFFFF10, giving 0x80 and 0x10. At node 9
                    // they give 0xF0 and 0x80.
                    c.V0 = c.A3;
                    mem.WriteU8(c.A0 + 0x24, (byte)c.V0);
                    mem.WriteU8(c.A0 + 0xC, (byte)c.V0);
                    c.V0 = c.T0;
                    mem.WriteU8(c.A0 + 0x30, (byte)c.V0);
                    mem.WriteU8(c.A0 + 0x18, (byte)c.V0);
                    c.V0 = 0x1FCU;
                    mem.WriteU8(c.A0 + 0x19, (byte)c.T2);
                    mem.WriteU8(c.A0 + 0xD, (byte)c.T2);
                    mem.WriteU8(c.A0 + 0x31, (byte)c.T1);
                    mem.WriteU8(c.A0 + 0x25, (byte)c.T1);
                    mem.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 0x20, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 0x14, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 0x8, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 0x16, (ushort)c.T2);
                    mem.WriteU16(c.A0 + 0xA, (ushort)c.T2);
                    mem.WriteU16(c.A0 + 0x2E, (ushort)c.T1);
                    mem.WriteU16(c.A0 + 0x22, (ushort)c.T1);
                    goto L_17In;
                }
                // Nodes 10 and 11 are singled out by equality tests. Each leaves V0 at its +0x26
                // value (0x11 or 0x12) for the shared write at L_17In.
                c.V0 = 0xAU;
                if (c.A1 != c.V0) {
                    c.V0 = 0xBU;
                } else {
                    c.V0 = 0xBU;
                    c.V0 = 0x110U;
                    mem.WriteU16(c.A0 + 0x1A, (ushort)c.V0);
                    c.V0 = 0x60U;
                    mem.WriteU8(c.A0 + 0x18, (byte)c.V0);
                    c.V0 = 0x70U;
                    mem.WriteU8(c.A0 + 0x19, (byte)c.V0);
                    c.V0 = 0x18U;
                    mem.WriteU16(c.A0 + 0x8, (ushort)c.V0);
                    c.V0 = 0x3CU;
                    mem.WriteU16(c.A0 + 0xA, (ushort)c.V0);
                    c.V0 = 0x11U;
                    mem.WriteU8(c.A0 + 0xC, (byte)c.T4);
                    mem.WriteU8(c.A0 + 0xD, (byte)0);
                    goto L_17In;
                }
                if (c.A1 != c.V0) {
                    c.V0 = 0x196U;
                } else {
                    c.V0 = 0x196U;
                    c.V0 = 0x10U;
                    mem.WriteU16(c.A0 + 0x1A, (ushort)c.V0);
                    c.V0 = 0x1A1U;
                    mem.WriteU16(c.A0 + 0xE, (ushort)c.V0);
                    c.V0 = 0xC0U;
                    mem.WriteU8(c.A0 + 0xD, (byte)c.V0);
                    c.V0 = 0xF0U;
                    mem.WriteU8(c.A0 + 0x18, (byte)c.V0);
                    c.V0 = 0x18U;
                    mem.WriteU16(c.A0 + 0x8, (ushort)c.V0);
                    c.V0 = 0xB4U;
                    mem.WriteU16(c.A0 + 0xA, (ushort)c.V0);
                    c.V0 = 0x12U;
                    mem.WriteU8(c.A0 + 0xC, (byte)0);
                    mem.WriteU8(c.A0 + 0x19, (byte)c.T4);
                    goto L_17In;
                }
                // Nodes 12 and up reach here with V0 still 0x196 from the failed node-11 test, and
                // that is what lands at +0x0E. The halfword at +0x1A takes T3 (0x1E), and bytes
                // +0x18 and +0x19 take A2 (8).
                mem.WriteU16(c.A0 + 0xE, (ushort)c.V0);
                c.V0 = 0x12U;
                mem.WriteU16(c.A0 + 0x1A, (ushort)c.T3);
                mem.WriteU8(c.A0 + 0x19, (byte)c.A2);
                mem.WriteU8(c.A0 + 0x18, (byte)c.A2);
                
                // Branches that do not set +0x26 themselves enter here with its value in V0
                // (0x1FC, 0x11 or 0x12).
                L_17In:;
                mem.WriteU16(c.A0 + 0x26, (ushort)c.V0);
                L_18:;
                mem.WriteU16(c.A0 + 0x32, (ushort)c.A2);
                // This follows the link word at offset 0, and a zero link ends the loop. A chain
                // of n nodes is therefore written exactly n times.
                c.A0 = mem.ReadU32(c.A0);
                c.T0 += 0x70U;
                c.A3 += 0x70U;
                if (c.A0 == 0) {
                    break;
                }
                c.A1 += 1U;
            }
            c.A1 = c.A1 + 1U;
            goto L_Break;
            L_801B84B8:
            c.V1 = mem.ReadU16(c.S0 + 0x2E);
            c.V0 = (uint)(c.V1 < 5U ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_Break;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000U;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At - 0x2B48);
            switch (c.V0) {
                case 0x801B84E4U:
                    goto L_801B84E4;
                case 0x801B850CU:
                    goto L_801B850C;
                case 0x801B8528U:
                    goto L_801B8528;
                case 0x801B856CU:
                    goto L_801B856C;
                case 0x801B8580U:
                    goto L_801B8580;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            L_801B84E4:
            c.A0 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = 0x80040000U;
            c.V0 = mem.ReadU32(c.V0 - 0x37C4);
            c.RA = 0x801B84FC;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) {
                goto L_801B856C;
            }
            goto L_Break;
            L_801B850C:
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 0x3C50);
            if (c.V0 != 0) {
                goto L_Break;
            }
            goto L_801B856C;
            L_801B8528:
            c.A0 = 0x0U;
            c.A1 = 0x180U;
            c.A2 = 0x100U;
            c.A3 = 0x60U;
            c.RA = 0x801B853C;
            func_us_801B11A0(c, m);
            c.A0 = 0x80080000U;
            c.A0 -= 0x101C;
            c.A2 = 0x0U;
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.A3 = 0x1C0U;
            c.V0 = c.V0 << 2;
            c.At = 0x80180000U;
            c.At += c.V0;
            c.A1 = mem.ReadU32(c.At + 0xFB4);
            c.V0 = 0x6EU;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.RA = 0x801B856C;
            func_us_801B0C40(c, m);
            
            // This is the shared advance, which adds 1 to the substep. Substep 3 jumps here
            // directly, so it only advances.
            L_801B856C:;
            c.V0 = mem.ReadU16(c.S0 + 0x2E);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            goto L_Break;
            L_801B8580:
            c.V0 = mem.ReadU32(c.S0 + 0x64);
            c.A1 = 9U;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000U;
            c.V0 = c.V0 + 0x6FEC;
            c.A0 = c.V1 + c.V0;
            do {
                Interrupts.Poll(c, m);
                c.A0 = mem.ReadU32(c.A0);
                c.A1 = c.A1 - 1U;
            } while ((int)c.A1 >= 0);
            c.A1 = c.S0;
            // A2 is the prologue's 0x80180E90 table entry, sign-extended from 16 bits. With the
            // entity in A1 and that node in A0, it is passed to 0x801B7DF8. Afterwards +0x7C and
            // +0x7E are zeroed and the step becomes 2.
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801B85C8;
            Dispatcher.Call(c, m, 0x801B7DF8);
            c.A0 = 0x2U;
            mem.WriteU16(c.S0 + 0x7C, (ushort)0);
            mem.WriteU16(c.S0 + 0x7E, (ushort)0);
            c.RA = 0x801B85D8;
            SetStep_lib(c, m);
            goto L_Break;
            L_801B85E0:
            c.A3 = 0x78U;
            c.V1 = 0x80080000U;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = mem.ReadU32(c.S0 + 0x64);
            c.A1 = c.A1 + 1U;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = mem.ReadU16(c.S0 + 0x7E);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)c.A1);
            c.A2 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = c.V0 + 0x40U;
            mem.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
            c.A1 = mem.ReadU16(c.S0 + 0x7E);
            c.V0 = 0x20U;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x7U;
            c.A2 = c.A2 << 1;
            c.A2 = c.A2 & 0xFFFEU;
            mem.WriteU32(c.SP + 0x14, c.V0);
            mem.WriteU32(c.SP + 0x18, 0x0U);
            c.RA = 0x801B8648;
            func_us_801B245C(c, m);
            // Starting from the zeros set in substep 4, sixteen calls bring the counter to 0x10
            // and +0x7E to 16·0x40 = 0x400. At that point the step moves to 3.
            c.V1 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = 0x10U;
            if (c.V1 != c.V0) {
                goto L_Break;
            }
            c.A0 = 0x3U;
            c.RA = 0x801B8660;
            SetStep_lib(c, m);
            goto L_Break;
            L_801B8668:
            c.V1 = 0x80090000U;
            c.V1 = mem.ReadU16(c.V1 + 0x7496);
            c.V0 = c.V1 & 0x2000U;
            if (c.V0 == 0) {
                c.V0 = c.V1 & 0x8000U;
                goto L_ScanDown;
            }
            c.V0 = c.V1 & 0x8000U;
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 + 1U;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Candidates are handled as sign-extended 16-bit values and must stay below 0x92
            // (146).
            c.V0 = (uint)((int)c.V0 < 0x92 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.A0 << 16;
                goto L_CheckConfirm;
            }
            c.V0 = c.A0 << 16;
            c.A2 = 0x80180000U;
            c.A2 = c.A2 + 0xE90;
            c.A1 = 0xFFFFU;
            while (true) {
                Interrupts.Poll(c, m);
                // This tests a bit in the byte array at 0x8003BF7C: byte candidate>>3, bit
                // candidate&7. For example, candidate 13 reads byte 1, bit 5.
                c.V0 = (uint)((int)c.V0 >> 19);
                c.At = 0x80040000U;
                c.At += c.V0;
                c.V0 = mem.ReadU8(c.At - 0x4084);
                c.V1 = c.A0 & 0x7U;
                c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
                c.V0 = c.V0 & 0x1U;
                if (c.V0 == 0) {
                    c.V0 = c.A0 + 0x1U;
                } else {
                    c.V0 = c.A0 + 0x1U;
                    // A set bit is accepted only if the 0x80180E90 entry selected by the halfword
                    // at +0x30 is not 0xFFFF. That entry is read at the stored index, not at the
                    // candidate.
                    c.V0 = mem.ReadU16(c.S0 + 0x30);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.A2;
                    c.V0 = mem.ReadU16(c.V0);
                    if (c.V0 != c.A1) {
                        c.V0 = c.A0 + 0x1U;
                        goto L_SetIndex;
                    }
                    c.V0 = c.A0 + 0x1U;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x92 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            goto L_CheckConfirm;
            // This stores the accepted candidate as the new index and calls SetStep_lib(4). The
            // 0x10 check still follows, so if that bit is also set, SetStep_lib(7) is called
            // afterwards in the same call.
            L_SetIndex:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 0x30, (ushort)c.A0);
            c.A0 = 0x4U;
            c.RA = 0x801B8720;
            SetStep_lib(c, m);
            goto L_CheckConfirm;
            L_ScanDown:
            if (c.V0 == 0) {
                c.V1 = 0xFFFFU;
            } else {
                c.V1 = 0xFFFFU;
                c.V0 = mem.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 + c.V1;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    c.V0 = c.A0 << 16;
                } else {
                    c.V0 = c.A0 << 16;
                    c.A2 = 0x80180000U;
                    c.A2 = c.A2 + 0xE90;
                    c.A1 = 0xFFFFU;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 19);
                        c.At = 0x80040000U;
                        c.At += c.V0;
                        c.V0 = mem.ReadU8(c.At - 0x4084);
                        c.V1 = c.A0 & 0x7U;
                        c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
                        c.V0 = c.V0 & 0x1U;
                        if (c.V0 == 0) {
                            c.V0 = c.A0 - 0x1U;
                        } else {
                            c.V0 = c.A0 - 0x1U;
                            c.V0 = mem.ReadU16(c.S0 + 0x30);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.A2;
                            c.V0 = mem.ReadU16(c.V0);
                            if (c.V0 != c.A1) {
                                c.V0 = c.A0 - 0x1U;
                                goto L_SetIndex;
                            }
                            c.V0 = c.A0 - 0x1U;
                        }
                        c.A0 = c.V0;
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 < 0) {
                            break;
                        }
                        c.V0 = c.A0 << 16;
                    }
                    c.V0 = c.A0 << 16;
                }
            }
            L_CheckConfirm:
            c.V1 = 0x80090000U;
            c.V1 = mem.ReadU16(c.V1 + 0x7494);
            c.V0 = c.V1 & 0x10U;
            if (c.V0 == 0) {
                goto L_Break;
            }
            c.A0 = 0x7U;
            c.RA = 0x801B87CC;
            SetStep_lib(c, m);
            goto L_Break;
            L_801B87D4:
            c.A0 = 0x5U;
            c.V0 = 0x400U;
            mem.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
            c.V0 = 0x10U;
            mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
            c.RA = 0x801B87EC;
            SetStep_lib(c, m);
            goto L_Break;
            L_801B87F4:
            c.A3 = 0x74U;
            c.V1 = 0x80080000U;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = mem.ReadU32(c.S0 + 0x64);
            c.A1 = c.A1 - 1U;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = mem.ReadU16(c.S0 + 0x7E);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)c.A1);
            c.A2 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = c.V0 - 0x40U;
            mem.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
            c.A1 = mem.ReadU16(c.S0 + 0x7E);
            c.V0 = 0x20U;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x7U;
            mem.WriteU32(c.SP + 0x14, c.V0);
            mem.WriteU32(c.SP + 0x18, 0x0U);
            c.RA = 0x801B8854;
            func_us_801B245C(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            if (c.V0 != 0) {
                goto L_Break;
            }
            c.A0 = 0x1U;
            c.RA = 0x801B886C;
            SetStep_lib(c, m);
            goto L_Break;
            L_801B8874:
            c.V0 = 0x801D0000U;
            c.V0 = mem.ReadU32(c.V0 + 0x5284);
            c.V0 = c.V0 & 0x200U;
            if (c.V0 != 0) {
                c.V0 = 0x400U;
                goto L_Break;
            }
            c.V0 = 0x400U;
            mem.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x10U;
            mem.WriteU16(c.S0 + 0x7C, (ushort)c.V1);
            c.V0 = c.V0 + 0x1U;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L_Break;
            L_801B88A8:
            c.A3 = 0x74U;
            c.V1 = 0x80080000U;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = mem.ReadU32(c.S0 + 0x64);
            c.A1 = c.A1 - 0x1U;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = mem.ReadU16(c.S0 + 0x7E);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)c.A1);
            c.A2 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = c.V0 - 0x40U;
            mem.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
            c.A1 = mem.ReadU16(c.S0 + 0x7E);
            c.V0 = 0x20U;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x7U;
            c.A2 = c.A2 << 1;
            c.A2 = c.A2 & 0xFFFEU;
            mem.WriteU32(c.SP + 0x14, c.V0);
            mem.WriteU32(c.SP + 0x18, 0x0U);
            c.RA = 0x801B8910;
            func_us_801B245C(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            if (c.V0 == 0) {
                c.V0 = 0x801D0000U;
                c.V0 = mem.ReadU32(c.V0 + 0x5284);
                c.V0 = c.V0 | 0x400U;
                c.At = 0x801D0000U;
                mem.WriteU32(c.At + 0x5284, c.V0);
                c.A0 = c.S0;
                c.RA = 0x801B8940;
                DestroyEntity_lib(c, m);
            }
        }
        
        L_Break:;
        // This is the epilogue shared by every handler that leaves through L_Break.
        c.RA = mem.ReadU32(c.SP + 0x58);
        c.S1 = mem.ReadU32(c.SP + 0x54);
        c.S0 = mem.ReadU32(c.SP + 0x50);
        c.SP = c.SP + 0x60;
    }
    /// <summary>
    /// Chains seven calls to func_us_801B1064, feeding each call's result back in as A0 for the
    /// next. It then walks the list from the last result and writes 8 into each node's +0x32
    /// halfword. S0–S3 and RA live in a 0x30-byte frame meanwhile.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B8958(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x30;
        mem.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = 0x10U;
        mem.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = 0;
        mem.WriteU32(c.SP + 0x24, c.S3);
        c.S3 = 0x196U;
        mem.WriteU32(c.SP + 0x28, c.RA);
        mem.WriteU32(c.SP + 0x18, c.S0);
        // The halfword at A1+0x82 selects a start point in the word table at 0x801818F4, namely
        // 0x801818F4 + value·4. Seven consecutive words are read from there.
        c.V0 = mem.ReadU16(c.A1 + 0x82);
        c.V1 = 0x80180000U;
        c.V1 = c.V1 + 0x18F4;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.V1;
        do {
            Interrupts.Poll(c, m);
            // A2 is S2 before its increment, sign-extended from 16 bits, so the seven calls get
            // 16, 28, 40, 52, 64, 76 and 88. A1 is 0x10, A3 is the table word, and 0x196 goes at
            // SP+0x10.
            c.A2 = c.S2 << 16;
            c.S2 = c.S2 + 0xC;
            c.S1 = c.S1 + 0x1;
            mem.WriteU32(c.SP + 0x10, c.S3);
            c.A3 = mem.ReadU32(c.S0);
            c.S0 = c.S0 + 0x4;
            c.A1 = 0x10U;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801B89B4;
            func_us_801B1064(c, m);
            // The result becomes the next call's A0, and after the seventh call it becomes the
            // list head. The loop runs while S1 < 7.
            c.A0 = c.V0;
            c.V0 = (uint)((int)c.S1 < 0x7 ? 1 : 0);
        } while (c.V0 != 0);
        // A zero final result skips the walk. Otherwise the walk stops at the first zero link word
        // at offset 0.
        if (c.A0 == 0) {
            c.V0 = 0x8U;
        } else {
            c.V0 = 0x8U;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                c.A0 = mem.ReadU32(c.A0);
            } while (c.A0 != 0);
        }
        c.RA = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x30;
    }
}
