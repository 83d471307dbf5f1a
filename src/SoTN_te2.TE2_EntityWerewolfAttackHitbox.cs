/*
 * Per-frame update routines for effect entities, each taking the entity pointer in A0 and working
 * on memory through PSMemory. Each one reads the 16-bit step at offset 44: zero means the first
 * call, which runs TE2_InitializeEntity with a fixed descriptor address, sets starting fields and
 * then carries on with that frame's work. An entity is removed through TE2_DestroyEntity when a
 * check fails or a countdown ends. Registers live in the CpuContext, so each routine saves RA and
 * the S registers it reuses on the stack in c.SP and restores them before returning. func_801DE444
 * also keeps a linked list of polygon records that it spawns, projects through the GTE and fades.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te2 {
    /// <summary>
    /// Hitbox update for the entity in A0. It survives only while the 16-bit value at A0−150 equals
    /// 64; otherwise it destroys itself that same call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityWerewolfAttackHitbox(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
    // Reserves 24 stack bytes and saves S0 and RA there, since S0 holds the entity pointer across
    // the calls. The epilogue at the end reloads both and releases the frame.
    c.SP = c.SP - 24u;
    a.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 20u, c.RA);
    // After initialization the method falls through into the normal check in the same call, with
    // offset 86 cleared.
    c.V0 = a.ReadU16(c.S0 + 44);
    if (c.V0 == 0u)
    {
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2872u;
        c.RA = 2149442028u;
        TE2_InitializeEntity(c, m);
        a.WriteU16(c.S0 + 86, (ushort)0);
    }
    c.V1 = a.ReadU16(c.S0 - 150);
    c.V0 = 64u;
    if (c.V1 != c.V0)
    {
        c.A0 = c.S0;
        c.RA = 2149442056u;
        TE2_DestroyEntity(c, m);
    }
    else
    {
        // Copies the 16-bit field at −168 to +20 and the words at −188 and −184 to +0 and +4, so
        // these track the other record on every call.
        c.A0 = a.ReadU16(c.S0 - 168);
        c.A1 = (uint)(short)a.ReadU16(c.S0 - 102);
        c.V0 = a.ReadU32(c.S0 - 188);
        c.V1 = a.ReadU32(c.S0 - 184);
        a.WriteU16(c.S0 + 20, (ushort)c.A0);
        a.WriteU32(c.S0, c.V0);
        a.WriteU32(c.S0 + 4u, c.V1);
        // The sign-extended 16-bit value at −102 indexes a byte table at base+3464. That byte
        // times 4 selects a 4-byte record at base+3396; for example, a table byte of 3 gives the
        // record at base+3396+12.
        c.At = 2149318656u;
        c.At = c.At + c.A1;
        c.V0 = a.ReadU8(c.At + 3464);
        c.V1 = 2149318656u;
        c.V1 = c.V1 + 3396u;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        // Shifting left 24 and then arithmetic right 24 sign-extends the byte. A byte of 240
        // becomes −16 and is stored as the 16-bit value 65520.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S0 + 16, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S0 + 18, (ushort)c.V0);
        // The record's last two bytes are copied unchanged to bytes +70 and +71.
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1 + 1);
        a.WriteU8(c.S0 + 71, (byte)c.V0);
    }
    c.RA = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    }

    /// <summary>
    /// Energy wave update. Step 0 initializes and then runs the per-frame part in the same call,
    /// step 1 runs it, and any other step only restores registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityWerewolfEnergyWave(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
    c.SP = c.SP - 24u;
    a.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 20u, c.RA);
    c.V1 = a.ReadU16(c.S0 + 44);
    bool active = true;
    if (c.V1 != 0u)
    {
        c.V0 = 1u;
        active = c.V1 == c.V0;
    }
    else
    {
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2884u;
        c.RA = 2149442272u;
        TE2_InitializeEntity(c, m);
        // Offset 20 chooses the starting word at +8: zero gives 4294639616 | 32768, which is
        // −294912 as signed, and nonzero gives 262144 | 32768 = 294912. +12 starts at 0, and +86
        // holds 57 until the first angle check replaces it.
        c.V1 = a.ReadU16(c.S0 + 20);
        c.V0 = 57u;
        a.WriteU16(c.S0 + 86, (ushort)c.V0);
        if (c.V1 == 0u)
        {
            c.V0 = 4294639616u;
        }
        else
        {
            c.V0 = 4294639616u;
            c.V0 = 262144u;
        }
        c.V0 = c.V0 | 32768u;
        a.WriteU32(c.S0 + 8u, c.V0);
        a.WriteU32(c.S0 + 12u, 0u);
    }
    if (active)
    {
        // func_801C610C runs before +8 and +12 are read, so the angle uses whatever it leaves
        // there.
        c.RA = 2149442316u;
        func_801C610C(c, m);
        c.V0 = a.ReadU32(c.S0 + 12u);
        c.A1 = a.ReadU32(c.S0 + 8u);
        // +12 drops by 5120 on each call. ratan2 receives the negated new value in A0 and the
        // absolute value of +8 in A1, so the sign of +8 never changes the angle. Example: +12 = 0
        // becomes −5120, giving A0 = 5120.
        c.V0 = c.V0 - 5120u;
        c.A0 = 0u - c.V0;
        if ((int)c.A1 < 0)
        {
            c.A1 = 0u - c.A1;
        }
        a.WriteU32(c.S0 + 12u, c.V0);
        c.RA = 2149442352u;
        SoTN_main.ratan2(c, m);
        c.V1 = 54u;
        // The 16-bit result is sign-extended and offset 86 is set by range: below 129 gives 54,
        // 129–320 gives 55, 321–384 gives 56, and 385 or more gives 57. The writes cascade and the
        // last one wins; an angle of 350 writes 54, 55, 56 and stops there.
        c.V0 = c.V0 << 16;
        a.WriteU16(c.S0 + 86, (ushort)c.V1);
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < 129 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = (uint)((int)c.V1 < 321 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 321 ? 1 : 0);
            c.V0 = 55u;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = (uint)((int)c.V1 < 321 ? 1 : 0);
        }
        if (c.V0 != 0u)
        {
            c.V0 = (uint)((int)c.V1 < 385 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 385 ? 1 : 0);
            c.V0 = 56u;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = (uint)((int)c.V1 < 385 ? 1 : 0);
        }
        if (c.V0 != 0u)
        {
            c.V0 = 57u;
        }
        else
        {
            c.V0 = 57u;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
        }
    }
    c.RA = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    }

    /// <summary>
    /// Short-lived effect that counts down byte +108 by 8 on each call and destroys itself when it
    /// reaches zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DE38C(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
    c.SP = c.SP - 24u;
    a.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 20u, c.RA);
    c.V0 = a.ReadU16(c.S0 + 44);
    if (c.V0 == 0u)
    {
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2860u;
        c.RA = 2149442492u;
        TE2_InitializeEntity(c, m);
        // Setup puts 12 in byte +25, clears +60, puts 96 in byte +108 and copies +48 into +86.
        c.V1 = a.ReadU16(c.S0 + 48);
        c.V0 = 12u;
        a.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 96u;
        a.WriteU16(c.S0 + 60, (ushort)0);
        a.WriteU8(c.S0 + 108, (byte)c.V0);
        a.WriteU16(c.S0 + 86, (ushort)c.V1);
    }
    // +128 is incremented as a 16-bit value. Only on a call where it wraps to zero is +86 cleared;
    // otherwise +86 is reloaded from +48.
    c.V0 = a.ReadU16(c.S0 + 128);
    c.V0 = c.V0 + 1u;
    a.WriteU16(c.S0 + 128, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if (c.V0 == 0u)
    {
        a.WriteU16(c.S0 + 86, (ushort)0);
    }
    else
    {
        c.V0 = a.ReadU16(c.S0 + 48);
        a.WriteU16(c.S0 + 86, (ushort)c.V0);
    }
    // Adding 248 to the byte subtracts 8 modulo 256. From 96 it reads 88 after the first call and
    // 0 after the twelfth, so the entity is destroyed on its twelfth call. Only starting values
    // that are multiples of 8 land exactly on zero.
    c.V0 = a.ReadU8(c.S0 + 108);
    c.V0 = c.V0 + 248u;
    a.WriteU8(c.S0 + 108, (byte)c.V0);
    c.V0 = a.ReadU8(c.S0 + 108);
    if (c.V0 == 0u)
    {
        c.A0 = c.S0;
        c.RA = 2149442608u;
        TE2_DestroyEntity(c, m);
    }
    c.RA = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    }

    /// <summary>
    /// Owns a linked list of polygon records with a 256-call lifetime. On every call it projects
    /// and fades the records, and on every fourth call it spawns up to three more.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DE444(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
    // The 112-byte frame saves S0–S5 and RA at 80–104. Bytes 16 to 39 hold the rotation and
    // translation vectors, and the matrix is built from 40 onward.
    c.SP = c.SP - 112u;
    a.WriteU32(c.SP + 88u, c.S2);
    c.S2 = c.A0;
    a.WriteU32(c.SP + 104u, c.RA);
    a.WriteU32(c.SP + 100u, c.S5);
    a.WriteU32(c.SP + 96u, c.S4);
    a.WriteU32(c.SP + 92u, c.S3);
    a.WriteU32(c.SP + 84u, c.S1);
    a.WriteU32(c.SP + 80u, c.S0);
    c.V1 = a.ReadU16(c.S2 + 44);
    bool running = true;
    bool destroy = false;
    if (c.V1 == 0u)
    {
        c.V0 = 1u;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2308u;
        c.RA = 2149442712u;
        TE2_InitializeEntity(c, m);
        // Calls the function pointer stored at a fixed address with A0 = 4 and A1 = 128. Its
        // 16-bit result is sign-extended; −1 means no index was given, and the entity is destroyed
        // without further work.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14668u);
        c.A1 = 128u;
        c.RA = 2149442736u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            destroy = true;
        }
        else
        {
            // The shifts and adds compute index×52 through the steps 3, 12, 13 and 52. Index 2,
            // for example, gives the record 104 bytes past base+27292. The index is stored at
            // +100, the record pointer at +124 as the list head, and flag 8388608 is set in the
            // word at +52.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S2 + 52);
            c.V1 = 8388608u;
            a.WriteU32(c.S2 + 100, c.A0);
            a.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                a.WriteU32(c.S2 + 52, c.V0);
            }
            else
            {
                a.WriteU32(c.S2 + 52, c.V0);
                c.A1 = 23u;
                c.A0 = 596u;
                c.V1 = 8u;
                // Follows each record's first word until it is null, setting +26 = 23, +14 = 596
                // and +50 = 8 and copying the entity's +36 into +38 on each record.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 26, (ushort)c.A1);
                    a.WriteU16(c.S0 + 14, (ushort)c.A0);
                    c.V0 = a.ReadU16(c.S2 + 36);
                    a.WriteU16(c.S0 + 50, (ushort)c.V1);
                    a.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Lifetime counter for the running phase.
            c.V0 = 256u;
            a.WriteU16(c.S2 + 128, (ushort)c.V0);
        }
    }
    else
    {
        // Any step other than 0 or 1 leaves running false, so the call only restores registers.
        c.V0 = 1u;
        running = c.V1 == c.V0;
    }
    if (running && !destroy)
    {
        // The counter drops on every running call, the setup call included. When the decremented
        // low 16 bits reach zero the entity is destroyed, so 256 calls in total.
        c.V0 = a.ReadU16(c.S2 + 128);
        c.V1 = c.V0 - 1u;
        c.V0 = c.V1 << 16;
        if (c.V0 != 0u)
        {
            a.WriteU16(c.S2 + 128, (ushort)c.V1);
        }
        else
        {
            a.WriteU16(c.S2 + 128, (ushort)c.V1);
            destroy = true;
        }
    }
    if (destroy)
    {
        c.A0 = c.S2;
        c.RA = 2149442900u;
        TE2_DestroyEntity(c, m);
    }
    else if (running)
    {
        // V1 still holds the decremented counter, so spawning happens only when it is a multiple
        // of 4.
        c.V0 = c.V1 & 3u;
        if (c.V0 == 0u)
        {
            // The base value at +156 drops by 32 per spawn round. Brightness S1 is the counter
            // itself below 97 and 64 otherwise: a counter of 80 gives 80, and one of 200 gives 64.
            c.V0 = a.ReadU16(c.S2 + 156);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 32u;
            a.WriteU16(c.S2 + 156, (ushort)c.V0);
            c.V0 = (uint)((int)c.V1 < 97 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.S4 = 0u;
            }
            else
            {
                c.S4 = 0u;
                c.V1 = 64u;
            }
            c.S1 = c.V1;
            c.S3 = 0u;
            // Always exactly three attempts, because S4 counts each attempt whether or not a
            // record was found. S3 adds 1365 per attempt, so the offsets are 0, 1365 and 2730 on
            // top of +156 plus the Random_te2 result.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = a.ReadU32(c.S2 + 124);
                c.A1 = 2u;
                c.RA = 2149442972u;
                // TE2_FindFirstUnkPrim2 gets the list head and 2 and returns a record or 0. A zero
                // result just uses up that attempt.
                TE2_FindFirstUnkPrim2(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.S4 = c.S4 + 1u;
                }
                else
                {
                    c.S4 = c.S4 + 1u;
                    c.A0 = c.S0;
                    c.RA = 2149442992u;
                    TE2_UnkPolyFunc2(c, m);
                    // In the record linked from the new record's first word, +32 and +34 (the
                    // frame index and delay used by the fade loop) and +22 are zeroed and +20 is
                    // set. All twelve colour bytes of the new record get brightness S1, and the
                    // linked record's +50 becomes 8.
                    c.V0 = a.ReadU32(c.S0);
                    a.WriteU16(c.V0 + 32, (ushort)0);
                    c.V0 = a.ReadU32(c.S0);
                    a.WriteU16(c.V0 + 34, (ushort)0);
                    c.RA = 2149443016u;
                    Random_te2(c, m);
                    c.V1 = a.ReadU16(c.S2 + 156);
                    c.A0 = a.ReadU32(c.S0);
                    c.V1 = c.V1 + c.S3;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.A0 + 20, (ushort)c.V1);
                    c.V0 = a.ReadU32(c.S0);
                    a.WriteU16(c.V0 + 22, (ushort)0);
                    a.WriteU8(c.S0 + 42, (byte)c.S1);
                    a.WriteU8(c.S0 + 41, (byte)c.S1);
                    a.WriteU8(c.S0 + 40, (byte)c.S1);
                    a.WriteU8(c.S0 + 30, (byte)c.S1);
                    a.WriteU8(c.S0 + 29, (byte)c.S1);
                    a.WriteU8(c.S0 + 28, (byte)c.S1);
                    a.WriteU8(c.S0 + 18, (byte)c.S1);
                    a.WriteU8(c.S0 + 17, (byte)c.S1);
                    a.WriteU8(c.S0 + 16, (byte)c.S1);
                    a.WriteU8(c.S0 + 6, (byte)c.S1);
                    a.WriteU8(c.S0 + 5, (byte)c.S1);
                    a.WriteU8(c.S0 + 4, (byte)c.S1);
                    c.S0 = a.ReadU32(c.S0);
                    c.V0 = 8u;
                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                c.V0 = (uint)((int)c.S4 < 3 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S3 = c.S3 + 1365u;
            }
            c.S3 = c.S3 + 1365u;
        }
        // Sets up projection with screen distance 512 and an offset from the entity's +2 and +6.
        // S4 points at four vertices of 8 bytes each at base+3528, and S3 = +6 + 8 is the limit
        // for the lower corners.
        c.A0 = 512u;
        c.RA = 2149443128u;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)(short)a.ReadU16(c.S2 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.S2 + 6);
        c.RA = 2149443144u;
        SoTN_main.SetGeomOffset(c, m);
        c.S4 = 2149318656u;
        c.S4 = c.S4 + 3528u;
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 6);
        c.S0 = a.ReadU32(c.S2 + 124);
        if (c.S0 == 0u)
        {
            c.S3 = c.V0 + 8u;
        }
        else
        {
            c.S3 = c.V0 + 8u;
            c.S1 = c.SP + 40u;
            // Only records whose byte +43 is 8 are projected. The translation (0, linked +22, 512)
            // and then the rotation (0, linked +20, 384) share the buffer at SP+40, and each is
            // loaded into the GTE before the buffer is refilled.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = a.ReadU8(c.S0 + 43);
                c.V0 = 8u;
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    a.WriteU32(c.SP + 24, 0u);
                    c.V0 = a.ReadU32(c.S0);
                    c.A1 = c.SP + 24u;
                    c.V1 = (uint)(short)a.ReadU16(c.V0 + 22);
                    c.V0 = 512u;
                    a.WriteU32(c.SP + 32, c.V0);
                    a.WriteU32(c.SP + 28, c.V1);
                    c.RA = 2149443224u;
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149443232u;
                    SoTN_main.SetTransMatrix(c, m);
                    c.A0 = c.SP + 16u;
                    a.WriteU16(c.SP + 16, (ushort)0);
                    c.V0 = a.ReadU32(c.S0);
                    c.A1 = c.S1;
                    c.V1 = a.ReadU16(c.V0 + 20);
                    c.V0 = 384u;
                    a.WriteU16(c.SP + 20, (ushort)c.V0);
                    a.WriteU16(c.SP + 18, (ushort)c.V1);
                    c.RA = 2149443268u;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149443276u;
                    SoTN_main.SetRotMatrix(c, m);
                    // The first three vertices go to GTE data registers 0–5 and are projected
                    // together, with registers 12–14 saved at +8, +20 and +32. The fourth vertex
                    // is projected alone into +44, so the corners sit 12 bytes apart.
                    uint c_val = a.ReadU32(c.S4);
                    ZalriVel.Runtime.Gte.Write(0, c_val);
                    uint c_val1 = a.ReadU32(c.S4 + 4);
                    ZalriVel.Runtime.Gte.Write(1, c_val1);
                    uint c_val2 = a.ReadU32(c.S4 + 8);
                    ZalriVel.Runtime.Gte.Write(2, c_val2);
                    uint c_val3 = a.ReadU32(c.S4 + 12);
                    ZalriVel.Runtime.Gte.Write(3, c_val3);
                    uint c_val4 = a.ReadU32(c.S4 + 16);
                    ZalriVel.Runtime.Gte.Write(4, c_val4);
                    uint c_val5 = a.ReadU32(c.S4 + 20);
                    ZalriVel.Runtime.Gte.Write(5, c_val5);
                    ZalriVel.Runtime.Gte.Rtpt(12, false);
                    uint c_tmp = ZalriVel.Runtime.Gte.Read(12);
                    a.WriteU32(c.S0 + 8, c_tmp);
                    uint c_tmp1 = ZalriVel.Runtime.Gte.Read(13);
                    a.WriteU32(c.S0 + 20, c_tmp1);
                    uint c_tmp2 = ZalriVel.Runtime.Gte.Read(14);
                    a.WriteU32(c.S0 + 32, c_tmp2);
                    c.V0 = c.S4 + 24u;
                    uint c_val6 = a.ReadU32(c.V0);
                    ZalriVel.Runtime.Gte.Write(0, c_val6);
                    uint c_val7 = a.ReadU32(c.V0 + 4);
                    ZalriVel.Runtime.Gte.Write(1, c_val7);
                    ZalriVel.Runtime.Gte.Rtps(12, false);
                    c.V0 = c.S0 + 44u;
                    uint c_tmp3 = ZalriVel.Runtime.Gte.Read(14);
                    a.WriteU32(c.V0, c_tmp3);
                    // avsz4
                    ZalriVel.Runtime.Gte.Avsz4();
                    c.T4 = ZalriVel.Runtime.Gte.Read(19);
                    c.T4 = (uint)((int)c.T4 >> 2);
                    a.WriteU32(c.S5, c.T4);
                    c.V0 = (uint)((int)c.S5 < 129 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.S2 + 36);
                        c.V0 = c.V0 - 1u;
                    }
                    else
                    {
                        c.V0 = a.ReadU16(c.S2 + 36);
                        c.V0 = c.V0 + 1u;
                    }
                    a.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // The Y halves of the third and fourth corners, at +34 and +46, are clamped so
                    // they never exceed S3. After that each projected record's +50 becomes 55.
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 34);
                    c.V0 = (uint)((int)c.S3 < (int)c.V0 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        a.WriteU16(c.S0 + 34, (ushort)c.S3);
                    }
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 46);
                    c.V0 = (uint)((int)c.S3 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 55u;
                    }
                    else
                    {
                        c.V0 = 55u;
                        a.WriteU16(c.S0 + 46, (ushort)c.S3);
                    }
                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0u);
            c.S0 = a.ReadU32(c.S2 + 124);
        }
        // The fade pass walks the list again from the head at +124, handling only records whose
        // byte +43 is 8.
        if (c.S0 != 0u)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = a.ReadU8(c.S0 + 43);
                c.V0 = 8u;
                if (c.V1 == c.V0)
                {
                    // Each call moves the linked +22 by −3 and +20 by +48, then lowers the
                    // brightness byte +4 by one, since adding 255 wraps.
                    c.V1 = a.ReadU32(c.S0);
                    c.V0 = a.ReadU16(c.V1 + 22);
                    c.V0 = c.V0 - 3u;
                    a.WriteU16(c.V1 + 22, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S0);
                    c.V0 = a.ReadU16(c.V1 + 20);
                    c.V0 = c.V0 + 48u;
                    a.WriteU16(c.V1 + 20, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S0 + 4);
                    c.V0 = c.V0 + 255u;
                    a.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V1 = a.ReadU8(c.S0 + 4);
                    bool expired = true;
                    // If brightness is still nonzero, all twelve colour bytes take the new value
                    // and the linked delay at +34 counts down. When the delay is zero, the frame
                    // at +32 advances; frames below 14 read a pointer from base+2484 + 4×frame and
                    // copy its bytes at +16, +18, +20 and +22 into the byte pairs shown. The delay
                    // is reset to 2, so each frame lasts three calls.
                    if (c.V1 != 0u)
                    {
                        c.V0 = a.ReadU8(c.S0 + 4);
                        c.A0 = a.ReadU32(c.S0);
                        a.WriteU8(c.S0 + 6, (byte)c.V1);
                        a.WriteU8(c.S0 + 5, (byte)c.V1);
                        a.WriteU8(c.S0 + 42, (byte)c.V0);
                        a.WriteU8(c.S0 + 41, (byte)c.V0);
                        a.WriteU8(c.S0 + 40, (byte)c.V0);
                        a.WriteU8(c.S0 + 30, (byte)c.V0);
                        a.WriteU8(c.S0 + 29, (byte)c.V0);
                        a.WriteU8(c.S0 + 28, (byte)c.V0);
                        a.WriteU8(c.S0 + 18, (byte)c.V0);
                        a.WriteU8(c.S0 + 17, (byte)c.V0);
                        a.WriteU8(c.S0 + 16, (byte)c.V0);
                        c.V0 = (uint)(short)a.ReadU16(c.A0 + 34);
                        if (c.V0 != 0u)
                        {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1u;
                            a.WriteU16(c.A0 + 34, (ushort)c.V0);
                            expired = false;
                        }
                        else
                        {
                            c.V1 = c.V0;
                            c.V0 = a.ReadU16(c.A0 + 32);
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.A0 + 32, (ushort)c.V0);
                            c.V0 = a.ReadU32(c.S0);
                            c.V1 = (uint)(short)a.ReadU16(c.V0 + 32);
                            c.V0 = (uint)((int)c.V1 < 14 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.V1 << 2;
                                c.At = 2149318656u;
                                c.At = c.At + c.V0;
                                c.V0 = a.ReadU32(c.At + 2484);
                                c.V0 = c.V0 + 16u;
                                c.V1 = a.ReadU8(c.V0);
                                c.V0 = c.V0 + 2u;
                                a.WriteU8(c.S0 + 36, (byte)c.V1);
                                a.WriteU8(c.S0 + 12, (byte)c.V1);
                                c.V1 = a.ReadU8(c.V0);
                                c.V0 = c.V0 + 2u;
                                a.WriteU8(c.S0 + 25, (byte)c.V1);
                                a.WriteU8(c.S0 + 13, (byte)c.V1);
                                c.V1 = a.ReadU8(c.V0);
                                a.WriteU8(c.S0 + 48, (byte)c.V1);
                                a.WriteU8(c.S0 + 24, (byte)c.V1);
                                c.V0 = a.ReadU8(c.V0 + 2);
                                c.V1 = a.ReadU32(c.S0);
                                a.WriteU8(c.S0 + 49, (byte)c.V0);
                                a.WriteU8(c.S0 + 37, (byte)c.V0);
                                c.V0 = 2u;
                                a.WriteU16(c.V1 + 34, (ushort)c.V0);
                                expired = false;
                            }
                            else
                            {
                                c.V0 = c.V1 << 2;
                            }
                        }
                    }
                    // Records whose brightness reached zero or whose frame passed 13 are handed to
                    // func_801DD520.
                    if (expired)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149443724u;
                        func_801DD520(c, m);
                        continue;
                    }
                }
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
    }
    c.RA = a.ReadU32(c.SP + 104);
    c.S5 = a.ReadU32(c.SP + 100);
    c.S4 = a.ReadU32(c.SP + 96);
    c.S3 = a.ReadU32(c.SP + 92);
    c.S2 = a.ReadU32(c.SP + 88);
    c.S1 = a.ReadU32(c.SP + 84);
    c.S0 = a.ReadU32(c.SP + 80);
    c.SP = c.SP + 112;
    }
}
