/*
 * Runs one update of a game object whose base address comes in A0, using a CPU register context
 * and emulated memory for all state. The halfword at object+44 is a step number; for steps below
 * 10 it indexes a table of code addresses in memory, and each known address jumps to a handler
 * label here. The handlers claim slots and lists of 52-byte linked nodes, draw and animate those
 * nodes, render text into a buffer and upload it, then advance the step or destroy the object.
 * Each step that ends at L19 also runs a shared tail that spawns and fades small nodes. Every loop
 * calls Intr.Poll on each pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using Disp  = ZalriVel.Runtime.Dispatch.Dispatcher;
using Intr  = ZalriVel.Runtime.Interrupts;
using Ctx   = ZalriVel.Runtime.Context.CpuContext;

namespace Recompiled;

public static partial class SoTN_rno0
{
    /// <summary>
    /// Handles one step per call. A0 carries the object address on entry. The caller's RA and S0–S5
    /// are kept in an 80-byte stack frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityRelicOrb(Ctx c, IMemory m)
    {
        // The typed ReadU8/ReadU16/ReadU32 and Write calls go through this PSMemory view. Called
        // routines are still passed the original IMemory.
        PSMemory r = (PSMemory)(object)m;
        // Frame layout: S0 is saved at +48, S1 at +52, S2 at +56, S3 at +60, S4 at +64, S5 at +68
        // and RA at +72. L23 reloads them from the same slots.
        c.SP = (uint)(c.SP - 80);
        r.WriteU32((uint)(c.SP + 52), c.S1);
        // From here to L23, S1 holds the object base, and every +N offset on S1 is a field of that
        // object.
        c.S1 = c.A0;
        r.WriteU32((uint)(c.SP + 72), c.RA);
        r.WriteU32((uint)(c.SP + 68), c.S5);
        r.WriteU32((uint)(c.SP + 64), c.S4);
        r.WriteU32((uint)(c.SP + 60), c.S3);
        r.WriteU32((uint)(c.SP + 56), c.S2);
        r.WriteU32((uint)(c.SP + 48), c.S0);
        // S4 keeps the low 15 bits of the halfword at +48. For example, 0x8005 gives 5. Later code
        // uses it as a byte-table index, as a 16-byte record index and as a call argument.
        c.V0 = r.ReadU16(c.S1 + 48);
        c.V1 = r.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.S4 = (c.V0 & 32767);
        }
        else
        {
            c.S4 = (c.V0 & 32767);
            // For steps 1–4, a nonzero byte at +72 rewrites the step to 5 and re-reads it, so the
            // step-5 handler runs in this same call.
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                // Step 5 and above skip the +72 check. They go straight to the range test at L0
                // with V0 already set to step < 10.
                c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
                goto L0;
            }
            c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
            c.V0 = r.ReadU8((c.S1 + 72));
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                r.WriteU16((c.S1 + 44), (ushort)c.V0);
                c.V1 = r.ReadU16((c.S1 + 44));
            }
        }
        // Steps of 10 or more never reach the table. They jump to the shared tail at L19.
        c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
        L0:
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L19;
        }
        c.V0 = c.V1 << 2;
        // The table entry lives at 2149253120 + 23472 + step*4. For example, step 3 reads the word
        // at table offset 12.
        c.At = 2149253120;
        c.At = c.At + c.V0;
        c.V0 = r.ReadU32((c.At + 23472));
        // The loaded word is matched against a fixed set of code addresses, using nested range
        // tests so that no more than a few comparisons run. Each match jumps to its label.
        uint global_reloc_symbol_ret = c.V0;
        if (global_reloc_symbol_ret <= 2149308916)
        {
            if (global_reloc_symbol_ret <= 2149308092)
            {
                if (global_reloc_symbol_ret == 2149307532)
                {
                    goto L1;
                }
                if (global_reloc_symbol_ret == 2149307996)
                {
                    goto L5;
                }
                if (global_reloc_symbol_ret == 2149308092)
                {
                    goto L6;
                }
            }
            else
            {
                if (global_reloc_symbol_ret == 2149308540)
                {
                    goto L10;
                }
                if (global_reloc_symbol_ret == 2149308740)
                {
                    goto L11;
                }
                if (global_reloc_symbol_ret == 2149308916)
                {
                    goto L12;
                }
            }
        }
        else if (global_reloc_symbol_ret <= 2149310536)
        {
            if (global_reloc_symbol_ret == 2149309292)
            {
                goto L16;
            }
            if (global_reloc_symbol_ret == 2149309644)
            {
                goto L19;
            }
            if (global_reloc_symbol_ret == 2149310536)
            {
                goto L24;
            }
        }
        else if (global_reloc_symbol_ret <= 2149311240)
        {
            if (global_reloc_symbol_ret == 2149310764)
            {
                goto L25;
            }
            if (global_reloc_symbol_ret == 2149311240)
            {
                goto L27;
            }
        }
        else
        {
            if (global_reloc_symbol_ret == 2149311456)
            {
                goto L28;
            }
            if (global_reloc_symbol_ret == 2149311716)
            {
                goto L31;
            }
        }
        // Any word not in the set goes through the dispatcher. The method then returns at once,
        // without passing through L23.
        Disp.Call(c, m, c.V0); return;
        L1: 
        c.V0 = c.S4 & 65535;
        c.At = 2148073472;
        c.At += c.V0;
        c.V0 = r.ReadU8((c.At + 31076));
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            goto L17;
        }
        // The object is initialised from the record at 2149056512 + 2628 before any slot is
        // claimed.
        c.A0 = 2149056512;
        c.A0 += 2628;
        c.S0 = 0;
        c.RA = 2149307580;
        RNO0_InitializeEntity(c, m);
        // S5 points at an array of halfword slots. The loop looks for the first zero slot among
        // indexes 0–30.
        c.S5 = 2149384192;
        c.S5 += 19276;
        c.V0 = c.S0 << 16;
        while (true)
        {
            Intr.Poll(c, m);
            // (S0 << 16) >> 15 sign-extends the 16-bit index and doubles it into a byte offset.
            // For example, S0 = 4 gives offset 8.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = (uint)(c.V0 + c.S5);
            c.V0 = r.ReadU16((c.V0));
            if (c.V0 == 0)
            {
                c.V0 = c.S0 + 1;
                goto L2;
            }
            c.V0 = c.S0 + 1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
            // If no zero slot is found, S0 stops at 31.
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
        L2:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // S3 is the sign-extended slot index. If it is 31 (no free slot), the step is cleared to 0
        // and the call ends with nothing claimed.
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A0 = 4;
        }
        else
        {
            c.A0 = 4;
            c.V0 = 2147745792;
            // This calls the routine whose address is stored at 2147745792 − 14408, with A0 = 4
            // and A1 = 7. The result is sign-extended from 16 bits into S2; a result of −1 also
            // clears the step and ends the call.
            c.V0 = r.ReadU32((c.V0 - 14408));
            c.A1 = 7;
            c.RA = 2149307680;
            Disp.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.S2 != c.V0)
            {
                c.V1 = 8388608;
                goto L3;
            }
            c.V1 = 8388608;
        }
        r.WriteU16(c.S1 + 44, (ushort)0);
        goto L23;
        L3: 
        c.V0 = r.ReadU32((c.S1 + 52));
        r.WriteU32((c.S1 + 100), c.S2);
        r.WriteU16((c.S1 + 140), (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        r.WriteU32(c.S1 + 52, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = (uint)(c.V0 + c.S5);
        c.V1 = 16;
        r.WriteU16((c.V0), (ushort)c.V1);
        c.V1 = 2147745792;
        // The record table pointer is at 2147745792 − 14256, and records are 16 bytes, indexed by
        // S4. The halfwords at record +8 and +10, with the slot in A2, are passed to the routine
        // stored at 2147745792 − 14292.
        c.V1 = r.ReadU32((c.V1 - 14256));
        c.V0 = c.S4 << 4;
        c.V0 = (uint)(c.V0 + c.V1);
        c.A0 = r.ReadU16((c.V0 + 8));
        c.A1 = r.ReadU16((c.V0 + 10));
        c.V0 = 2147745792;
        c.V0 = r.ReadU32((c.V0 - 14292));
        c.A2 = c.S3;
        c.RA = 2149307788;
        Disp.Call(c, m, c.V0);
        // The shifts compute S2*52 as ((S2*3)*4 + S2)*4. For example, S2 = 3 gives 156, which is
        // added to 2148007936 + 28652 to get the head node of the list.
        c.V0 = c.S2 << 1;
        c.V0 = (uint)(c.V0 + c.S2);
        c.V0 = c.V0 << 2;
        c.V0 = (uint)(c.V0 + c.S2);
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        // A null head skips the setup loop entirely.
        if (c.A2 == 0)
        {
            c.A3 = 0;
        }
        else
        {
            c.A3 = 0;
            // The values written to node 0 are derived from the slot index. For S0 = 10: T1 = 474;
            // (10 & 7) << 4 = 32, so T0 = 33 and A1 = 47; (10 & 24) << 1 = 16, so A0 = 145 and V1
            // = 159.
            c.T3 = 8;
            c.T2 = 26;
            c.T1 = c.S0 + 464;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1;
            c.A1 = c.V0 | 15;
            c.V1 = c.V1 & 24;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 129;
            c.V1 = c.V1 | 143;
            while (true)
            {
                Intr.Poll(c, m);
                // Only node 0 gets the full field setup and 6 at +50. Every later node just gets 8
                // at +50. Every node gets 126 at +38.
                if (c.A3 == 0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    r.WriteU16((c.A2 + 50), (ushort)c.T3);
                    goto L4;
                }
                r.WriteU16((c.A2 + 26), (ushort)c.T2);
                r.WriteU16((c.A2 + 14), (ushort)c.T1);
                r.WriteU8((c.A2 + 36), (byte)c.T0);
                r.WriteU8((c.A2 + 12), (byte)c.T0);
                r.WriteU8((c.A2 + 48), (byte)c.A1);
                r.WriteU8((c.A2 + 24), (byte)c.A1);
                r.WriteU8((c.A2 + 25), (byte)c.A0);
                r.WriteU8((c.A2 + 13), (byte)c.A0);
                r.WriteU8((c.A2 + 49), (byte)c.V1);
                r.WriteU8((c.A2 + 37), (byte)c.V1);
                r.WriteU16((c.A2 + 50), (ushort)c.V0);
                L4:
                c.V0 = 126;
                r.WriteU16((c.A2 + 38), (ushort)c.V0);
                // The word at +0 of each node links to the next node, and the walk stops at a null
                // link.
                c.A2 = r.ReadU32((c.A2));
                if (c.A2 == 0)
                {
                    break;
                }
                c.A3 = c.A3 + 1;
            }
            c.A3 = c.A3 + 1;
        }
        // The low halfword 0x8000 goes to +4. The word at +12 starts at 16384, the countdown at
        // +144 starts at 64, and the step at +148 is −512.
        c.V0 = 4294934528;
        r.WriteU16((c.S1 + 4), (ushort)c.V0);
        c.V0 = 16384;
        r.WriteU32((c.S1 + 12), c.V0);
        c.V0 = 64;
        r.WriteU16((c.S1 + 144), (ushort)c.V0);
        c.V0 = 4294966784;
        r.WriteU32((c.S1 + 148), c.V0);
        // The step number is not changed on this path before the shared tail.
        goto L19;
        L5: 
        c.V0 = r.ReadU32((c.S1 + 12));
        c.V1 = r.ReadU16((c.S1 + 144));
        c.A0 = r.ReadU32((c.S1 + 148));
        c.V1 = c.V1 - 1;
        c.V0 = c.V0 + c.A0;
        r.WriteU16((c.S1 + 144), (ushort)c.V1);
        c.V1 = c.V1 & 65535;
        if (c.V1 != 0)
        {
            r.WriteU32((c.S1 + 12), c.V0);
        }
        else
        {
            r.WriteU32((c.S1 + 12), c.V0);
            c.V0 = r.ReadU32((c.S1 + 148));
            c.V1 = 64;
            r.WriteU16((c.S1 + 144), (ushort)c.V1);
            c.V0 = 0 - c.V0;
            r.WriteU32((c.S1 + 148), c.V0);
        }
        c.RA = 2149308060;
        // After the motion update, func_801BAAF0 runs. Then the slot whose index is stored at +140
        // (sign-extended) is marked with 16 again.
        func_801BAAF0(c, m);
        c.V0 = (uint)(short)r.ReadU16(((c.S1 + 140)));
        c.V1 = 16;
        c.V0 = c.V0 << 1;
        c.At = 2149384192;
        c.At = c.At + c.V0;
        r.WriteU16((c.At + 19276), (ushort)c.V1);
        goto L19;
        L6: 
        c.S0 = c.S4 & 65535;
        c.A0 = c.S0;
        c.V0 = 2147745792;
        c.V0 = r.ReadU32((c.V0 - 14264));
        c.A1 = 8192;
        c.RA = 2149308120;
        Disp.Call(c, m, c.V0);
        c.V0 = (uint)(c.S0 < 22 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = (uint)(c.SP + 32);
        }
        else
        {
            c.A0 = (uint)(c.SP + 32);
            c.V0 = (uint)(c.S0 < 20 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A1 = 0;
                goto L7;
            }
            c.A1 = 0;
            c.At = 2148073472;
            c.At += c.S0;
            c.V0 = r.ReadU8((c.At + 31076));
            c.V0 = c.V0 ^ 2;
            c.At = 2148073472;
            c.At += c.S0;
            r.WriteU8((c.At + 31076), (byte)c.V0);
        }
        c.A1 = 0;
        L7: 
        c.A2 = 0;
        c.A3 = 0;
        // Bit 0x10000 is set in the flag word at +52.
        c.V0 = r.ReadU32((c.S1 + 52));
        c.V1 = 65536;
        c.V0 = c.V0 | c.V1;
        r.WriteU32((c.S1 + 52), c.V0);
        // This builds a rectangle at SP+32: x = 0, y = 256, w = 64, h = 16. It is passed to
        // ClearImage in A0, with A1–A3 zero.
        c.V0 = 256;
        r.WriteU16((c.SP + 34), (ushort)c.V0);
        c.V0 = 64;
        r.WriteU16((c.SP + 36), (ushort)c.V0);
        c.V0 = 16;
        r.WriteU16((c.SP + 32), (ushort)0);
        r.WriteU16((c.SP + 38), (ushort)c.V0);
        c.RA = 2149308236;
        SoTN_main.ClearImage(c, m);
        c.A3 = 0;
        c.T0 = 16;
        c.A0 = 128;
        // The head node is found from the index at +100, using the same 52-byte stride.
        c.V1 = r.ReadU32((c.S1 + 100));
        c.A1 = 167;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        do
        {
            Intr.Poll(c, m);
            // The loop covers exactly three nodes, with no null check. Node 0 gets 6 at +7, 16 at
            // +8/+26/+25, 160 at +10, 417 at +14, 510 at +38 and 8 at +50.
            if (c.A3 != 0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                c.V0 = 6;
                r.WriteU8((c.A2 + 7), (byte)c.V0);
                c.V0 = 160;
                r.WriteU16((c.A2 + 10), (ushort)c.V0);
                c.V0 = 240;
                r.WriteU8((c.A2 + 24), (byte)c.V0);
                c.V0 = 417;
                r.WriteU16((c.A2 + 14), (ushort)c.V0);
                c.V0 = 510;
                r.WriteU16((c.A2 + 38), (ushort)c.V0);
                c.V0 = 8;
                r.WriteU16((c.A2 + 26), (ushort)c.T0);
                r.WriteU16((c.A2 + 8), (ushort)c.T0);
                r.WriteU8((c.A2 + 12), (byte)0);
                r.WriteU8((c.A2 + 13), (byte)0);
                r.WriteU8((c.A2 + 25), (byte)c.T0);
                goto L9;
            }
            // Nodes 1 and 2 get 3 at +7, x = 128 and y = 167 at all four corners, and zero in all
            // colour bytes. They also get 509 at +38 and 17 at +50.
            r.WriteU8((c.A2 + 7), (byte)c.V0);
            c.V0 = 1;
            r.WriteU16((c.A2 + 44), (ushort)c.A0);
            r.WriteU16((c.A2 + 32), (ushort)c.A0);
            r.WriteU16((c.A2 + 20), (ushort)c.A0);
            r.WriteU16((c.A2 + 8), (ushort)c.A0);
            r.WriteU16((c.A2 + 46), (ushort)c.A1);
            r.WriteU16((c.A2 + 34), (ushort)c.A1);
            r.WriteU16((c.A2 + 22), (ushort)c.A1);
            r.WriteU16((c.A2 + 10), (ushort)c.A1);
            r.WriteU8((c.A2 + 40), (byte)0);
            r.WriteU8((c.A2 + 28), (byte)0);
            r.WriteU8((c.A2 + 16), (byte)0);
            r.WriteU8((c.A2 + 4), (byte)0);
            r.WriteU8((c.A2 + 41), (byte)0);
            r.WriteU8((c.A2 + 29), (byte)0);
            r.WriteU8((c.A2 + 17), (byte)0);
            r.WriteU8((c.A2 + 5), (byte)0);
            r.WriteU8((c.A2 + 42), (byte)0);
            r.WriteU8((c.A2 + 30), (byte)0);
            r.WriteU8((c.A2 + 18), (byte)0);
            if (c.A3 != c.V0)
            {
                r.WriteU8((c.A2 + 6), (byte)0);
            }
            else
            {
                r.WriteU8((c.A2 + 6), (byte)0);
                // Node 1 then gets 128 in bytes +6/+18/+30/+42; node 2 gets 128 in +5/+17/+29/+41.
                r.WriteU8((c.A2 + 42), (byte)c.A0);
                r.WriteU8((c.A2 + 30), (byte)c.A0);
                r.WriteU8((c.A2 + 18), (byte)c.A0);
                r.WriteU8((c.A2 + 6), (byte)c.A0);
                goto L8;
            }
            r.WriteU8((c.A2 + 41), (byte)c.A0);
            r.WriteU8((c.A2 + 29), (byte)c.A0);
            r.WriteU8((c.A2 + 17), (byte)c.A0);
            r.WriteU8((c.A2 + 5), (byte)c.A0);
            L8:
            c.V0 = 509;
            r.WriteU16((c.A2 + 38), (ushort)c.V0);
            c.V0 = 17;
            L9:
            r.WriteU16((c.A2 + 50), (ushort)c.V0);
            c.A2 = r.ReadU32((c.A2));
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0);
        // The step is incremented, and L15 stores it back.
        c.V0 = r.ReadU16((c.S1 + 44));
        c.V0 = c.V0 + 1;
        goto L15;
        L10: 
        c.S0 = 0;
        c.S3 = 2148007936;
        c.S3 = c.S3 - 4124;
        c.V0 = c.S3;
        c.A0 = 2149056512;
        // A0 is loaded with the text pointer stored at 2149056512 + 6492. The halfword at SP+40 is
        // a cursor that starts at 0.
        c.A0 = r.ReadU32((c.A0 + 6492));
        c.A3 = 3071;
        r.WriteU16((c.SP + 40), (ushort)0);
        while (true)
        {
            Intr.Poll(c, m);
            r.WriteU8((c.V0), (byte)0);
            c.A3 = c.A3 - 1;
            if ((int)c.A3 < 0)
            {
                break;
            }
            c.V0 = c.V0 + 1;
        }
        c.V0 = c.V0 + 1;
        r.WriteU16((c.SP + 40), (ushort)0);
        c.S2 = c.S4 << 4;
        while (true)
        {
            Intr.Poll(c, m);
            // Each nonzero byte goes to RNO0_BlitChar, with the text in A0, the cursor address in
            // A1, the buffer in A2 and 192 in A3. The next text position comes back in V0.
            c.V0 = r.ReadU8((c.A0));
            if (c.V0 != 0)
            {
                c.A1 = (uint)(c.SP + 40);
            }
            else
            {
                c.A1 = (uint)(c.SP + 40);
                // At the first zero byte, S0 flips to 1 and the text switches to the pointer at
                // offset 0 of this parameter's 16-byte record. A second zero byte ends the loop.
                if (c.S0 != 0)
                {
                    c.S0 = 1;
                    break;
                }
                c.S0 = 1;
                c.V0 = 2147745792;
                c.V0 = r.ReadU32((c.V0 - 14256));
                c.V0 = c.S2 + c.V0;
                c.A0 = r.ReadU32((c.V0));
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 192;
            c.RA = 2149308660;
            RNO0_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // LoadTPage gets the buffer in A0, zero in A1–A3, and the stack arguments 256, 384 and 16
        // at SP+16..24.
        c.A0 = c.S3;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = 256;
        r.WriteU32((c.SP + 16), c.V0);
        c.V0 = 384;
        r.WriteU32((c.SP + 20), c.V0);
        c.V0 = 16;
        r.WriteU32((c.SP + 24), c.V0);
        c.RA = 2149308712;
        SoTN_main.LoadTPage(c, m);
        c.V0 = r.ReadU16((c.S1 + 44));
        // The frame counter at +124 is reset, the final cursor is stored at +126, and the step
        // advances.
        r.WriteU16((c.S1 + 124), (ushort)0);
        c.V1 = r.ReadU16((c.SP + 40));
        c.V0 = c.V0 + 1;
        r.WriteU16((c.S1 + 126), (ushort)c.V1);
        r.WriteU16((c.S1 + 44), (ushort)c.V0);
        goto L19;
        L11: 
        c.V1 = r.ReadU32((c.S1 + 100));
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At = c.At + c.V0;
        c.A2 = r.ReadU32((c.At + 28652));
        do
        {
            Intr.Poll(c, m);
            // The first node changed widens by 3 each side in x (+32/+44), while its y edges move
            // −4 and +2. The other moves x at +8/+20 by 3 and y by −2 and +4.
            if (c.A3 == 0)
            {
                c.A0 = r.ReadU16((c.A2 + 22));
                c.A1 = r.ReadU16((c.A2 + 46));
                c.V0 = r.ReadU16((c.A2 + 32));
                c.V1 = r.ReadU16((c.A2 + 44));
                c.A0 = c.A0 - 4;
                c.A1 = c.A1 + 2;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                r.WriteU16((c.A2 + 32), (ushort)c.V0);
                r.WriteU16((c.A2 + 44), (ushort)c.V1);
            }
            else
            {
                c.A0 = r.ReadU16((c.A2 + 22));
                c.A1 = r.ReadU16((c.A2 + 46));
                c.V0 = r.ReadU16((c.A2 + 8));
                c.V1 = r.ReadU16((c.A2 + 20));
                c.A0 = c.A0 - 2;
                c.A1 = c.A1 + 4;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                r.WriteU16((c.A2 + 8), (ushort)c.V0);
                r.WriteU16((c.A2 + 20), (ushort)c.V1);
            }
            // The y values at +10 and +34 are copied from +22 and +46, so each edge stays level.
            r.WriteU16((c.A2 + 22), (ushort)c.A0);
            r.WriteU16((c.A2 + 10), (ushort)c.A0);
            r.WriteU16((c.A2 + 46), (ushort)c.A1);
            r.WriteU16((c.A2 + 34), (ushort)c.A1);
            c.A2 = r.ReadU32((c.A2));
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        } while (c.V0 != 0);
        goto L14;
        L12: 
        c.A3 = 0;
        c.A2 = 2454257664;
        c.A1 = r.ReadU16((c.S1 + 124));
        c.A2 = c.A2 | 9363;
        c.V0 = c.A1 + 1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        // The signed multiply-high by 0x92492493, followed by the add, the shift right by 2 and
        // subtracting the sign, divides A0 by 7. For n = 3: 360/7 = 51.
        long global_reloc_symbol_LU = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)global_reloc_symbol_LU;
        c.HI = (uint)(global_reloc_symbol_LU >> 32);
        // Node 0 spans x from T1 = 128 − 12(n+1) to T0 = 128 + 12(n+1). For n = 3 that is 80 to
        // 176.
        c.V0 = 128;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128;
        c.V1 = r.ReadU32((c.S1 + 100));
        // A1 = n*2 indexes the halfword tables at 2149056512 + 6496/6512/6528/6544. Each value
        // read is offset by 167 to give a y coordinate.
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At = c.At + c.V0;
        c.A2 = r.ReadU32((c.At + 28652));
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do
        {
            Intr.Poll(c, m);
            // Three nodes are walked from the head's link. The first uses x = A0+104 and 152−A0 on
            // its inner edge and T1/T0 outside; later ones use the mirror layout. Each dims one
            // colour byte pair by 16 per call.
            if (c.A3 != 0)
            {
                c.V0 = c.A0 + 104;
            }
            else
            {
                c.V0 = c.A0 + 104;
                r.WriteU16((c.A2 + 32), (ushort)c.V0);
                c.V0 = 152;
                c.V0 = c.V0 - c.A0;
                r.WriteU16((c.A2 + 20), (ushort)c.T1);
                r.WriteU16((c.A2 + 8), (ushort)c.T0);
                r.WriteU16((c.A2 + 44), (ushort)c.V0);
                c.At = 2149056512;
                c.At = c.At + c.A1;
                c.V0 = r.ReadU16((c.At + 6512));
                c.V0 = c.V0 + 167;
                r.WriteU16((c.A2 + 22), (ushort)c.V0);
                r.WriteU16((c.A2 + 10), (ushort)c.V0);
                c.V0 = r.ReadU8((c.A2 + 42));
                c.At = 2149056512;
                c.At = c.At + c.A1;
                c.V1 = r.ReadU16((c.At + 6496));
                c.V0 = c.V0 - 16;
                c.V1 = c.V1 + 167;
                r.WriteU8((c.A2 + 42), (byte)c.V0);
                r.WriteU8((c.A2 + 30), (byte)c.V0);
                goto L13;
            }
            r.WriteU16((c.A2 + 8), (ushort)c.V0);
            c.V0 = 152;
            c.V0 = c.V0 - c.A0;
            r.WriteU16((c.A2 + 20), (ushort)c.V0);
            r.WriteU16((c.A2 + 44), (ushort)c.T1);
            r.WriteU16((c.A2 + 32), (ushort)c.T0);
            c.At = 2149056512;
            c.At = c.At + c.A1;
            c.V0 = r.ReadU16((c.At + 6528));
            c.V0 = c.V0 + 167;
            r.WriteU16((c.A2 + 22), (ushort)c.V0);
            r.WriteU16((c.A2 + 10), (ushort)c.V0);
            c.V0 = r.ReadU8((c.A2 + 17));
            c.At = 2149056512;
            c.At = c.At + c.A1;
            c.V1 = r.ReadU16((c.At + 6544));
            c.V0 = c.V0 - 16;
            c.V1 = c.V1 + 167;
            r.WriteU8((c.A2 + 17), (byte)c.V0);
            r.WriteU8((c.A2 + 5), (byte)c.V0);
            L13:
            r.WriteU16((c.A2 + 46), (ushort)c.V1);
            r.WriteU16((c.A2 + 34), (ushort)c.V1);
            c.A2 = r.ReadU32((c.A2));
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0);
        L14: 
        c.V0 = r.ReadU16((c.S1 + 124));
        c.V1 = 8;
        c.V0 = c.V0 + 1;
        r.WriteU16((c.S1 + 124), (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 != c.V1)
        {
            goto L19;
        }
        c.V0 = r.ReadU16((c.S1 + 44));
        r.WriteU16((c.S1 + 124), (ushort)0);
        c.V0 = c.V0 + 1;
        L15:
        r.WriteU16((c.S1 + 44), (ushort)c.V0);
        goto L19;
        L16: 
        c.V1 = r.ReadU32((c.S1 + 100));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        c.V1 = r.ReadU16((c.S1 + 126));
        c.V0 = 128;
        r.WriteU16((c.A2 + 50), (ushort)0);
        c.V0 = c.V0 - c.V1;
        r.WriteU16((c.A2 + 8), (ushort)c.V0);
        c.V0 = r.ReadU16((c.S1 + 124));
        c.V0 = c.V0 + 1;
        r.WriteU16((c.S1 + 124), (ushort)c.V0);
        c.V0 = r.ReadU16((c.S1 + 124));
        c.V0 = (uint)(c.V0 < 97 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L19;
        }
        L17: 
        c.A0 = c.S1;
        c.RA = 2149309396;
        DestroyEntity_rno0(c, m);
        goto L23;
        L18: 
        Intr.Poll(c, m);
        c.V0 = 26;
        r.WriteU16((c.A2 + 26), (ushort)c.V0);
        c.V0 = 433;
        r.WriteU16((c.A2 + 14), (ushort)c.V0);
        c.V0 = 16;
        r.WriteU8((c.A2 + 48), (byte)c.V0);
        r.WriteU8((c.A2 + 24), (byte)c.V0);
        c.V0 = 80;
        r.WriteU8((c.A2 + 25), (byte)c.V0);
        r.WriteU8((c.A2 + 13), (byte)c.V0);
        c.V0 = 96;
        r.WriteU8((c.A2 + 36), (byte)0);
        r.WriteU8((c.A2 + 12), (byte)0);
        r.WriteU8((c.A2 + 49), (byte)c.V0);
        r.WriteU8((c.A2 + 37), (byte)c.V0);
        c.V1 = r.ReadU16((c.S1 + 130));
        c.S0 = r.ReadU16((c.S1 + 2));
        c.V1 = c.V1 & 7;
        c.V1 = c.V1 << 1;
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.V0 = r.ReadU16((c.At + 6560));
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6;
        c.V0 = c.V0 + 6;
        r.WriteU16((c.A2 + 32), (ushort)c.A0);
        r.WriteU16((c.A2 + 8), (ushort)c.A0);
        r.WriteU16((c.A2 + 44), (ushort)c.V0);
        r.WriteU16((c.A2 + 20), (ushort)c.V0);
        c.S0 = r.ReadU16((c.S1 + 6));
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.V1 = r.ReadU16((c.At + 6576));
        c.V0 = 128;
        r.WriteU8((c.A2 + 40), (byte)c.V0);
        r.WriteU8((c.A2 + 28), (byte)c.V0);
        r.WriteU8((c.A2 + 16), (byte)c.V0);
        r.WriteU8((c.A2 + 4), (byte)c.V0);
        r.WriteU8((c.A2 + 41), (byte)c.V0);
        r.WriteU8((c.A2 + 29), (byte)c.V0);
        r.WriteU8((c.A2 + 17), (byte)c.V0);
        r.WriteU8((c.A2 + 5), (byte)c.V0);
        r.WriteU8((c.A2 + 42), (byte)c.V0);
        r.WriteU8((c.A2 + 30), (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6;
        c.V1 = c.V1 + 6;
        r.WriteU16((c.A2 + 22), (ushort)c.A0);
        r.WriteU16((c.A2 + 10), (ushort)c.A0);
        r.WriteU16((c.A2 + 46), (ushort)c.V1);
        r.WriteU16((c.A2 + 34), (ushort)c.V1);
        r.WriteU8((c.A2 + 18), (byte)c.V0);
        r.WriteU8((c.A2 + 6), (byte)c.V0);
        // The node starts with all colour bytes at 128, age byte +19 at 0, and 55 at +50. It is
        // then no longer tagged 8, so the fade loop picks it up.
        c.V0 = 127;
        r.WriteU16((c.A2 + 38), (ushort)c.V0);
        c.V0 = 55;
        r.WriteU8((c.A2 + 19), (byte)0);
        r.WriteU16((c.A2 + 50), (ushort)c.V0);
        goto L20;
        L19: 
        c.V0 = r.ReadU16((c.S1 + 44));
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L22;
        }
        c.A1 = 2147745792;
        // RNO0_BlinkItem receives the object and the halfword stored at 2147745792 − 13928.
        c.A1 = r.ReadU16((c.A1 - 13928));
        c.A0 = c.S1;
        c.RA = 2149309680;
        RNO0_BlinkItem(c, m);
        c.V0 = r.ReadU32((c.S1 + 100));
        // A3 counts 2, 1, 0, so three link reads move A2 from the head to the fourth node. Nodes
        // before that are never spawned into or faded.
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do
        {
            Intr.Poll(c, m);
            c.A2 = r.ReadU32((c.A2));
            c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        c.V0 = r.ReadU16((c.S1 + 128));
        // A nonzero spawn timer at +128 is simply decremented at L21. At zero, up to four nodes
        // are checked for a free one tagged 8.
        if (c.V0 != 0)
        {
            c.A3 = 0;
            goto L21;
        }
        c.A3 = 0;
        c.V1 = 8;
        do
        {
            Intr.Poll(c, m);
            c.V0 = r.ReadU16((c.A2 + 50));
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1;
                goto L18;
            }
            c.A3 = c.A3 + 1;
            c.A2 = r.ReadU32((c.A2));
            c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        } while (c.V0 != 0);
        L20:
        c.V0 = r.ReadU16((c.S1 + 130));
        c.V1 = 4;
        r.WriteU16((c.S1 + 128), (ushort)c.V1);
        c.V0 = c.V0 + 1;
        r.WriteU16((c.S1 + 130), (ushort)c.V0);
        goto L22;
        L21: 
        c.V0 = r.ReadU16((c.S1 + 128));
        c.V0 = c.V0 - 1;
        r.WriteU16((c.S1 + 128), (ushort)c.V0);
        L22:
        c.V0 = r.ReadU32((c.S1 + 100));
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do
        {
            Intr.Poll(c, m);
            c.A2 = r.ReadU32((c.A2));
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
                Intr.Poll(c, m);
                c.V0 = r.ReadU16((c.A2 + 50));
                if (c.V0 != c.A3)
                {
                    c.V0 = r.ReadU8((c.A2 + 19));
                    c.V0 = c.V0 & 3;
                    // On ages where age & 3 is nonzero, the y edges +22 and +46 drop by 1, while
                    // +10 and +34 keep the previous values. On other ages the node narrows: +46
                    // drops by 2, +32 moves in by 1 and +44 by 1.
                    if (c.V0 != 0)
                    {
                        c.V1 = r.ReadU16((c.A2 + 22));
                        c.A0 = r.ReadU16((c.A2 + 46));
                        c.V0 = c.V1 - 1;
                        r.WriteU16((c.A2 + 22), (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        r.WriteU16((c.A2 + 10), (ushort)c.V1);
                        r.WriteU16((c.A2 + 46), (ushort)c.V0);
                        r.WriteU16((c.A2 + 34), (ushort)c.A0);
                    }
                    else
                    {
                        c.V0 = r.ReadU16((c.A2 + 46));
                        c.V1 = r.ReadU16((c.A2 + 32));
                        c.A0 = r.ReadU16((c.A2 + 44));
                        c.V0 = c.V0 - 2;
                        r.WriteU16((c.A2 + 46), (ushort)c.V0);
                        r.WriteU16((c.A2 + 34), (ushort)c.V0);
                        c.V0 = c.V1 + 1;
                        r.WriteU16((c.A2 + 32), (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        r.WriteU16((c.A2 + 8), (ushort)c.V1);
                        r.WriteU16((c.A2 + 44), (ushort)c.V0);
                        r.WriteU16((c.A2 + 20), (ushort)c.A0);
                    }
                    // All three colour channels drop by 6 per call and are copied to the four
                    // corner bytes. The age byte rises by 1, and at age 17 the node is tagged 8
                    // again. For example, 128 − 17*6 = 26 on the last update.
                    c.V1 = r.ReadU8((c.A2 + 40));
                    c.A0 = r.ReadU8((c.A2 + 41));
                    c.V0 = r.ReadU8((c.A2 + 19));
                    c.V1 = c.V1 - 6;
                    c.V0 = c.V0 + 1;
                    r.WriteU8((c.A2 + 19), (byte)c.V0);
                    c.V0 = r.ReadU8((c.A2 + 42));
                    c.A1 = r.ReadU8((c.A2 + 19));
                    c.A0 = c.A0 - 6;
                    r.WriteU8((c.A2 + 40), (byte)c.V1);
                    r.WriteU8((c.A2 + 28), (byte)c.V1);
                    r.WriteU8((c.A2 + 16), (byte)c.V1);
                    r.WriteU8((c.A2 + 4), (byte)c.V1);
                    r.WriteU8((c.A2 + 41), (byte)c.A0);
                    r.WriteU8((c.A2 + 29), (byte)c.A0);
                    r.WriteU8((c.A2 + 17), (byte)c.A0);
                    r.WriteU8((c.A2 + 5), (byte)c.A0);
                    c.V0 = c.V0 - 6;
                    c.A1 = (uint)(c.A1 < 17 ? 1 : 0);
                    r.WriteU8((c.A2 + 42), (byte)c.V0);
                    r.WriteU8((c.A2 + 30), (byte)c.V0);
                    r.WriteU8((c.A2 + 18), (byte)c.V0);
                    if (c.A1 != 0)
                    {
                        r.WriteU8((c.A2 + 6), (byte)c.V0);
                    }
                    else
                    {
                        r.WriteU8((c.A2 + 6), (byte)c.V0);
                        r.WriteU16((c.A2 + 50), (ushort)c.A3);
                    }
                }
                c.A2 = r.ReadU32((c.A2));
            } while (c.A2 != 0);
        }
        // L23 reloads RA and S0–S5 from the frame slots, pops the 80-byte frame and returns.
        L23:
        c.RA = r.ReadU32((c.SP + 72));
        c.S5 = r.ReadU32((c.SP + 68));
        c.S4 = r.ReadU32((c.SP + 64));
        c.S3 = r.ReadU32((c.SP + 60));
        c.S2 = r.ReadU32((c.SP + 56));
        c.S1 = r.ReadU32((c.SP + 52));
        c.S0 = r.ReadU32((c.SP + 48));
        c.SP = (uint)(c.SP + 80);
        return;
        L24: 
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2628;
        c.RA = 2149310552;
        RNO0_InitializeEntity(c, m);
        // Bit 0x10000 is set in the flag word at +52, and bit 0x8000000 is toggled. A zero at +48
        // is replaced with 96; L31 later uses that value as a frame limit.
        c.V1 = 65536;
        c.V0 = r.ReadU32((c.S0 + 52));
        c.A0 = r.ReadU16((c.S0 + 48));
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0)
        {
            r.WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            r.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 96;
            r.WriteU16((c.S0 + 48), (ushort)c.V0);
        }
        // The same node-claiming routine is called with A1 = 3. A result of −1 clears the step and
        // ends the call.
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = r.ReadU32((c.V0 - 14408));
        c.A1 = 3;
        c.RA = 2149310616;
        Disp.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            r.WriteU16((c.S0 + 44), (ushort)0);
            goto L32;
        }
        // The node index is stored at +100, and bit 0x800000 is set at +52. Every node in the list
        // is then tagged 8.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.V0 = r.ReadU32((c.S0 + 52));
        c.V1 = 8388608;
        r.WriteU32((c.S0 + 100), c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0)
        {
            r.WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            r.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 8;
            do
            {
                Intr.Poll(c, m);
                r.WriteU16((c.A1 + 50), (ushort)c.V0);
                c.A1 = r.ReadU32((c.A1));
            } while (c.A1 != 0);
        }
        // The first two bytes at the pointer in +124 are stored as width at +128 and height at
        // +130. The pointer then moves past them, so L27 reads the text that follows.
        c.A0 = r.ReadU32((c.S0 + 124));
        c.V0 = r.ReadU8((c.A0));
        r.WriteU16((c.S0 + 128), (ushort)c.V0);
        c.V0 = r.ReadU32((c.S0 + 124));
        c.V1 = r.ReadU8((c.A0 + 1));
        c.V0 = c.V0 + 2;
        r.WriteU32((c.S0 + 124), c.V0);
        r.WriteU16((c.S0 + 130), (ushort)c.V1);
        goto L32;
        L25: 
        c.A0 = (uint)(c.SP + 32);
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 384;
        r.WriteU16((c.SP + 34), (ushort)c.V0);
        c.V0 = 64;
        r.WriteU16((c.SP + 32), (ushort)0);
        r.WriteU16((c.SP + 36), (ushort)c.V0);
        c.V0 = r.ReadU16((c.S0 + 130));
        c.A3 = 0;
        r.WriteU16((c.SP + 38), (ushort)c.V0);
        c.RA = 2149310812;
        SoTN_main.ClearImage(c, m);
        c.V1 = r.ReadU32((c.S0 + 100));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0)
        {
            c.A2 = 0;
        }
        else
        {
            c.A2 = 0;
            c.A0 = 128;
            while (true)
            {
                Intr.Poll(c, m);
                // Node 0 is centred on the object. For example, x = 120 with width 40 gives left
                // edge 100; y works the same way with the height. The byte-sized width and height
                // go to +24/+25, and the node gets 8 at +50.
                if (c.A2 != 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    c.V0 = 6;
                    r.WriteU8((c.A1 + 7), (byte)c.V0);
                    c.V0 = 16;
                    r.WriteU16((c.A1 + 26), (ushort)c.V0);
                    c.V0 = r.ReadU16((c.S0 + 128));
                    c.V1 = r.ReadU16((c.S0 + 2));
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    r.WriteU16((c.A1 + 8), (ushort)c.V1);
                    c.V0 = r.ReadU16((c.S0 + 130));
                    c.V1 = r.ReadU16((c.S0 + 6));
                    r.WriteU8((c.A1 + 12), (byte)0);
                    r.WriteU8((c.A1 + 13), (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    r.WriteU16((c.A1 + 10), (ushort)c.V1);
                    c.V0 = r.ReadU8((c.S0 + 128));
                    r.WriteU8((c.A1 + 24), (byte)c.V0);
                    c.V1 = r.ReadU8((c.S0 + 130));
                    c.V0 = 417;
                    r.WriteU16((c.A1 + 14), (ushort)c.V0);
                    c.V0 = 509;
                    r.WriteU16((c.A1 + 38), (ushort)c.V0);
                    c.V0 = 8;
                    r.WriteU16((c.A1 + 50), (ushort)c.V0);
                    r.WriteU8((c.A1 + 25), (byte)c.V1);
                    goto L26;
                }
                // The later nodes form edges 4 pixels outside the half-width on each side. Node 1
                // sits at the top (y − h/2 − 4) and the others at the bottom (y + h/2 + 4). Each
                // lights one corner pair with 128 and gets 508 at +38 and 17 at +50.
                r.WriteU8((c.A1 + 7), (byte)c.V0);
                c.V1 = r.ReadU16((c.S0 + 128));
                c.V0 = r.ReadU16((c.S0 + 2));
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4;
                r.WriteU16((c.A1 + 32), (ushort)c.V0);
                r.WriteU16((c.A1 + 8), (ushort)c.V0);
                c.V1 = r.ReadU16((c.S0 + 128));
                c.V0 = r.ReadU16((c.S0 + 2));
                r.WriteU8((c.A1 + 40), (byte)0);
                r.WriteU8((c.A1 + 28), (byte)0);
                r.WriteU8((c.A1 + 16), (byte)0);
                r.WriteU8((c.A1 + 4), (byte)0);
                r.WriteU8((c.A1 + 41), (byte)0);
                r.WriteU8((c.A1 + 29), (byte)0);
                r.WriteU8((c.A1 + 17), (byte)0);
                r.WriteU8((c.A1 + 5), (byte)0);
                r.WriteU8((c.A1 + 42), (byte)0);
                r.WriteU8((c.A1 + 30), (byte)0);
                r.WriteU8((c.A1 + 18), (byte)0);
                r.WriteU8((c.A1 + 6), (byte)0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4;
                r.WriteU16((c.A1 + 44), (ushort)c.V0);
                r.WriteU16((c.A1 + 20), (ushort)c.V0);
                c.V0 = 1;
                if (c.A2 == c.V0)
                {
                    c.V1 = r.ReadU16((c.S0 + 130));
                    c.V0 = r.ReadU16((c.S0 + 6));
                    r.WriteU8((c.A1 + 42), (byte)c.A0);
                    r.WriteU8((c.A1 + 30), (byte)c.A0);
                    r.WriteU8((c.A1 + 18), (byte)c.A0);
                    r.WriteU8((c.A1 + 6), (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                }
                else
                {
                    c.V1 = r.ReadU16((c.S0 + 130));
                    c.V0 = r.ReadU16((c.S0 + 6));
                    r.WriteU8((c.A1 + 41), (byte)c.A0);
                    r.WriteU8((c.A1 + 29), (byte)c.A0);
                    r.WriteU8((c.A1 + 17), (byte)c.A0);
                    r.WriteU8((c.A1 + 5), (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                }
                r.WriteU16((c.A1 + 46), (ushort)c.V0);
                r.WriteU16((c.A1 + 34), (ushort)c.V0);
                r.WriteU16((c.A1 + 22), (ushort)c.V0);
                r.WriteU16((c.A1 + 10), (ushort)c.V0);
                c.V0 = 508;
                r.WriteU16((c.A1 + 38), (ushort)c.V0);
                c.V0 = 17;
                r.WriteU16((c.A1 + 50), (ushort)c.V0);
                L26:
                c.A1 = r.ReadU32((c.A1));
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // The step advances, and L30 stores it back.
        c.V0 = r.ReadU16((c.S0 + 44));
        c.V0 = c.V0 + 1;
        goto L30;
        L27: 
        c.V0 = r.ReadU16((c.S0 + 128));
        c.V1 = r.ReadU16((c.S0 + 130));
        c.V0 = c.V0 >> 1;
        long global_reloc_symbol_LU_2 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)global_reloc_symbol_LU_2;
        c.HI = (uint)(global_reloc_symbol_LU_2 >> 32);
        c.S2 = 2148007936;
        c.S2 = c.S2 - 4124;
        c.S1 = c.S2;
        c.A0 = r.ReadU32((c.S0 + 124));
        c.A2 = 0;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            r.WriteU16((c.SP + 40), (ushort)0);
        }
        else
        {
            r.WriteU16((c.SP + 40), (ushort)0);
            while (true)
            {
                Intr.Poll(c, m);
                r.WriteU8((c.S1), (byte)0);
                c.V0 = r.ReadU16((c.S0 + 128));
                c.V1 = r.ReadU16((c.S0 + 130));
                c.V0 = c.V0 >> 1;
                long global_reloc_symbol_LU_0_0_0_0_10 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)global_reloc_symbol_LU_0_0_0_0_10;
                c.HI = (uint)(global_reloc_symbol_LU_0_0_0_0_10 >> 32);
                c.A2 = c.A2 + 1;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }
        c.S3 = 1;
        while (true)
        {
            Intr.Poll(c, m);
            // In the text loop, byte 0 ends the text. Byte 1 resets the cursor and moves output to
            // buffer + width*8. Any other byte is blitted with A3 = width/2.
            c.V0 = r.ReadU8((c.A0));
            if (c.V0 == 0)
            {
                c.A1 = 0;
                break;
            }
            c.A1 = 0;
            if (c.V0 != c.S3)
            {
                c.A1 = (uint)(c.SP + 40);
            }
            else
            {
                c.A1 = (uint)(c.SP + 40);
                c.V0 = r.ReadU16((c.S0 + 128));
                c.A0 = c.A0 + 1;
                r.WriteU16((c.SP + 40), (ushort)0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = r.ReadU16((c.S0 + 128));
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149311400;
            RNO0_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // LoadTPage receives the buffer and the stack arguments 384, width and height. Then L29
        // resets +134 and advances the step.
        c.A0 = c.S2;
        c.V0 = 384;
        r.WriteU32((c.SP + 16), c.V0);
        c.V0 = r.ReadU16((c.S0 + 128));
        c.A2 = 0;
        r.WriteU32((c.SP + 20), c.V0);
        c.V0 = r.ReadU16((c.S0 + 130));
        c.A3 = 0;
        r.WriteU32((c.SP + 24), c.V0);
        c.RA = 2149311448;
        SoTN_main.LoadTPage(c, m);
        goto L29;
        L28: 
        c.V0 = r.ReadU16((c.S0 + 134));
        c.V1 = r.ReadU32((c.S0 + 100));
        c.V0 = c.V0 + 1;
        r.WriteU16((c.S0 + 134), (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At = c.At + c.V0;
        c.A1 = r.ReadU32((c.At + 28652));
        if (c.A1 == 0)
        {
            c.A2 = 0;
        }
        else
        {
            c.A2 = 0;
            while (true)
            {
                Intr.Poll(c, m);
                if (c.A2 == 0)
                {
                    c.V0 = r.ReadU16((c.S0 + 130));
                    c.V1 = r.ReadU16((c.S0 + 134));
                    c.V0 = c.V0 + 8;
                    long global_reloc_symbol_LU_0_0_25 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)global_reloc_symbol_LU_0_0_25;
                    c.HI = (uint)(global_reloc_symbol_LU_0_0_25 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    // Starting from the head's link, the first node's bottom edge is placed at +10
                    // plus the offset. Each later node's top edge is placed at +34 minus the
                    // offset. One colour pair on each dims by 16.
                    c.V1 = r.ReadU16((c.A1 + 10));
                    c.A0 = r.ReadU8((c.A1 + 18));
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16;
                    r.WriteU16((c.A1 + 46), (ushort)c.V1);
                    r.WriteU16((c.A1 + 34), (ushort)c.V1);
                    r.WriteU8((c.A1 + 18), (byte)c.A0);
                    r.WriteU8((c.A1 + 6), (byte)c.A0);
                }
                else
                {
                    c.V0 = r.ReadU16((c.S0 + 130));
                    c.V1 = r.ReadU16((c.S0 + 134));
                    c.V0 = c.V0 + 8;
                    long global_reloc_symbol_LU_0_0_26 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)global_reloc_symbol_LU_0_0_26;
                    c.HI = (uint)(global_reloc_symbol_LU_0_0_26 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = r.ReadU16((c.A1 + 34));
                    c.A0 = r.ReadU8((c.A1 + 41));
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16;
                    r.WriteU16((c.A1 + 22), (ushort)c.V1);
                    r.WriteU16((c.A1 + 10), (ushort)c.V1);
                    r.WriteU8((c.A1 + 41), (byte)c.A0);
                    r.WriteU8((c.A1 + 29), (byte)c.A0);
                }
                c.A1 = r.ReadU32((c.A1));
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // Until the counter reaches 8, the call ends at L32. At 8, L29 resets it and advances the
        // step.
        c.V1 = r.ReadU16((c.S0 + 134));
        c.V0 = 8;
        if (c.V1 != c.V0)
        {
            goto L32;
        }
        L29:
        c.V0 = r.ReadU16((c.S0 + 44));
        r.WriteU16((c.S0 + 134), (ushort)0);
        c.V0 = c.V0 + 1;
        L30:
        r.WriteU16((c.S0 + 44), (ushort)c.V0);
        goto L32;
        L31: 
        c.V1 = r.ReadU32((c.S0 + 100));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At = c.At + c.V0;
        r.WriteU16((c.At + 28702), (ushort)0);
        c.V0 = r.ReadU16((c.S0 + 134));
        c.V0 = c.V0 + 1;
        r.WriteU16((c.S0 + 134), (ushort)c.V0);
        c.V1 = r.ReadU16((c.S0 + 134));
        c.V0 = r.ReadU16((c.S0 + 48));
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 2149311804;
            DestroyEntity_rno0(c, m);
        }
        L32:
        c.RA = r.ReadU32((c.SP + 72));
        c.S3 = r.ReadU32((c.SP + 68));
        c.S2 = r.ReadU32((c.SP + 64));
        c.S1 = r.ReadU32((c.SP + 60));
        c.S0 = r.ReadU32((c.SP + 56));
        c.SP = (uint)(c.SP + 80);
        return;
    }
}
