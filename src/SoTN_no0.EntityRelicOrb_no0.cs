/*
 * EntityRelicOrb_no0 runs one frame of an entity's behaviour, with the entity pointer in A0 and
 * its current step in the u16 at +44. For steps below 10 the step selects a code address from a
 * table at 0x801C0000 + 5164, and the matching block below runs; any address that is not matched
 * goes through Dispatcher.Call. Most blocks edit a chain of 52-byte records starting at
 * 0x80086FEC. The record index lives in entity +100, and each record links to the next through its
 * first word. Many blocks finish in a shared tail (L19 to L22) that blinks the entity and animates
 * further records in the chain. Timers at +124, +128, +130 and +134 carry state from one frame to
 * the next.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_no0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Opens an 80-byte frame, saves registers that are overwritten below, and keeps the entity
        // pointer in S1.
        c.SP -= 80; mem.WriteU32(c.SP + 52, c.S1); c.S1 = c.A0;
        mem.WriteU32(c.SP + 72, c.RA); mem.WriteU32(c.SP + 68, c.S5);
        mem.WriteU32(c.SP + 64, c.S4); mem.WriteU32(c.SP + 60, c.S3);
        mem.WriteU32(c.SP + 56, c.S2); mem.WriteU32(c.SP + 48, c.S0);
        // V0 is the entity's u16 at +48 and V1 is the step at +44; bit 15 of +48 is masked off to
        // give the index kept in S4.
        c.V0 = mem.ReadU16(c.S1 + 48); c.V1 = mem.ReadU16(c.S1 + 44);
        // Step 0 passes straight through and looks up table entry 0.
        if (c.V1 == 0)
        {
            c.S4 = (uint)(c.V0 & 0x7FFF);
        } else
        {
            c.S4 = (uint)(c.V0 & 0x7FFF);
            // Steps 5 and above jump to L0 with V0 already holding step < 10.
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0) { c.V0 = (c.V1 < 10) ? 1u : 0u; goto L0; }
            c.V0 = (c.V1 < 10) ? 1u : 0u;
            // For steps 1 to 4, a nonzero byte at +72 forces the step to 5 and reloads V1. When
            // the byte is zero the step is left unchanged.
            c.V0 = mem.ReadU8(c.S1 + 72);
            if (c.V0 == 0) { c.V0 = 5; } else
            { c.V0 = 5; mem.WriteU16(c.S1 + 44, (ushort)(c.V0)); c.V1 = mem.ReadU16(c.S1 + 44); }
        }
        c.V0 = (c.V1 < 10) ? 1u : 0u;
        // Steps 10 and above skip the table and run only the shared tail at L19.
        L0:
        if (c.V0 == 0) { c.V0 = c.V1 << 2; goto L19; }
        // Each table entry is 4 bytes, so step 3 reads the word at 0x801C0000 + 5164 + 12.
        c.V0 = c.V1 << 2; c.At = 0x801C0000u; c.At += c.V0; c.V0 = mem.ReadU32(c.At + 5164);
        uint subCall = (uint)((c.V0));
        // Compares the loaded address against the addresses of the blocks in this method through a
        // binary split on its value, so these blocks run inline without a dispatch.
        if (subCall <= 2149362360)
        {
            if (subCall <= 2149361536)
            {
                if (subCall == 2149360976) goto L1;
                if (subCall == 2149361440) goto L5;
                if (subCall == 2149361536) goto L6;
            }
            else
            {
                if (subCall == 2149361984) goto L10;
                if (subCall == 2149362184) goto L11;
                if (subCall == 2149362360) goto L12;
            }
        }
        else if (subCall <= 2149363968)
        {
            if (subCall == 2149362736) goto L16;
            if (subCall == 2149363088) goto L19;
            if (subCall == 2149363968) goto L24;
        }
        else if (subCall <= 2149364672)
        {
            if (subCall == 2149364196) goto L25;
            if (subCall == 2149364672) goto L27;
        }
        else
        {
            if (subCall == 2149364888) goto L28;
            if (subCall == 2149365148) goto L31;
        }
        // Any other address is called through the dispatcher, and this method then returns without
        // running its own epilogue.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        // L1 is the set-up block.
        L1:
        c.V0 = c.S4 & 0xFFFFu; c.At = 0x80090000u; c.At += c.V0;
        // If bit 0 of the byte at 0x80097964 + index is set, the entity is destroyed at L17
        // instead.
        c.V0 = mem.ReadU8(c.At + 31076); c.V0 = c.V0 & 1; if (c.V0 != 0) { goto L17; }
        // S0 starts at 0 and is used below as the slot counter.
        c.A0 = 0x80180000u; c.A0 += 2672; c.S0 = 0u; c.RA = 2149361024u; InitializeEntity_no0(c, m);
        // S5 points to a table of 31 u16 slots at 0x801DF54C. A zero entry means the slot is free.
        c.S5 = 0x801E0000u; c.S5 -= 2740;
        c.V0 = c.S0 << 16;
        // Looks for the first zero slot. Each pass doubles S0 as a byte offset through the << 16
        // and >> 15 pair and stops at the first zero entry or after slot 30.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15); c.V0 = c.V0 + c.S5; c.V0 = mem.ReadU16(c.V0);
            // Finding a zero leaves S0 as the free slot index and jumps to L2.
            if (c.V0 == 0) { c.V0 = c.S0 + 1; goto L2; } c.V0 = c.S0 + 1; c.S0 = c.V0;
            c.V0 = c.V0 << 16; c.V0 = (uint)((int)c.V0 >> 16); c.V0 = ((int)c.V0 < 31) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
        L2:
        c.V0 = c.S0 << 16; c.S3 = (uint)((int)c.V0 >> 16); c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
        // With no free slot the step is reset to 0 and the method returns, so the set-up is tried
        // again on the next frame.
        if (c.V0 == 0) { c.A0 = 4; } else
        {
            // Calls the function pointer at 0x80040000 − 14408 with A0 = 4 and A1 = 7. Its 16-bit
            // result is the index of the first record in a chain.
            c.A0 = 4; c.V0 = 0x80040000u; c.V0 = mem.ReadU32(c.V0 - 14408); c.A1 = 7; c.RA = 2149361124u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16; c.S2 = (uint)((int)c.V0 >> 16); c.V0 = 4294967295u;
            if (c.S2 != c.V0) { c.V1 = 0x00800000; goto L3; }
            c.V1 = 0x00800000;
        }
        mem.WriteU16(c.S1 + 44, (ushort)(0)); goto L23;
        L3:
        c.V0 = mem.ReadU32(c.S1 + 52); mem.WriteU32(c.S1 + 100, c.S2); mem.WriteU16(c.S1 + 140, (ushort)(c.S0));
        c.V0 = c.V0 | c.V1; mem.WriteU32(c.S1 + 52, c.V0);
        // Claims the slot by writing 16 into its entry. The slot stays non-zero from then on, and
        // L5 writes 16 into it again each frame.
        c.V0 = c.S3 << 1; c.V0 = c.V0 + c.S5; c.V1 = 16; mem.WriteU16(c.V0, (ushort)(c.V1));
        // Reads two u16 values at offsets 8 and 10 of the 16-byte entry index × 16 in the table
        // pointed to by 0x80040000 − 14256. It passes them with the slot index to the function
        // pointer at 0x80040000 − 14292.
        c.V1 = 0x80040000u; c.V1 = mem.ReadU32(c.V1 - 14256); c.V0 = c.S4 << 4; c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 8); c.A1 = mem.ReadU16(c.V0 + 10); c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14292); c.A2 = c.S3; c.RA = 2149361232u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The shifts and adds multiply the record index by 52: ((3r << 2) + r) << 2 = 52r. Record
        // 5 therefore lies at 0x80086FEC + 260.
        c.V0 = c.S2 << 1; c.V0 = c.V0 + c.S2; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2; c.V1 = 0x80080000u; c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0) { c.A3 = 0; } else
        {
            // The per-record values come from the slot index. For slot 9, 9 & 7 = 1 gives 16, so
            // T0 = 17 and A1 = 31; 9 & 24 = 8 gives 16, so A0 = 0x91 and V1 = 159; T1 is 9 + 464 =
            // 473.
            c.A3 = 0; c.T3 = 8; c.T2 = 26; c.T1 = c.S0 + 464;
            c.V1 = (uint)(c.S0);
            c.V0 = c.V1 & 7;
            c.V0 = c.V0 << 4; c.T0 = c.V0 | 1; c.A1 = c.V0 | 15; c.V1 = c.V1 & 24;
            c.V1 = c.V1 << 1; c.A0 = (uint)(c.V1 | 0x81); c.V1 = c.V1 | 143;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Only the first record gets these fields and the value 6 at +50. Each later
                // record gets 8 at +50.
                if (c.A3 == 0) { c.V0 = 6; }
                else { c.V0 = 6; mem.WriteU16(c.A2 + 50, (ushort)(c.T3)); goto L4; }
                mem.WriteU16(c.A2 + 26, (ushort)(c.T2)); mem.WriteU16(c.A2 + 14, (ushort)(c.T1));
                mem.WriteU8(c.A2 + 36, (byte)(c.T0)); mem.WriteU8(c.A2 + 12, (byte)(c.T0));
                mem.WriteU8(c.A2 + 48, (byte)(c.A1)); mem.WriteU8(c.A2 + 24, (byte)(c.A1));
                mem.WriteU8(c.A2 + 25, (byte)(c.A0)); mem.WriteU8(c.A2 + 13, (byte)(c.A0));
                mem.WriteU8(c.A2 + 49, (byte)(c.V1)); mem.WriteU8(c.A2 + 37, (byte)(c.V1));
                mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
                // Every record in the chain gets 126 at +38. The walk stops at the first record
                // whose link word is zero.
                L4:
                c.V0 = 126; mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
                c.A2 = mem.ReadU32(c.A2); if (c.A2 == 0) break; c.A3 = c.A3 + 1;
            }
            c.A3 = c.A3 + 1;
        }
        // Sets +4 to 0x8000, +12 to 16384, the countdown at +144 to 64 and the step at +148 to
        // −512. The step counter is not advanced here.
        c.V0 = 4294934528u; mem.WriteU16(c.S1 + 4, (ushort)(c.V0));
        c.V0 = 16384; mem.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 64; mem.WriteU16(c.S1 + 144, (ushort)(c.V0));
        c.V0 = 4294966784u; mem.WriteU32(c.S1 + 148, c.V0); goto L19;
        L5:
        c.V0 = mem.ReadU32(c.S1 + 12); c.V1 = mem.ReadU16(c.S1 + 144); c.A0 = mem.ReadU32(c.S1 + 148);
        c.V1 = c.V1 - 1; c.V0 = c.V0 + c.A0; mem.WriteU16(c.S1 + 144, (ushort)(c.V1));
        c.V1 = c.V1 & 0xFFFFu;
        // When the countdown reaches 0 it reloads to 64 and the step's sign flips. With −512, +12
        // falls by 32768 over 64 frames and then rises by the same amount.
        if (c.V1 != 0) { mem.WriteU32(c.S1 + 12, c.V0); } else
        {
            mem.WriteU32(c.S1 + 12, c.V0); c.V0 = mem.ReadU32(c.S1 + 148);
            c.V1 = 64; mem.WriteU16(c.S1 + 144, (ushort)(c.V1)); c.V0 = 0 - c.V0;
            mem.WriteU32(c.S1 + 148, c.V0);
        }
        // MoveEntity_no0 runs after +12 has been updated.
        c.RA = 2149361504u; MoveEntity_no0(c, m);
        // Writes 16 again into the slot entry whose index was saved at +140.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140);
        c.V1 = 16; c.V0 = c.V0 << 1; c.At = 0x801E0000u; c.At = c.At + c.V0;
        mem.WriteU16(c.At - 2740, (ushort)(c.V1)); goto L19;
        L6:
        c.S0 = c.S4 & 0xFFFFu; c.A0 = c.S0; c.V0 = 0x80040000u; c.V0 = mem.ReadU32(c.V0 - 14264);
        c.A1 = 8192; c.RA = 2149361564u; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.S0 < 22) ? 1u : 0u;
        if (c.V0 != 0) { c.A0 = c.SP + 32; } else
        {
            c.A0 = c.SP + 32; c.V0 = (c.S0 < 20) ? 1u : 0u;
            if (c.V0 == 0) { c.A1 = 0; goto L7; }
            c.A1 = 0; c.At = 0x80090000u; c.At = c.At + c.S0; c.V0 = mem.ReadU8(c.At + 31076);
            c.V0 = c.V0 ^ 2; c.At = 0x80090000u; c.At = c.At + c.S0;
            mem.WriteU8(c.At + 31076, (byte)(c.V0));
        }
        c.A1 = 0;
        L7:
        c.A2 = 0; c.A3 = 0; c.V0 = mem.ReadU32(c.S1 + 52); c.V1 = 65536;
        c.V0 = c.V0 | c.V1; mem.WriteU32(c.S1 + 52, c.V0); c.V0 = 256;
        mem.WriteU16(c.SP + 34, (ushort)(c.V0)); c.V0 = 64; mem.WriteU16(c.SP + 36, (ushort)(c.V0));
        c.V0 = 16; mem.WriteU16(c.SP + 32, (ushort)(0)); mem.WriteU16(c.SP + 38, (ushort)(c.V0));
        c.RA = 2149361680u; SoTN_main.ClearImage(c, m);
        // Walks exactly 3 records from the chain head, following link words without a null check.
        c.A3 = 0; c.T0 = 16; c.A0 = 128; c.V1 = mem.ReadU32(c.S1 + 100); c.A1 = 167;
        c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2; c.V1 = 0x80080000u; c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Record 0 gets fixed fields: 6 at +7, 160 at +10, 240 at +24, 417 at +14, 510 at +38,
            // 16 at +8, +26 and +25, and 8 at +50.
            if (c.A3 != 0) { c.V0 = 3; }
            else
            {
                c.V0 = 3; c.V0 = 6; mem.WriteU8(c.A2 + 7, (byte)(c.V0)); c.V0 = 160;
                mem.WriteU16(c.A2 + 10, (ushort)(c.V0)); c.V0 = 240; mem.WriteU8(c.A2 + 24, (byte)(c.V0));
                c.V0 = 417; mem.WriteU16(c.A2 + 14, (ushort)(c.V0)); c.V0 = 510; mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
                c.V0 = 8; mem.WriteU16(c.A2 + 26, (ushort)(c.T0)); mem.WriteU16(c.A2 + 8, (ushort)(c.T0));
                mem.WriteU8(c.A2 + 12, (byte)(0)); mem.WriteU8(c.A2 + 13, (byte)(0));
                mem.WriteU8(c.A2 + 25, (byte)(c.T0)); goto L9;
            }
            // Records 1 and 2 get 3 at +7. Their four x values at +8/+20/+32/+44 are set to 128
            // and their four y values at +10/+22/+34/+46 to 167, and their colour bytes are
            // cleared.
            mem.WriteU8(c.A2 + 7, (byte)(c.V0)); c.V0 = 1; mem.WriteU16(c.A2 + 44, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 32, (ushort)(c.A0)); mem.WriteU16(c.A2 + 20, (ushort)(c.A0)); mem.WriteU16(c.A2 + 8, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 46, (ushort)(c.A1)); mem.WriteU16(c.A2 + 34, (ushort)(c.A1));
            mem.WriteU16(c.A2 + 22, (ushort)(c.A1)); mem.WriteU16(c.A2 + 10, (ushort)(c.A1));
            mem.WriteU8(c.A2 + 40, (byte)(0)); mem.WriteU8(c.A2 + 28, (byte)(0)); mem.WriteU8(c.A2 + 16, (byte)(0)); mem.WriteU8(c.A2 + 4, (byte)(0));
            mem.WriteU8(c.A2 + 41, (byte)(0)); mem.WriteU8(c.A2 + 29, (byte)(0)); mem.WriteU8(c.A2 + 17, (byte)(0)); mem.WriteU8(c.A2 + 5, (byte)(0));
            mem.WriteU8(c.A2 + 42, (byte)(0)); mem.WriteU8(c.A2 + 30, (byte)(0)); mem.WriteU8(c.A2 + 18, (byte)(0));
            // Record 1 sets the third byte of each colour triple (+6, +18, +30, +42) to 128, while
            // record 2 sets the second byte (+5, +17, +29, +41). Both then get 509 at +38 and 17
            // at +50.
            if (c.A3 != c.V0)
            {
                mem.WriteU8(c.A2 + 6, (byte)(0));
            }
            else
            {
                mem.WriteU8(c.A2 + 6, (byte)(0)); mem.WriteU8(c.A2 + 42, (byte)(c.A0)); mem.WriteU8(c.A2 + 30, (byte)(c.A0));
                mem.WriteU8(c.A2 + 18, (byte)(c.A0)); mem.WriteU8(c.A2 + 6, (byte)(c.A0)); goto L8;
            }
            mem.WriteU8(c.A2 + 41, (byte)(c.A0)); mem.WriteU8(c.A2 + 29, (byte)(c.A0)); mem.WriteU8(c.A2 + 17, (byte)(c.A0)); mem.WriteU8(c.A2 + 5, (byte)(c.A0));
            L8:
            c.V0 = 509; mem.WriteU16(c.A2 + 38, (ushort)(c.V0)); c.V0 = 17;
            L9:
            mem.WriteU16(c.A2 + 50, (ushort)(c.V0)); c.A2 = mem.ReadU32(c.A2); c.A3 = c.A3 + 1;
            c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        } while (c.V0 != 0);
        // Advances the step by one through L15.
        c.V0 = mem.ReadU16(c.S1 + 44); c.V0 = c.V0 + 1; goto L15;
        L10:
        c.S0 = 0;
        c.S3 = 0x80080000u; c.S3 = c.S3 - 4124; c.V0 = c.S3; c.A0 = 0x80180000u;
        // A0 is the start of the first zero-terminated byte sequence, read as a pointer from
        // 0x80181B3C. SP+40 is a u16 that the called routine updates.
        c.A0 = mem.ReadU32(c.A0 + 6972); c.A3 = 3071; mem.WriteU16(c.SP + 40, (ushort)(0));
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU8(c.V0, (byte)(0)); c.A3 = c.A3 - 1;
            if ((int)c.A3 < 0) break;
            c.V0 = c.V0 + 1;
        }
        c.V0 = c.V0 + 1; mem.WriteU16(c.SP + 40, (ushort)(0)); c.S2 = c.S4 << 4;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each nonzero byte calls the routine at 2149360156 with A1 = SP+40, A2 = buffer and
            // A3 = 192. The routine's return value becomes the next read pointer.
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 != 0) { c.A1 = c.SP + 40; } else
            {
                // The first zero byte switches to a second sequence, found through the word at
                // table entry index × 16. The second zero byte ends the loop, with S0 acting as
                // the has-switched flag.
                c.A1 = c.SP + 40; if (c.S0 != 0) { c.S0 = 1; break; }
                c.S0 = 1; c.V0 = 0x80040000u; c.V0 = mem.ReadU32(c.V0 - 14256); c.V0 = c.S2 + c.V0;
                c.A0 = mem.ReadU32(c.V0); continue;
            }
            c.A2 = c.S3; c.A3 = 192; c.RA = 2149362104u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149360156u); c.A0 = c.V0;
        }
        // Passes the filled buffer to LoadTPage with 256, 384 and 16 as stack arguments.
        c.A0 = c.S3; c.A1 = 0; c.A2 = 0; c.A3 = 0; c.V0 = 256;
        mem.WriteU32(c.SP + 16, c.V0); c.V0 = 384; mem.WriteU32(c.SP + 20, c.V0);
        c.V0 = 16; mem.WriteU32(c.SP + 24, c.V0); c.RA = 2149362156u;
        SoTN_main.LoadTPage(c, m);
        // Clears the counter at +124, saves the final u16 at SP+40 into +126, and advances the
        // step.
        c.V0 = mem.ReadU16(c.S1 + 44); mem.WriteU16(c.S1 + 124, (ushort)(0)); c.V1 = mem.ReadU16(c.SP + 40);
        c.V0 = c.V0 + 1; mem.WriteU16(c.S1 + 126, (ushort)(c.V1)); mem.WriteU16(c.S1 + 44, (ushort)(c.V0)); goto L19;
        L11:
        c.V1 = mem.ReadU32(c.S1 + 100); c.A3 = 0; c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.At = 0x80080000u;
        c.At = c.At + c.V0; c.A2 = mem.ReadU32(c.At + 28652);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Record 1 moves +22 by −4 and +46 by +2, and moves +32 by −3 and +44 by +3. Record 2
            // moves +22 by −2, +46 by +4, +8 by −3 and +20 by +3.
            if (c.A3 == 0)
            {
                c.A0 = mem.ReadU16(c.A2 + 22); c.A1 = mem.ReadU16(c.A2 + 46); c.V0 = mem.ReadU16(c.A2 + 32);
                c.V1 = mem.ReadU16(c.A2 + 44); c.A0 = c.A0 - 4; c.A1 = c.A1 + 2;
                c.V0 = c.V0 - 3; c.V1 = c.V1 + 3; mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 44, (ushort)(c.V1));
            }
            else
            {
                c.A0 = mem.ReadU16(c.A2 + 22); c.A1 = mem.ReadU16(c.A2 + 46); c.V0 = mem.ReadU16(c.A2 + 8);
                c.V1 = mem.ReadU16(c.A2 + 20); c.A0 = c.A0 - 2; c.A1 = c.A1 + 4;
                c.V0 = c.V0 - 3; c.V1 = c.V1 + 3; mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 20, (ushort)(c.V1));
            }
            // The new y values are copied so that +10 matches +22 and +34 matches +46.
            mem.WriteU16(c.A2 + 22, (ushort)(c.A0)); mem.WriteU16(c.A2 + 10, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 46, (ushort)(c.A1)); mem.WriteU16(c.A2 + 34, (ushort)(c.A1));
            c.A2 = mem.ReadU32(c.A2); c.A3 = c.A3 + 1; c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        } while (c.V0 != 0); goto L14;
        // L12 animates records 1 to 3 using the counter k at +124.
        L12:
        c.A3 = 0; c.A2 = 0x92490000u; c.A1 = mem.ReadU16(c.S1 + 124);
        // V1 = 12(k+1) and A0 = 120k. The multiply by 0x92492493, the add, the shift and the sign
        // correction divide A0 by 7. For k = 3, 360 / 7 gives 51.
        c.A2 = c.A2 | 9363; c.V0 = c.A1 + 1; c.V1 = c.V0 << 1; c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2; c.A0 = c.A1 << 4; c.A0 = c.A0 - c.A1; c.A0 = c.A0 << 3;
        long product = (long)(int)(c.A0) * (long)(int)(c.A2);
        c.LO = (uint)(product); c.HI = (uint)(product >> 32);
        // T1 = 128 − 12(k+1) and T0 = 128 + 12(k+1). For k = 0 these are 116 and 140; for k = 7
        // they are 32 and 224.
        c.V0 = 128; c.T1 = c.V0 - c.V1; c.T0 = c.V1 + 128; c.V1 = mem.ReadU32(c.S1 + 100);
        c.A1 = c.A1 << 1; c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.At = 0x80080000u; c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 28652); c.V0 = c.HI; c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2); c.A0 = (uint)((int)c.A0 >> 31); c.A0 = c.V0 - c.A0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The first record gets +32 = 104 + A0 and +44 = 152 − A0, with T1 in +20 and T0 in
            // +8. Its y values come from the u16 tables at 0x80181B50 and 0x80181B40 indexed by k,
            // plus 167.
            if (c.A3 != 0) { c.V0 = c.A0 + 104; }
            else
            {
                c.V0 = c.A0 + 104; mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                c.V0 = 152; c.V0 = c.V0 - c.A0; mem.WriteU16(c.A2 + 20, (ushort)(c.T1));
                mem.WriteU16(c.A2 + 8, (ushort)(c.T0)); mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                // The byte at +42 loses 16 each frame and is copied to +30.
                c.At = 0x80180000u; c.At = c.At + c.A1; c.V0 = mem.ReadU16(c.At + 6992);
                c.V0 = c.V0 + 167; mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 10, (ushort)(c.V0)); c.V0 = mem.ReadU8(c.A2 + 42);
                c.At = 0x80180000u; c.At = c.At + c.A1; c.V1 = mem.ReadU16(c.At + 6976);
                c.V0 = c.V0 - 16; c.V1 = c.V1 + 167; mem.WriteU8(c.A2 + 42, (byte)(c.V0));
                mem.WriteU8(c.A2 + 30, (byte)(c.V0)); goto L13;
            }
            // The later records mirror the first: +8 = 104 + A0, +20 = 152 − A0, +44 = T1 and +32
            // = T0. Their y values come from tables at 0x80181B60 and 0x80181B70, and +17 (copied
            // to +5) loses 16.
            mem.WriteU16(c.A2 + 8, (ushort)(c.V0)); c.V0 = 152; c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.A2 + 20, (ushort)(c.V0)); mem.WriteU16(c.A2 + 44, (ushort)(c.T1));
            mem.WriteU16(c.A2 + 32, (ushort)(c.T0)); c.At = 0x80180000u; c.At = c.At + c.A1;
            c.V0 = mem.ReadU16(c.At + 7008); c.V0 = c.V0 + 167; mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 10, (ushort)(c.V0)); c.V0 = mem.ReadU8(c.A2 + 17);
            c.At = 0x80180000u; c.At = c.At + c.A1; c.V1 = mem.ReadU16(c.At + 7024);
            c.V0 = c.V0 - 16; c.V1 = c.V1 + 167; mem.WriteU8(c.A2 + 17, (byte)(c.V0));
            mem.WriteU8(c.A2 + 5, (byte)(c.V0));
            L13:
            mem.WriteU16(c.A2 + 46, (ushort)(c.V1)); mem.WriteU16(c.A2 + 34, (ushort)(c.V1));
            c.A2 = mem.ReadU32(c.A2); c.A3 = c.A3 + 1; c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        } while (c.V0 != 0);
        L14:
        c.V0 = mem.ReadU16(c.S1 + 124); c.V1 = 8; c.V0 = c.V0 + 1; mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = c.V0 & 0xFFFFu; if (c.V0 != c.V1) goto L19;
        c.V0 = mem.ReadU16(c.S1 + 44); mem.WriteU16(c.S1 + 124, (ushort)(0)); c.V0 = c.V0 + 1;
        L15:
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0)); goto L19;
        L16:
        c.V1 = mem.ReadU32(c.S1 + 100); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 0x80080000u; c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1; c.V1 = mem.ReadU16(c.S1 + 126); c.V0 = 128;
        mem.WriteU16(c.A2 + 50, (ushort)(0)); c.V0 = c.V0 - c.V1; mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
        // While +124 stays below 97 the shared tail runs. When it reaches 97 the entity is
        // destroyed.
        c.V0 = mem.ReadU16(c.S1 + 124); c.V0 = c.V0 + 1; mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 124); c.V0 = (c.V0 < 97) ? 1u : 0u;
        if (c.V0 != 0) goto L19;
        L17:
        c.A0 = c.S1; c.RA = 2149362840u; DestroyEntity_no0(c, m); goto L23;
        L18:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = 26; mem.WriteU16(c.A2 + 26, (ushort)(c.V0)); c.V0 = 433; mem.WriteU16(c.A2 + 14, (ushort)(c.V0));
        c.V0 = 16; mem.WriteU8(c.A2 + 48, (byte)(c.V0)); mem.WriteU8(c.A2 + 24, (byte)(c.V0));
        c.V0 = 80; mem.WriteU8(c.A2 + 25, (byte)(c.V0)); mem.WriteU8(c.A2 + 13, (byte)(c.V0));
        c.V0 = 96; mem.WriteU8(c.A2 + 36, (byte)(0)); mem.WriteU8(c.A2 + 12, (byte)(0));
        mem.WriteU8(c.A2 + 49, (byte)(c.V0)); mem.WriteU8(c.A2 + 37, (byte)(c.V0));
        // The x offset comes from the u16 table at 0x80181B80, indexed by the low 3 bits of the
        // counter at +130. The record spans entity x (+2) plus that offset, ±6.
        c.V1 = mem.ReadU16(c.S1 + 130); c.S0 = mem.ReadU16(c.S1 + 2); c.V1 = c.V1 & 7;
        c.V1 = c.V1 << 1; c.At = 0x80180000u; c.At = c.At + c.V1; c.V0 = mem.ReadU16(c.At + 7040);
        c.V0 = c.S0 + c.V0; c.A0 = c.V0 - 6; c.V0 = c.V0 + 6;
        mem.WriteU16(c.A2 + 32, (ushort)(c.A0)); mem.WriteU16(c.A2 + 8, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 44, (ushort)(c.V0)); mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
        // The y values use entity y (+6) plus the table at 0x80181B90 at the same index, ±6. All
        // colour bytes become 128.
        c.S0 = mem.ReadU16(c.S1 + 6); c.At = 0x80180000u; c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 7056); c.V0 = 128; mem.WriteU8(c.A2 + 40, (byte)(c.V0));
        mem.WriteU8(c.A2 + 28, (byte)(c.V0)); mem.WriteU8(c.A2 + 16, (byte)(c.V0)); mem.WriteU8(c.A2 + 4, (byte)(c.V0));
        mem.WriteU8(c.A2 + 41, (byte)(c.V0)); mem.WriteU8(c.A2 + 29, (byte)(c.V0)); mem.WriteU8(c.A2 + 17, (byte)(c.V0)); mem.WriteU8(c.A2 + 5, (byte)(c.V0));
        mem.WriteU8(c.A2 + 42, (byte)(c.V0)); mem.WriteU8(c.A2 + 30, (byte)(c.V0));
        c.V1 = c.S0 + c.V1; c.A0 = c.V1 - 6; c.V1 = c.V1 + 6;
        mem.WriteU16(c.A2 + 22, (ushort)(c.A0)); mem.WriteU16(c.A2 + 10, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 46, (ushort)(c.V1)); mem.WriteU16(c.A2 + 34, (ushort)(c.V1));
        mem.WriteU8(c.A2 + 18, (byte)(c.V0)); mem.WriteU8(c.A2 + 6, (byte)(c.V0));
        c.V0 = 127; mem.WriteU16(c.A2 + 38, (ushort)(c.V0)); c.V0 = 55;
        mem.WriteU8(c.A2 + 19, (byte)(0)); mem.WriteU16(c.A2 + 50, (ushort)(c.V0)); goto L20;
        L19:
        c.V0 = mem.ReadU16(c.S1 + 44); c.V0 = (c.V0 < 2) ? 1u : 0u;
        if (c.V0 == 0) goto L22;
        // Calls BlinkItem_no0 with the entity and the u16 at 0x80040000 − 13928.
        c.A1 = 0x80040000u; c.A1 = mem.ReadU16(c.A1 - 13928); c.A0 = c.S1; c.RA = 2149363124u;
        BlinkItem_no0(c, m); c.V0 = mem.ReadU32(c.S1 + 100); c.A3 = 2;
        // Follows 3 links from the head, since A3 runs from 2 down to −1, to reach record 3.
        c.V1 = c.V0 << 1; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u; c.V0 = c.V0 + 28652; c.A2 = c.V1 + c.V0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2); c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        // While the countdown at +128 is nonzero it is only decremented (L21).
        c.V0 = mem.ReadU16(c.S1 + 128);
        if (c.V0 != 0) { c.A3 = 0; goto L21; }
        c.A3 = 0; c.V1 = 8;
        // Checks up to 4 records from record 3 for one whose +50 equals 8 and fills the first one
        // found through L18.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A2 + 50);
            if (c.V0 == c.V1) { c.A3 = c.A3 + 1; goto L18; }
            c.A3 = c.A3 + 1; c.A2 = mem.ReadU32(c.A2); c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
        } while (c.V0 != 0);
        L20:
        c.V0 = mem.ReadU16(c.S1 + 130); c.V1 = 4; mem.WriteU16(c.S1 + 128, (ushort)(c.V1));
        c.V0 = c.V0 + 1; mem.WriteU16(c.S1 + 130, (ushort)(c.V0)); goto L22;
        L21:
        c.V0 = mem.ReadU16(c.S1 + 128); c.V0 = c.V0 - 1; mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
        L22:
        c.V0 = mem.ReadU32(c.S1 + 100); c.A3 = 2; c.V1 = c.V0 << 1; c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u; c.V0 = c.V0 + 28652; c.A2 = c.V1 + c.V0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2); c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0) { c.A3 = 8; } else
        {
            c.A3 = 8;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50);
                // Records whose +50 is 8 are skipped. Every other record is moved and faded.
                if (c.V0 != c.A3)
                {
                    c.V0 = mem.ReadU8(c.A2 + 19); c.V0 = c.V0 & 3;
                    // When (+19 & 3) is nonzero, the y values at +22 and +46 drop by 1 and their
                    // old values go to +10 and +34. On the fourth frames the record also narrows
                    // and moves up by 2.
                    if (c.V0 != 0)
                    {
                        c.V1 = mem.ReadU16(c.A2 + 22); c.A0 = mem.ReadU16(c.A2 + 46);
                        c.V0 = c.V1 - 1; mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                        c.V0 = c.A0 - 1; mem.WriteU16(c.A2 + 10, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 46, (ushort)(c.V0)); mem.WriteU16(c.A2 + 34, (ushort)(c.A0));
                    }
                    else
                    {
                        // On those frames +46 drops by 2 (copied to +34), +32 grows by 1 and +44
                        // shrinks by 1, and the old values move to +8 and +20.
                        c.V0 = mem.ReadU16(c.A2 + 46); c.V1 = mem.ReadU16(c.A2 + 32); c.A0 = mem.ReadU16(c.A2 + 44);
                        c.V0 = c.V0 - 2; mem.WriteU16(c.A2 + 46, (ushort)(c.V0)); mem.WriteU16(c.A2 + 34, (ushort)(c.V0));
                        c.V0 = c.V1 + 1; mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                        c.V0 = c.A0 - 1; mem.WriteU16(c.A2 + 8, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 44, (ushort)(c.V0)); mem.WriteU16(c.A2 + 20, (ushort)(c.A0));
                    }
                    // Each byte of the three colour triples loses 6 and is copied to the other
                    // records' triples. The age byte at +19 then increases.
                    c.V1 = mem.ReadU8(c.A2 + 40); c.A0 = mem.ReadU8(c.A2 + 41);
                    c.V0 = mem.ReadU8(c.A2 + 19); c.V1 = c.V1 - 6; c.V0 = c.V0 + 1;
                    mem.WriteU8(c.A2 + 19, (byte)(c.V0)); c.V0 = mem.ReadU8(c.A2 + 42); c.A1 = mem.ReadU8(c.A2 + 19);
                    c.A0 = c.A0 - 6; mem.WriteU8(c.A2 + 40, (byte)(c.V1)); mem.WriteU8(c.A2 + 28, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 16, (byte)(c.V1)); mem.WriteU8(c.A2 + 4, (byte)(c.V1)); mem.WriteU8(c.A2 + 41, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 29, (byte)(c.A0)); mem.WriteU8(c.A2 + 17, (byte)(c.A0)); mem.WriteU8(c.A2 + 5, (byte)(c.A0));
                    c.V0 = c.V0 - 6; c.A1 = (c.A1 < 17) ? 1u : 0u; mem.WriteU8(c.A2 + 42, (byte)(c.V0));
                    mem.WriteU8(c.A2 + 30, (byte)(c.V0)); mem.WriteU8(c.A2 + 18, (byte)(c.V0));
                    if (c.A1 != 0) { mem.WriteU8(c.A2 + 6, (byte)(c.V0)); }
                    else { mem.WriteU8(c.A2 + 6, (byte)(c.V0)); mem.WriteU16(c.A2 + 50, (ushort)(c.A3)); }
                }
                c.A2 = mem.ReadU32(c.A2);
            } while (c.A2 != 0);
        }
        L23:
        c.RA = mem.ReadU32(c.SP + 72); c.S5 = mem.ReadU32(c.SP + 68); c.S4 = mem.ReadU32(c.SP + 64);
        c.S3 = mem.ReadU32(c.SP + 60); c.S2 = mem.ReadU32(c.SP + 56); c.S1 = mem.ReadU32(c.SP + 52);
        c.S0 = mem.ReadU32(c.SP + 48); c.SP += 80;
        return;
        L24:
        c.A0 = 0x80180000u; c.A0 += 2672; c.RA = 2149363984u; InitializeEntity_no0(c, m);
        // Sets bit 0x10000 and toggles bit 0x8000000 in +52. If +48 is 0 it defaults to 96, which
        // becomes the lifetime tested in L31.
        c.V1 = 65536; c.V0 = mem.ReadU32(c.S0 + 52); c.A0 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1; c.V1 = 134217728; c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0) { mem.WriteU32(c.S0 + 52, c.V0); }
        else { mem.WriteU32(c.S0 + 52, c.V0); c.V0 = 96; mem.WriteU16(c.S0 + 48, (ushort)(c.V0)); }
        // Asks the same allocator for a chain with A1 = 3. A result of −1 resets the step to 0 and
        // returns.
        c.A0 = 4; c.V0 = 0x80040000u; c.V0 = mem.ReadU32(c.V0 - 14408); c.A1 = 3;
        c.RA = 2149364048u; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16; c.A0 = (uint)((int)c.V0 >> 16); c.V0 = 4294967295u;
        if (c.A0 != c.V0) { c.V0 = c.A0 << 1; } else
        {
            c.V0 = c.A0 << 1; mem.WriteU16(c.S0 + 44, (ushort)(0)); goto L32;
        }
        // Stores the record index in +100, sets bit 0x800000, and marks every record in the chain
        // with 8 at +50.
        c.V0 = c.V0 + c.A0; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.A0; c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u; c.V1 = c.V1 + 28652; c.A1 = c.V0 + c.V1; c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 0x00800000; mem.WriteU32(c.S0 + 100, c.A0); c.V0 = c.V0 | c.V1;
        if (c.A1 == 0) { mem.WriteU32(c.S0 + 52, c.V0); }
        else
        {
            mem.WriteU32(c.S0 + 52, c.V0); c.V0 = 8;
            do { ZalriVel.Runtime.Interrupts.Poll(c, m); mem.WriteU16(c.A1 + 50, (ushort)(c.V0)); c.A1 = mem.ReadU32(c.A1); } while (c.A1 != 0);
        }
        // The pointer at +124 gives two header bytes: the first goes to +128 and the second to
        // +130. The pointer then moves past them.
        c.A0 = mem.ReadU32(c.S0 + 124); c.V0 = mem.ReadU8(c.A0); mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 124); c.V1 = mem.ReadU8(c.A0 + 1); c.V0 = c.V0 + 2;
        mem.WriteU32(c.S0 + 124, c.V0); mem.WriteU16(c.S0 + 130, (ushort)(c.V1)); goto L32;
        L25:
        c.A0 = c.SP + 32; c.A1 = 0; c.A2 = 0; c.V0 = 384; mem.WriteU16(c.SP + 34, (ushort)(c.V0));
        c.V0 = 64; mem.WriteU16(c.SP + 32, (ushort)(0)); mem.WriteU16(c.SP + 36, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 130); c.A3 = 0; mem.WriteU16(c.SP + 38, (ushort)(c.V0));
        c.RA = 2149364244u; SoTN_main.ClearImage(c, m);
        c.V1 = mem.ReadU32(c.S0 + 100); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 0x80080000u; c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0) { c.A2 = 0; } else
        {
            c.A2 = 0; c.A0 = 128;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The head record is centred on the entity: +8 = x − w/2 and +10 = y − h/2. For x
                // = 100 and w = 32, +8 is 84. Its bytes +24/+25 take w and h.
                if (c.A2 != 0) { c.V0 = 3; }
                else
                {
                    c.V0 = 3; c.V0 = 6; mem.WriteU8(c.A1 + 7, (byte)(c.V0)); c.V0 = 16; mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 128); c.V1 = mem.ReadU16(c.S0 + 2); c.V0 = c.V0 >> 1; c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 8, (ushort)(c.V1)); c.V0 = mem.ReadU16(c.S0 + 130); c.V1 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU8(c.A1 + 12, (byte)(0)); mem.WriteU8(c.A1 + 13, (byte)(c.A0)); c.V0 = c.V0 >> 1; c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 10, (ushort)(c.V1)); c.V0 = mem.ReadU8(c.S0 + 128); mem.WriteU8(c.A1 + 24, (byte)(c.V0));
                    c.V1 = mem.ReadU8(c.S0 + 130); c.V0 = 417; mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
                    c.V0 = 509; mem.WriteU16(c.A1 + 38, (ushort)(c.V0)); c.V0 = 8; mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                    mem.WriteU8(c.A1 + 25, (byte)(c.V1)); goto L26;
                }
                // Each later record spans x − w/2 − 4 to x + w/2 + 4, which is 80 to 120 in the
                // same example. All of its colour bytes are cleared first.
                mem.WriteU8(c.A1 + 7, (byte)(c.V0)); c.V1 = mem.ReadU16(c.S0 + 128); c.V0 = mem.ReadU16(c.S0 + 2);
                c.V1 = c.V1 >> 1; c.V0 = c.V0 - c.V1; c.V0 = c.V0 - 4; mem.WriteU16(c.A1 + 32, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 8, (ushort)(c.V0)); c.V1 = mem.ReadU16(c.S0 + 128); c.V0 = mem.ReadU16(c.S0 + 2);
                mem.WriteU8(c.A1 + 40, (byte)(0)); mem.WriteU8(c.A1 + 28, (byte)(0)); mem.WriteU8(c.A1 + 16, (byte)(0)); mem.WriteU8(c.A1 + 4, (byte)(0));
                mem.WriteU8(c.A1 + 41, (byte)(0)); mem.WriteU8(c.A1 + 29, (byte)(0)); mem.WriteU8(c.A1 + 17, (byte)(0)); mem.WriteU8(c.A1 + 5, (byte)(0));
                mem.WriteU8(c.A1 + 42, (byte)(0)); mem.WriteU8(c.A1 + 30, (byte)(0)); mem.WriteU8(c.A1 + 18, (byte)(0)); mem.WriteU8(c.A1 + 6, (byte)(0));
                c.V1 = c.V1 >> 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 + 4; mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 20, (ushort)(c.V0)); c.V0 = 1;
                // Record 1 sits at y − h/2 − 4 and lights the third byte of each colour triple.
                // Other records sit at y + h/2 + 4 and light the second byte.
                if (c.A2 == c.V0)
                {
                    c.V1 = mem.ReadU16(c.S0 + 130); c.V0 = mem.ReadU16(c.S0 + 6); mem.WriteU8(c.A1 + 42, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 30, (byte)(c.A0)); mem.WriteU8(c.A1 + 18, (byte)(c.A0)); mem.WriteU8(c.A1 + 6, (byte)(c.A0));
                    c.V1 = c.V1 >> 1; c.V0 = c.V0 - c.V1; c.V0 = c.V0 - 4;
                }
                else
                {
                    c.V1 = mem.ReadU16(c.S0 + 130); c.V0 = mem.ReadU16(c.S0 + 6); mem.WriteU8(c.A1 + 41, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 29, (byte)(c.A0)); mem.WriteU8(c.A1 + 17, (byte)(c.A0)); mem.WriteU8(c.A1 + 5, (byte)(c.A0));
                    c.V1 = c.V1 >> 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 + 4;
                }
                // Every later record gets the same y in all four pairs, along with 508 at +38 and
                // 17 at +50.
                mem.WriteU16(c.A1 + 46, (ushort)(c.V0)); mem.WriteU16(c.A1 + 34, (ushort)(c.V0)); mem.WriteU16(c.A1 + 22, (ushort)(c.V0)); mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
                c.V0 = 508; mem.WriteU16(c.A1 + 38, (ushort)(c.V0)); c.V0 = 17;
                L26:
                mem.WriteU16(c.A1 + 50, (ushort)(c.V0)); c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0) break;
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // Advances the step through L30.
        c.V0 = mem.ReadU16(c.S0 + 44); c.V0 = c.V0 + 1; goto L30;
        L27:
        c.V0 = mem.ReadU16(c.S0 + 128); c.V1 = mem.ReadU16(c.S0 + 130); c.V0 = c.V0 >> 1;
        long product1 = (long)(int)(c.V0) * (long)(int)(c.V1); c.LO = (uint)(product1); c.HI = (uint)(product1 >> 32);
        c.S2 = 0x80080000u; c.S2 = c.S2 - 4124; c.S1 = c.S2; c.A0 = mem.ReadU32(c.S0 + 124); c.A2 = 0;
        c.V0 = c.LO;
        // When the product is 0 or negative, nothing is zeroed.
        if ((int)c.V0 <= 0) { mem.WriteU16(c.SP + 40, (ushort)(0)); }
        else
        {
            mem.WriteU16(c.SP + 40, (ushort)(0));
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU8(c.S1, (byte)(0)); c.V0 = mem.ReadU16(c.S0 + 128); c.V1 = mem.ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1; long product2 = (long)(int)(c.V0) * (long)(int)(c.V1);
                c.LO = (uint)(product2); c.HI = (uint)(product2 >> 32); c.A2 = c.A2 + 1;
                c.V0 = c.LO; c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1; c.S1 = c.S2;
        }
        // Reads bytes from the data after the header. A 0 ends the loop.
        c.S3 = 1;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 == 0) { c.A1 = 0; break; }
            c.A1 = 0;
            // A byte of 1 restarts the output at the buffer plus w × 8, clears SP+40 and moves to
            // the next byte.
            if (c.V0 != c.S3) { c.A1 = c.SP + 40; } else
            {
                c.A1 = c.SP + 40; c.V0 = mem.ReadU16(c.S0 + 128); c.A0 = c.A0 + 1;
                mem.WriteU16(c.SP + 40, (ushort)(0)); c.V0 = c.V0 << 3; c.S1 = c.S2 + c.V0; continue;
            }
            // Any other byte calls the routine at 2149360156 with the output pointer and w/2. That
            // routine returns the next read position.
            c.A3 = mem.ReadU16(c.S0 + 128); c.A2 = c.S1; c.A3 = c.A3 >> 1; c.RA = 2149364832u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149360156u); c.A0 = c.V0;
        }
        // Loads the buffer through LoadTPage with 384, w and h as stack arguments, then advances
        // the step through L29.
        c.A0 = c.S2; c.V0 = 384; mem.WriteU32(c.SP + 16, c.V0); c.V0 = mem.ReadU16(c.S0 + 128);
        c.A2 = 0; mem.WriteU32(c.SP + 20, c.V0); c.V0 = mem.ReadU16(c.S0 + 130); c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.V0); c.RA = 2149364880u;
        SoTN_main.LoadTPage(c, m); goto L29;
        L28:
        c.V0 = mem.ReadU16(c.S0 + 134); c.V1 = mem.ReadU32(c.S0 + 100); c.V0 = c.V0 + 1; mem.WriteU16(c.S0 + 134, (ushort)(c.V0));
        c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2;
        c.At = 0x80080000u; c.At = c.At + c.V0; c.A1 = mem.ReadU32(c.At + 28652);
        if (c.A1 == 0) { c.A2 = 0; } else
        {
            c.A2 = 0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A2 == 0)
                {
                    // Computes (h + 8) × k / 8, rounded toward zero. With h = 16 and k = 3 this is
                    // 24 × 3 / 8 = 9. The head record's lower y values (+46, +34) become +10 plus
                    // that amount, and its byte +18 (copied to +6) loses 16.
                    c.V0 = mem.ReadU16(c.S0 + 130); c.V1 = mem.ReadU16(c.S0 + 134); c.V0 = c.V0 + 8;
                    long product7 = (long)(int)(c.V0) * (long)(int)(c.V1); c.LO = (uint)(product7); c.HI = (uint)(product7 >> 32);
                    c.V0 = c.LO; if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
                    c.V0 = (uint)((int)c.V0 >> 3); c.V1 = mem.ReadU16(c.A1 + 10); c.A0 = mem.ReadU8(c.A1 + 18);
                    c.V1 = c.V1 + c.V0; c.A0 = c.A0 - 16; mem.WriteU16(c.A1 + 46, (ushort)(c.V1));
                    mem.WriteU16(c.A1 + 34, (ushort)(c.V1)); mem.WriteU8(c.A1 + 18, (byte)(c.A0)); mem.WriteU8(c.A1 + 6, (byte)(c.A0));
                } else
                {
                    // Later records move their upper y values (+22, +10) to +34 minus the same
                    // amount, and lose 16 from +41 (copied to +29).
                    c.V0 = mem.ReadU16(c.S0 + 130); c.V1 = mem.ReadU16(c.S0 + 134); c.V0 = c.V0 + 8;
                    long product9 = (long)(int)(c.V0) * (long)(int)(c.V1); c.LO = (uint)(product9); c.HI = (uint)(product9 >> 32);
                    c.V0 = c.LO; if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
                    c.V0 = (uint)((int)c.V0 >> 3); c.V1 = mem.ReadU16(c.A1 + 34); c.A0 = mem.ReadU8(c.A1 + 41);
                    c.V1 = c.V1 - c.V0; c.A0 = c.A0 - 16; mem.WriteU16(c.A1 + 22, (ushort)(c.V1));
                    mem.WriteU16(c.A1 + 10, (ushort)(c.V1)); mem.WriteU8(c.A1 + 41, (byte)(c.A0)); mem.WriteU8(c.A1 + 29, (byte)(c.A0));
                }
                c.A1 = mem.ReadU32(c.A1); if (c.A1 == 0) break; c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // After 8 frames the counter is cleared and the step advances.
        c.V1 = mem.ReadU16(c.S0 + 134); c.V0 = 8; if (c.V1 != c.V0) goto L32;
        L29:
        c.V0 = mem.ReadU16(c.S0 + 44); mem.WriteU16(c.S0 + 134, (ushort)(0)); c.V0 = c.V0 + 1;
        L30:
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0)); goto L32;
        L31:
        c.V1 = mem.ReadU32(c.S0 + 100); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.At = 0x80080000u; c.At = c.At + c.V0;
        mem.WriteU16(c.At + 28702, (ushort)(0)); c.V0 = mem.ReadU16(c.S0 + 134); c.V0 = c.V0 + 1;
        // Counts +134 up each frame. The entity is destroyed once the count exceeds +48; with the
        // default of 96, that happens on frame 97.
        mem.WriteU16(c.S0 + 134, (ushort)(c.V0)); c.V1 = mem.ReadU16(c.S0 + 134); c.V0 = mem.ReadU16(c.S0 + 48);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0) { c.A0 = c.S0; c.RA = 2149365236u; DestroyEntity_no0(c, m); }
        L32:
        c.RA = mem.ReadU32(c.SP + 72); c.S3 = mem.ReadU32(c.SP + 68); c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60); c.S0 = mem.ReadU32(c.SP + 56); c.SP += 80;
        return;
    }
}
