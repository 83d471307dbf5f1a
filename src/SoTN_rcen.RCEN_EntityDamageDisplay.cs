/*
 * Spawns entities from level layout entries and runs an entity that draws a number as a chain of
 * 52-byte records. Every method works only through CpuContext registers and a stack frame it
 * carves out of emulated memory, and it restores the saved S registers and RA before returning.
 * The layout path works in three steps: the vertical check tests an entry's y against a window
 * around a global value, picks a 188-byte entity slot from the entry's byte index, and hands the
 * slot and entry to CreateEntityFromLayout. The display entity splits a 14-bit value into decimal
 * digits and asks a function pointer for records. It then fills one record per digit, and on later
 * calls reshapes the records, moves the entity and counts a timer down until the entity is
 * destroyed. The range checks first pass through widescreen pre-hooks that can replace them.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// Takes the entity pointer in A0 and keeps it in S0. Halfword +44 is the step and +46 the
    /// substep: step 0 decodes the digits and lays out the records, step 1 animates them and counts
    /// down, and any other step returns without doing anything.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityDamageDisplay(CpuContext c, IMemory m)
    {
        PSMemory ps_mem = (PSMemory)m;
        // The 32-byte frame holds S0 at 16, S1 at 20, S2 at 24 and RA at 28. Every exit path must
        // reach label_return so these are restored.
        c.SP -= 32;
        ps_mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps_mem.WriteU32(c.SP + 28, c.RA);
        ps_mem.WriteU32(c.SP + 24, c.S2);
        ps_mem.WriteU32(c.SP + 20, c.S1);
        // While +136 is nonzero, words 0 and 4 are reloaded from globals on every call. Adding
        // 0xFFF00000 to the second word wraps to subtracting 0x100000.
        c.V0 = ps_mem.ReadU16(c.S0 + 136);
        c.V1 = 0xFFF00000 /* 4293918720 */;
        if(c.V0 != 0)
        {
            c.V0 = 0x80070000 /* 2147942400 */;
            c.V0 = ps_mem.ReadU32(c.V0 + 13272);
            ps_mem.WriteU32(c.S0, c.V0);
            c.V0 = 0x80070000 /* 2147942400 */;
            c.V0 = ps_mem.ReadU32(c.V0 + 13276);
            c.V0 = c.V0 + c.V1;
            ps_mem.WriteU32(c.S0 + 4, c.V0);
        }
        c.V1 = ps_mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)(0x1 /* 1 */);
        if(c.V1 != 0)
        {
            if(c.V1 == c.V0)
            {
                // 0xFFFF is the addend label_fade uses, so the 16-bit timer drops by one per call.
                c.V0 = 0x0000FFFF /* 65535 */;
                goto label_fade;
            }
            c.V0 = 0x0000FFFF /* 65535 */;
            goto label_return;
        }

        // Substep 9 can only be reached through the increment at the end of step 0. On failure it
        // takes nine calls (substeps 0 to 8) without records before this destroy.
        c.V1 = ps_mem.ReadU16(c.S0 + 46);
        c.V0 = 0x9 /* 9 */;
        if(c.V1 == c.V0)                    goto label_destroy;
        // S1 is the parameter word from +48. Its low 14 bits are the value and bits 14 and 15 are
        // flags. S2 points at the digit counter at +126.
        c.S1 = ps_mem.ReadU16(c.S0 + 48);
        c.S2 = c.S0 + 126;
        if(c.V1 == 0)
        {
            // Only substep 0 makes this call, resets the step and decodes digits. Retries with
            // later substeps go straight to label_layout, so the counters are not bumped twice.
            c.A0 = 0x80180000 /* 2149056512 */;
            c.A0 = c.A0 + 1368;
            c.RA = 0x801A1A50;
            Dispatcher.Call(c, m, 0x801A4594);
            c.V1 = c.S1 & 65535;
            c.V0 = 0xC000 /* 49152 */;
            ps_mem.WriteU16(c.S0 + 44, (ushort)(0x0 /* 0 */));
            // A parameter of exactly 0xC000 (both flags set, value zero) skips decoding and
            // reserves only the one extra record below.
            if(c.V1 != c.V0)
            {
                ulong product;
                // Multiplying by 0x10624DD3 and shifting HI right by 6 divides the 14-bit value by
                // 1000. A1 is the thousands digit, 0 to 16.
                c.V0 = 0x10620000 /* 274857984 */;
                c.V0 = c.V0 | 19923;
                c.A2 = c.S1 & 16383;
                product = (ulong)c.A2 * c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 6;
                c.A1 = c.A0 & 65535;
                c.V0 = c.A1 << 5;
                // The +126 counter counts digits from the first nonzero one, and +124 counts
                // records to request. Both grow together for significant digits.
                if(c.A1 != 0)
                {
                    c.V0 = ps_mem.ReadU16(c.S0 + 124);
                    c.V1 = ps_mem.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    ps_mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                    ps_mem.WriteU16(c.S0 + 126, (ushort)(c.V1));
                    c.V0 = c.A1 << 5;
                }
                // The shifts build A1*1000 as ((31*A1)*4 + A1)*8, so T0 becomes the value mod
                // 1000.
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 3;
                c.T0 = c.A2 - c.V0;
                // 0x51EB851F with HI shifted right by 5 divides by 100, giving the hundreds digit.
                c.V1 = 0x51EB0000 /* 1374355456 */;
                c.V1 = c.V1 | 34079;
                c.V0 = c.T0 & 65535;
                product = (ulong)c.V0 * c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                ps_mem.WriteU8(c.S0 + 128, (byte)(c.A0));
                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;
                c.V0 = c.A0 & 65535;
                // A zero hundreds digit still counts if an earlier digit already bumped +126,
                // which keeps inner zeros.
                if(c.V0 == 0)
                {
                    c.V0 = ps_mem.ReadU16(c.S0 + 126);
                }
                if(c.V0 != 0)
                {
                    c.V0 = ps_mem.ReadU16(c.S0 + 124);
                    c.V1 = ps_mem.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    ps_mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                    ps_mem.WriteU16(c.S0 + 126, (ushort)(c.V1));
                }
                // ((3*d)*8 + d)*4 is 100*d, so T0 becomes the remainder below 100.
                c.V1 = c.A0 & 65535;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.T0 = c.T0 - c.V0;
                // 0xCCCCCCCD with HI shifted right by 3 divides by 10, giving the tens digit.
                c.V1 = 0xCCCC0000 /* 3435921408 */;
                c.V1 = c.V1 | 52429;
                c.V0 = c.T0 & 65535;
                product = (ulong)c.V0 * c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                ps_mem.WriteU8(c.S0 + 129, (byte)(c.A0));
                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;
                c.V0 = c.A0 & 65535;
                if(c.V0 == 0)
                {
                    c.V0 = ps_mem.ReadU16(c.S2);
                }
                if(c.V0 != 0)
                {
                    c.V0 = ps_mem.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + 1;
                    ps_mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                    c.V0 = ps_mem.ReadU16(c.S2);
                    c.V0 = c.V0 + 1;
                    ps_mem.WriteU16(c.S2, (ushort)(c.V0));
                }
                // The ones digit is counted on every decoding pass, even for value 0, so at least
                // one digit record is requested.
                c.V0 = ps_mem.ReadU16(c.S0 + 124);
                c.V1 = c.A0 & 65535;
                ps_mem.WriteU8(c.S0 + 130, (byte)(c.A0));
                c.V0 = c.V0 + 1;
                ps_mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                // (d*4 + d)*2 is 10*d, so T0 is left with the ones digit.
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.T0 = c.T0 - c.V0;
                c.V1 = ps_mem.ReadU16(c.S2);
                c.V0 = c.S1 & 16384;
                c.V1 = c.V1 + 1;
                ps_mem.WriteU16(c.S2, (ushort)(c.V1));
                // For example, value 291 stores bytes 0, 2, 9, 1 at +128..+131, and starting from
                // zero both +124 and +126 end at 3.
                ps_mem.WriteU8(c.S0 + 131, (byte)(c.T0));
                if(c.V0 == 0)                    goto label_layout;
            }
            // This is reached with bit 0x4000 set or a parameter of exactly 0xC000. It reserves
            // one record for the prefix the loop fills first.
            c.V0 = ps_mem.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + 1;
            ps_mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
        }

        // Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = the record count.
        // The 16-bit result is sign-extended. Zero leaves the step at 0, so the call is retried
        // until substep 9.
        label_layout:
        c.V0 = 0x80040000 /* 2147745792 */;
        c.V0 = ps_mem.ReadU32(c.V0 - 14408);
        c.A1 = ps_mem.ReadU16(c.S0 + 124);
        c.A0 = (uint)(0x4 /* 4 */);
        c.RA = 0x801A1BD8;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = c.A0 << 1;
        if(c.A0 != 0)
        {
            // (3*i*4 + i)*4 is 52*i, so A3 is the first record at 0x80086FEC plus 52 per index.
            // Records chain through the word at offset 0 until a zero pointer.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000 /* 2148007936 */;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.T2 = (uint)(0x0 /* 0 */);
            c.V0 = ps_mem.ReadU32(c.S0 + 52);
            c.V1 = 0x800000 /* 8388608 */;
            // The index is kept at +100 so the animate step can find the chain again. Bit 0x800000
            // is set in the flag word at +52.
            ps_mem.WriteU32(c.S0 + 100, c.A0);
            c.A0 = (uint)(0x4 /* 4 */);
            c.V0 = c.V0 | c.V1;
            ps_mem.WriteU32(c.S0 + 52, c.V0);
            c.V1 = ps_mem.ReadU16(c.S2);
            c.V0 = ps_mem.ReadU16(c.S2);
            // A0 = 4 - digit count is the first significant digit within +128..+131. T0 = -2*count
            // is the first x offset, which grows by 4 per digit; for 291 the loop reads +129..+131
            // at offsets -6, -2 and 2.
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            c.T0 = 0u - c.V0;
            if(c.A3 != 0)
            {
                // T5 holds both flag bits and V1 holds only 0x4000. T2 counts records handled, so
                // the first pass sees V0 == 0.
                c.T5 = c.S1 & 49152;
                c.T1 = (uint)(0x4A /* 74 */);
                c.A2 = (uint)(0x52 /* 82 */);
                c.T3 = (uint)(0x5 /* 5 */);
                c.T4 = 0xFFFFFFF0 /* 4294967280 */;
                c.V1 = c.S1 & 16384;
                c.V0 = c.T2 & 65535;

                while(true)
                {
                    Interrupts.Poll(c, m);
                    // The first record takes the prefix branch. Incrementing T2 sends every later
                    // pass down the digit path.
                    if(c.V0 == 0)
                    {
                        c.V0 = (uint)(0xC000 /* 49152 */);
                        c.T2 = c.T2 + 1;
                        // With both flags set, the prefix gets bytes 67/89 and 74/82, halfwords 11
                        // and 5 at +28/+30, and offset (0, -16).
                        if(c.T5 == c.V0)
                        {
                            c.V0 = (uint)(0x43 /* 67 */);
                            ps_mem.WriteU8(c.A3 + 36, (byte)(c.V0));
                            ps_mem.WriteU8(c.A3 + 12, (byte)(c.V0));
                            c.V0 = (uint)(0x59 /* 89 */);
                            ps_mem.WriteU8(c.A3 + 48, (byte)(c.V0));
                            ps_mem.WriteU8(c.A3 + 24, (byte)(c.V0));
                            c.V0 = (uint)(0xB /* 11 */);
                            ps_mem.WriteU8(c.A3 + 25, (byte)(c.T1));
                            ps_mem.WriteU8(c.A3 + 13, (byte)(c.T1));
                            ps_mem.WriteU8(c.A3 + 49, (byte)(c.A2));
                            ps_mem.WriteU8(c.A3 + 37, (byte)(c.A2));
                            ps_mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                            ps_mem.WriteU16(c.A3 + 30, (ushort)(c.T3));
                            ps_mem.WriteU16(c.A3 + 16, (ushort)(0x0 /* 0 */));
                            ps_mem.WriteU16(c.A3 + 18, (ushort)(c.T4));
                            goto label_slot_done;
                        }
                        c.V0 = (uint)(0x20 /* 32 */);
                        // Without bit 0x4000 there is no prefix. A3 is not advanced here, so the
                        // same record is filled as the first digit on the next pass.
                        if(c.V1 == 0)                    goto label_next_slot;
                        // With only bit 0x4000 set, the prefix gets bytes 32/66 and 74/82,
                        // halfwords 17 and 5 at +28/+30, and offset (0, -24).
                        ps_mem.WriteU8(c.A3 + 36, (byte)(c.V0));
                        ps_mem.WriteU8(c.A3 + 12, (byte)(c.V0));
                        c.V0 = (uint)(0x42 /* 66 */);
                        ps_mem.WriteU8(c.A3 + 48, (byte)(c.V0));
                        ps_mem.WriteU8(c.A3 + 24, (byte)(c.V0));
                        c.V0 = (uint)(0x11 /* 17 */);
                        ps_mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                        c.V0 = 0xFFFFFFE8 /* 4294967272 */;
                        ps_mem.WriteU8(c.A3 + 25, (byte)(c.T1));
                        ps_mem.WriteU8(c.A3 + 13, (byte)(c.T1));
                        ps_mem.WriteU8(c.A3 + 49, (byte)(c.A2));
                        ps_mem.WriteU8(c.A3 + 37, (byte)(c.A2));
                        ps_mem.WriteU16(c.A3 + 30, (ushort)(c.T3));
                        ps_mem.WriteU16(c.A3 + 16, (ushort)(0x0 /* 0 */));
                        ps_mem.WriteU16(c.A3 + 18, (ushort)(c.V0));
                        goto label_slot_done;
                    }

                    // A digit record is placed at x offset T0 and y offset -16. Its +28/+30 pair
                    // is 23/0 without bit 0x4000, or 3/5 with it.
                    ps_mem.WriteU16(c.A3 + 16, (ushort)(c.T0));
                    ps_mem.WriteU16(c.A3 + 18, (ushort)(c.T4));
                    if(c.V1 == 0)
                    {
                        c.V0 = (uint)(0x17 /* 23 */);
                        ps_mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                        ps_mem.WriteU16(c.A3 + 30, (ushort)(0x0 /* 0 */));
                    }
                    else
                    {
                        c.V0 = (uint)(0x3 /* 3 */);
                        ps_mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                        ps_mem.WriteU16(c.A3 + 30, (ushort)(c.T3));
                    }
                    // A nonzero digit d writes 8d+24 and 8d+30, so d = 2 gives 40 and 46. Zero
                    // writes 104 and 110.
                    c.V0 = c.A0 & 65535;
                    c.V0 = c.S0 + c.V0;
                    c.V0 = ps_mem.ReadU8(c.V0 + 128);
                    if(c.V0 != 0)
                    {
                        c.V0 = c.V0 << 3;
                        c.A1 = c.V0 + 24;
                        c.V0 = c.V0 + 30;
                        ps_mem.WriteU8(c.A3 + 36, (byte)(c.A1));
                        ps_mem.WriteU8(c.A3 + 12, (byte)(c.A1));
                    }
                    else
                    {
                        c.V0 = (uint)(0x68 /* 104 */);
                        ps_mem.WriteU8(c.A3 + 36, (byte)(c.V0));
                        ps_mem.WriteU8(c.A3 + 12, (byte)(c.V0));
                        c.V0 = (uint)(0x6E /* 110 */);
                    }
                    ps_mem.WriteU8(c.A3 + 48, (byte)(c.V0));
                    ps_mem.WriteU8(c.A3 + 24, (byte)(c.V0));
                    c.T0 = c.T0 + 4;
                    c.A0 = c.A0 + 1;
                    c.V0 = (uint)(0x40 /* 64 */);
                    ps_mem.WriteU8(c.A3 + 25, (byte)(c.V0));
                    ps_mem.WriteU8(c.A3 + 13, (byte)(c.V0));
                    c.V0 = (uint)(0x49 /* 73 */);
                    ps_mem.WriteU8(c.A3 + 49, (byte)(c.V0));
                    ps_mem.WriteU8(c.A3 + 37, (byte)(c.V0));

                    // Every filled record, prefix or digit, gets 26, 504 and 8 at +26, +38 and +50
                    // before the chain moves to its next pointer.
                    label_slot_done:
                    c.V0 = (uint)(0x1A /* 26 */);
                    ps_mem.WriteU16(c.A3 + 26, (ushort)(c.V0));
                    c.V0 = (uint)(0x1F8 /* 504 */);
                    ps_mem.WriteU16(c.A3 + 38, (ushort)(c.V0));
                    c.V0 = (uint)(0x8 /* 8 */);
                    ps_mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
                    c.A3 = ps_mem.ReadU32(c.A3);

                    label_next_slot:
                    if(c.A3 == 0)                    break;
                    c.V0 = c.T2 & 65535;
                }
            }
            // On success the step becomes 1 and the timer at +132 starts at 64. The substep is
            // cleared here and then becomes 1 from the increment below.
            c.V0 = ps_mem.ReadU16(c.S0 + 44);
            c.V1 = (uint)(0x40 /* 64 */);
            ps_mem.WriteU16(c.S0 + 46, (ushort)(0x0 /* 0 */));
            ps_mem.WriteU16(c.S0 + 132, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            ps_mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        }
        // This runs whether or not records were obtained, so failed attempts advance the substep
        // toward 9.
        c.V0 = ps_mem.ReadU16(c.S0 + 46);
        c.V0 = c.V0 + 1;
        ps_mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
        goto label_return;

        // The 16-bit timer drops by one and the entity is destroyed when it reaches 0, so a timer
        // of 64 lasts 64 step-1 calls. The low bit of A0 equals the new timer's parity.
        label_fade:
        c.V1 = ps_mem.ReadU16(c.S0 + 132);
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        ps_mem.WriteU16(c.S0 + 132, (ushort)(c.V0));
        c.V0 = c.V0 & 65535;
        if(c.V0 != 0)                    goto label_animate;

        label_destroy:
        c.A0 = c.S0;
        c.RA = 0x801A1DF4;
        DestroyEntity_rcen(c, m);
        goto label_return;

        label_animate:
        c.V1 = ps_mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000 /* 2148007936 */;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        // The U16 table at 0x80180E68 is indexed by (((+48 >> 13) & 6) | parity) * 2. The flags
        // pick a pair of entries and the parity alternates between them on each call; the chosen
        // value goes to +14 of each record.
        c.V1 = ps_mem.ReadU16(c.S0 + 48);
        c.V0 = c.A0 & 1;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 6;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000 /* 2149056512 */;
        c.At = c.At + c.V0;
        c.T0 = ps_mem.ReadU16(c.At + 3688);
        c.V0 = (uint)(0x4 /* 4 */);
        // V1 is 2 or 6 when bit 0x4000 is set, and 0 or 4 otherwise.
        if(c.V1 != 0 && c.V1 != c.V0)
        {
            if(c.A3 != 0)
            {
                c.T1 = (uint)(0xFFFF /* 65535 */);
                do
                {
                    Interrupts.Poll(c, m);
                    // While the timer is 60 or more, both sizes at +28/+30 grow by 1. From 56 to
                    // 59 they shrink by 1 (0xFFFF is -1 in 16 bits). So after four calls up and
                    // four down they are back to their start values.
                    c.V1 = ps_mem.ReadU16(c.S0 + 132);
                    c.V0 = (uint)(c.V1 < 60 ? 1 : 0);
                    if(c.V0 == 0)
                    {
                        c.V0 = ps_mem.ReadU16(c.A3 + 28);
                        c.V1 = ps_mem.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        ps_mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                        ps_mem.WriteU16(c.A3 + 30, (ushort)(c.V1));
                    }
                    else
                    {
                        c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
                        if(c.V0 == 0)
                        {
                            c.V0 = ps_mem.ReadU16(c.A3 + 28);
                            c.V1 = ps_mem.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                            ps_mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                            ps_mem.WriteU16(c.A3 + 30, (ushort)(c.V1));
                        }
                    }
                    // Base x is entity +2 plus record +16, and base y is entity +6 plus record
                    // +18. Pairs at +8/+10 and +20/+22 take y minus the height, pairs at +32/+34
                    // and +44/+46 take y plus the height, and x is taken minus or plus the width.
                    c.V1 = ps_mem.ReadU16(c.S0 + 2);
                    c.A2 = ps_mem.ReadU16(c.S0 + 6);
                    c.V0 = ps_mem.ReadU16(c.A3 + 16);
                    c.A1 = ps_mem.ReadU16(c.A3 + 28);
                    c.A0 = ps_mem.ReadU16(c.A3 + 28);
                    c.V1 = c.V1 + c.V0;
                    c.A1 = c.V1 - c.A1;
                    c.A0 = c.A0 + c.V1;
                    c.V0 = ps_mem.ReadU16(c.A3 + 18);
                    c.V1 = ps_mem.ReadU16(c.A3 + 30);
                    ps_mem.WriteU16(c.A3 + 14, (ushort)(c.T0));
                    ps_mem.WriteU16(c.A3 + 32, (ushort)(c.A1));
                    ps_mem.WriteU16(c.A3 + 8, (ushort)(c.A1));
                    ps_mem.WriteU16(c.A3 + 44, (ushort)(c.A0));
                    ps_mem.WriteU16(c.A3 + 20, (ushort)(c.A0));
                    c.A2 = c.A2 + c.V0;
                    c.V0 = ps_mem.ReadU16(c.A3 + 30);
                    c.V1 = c.V1 + c.A2;
                    ps_mem.WriteU16(c.A3 + 46, (ushort)(c.V1));
                    ps_mem.WriteU16(c.A3 + 34, (ushort)(c.V1));
                    c.V0 = c.A2 - c.V0;
                    ps_mem.WriteU16(c.A3 + 22, (ushort)(c.V0));
                    ps_mem.WriteU16(c.A3 + 10, (ushort)(c.V0));
                    // For the last five timer values, 1 to 5, +50 becomes 19; otherwise it is 2.
                    c.V0 = ps_mem.ReadU16(c.S0 + 132);
                    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                    if(c.V0 != 0)
                        c.V0 = (uint)(0x13 /* 19 */);
                    else
                        c.V0 = (uint)(0x2 /* 2 */);
                    ps_mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
                    c.A3 = ps_mem.ReadU32(c.A3);
                } while(c.A3 != 0);
            }
            // When +136 is set, the entity returns before the drift below. Its position was
            // already reloaded from the globals at entry.
            c.V0 = ps_mem.ReadU16(c.S0 + 136);
            if(c.V0 != 0)                    goto label_return;
        }
        else if(c.A3 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                // In this case the width shrinks by one per call down to 3 and the height grows by
                // one per call up to 10.
                c.V0 = ps_mem.ReadU16(c.A3 + 28);
                c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                if(c.V0 == 0)
                {
                    c.V0 = ps_mem.ReadU16(c.A3 + 28);
                    c.V0 = c.V0 - 1;
                    ps_mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
                }
                c.V0 = ps_mem.ReadU16(c.A3 + 30);
                c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                if(c.V0 != 0)
                {
                    c.V0 = ps_mem.ReadU16(c.A3 + 30);
                    c.V0 = c.V0 + 1;
                    ps_mem.WriteU16(c.A3 + 30, (ushort)(c.V0));
                }
                // The top edge sits at base y - (height - 5) and the bottom at base y + 5. The top
                // pairs span x ± width, while the bottom pairs span x ± 3.
                c.A1 = ps_mem.ReadU16(c.S0 + 2);
                c.A0 = ps_mem.ReadU16(c.S0 + 6);
                c.V1 = ps_mem.ReadU16(c.A3 + 18);
                c.V0 = ps_mem.ReadU16(c.A3 + 30);
                c.A2 = ps_mem.ReadU16(c.A3 + 30);
                ps_mem.WriteU16(c.A3 + 14, (ushort)(c.T0));
                c.A0 = c.A0 + c.V1;
                c.V0 = c.V0 - 5;
                c.A0 = c.A0 - c.V0;
                c.A2 = c.A2 + c.A0;
                c.V0 = ps_mem.ReadU16(c.A3 + 16);
                c.V1 = ps_mem.ReadU16(c.A3 + 28);
                ps_mem.WriteU16(c.A3 + 22, (ushort)(c.A0));
                ps_mem.WriteU16(c.A3 + 10, (ushort)(c.A0));
                ps_mem.WriteU16(c.A3 + 46, (ushort)(c.A2));
                ps_mem.WriteU16(c.A3 + 34, (ushort)(c.A2));
                c.A1 = c.A1 + c.V0;
                c.V0 = ps_mem.ReadU16(c.A3 + 28);
                c.V1 = c.A1 + c.V1;
                ps_mem.WriteU16(c.A3 + 20, (ushort)(c.V1));
                c.V0 = c.A1 - c.V0;
                ps_mem.WriteU16(c.A3 + 8, (ushort)(c.V0));
                c.V0 = c.A1 - 3;
                c.A1 = c.A1 + 3;
                ps_mem.WriteU16(c.A3 + 32, (ushort)(c.V0));
                ps_mem.WriteU16(c.A3 + 44, (ushort)(c.A1));
                c.V0 = ps_mem.ReadU16(c.S0 + 132);
                c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                if(c.V0 != 0)
                    c.V0 = (uint)(0x13 /* 19 */);
                else
                    c.V0 = (uint)(0x2 /* 2 */);
                ps_mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
                c.A3 = ps_mem.ReadU32(c.A3);
            } while(c.A3 != 0);
        }

        // Adding 0xFFFF8000 subtracts 0x8000 from word +4 on every animated call that gets here.
        c.V0 = ps_mem.ReadU32(c.S0 + 4);
        c.V1 = 0xFFFF8000 /* 4294934528 */;
        c.V0 = c.V0 + c.V1;
        ps_mem.WriteU32(c.S0 + 4, c.V0);

        label_return:
        c.RA = ps_mem.ReadU32(c.SP + 28);
        c.S2 = ps_mem.ReadU32(c.SP + 24);
        c.S1 = ps_mem.ReadU32(c.SP + 20);
        c.S0 = ps_mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Takes the target entity in A0 and the layout entry in A1. It fills the entity's ID, table
    /// word, relative position and parameters from the entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CreateEntityFromLayout(CpuContext c, IMemory m)
    {
        PSMemory ps_mem = (PSMemory)m;
        // S1 keeps the entry pointer across DestroyEntity_rcen, because argument registers are not
        // preserved across calls.
        c.SP -= 32;
        ps_mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps_mem.WriteU32(c.SP + 20, c.S1);
        ps_mem.WriteU32(c.SP + 24, c.RA);
        c.S1 = c.A1;
        c.RA = 0x801A2078;
        DestroyEntity_rcen(c, m);
        // The low 10 bits of entry +4 become the ID at +38. That ID times 4 selects a word from
        // the table at 0x80180454, which is stored at +40.
        c.V0 = ps_mem.ReadU16(c.S1 + 4);
        c.V0 = c.V0 & 1023;
        ps_mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
        c.V0 = ps_mem.ReadU16(c.S0 + 38);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000 /* 2149056512 */;
        c.At = c.At + c.V0;
        c.V0 = ps_mem.ReadU32(c.At + 1108);
        ps_mem.WriteU32(c.S0 + 40, c.V0);
        // Entry x and y have the halfwords at 0x8007308E and 0x80073092 subtracted, with 16-bit
        // wrap.
        c.V0 = ps_mem.ReadU16(c.S1);
        c.V1 = 0x80070000 /* 2147942400 */;
        c.V1 = ps_mem.ReadU16(c.V1 + 12430);
        c.V0 = c.V0 - c.V1;
        ps_mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
        c.V0 = ps_mem.ReadU16(c.S1 + 2);
        c.V1 = 0x80070000 /* 2147942400 */;
        c.V1 = ps_mem.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 - c.V1;
        ps_mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
        // Entry +8 becomes the parameter word at +48, the same word the digit display reads its
        // value and flags from.
        c.V0 = ps_mem.ReadU16(c.S1 + 8);
        ps_mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
        // The high byte of entry +6 goes to +50, and bits 10 to 12 of entry +4 go to +104.
        c.V0 = ps_mem.ReadU16(c.S1 + 6);
        c.V0 = c.V0 >> 8;
        ps_mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.V0 = ps_mem.ReadU16(c.S1 + 4);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 7;
        ps_mem.WriteU16(c.S0 + 104, (ushort)(c.V0));
        c.RA = ps_mem.ReadU32(c.SP + 24);
        c.S1 = ps_mem.ReadU32(c.SP + 20);
        c.S0 = ps_mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// When PreHook.Run returns false, the widescreen hook stands in for the check and _Impl is
    /// skipped. Otherwise _Impl runs on the same context.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
        {
            return;
        }
        RCEN_CreateEntityWhenInVerticalRange_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
    {
        PSMemory ps_mem = (PSMemory)m;
        // Uses a 24-byte frame with RA saved at 16. A1 takes the entry pointer so A0 can carry the
        // entity slot later.
        c.SP -= 24;
        c.V1 = 0x80070000 /* 2147942400 */;
        // The window is built from the halfword at 0x80073092, the same one CreateEntityFromLayout
        // subtracts from y. The lower bound is that value minus 64, clamped to 0 when negative as
        // a 16-bit number, and the upper bound is the value plus 288. For 40 the window is 0..328;
        // for 100 it is 36..388.
        c.V1 = ps_mem.ReadU16(c.V1 + 12434);
        c.A1 = c.A0;
        ps_mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.A2 = c.V1 + 288;
        if((int)c.V0 < 0)
        {
            c.A0 = (uint)(0x0 /* 0 */);
        }

        // The entry's signed 16-bit y outside the inclusive window ends the call without creating
        // anything.
        c.V1 = (uint)(short)ps_mem.ReadU16(c.A1 + 2);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if(c.V0 != 0)                    goto label_return;
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if(c.V0 != 0)                    goto label_return;
        // Only the top three bits of entry +4 decide what happens. 0x8000 is skipped, among the
        // higher values only 0xA000 goes on, and among the lower values only 0 goes on.
        c.V0 = ps_mem.ReadU16(c.A1 + 4);
        c.V1 = c.V0 & 57344;
        c.V0 = (uint)(0x8000 /* 32768 */);
        if(c.V1 == c.V0)                    goto label_return;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if(c.V0 != 0)
        {
            c.V0 = (uint)(0xA000 /* 40960 */);
            if(c.V1 != c.V0)                    goto label_return;
            // The slot address is 0x800762D8 plus the entry's byte +6 times 188, built as ((3b*16)
            // - b)*4. With 0xA000 the slot is filled whatever it holds.
            c.V0 = ps_mem.ReadU8(c.A1 + 6);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80070000 /* 2147942400 */;
            c.V0 = c.V0 + 25304;
            c.A0 = c.A0 + c.V0;
        }
        else
        {
            if(c.V1 != 0)                    goto label_return;
            c.V1 = ps_mem.ReadU8(c.A1 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000 /* 2147942400 */;
            c.V1 = c.V1 + 25304;
            c.A0 = c.V0 + c.V1;
            // With flag 0 the slot is filled only while its +38, where CreateEntityFromLayout
            // stores the masked ID, is zero.
            c.V0 = ps_mem.ReadU16(c.A0 + 38);
            if(c.V0 != 0)                    goto label_return;
        }
        // Passes A0 = slot and A1 = entry.
        c.RA = 0x801A2228;
        RCEN_CreateEntityFromLayout(c, m);

        label_return:
        c.RA = ps_mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Uses the same pre-hook pattern with the horizontal widescreen hook. A false result skips
    /// _Impl.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
        {
            return;
        }
        RCEN_CreateEntityWhenInHorizontalRange_Impl(c, m);
    }
}
