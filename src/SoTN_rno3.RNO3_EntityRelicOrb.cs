/*
 * Runs one frame of a step machine for the entity record passed in A0. The step at +44, when below
 * 10, indexes a table of code addresses that is matched against this method's labels; steps of 10
 * or more go straight to the shared per-frame tail. Setup claims a free slot in a 31-entry u16
 * array and obtains a chain of 52-byte linked records through a function pointer, storing the
 * record index at +100 and the slot at +140. Later steps read that index back to reach the chain,
 * move and re-value its vertex fields, and render text into a scratch buffer with RNO3_BlitChar
 * before uploading it with LoadTPage. The tail at L19 and L22 refills and fades records further
 * down the chain.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno3
{
    /// <summary>
    /// Takes the entity pointer in A0 and returns no value in registers; every result is written
    /// into the entity, its record chain or global tables.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_EntityRelicOrb(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Opens an 80-byte frame whose upper slots hold RA and S0–S5, which are reloaded before
        // returning.
        c.SP = c.SP - 80;
        mem.WriteU32(c.SP + 52, c.S1);
        // S1 keeps the entity pointer for the first group of steps, because A0 is reused as an
        // argument register.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72, c.RA);
        mem.WriteU32(c.SP + 68, c.S5);
        mem.WriteU32(c.SP + 64, c.S4);
        mem.WriteU32(c.SP + 60, c.S3);
        mem.WriteU32(c.SP + 56, c.S2);
        mem.WriteU32(c.SP + 48, c.S0);
        // +48 is the parameter word; clearing bit 15 leaves S4 as an index from 0 to 32767, used
        // to reach the per-item tables.
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V1 = mem.ReadU16(c.S1 + 44);
        // Step 0 skips the override check below and goes straight to the range check and table
        // lookup.
        if (c.V1 == 0)
        {
            c.S4 = c.V0 & 32767;
        }
        else
        {
            c.S4 = c.V0 & 32767;
            // Only steps 1–4 look at the override byte at +72; steps 5 and above go directly to
            // the range check at L0.
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
                goto L0;
            }

            c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
            // A nonzero byte at +72 forces the step to 5, and V1 is reloaded so the lookup uses
            // the new value; for example, step 3 with +72 set dispatches as step 5.
            c.V0 = mem.ReadU8(c.S1 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.S1 + 44);
            }
        }

        // Only steps 0–9 have table entries; step 12, for example, gives V0 = 0 and skips to L19.
        c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
    L0:
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L19;
        }

        c.V0 = c.V1 << 2;
        // Each entry is a 4-byte code address, so the step is scaled by 4 and added to the fixed
        // base before the word at +76 is read.
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 76);
        uint tblV0 = c.V0;
        // The loaded address is compared against each label's address in binary-search order, and
        // a match jumps to that label inside this method.
        if (tblV0 <= 2149295488u)
        {
            if (tblV0 <= 2149294664u)
            {
                if (tblV0 == 2149294104u) goto L1;
                if (tblV0 == 2149294568u) goto L5;
                if (tblV0 == 2149294664u) goto L6;
            }
            else
            {
                if (tblV0 == 2149295112u) goto L10;
                if (tblV0 == 2149295312u) goto L11;
                if (tblV0 == 2149295488u) goto L12;
            }
        }
        else if (tblV0 <= 2149297108u)
        {
            if (tblV0 == 2149295864u) goto L16;
            if (tblV0 == 2149296216u) goto L19;
            if (tblV0 == 2149297108u) goto L24;
        }
        else if (tblV0 <= 2149297812u)
        {
            if (tblV0 == 2149297336u) goto L25;
            if (tblV0 == 2149297812u) goto L27;
        }
        else
        {
            if (tblV0 == 2149298028u) goto L28;
            if (tblV0 == 2149298288u) goto L31;
        }

        // An address that matches no label is handed to Dispatcher.Call, and this method then
        // returns.
        Dispatcher.Call(c, m, c.V0);
        return;

    L1:
        c.V0 = c.S4 & 65535;
        c.At = 2148073472u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 31076);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
            goto L17;
        // RNO3_InitializeEntity receives a fixed address in A0; S0 starts at 0 as the slot index
        // for the search that follows.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2264;
        c.S0 = 0;
        c.RA = 2149294152u;
        RNO3_InitializeEntity(c, m);
        // S5 points at a u16 array of 31 slots; the loop below finds the first slot that reads 0.
        c.S5 = 2149384192u;
        c.S5 = c.S5 - 23316;
        c.V0 = c.S0 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Shifting S0 left by 16 and then arithmetically right by 15 gives S0 * 2,
            // sign-extended from 16 bits, which is the slot's byte offset; slot 5 is read at S5 +
            // 10.
            c.V0 = (uint)((int)(c.V0) >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            // A zero slot ends the search, with S0 holding its index.
            if (c.V0 == 0)
            {
                c.V0 = c.S0 + 1;
                goto L2;
            }

            c.V0 = c.S0 + 1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            // If all 31 slots are nonzero, S0 reaches 31 and the loop ends without a slot.
            c.V0 = (uint)((int)(c.V0) < 31 ? 1 : 0);
            if (c.V0 == 0)
                break;
            c.V0 = c.S0 << 16;
        }

        c.V0 = c.S0 << 16;
    L2:
        c.V0 = c.S0 << 16;
        // S3 is the slot index as a signed 16-bit value; 31 means every slot was in use.
        c.S3 = (uint)((int)(c.V0) >> 16);
        c.V0 = (uint)((int)(c.S3) < 31 ? 1 : 0);
        // When no slot is free, the step at +44 is set back to 0 and the method returns through
        // L23.
        if (c.V0 == 0)
        {
            c.A0 = 4;
        }
        else
        {
            // The function pointer read from the fixed address is called with A0 = 4 and A1 = 7.
            // Its result is sign-extended from 16 bits into S2 and used below as the record index.
            c.A0 = 4;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 7;
            c.RA = 2149294252u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)(c.V0) >> 16);
            c.V0 = 4294967295u;
            // A result of -1 takes the same path as a full slot array: step 0, then return.
            if (c.S2 != c.V0)
            {
                c.V1 = 8388608;
                goto L3;
            }

            c.V1 = 8388608;
        }

        mem.WriteU16(c.S1 + 44, (ushort)(0));
        goto L23;

    L3:
        c.V0 = mem.ReadU32(c.S1 + 52);
        mem.WriteU32(c.S1 + 100, c.S2);
        mem.WriteU16(c.S1 + 140, (ushort)(c.S0));
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        // Slot S3 is filled with 16. L5 writes 16 there again every frame, so the slot reads
        // nonzero while the entity runs.
        c.V1 = 16;
        mem.WriteU16(c.V0, (ushort)(c.V1));
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14256);
        // Each item has a 16-byte entry in the table whose pointer sits at the fixed address. The
        // u16 fields at +8 and +10 of that entry become A0 and A1 for the next function-pointer
        // call, with the slot in A2.
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 8);
        c.A1 = mem.ReadU16(c.V0 + 10);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14292);
        c.A2 = c.S3;
        c.RA = 2149294360u;
        Dispatcher.Call(c, m, c.V0);
        // Computes S2 * 52 from shifts and adds: x + 2x = 3x, times 4 is 12x, plus x is 13x, times
        // 4 is 52x. Index 3 gives 156, so A2 addresses record 3 in an array of 52-byte records.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0)
        {
            c.A3 = 0;
        }
        else
        {
            c.A3 = 0;
            c.T3 = 8;
            c.T2 = 26;
            // Per-slot values: T1 = slot + 464; T0 and A1 are (slot & 7) * 16 with 1 and 15 or'd
            // in; A0 and V1 are (slot & 24) * 2 with 129 and 143 or'd in. Slot 10 gives T0 = 33,
            // A1 = 47, A0 = 145 and V1 = 159.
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
            // Walks a linked list in which each record's first word is the next pointer, stopping
            // when that word is 0.
            while (true)
            {
                Interrupts.Poll(c, m);
                // Only the first record gets the slot-dependent bytes and +50 = 6. Each later
                // record gets +50 = 8, the value the tail's search looks for when picking a record
                // to refill.
                if (c.A3 == 0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    mem.WriteU16(c.A2 + 50, (ushort)(c.T3));
                    goto L4;
                }

                mem.WriteU16(c.A2 + 26, (ushort)(c.T2));
                mem.WriteU16(c.A2 + 14, (ushort)(c.T1));
                mem.WriteU8(c.A2 + 36, (byte)(c.T0));
                mem.WriteU8(c.A2 + 12, (byte)(c.T0));
                mem.WriteU8(c.A2 + 48, (byte)(c.A1));
                mem.WriteU8(c.A2 + 24, (byte)(c.A1));
                mem.WriteU8(c.A2 + 25, (byte)(c.A0));
                mem.WriteU8(c.A2 + 13, (byte)(c.A0));
                mem.WriteU8(c.A2 + 49, (byte)(c.V1));
                mem.WriteU8(c.A2 + 37, (byte)(c.V1));
                mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
            L4:
                c.V0 = 126;
                mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
                c.A2 = mem.ReadU32(c.A2);
                if (c.A2 == 0)
                    break;
                c.A3 = c.A3 + 1;
            }

            c.A3 = c.A3 + 1;
        }

        // Initial motion: +4 takes the low 16 bits of 0xFFFF8000 (0x8000), +12 = 16384, the
        // countdown at +144 = 64, and the per-frame step at +148 = -512.
        c.V0 = 4294934528u;
        mem.WriteU16(c.S1 + 4, (ushort)(c.V0));
        c.V0 = 16384;
        mem.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 64;
        mem.WriteU16(c.S1 + 144, (ushort)(c.V0));
        c.V0 = 4294966784u;
        mem.WriteU32(c.S1 + 148, c.V0);
        goto L19;

    L5:
        c.V0 = mem.ReadU32(c.S1 + 12);
        c.V1 = mem.ReadU16(c.S1 + 144);
        c.A0 = mem.ReadU32(c.S1 + 148);
        c.V1 = c.V1 - 1;
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.S1 + 144, (ushort)(c.V1));
        c.V1 = c.V1 & 65535;
        if (c.V1 != 0)
        {
            mem.WriteU32(c.S1 + 12, c.V0);
        }
        else
        {
            mem.WriteU32(c.S1 + 12, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 148);
            c.V1 = 64;
            mem.WriteU16(c.S1 + 144, (ushort)(c.V1));
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S1 + 148, c.V0);
        }

        c.RA = 2149294632u;
        func_801B767C(c, m);
        // Reads the slot saved at +140, sign-extended, and writes 16 back into that slot of the
        // array S5 addressed during setup.
        c.V0 = unchecked((uint)((short)mem.ReadU16(c.S1 + 140)));
        c.V1 = 16;
        c.V0 = c.V0 << 1;
        c.At = 2149384192u;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 23316, (ushort)(c.V1));
        goto L19;

    L6:
        c.S0 = c.S4 & 65535;
        c.A0 = c.S0;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14264);
        c.A1 = 8192;
        c.RA = 2149294692u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.S0 < 22 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.SP + 32;
        }
        else
        {
            c.A0 = c.SP + 32;
            c.V0 = (uint)(c.S0 < 20 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A1 = 0;
                goto L7;
            }

            c.A1 = 0;
            c.At = 2148073472u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU8(c.At + 31076);
            c.V0 = c.V0 ^ 2;
            c.At = 2148073472u;
            c.At = c.At + c.S0;
            mem.WriteU8(c.At + 31076, (byte)(c.V0));
        }

        c.A1 = 0;
    L7:
        c.A2 = 0;
        c.A3 = 0;
        // Sets bit 16 (65536) in the flags word at +52.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = 65536;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52, c.V0);
        // Builds a rectangle record at SP+32 as four u16 fields (x = 0, y = 256, w = 64, h = 16)
        // and passes its address to ClearImage with A1–A3 zero.
        c.V0 = 256;
        mem.WriteU16(c.SP + 34, (ushort)(c.V0));
        c.V0 = 64;
        mem.WriteU16(c.SP + 36, (ushort)(c.V0));
        c.V0 = 16;
        mem.WriteU16(c.SP + 32, (ushort)(0));
        mem.WriteU16(c.SP + 38, (ushort)(c.V0));
        c.RA = 2149294808u;
        SoTN_main.ClearImage(c, m);
        // A2 becomes record index * 52 plus the array base, which is the chain's first record. A0
        // = 128 and A1 = 167 are the coordinates given to the two records after it.
        c.A3 = 0;
        c.T0 = 16;
        c.A0 = 128;
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A1 = 167;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        // The do-while runs exactly three times (A3 = 0, 1, 2) with no null check on A2.
        do
        {
            Interrupts.Poll(c, m);
            // Record 0 gets byte +7 = 6, +26 and +8 = 16, +10 = 160, +14 = 417, +38 = 510, and +50
            // = 8 through L9. Records 1 and 2 get byte +7 = 3.
            if (c.A3 != 0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                c.V0 = 6;
                mem.WriteU8(c.A2 + 7, (byte)(c.V0));
                c.V0 = 160;
                mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
                c.V0 = 240;
                mem.WriteU8(c.A2 + 24, (byte)(c.V0));
                c.V0 = 417;
                mem.WriteU16(c.A2 + 14, (ushort)(c.V0));
                c.V0 = 510;
                mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
                c.V0 = 8;
                mem.WriteU16(c.A2 + 26, (ushort)(c.T0));
                mem.WriteU16(c.A2 + 8, (ushort)(c.T0));
                mem.WriteU8(c.A2 + 12, (byte)(0));
                mem.WriteU8(c.A2 + 13, (byte)(0));
                mem.WriteU8(c.A2 + 25, (byte)(c.T0));
                goto L9;
            }

            // Records 1 and 2 have their four x fields (+8, +20, +32, +44) set to 128 and their
            // four y fields (+10, +22, +34, +46) set to 167, and their byte fields are zeroed
            // first.
            mem.WriteU8(c.A2 + 7, (byte)(c.V0));
            c.V0 = 1;
            mem.WriteU16(c.A2 + 44, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 32, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 20, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 8, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 46, (ushort)(c.A1));
            mem.WriteU16(c.A2 + 34, (ushort)(c.A1));
            mem.WriteU16(c.A2 + 22, (ushort)(c.A1));
            mem.WriteU16(c.A2 + 10, (ushort)(c.A1));
            mem.WriteU8(c.A2 + 40, (byte)(0));
            mem.WriteU8(c.A2 + 28, (byte)(0));
            mem.WriteU8(c.A2 + 16, (byte)(0));
            mem.WriteU8(c.A2 + 4, (byte)(0));
            mem.WriteU8(c.A2 + 41, (byte)(0));
            mem.WriteU8(c.A2 + 29, (byte)(0));
            mem.WriteU8(c.A2 + 17, (byte)(0));
            mem.WriteU8(c.A2 + 5, (byte)(0));
            mem.WriteU8(c.A2 + 42, (byte)(0));
            mem.WriteU8(c.A2 + 30, (byte)(0));
            mem.WriteU8(c.A2 + 18, (byte)(0));
            // Record 1 then sets the bytes at +6, +18, +30 and +42 to 128; record 2 sets the bytes
            // at +5, +17, +29 and +41 to 128 instead.
            if (c.A3 != c.V0)
            {
                mem.WriteU8(c.A2 + 6, (byte)(0));
            }
            else
            {
                mem.WriteU8(c.A2 + 6, (byte)(0));
                mem.WriteU8(c.A2 + 42, (byte)(c.A0));
                mem.WriteU8(c.A2 + 30, (byte)(c.A0));
                mem.WriteU8(c.A2 + 18, (byte)(c.A0));
                mem.WriteU8(c.A2 + 6, (byte)(c.A0));
                goto L8;
            }

            mem.WriteU8(c.A2 + 41, (byte)(c.A0));
            mem.WriteU8(c.A2 + 29, (byte)(c.A0));
            mem.WriteU8(c.A2 + 17, (byte)(c.A0));
            mem.WriteU8(c.A2 + 5, (byte)(c.A0));
        // Records 1 and 2 both finish with +38 = 509 and +50 = 17.
        L8:
            c.V0 = 509;
            mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
            c.V0 = 17;
        L9:
            mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)(c.A3) < 3 ? 1 : 0);
        } while (c.V0 != 0);

        // Advances the step at +44 by one through L15.
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L15;

    L10:
        c.S0 = 0;
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 4124;
        c.V0 = c.S3;
        c.A0 = 2149056512u;
        // A0 is the first string pointer, read from a fixed address; the u16 at SP+40 is the
        // running x offset that RNO3_BlitChar advances.
        c.A0 = mem.ReadU32(c.A0 + 6720);
        c.A3 = 3071;
        mem.WriteU16(c.SP + 40, (ushort)(0));
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.V0, (byte)(0));
            c.A3 = c.A3 - 1;
            if ((int)(c.A3) < 0)
                break;
            c.V0 = c.V0 + 1;
        }

        c.V0 = c.V0 + 1;
        mem.WriteU16(c.SP + 40, (ushort)(0));
        c.S2 = c.S4 << 4;
        // Nonzero bytes go to RNO3_BlitChar with the string pointer, the address SP+40, the buffer
        // and 192; its return value becomes the next string pointer.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 != 0)
            {
                c.A1 = c.SP + 40;
            }
            else
            {
                c.A1 = c.SP + 40;
                // The first zero byte switches A0 to the string whose pointer is word 0 of this
                // item's 16-byte table entry and sets S0. The second zero byte ends the loop, so
                // two strings are drawn one after the other.
                if (c.S0 != 0)
                {
                    c.S0 = 1;
                    break;
                }

                c.S0 = 1;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14256);
                c.V0 = c.S2 + c.V0;
                c.A0 = mem.ReadU32(c.V0);
                continue;
            }

            c.A2 = c.S3;
            c.A3 = 192;
            c.RA = 2149295232u;
            RNO3_BlitChar(c, m);
            c.A0 = c.V0;
        }

        // Uploads the buffer with LoadTPage: A0 is the buffer, A1–A3 are 0, and 256, 384 and 16
        // are the stack arguments at SP+16, SP+20 and SP+24.
        c.A0 = c.S3;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = 256;
        mem.WriteU32(c.SP + 16, c.V0);
        c.V0 = 384;
        mem.WriteU32(c.SP + 20, c.V0);
        c.V0 = 16;
        mem.WriteU32(c.SP + 24, c.V0);
        c.RA = 2149295284u;
        SoTN_main.LoadTPage(c, m);
        // Clears +124 for use as a frame counter, keeps the final x offset from SP+40 at +126 for
        // L16, and advances the step.
        c.V0 = mem.ReadU16(c.S1 + 44);
        mem.WriteU16(c.S1 + 124, (ushort)(0));
        c.V1 = mem.ReadU16(c.SP + 40);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 126, (ushort)(c.V1));
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto L19;

    L11:
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 28652);
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 == 0)
            {
                c.A0 = mem.ReadU16(c.A2 + 22);
                c.A1 = mem.ReadU16(c.A2 + 46);
                c.V0 = mem.ReadU16(c.A2 + 32);
                c.V1 = mem.ReadU16(c.A2 + 44);
                c.A0 = c.A0 - 4;
                c.A1 = c.A1 + 2;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 44, (ushort)(c.V1));
            }
            else
            {
                c.A0 = mem.ReadU16(c.A2 + 22);
                c.A1 = mem.ReadU16(c.A2 + 46);
                c.V0 = mem.ReadU16(c.A2 + 8);
                c.V1 = mem.ReadU16(c.A2 + 20);
                c.A0 = c.A0 - 2;
                c.A1 = c.A1 + 4;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 20, (ushort)(c.V1));
            }

            // +10 and +34 copy the new +22 and +46.
            mem.WriteU16(c.A2 + 22, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 10, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 46, (ushort)(c.A1));
            mem.WriteU16(c.A2 + 34, (ushort)(c.A1));
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)(c.A3) < 2 ? 1 : 0);
        } while (c.V0 != 0);

        // Shares the counter at L14, so this step lasts eight frames.
        goto L14;

    L12:
        c.A3 = 0;
        c.A2 = 2454257664u;
        c.A1 = mem.ReadU16(c.S1 + 124);
        c.A2 = c.A2 | 9363;
        c.V0 = c.A1 + 1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        long tmpXYV10 = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)(tmpXYV10);
        c.HI = (uint)(((ulong)tmpXYV10) >> 32);
        c.V0 = 128;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128;
        c.V1 = mem.ReadU32(c.S1 + 100);
        // A1 = 2c indexes four u16 tables at fixed offsets 6724, 6740, 6756 and 6772; 167 is added
        // to each value read.
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 28652);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)(c.V0) >> 2);
        c.A0 = (uint)((int)(c.A0) >> 31);
        c.A0 = c.V0 - c.A0;
        // Updates the three records that start at the second. The first of them gets +32 = A0 +
        // 104, +44 = 152 - A0, +20 = T1 and +8 = T0, and its +42/+30 bytes drop by 16. The others
        // get +8 = A0 + 104, +20 = 152 - A0, +44 = T1 and +32 = T0, and their +17/+5 bytes drop by
        // 16.
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0)
            {
                c.V0 = c.A0 + 104;
            }
            else
            {
                c.V0 = c.A0 + 104;
                mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                c.V0 = 152;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 20, (ushort)(c.T1));
                mem.WriteU16(c.A2 + 8, (ushort)(c.T0));
                mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V0 = mem.ReadU16(c.At + 6740);
                c.V0 = c.V0 + 167;
                mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2 + 42);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU16(c.At + 6724);
                c.V0 = c.V0 - 16;
                c.V1 = c.V1 + 167;
                mem.WriteU8(c.A2 + 42, (byte)(c.V0));
                mem.WriteU8(c.A2 + 30, (byte)(c.V0));
                goto L13;
            }

            mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
            c.V0 = 152;
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 44, (ushort)(c.T1));
            mem.WriteU16(c.A2 + 32, (ushort)(c.T0));
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V0 = mem.ReadU16(c.At + 6756);
            c.V0 = c.V0 + 167;
            mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.A2 + 17);
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU16(c.At + 6772);
            c.V0 = c.V0 - 16;
            c.V1 = c.V1 + 167;
            mem.WriteU8(c.A2 + 17, (byte)(c.V0));
            mem.WriteU8(c.A2 + 5, (byte)(c.V0));
        L13:
            mem.WriteU16(c.A2 + 46, (ushort)(c.V1));
            mem.WriteU16(c.A2 + 34, (ushort)(c.V1));
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)(c.A3) < 3 ? 1 : 0);
        } while (c.V0 != 0);

    L14:
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V1 = 8;
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = c.V0 & 65535;
        if (c.V0 != c.V1)
        {
            goto L19;
        }

        c.V0 = mem.ReadU16(c.S1 + 44);
        mem.WriteU16(c.S1 + 124, (ushort)(0));
        c.V0 = c.V0 + 1;
    L15:
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto L19;

    L16:
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S1 + 126);
        c.V0 = 128;
        mem.WriteU16(c.A2 + 50, (ushort)(0));
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
        // +124 counts frames, and at 97 control falls into L17.
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V0 = (uint)(c.V0 < 97 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L19;
        }

    L17:
        c.A0 = c.S1;
        c.RA = 2149295968u;
        Dispatcher.Call(c, m, 2149282504u);
        goto L23;

    L18:
        Interrupts.Poll(c, m);
        c.V0 = 26;
        mem.WriteU16(c.A2 + 26, (ushort)(c.V0));
        c.V0 = 433;
        mem.WriteU16(c.A2 + 14, (ushort)(c.V0));
        c.V0 = 16;
        mem.WriteU8(c.A2 + 48, (byte)(c.V0));
        mem.WriteU8(c.A2 + 24, (byte)(c.V0));
        c.V0 = 80;
        mem.WriteU8(c.A2 + 25, (byte)(c.V0));
        mem.WriteU8(c.A2 + 13, (byte)(c.V0));
        c.V0 = 96;
        mem.WriteU8(c.A2 + 36, (byte)(0));
        mem.WriteU8(c.A2 + 12, (byte)(0));
        mem.WriteU8(c.A2 + 49, (byte)(c.V0));
        mem.WriteU8(c.A2 + 37, (byte)(c.V0));
        // The index (+130 & 7) * 2 selects entries 0–7 of two u16 offset tables at fixed offsets
        // 6788 and 6804. The x centre is entity +2 plus the first entry and the y centre is entity
        // +6 plus the second, with the record's edges 6 on either side.
        c.V1 = mem.ReadU16(c.S1 + 130);
        c.S0 = mem.ReadU16(c.S1 + 2);
        c.V1 = c.V1 & 7;
        c.V1 = c.V1 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU16(c.At + 6788);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6;
        c.V0 = c.V0 + 6;
        mem.WriteU16(c.A2 + 32, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 8, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
        c.S0 = mem.ReadU16(c.S1 + 6);
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 6804);
        // All twelve bytes (+4/+5/+6, +16/+17/+18, +28/+29/+30, +40/+41/+42) start at 128, and L22
        // lowers them by 6 each frame.
        c.V0 = 128;
        mem.WriteU8(c.A2 + 40, (byte)(c.V0));
        mem.WriteU8(c.A2 + 28, (byte)(c.V0));
        mem.WriteU8(c.A2 + 16, (byte)(c.V0));
        mem.WriteU8(c.A2 + 4, (byte)(c.V0));
        mem.WriteU8(c.A2 + 41, (byte)(c.V0));
        mem.WriteU8(c.A2 + 29, (byte)(c.V0));
        mem.WriteU8(c.A2 + 17, (byte)(c.V0));
        mem.WriteU8(c.A2 + 5, (byte)(c.V0));
        mem.WriteU8(c.A2 + 42, (byte)(c.V0));
        mem.WriteU8(c.A2 + 30, (byte)(c.V0));
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6;
        c.V1 = c.V1 + 6;
        mem.WriteU16(c.A2 + 22, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 10, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 46, (ushort)(c.V1));
        mem.WriteU16(c.A2 + 34, (ushort)(c.V1));
        mem.WriteU8(c.A2 + 18, (byte)(c.V0));
        mem.WriteU8(c.A2 + 6, (byte)(c.V0));
        // +38 = 127, +19 restarts the fade count at 0, and +50 = 55 keeps the search from choosing
        // this record until L22 sets it back to 8.
        c.V0 = 127;
        mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
        c.V0 = 55;
        mem.WriteU8(c.A2 + 19, (byte)(0));
        mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
        goto L20;

    L19:
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L22;
        }

        // RNO3_BlinkItem receives the entity in A0 and a u16 read from a fixed address in A1.
        c.A1 = 2147745792u;
        c.A1 = mem.ReadU16(c.A1 - 13928);
        c.A0 = c.S1;
        c.RA = 2149296252u;
        RNO3_BlinkItem(c, m);
        // Three next-pointer reads (A3 = 2, 1, 0) move A2 from the first record to the fourth.
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)(c.A3) >= 0);

        // +128 works as a cooldown: while it is nonzero it is decremented at L21 and no record is
        // refilled.
        c.V0 = mem.ReadU16(c.S1 + 128);
        if (c.V0 != 0)
        {
            c.A3 = 0;
            goto L21;
        }

        c.A3 = 0;
        // Checks at most four records, starting at the fourth, for +50 == 8, and refills the first
        // match at L18.
        c.V1 = 8;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A2 + 50);
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1;
                goto L18;
            }

            c.A3 = c.A3 + 1;
            c.A2 = mem.ReadU32(c.A2);
            c.V0 = (uint)((int)(c.A3) < 4 ? 1 : 0);
        } while (c.V0 != 0);

    L20:
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V1 = 4;
        mem.WriteU16(c.S1 + 128, (ushort)(c.V1));
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
        goto L22;

    L21:
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 128, (ushort)(c.V0));

    L22:
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)(c.A3) >= 0);

        if (c.A2 == 0)
        {
            c.A3 = 8;
        }
        else
        {
            c.A3 = 8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50);
                // When +19 & 3 is nonzero, +22 and +46 drop by 1 while +10 and +34 take their old
                // values. When +19 is a multiple of 4, +46/+34 drop by 2, +32 rises by 1, +44
                // falls by 1, and +8 and +20 take the old +32 and +44.
                if (c.V0 != c.A3)
                {
                    c.V0 = mem.ReadU8(c.A2 + 19);
                    c.V0 = c.V0 & 3;
                    if (c.V0 != 0)
                    {
                        c.V1 = mem.ReadU16(c.A2 + 22);
                        c.A0 = mem.ReadU16(c.A2 + 46);
                        c.V0 = c.V1 - 1;
                        mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                        c.V0 = c.A0 - 1;
                        mem.WriteU16(c.A2 + 10, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 34, (ushort)(c.A0));
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A2 + 46);
                        c.V1 = mem.ReadU16(c.A2 + 32);
                        c.A0 = mem.ReadU16(c.A2 + 44);
                        c.V0 = c.V0 - 2;
                        mem.WriteU16(c.A2 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 34, (ushort)(c.V0));
                        c.V0 = c.V1 + 1;
                        mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                        c.V0 = c.A0 - 1;
                        mem.WriteU16(c.A2 + 8, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 20, (ushort)(c.A0));
                    }

                    // All twelve bytes drop by 6 and +19 counts up; once +19 reaches 17, the
                    // record's +50 becomes 8 again. Starting from 128, those 17 frames leave 128 -
                    // 102 = 26.
                    c.V1 = mem.ReadU8(c.A2 + 40);
                    c.A0 = mem.ReadU8(c.A2 + 41);
                    c.V0 = mem.ReadU8(c.A2 + 19);
                    c.V1 = c.V1 - 6;
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.A2 + 19, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.A2 + 42);
                    c.A1 = mem.ReadU8(c.A2 + 19);
                    c.A0 = c.A0 - 6;
                    mem.WriteU8(c.A2 + 40, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 28, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 16, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 4, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 41, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 29, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 17, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 5, (byte)(c.A0));
                    c.V0 = c.V0 - 6;
                    c.A1 = (uint)(c.A1 < 17 ? 1 : 0);
                    mem.WriteU8(c.A2 + 42, (byte)(c.V0));
                    mem.WriteU8(c.A2 + 30, (byte)(c.V0));
                    mem.WriteU8(c.A2 + 18, (byte)(c.V0));
                    if (c.A1 != 0)
                    {
                        mem.WriteU8(c.A2 + 6, (byte)(c.V0));
                    }
                    else
                    {
                        mem.WriteU8(c.A2 + 6, (byte)(c.V0));
                        mem.WriteU16(c.A2 + 50, (ushort)(c.A3));
                    }
                }

                c.A2 = mem.ReadU32(c.A2);
            } while (c.A2 != 0);
        }

    L23:
        c.RA = mem.ReadU32(c.SP + 72);
        c.S5 = mem.ReadU32(c.SP + 68);
        c.S4 = mem.ReadU32(c.SP + 64);
        c.S3 = mem.ReadU32(c.SP + 60);
        c.S2 = mem.ReadU32(c.SP + 56);
        c.S1 = mem.ReadU32(c.SP + 52);
        c.S0 = mem.ReadU32(c.SP + 48);
        c.SP = c.SP + 80;
        return;

    L24:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2264;
        c.RA = 2149297124u;
        RNO3_InitializeEntity(c, m);
        // Sets bit 16 and toggles bit 27 (134217728) in the flags word at +52. A zero +48 is
        // replaced by 96, the frame limit that L31 compares against.
        c.V1 = 65536;
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.A0 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0)
        {
            mem.WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 96;
            mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
        }

        // Calls the same function pointer as setup, this time with A1 = 3; a result of -1 clears
        // +44 and goes to L32.
        c.A0 = 4;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 3;
        c.RA = 2149297188u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)(c.V0) >> 16);
        c.V0 = 4294967295u;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44, (ushort)(0));
            goto L32;
        }

        // Index * 52 locates the first record. The index is saved at +100, bit 23 is set in +52,
        // and every record in the chain gets +50 = 8.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        mem.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0)
        {
            mem.WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 8;
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0);
        }

        // +124 points at a byte pair that is stored as the width at +128 and the height at +130.
        // The pointer then advances by 2, so it addresses the bytes L27 draws.
        c.A0 = mem.ReadU32(c.S0 + 124);
        c.V0 = mem.ReadU8(c.A0);
        mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 124);
        c.V1 = mem.ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        mem.WriteU32(c.S0 + 124, c.V0);
        mem.WriteU16(c.S0 + 130, (ushort)(c.V1));
        goto L32;

    L25:
        c.A0 = c.SP + 32;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 384;
        mem.WriteU16(c.SP + 34, (ushort)(c.V0));
        c.V0 = 64;
        mem.WriteU16(c.SP + 32, (ushort)(0));
        mem.WriteU16(c.SP + 36, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 130);
        c.A3 = 0;
        mem.WriteU16(c.SP + 38, (ushort)(c.V0));
        c.RA = 2149297384u;
        SoTN_main.ClearImage(c, m);
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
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
                Interrupts.Poll(c, m);
                // Record 0 is sized w by h from +128/+130 and centred on the position at +2/+6.
                // With w = 64 and h = 16 at (128, 100), +8 = 96 and +10 = 92.
                if (c.A2 != 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    c.V0 = 6;
                    mem.WriteU8(c.A1 + 7, (byte)(c.V0));
                    c.V0 = 16;
                    mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.V1 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 8, (ushort)(c.V1));
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU8(c.A1 + 12, (byte)(0));
                    mem.WriteU8(c.A1 + 13, (byte)(c.A0));
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 10, (ushort)(c.V1));
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    mem.WriteU8(c.A1 + 24, (byte)(c.V0));
                    c.V1 = mem.ReadU8(c.S0 + 130);
                    c.V0 = 417;
                    mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
                    c.V0 = 509;
                    mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
                    c.V0 = 8;
                    mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                    mem.WriteU8(c.A1 + 25, (byte)(c.V1));
                    goto L26;
                }

                // Other records span x from the centre - w/2 - 4 to the centre + w/2 + 4, with all
                // four y fields equal. Record 1 uses y = centre - h/2 - 4 with bytes
                // +6/+18/+30/+42 at 128; later records use y = centre + h/2 + 4 with bytes
                // +5/+17/+29/+41 at 128. In the example, x runs from 92 to 164 and y is 88 or 112.
                mem.WriteU8(c.A1 + 7, (byte)(c.V0));
                c.V1 = mem.ReadU16(c.S0 + 128);
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4;
                mem.WriteU16(c.A1 + 32, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.S0 + 128);
                c.V0 = mem.ReadU16(c.S0 + 2);
                mem.WriteU8(c.A1 + 40, (byte)(0));
                mem.WriteU8(c.A1 + 28, (byte)(0));
                mem.WriteU8(c.A1 + 16, (byte)(0));
                mem.WriteU8(c.A1 + 4, (byte)(0));
                mem.WriteU8(c.A1 + 41, (byte)(0));
                mem.WriteU8(c.A1 + 29, (byte)(0));
                mem.WriteU8(c.A1 + 17, (byte)(0));
                mem.WriteU8(c.A1 + 5, (byte)(0));
                mem.WriteU8(c.A1 + 42, (byte)(0));
                mem.WriteU8(c.A1 + 30, (byte)(0));
                mem.WriteU8(c.A1 + 18, (byte)(0));
                mem.WriteU8(c.A1 + 6, (byte)(0));
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4;
                mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
                c.V0 = 1;
                if (c.A2 == c.V0)
                {
                    c.V1 = mem.ReadU16(c.S0 + 130);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU8(c.A1 + 42, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 30, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 18, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 6, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                }
                else
                {
                    c.V1 = mem.ReadU16(c.S0 + 130);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU8(c.A1 + 41, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 29, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 17, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 5, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                }

                mem.WriteU16(c.A1 + 46, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
                c.V0 = 508;
                mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
                c.V0 = 17;
                mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
            L26:
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0)
                    break;
                c.A2 = c.A2 + 1;
            }

            c.A2 = c.A2 + 1;
        }

        // Advances the step by one through L30.
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto L30;

    L27:
        c.V0 = mem.ReadU16(c.S0 + 128);
        c.V1 = mem.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        long tmpLOV4 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)(tmpLOV4);
        c.HI = (uint)(((ulong)tmpLOV4) >> 32);
        c.S2 = 2148007936u;
        c.S2 = c.S2 - 4124;
        c.S1 = c.S2;
        c.A0 = mem.ReadU32(c.S0 + 124);
        c.A2 = 0;
        c.V0 = c.LO;
        if ((int)(c.V0) <= 0)
        {
            mem.WriteU16(c.SP + 40, (ushort)(0));
        }
        else
        {
            mem.WriteU16(c.SP + 40, (ushort)(0));
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S1, (byte)(0));
                c.V0 = mem.ReadU16(c.S0 + 128);
                c.V1 = mem.ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1;
                long tmpLOV1 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(tmpLOV1);
                c.HI = (uint)(((ulong)tmpLOV1) >> 32);
                c.A2 = c.A2 + 1;
                c.V0 = c.LO;
                c.V0 = (uint)((int)(c.A2) < (int)(c.V0) ? 1 : 0);
                if (c.V0 == 0)
                    break;
                c.S1 = c.S1 + 1;
            }

            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }

        // Draws the bytes at +124. Byte 0 ends the text, byte 1 resets the x offset and moves
        // output to buffer + w * 8, and any other byte goes to RNO3_BlitChar with w / 2 in A3,
        // whose return value becomes the next pointer.
        c.S3 = 1;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 == 0)
            {
                c.A1 = 0;
                break;
            }

            c.A1 = 0;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40;
            }
            else
            {
                c.A1 = c.SP + 40;
                c.V0 = mem.ReadU16(c.S0 + 128);
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.SP + 40, (ushort)(0));
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }

            c.A3 = mem.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149297972u;
            RNO3_BlitChar(c, m);
            c.A0 = c.V0;
        }

        // Uploads the buffer through LoadTPage with A1–A3 zero and 384, w and h as stack
        // arguments, then advances the step through L29.
        c.A0 = c.S2;
        c.V0 = 384;
        mem.WriteU32(c.SP + 16, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128);
        c.A2 = 0;
        mem.WriteU32(c.SP + 20, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130);
        c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.V0);
        c.RA = 2149298020u;
        SoTN_main.LoadTPage(c, m);
        goto L29;

    L28:
        c.V0 = mem.ReadU16(c.S0 + 134);
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 134, (ushort)(c.V0));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        c.A1 = mem.ReadU32(c.At + 28652);
        if (c.A1 == 0)
        {
            c.A2 = 0;
        }
        else
        {
            c.A2 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The second record's +46/+34 move to its +10 + d and its +18/+6 bytes drop by 16.
                // Later records' +22/+10 move to +34 - d and their +41/+29 bytes drop by 16, so
                // over 8 frames 128 falls to 0.
                if (c.A2 == 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.V1 = mem.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    long tmpLOV3 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(tmpLOV3);
                    c.HI = (uint)(((ulong)tmpLOV3) >> 32);
                    c.V0 = c.LO;
                    if ((int)(c.V0) < 0)
                    {
                        c.V0 = c.V0 + 7;
                    }

                    c.V0 = (uint)((int)(c.V0) >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 10);
                    c.A0 = mem.ReadU8(c.A1 + 18);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16;
                    mem.WriteU16(c.A1 + 46, (ushort)(c.V1));
                    mem.WriteU16(c.A1 + 34, (ushort)(c.V1));
                    mem.WriteU8(c.A1 + 18, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 6, (byte)(c.A0));
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.V1 = mem.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    long tmpLOV2 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(tmpLOV2);
                    c.HI = (uint)(((ulong)tmpLOV2) >> 32);
                    c.V0 = c.LO;
                    if ((int)(c.V0) < 0)
                    {
                        c.V0 = c.V0 + 7;
                    }

                    c.V0 = (uint)((int)(c.V0) >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 34);
                    c.A0 = mem.ReadU8(c.A1 + 41);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16;
                    mem.WriteU16(c.A1 + 22, (ushort)(c.V1));
                    mem.WriteU16(c.A1 + 10, (ushort)(c.V1));
                    mem.WriteU8(c.A1 + 41, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 29, (byte)(c.A0));
                }

                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0)
                    break;
                c.A2 = c.A2 + 1;
            }

            c.A2 = c.A2 + 1;
        }

        // At 8 frames, L29 clears the counter and the step advances.
        c.V1 = mem.ReadU16(c.S0 + 134);
        c.V0 = 8;
        if (c.V1 != c.V0)
        {
            goto L32;
        }

    L29:
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU16(c.S0 + 134, (ushort)(0));
        c.V0 = c.V0 + 1;
    L30:
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        goto L32;

    L31:
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 28702, (ushort)(0));
        c.V0 = mem.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 134, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S0 + 134);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 2149298376u;
            Dispatcher.Call(c, m, 2149282504u);
        }

    L32:
        c.RA = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
    }
}
