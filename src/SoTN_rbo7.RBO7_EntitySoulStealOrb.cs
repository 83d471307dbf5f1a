/*
 * Three per-frame entity routines work on an emulated CPU context and memory. Each takes the
 * entity's address in A0, saves the callee-saved registers it uses on the emulated stack and
 * restores them at its end. The halfword at entity offset 44 selects a set-up pass when it is
 * zero. The first two routines get a slot index from a call through a pointer loaded from a fixed
 * address, keep it at entity offset 100 and address 52-byte records at 52 times that index from a
 * fixed base; a 16-bit result of -1 sends the entity straight to the shared teardown call.
 * RBO7_EntityRoomForeground instead reads a 20-byte table entry chosen by the halfword at offset
 * 48 and animates from it on every call.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo7 {
    /// <summary>
    /// The set-up pass reserves a slot, marks its record, and aims the angle at 124 using
    /// RBO7_GetAngleBetweenEntities plus a random offset. The update pass counts frames at 130 and
    /// is torn down once byte 72 is nonzero. Otherwise it eases 124 toward a fresh target, runs the
    /// movement calls, animates, and rewrites the slot's record from a frame table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntitySoulStealOrb(CpuContext c, IMemory m) {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves 32 bytes of emulated stack for S1, RA and S0, which are restored at epilogue,
        // so every path has to leave through that label.
        c.SP = c.SP - (uint)(32);
        mem.WriteU32(c.SP + (uint)(20), c.S1);
        // S1 keeps the entity address across the calls below, since A0 is reused for their
        // arguments.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + (uint)(24), c.RA);
        mem.WriteU32(c.SP + (uint)(16), c.S0);
        // Step 0 falls through to set-up. Step 1 jumps to the update pass with V1 = 16 as the
        // frame count it compares against. Any other step returns at once.
        c.V1 = mem.ReadU16(c.S1 + (uint)(44));
        if (c.V1 == (uint)(0)) {
            c.V0 = (uint)(1);
        } else {
            c.V0 = (uint)(1);
            if (c.V1 == c.V0) {
                c.V1 = (uint)(16);
                goto step_update;
            }
            c.V1 = (uint)(16);
            goto epilogue;
        }
        // The pointer call gets A0 = 4 and A1 = 1. Its result is sign-extended from 16 bits, so
        // 0xFFFF becomes -1 and means no slot was reserved.
        c.A0 = (uint)(4);
        c.V0 = (uint)(2147745792);
        c.V0 = mem.ReadU32(c.V0 - (uint)(14408));
        c.A1 = (uint)(1);
        c.RA = (uint)(0x801a033c);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.S0 == c.V0) {
            goto destroy;
        }
        c.A0 = (uint)(2149056512);
        c.A0 = c.A0 + 960;
        c.RA = (uint)(0x801a0360);
        RBO7_InitializeEntity(c, m);
        c.A0 = c.S1;
        c.A1 = (uint)(2147942400);
        c.A1 = c.A1 + 13272;
        // V0 = ((S0*2 + S0)*4 + S0)*4 = 52*S0, the byte offset of this slot's record, e.g. slot 2
        // gives 104. The halfword written 28702 past the base is field 50 of the record that the
        // update pass addresses from base + 28652.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)(8);
        c.At = (uint)(2148007936);
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + (uint)(28702), (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S1 + (uint)(52));
        c.V1 = (uint)(8388608);
        // The slot index is kept at 100 so the update pass finds the same record. Bit 0x800000 is
        // then set in the word at 52 without disturbing its other bits.
        mem.WriteU32(c.S1 + (uint)(100), c.S0);
        mem.WriteU16(c.S1 + (uint)(84), (ushort)(0));
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + (uint)(52), c.V0);
        c.RA = (uint)(0x801a03ac);
        // Called with A0 = entity and A1 = the fixed address built above; its V0 result is kept in
        // S0 as the base angle.
        RBO7_GetAngleBetweenEntities(c, m);
        c.S0 = c.V0;
        // A2 is 1 when the signed halfword at 6 is below 113. V1 is 1 when the signed halfword at
        // 2 is below the signed halfword at 13274 past the base used for A1.
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + (uint)(6));
        c.A0 = (uint)(2147942400);
        c.A0 = (uint)(short)mem.ReadU16(c.A0 + (uint)(13274));
        c.A2 = ((int)c.V1 < 113) ? 1u : 0u;
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + (uint)(2));
        c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
        // A1 becomes A2 when the offset-2 test holds and A2 flipped otherwise, so its low bit is 1
        // exactly when both tests hold or both fail.
        if (c.V1 == (uint)(0)) {
            c.A1 = c.A2 ^ 1;
        } else {
            c.A1 = c.A2 ^ 1;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 65535;
        // Random & 7, doubled for 2-byte entries, picks one of eight halfwords at 4536 past the
        // table base. It is subtracted from the base angle when the tests agree and added
        // otherwise, and the result is truncated to 16 bits at 124.
        if (c.V0 != (uint)(0)) {
            c.RA = (uint)(0x801a03ec);
            Random_rbo7(c, m);
            c.V0 = ((c.V0) & (7));
            c.V0 = c.V0 << 1;
            c.At = (uint)(2149056512);
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + (uint)(4536));
            c.V0 = c.S0 - c.V0;
        } else {
            c.RA = (uint)(0x801a0410);
            Random_rbo7(c, m);
            c.V0 = ((c.V0) & (7));
            c.V0 = c.V0 << 1;
            c.At = (uint)(2149056512);
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + (uint)(4536));
            c.V0 = c.V0 + c.S0;
        }
        mem.WriteU16(c.S1 + (uint)(124), (ushort)c.V0);
        // Sets starting values: 128 = 1024, which the update pass raises by 4 per frame, and 126 =
        // 0, raised by 2. Field 60 stays clear until the frame count matches 16.
        c.V0 = (uint)(1024);
        mem.WriteU16(c.S1 + (uint)(128), (ushort)c.V0);
        mem.WriteU16(c.S1 + (uint)(126), (ushort)(0));
        mem.WriteU16(c.S1 + (uint)(60), (ushort)(0));
        goto epilogue;
    step_update:
        c.V0 = mem.ReadU16(c.S1 + (uint)(130));
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + (uint)(130), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) {
            c.V0 = (uint)(1);
        } else {
            c.V0 = (uint)(1);
            mem.WriteU16(c.S1 + (uint)(60), (ushort)c.V0);
        }
        // A nonzero byte at 72 ends the entity. If the global halfword at 12150 is still 0, it is
        // set to 1 and 8 is stored at 12152. Control then falls into teardown either way.
        c.V0 = mem.ReadU8(c.S1 + (uint)(72));
        if (c.V0 == (uint)(0)) {
            goto steer;
        }
        c.V1 = (uint)(2147942400);
        c.V1 = c.V1 + 12150;
        c.V0 = mem.ReadU16(c.V1 + (uint)(0));
        if (c.V0 != (uint)(0)) {
            c.V0 = (uint)(1);
        } else {
            c.V0 = (uint)(1);
            mem.WriteU16(c.V1 + (uint)(0), (ushort)c.V0);
            c.V0 = (uint)(8);
            c.At = (uint)(2147942400);
            mem.WriteU16(c.At + (uint)(12152), (ushort)c.V0);
        }
    // Teardown calls the fixed routine with A0 = entity and returns; set-up also lands here when
    // no slot was reserved.
    destroy:
        c.A0 = c.S1;
        c.RA = (uint)(0x801a04a8);
        Dispatcher.Call(c, m, (uint)(0x801992ec));
        goto epilogue;
    steer:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + (uint)(26));
        c.V0 = ((int)c.V0 < 256) ? 1u : 0u;
        if (c.V0 != (uint)(0)) {
            c.V0 = mem.ReadU16(c.S1 + (uint)(28));
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S1 + (uint)(28), (ushort)c.V0);
            mem.WriteU16(c.S1 + (uint)(26), (ushort)c.V0);
        }
        // 126 and 128 rise by 2 and 4 per frame while below 512 and 2048 (unsigned compares). From
        // set-up's 0 and 1024, each reaches its cap after 256 frames.
        c.V0 = mem.ReadU16(c.S1 + (uint)(126));
        c.V0 = ((c.V0) < (512)) ? 1u : 0u;
        if (c.V0 != (uint)(0)) {
            c.V0 = mem.ReadU16(c.S1 + (uint)(126));
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S1 + (uint)(126), (ushort)c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + (uint)(128));
        c.V0 = ((c.V0) < (2048)) ? 1u : 0u;
        if (c.V0 != (uint)(0)) {
            c.V0 = mem.ReadU16(c.S1 + (uint)(128));
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.S1 + (uint)(128), (ushort)c.V0);
        }
        // The new target angle goes, with 126 and the current angle at 124, to
        // RBO7_GetNormalizedAngle, whose V0 result replaces 124. That result and 128 then go to
        // RBO7_UnkEntityFunc0 before func_801996A0 is called on the entity.
        c.A1 = (uint)(2147942400);
        c.A1 = c.A1 + 13272;
        c.A0 = c.S1;
        c.RA = (uint)(0x801a0530);
        RBO7_GetAngleBetweenEntities(c, m);
        c.A0 = mem.ReadU16(c.S1 + (uint)(126));
        c.A1 = mem.ReadU16(c.S1 + (uint)(124));
        c.A2 = c.V0 & 65535;
        c.RA = (uint)(0x801a0540);
        RBO7_GetNormalizedAngle(c, m);
        c.A1 = mem.ReadU16(c.S1 + (uint)(128));
        c.A0 = c.V0 & 65535;
        mem.WriteU16(c.S1 + (uint)(124), (ushort)c.V0);
        c.RA = (uint)(0x801a0550);
        RBO7_UnkEntityFunc0(c, m);
        c.A0 = c.S1;
        c.RA = (uint)(0x801a0558);
        func_801996A0(c, m);
        // S0 = base + 28652 + 52 * slot, the record start, is read again after RBO7_AnimateEntity,
        // which gets A0 = the table address and A1 = the entity.
        c.A0 = (uint)(2149056512);
        c.A0 = c.A0 + 4648;
        c.V1 = mem.ReadU32(c.S1 + (uint)(100));
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)(2148007936);
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.RA = (uint)(0x801a058c);
        RBO7_AnimateEntity(c, m);
        // Fields 26 and 14 get fixed values, and field 50 is cleared at the end, replacing the 8
        // that set-up stored there.
        c.V0 = (uint)(24);
        mem.WriteU16(c.S0 + (uint)(26), (ushort)c.V0);
        c.V0 = (uint)(404);
        mem.WriteU16(c.S0 + (uint)(14), (ushort)c.V0);
        // The halfword at 86 is used 1-based. (value*8 - 8), masked to 16 bits and doubled,
        // selects a 16-byte entry of the table at 4552; e.g. 3 gives (24 - 8)*2 = 32 bytes in.
        c.V0 = mem.ReadU16(c.S1 + (uint)(86));
        c.V1 = (uint)(2149056512);
        c.V1 = c.V1 + 4552;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8;
        c.V0 = c.V0 & 65535;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // The first two entry halfwords are added to the entity's halfwords at 2 and 6, each sum
        // stored in two record fields (32 and 8, 22 and 10). The next two are added to the
        // just-written fields 8 and 10, giving 44/20 and 46/34.
        c.V1 = mem.ReadU16(c.S1 + (uint)(2));
        c.A0 = mem.ReadU16(c.V0 + (uint)(0));
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + (uint)(32), (ushort)c.V1);
        mem.WriteU16(c.S0 + (uint)(8), (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S1 + (uint)(6));
        c.A0 = mem.ReadU16(c.V0 + (uint)(0));
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + (uint)(22), (ushort)c.V1);
        mem.WriteU16(c.S0 + (uint)(10), (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + (uint)(8));
        c.A0 = mem.ReadU16(c.V0 + (uint)(0));
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + (uint)(44), (ushort)c.V1);
        mem.WriteU16(c.S0 + (uint)(20), (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + (uint)(10));
        c.A0 = mem.ReadU16(c.V0 + (uint)(0));
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + (uint)(46), (ushort)c.V1);
        mem.WriteU16(c.S0 + (uint)(34), (ushort)c.V1);
        // Bytes at entry offsets 8, 10, 12 and 14 are each copied into a pair of record fields.
        // The pointer steps by 2, so odd entry bytes are not read here.
        c.V1 = mem.ReadU8(c.V0 + (uint)(0));
        c.V0 = c.V0 + 2;
        mem.WriteU8(c.S0 + (uint)(36), (byte)c.V1);
        mem.WriteU8(c.S0 + (uint)(12), (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0 + (uint)(0));
        c.V0 = c.V0 + 2;
        mem.WriteU8(c.S0 + (uint)(25), (byte)c.V1);
        mem.WriteU8(c.S0 + (uint)(13), (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0 + (uint)(0));
        mem.WriteU8(c.S0 + (uint)(48), (byte)c.V1);
        mem.WriteU8(c.S0 + (uint)(24), (byte)c.V1);
        c.V0 = mem.ReadU8(c.V0 + (uint)(2));
        mem.WriteU8(c.S0 + (uint)(49), (byte)c.V0);
        mem.WriteU8(c.S0 + (uint)(37), (byte)c.V0);
        c.V0 = mem.ReadU16(c.S1 + (uint)(36));
        mem.WriteU16(c.S0 + (uint)(38), (ushort)c.V0);
        mem.WriteU16(c.S0 + (uint)(50), (ushort)(0));
    epilogue:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// The set-up pass reserves a slot and fills twelve consecutive 52-byte records with randomized
    /// fields. It then gives entity word 8 a starting value and word 128 an opposing per-frame
    /// change. The update pass counts the entity's life at 124 down from 48, drifts it while
    /// flagged, and advances each of the twelve records.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityEnemyBlood(CpuContext c, IMemory m) {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // A 40-byte frame saves S0 to S4 and RA. In set-up, S2 counts records, S3 feeds the
        // per-record A0 value, and S4 holds the flag from offset 48.
        c.SP = c.SP - (uint)(40);
        mem.WriteU32(c.SP + (uint)(20), c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + (uint)(36), c.RA);
        mem.WriteU32(c.SP + (uint)(32), c.S4);
        mem.WriteU32(c.SP + (uint)(28), c.S3);
        mem.WriteU32(c.SP + (uint)(24), c.S2);
        mem.WriteU32(c.SP + (uint)(16), c.S0);
        c.V1 = mem.ReadU16(c.S1 + (uint)(44));
        if (c.V1 == (uint)(0)) {
            c.V0 = (uint)(1);
        } else {
            c.V0 = (uint)(1);
            if (c.V1 != c.V0) {
                goto epilogue;
            }
            goto step_update;
        }
        // The slot call gets A0 = 17 and A1 = 12, the same twelve records filled below. A 16-bit
        // result of -1 tears the entity down.
        c.A0 = (uint)(17);
        c.V0 = (uint)(2147745792);
        c.V0 = mem.ReadU32(c.V0 - (uint)(14368));
        c.A1 = (uint)(12);
        c.RA = (uint)(0x801a06dc);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.S2 == c.V0) {
            goto destroy;
        }
        c.A0 = (uint)(2149056512);
        c.A0 = c.A0 + 960;
        c.S3 = (uint)(768);
        c.RA = (uint)(0x801a0700);
        RBO7_InitializeEntity(c, m);
        // S0 = base + 28702 + 52 * slot points at field 50 of the first record, so the loop's
        // negative offsets reach earlier fields: -42 is field 8, -26 field 24, -6 field 44. Each
        // pass moves S0 on by 52.
        c.A0 = (uint)(2148007936);
        c.A0 = c.A0 + 28702;
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        mem.WriteU32(c.S1 + (uint)(100), c.S2);
        c.S2 = (uint)(12);
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        // S4 picks between two formulas for A0 below. Set-up also gives 124 = 48 frames to live,
        // sets 60 = 1 to enable drifting, and sets bit 0x800000 in the word at 52.
        c.S4 = mem.ReadU16(c.S1 + (uint)(48));
        c.V0 = (uint)(1);
        mem.WriteU16(c.S1 + (uint)(60), (ushort)c.V0);
        c.V0 = (uint)(48);
        mem.WriteU16(c.S1 + (uint)(124), (ushort)c.V0);
        c.V0 = (uint)(8);
        mem.WriteU8(c.S1 + (uint)(71), (byte)c.V0);
        c.V0 = (uint)(192);
        mem.WriteU16(c.S1 + (uint)(36), (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1 + (uint)(52));
        c.V1 = (uint)(8388608);
        mem.WriteU16(c.S1 + (uint)(84), (ushort)(0));
        mem.WriteU8(c.S1 + (uint)(70), (byte)(0));
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + (uint)(52), c.V0);
        // Each pass fills one record. Fields 8 and 10 get the entity's halfwords at 2 and 6 plus
        // (random & 7) - 5, a range of -5 to +2. Words 16 and 20 are cleared, and bytes 12 and 13
        // start at 4.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA = (uint)(0x801a076c);
            Random_rbo7(c, m);
            c.V0 = ((c.V0) & (7));
            c.V1 = mem.ReadU16(c.S1 + (uint)(2));
            c.V0 = c.V0 - 5;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S0 - (uint)(42), (ushort)c.V1);
            c.RA = (uint)(0x801a0784);
            Random_rbo7(c, m);
            c.V1 = (uint)(4);
            c.V0 = ((c.V0) & (7));
            c.A0 = mem.ReadU16(c.S1 + (uint)(6));
            c.V0 = c.V0 - 5;
            mem.WriteU32(c.S0 - (uint)(34), (uint)(0));
            mem.WriteU32(c.S0 - (uint)(30), (uint)(0));
            mem.WriteU8(c.S0 - (uint)(38), (byte)c.V1);
            mem.WriteU8(c.S0 - (uint)(37), (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            // For record k, S3 = 768 - 64k, so A0 is 4032 - 64k when S4 is nonzero and 2112 + 64k
            // when it is zero. That gives 4032 or 2112 for the first record and 3328 or 2816 for
            // the twelfth; set_angle uses the random value from whichever branch ran.
            if (c.S4 == (uint)(0)) {
                mem.WriteU16(c.S0 - (uint)(40), (ushort)c.A0);
            } else {
                mem.WriteU16(c.S0 - (uint)(40), (ushort)c.A0);
                c.RA = (uint)(0x801a07b8);
                Random_rbo7(c, m);
                c.A0 = c.S3 + 3264;
                goto set_angle;
            }
            c.RA = (uint)(0x801a07c8);
            Random_rbo7(c, m);
            c.A0 = (uint)(2880);
            c.A0 = c.A0 - c.S3;
        set_angle:
            c.V0 = ((c.V0) & (15));
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 384;
            c.RA = (uint)(0x801a07e0);
            RBO7_UnkEntityFunc0(c, m);
            c.V0 = mem.ReadU32(c.S1 + (uint)(8));
            mem.WriteU32(c.S0 - (uint)(26), c.V0);
            c.V0 = mem.ReadU32(c.S1 + (uint)(12));
            c.A0 = mem.ReadU32(c.S0 - (uint)(26));
            // Field 40 becomes minus field 24 divided by 64. Adding 63 before the arithmetic shift
            // rounds negatives toward zero, so a field 24 of -100 gives -1, stored as 1.
            if ((int)c.A0 >= 0) {
                mem.WriteU32(c.S0 - (uint)(22), c.V0);
            } else {
                mem.WriteU32(c.S0 - (uint)(22), c.V0);
                c.A0 = c.A0 + 63;
            }
            // Multiplying field 28 by 0x2AAAAAAB, keeping the high word, shifting right 3 and
            // subtracting the sign bit divides by 48 toward zero: 96 gives 2 and -96 gives -2.
            // Field 44 becomes 3072 minus that quotient.
            c.V0 = (uint)(715784192);
            c.V1 = mem.ReadU32(c.S0 - (uint)(22));
            c.V0 = c.V0 | 43691;
            long product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(product);
            c.HI = (uint)(product >> 32);
            c.S3 = c.S3 - 64;
            c.S2 = c.S2 - 1;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = (uint)(0) - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU32(c.S0 - (uint)(10), c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)(0) - c.V0;
            c.V0 = c.V0 + 3072;
            mem.WriteU32(c.S0 - (uint)(6), c.V0);
            c.RA = (uint)(0x801a0848);
            // Fields 32 and 34 both get (random & 7) + 7, from 7 to 14. The update pass decrements
            // 32 and reloads it from 34. Field 50 is set to 2, and field 38 copies the entity
            // halfword at 36.
            Random_rbo7(c, m);
            c.V0 = ((c.V0) & (7));
            c.V0 = c.V0 + 7;
            mem.WriteU16(c.S0 - (uint)(16), (ushort)c.V0);
            mem.WriteU16(c.S0 - (uint)(18), (ushort)c.V0);
            c.V0 = (uint)(128);
            mem.WriteU8(c.S0 - (uint)(46), (byte)c.V0);
            c.V0 = (uint)(16);
            mem.WriteU8(c.S0 - (uint)(44), (byte)c.V0);
            mem.WriteU8(c.S0 - (uint)(45), (byte)0);
            c.V1 = mem.ReadU16(c.S1 + (uint)(36));
            c.V0 = (uint)(2);
            mem.WriteU16(c.S0 + (uint)(0), (ushort)c.V0);
            // The loop ends after the twelfth record, with S2 counting down from 12. S0 advances
            // only when another record follows.
            if (c.S2 == (uint)(0)) {
                mem.WriteU16(c.S0 - (uint)(12), (ushort)c.V1);
                break;
            }
            mem.WriteU16(c.S0 - (uint)(12), (ushort)c.V1);
            c.S0 = c.S0 + 52;
        }
        // A nonzero S4 sets word 8 to 0x14000 and word 128 to -512; zero sets 0xFFFEC000
        // (-0x14000) and +512. In both cases the change opposes the start value by 512 per applied
        // frame. Word 12 is then cleared.
        if (c.S4 == (uint)(0)) {
            c.V0 = (uint)(65536);
        } else {
            c.V0 = (uint)(65536);
            c.V0 = c.V0 | 16384;
            mem.WriteU32(c.S1 + (uint)(8), c.V0);
            c.V0 = (uint)(4294966784);
            goto store_speed;
        }
        c.V0 = (uint)(4294836224);
        c.V0 = c.V0 | 49152;
        mem.WriteU32(c.S1 + (uint)(8), c.V0);
        c.V0 = (uint)(512);
    store_speed:
        mem.WriteU32(c.S1 + (uint)(128), c.V0);
        mem.WriteU32(c.S1 + (uint)(12), (uint)(0));
        goto epilogue;
    // 124 counts down and the entity is torn down when it reaches 0, so from set-up's 48 that
    // happens on the 48th update pass.
    step_update:
        c.V0 = mem.ReadU16(c.S1 + (uint)(124));
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + (uint)(124), (ushort)c.V0);
        c.V0 = ((c.V0) & (65535));
        if (c.V0 != (uint)(0)) {
            goto drift;
        }
    destroy:
        c.A0 = c.S1;
        c.RA = (uint)(0x801a08e0);
        Dispatcher.Call(c, m, (uint)(0x801992ec));
        goto epilogue;
    drift:
        c.V0 = mem.ReadU16(c.S1 + (uint)(60));
        if (c.V0 == (uint)(0)) {
            c.V1 = (uint)(33554432);
        } else {
            c.V1 = (uint)(33554432);
            c.V0 = (uint)(2147942400);
            c.V0 = mem.ReadU32(c.V0 + (uint)(12076));
            c.V0 = c.V0 & c.V1;
            if (c.V0 == (uint)(0)) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                // Word 128 is added to word 8 and func_801996A0 runs. S0 becomes the absolute
                // change of the halfword at 2, judged on its low 16 bits: 100 before and 103 after
                // gives -3, so 3.
                c.V0 = mem.ReadU32(c.S1 + (uint)(8));
                c.V1 = mem.ReadU32(c.S1 + (uint)(128));
                c.S0 = mem.ReadU16(c.S1 + (uint)(2));
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + (uint)(8), c.V0);
                c.RA = (uint)(0x801a0928);
                func_801996A0(c, m);
                c.V0 = mem.ReadU16(c.S1 + (uint)(2));
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.S0 = 0u - c.V1;
                }
                // With more than 16 frames left, the change accumulates in 126, and bytes 70 and
                // 71 become 126/2 and 126/4 + 8 (e.g. 40 gives 20 and 18). At 16 or fewer, 60 is
                // cleared.
                c.V0 = mem.ReadU16(c.S1 + (uint)(124));
                c.V0 = ((c.V0) < (17)) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S1 + (uint)(126));
                    c.V0 = c.S0 + c.V0;
                    mem.WriteU16(c.S1 + (uint)(126), (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + (uint)(126));
                    c.V1 = mem.ReadU16(c.S1 + (uint)(126));
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8;
                    mem.WriteU8(c.S1 + (uint)(70), (byte)c.V0);
                    mem.WriteU8(c.S1 + (uint)(71), (byte)c.V1);
                } else {
                    mem.WriteU16(c.S1 + (uint)(60), (ushort)(0));
                }
                // When byte 72 is nonzero, the first claimant of the global halfword at 12150 sets
                // it to 1 and 12152 to 8. It then calls through a pointer with A0 = 60, A1 = 4,
                // and doubles 12152 on a nonzero result. The global word at 12080 is bumped every
                // time. When 72 is zero, the jump skips the clear of 60.
                c.V0 = mem.ReadU8(c.S1 + (uint)(72));
                if (c.V0 == (uint)(0)) {
                    goto update_particles;
                }
                c.V1 = (uint)(2147942400);
                c.V1 = c.V1 + 12150;
                c.V0 = mem.ReadU16(c.V1 + (uint)(0));
                if (c.V0 != (uint)(0)) {
                    c.A0 = (uint)(60);
                } else {
                    c.A0 = (uint)(60);
                    c.V0 = (uint)(1);
                    mem.WriteU16(c.V1 + (uint)(0), (ushort)c.V0);
                    c.V1 = (uint)(2147745792);
                    c.V1 = mem.ReadU32(c.V1 - (uint)(14236));
                    c.V0 = (uint)(8);
                    c.At = (uint)(2147942400);
                    mem.WriteU16(c.At + (uint)(12152), (ushort)c.V0);
                    c.A1 = (uint)(4);
                    c.RA = (uint)(0x801a09d8);
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != (uint)(0)) {
                        c.V0 = (uint)(2147942400);
                        c.V0 = mem.ReadU16(c.V0 + (uint)(12152));
                        c.V0 = c.V0 << 1;
                        c.At = (uint)(2147942400);
                        mem.WriteU16(c.At + (uint)(12152), (ushort)c.V0);
                    }
                }
                c.V1 = (uint)(2147942400);
                c.V1 = c.V1 + 12080;
                c.V0 = mem.ReadU32(c.V1 + (uint)(0));
                c.V0 = c.V0 + 1;
                mem.WriteU32(c.V1 + (uint)(0), c.V0);
            }
            mem.WriteU16(c.S1 + (uint)(60), (ushort)(0));
        }
    // A2 = base + 28684 + 52 * slot is field 32 of the first record: -24 is field 8, -16 field 16,
    // -8 field 24, +8 field 40 and +12 field 44. The loop visits all twelve records.
    update_particles:
        c.A0 = (uint)(2148007936);
        c.A0 = c.A0 + 28684;
        c.V1 = mem.ReadU32(c.S1 + (uint)(100));
        c.S2 = (uint)(12);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each record is integrated twice: field 24 += field 40 and field 28 += field 44, then
            // field 16 += the new field 24 and field 20 += the new field 28. Fields 8 and 10 are
            // copied to 18 and 22 and written back unchanged.
            c.V0 = mem.ReadU16(c.A2 - (uint)(24));
            c.V1 = mem.ReadU16(c.A2 - (uint)(22));
            c.A0 = mem.ReadU32(c.A2 + (uint)(8));
            c.A1 = mem.ReadU32(c.A2 + (uint)(12));
            mem.WriteU16(c.A2 - (uint)(14), (ushort)c.V0);
            c.V0 = mem.ReadU32(c.A2 - (uint)(8));
            mem.WriteU16(c.A2 - (uint)(10), (ushort)c.V1);
            c.V1 = mem.ReadU32(c.A2 - (uint)(4));
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.A2 - (uint)(8), c.V0);
            c.V0 = mem.ReadU32(c.A2 - (uint)(16));
            c.A0 = mem.ReadU32(c.A2 - (uint)(8));
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.A2 - (uint)(4), c.V1);
            c.V1 = mem.ReadU32(c.A2 - (uint)(12));
            c.A1 = mem.ReadU32(c.A2 - (uint)(4));
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.A2 - (uint)(16), c.V0);
            c.A0 = mem.ReadU16(c.A2 - (uint)(14));
            c.V0 = mem.ReadU16(c.A2 + (uint)(0));
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.A2 - (uint)(12), c.V1);
            c.V1 = mem.ReadU16(c.A2 - (uint)(10));
            // Field 32 counts down. When its low 16 bits reach 0 and byte 12 is nonzero, bytes 12
            // and 13 drop by 1 and 32 is reloaded from 34. From 4, byte 12 goes 3, 2, 1, 0, and on
            // each even result fields 8 and 10 grow by 1; once byte 12 is 0 there is no reload.
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.A2 + (uint)(0), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            mem.WriteU16(c.A2 - (uint)(24), (ushort)c.A0);
            if (c.V0 != (uint)(0)) {
                mem.WriteU16(c.A2 - (uint)(22), (ushort)c.V1);
            } else {
                mem.WriteU16(c.A2 - (uint)(22), (ushort)c.V1);
                c.V0 = mem.ReadU8(c.A2 - (uint)(20));
                if (c.V0 != (uint)(0)) {
                    c.V0 = mem.ReadU8(c.A2 - (uint)(19));
                    c.V1 = mem.ReadU8(c.A2 - (uint)(20));
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 + 255;
                    mem.WriteU8(c.A2 - (uint)(20), (byte)c.V1);
                    c.V1 = c.V1 & 1;
                    if (c.V1 != (uint)(0)) {
                        mem.WriteU8(c.A2 - (uint)(19), (byte)c.V0);
                    } else {
                        mem.WriteU8(c.A2 - (uint)(19), (byte)c.V0);
                        c.V0 = mem.ReadU16(c.A2 - (uint)(24));
                        c.V1 = mem.ReadU16(c.A2 - (uint)(22));
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        mem.WriteU16(c.A2 - (uint)(24), (ushort)c.V0);
                        mem.WriteU16(c.A2 - (uint)(22), (ushort)c.V1);
                    }
                    c.V0 = mem.ReadU16(c.A2 + (uint)(2));
                    mem.WriteU16(c.A2 + (uint)(0), (ushort)c.V0);
                }
            }
            c.S2 = c.S2 - 1;
            if (c.S2 == (uint)(0)) {
                break;
            }
            c.A2 = c.A2 + 52;
        }
        c.A2 = c.A2 + 52;
    epilogue:
        c.RA = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Picks a 20-byte entry from the table at 4684 by the halfword at 48: ((n*4 + n)*4) = 20n,
    /// e.g. n = 3 gives 60. When the step at 44 is zero, it initializes the entity and copies the
    /// entry's halfwords at 0, 2, 4 and 6 to entity 84, 36, 90 and 22, and bytes 8 and 10 to 25 and
    /// 24.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityRoomForeground(CpuContext c, IMemory m) {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - (uint)(32);
        mem.WriteU32(c.SP + (uint)(16), c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + (uint)(24), c.RA);
        mem.WriteU32(c.SP + (uint)(20), c.S1);
        c.V1 = mem.ReadU16(c.S0 + (uint)(48));
        c.A0 = mem.ReadU16(c.S0 + (uint)(44));
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)(2149056512);
        c.V1 = c.V1 + 4684;
        if (c.A0 != (uint)(0)) {
            c.S1 = c.V0 + c.V1;
        } else {
            c.S1 = c.V0 + c.V1;
            c.A0 = (uint)(2149056512);
            c.A0 = c.A0 + 1032;
            c.RA = (uint)(0x801a0b7c);
            RBO7_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S1 + (uint)(0));
            mem.WriteU16(c.S0 + (uint)(84), (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + (uint)(2));
            mem.WriteU16(c.S0 + (uint)(36), (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + (uint)(4));
            mem.WriteU16(c.S0 + (uint)(90), (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + (uint)(6));
            mem.WriteU16(c.S0 + (uint)(22), (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + (uint)(8));
            mem.WriteU8(c.S0 + (uint)(25), (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + (uint)(10));
            mem.WriteU8(c.S0 + (uint)(24), (byte)c.V0);
            // The entry's word at 12 replaces entity word 52 only when it is nonzero; a zero keeps
            // the current value.
            c.V0 = mem.ReadU32(c.S1 + (uint)(12));
            if (c.V0 != (uint)(0)) {
                mem.WriteU32(c.S0 + (uint)(52), c.V0);
            }
            // Entries 5 and above also get 2048 at halfword 30 and bit 4 set in byte 25, after
            // byte 25 was copied from the entry.
            c.V0 = mem.ReadU16(c.S0 + (uint)(48));
            c.V0 = ((c.V0) < (5)) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = (uint)(2048);
            } else {
                c.V1 = (uint)(2048);
                c.V0 = mem.ReadU8(c.S0 + (uint)(25));
                mem.WriteU16(c.S0 + (uint)(30), (ushort)c.V1);
                c.V0 = c.V0 | 4;
                mem.WriteU8(c.S0 + (uint)(25), (byte)c.V0);
            }
        }
        // RBO7_AnimateEntity gets A0 = the entry's word at 16 and A1 = the entity, on both the
        // set-up call and every later call.
        c.A0 = mem.ReadU32(c.S1 + (uint)(16));
        c.A1 = c.S0;
        c.RA = (uint)(0x801a0c08);
        RBO7_AnimateEntity(c, m);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
