/*
 * Works on records in emulated memory through a CpuContext register file, reading and writing
 * through PSMemory. Five short routines end in one shared tail. Using S2 as a base, that tail
 * walks a zero-terminated table of signed halfword indices and clears a byte and copies a halfword
 * in each indexed 188-byte record. It then stores two halfwords of the base record into fixed
 * globals, restores S0–S4 and RA, and pops a 144-byte frame the caller must already have built.
 * RNO0_EntityBladeWeapon takes a record in A0, runs setup chosen by its step field that links it
 * to a chain of nodes, then on every call recomputes node positions from its angle with rsin and
 * rcos. Interrupts.Poll runs on each loop pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno0
{
    /// <summary>
    /// Passes V0 to func_801CA4BC as its A0, then runs the shared tail. S2 must hold the base
    /// record and SP must point at a 144-byte frame of saved registers, because the tail unwinds a
    /// frame it did not push.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDB70(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = c.V0;
        c.RA = 0x801CDB78;
        func_801CA4BC(c, m);
        // The index table starts at 0x80182C40 (0x80180000 + 11328), one halfword per entry.
        c.S1 = 0x80180000;
        c.S1 = (uint)(c.S1 + 11328);
        while (true)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S1);
            c.V1 = mem.ReadU16(c.S1);
            // A zero entry ends the walk, and an empty table goes straight to the global stores.
            // The signed and unsigned reads are zero in the same cases.
            if (c.V0 == 0x0000) break;
            Interrupts.Poll(c, m);
            // Sign-extends the index, then builds 188 × index from shifts and adds: 2i+i = 3i, ×16
            // = 48i, −i = 47i, ×4 = 188i. For index 2 the record sits at S2 + 376.
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = c.V0 << 2;
            c.S0 = (uint)(c.S2 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S2 + 20));
            // The table pointer advances before the stores, but the stores address through S0, so
            // this order does not change which record is written.
            c.S1 = (uint)(c.S1 + 2);
            // Each listed record gets its byte at +168 cleared and its halfword at +20 set to the
            // base record's +20 value.
            mem.WriteU8((uint)(c.S0 + 168), (byte)0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        }
        // The halfwords at S2+176 and S2+180 are zero-extended into 32-bit words at 0x8006C388 and
        // 0x8006C390 (0x80070000 minus 15480 and 15472).
        c.V0 = mem.ReadU16((uint)(c.S2 + 176));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15480), c.V0);
        c.V0 = mem.ReadU16((uint)(c.S2 + 180));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15472), c.V0);
        // Restores RA and S0–S4 from frame offsets 120 to 140, then releases 144 bytes. V0 is left
        // holding the S2+180 value.
        c.RA = mem.ReadU32((uint)(c.SP + 140));
        c.S4 = mem.ReadU32((uint)(c.SP + 136));
        c.S3 = mem.ReadU32((uint)(c.SP + 132));
        c.S2 = mem.ReadU32((uint)(c.SP + 128));
        c.S1 = mem.ReadU32((uint)(c.SP + 124));
        c.S0 = mem.ReadU32((uint)(c.SP + 120));
        c.SP = (uint)(c.SP + 144);
    }

    /// <summary>
    /// Same as func_801CDB70, except that func_801CA4BC gets the constant 5 instead of V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDB80(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = 0x00000005;
        c.RA = 0x801CDB88;
        func_801CA4BC(c, m);
        c.S1 = 0x80180000;
        c.S1 = (uint)(c.S1 + 11328);
        while (true)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S1);
            c.V1 = mem.ReadU16(c.S1);
            if (c.V0 == 0x0000) break;
            Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = c.V0 << 2;
            c.S0 = (uint)(c.S2 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S2 + 20));
            c.S1 = (uint)(c.S1 + 2);
            // Same per-record reset as the shared tail: byte +168 cleared, halfword +20 copied
            // from the base.
            mem.WriteU8((uint)(c.S0 + 168), (byte)0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        }
        c.V0 = mem.ReadU16((uint)(c.S2 + 176));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15480), c.V0);
        c.V0 = mem.ReadU16((uint)(c.S2 + 180));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15472), c.V0);
        c.RA = mem.ReadU32((uint)(c.SP + 140));
        c.S4 = mem.ReadU32((uint)(c.SP + 136));
        c.S3 = mem.ReadU32((uint)(c.SP + 132));
        c.S2 = mem.ReadU32((uint)(c.SP + 128));
        c.S1 = mem.ReadU32((uint)(c.SP + 124));
        c.S0 = mem.ReadU32((uint)(c.SP + 120));
        c.SP = (uint)(c.SP + 144);
    }

    /// <summary>
    /// If V0 is zero on entry, bumps the halfword counter at S2+46 by one, which wraps past 0xFFFF
    /// since only 16 bits are stored. It then runs the shared tail without calling func_801CA4BC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDD3C(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        if (c.V0 == 0x0000)
        {
            c.V0 = mem.ReadU16((uint)(c.S2 + 46));
            c.V0 = (uint)(c.V0 + 1);
            mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
        }
        c.S1 = 0x80180000;
        c.S1 = (uint)(c.S1 + 11328);
        while (true)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S1);
            c.V1 = mem.ReadU16(c.S1);
            if (c.V0 == 0x0000) break;
            Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = c.V0 << 2;
            c.S0 = (uint)(c.S2 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S2 + 20));
            c.S1 = (uint)(c.S1 + 2);
            mem.WriteU8((uint)(c.S0 + 168), (byte)0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        }
        // Publishes S2+176 and S2+180 to the same two globals as the other routines.
        c.V0 = mem.ReadU16((uint)(c.S2 + 176));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15480), c.V0);
        c.V0 = mem.ReadU16((uint)(c.S2 + 180));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15472), c.V0);
        c.RA = mem.ReadU32((uint)(c.SP + 140));
        c.S4 = mem.ReadU32((uint)(c.SP + 136));
        c.S3 = mem.ReadU32((uint)(c.SP + 132));
        c.S2 = mem.ReadU32((uint)(c.SP + 128));
        c.S1 = mem.ReadU32((uint)(c.SP + 124));
        c.S0 = mem.ReadU32((uint)(c.SP + 120));
        c.SP = (uint)(c.SP + 144);
    }

    /// <summary>
    /// Writes V0 + 1 into the halfword at S2+46, so V0 must already hold the counter's current
    /// value; V0 = 7 makes the field 8. Then runs the shared tail.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDD48(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = (uint)(c.V0 + 1);
        mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
        c.S1 = 0x80180000;
        c.S1 = (uint)(c.S1 + 11328);
        while (true)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S1);
            c.V1 = mem.ReadU16(c.S1);
            if (c.V0 == 0x0000) break;
            Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = c.V0 << 2;
            c.S0 = (uint)(c.S2 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S2 + 20));
            c.S1 = (uint)(c.S1 + 2);
            mem.WriteU8((uint)(c.S0 + 168), (byte)0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        }
        c.V0 = mem.ReadU16((uint)(c.S2 + 176));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15480), c.V0);
        c.V0 = mem.ReadU16((uint)(c.S2 + 180));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15472), c.V0);
        c.RA = mem.ReadU32((uint)(c.SP + 140));
        c.S4 = mem.ReadU32((uint)(c.SP + 136));
        c.S3 = mem.ReadU32((uint)(c.SP + 132));
        c.S2 = mem.ReadU32((uint)(c.SP + 128));
        c.S1 = mem.ReadU32((uint)(c.SP + 124));
        c.S0 = mem.ReadU32((uint)(c.SP + 120));
        c.SP = (uint)(c.SP + 144);
    }

    /// <summary>
    /// Only the shared tail: the table walk, the global stores and the frame unwind, with no call
    /// and no counter change.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CDE24(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.S1 = 0x80180000;
        c.S1 = (uint)(c.S1 + 11328);
        while (true)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S1);
            c.V1 = mem.ReadU16(c.S1);
            if (c.V0 == 0x0000) break;
            Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = c.V0 << 2;
            c.S0 = (uint)(c.S2 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S2 + 20));
            c.S1 = (uint)(c.S1 + 2);
            mem.WriteU8((uint)(c.S0 + 168), (byte)0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        }
        c.V0 = mem.ReadU16((uint)(c.S2 + 176));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15480), c.V0);
        c.V0 = mem.ReadU16((uint)(c.S2 + 180));
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At - 15472), c.V0);
        c.RA = mem.ReadU32((uint)(c.SP + 140));
        c.S4 = mem.ReadU32((uint)(c.SP + 136));
        c.S3 = mem.ReadU32((uint)(c.SP + 132));
        c.S2 = mem.ReadU32((uint)(c.SP + 128));
        c.S1 = mem.ReadU32((uint)(c.SP + 124));
        c.S0 = mem.ReadU32((uint)(c.SP + 120));
        c.SP = (uint)(c.SP + 144);
    }

    /// <summary>
    /// Handles the record at A0, kept in S4, in two parts: a branch on the step halfword at +44,
    /// then an update that runs on every call. Saves S0–S4 and RA in a 40-byte frame that it pops
    /// before returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityBladeWeapon(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = (uint)(c.SP - 40);
        mem.WriteU32((uint)(c.SP + 32), c.S4);
        c.S4 = c.A0;
        mem.WriteU32((uint)(c.SP + 36), c.RA);
        mem.WriteU32((uint)(c.SP + 28), c.S3);
        mem.WriteU32((uint)(c.SP + 24), c.S2);
        mem.WriteU32((uint)(c.SP + 20), c.S1);
        mem.WriteU32((uint)(c.SP + 16), c.S0);
        // A nonzero byte at +140 forces step 8 before the step is read, so that branch runs
        // instead of 0, 1 or 24 in the same call.
        c.V0 = mem.ReadU8((uint)(c.S4 + 140));
        if (c.V0 != 0x0000)
        {
            mem.WriteU16((uint)(c.S4 + 44), (ushort)0x0008);
        }
        c.V0 = 0x0008;
        c.V1 = mem.ReadU16((uint)(c.S4 + 44));
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        // Step 1 only reloads the angle at +30 from +156.
        if (c.V1 == 0x0001)
        {
            c.V0 = mem.ReadU16((uint)(c.S4 + 156));
            mem.WriteU16((uint)(c.S4 + 30), (ushort)c.V0);
        }
        else if (c.V1 == 0x0000)
        {
            // Step 0 gives RNO0_InitializeEntity the data at 0x80182BAC. It then sets bytes +70
            // and +71 to 6 and sets bit 0x04 in byte +25.
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 2988);
            c.RA = 0x801CDF38;
            RNO0_InitializeEntity(c, m);
            c.A0 = 0x00000003;
            c.V0 = mem.ReadU8((uint)(c.S4 + 25));
            c.V1 = 0x00000006;
            mem.WriteU8((uint)(c.S4 + 70), (byte)c.V1);
            mem.WriteU8((uint)(c.S4 + 71), (byte)c.V1);
            c.V0 = c.V0 | 4;
            mem.WriteU8((uint)(c.S4 + 25), (byte)c.V0);
            // Calls the function pointer stored at 0x8003C7B8 with A0 = 3 and A1 = 6. Its result
            // is sign-extended from 16 bits, and −1 takes the branch that clears +124.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
            c.A1 = 0x00000006;
            c.RA = 0x801CDF68;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A0 << 1;
            // On −1, +124 is zeroed and the rest of step 0 is skipped, including the angle load
            // from +156.
            if (c.A0 == uint.MaxValue)
            {
                mem.WriteU32((uint)(c.S4 + 124), 0);
            }
            else
            {
                // Node address = 0x80086FEC + 52 × index, built as (2i+i)×4 = 12i, +i = 13i, ×4 =
                // 52i. Index 3 gives 0x80087088.
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = (uint)(c.V1 + 0x6FEC);
                c.S3 = (uint)(c.V0 + c.V1);
                c.A1 = 0x00000000;
                c.V0 = mem.ReadU32((uint)(c.S4 + 52));
                c.V1 = 0x00800000;
                // Stores the index at +100 and the node pointer at +124, and sets flag bit
                // 0x00800000 in the word at +52.
                mem.WriteU32((uint)(c.S4 + 100), c.A0);
                mem.WriteU32((uint)(c.S4 + 124), c.S3);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32((uint)(c.S4 + 52), c.V0);
                if (c.S3 != 0x0000)
                {
                    c.A2 = 0x00000033;
                    // Follows the chain through each node's word at offset 0 until it is zero,
                    // giving node k the shade 10k in bytes +4..+6 and 10(k+1) in +28..+30, copied
                    // on to +16 and +40. Only the low 8 bits are stored.
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU8((uint)(c.S3 + 4), (byte)c.A1);
                        mem.WriteU8((uint)(c.S3 + 5), (byte)c.A1);
                        mem.WriteU8((uint)(c.S3 + 6), (byte)c.A1);
                        c.V0 = mem.ReadU32((uint)(c.S3 + 4));
                        c.A1 = (uint)(c.A1 + 10);
                        mem.WriteU8((uint)(c.S3 + 28), (byte)c.A1);
                        mem.WriteU8((uint)(c.S3 + 29), (byte)c.A1);
                        mem.WriteU8((uint)(c.S3 + 30), (byte)c.A1);
                        c.V1 = mem.ReadU32((uint)(c.S3 + 28));
                        mem.WriteU32((uint)(c.S3 + 16), c.V0);
                        mem.WriteU32((uint)(c.S3 + 40), c.V1);
                        // Each node starts at the record's halfwords +2 and +6, copied as one word
                        // into +8, +20, +32 and +44, with 0x33 at +50 and the record's +36
                        // halfword at +38.
                        c.V0 = mem.ReadU16((uint)(c.S4 + 2));
                        mem.WriteU16((uint)(c.S3 + 8), (ushort)c.V0);
                        c.V0 = mem.ReadU16((uint)(c.S4 + 6));
                        mem.WriteU16((uint)(c.S3 + 10), (ushort)c.V0);
                        c.V0 = mem.ReadU32((uint)(c.S3 + 8));
                        c.V1 = mem.ReadU32((uint)(c.S3 + 8));
                        c.A0 = mem.ReadU32((uint)(c.S3 + 8));
                        mem.WriteU32((uint)(c.S3 + 20), c.V0);
                        mem.WriteU32((uint)(c.S3 + 32), c.V1);
                        mem.WriteU32((uint)(c.S3 + 44), c.A0);
                        c.V0 = mem.ReadU16((uint)(c.S4 + 36));
                        mem.WriteU16((uint)(c.S3 + 50), (ushort)c.A2);
                        mem.WriteU16((uint)(c.S3 + 38), (ushort)c.V0);
                        c.S3 = mem.ReadU32(c.S3);
                    } while (c.S3 != 0x0000);
                }
                // Setup ends by loading the angle at +30 from +156, as step 1 does.
                c.V0 = mem.ReadU16((uint)(c.S4 + 156));
                mem.WriteU16((uint)(c.S4 + 30), (ushort)c.V0);
            }
        }
        else if (c.V1 == 0x0008)
        {
            // Step 8: the word at +8 becomes 0x00080000 when +20 is nonzero and 0xFFF80000
            // otherwise. Then func_801BAAF0 runs and flag bit 0x80000000 is set at +52.
            c.V0 = mem.ReadU16((uint)(c.S4 + 20));
            if (c.V0 != 0x0000)
            {
                c.V0 = 0x00080000;
            }
            else
            {
                c.V0 = 0xFFF80000;
            }
            mem.WriteU32((uint)(c.S4 + 8), c.V0);
            c.RA = 0x801CE070;
            func_801BAAF0(c, m);
            c.V0 = mem.ReadU32((uint)(c.S4 + 52));
            c.V1 = 0x80000000;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32((uint)(c.S4 + 52), c.V0);
        }
        else if (c.V1 == 0x0018)
        {
            // Step 24 clears the halfword at +60 and sets flag bit 0x40000000 at +52.
            c.V1 = 0x40000000;
            c.V0 = mem.ReadU32((uint)(c.S4 + 52));
            mem.WriteU16((uint)(c.S4 + 60), (ushort)0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32((uint)(c.S4 + 52), c.V0);
        }
        else if (c.V0 == 0x0000)
        {
            c.V1 = 0x40000000;
        }
        // Per-call update: +16 gets −(13·rsin(angle))>>12 and +18 gets (13·rcos(angle))>>12, with
        // 13v built as (2v+v)×4+v. An rcos result of 4096 gives 53248>>12 = 13.
        c.S0 = (uint)(short)mem.ReadU16((uint)(c.S4 + 30));
        c.A0 = c.S0;
        c.RA = 0x801CE08C;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = c.V1 << 2;
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = 0u - c.V1;
        c.V1 = (uint)((int)c.V1 >> 12);
        mem.WriteU16((uint)(c.S4 + 16), (ushort)c.V1);
        c.RA = 0x801CE0B0;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = c.V1 << 2;
        c.V1 = (uint)(c.V1 + c.V0);
        // S3 is reloaded from +124 here, so steps other than 0 reuse the chain stored earlier.
        c.S3 = mem.ReadU32((uint)(c.S4 + 124));
        c.V1 = (uint)((int)c.V1 >> 12);
        mem.WriteU16((uint)(c.S4 + 18), (ushort)c.V1);
        if (c.S3 != 0x0000)
        {
            c.A1 = 0x00000000;
            c.A2 = 0x00000033;
            c.A0 = 0x0000000A;
            // For exactly five passes, each node copies words +8, +20, +32 and +44 from the node
            // it links to, then moves to that node. The count does not depend on the chain's zero
            // link, so S3 ends on the sixth node.
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU32(c.S3);
                c.V0 = mem.ReadU32((uint)(c.V1 + 8));
                mem.WriteU32((uint)(c.S3 + 8), c.V0);
                c.V0 = mem.ReadU32((uint)(c.V1 + 20));
                mem.WriteU32((uint)(c.S3 + 20), c.V0);
                c.V0 = mem.ReadU32((uint)(c.V1 + 32));
                mem.WriteU32((uint)(c.S3 + 32), c.V0);
                c.V0 = mem.ReadU32((uint)(c.V1 + 44));
                mem.WriteU32((uint)(c.S3 + 44), c.V0);
                // The +50 halfword becomes 0x33 when byte +141 is nonzero and 0x0A otherwise, on
                // each shifted node and again on the last.
                c.V0 = mem.ReadU8((uint)(c.S4 + 141));
                if (c.V0 != 0x0000)
                {
                    mem.WriteU16((uint)(c.S3 + 50), (ushort)c.A2);
                }
                else
                {
                    mem.WriteU16((uint)(c.S3 + 50), (ushort)c.A0);
                }
                c.A1 = (uint)(c.A1 + 1);
                c.V0 = (uint)(((int)c.A1 < 5) ? 1 : 0);
                c.S3 = c.V1;
            } while (c.V0 != 0x0000);
        }
        // The angle is negated when +20 is nonzero, then sign-extended to 16 bits before rsin and
        // rcos.
        c.V0 = mem.ReadU16((uint)(c.S4 + 20));
        c.S2 = mem.ReadU16((uint)(c.S4 + 30));
        if (c.V0 != 0x0000)
        {
            c.S2 = 0u - c.S2;
        }
        c.S2 = c.S2 << 16;
        c.S2 = (uint)((int)c.S2 >> 16);
        c.A0 = c.S2;
        c.RA = 0x801CE164;
        SoTN_main.rsin(c, m);
        c.A0 = c.S2;
        // Builds two points around the record's +2/+6 position: (−20·sin, 20·cos)>>12 into S1,S0
        // and (4·sin, −4·cos)>>12 into S2,V0, each added to the sign-extended +2 or +6. With sin 0
        // and cos 4096 they are (x, y+20) and (x, y−4).
        c.S1 = c.V0 << 2;
        c.S1 = (uint)(c.S1 + c.V0);
        c.S1 = c.S1 << 2;
        c.S1 = 0u - c.S1;
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S4 + 2));
        c.S1 = (uint)((int)c.S1 >> 12);
        c.S1 = (uint)(c.S1 + c.V0);
        c.RA = 0x801CE188;
        SoTN_main.rcos(c, m);
        c.A0 = c.S2;
        c.S0 = c.V0 << 2;
        c.S0 = (uint)(c.S0 + c.V0);
        c.S0 = c.S0 << 2;
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S4 + 6));
        c.S0 = (uint)((int)c.S0 >> 12);
        c.S0 = (uint)(c.S0 + c.V0);
        c.RA = 0x801CE1A8;
        SoTN_main.rsin(c, m);
        c.A0 = c.S2;
        c.S2 = c.V0 << 2;
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S4 + 2));
        c.S2 = (uint)((int)c.S2 >> 12);
        c.S2 = (uint)(c.S2 + c.V0);
        c.RA = 0x801CE1C0;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 2;
        c.V0 = 0u - c.V0;
        c.A1 = (uint)(short)mem.ReadU16((uint)(c.S4 + 6));
        // The old words at +8 and +20 are read before lines below overwrite them, so the values
        // held before this update move into +32 and +44.
        c.V1 = mem.ReadU32((uint)(c.S3 + 8));
        c.A0 = mem.ReadU32((uint)(c.S3 + 20));
        c.V0 = (uint)((int)c.V0 >> 12);
        mem.WriteU16((uint)(c.S3 + 8), (ushort)c.S1);
        mem.WriteU16((uint)(c.S3 + 10), (ushort)c.S0);
        mem.WriteU16((uint)(c.S3 + 20), (ushort)c.S2);
        c.V0 = (uint)(c.V0 + c.A1);
        mem.WriteU32((uint)(c.S3 + 32), c.V1);
        mem.WriteU32((uint)(c.S3 + 44), c.A0);
        mem.WriteU16((uint)(c.S3 + 22), (ushort)c.V0);
        c.V0 = mem.ReadU8((uint)(c.S4 + 141));
        if (c.V0 != 0x0000)
        {
            c.V0 = 0x00000033;
        }
        else
        {
            c.V0 = 0x0000000A;
        }
        mem.WriteU16((uint)(c.S3 + 50), (ushort)c.V0);
        // Restores the saved registers and pops the 40-byte frame.
        c.RA = mem.ReadU32((uint)(c.SP + 36));
        c.S4 = mem.ReadU32((uint)(c.SP + 32));
        c.S3 = mem.ReadU32((uint)(c.SP + 28));
        c.S2 = mem.ReadU32((uint)(c.SP + 24));
        c.S1 = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 40);
    }
}
