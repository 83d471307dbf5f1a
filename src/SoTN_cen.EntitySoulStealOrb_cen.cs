/*
 * Runs three per-frame entity routines over emulated registers (CpuContext) and memory (PSMemory).
 * Each takes the entity address in A0 and branches on the step halfword at entity+44. Two of them
 * reserve 52-byte records through a function pointer read from memory and keep the first record's
 * index at entity+0x64; a returned -1 destroys the entity instead. Later steps fill or advance
 * those records. Each method saves the registers it uses below SP and restores them at one exit
 * label that every path reaches.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_cen {

/// <summary>
/// Step 0 reserves one record, sets an angle offset at random from the angle to the object at
/// 0x800733D8, and returns. Step 1 steers toward that object, fills the record from the entity
/// position and a frame table, and destroys the entity once byte +0x48 is set.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntitySoulStealOrb_cen(CpuContext c, IMemory m) {
    var ps = (PSMemory)m;
    c.SP = c.SP - 32u;
    ps.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    ps.WriteU32(c.SP + 24u, c.RA);
    ps.WriteU32(c.SP + 16u, c.S0);
    c.V1 = ps.ReadU16(c.S1 + 44);

    // Step 1 enters the update with V1 = 16, the frame count later compared against +0x82; a step
    // other than 0 or 1 returns without work.
    if (c.V1 != 0u) {
        c.V0 = 0x00000001u;
        if (c.V1 == c.V0) {
            c.V1 = 0x00000010;
            goto @L_8015F58C;
        }
        c.V1 = 0x00000010;
        goto @L_8015F6F0;
    }

    c.A0 = 0x00000004u;
    c.V0 = 0x80040000u;
    c.V0 = ps.ReadU32(c.V0 - 0x3848);

    c.A1 = 0x00000001u;
    c.RA = 0x8019B2C0;
    // The record request passes A0 = 4 and A1 = 1; the result is sign-extended from 16 bits, so
    // 0xFFFF becomes -1 and leads to destruction.
    Dispatcher.Call(c, m, c.V0);

    c.V0 = c.V0 << 16;
    c.S0 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xFFFFFFFF;
    if (c.S0 == c.V0) goto @L_8015F534;

    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 0x410;
    c.RA = 0x8019B2E4;
    InitializeEntity_cen(c, m);
    c.A0 = c.S1;
    c.A1 = 0x80070000u;
    c.A1 = c.A1 + 0x33D8;
    // index*52 is built as ((index*3)*4 + index)*4; index 2 gives 104. 0x8008701E + 52*index is
    // offset 0x32 of the record at 0x80086FEC + 52*index, which gets 8 here and 0 on each update.
    c.V0 = c.S0 << 1;
    c.V0 = c.V0 + c.S0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.S0;
    c.V0 = c.V0 << 2;
    c.V1 = 0x00000008u;
    c.At = 0x80080000u;
    c.At = c.At + c.V0;
    ps.WriteU16(c.At + 0x701E, (ushort)c.V1);
    c.V0 = ps.ReadU32(c.S1 + 0x0034);
    c.V1 = 0x800000u;
    ps.WriteU32(c.S1 + 0x0064, c.S0);
    ps.WriteU16(c.S1 + 0x0054, 0x0000);
    c.V0 = c.V0 | c.V1;
    ps.WriteU32(c.S1 + 0x0034, c.V0);
    c.RA = 0x8019B330;
    GetAngleBetweenEntities_cen(c, m);
    c.S0 = c.V0;
    // A2 is 1 when y (+6) is below 0x71; V1 is 1 when x (+2) is below the x at 0x800733DA.
    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x0006);
    c.A0 = 0x80070000u;
    c.A0 = (uint)(short)ps.ReadU16(c.A0 + 0x33DA);
    c.A2 = ((int)c.V1 < 0x00000071 ? 1u : 0u);
    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x0002);
    c.V1 = ((int)c.V1 < (int)c.A0 ? 1u : 0u);
    // A1 becomes 1 when the two tests agree: x smaller and y below 0x71, or x not smaller and y at
    // least 0x71.
    if (c.V1 == 0u) {
        c.A1 = c.A2 ^ 0x00000001u;
    } else {
        c.A1 = c.A2 ^ 0x00000001u;
        c.A1 = c.A2;
    }
    c.V0 = c.A1 & 0xFFFF;
    // An entry of the 8-halfword table at 0x801811C8, chosen by Random & 7, is subtracted from the
    // angle when A1 is set and added otherwise; Random = 13 picks entry 5.
    if (c.V0 != 0u) {
        c.RA = 0x8019B370;
        Random_cen(c, m);
        c.V0 = c.V0 & 0x7;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU16(c.At + 0x11C8);
        c.V0 = c.S0 - c.V0;
    } else {
        c.RA = 0x8019B394;
        Random_cen(c, m);
        c.V0 = c.V0 & 0x7;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU16(c.At + 0x11C8);
        c.V0 = c.V0 + c.S0;
    }
    // +0x7C gets the offset angle, +0x80 starts at 0x400 and +0x7E at 0; all three feed the
    // steering calls in step 1.
    ps.WriteU16(c.S1 + 0x007C, (ushort)c.V0);
    c.V0 = 0x00000400u;
    ps.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
    ps.WriteU16(c.S1 + 0x007E, 0x0000);
    ps.WriteU16(c.S1 + 0x003C, 0x0000);
    goto @L_8015F6F0;

@L_8015F58C:
    c.V0 = ps.ReadU16(c.S1 + 0x0082);
    c.V0 = c.V0 + 0x0001;
    ps.WriteU16(c.S1 + 0x0082, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    if (c.V0 != c.V1) {
        c.V0 = 0x00000001u;
    } else {
        c.V0 = 0x00000001u;
        ps.WriteU16(c.S1 + 0x003C, (ushort)c.V0);
    }

    // A nonzero byte at +0x48 ends the orb: if 0x80072F76 is still 0 it becomes 1 and 0x80072F78
    // gets 8, then the entity is destroyed.
    c.V0 = ps.ReadU8(c.S1 + 0x0048);
    if (c.V0 == 0u) goto @L_8015F688;

    c.V1 = 0x80070000u;
    c.V1 = c.V1 + 0x2F76;
    c.V0 = ps.ReadU16(c.V1);

    if (c.V0 != 0u) {
        c.V0 = 0x00000001u;
    } else {
        c.V0 = 0x00000001u;
        ps.WriteU16(c.V1, (ushort)c.V0);
        c.V0 = 0x00000008u;
        c.At = 0x80070000u;
        ps.WriteU16(c.At + 0x2F78, (ushort)c.V0);
    }

@L_8015F534:
    c.A0 = c.S1;
    c.RA = 0x8019B42C;
    DestroyEntity_cen(c, m);
    goto @L_8015F6F0;

@L_8015F688:
    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x001A);
    c.V0 = ((int)c.V0 < 0x00000100 ? 1u : 0u);

    if (c.V0 != 0u) {
        c.V0 = ps.ReadU16(c.S1 + 0x001C);
        c.V0 = c.V0 + 0x10;
        ps.WriteU16(c.S1 + 0x001C, (ushort)c.V0);
        ps.WriteU16(c.S1 + 0x001A, (ushort)c.V0);
    }

    // Unsigned caps: +0x7E rises by 2 until at least 0x200, +0x80 by 4 until at least 0x800.
    c.V0 = ps.ReadU16(c.S1 + 0x007E);
    c.V0 = (c.V0 < 0x00000200 ? 1u : 0u);

    if (c.V0 != 0u) {
        c.V0 = ps.ReadU16(c.S1 + 0x007E);
        c.V0 = c.V0 + 0x02;
        ps.WriteU16(c.S1 + 0x007E, (ushort)c.V0);
    }

    c.V0 = ps.ReadU16(c.S1 + 0x0080);
    c.V0 = (c.V0 < 0x00000800 ? 1u : 0u);

    if (c.V0 != 0u) {
        c.V0 = ps.ReadU16(c.S1 + 0x0080);
        c.V0 = c.V0 + 0x04;
        ps.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
    }

    // GetNormalizedAngle takes +0x7E, the old +0x7C and the fresh target angle; its result becomes
    // +0x7C and, with +0x80, the UnkEntityFunc0 arguments before MoveEntity.
    c.A1 = 0x80070000u;
    c.A1 = c.A1 + 0x33D8;
    c.A0 = c.S1;
    c.RA = 0x8019B4B4;
    GetAngleBetweenEntities_cen(c, m);
    c.A0 = ps.ReadU16(c.S1 + 0x007E);
    c.A1 = ps.ReadU16(c.S1 + 0x007C);
    c.A2 = c.V0 & 0xFFFF;
    c.RA = 0x8019B4C4;
    GetNormalizedAngle_cen(c, m);
    c.A1 = ps.ReadU16(c.S1 + 0x0080);
    c.A0 = c.V0 & 0xFFFF;
    ps.WriteU16(c.S1 + 0x007C, (ushort)c.V0);
    c.RA = 0x8019B4D4;
    UnkEntityFunc0_cen(c, m);
    c.A0 = c.S1;
    c.RA = 0x8019B4DC;
    MoveEntity_cen(c, m);
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 0x1238;
    // S0 = 0x80086FEC + 52*(+0x64), the record reserved in step 0, kept in S0 so the writes after
    // the call reach it.
    c.V1 = ps.ReadU32(c.S1 + 0x0064);
    c.A1 = c.S1;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000u;
    c.V1 = c.V1 + 0x6FEC;
    c.S0 = c.V0 + c.V1;
    c.RA = 0x8019B510;
    Dispatcher.Call(c, m, 0x80194394);
    c.V0 = 0x00000018u;
    ps.WriteU16(c.S0 + 0x001A, (ushort)c.V0);
    c.V0 = 0x00000194u;
    ps.WriteU16(c.S0 + 0x000E, (ushort)c.V0);
    // Entries at 0x801811D8 are 16 bytes, picked by the 1-based value v at +0x56: ((v*8 - 8) &
    // 0xFFFF)*2, so v = 3 reads 0x801811F8.
    c.V0 = ps.ReadU16(c.S1 + 0x0056);
    c.V1 = 0x80180000u;
    c.V1 = c.V1 + 0x11D8;
    c.V0 = c.V0 << 3;
    c.V0 = c.V0 - 0x8;
    c.V0 = c.V0 & 0xFFFF;
    c.V0 = c.V0 << 1;
    c.V0 = c.V0 + c.V1;
    // First two halfwords offset the entity x and y into one point, stored twice; the next two
    // offset that point into a second one, also stored twice.
    c.V1 = ps.ReadU16(c.S1 + 0x0002);
    c.A0 = ps.ReadU16(c.V0);
    c.V0 = c.V0 + 0x0002;
    c.V1 = c.V1 + c.A0;
    ps.WriteU16(c.S0 + 0x0020, (ushort)c.V1);
    ps.WriteU16(c.S0 + 0x0008, (ushort)c.V1);
    c.V1 = ps.ReadU16(c.S1 + 0x0006);
    c.A0 = ps.ReadU16(c.V0);
    c.V0 = c.V0 + 0x0002;
    c.V1 = c.V1 + c.A0;
    ps.WriteU16(c.S0 + 0x0016, (ushort)c.V1);
    ps.WriteU16(c.S0 + 0x000A, (ushort)c.V1);
    c.V1 = ps.ReadU16(c.S0 + 0x0008);
    c.A0 = ps.ReadU16(c.V0);
    c.V0 = c.V0 + 0x0002;
    c.V1 = c.V1 + c.A0;
    ps.WriteU16(c.S0 + 0x002C, (ushort)c.V1);
    ps.WriteU16(c.S0 + 0x0014, (ushort)c.V1);
    c.V1 = ps.ReadU16(c.S0 + 0x000A);
    c.A0 = ps.ReadU16(c.V0);
    c.V0 = c.V0 + 0x0002;
    c.V1 = c.V1 + c.A0;
    ps.WriteU16(c.S0 + 0x002E, (ushort)c.V1);
    ps.WriteU16(c.S0 + 0x0022, (ushort)c.V1);
    // Entry bytes at offsets 8, 10, 12 and 14 each go to two record fields.
    c.V1 = ps.ReadU8(c.V0);
    c.V0 = c.V0 + 0x0002;
    ps.WriteU8(c.S0 + 0x0024, (byte)c.V1);
    ps.WriteU8(c.S0 + 0x000C, (byte)c.V1);
    c.V1 = ps.ReadU8(c.V0);
    c.V0 = c.V0 + 0x0002;
    ps.WriteU8(c.S0 + 0x0019, (byte)c.V1);
    ps.WriteU8(c.S0 + 0x000D, (byte)c.V1);
    c.V1 = ps.ReadU8(c.V0);
    ps.WriteU8(c.S0 + 0x0030, (byte)c.V1);
    ps.WriteU8(c.S0 + 0x0018, (byte)c.V1);
    c.V0 = ps.ReadU8(c.V0 + 0x0002);
    ps.WriteU8(c.S0 + 0x0031, (byte)c.V0);
    ps.WriteU8(c.S0 + 0x0025, (byte)c.V0);
    c.V0 = ps.ReadU16(c.S1 + 0x0024);
    ps.WriteU16(c.S0 + 0x0026, (ushort)c.V0);
    ps.WriteU16(c.S0 + 0x0032, 0x0000);

@L_8015F6F0:
    c.RA = ps.ReadU32(c.SP + 24);
    c.S1 = ps.ReadU32(c.SP + 20);
    c.S0 = ps.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
}

/// <summary>
/// Step 0 reserves twelve consecutive records, launches each near the entity in a spread of
/// directions, and pushes the entity one way or the other by +0x30. Step 1 counts down 48 frames,
/// moves the entity while allowed, and advances all twelve records.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityEnemyBlood_cen(CpuContext c, IMemory m) {
    var ps = (PSMemory)m;
    c.SP = c.SP - 40u;
    ps.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    ps.WriteU32(c.SP + 36u, c.RA);
    ps.WriteU32(c.SP + 32u, c.S4);
    ps.WriteU32(c.SP + 28u, c.S3);
    ps.WriteU32(c.SP + 24u, c.S2);
    ps.WriteU32(c.SP + 16u, c.S0);
    c.V1 = ps.ReadU16(c.S1 + 44);

    if (c.V1 != 0u) {
        c.V0 = 0x00000001u;
        if (c.V1 != c.V0) {
            goto @L_8015F9E8;
        }
        goto @L_8015F848;
    }

    c.A0 = 0x00000011u;
    c.V0 = 0x80040000u;
    // Requests 12 records via the pointer at 0x80040000 - 0x3820 with A0 = 0x11; -1 destroys the
    // entity.
    c.V0 = ps.ReadU32(c.V0 - 0x3820);

    c.A1 = 0x0000000C;
    c.RA = 0x8019B660;
    Dispatcher.Call(c, m, c.V0);

    c.V0 = c.V0 << 16;
    c.S2 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xFFFFFFFF;
    if (c.S2 == c.V0) goto @L_8015F8E8;

    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 0x410;
    c.S3 = 0x00000300u;
    c.RA = 0x8019B684;
    InitializeEntity_cen(c, m);
    // S0 starts at offset 0x32 of the first record, so negative offsets below reach its fields; S2
    // = 12 counts records and S3 = 0x300 steps direction.
    c.A0 = 0x80080000u;
    c.A0 = c.A0 + 0x701E;
    c.V0 = c.S2 << 1;
    c.V0 = c.V0 + c.S2;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.S2;
    ps.WriteU32(c.S1 + 0x0064, c.S2);
    c.S2 = 0x0000000C;
    c.V0 = c.V0 << 2;
    c.S0 = c.V0 + c.A0;
    c.S4 = ps.ReadU16(c.S1 + 0x0030);
    c.V0 = 0x00000001u;
    ps.WriteU16(c.S1 + 0x003C, (ushort)c.V0);
    c.V0 = 0x00000030u;
    // +0x7C = 0x30 is the lifetime in frames for step 1; +0x3C = 1 enables its movement block.
    ps.WriteU16(c.S1 + 0x007C, (ushort)c.V0);
    c.V0 = 0x00000008u;
    ps.WriteU8(c.S1 + 0x0047, (byte)c.V0);
    c.V0 = 0x000000C0u;
    ps.WriteU16(c.S1 + 0x0024, (ushort)c.V0);
    c.V0 = ps.ReadU32(c.S1 + 0x0034);
    c.V1 = 0x800000u;
    ps.WriteU16(c.S1 + 0x0054, 0x0000);
    ps.WriteU8(c.S1 + 0x0046, 0x00);
    c.V0 = c.V0 | c.V1;
    ps.WriteU32(c.S1 + 0x0034, c.V0);

@L_8015F818:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.RA = 0x8019B6F0;
    Random_cen(c, m);
    c.V0 = c.V0 & 0x7;
    // Record x and y start at the entity's plus (Random & 7) - 5, from -5 to 2; record words +0x10
    // and +0x14 are zeroed and bytes +0xC, +0xD set to 4.
    c.V1 = ps.ReadU16(c.S1 + 0x0002);
    c.V0 = c.V0 - 0x5;
    c.V1 = c.V1 + c.V0;
    ps.WriteU16(c.S0 - 0x002A, (ushort)c.V1);
    c.RA = 0x8019B708;
    Random_cen(c, m);
    c.V1 = 0x00000004u;
    c.V0 = c.V0 & 0x7;
    c.A0 = ps.ReadU16(c.S1 + 0x0006);
    c.V0 = c.V0 - 0x5;
    ps.WriteU32(c.S0 - 0x0022, 0x0000);
    ps.WriteU32(c.S0 - 0x001E, 0x0000);
    ps.WriteU8(c.S0 - 0x0026, (byte)c.V1);
    ps.WriteU8(c.S0 - 0x0025, (byte)c.V1);
    c.A0 = c.A0 + c.V0;
    // S4 nonzero gives A0 = S3 + 0xCC0, else 0xB40 - S3; as S3 falls 0x300 to 0x40 these run 0xFC0
    // to 0xD00 or 0x840 to 0xB00, mirrored about 0xC00.
    if (c.S4 == 0u) goto @L_8015F938;

    ps.WriteU16(c.S0 - 0x0028, (ushort)c.A0);
    c.RA = 0x8019B73C;
    Random_cen(c, m);
    c.A0 = c.S3 + 0xCC0;
    goto @L_8015F948;

@L_8015F938:
    ps.WriteU16(c.S0 - 0x0028, (ushort)c.A0);
    c.RA = 0x8019B74C;
    Random_cen(c, m);
    c.A0 = 0x00000B40u;
    c.A0 = c.A0 - c.S3;

// A1 = (Random & 0xF)*16 + 0x180, from 0x180 to 0x270.
@L_8015F948:
    c.V0 = c.V0 & 0xF;
    c.V0 = c.V0 << 4;
    c.A1 = c.V0 + 0x00000180u;
    c.RA = 0x8019B764;
    UnkEntityFunc0_cen(c, m);
    // Entity words +8 and +0xC, read after UnkEntityFunc0, go to record +0x18 and +0x1C.
    c.V0 = ps.ReadU32(c.S1 + 0x0008);
    ps.WriteU32(c.S0 - 0x001A, c.V0);
    c.V0 = ps.ReadU32(c.S1 + 0x000C);
    c.A0 = ps.ReadU32(c.S0 - 0x001A);
    // Adding 0x3F before an arithmetic shift by 6 divides a negative value by 64 toward zero;
    // record +0x28 gets the negated quotient, so -0x1000 gives 0x40.
    if ((int)c.A0 < 0) {
        ps.WriteU32(c.S0 - 0x0016, c.V0);
        c.A0 = c.A0 + 0x3F;
    } else {
        ps.WriteU32(c.S0 - 0x0016, c.V0);
    }
    // HI of the product with 0x2AAAAAAB, shifted by 3, minus the sign bit divides by 48 toward
    // zero; record +0x2C = 0xC00 - value/48, so 0x3000 gives 0xB00.
    c.V0 = 0x2AAA0000u;
    c.V1 = ps.ReadU32(c.S0 - 0x0016);
    c.V0 = c.V0 | 0xAAAB;
    ulong mult6 = (ulong)(int)c.V1 * (ulong)(int)c.V0;
    c.LO = (uint)(int)mult6;
    c.HI = (uint)(mult6 >> 32);
    c.S3 = c.S3 - 0x40u;
    c.S2 = c.S2 - 0x1;
    c.V0 = (uint)((int)c.A0 >> 6);
    c.V0 = 0x0u - c.V0;
    c.V1 = (uint)((int)c.V1 >> 31);
    ps.WriteU32(c.S0 - 0x000A, c.V0);
    c.V0 = c.HI;
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V0 = c.V0 - c.V1;
    c.V0 = 0x0u - c.V0;
    c.V0 = c.V0 + 0xC00;
    ps.WriteU32(c.S0 - 0x0006, c.V0);
    c.RA = 0x8019B7CC;
    // Record +0x20 (countdown) and +0x22 (its reload) both get a random 7 to 14.
    Random_cen(c, m);
    c.V0 = c.V0 & 0x7;
    c.V0 = c.V0 + 0x7;
    ps.WriteU16(c.S0 - 0x0010, (ushort)c.V0);
    ps.WriteU16(c.S0 - 0x0012, (ushort)c.V0);
    c.V0 = 0x00000080u;
    ps.WriteU8(c.S0 - 0x002E, (byte)c.V0);
    c.V0 = 0x00000010u;
    ps.WriteU8(c.S0 - 0x002C, (byte)c.V0);
    ps.WriteU8(c.S0 - 0x002D, 0x00);
    c.V1 = ps.ReadU16(c.S1 + 0x0024);
    c.V0 = 0x00000002u;
    ps.WriteU16(c.S0 + 0x0000, (ushort)c.V0);
    // S0 advances one 52-byte record per pass; twelve passes in all.
    if (c.S2 == 0u) {
        ps.WriteU16(c.S0 - 0x000C, (ushort)c.V1);
    } else {
        ps.WriteU16(c.S0 - 0x000C, (ushort)c.V1);
        c.S0 = c.S0 + 0x34;
        goto @L_8015F818;
    }

    // +8 becomes 0x14000 with +0x80 = -0x200 when S4 is nonzero, else -0x14000 with +0x80 = 0x200;
    // step 1 adds +0x80 to +8, moving it toward zero.
    if (c.S4 == 0u) {
        c.V0 = 0x00010000u;
    } else {
        c.V0 = 0x00010000u;
        c.V0 = c.V0 | 0x4000;
        ps.WriteU32(c.S1 + 0x0008, c.V0);
        c.V0 = 0xFFFFFE00u;
        goto @L_8015F8E0;
    }

    c.V0 = 0xFFFE0000u;
    c.V0 = c.V0 | 0xC000;
    ps.WriteU32(c.S1 + 0x0008, c.V0);
    c.V0 = 0x00000200u;

@L_8015F8E0:
    ps.WriteU32(c.S1 + 0x0080, c.V0);
    ps.WriteU32(c.S1 + 0x000C, 0x0000);
    goto @L_8015F9E8;

@L_8015F8E8:
    c.A0 = c.S1;
    c.RA = 0x8019B864;
    DestroyEntity_cen(c, m);
    goto @L_8015F9E8;

@L_8015F848:
    c.V0 = ps.ReadU16(c.S1 + 0x007C);
    c.V0 = c.V0 - 0x00000001u;
    ps.WriteU16(c.S1 + 0x007C, (ushort)c.V0);
    c.V0 = c.V0 & 0xFFFF;
    if (c.V0 != 0u) goto @L_8015F8F8;
    goto @L_8015F8E8;

@L_8015F8F8:
    c.V0 = ps.ReadU16(c.S1 + 0x003C);
    if (c.V0 == 0u) {
        c.V1 = 0x02000000u;
    } else {
        c.V1 = 0x02000000u;
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32(c.V0 + 0x2F2C);
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0u) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V0 = ps.ReadU32(c.S1 + 0x0008);
            c.V1 = ps.ReadU32(c.S1 + 0x0080);

            // Old x stays in S0 to give a 16-bit absolute distance moved: 100 then 97 gives 3.
            c.S0 = ps.ReadU16(c.S1 + 0x0002);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S1 + 0x0008, c.V0);

            c.RA = 0x8019B8AC;
            MoveEntity_cen(c, m);

            c.V0 = ps.ReadU16(c.S1 + 0x0002);
            c.V1 = c.S0 - c.V0;
            c.V0 = c.V1 << 16;
            if ((int)c.V0 < 0) {
                c.S0 = 0u - c.V1;
            } else {
                c.S0 = c.V1;
            }

            // Above 16 frames left, +0x7E accumulates the distance, byte +0x46 = +0x7E/2 and +0x47
            // = +0x7E/4 + 8 (40 gives 20 and 18); otherwise +0x3C is cleared.
            c.V0 = ps.ReadU16(c.S1 + 0x007C);
            c.V0 = (c.V0 < 0x00000011 ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU16(c.S1 + 0x007E);
                c.V0 = c.S0 + c.V0;
                ps.WriteU16(c.S1 + 0x007E, (ushort)c.V0);

                c.V0 = ps.ReadU16(c.S1 + 0x007E);
                c.V1 = ps.ReadU16(c.S1 + 0x007E);
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 >> 2;
                c.V1 = c.V1 + 0x00000008u;
                ps.WriteU8(c.S1 + 0x0046, (byte)c.V0);
                ps.WriteU8(c.S1 + 0x0047, (byte)c.V1);
            } else {
                ps.WriteU16(c.S1 + 0x003C, 0x0000);
            }

            // A zero +0x48 jumps to the record update leaving +0x3C set; otherwise +0x3C is
            // cleared after this block.
            c.V0 = ps.ReadU8(c.S1 + 0x0048);
            if (c.V0 == 0u) goto @L_8015F858;

            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 0x2F76;
            c.V0 = ps.ReadU16(c.V1);

            // The first to find 0x80072F76 at 0 sets it, stores 8 at 0x80072F78 and calls the
            // pointer at 0x80040000 - 0x379C with A0 = 0x3C, A1 = 4; nonzero doubles 0x80072F78 to
            // 16. The word at 0x80072F30 is incremented either way.
            if (c.V0 != 0u) {
                c.A0 = 0x0000003Cu;
            } else {
                c.A0 = 0x0000003Cu;
                c.V0 = 0x00000001u;
                ps.WriteU16(c.V1, (ushort)c.V0);
                c.V1 = 0x80040000u;
                c.V1 = ps.ReadU32(c.V1 - 0x379C);

                c.V0 = 0x00000008u;
                c.At = 0x80070000u;
                ps.WriteU16(c.At + 0x2F78, (ushort)c.V0);
                c.A1 = 0x00000004u;

                c.RA = 0x8019B95C;
                Dispatcher.Call(c, m, c.V1);

                if (c.V0 != 0u) {
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x2F78);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80070000u;
                    ps.WriteU16(c.At + 0x2F78, (ushort)c.V0);
                }
            }

            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 0x2F30;
            c.V0 = ps.ReadU32(c.V1);
            c.V0 = c.V0 + 0x00000001u;
            ps.WriteU32(c.V1, c.V0);
        }
        ps.WriteU16(c.S1 + 0x003C, 0x0000);
    }

@L_8015F858:
    c.A0 = 0x80080000u;
    c.A0 = c.A0 + 0x700C;
    c.V1 = ps.ReadU32(c.S1 + 0x0064);
    c.S2 = 0x0000000C;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.A2 = c.V0 + c.A0;

@L_8015F8B0:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    // x and y are copied into +0x12 and +0x16, inside the words at +0x10 and +0x14. +0x18 gains
    // +0x28 and +0x10 gains +0x18 (likewise +0x1C, +0x2C, +0x14), so halfwords read back carry the
    // sums into x and y.
    c.V0 = ps.ReadU16(c.A2 - 0x0018);
    c.V1 = ps.ReadU16(c.A2 - 0x0016);
    c.A0 = ps.ReadU32(c.A2 + 0x0008);
    c.A1 = ps.ReadU32(c.A2 + 0x000C);

    ps.WriteU16(c.A2 - 0x000E, (ushort)c.V0);
    c.V0 = ps.ReadU32(c.A2 - 0x0008);
    ps.WriteU16(c.A2 - 0x000A, (ushort)c.V1);
    c.V1 = ps.ReadU32(c.A2 - 0x0004);
    c.V0 = c.V0 + c.A0;
    ps.WriteU32(c.A2 - 0x0008, c.V0);
    c.V0 = ps.ReadU32(c.A2 - 0x0010);
    c.A0 = ps.ReadU32(c.A2 - 0x0008);
    c.V1 = c.V1 + c.A1;
    ps.WriteU32(c.A2 - 0x0004, c.V1);
    c.V1 = ps.ReadU32(c.A2 - 0x000C);
    c.A1 = ps.ReadU32(c.A2 - 0x0004);
    c.V0 = c.V0 + c.A0;
    ps.WriteU32(c.A2 - 0x0010, c.V0);

    c.A0 = ps.ReadU16(c.A2 - 0x000E);
    c.V0 = ps.ReadU16(c.A2 + 0x0000);
    c.V1 = c.V1 + c.A1;
    ps.WriteU32(c.A2 - 0x000C, c.V1);
    c.V1 = ps.ReadU16(c.A2 - 0x000A);
    // While the countdown's low 16 bits stay nonzero, only S2 is decremented.
    c.V0 = c.V0 - 0x00000001u;
    ps.WriteU16(c.A2 + 0x0000, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    ps.WriteU16(c.A2 - 0x0018, (ushort)c.A0);
    if (c.V0 != 0u) {
        ps.WriteU16(c.A2 - 0x0016, (ushort)c.V1);
        c.S2 = c.S2 - 0x1;
        if (c.S2 == 0u) goto @L_8015F9E0;
    } else {
        ps.WriteU16(c.A2 - 0x0016, (ushort)c.V1);
        // At 0 with byte +0xC nonzero, +0xC and +0xD drop by 1 and the countdown reloads; each
        // even +0xC also raises x and y by 1 (3 to 2 moves them). With +0xC at 0 the countdown
        // wraps to 0xFFFF next frame.
        c.V0 = ps.ReadU8(c.A2 - 0x0014);
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU8(c.A2 - 0x0013);
            c.V1 = ps.ReadU8(c.A2 - 0x0014);

            c.V0 = c.V0 - 0x1;
            c.V1 = c.V1 + 0xFF;
            ps.WriteU8(c.A2 - 0x0014, (byte)c.V1);
            c.V1 = c.V1 & 0x1;

            if (c.V1 != 0u) {
                ps.WriteU8(c.A2 - 0x0013, (byte)c.V0);
            } else {
                ps.WriteU8(c.A2 - 0x0013, (byte)c.V0);
                c.V0 = ps.ReadU16(c.A2 - 0x0018);
                c.V1 = ps.ReadU16(c.A2 - 0x0016);
                c.V0 = c.V0 + 0x00000001u;
                c.V1 = c.V1 + 0x00000001u;
                ps.WriteU16(c.A2 - 0x0018, (ushort)c.V0);
                ps.WriteU16(c.A2 - 0x0016, (ushort)c.V1);
            }
            c.V0 = ps.ReadU16(c.A2 + 0x0002);
            ps.WriteU16(c.A2 + 0x0000, (ushort)c.V0);
        }
        c.S2 = c.S2 - 0x1;
        if (c.S2 == 0u) goto @L_8015F9E0;
    }

    c.A2 = c.A2 + 0x34;
    goto @L_8015F8B0;

@L_8015F9E0:
    c.A2 = c.A2 + 0x34;

@L_8015F9E8:
    c.RA = ps.ReadU32(c.SP + 36);
    c.S4 = ps.ReadU32(c.SP + 32);
    c.S3 = ps.ReadU32(c.SP + 28);
    c.S2 = ps.ReadU32(c.SP + 24);
    c.S1 = ps.ReadU32(c.SP + 20);
    c.S0 = ps.ReadU32(c.SP + 16);
    c.SP = c.SP + 40;
}

/// <summary>
/// Sets up a room decoration from a 20-byte entry picked by entity+48, then passes the entry's word
/// at +0x10 and the entity to the routine at 0x80194394.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityRoomForeground_cen(CpuContext c, IMemory m) {
    var ps = (PSMemory)m;
    c.SP = c.SP - 32u;
    ps.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    ps.WriteU32(c.SP + 24u, c.RA);
    ps.WriteU32(c.SP + 20u, c.S1);
    c.V1 = ps.ReadU16(c.S0 + 48);
    c.A0 = ps.ReadU16(c.S0 + 44);
    // Entry = 0x8018125C + index*20, as ((index*4)+index)*4; index 3 gives 0x80181298.
    c.V0 = c.V1 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80180000u;
    c.V1 = c.V1 + 0x125C;

    if (c.A0 != 0u) {
        c.S1 = c.V0 + c.V1;
    } else {
        c.S1 = c.V0 + c.V1;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x458;
        c.RA = 0x8019BB00;
        InitializeEntity_cen(c, m);
        c.V0 = ps.ReadU16(c.S1 + 0x0000);
        ps.WriteU16(c.S0 + 0x0054, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x0002);
        ps.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x0004);
        ps.WriteU16(c.S0 + 0x005A, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x0006);
        ps.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
        c.V0 = ps.ReadU8(c.S1 + 0x0008);
        ps.WriteU8(c.S0 + 0x0019, (byte)c.V0);
        c.V0 = ps.ReadU8(c.S1 + 0x000A);
        ps.WriteU8(c.S0 + 0x0018, (byte)c.V0);
        // The entry's word at +0xC replaces entity +0x34 only when nonzero.
        c.V0 = ps.ReadU32(c.S1 + 0x000C);
        if (c.V0 != 0u) {
            ps.WriteU32(c.S0 + 0x0034, c.V0);
        }

        // Index 5 or more also sets +0x1E to 0x800 and ORs 4 into byte +0x19 after the copy, so
        // that bit survives.
        c.V0 = ps.ReadU16(c.S0 + 0x0030);
        c.V0 = (c.V0 < 0x00000005 ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V1 = 0x00000800u;
        } else {
            c.V1 = 0x00000800u;
            c.V0 = ps.ReadU8(c.S0 + 0x0019);
            ps.WriteU16(c.S0 + 0x001E, (ushort)c.V1);
            c.V0 = c.V0 | 4;
            ps.WriteU8(c.S0 + 0x0019, (byte)c.V0);
        }
    }

    // Runs on every call, the setup call included.
    c.A0 = ps.ReadU32(c.S1 + 0x0010);
    c.A1 = c.S0;
    c.RA = 0x8019BB8C;
    Dispatcher.Call(c, m, 0x80194394);
    c.RA = ps.ReadU32(c.SP + 24);
    c.S1 = ps.ReadU32(c.SP + 20);
    c.S0 = ps.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
}

}
