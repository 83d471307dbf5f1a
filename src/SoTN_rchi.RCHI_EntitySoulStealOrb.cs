/*
 * Three per-frame entity handlers run on a shared register context and emulated memory. Each one
 * gets an entity pointer in A0 and branches on the step halfword at entity offset 44: step 0 runs
 * setup, step 1 runs the ongoing update, and any other value does nothing. Two of them get record
 * storage from a function pointer held in memory and treat the returned index as a block of
 * 52-byte records. They keep that index at entity offset 100 so that later frames can find the
 * records again. Both of these also set the global halfwords at 12150 and 12152 when the entity's
 * byte at offset 72 is nonzero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rchi
{
    /// <summary>
    /// On its first frame this handler reserves one 52-byte record and picks a starting direction:
    /// the angle to the entity at 2147942400 + 13272, plus or minus a random table value. On later
    /// frames it raises its counters, re-steers with RCHI_GetNormalizedAngle, and writes four
    /// corner positions into the record. When byte 72 becomes nonzero it destroys itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntitySoulStealOrb(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // Reserves a 32-byte frame and saves S0, S1 and RA, which are restored at the end so the
        // caller sees them unchanged.
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 20, c.S1);
        // S1 holds the entity pointer for the whole method, because A0 is reused as an argument
        // register.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 16, c.S0);
        c.V1 = (uint)memory.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
            c.A0 = 4;
            c.V0 = 2147745792;
            // The call target is a function pointer loaded from memory and is called with A0 = 4
            // and A1 = 1. Its 16-bit result is sign-extended into S0.
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149208168;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A result of -1 means no record was obtained, so the entity is removed at once and
            // none of the setup below runs.
            if (c.S0 == c.V0)
            {
                c.A0 = c.S1;
                c.RA = 2149208532;
                DestroyEntity_rchi(c, m);
            }
            else
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1428;
                c.RA = 2149208204;
                RCHI_InitializeEntity(c, m);
                c.A0 = c.S1;
                c.A1 = 2147942400;
                c.A1 = c.A1 + 13272;
                // Computes S0 * 52 from shifts and adds (3x, then 12x, 13x, 52x). For index 3 this
                // gives 156, the byte offset of that record.
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 8;
                c.At = 2148007936;
                c.At = c.At + c.V0;
                // Writes 8 into the record selected by the index; step 1 reaches the same record
                // through the index kept at offset 100.
                memory.WriteU16(c.At + 28702, (ushort)c.V1);
                c.V0 = memory.ReadU32(c.S1 + 52);
                c.V1 = 8388608;
                memory.WriteU32(c.S1 + 100, c.S0);
                memory.WriteU16(c.S1 + 84, (ushort)0);
                // Sets bit 23 (8388608) of the flags word at offset 52 and leaves its other bits
                // as they were.
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.S1 + 52, c.V0);
                c.RA = 2149208280;
                RCHI_GetAngleBetweenEntities(c, m);
                c.S0 = c.V0;
                // Whether the random table value is subtracted or added depends on two signed
                // comparisons: the entity's halfword at offset 6 against 113, and its halfword at
                // offset 2 against the same halfword of the entity at 13272.
                c.V1 = (uint)(int)(short)memory.ReadU16(c.S1 + 6);
                c.A0 = 2147942400;
                c.A0 = (uint)(int)(short)memory.ReadU16(c.A0 + 13274);
                c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
                c.V1 = (uint)(int)(short)memory.ReadU16(c.S1 + 2);
                c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                // A1 becomes (offset 6 < 113) when offset 2 is below the other entity's value, and
                // its inverse otherwise. For example, offset 2 = 50 against 80 with offset 6 = 200
                // gives A1 = 0, so the table value is added.
                if (c.V1 == 0)
                {
                    c.A1 = c.A2 ^ 1;
                }
                else
                {
                    c.A1 = c.A2 ^ 1;
                    c.A1 = c.A2;
                }
                c.V0 = c.A1 & 65535u;
                if (c.V0 != 0)
                {
                    c.RA = 2149208344;
                    Random_rchi(c, m);
                    // The random value masked with 7 picks one of eight halfwords at table offset
                    // 4908. The left shift turns the index into a byte offset, so a roll of 5
                    // reads 10 bytes in.
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = memory.ReadU16(c.At + 4908);
                    c.V0 = c.S0 - c.V0;
                }
                else
                {
                    c.RA = 2149208380;
                    Random_rchi(c, m);
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = memory.ReadU16(c.At + 4908);
                    c.V0 = c.V0 + c.S0;
                }
                // Offset 124 keeps the current direction value, while 128 starts at 1024 and 126
                // at 0; step 1 raises both toward their caps.
                memory.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = 1024;
                memory.WriteU16(c.S1 + 128, (ushort)c.V0);
                memory.WriteU16(c.S1 + 126, (ushort)0);
                memory.WriteU16(c.S1 + 60, (ushort)0);
            }
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                // The counter at offset 130 goes up on every update. Offset 60 is set to 1 only on
                // the update where the counter, as a signed halfword, equals exactly 16.
                c.V1 = 16;
                c.V0 = memory.ReadU16(c.S1 + 130);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != c.V1)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    memory.WriteU16(c.S1 + 60, (ushort)c.V0);
                }
                // A nonzero byte at offset 72 ends the entity. The global halfword at 12150 is set
                // to 1, and 12152 to 8, only if 12150 was still clear; the entity is destroyed
                // either way.
                c.V0 = memory.ReadU8(c.S1 + 72);
                if (c.V0 != 0)
                {
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 12150;
                    c.V0 = memory.ReadU16(c.V1);
                    if (c.V0 != 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        memory.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = 8;
                        c.At = 2147942400;
                        memory.WriteU16(c.At + 12152, (ushort)c.V0);
                    }
                    c.A0 = c.S1;
                    c.RA = 2149208532;
                    DestroyEntity_rchi(c, m);
                }
                else
                {
                    // While the signed halfword at offset 26 is below 256, offset 28 grows by 16
                    // and offset 26 takes that new value.
                    c.V0 = memory.ReadU16(c.S1 + 26);
                    c.V0 = (uint)((int)(short)c.V0 < 256 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S1 + 28);
                        c.V0 = c.V0 + 16;
                        memory.WriteU16(c.S1 + 28, (ushort)c.V0);
                        memory.WriteU16(c.S1 + 26, (ushort)c.V0);
                    }
                    // Offset 126 climbs by 2 up to 512, and offset 128 climbs by 4 up to 2048.
                    // Starting from the setup values 0 and 1024, both stop after 256 updates.
                    c.V0 = memory.ReadU16(c.S1 + 126);
                    c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S1 + 126);
                        c.V0 = c.V0 + 2;
                        memory.WriteU16(c.S1 + 126, (ushort)c.V0);
                    }
                    c.V0 = memory.ReadU16(c.S1 + 128);
                    c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 + 4;
                        memory.WriteU16(c.S1 + 128, (ushort)c.V0);
                    }
                    c.A1 = 2147942400;
                    c.A1 = c.A1 + 13272;
                    c.A0 = c.S1;
                    c.RA = 2149208668;
                    // A fresh angle to the entity at 13272 goes to RCHI_GetNormalizedAngle in A2,
                    // together with offset 126 in A0 and the stored value at 124 in A1.
                    RCHI_GetAngleBetweenEntities(c, m);
                    c.A0 = memory.ReadU16(c.S1 + 126);
                    c.A1 = memory.ReadU16(c.S1 + 124);
                    c.A2 = c.V0 & 65535u;
                    c.RA = 2149208684;
                    RCHI_GetNormalizedAngle(c, m);
                    c.A1 = memory.ReadU16(c.S1 + 128);
                    c.A0 = c.V0 & 65535u;
                    // The returned value, masked to 16 bits, replaces offset 124 and is passed on
                    // to RCHI_UnkEntityFunc0 with offset 128 in A1.
                    memory.WriteU16(c.S1 + 124, (ushort)c.V0);
                    c.RA = 2149208700;
                    RCHI_UnkEntityFunc0(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149208708;
                    func_8019E3C0(c, m);
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 5020;
                    // S0 becomes base + 28652 + 52 * index. It is set before RCHI_AnimateEntity
                    // and is still used for the record writes after that call.
                    c.V1 = memory.ReadU32(c.S1 + 100);
                    c.A1 = c.S1;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = c.V1 + 28652;
                    c.S0 = c.V0 + c.V1;
                    c.RA = 2149208760;
                    RCHI_AnimateEntity(c, m);
                    c.V0 = 24;
                    memory.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 404;
                    memory.WriteU16(c.S0 + 14, (ushort)c.V0);
                    // The halfword at offset 86 selects a 16-byte entry at table offset 4924.
                    // Value n gives byte offset (8n - 8) * 2, so n = 1 reads the first entry and n
                    // = 3 reads from 32 bytes in.
                    c.V0 = memory.ReadU16(c.S1 + 86);
                    c.V1 = 2149056512;
                    c.V1 = c.V1 + 4924;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 - 8;
                    c.V0 = c.V0 & 65535u;
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    // Four halfwords are read in two-byte steps. They turn offsets 2 and 6 of the
                    // entity into two values each, and each value goes to two record slots, so the
                    // pairs (8,10), (20,22), (32,34) and (44,46) form four corners.
                    c.V1 = memory.ReadU16(c.S1 + 2);
                    c.A0 = memory.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.V1 = c.V1 + c.A0;
                    memory.WriteU16(c.S0 + 32, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 8, (ushort)c.V1);
                    c.V1 = memory.ReadU16(c.S1 + 6);
                    c.A0 = memory.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.V1 = c.V1 + c.A0;
                    memory.WriteU16(c.S0 + 22, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 10, (ushort)c.V1);
                    // The second value is offset from the first one just written, not from the
                    // entity. With offset 2 = 100, a first entry of -4 and a third entry of 8,
                    // slots 8 and 32 get 96 while slots 20 and 44 get 104.
                    c.V1 = memory.ReadU16(c.S0 + 8);
                    c.A0 = memory.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.V1 = c.V1 + c.A0;
                    memory.WriteU16(c.S0 + 44, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V1 = memory.ReadU16(c.S0 + 10);
                    c.A0 = memory.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.V1 = c.V1 + c.A0;
                    memory.WriteU16(c.S0 + 46, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 34, (ushort)c.V1);
                    // The single bytes come from the first byte of each remaining two-byte slot
                    // and are also written in pairs, to record bytes (12,36), (13,25), (24,48) and
                    // (37,49).
                    c.V1 = memory.ReadU8(c.V0);
                    c.V0 = c.V0 + 2;
                    memory.WriteU8(c.S0 + 36, (byte)c.V1);
                    memory.WriteU8(c.S0 + 12, (byte)c.V1);
                    c.V1 = memory.ReadU8(c.V0);
                    c.V0 = c.V0 + 2;
                    memory.WriteU8(c.S0 + 25, (byte)c.V1);
                    memory.WriteU8(c.S0 + 13, (byte)c.V1);
                    c.V1 = memory.ReadU8(c.V0);
                    memory.WriteU8(c.S0 + 48, (byte)c.V1);
                    memory.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.V0 = memory.ReadU8(c.V0 + 2);
                    memory.WriteU8(c.S0 + 49, (byte)c.V0);
                    memory.WriteU8(c.S0 + 37, (byte)c.V0);
                    // Entity offset 36 is copied into the record, and record offset 50 is cleared
                    // on every update.
                    c.V0 = memory.ReadU16(c.S1 + 36);
                    memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 50, (ushort)0);
                }
            }
            else
            {
                // Step values other than 0 and 1 fall through with no effect.
                c.V1 = 16;
            }
        }
        // Restores the saved registers and releases the 32-byte frame.
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// On its first frame this handler reserves twelve consecutive 52-byte records and seeds each
    /// with a jittered position, a velocity pair, per-frame increments and a reload counter. For 48
    /// updates after that it steps every record. While offset 60 and a global bit allow it, it also
    /// moves the entity itself and measures how far it travelled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntityEnemyBlood(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // A 40-byte frame holds RA and S0 to S4 until the end.
        c.SP = c.SP - 40;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 36, c.RA);
        memory.WriteU32(c.SP + 32, c.S4);
        memory.WriteU32(c.SP + 28, c.S3);
        memory.WriteU32(c.SP + 24, c.S2);
        memory.WriteU32(c.SP + 16, c.S0);
        c.V1 = (uint)memory.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14368);
            c.A1 = 12;
            c.RA = 2149209096;
            // Called with A0 = 17 and A1 = 12. The sign-extended result is used as the index of
            // the first of the twelve records, and -1 destroys the entity instead.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 == c.V0)
            {
                c.A0 = c.S1;
                c.RA = 2149209612;
                DestroyEntity_rchi(c, m);
            }
            else
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1428;
                c.S3 = 768;
                c.RA = 2149209132;
                RCHI_InitializeEntity(c, m);
                c.A0 = 2148007936;
                c.A0 = c.A0 + 28702;
                c.V0 = c.S2 << 1;
                c.V0 = c.V0 + c.S2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S2;
                memory.WriteU32(c.S1 + 100, c.S2);
                // S2 counts the twelve records down, and S3 starts at 768 and drops by 64 per
                // record. S4 holds the offset-48 parameter, which chooses between the two
                // direction formulas.
                c.S2 = 12;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.A0;
                c.S4 = memory.ReadU16(c.S1 + 48);
                c.V0 = 1;
                // In the entity itself, 60 = 1 enables the moving path of step 1 and 124 = 48 is
                // the number of updates before destruction. Byte 71 is set to 8 and offset 36 to
                // 192, offset 84 and byte 70 are cleared, and bit 23 of the flags at 52 is set.
                memory.WriteU16(c.S1 + 60, (ushort)c.V0);
                c.V0 = 48;
                memory.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = 8;
                memory.WriteU8(c.S1 + 71, (byte)c.V0);
                c.V0 = 192;
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = memory.ReadU32(c.S1 + 52);
                c.V1 = 8388608;
                memory.WriteU16(c.S1 + 84, (ushort)0);
                memory.WriteU8(c.S1 + 70, (byte)0);
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.S1 + 52, c.V0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.RA = 2149209240;
                    Random_rchi(c, m);
                    c.V0 = c.V0 & 7;
                    // The offset-2 copy in each record gets a random shift of (rand & 7) - 5, so
                    // -5 to +2. The offset-6 copy gets its own roll in the same range.
                    c.V1 = memory.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 - 5;
                    c.V1 = c.V1 + c.V0;
                    memory.WriteU16(c.S0 - 42, (ushort)c.V1);
                    c.RA = 2149209264;
                    Random_rchi(c, m);
                    c.V1 = 4;
                    c.V0 = c.V0 & 7;
                    c.A0 = memory.ReadU16(c.S1 + 6);
                    c.V0 = c.V0 - 5;
                    // Zeroes the words at S0-34 and S0-30 and sets the bytes at S0-38 and S0-37 to
                    // 4; step 1 counts those bytes down.
                    memory.WriteU32(c.S0 - 34, 0u);
                    memory.WriteU32(c.S0 - 30, 0u);
                    memory.WriteU8(c.S0 - 38, (byte)c.V1);
                    memory.WriteU8(c.S0 - 37, (byte)c.V1);
                    c.A0 = c.A0 + c.V0;
                    // The direction in A0 spreads by 64 per record. With S4 = 0 it is 2880 - S3,
                    // running 2112, 2176 and on up to 2816; otherwise it is S3 + 3264, running
                    // from 4032 down to 3328. A1 is 384 + 16 * (rand & 15), giving 384 to 624.
                    if (c.S4 == 0)
                    {
                        memory.WriteU16(c.S0 - 40, (ushort)c.A0);
                        c.RA = 2149209332;
                        Random_rchi(c, m);
                        c.A0 = 2880;
                        c.A0 = c.A0 - c.S3;
                    }
                    else
                    {
                        memory.WriteU16(c.S0 - 40, (ushort)c.A0);
                        c.RA = 2149209316;
                        Random_rchi(c, m);
                        c.A0 = c.S3 + 3264;
                    }
                    c.V0 = c.V0 & 15;
                    c.V0 = c.V0 << 4;
                    c.A1 = c.V0 + 384;
                    c.RA = 2149209356;
                    RCHI_UnkEntityFunc0(c, m);
                    // The words at entity offsets 8 and 12, read right after RCHI_UnkEntityFunc0
                    // returns, are copied into the record at S0-26 and S0-22.
                    c.V0 = memory.ReadU32(c.S1 + 8);
                    memory.WriteU32(c.S0 - 26, c.V0);
                    c.V0 = memory.ReadU32(c.S1 + 12);
                    c.A0 = memory.ReadU32(c.S0 - 26);
                    // Adding 63 to a negative value before the arithmetic shift by 6 makes the
                    // division by 64 round toward zero. The quotient is negated and stored at
                    // S0-10, so -100 becomes -37 >> 6 = -1 and then 1.
                    if ((int)c.A0 >= 0)
                    {
                        memory.WriteU32(c.S0 - 22, c.V0);
                    }
                    else
                    {
                        memory.WriteU32(c.S0 - 22, c.V0);
                        c.A0 = c.A0 + 63;
                    }
                    // 715784192 | 43691 is 715827883, and the high word of the signed product is
                    // about a sixth of the value. Shifting by 3 and subtracting the sign bit
                    // (which adds 1 for negatives) gives the quotient by 48, rounded toward zero.
                    // S0-6 then becomes 3072 minus that quotient, so a value of 96 gives 3070.
                    c.V0 = 715784192;
                    c.V1 = memory.ReadU32(c.S0 - 22);
                    c.V0 = c.V0 | 43691;
                    long product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.S3 = c.S3 - 64;
                    c.S2 = c.S2 - 1;
                    c.V0 = (uint)((int)c.A0 >> 6);
                    c.V0 = 0 - c.V0;
                    c.V1 = (uint)((int)c.V1 >> 31);
                    memory.WriteU32(c.S0 - 10, c.V0);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = 0 - c.V0;
                    c.V0 = c.V0 + 3072;
                    memory.WriteU32(c.S0 - 6, c.V0);
                    c.RA = 2149209460;
                    // A count of 7 to 14 goes to both S0-18 and S0-16. Step 1 decrements the first
                    // and reloads it from the second.
                    Random_rchi(c, m);
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 + 7;
                    memory.WriteU16(c.S0 - 16, (ushort)c.V0);
                    memory.WriteU16(c.S0 - 18, (ushort)c.V0);
                    c.V0 = 128;
                    memory.WriteU8(c.S0 - 46, (byte)c.V0);
                    c.V0 = 16;
                    memory.WriteU8(c.S0 - 44, (byte)c.V0);
                    memory.WriteU8(c.S0 - 45, (byte)0);
                    c.V1 = memory.ReadU16(c.S1 + 36);
                    c.V0 = 2;
                    // The halfword at S0 is set to 2. The loop exits after the twelfth record
                    // without advancing S0 again.
                    memory.WriteU16(c.S0, (ushort)c.V0);
                    if (c.S2 == 0)
                    {
                        memory.WriteU16(c.S0 - 12, (ushort)c.V1);
                        break;
                    }
                    memory.WriteU16(c.S0 - 12, (ushort)c.V1);
                    c.S0 = c.S0 + 52;
                }
                // The entity's word at 8 and its increment at 128 get mirrored signs. With S4 = 0,
                // 4294836224 | 49152 read as signed is -81920 and the increment is 512; otherwise
                // the word is 81920 and the increment is -512. In both cases the word reaches 0
                // after 160 moving updates.
                if (c.S4 == 0)
                {
                    c.V0 = 65536;
                    c.V0 = 4294836224;
                    c.V0 = c.V0 | 49152;
                    memory.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 512;
                }
                else
                {
                    c.V0 = 65536;
                    c.V0 = c.V0 | 16384;
                    memory.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 4294966784;
                }
                memory.WriteU32(c.S1 + 128, c.V0);
                memory.WriteU32(c.S1 + 12, 0u);
            }
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                // Offset 124 counts the remaining updates. When it reaches 0 the entity is
                // destroyed, and its records are not stepped that frame.
                c.V0 = memory.ReadU16(c.S1 + 124);
                c.V0 = c.V0 - 1;
                memory.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = c.V0 & 65535u;
                if (c.V0 == 0)
                {
                    c.A0 = c.S1;
                    c.RA = 2149209612;
                    DestroyEntity_rchi(c, m);
                }
                else
                {
                    // The moving path runs only while offset 60 is set and bit 25 (33554432) of
                    // the global word at 12076 is on. If the bit is off, offset 60 is cleared, and
                    // nothing in step 1 sets it again.
                    c.V0 = memory.ReadU16(c.S1 + 60);
                    if (c.V0 == 0)
                    {
                        c.V1 = 33554432;
                    }
                    else
                    {
                        c.V1 = 33554432;
                        c.V0 = 2147942400;
                        c.V0 = memory.ReadU32(c.V0 + 12076);
                        c.V0 = c.V0 & c.V1;
                        if (c.V0 == 0)
                        {
                            c.A0 = c.S1;
                            memory.WriteU16(c.S1 + 60, (ushort)0);
                        }
                        else
                        {
                            c.A0 = c.S1;
                            // Offset 128 is added to the word at 8, and the old offset-2 value is
                            // kept in S0 across func_8019E3C0, so the change that call makes to
                            // offset 2 can be measured.
                            c.V0 = memory.ReadU32(c.S1 + 8);
                            c.V1 = memory.ReadU32(c.S1 + 128);
                            c.S0 = memory.ReadU16(c.S1 + 2);
                            c.V0 = c.V0 + c.V1;
                            memory.WriteU32(c.S1 + 8, c.V0);
                            c.RA = 2149209684;
                            func_8019E3C0(c, m);
                            c.V0 = memory.ReadU16(c.S1 + 2);
                            // The difference is made absolute by testing the sign of its low 16
                            // bits. Old 100 and new 97 give 3; old 97 and new 100 give -3, which
                            // becomes 3.
                            c.V1 = c.S0 - c.V0;
                            c.V0 = c.V1 << 16;
                            if ((int)c.V0 >= 0)
                            {
                                c.S0 = c.V1;
                            }
                            else
                            {
                                c.S0 = c.V1;
                                c.S0 = 0 - c.V1;
                            }
                            // While at least 17 updates remain, the distance accumulates in offset
                            // 126. Byte 70 gets half of it and byte 71 a quarter plus 8, so 126 =
                            // 20 gives 10 and 13. Once 124 drops below 17, the moving path is
                            // switched off instead.
                            c.V0 = (uint)memory.ReadU16(c.S1 + 124);
                            c.V0 = (uint)((int)(uint)c.V0 < 17 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)memory.ReadU16(c.S1 + 126);
                                c.V0 = c.S0 + c.V0;
                                memory.WriteU16(c.S1 + 126, (ushort)c.V0);
                                c.V0 = (uint)memory.ReadU16(c.S1 + 126);
                                c.V1 = (uint)memory.ReadU16(c.S1 + 126);
                                c.V0 = (uint)(int)c.V0 >> 1;
                                c.V1 = (uint)(int)c.V1 >> 2;
                                c.V1 = c.V1 + 8;
                                memory.WriteU8(c.S1 + 70, (byte)c.V0);
                                memory.WriteU8(c.S1 + 71, (byte)c.V1);
                            }
                            else
                            {
                                memory.WriteU16(c.S1 + 60, (ushort)0);
                            }
                            // A nonzero byte at 72 also ends the moving path. If the global at
                            // 12150 was clear, it is set with 12152 = 8, and a function pointer
                            // from memory is called with A0 = 60 and A1 = 4; a nonzero result
                            // doubles 12152 to 16. The global word at 12080 is incremented either
                            // way.
                            c.V0 = (uint)memory.ReadU8(c.S1 + 72);
                            if (c.V0 != 0)
                            {
                                c.V1 = 2147942400;
                                c.V1 = c.V1 + 12150;
                                c.V0 = memory.ReadU16(c.V1);
                                if (c.V0 != 0)
                                {
                                    c.A0 = 60;
                                }
                                else
                                {
                                    c.A0 = 60;
                                    c.V0 = 1;
                                    memory.WriteU16(c.V1, (ushort)c.V0);
                                    c.V1 = 2147745792;
                                    c.V1 = c.V1 - 14236;
                                    c.V1 = memory.ReadU32(c.V1);
                                    c.V0 = 8;
                                    c.At = 2147942400;
                                    memory.WriteU16(c.At + 12152, (ushort)c.V0);
                                    c.A1 = 4;
                                    c.RA = 2149209860;
                                    Dispatcher.Call(c, m, c.V1);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 2147942400;
                                        c.V0 = memory.ReadU16(c.V0 + 12152);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2147942400;
                                        memory.WriteU16(c.At + 12152, (ushort)c.V0);
                                    }
                                }
                                c.V1 = 2147942400;
                                c.V1 = c.V1 + 12080;
                                c.V0 = memory.ReadU32(c.V1);
                                c.V0 = c.V0 + 1;
                                memory.WriteU32(c.V1, c.V0);
                                memory.WriteU16(c.S1 + 60, (ushort)0);
                            }
                        }
                    }
                    // The twelve records are stepped on every update that does not destroy the
                    // entity, even after the moving path is off. A2 is 18 bytes before the setup
                    // S0, so A2-24 and A2-22 hold the jittered positions and A2+8 and A2+12 hold
                    // the increments.
                    c.A0 = 2148007936;
                    c.A0 = c.A0 + 28684;
                    c.V1 = memory.ReadU32(c.S1 + 100);
                    c.S2 = 12;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.A2 = c.V0 + c.A0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU16(c.A2 - 24);
                        c.V1 = memory.ReadU16(c.A2 - 22);
                        c.A0 = memory.ReadU32(c.A2 + 8);
                        c.A1 = memory.ReadU32(c.A2 + 12);
                        // The halfwords at A2-14 and A2-10 overlap the words at A2-16 and A2-12.
                        // The positions copied there are what the additions below build on, and
                        // the halfwords read back afterwards become the new positions.
                        memory.WriteU16(c.A2 - 14, (ushort)c.V0);
                        c.V0 = memory.ReadU32(c.A2 - 8);
                        memory.WriteU16(c.A2 - 10, (ushort)c.V1);
                        c.V1 = memory.ReadU32(c.A2 - 4);
                        // The velocity words at A2-8 and A2-4 first take their increments and are
                        // then added to the position words, so each position change already uses
                        // the updated velocity.
                        c.V0 = c.V0 + c.A0;
                        memory.WriteU32(c.A2 - 8, c.V0);
                        c.V0 = memory.ReadU32(c.A2 - 16);
                        c.A0 = memory.ReadU32(c.A2 - 8);
                        c.V1 = c.V1 + c.A1;
                        memory.WriteU32(c.A2 - 4, c.V1);
                        c.V1 = memory.ReadU32(c.A2 - 12);
                        c.A1 = memory.ReadU32(c.A2 - 4);
                        c.V0 = c.V0 + c.A0;
                        memory.WriteU32(c.A2 - 16, c.V0);
                        c.A0 = memory.ReadU16(c.A2 - 14);
                        c.V0 = memory.ReadU16(c.A2);
                        c.V1 = c.V1 + c.A1;
                        memory.WriteU32(c.A2 - 12, c.V1);
                        c.V1 = memory.ReadU16(c.A2 - 10);
                        // The counter at A2 is decremented. Only when its low 16 bits reach 0 do
                        // the bytes at A2-20 and A2-19 come into play.
                        c.V0 = c.V0 - 1;
                        memory.WriteU16(c.A2, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        memory.WriteU16(c.A2 - 24, (ushort)c.A0);
                        if (c.V0 != 0)
                        {
                            memory.WriteU16(c.A2 - 22, (ushort)c.V1);
                        }
                        else
                        {
                            memory.WriteU16(c.A2 - 22, (ushort)c.V1);
                            // If byte A2-20 is nonzero, both bytes drop by 1 (adding 255 wraps the
                            // byte down), and when the new A2-20 is even both position halfwords
                            // are incremented. For example, 4 becomes 3 with no move, then 2 with
                            // a move. The counter is then reloaded from A2+2, but once A2-20 is 0
                            // no reload happens.
                            c.V0 = memory.ReadU8(c.A2 - 20);
                            if (c.V0 != 0)
                            {
                                c.V0 = memory.ReadU8(c.A2 - 19);
                                c.V1 = memory.ReadU8(c.A2 - 20);
                                c.V0 = c.V0 - 1;
                                c.V1 = c.V1 + 255;
                                memory.WriteU8(c.A2 - 20, (byte)c.V1);
                                c.V1 = c.V1 & 1;
                                if (c.V1 != 0)
                                {
                                    memory.WriteU8(c.A2 - 19, (byte)c.V0);
                                }
                                else
                                {
                                    memory.WriteU8(c.A2 - 19, (byte)c.V0);
                                    c.V0 = memory.ReadU16(c.A2 - 24);
                                    c.V1 = memory.ReadU16(c.A2 - 22);
                                    c.V0 = c.V0 + 1;
                                    c.V1 = c.V1 + 1;
                                    memory.WriteU16(c.A2 - 24, (ushort)c.V0);
                                    memory.WriteU16(c.A2 - 22, (ushort)c.V1);
                                }
                                c.V0 = memory.ReadU16(c.A2 + 2);
                                memory.WriteU16(c.A2, (ushort)c.V0);
                            }
                        }
                        c.S2 = c.S2 - 1;
                        if (c.S2 == 0)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 52;
                    }
                    c.A2 = c.A2 + 52;
                }
            }
        }
        // Restores RA and S0 to S4 and releases the 40-byte frame.
        c.RA = memory.ReadU32(c.SP + 36);
        c.S4 = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// On its first frame this handler sets up the entity from a 20-byte table entry chosen by its
    /// offset-48 parameter. On every frame, the first included, it animates the entity with the
    /// word at entry offset 16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntityRoomForeground(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        c.V1 = (uint)memory.ReadU16(c.S0 + 48);
        c.A0 = (uint)memory.ReadU16(c.S0 + 44);
        // The entry address is table offset 5056 + 20 * parameter (parameter * 4 + parameter, then
        // * 4), so parameter 3 gives 60. It is computed on every frame because the animation call
        // needs it too.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512;
        c.V1 = c.V1 + 5056;
        if (c.A0 != 0)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1500;
            c.RA = 2149210280;
            RCHI_InitializeEntity(c, m);
            // Copies entry halfwords 0, 2, 4 and 6 to entity offsets 84, 36, 90 and 22, and the
            // bytes at entry 8 and 10 to entity bytes 25 and 24.
            c.V0 = (uint)memory.ReadU16(c.S1);
            memory.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = (uint)memory.ReadU16(c.S1 + 2);
            memory.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = (uint)memory.ReadU16(c.S1 + 4);
            memory.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = (uint)memory.ReadU16(c.S1 + 6);
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 8);
            memory.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 10);
            memory.WriteU8(c.S0 + 24, (byte)c.V0);
            // The entry word at 12 replaces the flags at offset 52 only when it is nonzero; a zero
            // keeps the current flags.
            c.V0 = memory.ReadU32(c.S1 + 12);
            if (c.V0 != 0)
            {
                memory.WriteU32(c.S0 + 52, c.V0);
            }
            // Parameters 5 and above also get 2048 at offset 30, and bit value 4 is added to byte
            // 25 on top of the table's value.
            c.V0 = (uint)memory.ReadU16(c.S0 + 48);
            c.V0 = (uint)((int)(uint)c.V0 < 5 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = 2048;
            }
            else
            {
                c.V1 = 2048;
                c.V0 = (uint)memory.ReadU8(c.S0 + 25);
                memory.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = c.V0 | 4;
                memory.WriteU8(c.S0 + 25, (byte)c.V0);
            }
        }
        // The entry's word at offset 16 goes in A0 with the entity in A1.
        c.A0 = memory.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 2149210420;
        RCHI_AnimateEntity(c, m);
        // Restores RA, S1 and S0 and releases the 32-byte frame.
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
