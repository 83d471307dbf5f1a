/*
 * Runs two per-frame entity state machines, each keyed by a halfword step at offset 44 of the
 * entity whose address arrives in A0. The first claims a block of nine 52-byte linked records
 * through a dispatched call. It then activates one record every other frame with a random launch
 * vector, moves the active ones, and retires each when its timer ends, handing its last position
 * to a call at 0x801BBDC0. It destroys its entity once spawning has stopped and no record is still
 * live. The second only sets a few fields, counts frames at offset 124 and destroys its entity
 * after a short count.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
    /// <summary>
    /// Step 0 allocates and initializes nine records, step 1 spawns and moves them, step 2 only
    /// moves them until none are live, and step 3 raises a global halfword flag and destroys the
    /// entity; any step above 3 does nothing. Entity+100 holds the block index, +124 the live
    /// count, +126 a frame counter and +128 the number spawned so far. S3 keeps the entity pointer
    /// and S2 walks the record list through each record's next pointer at offset 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicEntityCrashVibhuti(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Set by steps 1 and 2 so both share the record-update loop after the step switch.
        bool updateShards = false;
        // Set by step 0's success path and by step 2 once the live count is zero, so the step
        // increments exactly once at the end.
        bool advanceStep = false;

    // Reserves a 48-byte frame and saves S0–S3 and RA, because this method reuses those registers
    // and makes calls; they are restored in reverse at the end.
    c.SP = c.SP - 48;
    a.WriteU32(c.SP + 36, c.S3);
    c.S3 = c.A0;
    a.WriteU32(c.SP + 40, c.RA);
    a.WriteU32(c.SP + 32, c.S2);
    a.WriteU32(c.SP + 28, c.S1);
    a.WriteU32(c.SP + 24, c.S0);
    c.V1 = a.ReadU16(c.S3 + 44);
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        // Bit 0 of the incremented counter gates spawning, so a record is spawned on every second
        // call in step 1.
        c.V0 = a.ReadU16(c.S3 + 126);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S3 + 126, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S3 + 126);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            // The live count is read sign-extended; at 8 or more nothing spawns that frame, and
            // the V1 increment in that branch is never stored.
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 124); // ReadHalf
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = c.V1 + 1;
            }
            else
            {
                c.V1 = c.V1 + 1;
                c.V0 = a.ReadU16(c.S3 + 128);
                a.WriteU16(c.S3 + 124, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S3 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                // After the 48th spawn the step moves to 2, but this frame's spawn still happens.
                if (c.V0 != 0)
                {
                    c.S0 = 0;
                }
                else
                {
                    c.S0 = 0;
                    c.V0 = a.ReadU16(c.S3 + 44);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S3 + 44, (ushort)c.V0);
                }
                // Record address = 0x80080000 + 28652 + index * 52, built from shifts and adds
                // (3i, 12i, 13i, 52i); index 2 gives an offset of 104.
                c.V0 = a.ReadU32(c.S3 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936; // 0x80080000
                c.V0 = c.V0 + 28652;
                c.S2 = c.V1 + c.V0;
                // Finds the first record whose bit 8 at +50 is set, meaning inactive, checking at
                // most nine records.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S2 + 50);
                    c.V0 = c.V0 & 8;
                    if (c.V0 != 0)
                    {
                        c.V1 = 4293394432; // 0xFFE80000
                        break;
                    }
                    c.V1 = 4293394432; // 0xFFE80000
                    c.S2 = a.ReadU32(c.S2);
                    c.S0 = c.S0 + 1;
                    c.V0 = (uint)((int)c.S0 < 9 ? 1 : 0);
                } while (c.V0 != 0);
                // The new record's two 32-bit positions are copied from globals; the second is
                // offset by adding 0xFFE80000, which is the same as subtracting 0x180000.
                c.V0 = 2147942400; // 0x80070000
                c.V0 = a.ReadU32(c.V0 + 25304);
                a.WriteU32(c.S2 + 16, c.V0);
                c.V0 = 2147942400; // 0x80070000
                c.V0 = a.ReadU32(c.V0 + 25308);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S2 + 20, c.V0);
                c.RA = 2149352348; // 0x801C839C
                SoTN_main.rand(c, m);
                if ((int)c.V0 >= 0) c.S1 = (uint)(c.V0); // move S1, V0
                else
                {
                    c.S1 = (uint)(c.V0); // move S1, V0
                    c.S1 = c.V0 + 511;
                }
                // Remainder of rand by 512 with C-style truncation (adding 511 first for
                // negatives), plus 768; rand 1000 gives 1000 - 512 = 488, so the angle is 1256.
                c.S1 = (uint)((int)c.S1 >> 9);
                c.S1 = c.S1 << 9;
                c.S1 = c.V0 - c.S1; // subu S1
                c.S1 = c.S1 + 768;
                c.RA = 2149352380; // 0x801C83BC
                SoTN_main.rand(c, m);
                // Division by 24 through a multiply by 0x2AAAAAAB, keeping HI >> 2 minus the sign
                // bit; speed = remainder + 32, so rand 100 gives quotient 4, remainder 4, speed
                // 36.
                c.V1 = 715784192; // 0x2AAA0000
                c.V1 = c.V1 | 43691;
                c.S0 = (uint)(c.V0); // move S0, V0
                long div2 = (long)(int)c.S0 * (long)(int)c.V1;
                c.LO = (uint)div2;
                c.HI = (uint)(div2 >> 32);
                c.A0 = (uint)(c.S1); // move A0, S1
                c.V0 = (uint)((int)c.S0 >> 31);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V1 = c.V1 - c.V0; // subu V1
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.S0 = c.S0 - c.V0; // subu S0
                c.S0 = c.S0 + 32;
                c.RA = 2149352440; // 0x801C83F8
                // rcos(angle) * speed becomes the velocity at +24 and the negated rsin product the
                // one at +28; only LO is kept.
                SoTN_main.rcos(c, m);
                long mul2 = (long)(int)c.V0 * (long)(int)c.S0;
                c.LO = (uint)mul2;
                c.HI = (uint)(mul2 >> 32);
                c.A0 = (uint)(c.S1); // move A0, S1
                c.V0 = (uint)(c.LO); // mflo V0
                a.WriteU32(c.S2 + 24, c.V0);
                c.RA = 2149352460; // 0x801C840C
                SoTN_main.rsin(c, m);
                long mul3 = (long)(int)c.V0 * (long)(int)c.S0;
                c.LO = (uint)mul3;
                c.HI = (uint)(mul3 >> 32);
                c.V0 = a.ReadU16(c.S2 + 50);
                // Gives the record a 16-frame timer and clears bit 8, making it live.
                c.V1 = 16;
                a.WriteU16(c.S2 + 36, (ushort)c.V1);
                c.V0 = c.V0 & 65527;
                a.WriteU16(c.S2 + 50, (ushort)c.V0);
                c.V0 = (uint)(c.LO); // mflo V0
                c.V0 = 0 - c.V0; // subu V0
                a.WriteU32(c.S2 + 28, c.V0);
            }
        }
        updateShards = true;
    }
    else
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0)
        {
            if (c.V1 == 0)
            {
                // Calls the function whose address is stored at 0x80040000 - 14408 with A0 = 1 and
                // A1 = 9; its result is sign-extended from 16 bits, and -1 counts as failure.
                c.A0 = 1;
                c.V0 = 2147745792; // 0x80040000
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 9;
                c.RA = 2149351936; // 0x801C8200
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                if (c.V0 != c.V1)
                {
                    // On success, stores the block index and walks the nine records, marking each
                    // inactive with flags 10 (bit 8 set).
                    a.WriteU32(c.S3 + 100, c.V0);
                    c.S0 = 0;
                    c.A0 = 255;
                    c.A1 = 1;
                    c.A3 = 2147942400; // 0x80070000
                    c.A3 = c.A3 + 25340;
                    c.A2 = 10;
                    c.V1 = a.ReadU32(c.S3 + 100);
                    c.V0 = 276824064; // 0x10800000
                    a.WriteU32(c.S3 + 52, c.V0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936; // 0x80080000
                    c.V1 = c.V1 + 28652;
                    c.S2 = c.V0 + c.V1;
                    // Byte +6 is written for the first record before the loop and for each
                    // following record only after the next pointer is loaded, so all nine get
                    // bytes +4, +5 and +6 set to 255 without touching a tenth record.
                    a.WriteU8(c.S2 + 6, (byte)c.A0);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        a.WriteU8(c.S2 + 5, (byte)c.A0);
                        a.WriteU8(c.S2 + 4, (byte)c.A0);
                        a.WriteU8(c.S2 + 13, (byte)c.A1);
                        a.WriteU8(c.S2 + 12, (byte)c.A1);
                        // Each record's +38 is the global halfword at 0x80070000 + 25340 plus 8.
                        c.V0 = a.ReadU16(c.A3);
                        c.S0 = c.S0 + 1;
                        a.WriteU16(c.S2 + 50, (ushort)c.A2); // WriteHalf
                        c.V0 = c.V0 + 8;
                        a.WriteU16(c.S2 + 38, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S0 < 9 ? 1 : 0);
                        c.S2 = a.ReadU32(c.S2);
                        if (c.V0 == 0) break;
                        a.WriteU8(c.S2 + 6, (byte)c.A0);
                    }
                    advanceStep = true;
                }
                else
                {
                    // On failure, stores -1 as the index, destroys the entity and sets the global
                    // halfword at 0x801D0000 + 5734.
                    a.WriteU32(c.S3 + 100, c.V0);
                    c.A0 = c.S3;
                    c.RA = 2149351964; // 0x801C821C
                    DestroyEntity_bo6(c, m);
                    c.V0 = 1;
                    c.At = 2149384192; // 0x801D0000
                    a.WriteU16(c.At + 5734, (ushort)c.V0);
                }
            }
            else
            {
                c.A0 = 1;
            }
        }
        else
        {
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 3;
                updateShards = true;
            }
            else
            {
                c.V0 = 3;
                if (c.V1 == c.V0)
                {
                    // Step 3 sets the same global halfword as the failure path, then destroys the
                    // entity.
                    c.V0 = 1;
                    c.At = 2149384192; // 0x801D0000
                    a.WriteU16(c.At + 5734, (ushort)c.V0);
                    c.A0 = c.S3;
                    c.RA = 2149352816; // 0x801C8570
                    DestroyEntity_bo6(c, m);
                }
                else
                {
                    c.V0 = 1;
                }
            }
        }
    }
    // Visits all nine records and skips those with bit 8 set.
    if (updateShards)
    {
        c.V0 = a.ReadU32(c.S3 + 100);
        c.S0 = 0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936; // 0x80080000
        c.V0 = c.V0 + 28652;
        c.S2 = c.V1 + c.V0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S2 + 50);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0)
            {
                // Decrements the timer; the shift tests only its low 16 bits for zero.
                c.V0 = a.ReadU16(c.S2 + 36);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S2 + 36, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                // Adds each velocity to its position and adds 16384 to the second velocity every
                // frame, then copies the halfwords at +18 and +22, which lie inside the 32-bit
                // positions, into +8 and +10.
                if (c.V0 != 0)
                {
                    c.A0 = (uint)(c.S3); // move A0, S3
                    c.V0 = a.ReadU32(c.S2 + 16);
                    c.A0 = a.ReadU32(c.S2 + 24);
                    c.V1 = a.ReadU32(c.S2 + 20);
                    c.A1 = a.ReadU32(c.S2 + 28);
                    c.V0 = c.V0 + c.A0;
                    a.WriteU32(c.S2 + 16, c.V0);
                    c.V0 = a.ReadU32(c.S2 + 28);
                    c.V1 = c.V1 + c.A1;
                    a.WriteU32(c.S2 + 20, c.V1);
                    c.V1 = a.ReadU16(c.S2 + 18);
                    c.A0 = a.ReadU16(c.S2 + 22);
                    c.V0 = c.V0 + 16384;
                    a.WriteU32(c.S2 + 28, c.V0);
                    a.WriteU16(c.S2 + 8, (ushort)c.V1);
                    a.WriteU16(c.S2 + 10, (ushort)c.A0);
                }
                else
                {
                    // On expiry the record goes inactive, the live count drops, and its positions
                    // go to entity+132 and +136.
                    c.A0 = (uint)(c.S3); // move A0, S3
                    c.V0 = a.ReadU16(c.S2 + 50);
                    c.V0 = c.V0 | 8;
                    a.WriteU16(c.S2 + 50, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S3 + 124);
                    c.V0 = c.V0 - 1;
                    a.WriteU16(c.S3 + 124, (ushort)c.V0);
                    c.V0 = a.ReadU32(c.S2 + 16);
                    a.WriteU32(c.S3 + 132, c.V0);
                    c.V0 = a.ReadU32(c.S2 + 20);
                    c.A1 = 55;
                    a.WriteU32(c.S3 + 136, c.V0);
                    c.V0 = a.ReadU32(c.S2 + 24);
                    c.A2 = 0;
                    // Entity+140 becomes 1 when the first velocity is zero or negative, else 0;
                    // then the call at 0x801BBDC0 receives A0 = entity, A1 = 55, A2 = 0.
                    c.V0 = (uint)((int)c.V0 < 1 ? 1 : 0);
                    a.WriteU16(c.S3 + 140, (ushort)c.V0);
                    c.RA = 2149352660; // 0x801C84D4
                    Dispatcher.Call(c, m, 2149301696); // 0x801BBDC0
                }
            }
            c.S2 = a.ReadU32(c.S2);
            c.S0 = c.S0 + 1;
            c.V0 = (uint)((int)c.S0 < 9 ? 1 : 0);
            if (c.V0 == 0) break;
            c.V0 = 2;
        }
        // The step only leaves 2 when every spawned record has expired, so step 3 never destroys
        // the entity while records are live.
        c.V0 = 2;
        c.V1 = a.ReadU16(c.S3 + 44);
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 124); // ReadHalf
            if (c.V0 == 0) advanceStep = true;
        }
    }
    if (advanceStep)
    {
        c.V0 = a.ReadU16(c.S3 + 44);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S3 + 44, (ushort)c.V0);
    }
    // Restores the registers saved on entry and releases the 48-byte frame.
    c.RA = a.ReadU32(c.SP + 40);
    c.S3 = a.ReadU32(c.SP + 36);
    c.S2 = a.ReadU32(c.SP + 32);
    c.S1 = a.ReadU32(c.SP + 28);
    c.S0 = a.ReadU32(c.SP + 24);
    c.SP = c.SP + 48;
    }
    /// <summary>
    /// Step 0 stores 0x10000000 at +52 and 4 in bytes +70 and +71, then moves to step 1. Step 1
    /// increments +124 and calls DestroyEntity_bo6 with A0 still holding the entity once the signed
    /// value reaches 4. Starting from 0, that happens on the fourth step-1 call. Other steps do
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C8590(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;

    c.SP = c.SP - 24;
    a.WriteU32(c.SP + 16, c.RA);
    c.V1 = a.ReadU16(c.A0 + 44);
    if (c.V1 == 0)
    {
        // The V0 = 1 assignments in this method are overwritten or unused before V0 is read.
        c.V0 = 1;
        c.V0 = 268435456; // 0x10000000
        a.WriteU32(c.A0 + 52, c.V0);
        c.V0 = a.ReadU16(c.A0 + 44);
        c.V1 = 4;
        a.WriteU8(c.A0 + 70, (byte)c.V1);
        a.WriteU8(c.A0 + 71, (byte)c.V1);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A0 + 44, (ushort)c.V0);
    }
    else
    {
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = a.ReadU16(c.A0 + 124);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.A0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            // No call happens before this one, so A0 still holds the entity pointer that
            // DestroyEntity_bo6 receives.
            if (c.V0 == 0)
            {
                c.RA = 2149352968; // 0x801C8608
                DestroyEntity_bo6(c, m);
            }
        }
    }
    c.RA = a.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    }
    }
}
