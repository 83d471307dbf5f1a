/*
 * Animates an entity (pointer in A0) as four points turning around its position, stored in a
 * 52-byte record, and occasionally spawns copies of it. func_801D6564 sets the entity up when its
 * halfword at +44 is zero. On each call it advances a 16-bit angle, writes the four points into
 * the record at base + 52 × (word at entity +100), and uses a counter to spawn children and
 * finally hand off. func_801D6984 walks the chain of records that starts at the same record and
 * moves each one's points and bytes through timed phases. The record index at +100 and the
 * direction flag at +20 are shared, so func_801D6564 must have stored +100 first.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static SoTN_main;

public static partial class SoTN_te5
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D6564(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 56;
        // S2 is saved before it takes the entity pointer from A0, because the epilogue restores it
        // from this slot; every callee-saved register used below is stored here and reloaded at
        // L3.
        a.WriteU32(c.SP + 24, (uint)(c.S2));
        c.S2 = c.A0;
        a.WriteU32(c.SP + 48, (uint)(c.RA));
        a.WriteU32(c.SP + 44, (uint)(c.S7));
        a.WriteU32(c.SP + 40, (uint)(c.S6));
        a.WriteU32(c.SP + 36, (uint)(c.S5));
        a.WriteU32(c.SP + 32, (uint)(c.S4));
        a.WriteU32(c.SP + 28, (uint)(c.S3));
        a.WriteU32(c.SP + 20, (uint)(c.S1));
        a.WriteU32(c.SP + 16, (uint)(c.S0));
        // The halfword at +44 picks whether setup runs. The halfword at +48 (S3) is the table
        // index that every lookup below uses.
        c.V0 = a.ReadU16(c.S2 + 44);
        c.S3 = a.ReadU16(c.S2 + 48);
        if (c.V0 != 0)
        {
            c.V1 = (uint)((int)c.S3 & 65535);
        }
        else
        {
            c.V1 = (uint)((int)c.S3 & 65535);
            c.A0 = 4;
            c.V0 = 2147745792;
            // Loads a function address from a fixed memory slot and calls it with A0 = 4 and A1 =
            // 1; its 16-bit result is the record index, or -1 when none is available.
            c.V0 = a.ReadU32(c.V0 - 14668);
            c.A1 = 1;
            c.RA = 2149410232;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left then arithmetically right by 16 sign-extends the low halfword, so a
            // return of 0xFFFF becomes -1 and matches the 4294967295 compare.
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.S1 != c.V0)
            {
                c.A0 = 2149056512;
                c.A0 = (uint)((long)((int)c.A0) + 2300);
                c.RA = 2149410268;
                TE5_InitializeEntity(c, m);
                // The shifts and adds give 52 × index (3, then 12, then 13, then 52 times), so
                // index 3 selects the record at base + 156.
                c.V0 = c.S1 << 1;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = (uint)((long)((int)c.V1) + 27292);
                c.S0 = (uint)(c.V0 + c.V1);
                c.V0 = a.ReadU32(c.S2 + 52);
                c.V1 = a.ReadU16(c.S2 + 90);
                c.A0 = 8388608;
                // Clears entity +60, stores the record index at +100 for later calls and for
                // func_801D6984, and sets bit 0x800000 in the flags word at +52.
                a.WriteU16(c.S2 + 60, (ushort)(0));
                a.WriteU32(c.S2 + 100, (uint)(c.S1));
                c.V0 = c.V0 | c.A0;
                // The halfword at entity +90, divided by 4, goes to record +26.
                c.V1 = (uint)((int)c.V1 >> 2);
                a.WriteU32(c.S2 + 52, (uint)(c.V0));
                a.WriteU16(c.S0 + 26, (ushort)(c.V1));
                // Reads a 4-byte entry from the table at 2149056512 + 9572 + 4 × S3. Bytes 0, 1
                // and 2 are each written to two record offsets, and byte 3 is read at V1 + 1
                // because V1 has already been advanced by two.
                c.V1 = c.S3 << 2;
                c.A0 = 2149056512;
                c.A0 = (uint)((long)((int)c.A0) + 9572);
                c.V0 = a.ReadU16(c.S2 + 22);
                c.V1 = c.V1 + c.A0;
                c.V0 = (uint)((long)((int)c.V0) + 1);
                a.WriteU16(c.S0 + 14, (ushort)(c.V0));
                c.V0 = a.ReadU8(c.V1);
                c.V1 = (uint)((long)((int)c.V1) + 1);
                a.WriteU8(c.S0 + 36, (byte)(c.V0));
                a.WriteU8(c.S0 + 12, (byte)(c.V0));
                c.V0 = a.ReadU8(c.V1);
                c.V1 = (uint)((long)((int)c.V1) + 1);
                a.WriteU8(c.S0 + 48, (byte)(c.V0));
                a.WriteU8(c.S0 + 24, (byte)(c.V0));
                c.V0 = a.ReadU8(c.V1);
                a.WriteU8(c.S0 + 25, (byte)(c.V0));
                a.WriteU8(c.S0 + 13, (byte)(c.V0));
                c.V1 = a.ReadU8(c.V1 + 1);
                // Writes 128 into twelve record bytes (+4..+6, +16..+18, +28..+30, +40..+42).
                // func_801D6984 later counts these down in steps of 8.
                c.V0 = 128;
                a.WriteU8(c.S0 + 40, (byte)(c.V0));
                a.WriteU8(c.S0 + 28, (byte)(c.V0));
                a.WriteU8(c.S0 + 16, (byte)(c.V0));
                a.WriteU8(c.S0 + 4, (byte)(c.V0));
                a.WriteU8(c.S0 + 41, (byte)(c.V0));
                a.WriteU8(c.S0 + 29, (byte)(c.V0));
                a.WriteU8(c.S0 + 17, (byte)(c.V0));
                a.WriteU8(c.S0 + 5, (byte)(c.V0));
                a.WriteU8(c.S0 + 42, (byte)(c.V0));
                a.WriteU8(c.S0 + 18, (byte)(c.V0));
                a.WriteU8(c.S0 + 30, (byte)(c.V0));
                a.WriteU8(c.S0 + 6, (byte)(c.V0));
                a.WriteU8(c.S0 + 49, (byte)(c.V1));
                a.WriteU8(c.S0 + 37, (byte)(c.V1));
                c.V0 = a.ReadU16(c.S2 + 36);
                c.V0 = (uint)((long)((int)c.V0) + 1);
                a.WriteU16(c.S0 + 38, (ushort)(c.V0));
                c.V0 = 2;
                a.WriteU16(c.S0 + 50, (ushort)(c.V0));
            }
            else
            {
                // When no record index was returned, the entity pointer is passed to the routine
                // at 2149324528, and the jump to L3 skips all of the geometry below.
                c.A0 = c.S2;
                c.RA = 2149410512;
                Dispatcher.Call(c, m, 2149324528);
                goto L3;
            }
            // Reads an 8-byte entry at 2149056512 + 9584 + 8 × S3. Its first word goes to entity
            // +8, negated when +20 is nonzero, and its second word goes to +12. The spawn counter
            // at +124 is cleared on both paths.
            c.V0 = c.S3 << 3;
            c.V1 = 2149056512;
            c.V1 = (uint)((long)((int)c.V1) + 9584);
            c.A0 = a.ReadU16(c.S2 + 20);
            c.V1 = (uint)(c.V0 + c.V1);
            if (c.A0 == 0)
            {
                a.WriteU16(c.S2 + 124, (ushort)(0));
            }
            else
            {
                a.WriteU16(c.S2 + 124, (ushort)(0));
                c.V0 = a.ReadU32(c.V1);
                c.V1 = (uint)((long)((int)c.V1) + 4);
                c.V0 = (uint)(0 - c.V0);
                goto L0;
            }
            c.V0 = a.ReadU32(c.V1);
            c.V1 = (uint)((long)((int)c.V1) + 4);
            L0:
            a.WriteU32(c.S2 + 8, (uint)(c.V0));
            c.V0 = a.ReadU32(c.V1);
            a.WriteU32(c.S2 + 12, (uint)(c.V0));
            c.V1 = (uint)((int)c.S3 & 65535);
        }
        // A1 points at a 4-byte entry (9616 + 4 × index) holding an angle offset and a radius. The
        // halfword at 9608 + 2 × index is the angle step added to the entity's angle at +126.
        c.A0 = c.V1 << 2;
        c.V0 = 2149056512;
        c.V0 = (uint)((long)((int)c.V0) + 9616);
        c.A1 = (uint)(c.A0 + c.V0);
        c.V1 = c.V1 << 1;
        c.A0 = a.ReadU16(c.S2 + 126);
        c.At = 2149056512;
        c.At = (uint)(c.At + c.V1);
        c.V0 = a.ReadU16(c.At + 9608);
        // Reloads the record address from the stored index, since the setup path may not have run
        // this call. S1 and S5 are the entity's halfwords at +2 and +6, the centre the points are
        // placed around.
        c.V1 = a.ReadU32(c.S2 + 100);
        c.S1 = a.ReadU16(c.S2 + 2);
        c.S5 = a.ReadU16(c.S2 + 6);
        c.A0 = c.A0 + c.V0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = (uint)((long)((int)c.V1) + 27292);
        c.S0 = (uint)(c.V0 + c.V1);
        // The angle is stored as a halfword, so it wraps at 65536; 65530 plus a step of 10 gives
        // 4.
        a.WriteU16(c.S2 + 126, (ushort)(c.A0));
        c.S7 = a.ReadU16(c.A1);
        c.S6 = a.ReadU16(c.A1 + 2);
        // The first pair of points uses the angle plus the offset S7. The result is masked to 16
        // bits before rcos.
        c.S3 = (uint)(c.S7 + c.A0);
        c.A0 = (uint)((int)c.S3 & 65535);
        c.RA = 2149410700;
        rcos(c, m);
        // rcos returns a fixed-point value with 4096 as 1.0. Only the low 32 bits of the product
        // with the radius S6 are kept.
        long result = (long)(int)c.S6 * (long)(int)c.V0;
        c.LO = (uint)result;
        c.HI = (uint)((ulong)result >> 32);
        c.V1 = c.LO;
        // Adding 4095 to a negative product before the arithmetic shift by 12 makes the division
        // by 4096 round toward zero: -1 gives 0 rather than -1, and -4096 still gives -1.
        if ((int)c.V1 < 0)
        {
            c.V1 = c.V1 + 4095;
        }
        c.V0 = a.ReadU16(c.S2 + 20);
        // With +20 zero, record +8 gets centre − d and +44 gets centre + d. A nonzero +20 swaps
        // them, so the flag reverses which side each point falls on.
        if (c.V0 == 0)
        {
            c.V1 = (uint)((int)c.V1 >> 12);
        }
        else
        {
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = (uint)(c.S1 - c.V1);
            a.WriteU16(c.S0 + 44, (ushort)(c.V0));
            c.V0 = (uint)(c.S1 + c.V1);
            a.WriteU16(c.S0 + 8, (ushort)(c.V0));
            goto L1;
        }
        c.V0 = (uint)(c.S1 - c.V1);
        a.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.V0 = (uint)(c.S1 + c.V1);
        a.WriteU16(c.S0 + 44, (ushort)(c.V0));
        L1:
        c.A0 = (uint)((int)c.S3 & 65535);
        c.RA = 2149410780;
        rsin(c, m);
        // S4 is the radius masked to 16 bits and is the multiplier for this sine and the next
        // cosine.
        c.S4 = (uint)((int)c.S6 & 65535);
        long result0 = (long)(int)c.V0 * (long)(int)c.S4;
        c.LO = (uint)result0;
        c.HI = (uint)((ulong)result0 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 4095;
        }
        c.V0 = (uint)((int)c.V0 >> 12);
        // The sine offset is applied the same way for either +20 value: record +10 gets S5 − d and
        // +46 gets S5 + d.
        c.V1 = (uint)(c.S5 - c.V0);
        c.V0 = (uint)(c.S5 + c.V0);
        a.WriteU16(c.S0 + 10, (ushort)(c.V1));
        a.WriteU16(c.S0 + 46, (ushort)(c.V0));
        // The second pair uses the stored angle minus the offset S7. For example, an angle of 1000
        // and an offset of 200 give 1200 for the first pair and 800 for this one.
        c.V0 = a.ReadU16(c.S2 + 126);
        c.V0 = (uint)(c.V0 - c.S7);
        c.S3 = c.V0;
        c.A0 = (uint)((int)c.S3 & 65535);
        c.RA = 2149410848;
        rcos(c, m);
        long result1 = (long)(int)c.V0 * (long)(int)c.S4;
        c.LO = (uint)result1;
        c.HI = (uint)((ulong)result1 >> 32);
        c.V1 = c.LO;
        if ((int)c.V1 < 0)
        {
            c.V1 = c.V1 + 4095;
        }
        c.V0 = a.ReadU16(c.S2 + 20);
        // With +20 zero, record +20 = centre + d and +32 = centre − d, the opposite order from the
        // +8/+44 pair. A nonzero +20 swaps them again.
        if (c.V0 == 0)
        {
            c.V1 = (uint)((int)c.V1 >> 12);
        }
        else
        {
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = (uint)(c.S1 - c.V1);
            a.WriteU16(c.S0 + 20, (ushort)(c.V0));
            c.V0 = (uint)(c.S1 + c.V1);
            goto L2;
        }
        c.V0 = (uint)(c.S1 + c.V1);
        a.WriteU16(c.S0 + 20, (ushort)(c.V0));
        c.V0 = (uint)(c.S1 - c.V1);
        L2:
        a.WriteU16(c.S0 + 32, (ushort)(c.V0));
        c.A0 = (uint)((int)c.S3 & 65535);
        c.RA = 2149410924;
        rsin(c, m);
        long result2 = (long)(int)c.S6 * (long)(int)c.V0;
        c.LO = (uint)result2;
        c.HI = (uint)((ulong)result2 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 4095;
        }
        // Record +22 gets S5 + d and +34 gets S5 − d.
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = (uint)(c.S5 + c.V0);
        c.V0 = (uint)(c.S5 - c.V0);
        a.WriteU16(c.S0 + 22, (ushort)(c.V1));
        a.WriteU16(c.S0 + 34, (ushort)(c.V0));
        c.RA = 2149410968;
        // These two calls run after the record is written, on every call that gets past the -1
        // check.
        TE5_FallEntity(c, m);
        c.RA = 2149410976;
        func_801C1AA4(c, m);
        // A child is spawned only when the counter at +124 is odd before this call's increment.
        c.V0 = a.ReadU16(c.S2 + 124);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.A0 = 2148007936;
            // TE5_AllocEntity receives two addresses, the second 6016 bytes past the first. A zero
            // result means no child and skips the rest of the block.
            c.A0 = (uint)((long)((int)c.A0) + -11512);
            c.A1 = (uint)((long)((int)c.A0) + 6016);
            c.RA = 2149411012;
            TE5_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S0;
                c.RA = 2149411032;
                // The child is created from the current entity with A0 = 2. It is then moved by a
                // random offset and its +48 index is set to 1.
                TE5_CreateEntityFromCurrentEntity(c, m);
                c.RA = 2149411040;
                Random_te5(c, m);
                // Random & 7 picks one of eight 4-byte entries at 2149056512 + 9628. A random
                // value of 13 gives 5, so offset 20; the entry's two halfwords are added to the
                // child's +2 and +6.
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 2;
                c.V1 = 2149056512;
                c.V1 = (uint)((long)((int)c.V1) + 9628);
                c.A1 = (uint)(c.V0 + c.V1);
                c.V0 = a.ReadU16(c.S0 + 2);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = a.ReadU16(c.S0 + 6);
                a.WriteU16(c.S0 + 2, (ushort)(c.V0));
                c.A0 = a.ReadU16(c.A1 + 2);
                c.V0 = 1;
                a.WriteU16(c.S0 + 48, (ushort)(c.V0));
                c.V1 = (uint)(c.V1 + c.A0);
                a.WriteU16(c.S0 + 6, (ushort)(c.V1));
            }
        }
        // The counter is incremented and then sign-extended from 16 bits before the compare. When
        // it reaches 32, the entity itself is passed to TE5_CreateEntityFromCurrentEntity with A0
        // = 2 and its +48 index is set to 1.
        c.V0 = a.ReadU16(c.S2 + 124);
        c.V0 = (uint)((long)((int)c.V0) + 1);
        a.WriteU16(c.S2 + 124, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)32 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 2;
        }
        else
        {
            c.A0 = 2;
            c.A1 = c.S2;
            c.RA = 2149411148;
            TE5_CreateEntityFromCurrentEntity(c, m);
            c.V0 = 1;
            a.WriteU16(c.S2 + 48, (ushort)(c.V0));
        }
        // Restores every saved register and releases the 56-byte frame. The -1 path from setup
        // joins here.
        L3:
        c.RA = a.ReadU32(c.SP + 48);
        c.S7 = a.ReadU32(c.SP + 44);
        c.S6 = a.ReadU32(c.SP + 40);
        c.S5 = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 56;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D6984(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // A3 keeps the entity pointer, because A0 is reused as scratch inside the loop.
        c.A3 = c.A0;
        // The record address comes from the same base + 52 × (entity +100) calculation used by
        // func_801D6564. The loop follows the word at record offset 0 until it reads zero.
        c.V0 = a.ReadU32(c.A3 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = (uint)((long)((int)c.V0) + 27292);
        c.A2 = (uint)(c.V1 + c.V0);
        if (c.A2 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                // Byte +19 is a per-record delay. While it is nonzero it is decremented and the
                // record is left unchanged, including its phase counter at +31.
                c.V0 = a.ReadU8(c.A2 + 19);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU8(c.A2 + 19);
                    c.V0 = (uint)((long)((int)c.V0) + -1);
                    a.WriteU8(c.A2 + 19, (byte)(c.V0));
                }
                else
                {
                    // Byte +31 counts frames and selects a phase: below 8, 8 to 23, 24 to 31, or
                    // 32 and above. Each band checks the next limit before taking its own branch.
                    c.V1 = a.ReadU8(c.A2 + 31);
                    c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(c.V1 < 24 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(c.V1 < 24 ? 1 : 0);
                        // In the first two phases, +22 moves down by 12 and the same value is
                        // copied to +10, so the two halfwords end up equal.
                        c.V0 = a.ReadU16(c.A2 + 22);
                        c.V0 = (uint)((long)((int)c.V0) + -12);
                        a.WriteU16(c.A2 + 22, (ushort)(c.V0));
                        a.WriteU16(c.A2 + 10, (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.A3 + 20);
                        // With entity +20 nonzero, the +44/+20 pair rises by 8 and bytes +28..+30,
                        // copied to +4..+6, fall by 8. Otherwise the +32/+8 pair falls by 8 and
                        // bytes +40..+42, copied to +16..+18, fall by 8. Starting from 128, those
                        // bytes reach 64 after eight frames.
                        if (c.V0 != 0)
                        {
                            c.V0 = a.ReadU16(c.A2 + 44);
                            c.A0 = a.ReadU8(c.A2 + 28);
                            c.V1 = a.ReadU8(c.A2 + 29);
                            c.A1 = a.ReadU8(c.A2 + 30);
                            c.V0 = (uint)((long)((int)c.V0) + 8);
                            c.A0 = (uint)((long)((int)c.A0) + -8);
                            c.V1 = (uint)((long)((int)c.V1) + -8);
                            c.A1 = (uint)((long)((int)c.A1) + -8);
                            a.WriteU16(c.A2 + 44, (ushort)(c.V0));
                            a.WriteU16(c.A2 + 20, (ushort)(c.V0));
                            a.WriteU8(c.A2 + 28, (byte)(c.A0));
                            a.WriteU8(c.A2 + 4, (byte)(c.A0));
                            a.WriteU8(c.A2 + 29, (byte)(c.V1));
                            a.WriteU8(c.A2 + 5, (byte)(c.V1));
                            a.WriteU8(c.A2 + 30, (byte)(c.A1));
                            a.WriteU8(c.A2 + 6, (byte)(c.A1));
                            goto L0;
                        }
                        c.V0 = a.ReadU16(c.A2 + 32);
                        c.A0 = a.ReadU8(c.A2 + 40);
                        c.V1 = a.ReadU8(c.A2 + 41);
                        c.A1 = a.ReadU8(c.A2 + 42);
                        c.V0 = (uint)((long)((int)c.V0) + -8);
                        c.A0 = (uint)((long)((int)c.A0) + -8);
                        c.V1 = (uint)((long)((int)c.V1) + -8);
                        c.A1 = (uint)((long)((int)c.A1) + -8);
                        a.WriteU16(c.A2 + 32, (ushort)(c.V0));
                        a.WriteU16(c.A2 + 8, (ushort)(c.V0));
                        a.WriteU8(c.A2 + 40, (byte)(c.A0));
                        a.WriteU8(c.A2 + 16, (byte)(c.A0));
                        a.WriteU8(c.A2 + 41, (byte)(c.V1));
                        a.WriteU8(c.A2 + 17, (byte)(c.V1));
                        a.WriteU8(c.A2 + 42, (byte)(c.A1));
                        a.WriteU8(c.A2 + 18, (byte)(c.A1));
                        goto L0;
                    }
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(c.V1 < 32 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(c.V1 < 32 ? 1 : 0);
                        c.V0 = a.ReadU16(c.A2 + 22);
                        c.V0 = (uint)((long)((int)c.V0) + -12);
                        a.WriteU16(c.A2 + 22, (ushort)(c.V0));
                        a.WriteU16(c.A2 + 10, (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.A3 + 20);
                        // In phase 8 to 23, a nonzero +20 adds 4 to the +32/+8 pair and 1 to the
                        // +44/+20 pair. A zero +20 takes 4 from +44/+20 and 1 from +32/+8.
                        if (c.V0 != 0)
                        {
                            c.V0 = a.ReadU16(c.A2 + 32);
                            c.V1 = a.ReadU16(c.A2 + 44);
                            c.V0 = (uint)((long)((int)c.V0) + 4);
                            c.V1 = (uint)((long)((int)c.V1) + 1);
                            a.WriteU16(c.A2 + 32, (ushort)(c.V0));
                            a.WriteU16(c.A2 + 8, (ushort)(c.V0));
                            a.WriteU16(c.A2 + 44, (ushort)(c.V1));
                            a.WriteU16(c.A2 + 20, (ushort)(c.V1));
                            goto L0;
                        }
                        c.V0 = a.ReadU16(c.A2 + 44);
                        c.V1 = a.ReadU16(c.A2 + 32);
                        c.V0 = (uint)((long)((int)c.V0) + -4);
                        c.V1 = (uint)((long)((int)c.V1) + -1);
                        a.WriteU16(c.A2 + 44, (ushort)(c.V0));
                        a.WriteU16(c.A2 + 20, (ushort)(c.V0));
                        a.WriteU16(c.A2 + 32, (ushort)(c.V1));
                        a.WriteU16(c.A2 + 8, (ushort)(c.V1));
                        goto L0;
                    }
                    if (c.V0 == 0)
                    {
                        c.V0 = 8;
                    }
                    else
                    {
                        c.V0 = 8;
                        // In phase 24 to 31, +22 and +10 move back up by 36 per frame. The +20
                        // flag picks which pair moves by 2, and odd phase counts also move the
                        // other pair by 1.
                        c.V0 = a.ReadU16(c.A2 + 22);
                        c.V0 = (uint)((long)((int)c.V0) + 36);
                        a.WriteU16(c.A2 + 22, (ushort)(c.V0));
                        a.WriteU16(c.A2 + 10, (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.A3 + 20);
                        if (c.V0 != 0)
                        {
                            c.V0 = a.ReadU16(c.A2 + 32);
                            c.V1 = a.ReadU8(c.A2 + 31);
                            c.V0 = (uint)((long)((int)c.V0) + 2);
                            c.V1 = c.V1 & 1;
                            a.WriteU16(c.A2 + 32, (ushort)(c.V0));
                            if (c.V1 == 0)
                            {
                                a.WriteU16(c.A2 + 8, (ushort)(c.V0));
                                goto L0;
                            }
                            a.WriteU16(c.A2 + 8, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.A2 + 44);
                            c.V0 = (uint)((long)((int)c.V0) + 1);
                            a.WriteU16(c.A2 + 44, (ushort)(c.V0));
                            a.WriteU16(c.A2 + 20, (ushort)(c.V0));
                            goto L0;
                        }
                        c.V0 = a.ReadU16(c.A2 + 44);
                        c.V1 = a.ReadU8(c.A2 + 31);
                        c.V0 = (uint)((long)((int)c.V0) + -2);
                        c.V1 = c.V1 & 1;
                        a.WriteU16(c.A2 + 44, (ushort)(c.V0));
                        if (c.V1 == 0)
                        {
                            a.WriteU16(c.A2 + 20, (ushort)(c.V0));
                            goto L0;
                        }
                        a.WriteU16(c.A2 + 20, (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.A2 + 32);
                        c.V0 = (uint)((long)((int)c.V0) + -1);
                        a.WriteU16(c.A2 + 32, (ushort)(c.V0));
                        a.WriteU16(c.A2 + 8, (ushort)(c.V0));
                        goto L0;
                    }
                    // From frame 32 on, 8 is written to record +50 on each frame. The code then
                    // falls into L0, so the phase counter keeps counting.
                    a.WriteU16(c.A2 + 50, (ushort)(c.V0));
                    L0:
                    c.V0 = a.ReadU8(c.A2 + 31);
                    c.V0 = (uint)((long)((int)c.V0) + 1);
                    a.WriteU8(c.A2 + 31, (byte)(c.V0));
                }
                // Moves on to the next record through the word at offset 0; the chain ends when
                // that word is zero.
                c.A2 = a.ReadU32(c.A2);
            } while (c.A2 != 0);
        }
        return;
    }
}
