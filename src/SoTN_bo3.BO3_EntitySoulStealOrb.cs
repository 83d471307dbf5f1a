/*
 * Three per-frame entity handlers. Each takes the entity's record address in A0. The first two run
 * step 0 (setup) or step 1 according to the halfword at +44 and return for any other value; the
 * third does its setup only while +44 is 0 and animates on every call. Setup in the first two gets
 * a 16-bit index from a routine reached through a pointer stored in memory, turns it into 52-byte
 * slot addresses near 0x80080000 + 28652, and keeps the index at entity +100 so later frames reach
 * the same slots. The globals at 0x80072F76, 0x80072F78 and 0x80072F30 and the record at
 * 0x800733D8 are read and written alongside the entity's own fields. Each routine saves the
 * callee-saved registers and RA it uses on the stack held in the CpuContext and restores them on
 * every exit path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo3 {
    /// <summary>
    /// Runs one frame of the entity whose record address arrives in A0, kept in S1 for the whole
    /// call. The halfword at +44 selects the step: 0 sets the entity up, 1 steers it and fills its
    /// slot, and any other value returns at once. S0, S1 and RA sit in a 32-byte stack frame and
    /// are restored at L_801A79DC, which every path reaches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_EntitySoulStealOrb(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP -= 32;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 16, c.S0);
        c.V1 = memory.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V1 = 16;
                goto L_801A7818;
            }
            c.V1 = 16;
            goto L_801A79DC;
        }
        // Step 0 calls the routine whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 1.
        // The low 16 bits of its result, sign-extended, become a slot index in S0, and -1 sends
        // the entity straight to DestroyEntity_bo3.
        c.A0 = 4;
        c.V0 = 0x80040000; // 2147745792
        c.V0 = memory.ReadU32(c.V0 - 14408); // 0x8003C7B8
        c.A1 = 1;
        c.RA = 0x801B0B78;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.S0 == c.V0) {
            goto L_801A7808;
        }
        c.A0 = 0x80180000; // 2149056512
        c.A0 += 1344;
        c.RA = 0x801B0B9C;
        BO3_InitializeEntity(c, m);
        c.A0 = c.S1;
        c.A1 = 0x80070000; // 2147942400
        c.A1 += 13272;
        // This shift-and-add multiply computes ((S0*3)*4 + S0)*4 = S0*52, the size of one slot;
        // slot 2 gives 104. The halfword at 0x80080000 + 52*slot + 28702 is then set to 8.
        c.V0 = c.S0 << 1;
        c.V0 += c.S0;
        c.V0 <<= 2;
        c.V0 += c.S0;
        c.V0 <<= 2;
        c.V1 = 8;
        c.At = 0x80080000;
        c.At += c.V0;
        memory.WriteU16(c.At + 28702, (ushort)c.V1);
        c.V0 = memory.ReadU32(c.S1 + 52);
        c.V1 = 0x800000; // 8388608
        // +100 keeps the slot index so step 1 can find the same slot again. Bit 0x800000 is ORed
        // into the word at +52, leaving its other bits as they were.
        memory.WriteU32(c.S1 + 100, c.S0);
        memory.WriteU16(c.S1 + 84, 0);
        c.V0 |= c.V1;
        memory.WriteU32(c.S1 + 52, c.V0);
        c.RA = 0x801B0BE8;
        // A0 is still the entity and A1 the record at 0x800733D8, so the result in V0, kept in S0,
        // relates the two.
        BO3_GetAngleBetweenEntities(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 6);
        c.A0 = 0x80070000; // 2147942400
        c.A0 = (uint)(short)memory.ReadU16(c.A0 + 13274);
        // A2 = (entity +6 < 113) and V1 = (entity +2 < the halfword at +2 of the 0x800733D8
        // record), both signed compares. A1 ends as 1 when the two tests agree (both true or both
        // false) and 0 when they differ.
        c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 2);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0) {
            c.A1 = c.A2 ^ 1;
        } else {
            c.A1 = c.A2 ^ 1;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 0xFFFF;
        // With A1 = 1 the code subtracts, and with A1 = 0 it adds, one of eight halfwords from the
        // table at 0x80181B08. The entry is picked by the low three bits of Random_bo3, doubled
        // into a byte offset, and the result becomes +124.
        if (c.V0 != 0) {
            c.RA = 0x801B0C28;
            Random_bo3(c, m);
            c.V0 &= 7;
            c.V0 <<= 1;
            c.At = 0x80180000; // 2149056512
            c.At += c.V0;
            c.V0 = memory.ReadU16(c.At + 6920);
            c.V0 = c.S0 - c.V0;
        } else {
            c.RA = 0x801B0C4C;
            Random_bo3(c, m);
            c.V0 &= 7;
            c.V0 <<= 1;
            c.At = 0x80180000; // 2149056512
            c.At += c.V0;
            c.V0 = memory.ReadU16(c.At + 6920);
            c.V0 = c.V0 + c.S0;
        }
        memory.WriteU16(c.S1 + 124, (ushort)c.V0);
        // +128 starts at 1024 and +126 at 0; step 1 raises them toward 2048 and 512. +60 is
        // cleared here and set again only when the counter at +130 reaches 16.
        c.V0 = 1024;
        memory.WriteU16(c.S1 + 128, (ushort)c.V0);
        memory.WriteU16(c.S1 + 126, 0);
        memory.WriteU16(c.S1 + 60, 0);
        goto L_801A79DC;
        // Step 1 bumps the counter at +130 each frame, and once its sign-extended value equals 16
        // (held in V1) it sets +60 to 1. Later frames leave +60 alone because the count moves past
        // 16.
        L_801A7818:
        c.V0 = memory.ReadU16(c.S1 + 130);
        c.V0 += 1;
        memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            memory.WriteU16(c.S1 + 60, (ushort)c.V0);
        }
        // A nonzero byte at +72 ends the entity. If the halfword at 0x80072F76 is still 0, it
        // becomes 1 and 0x80072F78 becomes 8; control then falls into the destroy path shared with
        // a failed step 0.
        c.V0 = memory.ReadU8(c.S1 + 72);
        if (c.V0 == 0) {
            goto L_801A794C;
        }
        c.V1 = 0x80070000; // 2147942400
        c.V1 += 12150;
        c.V0 = memory.ReadU16(c.V1);
        if (c.V0 != 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            memory.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 8;
            c.At = 0x80070000;
            memory.WriteU16(c.At + 12152, (ushort)c.V0);
        }
        L_801A7808:
        c.A0 = c.S1;
        c.RA = 0x801B0CE4;
        DestroyEntity_bo3(c, m);
        goto L_801A79DC;
        L_801A794C:
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 26);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = memory.ReadU16(c.S1 + 28);
            c.V0 += 16;
            memory.WriteU16(c.S1 + 28, (ushort)c.V0);
            memory.WriteU16(c.S1 + 26, (ushort)c.V0);
        }
        // +126 grows by 2 up to 512 and +128 by 4 up to 2048. The unsigned compare before each add
        // makes them stop exactly at their caps when started from 0 and 1024, after 256 frames
        // each.
        c.V0 = memory.ReadU16(c.S1 + 126);
        c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = memory.ReadU16(c.S1 + 126);
            c.V0 += 2;
            memory.WriteU16(c.S1 + 126, (ushort)c.V0);
        }
        c.V0 = memory.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = memory.ReadU16(c.S1 + 128);
            c.V0 += 4;
            memory.WriteU16(c.S1 + 128, (ushort)c.V0);
        }
        c.A1 = 0x80070000; // 2147942400
        c.A1 += 13272;
        c.A0 = c.S1;
        c.RA = 0x801B0D6C;
        BO3_GetAngleBetweenEntities(c, m);
        // BO3_GetNormalizedAngle gets A0 = +126, A1 = the current +124 and A2 = the low 16 bits of
        // the fresh result for the 0x800733D8 record. Its return replaces +124 and is also passed
        // on as A0.
        c.A0 = memory.ReadU16(c.S1 + 126);
        c.A1 = memory.ReadU16(c.S1 + 124);
        c.A2 = c.V0 & 0xFFFF;
        c.RA = 0x801B0D7C;
        BO3_GetNormalizedAngle(c, m);
        c.A1 = memory.ReadU16(c.S1 + 128);
        c.A0 = c.V0 & 0xFFFF;
        memory.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.RA = 0x801B0D8C;
        // The routine at 0x801AA5C0 is called with A0 = the new +124 and A1 = +128, and
        // func_801A9ED0 then runs on the entity.
        Dispatcher.Call(c, m, 0x801AA5C0);
        c.A0 = c.S1;
        c.RA = 0x801B0D94;
        func_801A9ED0(c, m);
        c.A0 = 0x80180000; // 2149056512
        c.A0 += 7032;
        // S0 = 0x80080000 + 28652 + 52*slot. This is the same slot written at +28702 in step 0,
        // but 50 bytes lower, so S0+50 is that earlier halfword and is cleared at the end of this
        // frame.
        c.V1 = memory.ReadU32(c.S1 + 100);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000;
        c.V1 += 28652;
        c.S0 = c.V0 + c.V1;
        c.RA = 0x801B0DC8;
        // The slot is filled only after BO3_AnimateEntity (A0 = 0x80181B78, A1 = entity) returns,
        // so it uses the +86 value left after that call.
        BO3_AnimateEntity(c, m);
        c.V0 = 24;
        memory.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = 404;
        memory.WriteU16(c.S0 + 14, (ushort)c.V0);
        // The entry address is 0x80181B18 + ((+86*8 - 8) & 0xFFFF)*2, which gives 16-byte entries
        // with +86 = 1 selecting the first; +86 = 3 gives 0x80181B18 + 32. V0 then walks the entry
        // in 2-byte steps.
        c.V0 = memory.ReadU16(c.S1 + 86);
        c.V1 = 0x80180000; // 2149056512
        c.V1 += 6936;
        c.V0 <<= 3;
        c.V0 -= 8;
        c.V0 &= 0xFFFF;
        c.V0 <<= 1;
        c.V0 += c.V1;
        // The first two halfwords offset the entity's +2 and +6 into S0+32/+8 and S0+22/+10. The
        // next two are added to those results to give S0+44/+20 and S0+46/+34, and each result is
        // stored twice.
        c.V1 = memory.ReadU16(c.S1 + 2);
        c.A0 = memory.ReadU16(c.V0);
        c.V0 += 2;
        c.V1 += c.A0;
        memory.WriteU16(c.S0 + 32, (ushort)c.V1);
        memory.WriteU16(c.S0 + 8, (ushort)c.V1);
        c.V1 = memory.ReadU16(c.S1 + 6);
        c.A0 = memory.ReadU16(c.V0);
        c.V0 += 2;
        c.V1 += c.A0;
        memory.WriteU16(c.S0 + 22, (ushort)c.V1);
        memory.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V1 = memory.ReadU16(c.S0 + 8);
        c.A0 = memory.ReadU16(c.V0);
        c.V0 += 2;
        c.V1 += c.A0;
        memory.WriteU16(c.S0 + 44, (ushort)c.V1);
        memory.WriteU16(c.S0 + 20, (ushort)c.V1);
        c.V1 = memory.ReadU16(c.S0 + 10);
        c.A0 = memory.ReadU16(c.V0);
        c.V0 += 2;
        c.V1 += c.A0;
        memory.WriteU16(c.S0 + 46, (ushort)c.V1);
        memory.WriteU16(c.S0 + 34, (ushort)c.V1);
        // The last four values are read as single bytes at 2-byte spacing (entry bytes 8, 10, 12,
        // 14), and each is copied into a pair of byte fields of the slot.
        c.V1 = memory.ReadU8(c.V0);
        c.V0 += 2;
        memory.WriteU8(c.S0 + 36, (byte)c.V1);
        memory.WriteU8(c.S0 + 12, (byte)c.V1);
        c.V1 = memory.ReadU8(c.V0);
        c.V0 += 2;
        memory.WriteU8(c.S0 + 25, (byte)c.V1);
        memory.WriteU8(c.S0 + 13, (byte)c.V1);
        c.V1 = memory.ReadU8(c.V0);
        memory.WriteU8(c.S0 + 48, (byte)c.V1);
        memory.WriteU8(c.S0 + 24, (byte)c.V1);
        c.V0 = memory.ReadU8(c.V0 + 2);
        memory.WriteU8(c.S0 + 49, (byte)c.V0);
        memory.WriteU8(c.S0 + 37, (byte)c.V0);
        // The entity's +36 goes to S0+38, and S0+50, which step 0 set to 8, is cleared.
        c.V0 = memory.ReadU16(c.S1 + 36);
        memory.WriteU16(c.S0 + 38, (ushort)c.V0);
        memory.WriteU16(c.S0 + 50, 0);
        L_801A79DC:
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    
    /// <summary>
    /// Per-frame handler for the entity in A0 (kept in S1) that drives twelve consecutive 52-byte
    /// slots. Step 0 claims a slot index through the routine at 0x8003C7E0 and seeds all twelve
    /// slots. Step 1 counts +124 down from 48, destroys the entity at zero, and otherwise moves
    /// every slot. S0–S4 and RA are kept in a 40-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_EntityEnemyBlood(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP -= 40;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 36, c.RA);
        memory.WriteU32(c.SP + 32, c.S4);
        memory.WriteU32(c.SP + 28, c.S3);
        memory.WriteU32(c.SP + 24, c.S2);
        memory.WriteU32(c.SP + 16, c.S0);
        c.V1 = memory.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto loc_801A7A94;
            }
            goto L_801A7A1C;
        }
        // The call uses A0 = 17 and A1 = 12. As in BO3_EntitySoulStealOrb, the sign-extended
        // 16-bit result is a slot index, and -1 destroys the entity.
        c.A0 = 17;
        c.V0 = 0x80040000; // 2147745792
        c.V0 = memory.ReadU32(c.V0 - 14368); // 0x8003C7E0
        c.A1 = 12;
        c.RA = 0x801B0F18;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.S2 == c.V0) {
            goto L_801A7A88;
        }
        c.A0 = 0x80180000; // 2149056512
        c.A0 += 1344;
        // S3 = 0x300 (768) is an offset that the loop lowers by 64 per slot. S2 becomes the loop
        // count 12 once the index is saved in +100, and S4 holds +48, which picks one of two
        // mirrored setups.
        c.S3 = 0x300;
        c.RA = 0x801B0F3C;
        BO3_InitializeEntity(c, m);
        c.A0 = 0x80080000; // 2148007936
        c.A0 += 28702;
        c.V0 = c.S2 << 1;
        c.V0 += c.S2;
        c.V0 <<= 2;
        c.V0 += c.S2;
        memory.WriteU32(c.S1 + 100, c.S2);
        c.S2 = 0xC;
        c.V0 <<= 2;
        // S0 = 0x80080000 + 28702 + 52*slot. All slot fields in the loop are addressed at negative
        // offsets from it, and S0 += 52 moves to the next slot.
        c.S0 = c.V0 + c.A0;
        c.S4 = memory.ReadU16(c.S1 + 48);
        c.V0 = 1;
        memory.WriteU16(c.S1 + 60, (ushort)c.V0);
        c.V0 = 0x30;
        memory.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = 0x8;
        memory.WriteU8(c.S1 + 71, (byte)c.V0);
        c.V0 = 0xC0;
        memory.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.S1 + 52);
        c.V1 = 0x800000; // 8388608
        memory.WriteU16(c.S1 + 84, 0);
        memory.WriteU8(c.S1 + 70, 0);
        c.V0 |= c.V1;
        memory.WriteU32(c.S1 + 52, c.V0);
        // Loop body, run once per slot, with Interrupts.Poll at its head. (rand & 7) - 5 gives
        // offsets from -5 to +2, which are added to the entity's +2 and +6 to form S0-42 and
        // S0-40.
        L_801A79F8:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.RA = 0x801B0FA8;
        Random_bo3(c, m);
        c.V0 &= 7;
        c.V1 = memory.ReadU16(c.S1 + 2);
        c.V0 -= 5;
        c.V1 += c.V0;
        memory.WriteU16(c.S0 - 42, (ushort)c.V1);
        c.RA = 0x801B0FC0;
        Random_bo3(c, m);
        c.V1 = 4;
        c.V0 &= 7;
        c.A0 = memory.ReadU16(c.S1 + 6);
        c.V0 -= 5;
        memory.WriteU32(c.S0 - 34, 0);
        memory.WriteU32(c.S0 - 30, 0);
        memory.WriteU8(c.S0 - 38, (byte)c.V1);
        memory.WriteU8(c.S0 - 37, (byte)c.V1);
        c.A0 = c.A0 + c.V0;
        // This sets A0 for the call at 0x801AA5C0. With S4 nonzero, 3264 + S3 falls from 4032 on
        // the first slot to 3328 on the twelfth; with S4 zero, 2880 - S3 rises from 2112 to 2816.
        // Both run in steps of 64, mirrored about 3072.
        if (c.S4 == 0) {
            memory.WriteU16(c.S0 - 40, (ushort)c.A0);
        } else {
            memory.WriteU16(c.S0 - 40, (ushort)c.A0);
            c.RA = 0x801B0FF4;
            Random_bo3(c, m);
            c.A0 = c.S3 + 3264;
            goto L_801A7A60;
        }
        c.RA = 0x801B1004;
        Random_bo3(c, m);
        c.A0 = 2880;
        c.A0 -= c.S3;
        L_801A7A60:
        c.V0 &= 15;
        c.V0 <<= 4;
        c.A1 = c.V0 + 384;
        c.RA = 0x801B101C;
        Dispatcher.Call(c, m, 0x801AA5C0);
        // The entity words +8 and +12 are copied into S0-26 and S0-22, and the two derived words
        // below are computed from them.
        c.V0 = memory.ReadU32(c.S1 + 8);
        memory.WriteU32(c.S0 - 26, c.V0);
        c.V0 = memory.ReadU32(c.S1 + 12);
        // S0-10 = -(S0-26 / 64), rounded toward zero, because 63 is added to a negative value
        // before the arithmetic shift. For example, -100 gives -(-37 >> 6) = 1, and 640 gives -10.
        c.A0 = memory.ReadU32(c.S0 - 26);
        if ((int)c.A0 >= 0) {
            memory.WriteU32(c.S0 - 22, c.V0);
        } else {
            memory.WriteU32(c.S0 - 22, c.V0);
            c.A0 = c.A0 + 63;
        }
        // S0-6 = 3072 - S0-22 / 48. HI of the product with 0x2AAAAAAB is the value divided by 6,
        // >> 3 turns that into a division by 48, and subtracting the sign bit rounds negatives
        // toward zero. For 4800: 4800/48 = 100, so 2972 is stored.
        c.V0 = 0x2AAA0000; // 715784192
        c.V1 = memory.ReadU32(c.S0 - 22);
        c.V0 |= 0xAAAB;
        long tmp_801A7AE8 = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)tmp_801A7AE8;
        c.HI = (uint)(tmp_801A7AE8 >> 32);
        c.S3 -= 64;
        c.S2 -= 1;
        c.V0 = (uint)((int)c.A0 >> 6);
        c.V0 = 0 - c.V0;
        c.V1 = (uint)((int)c.V1 >> 31);
        memory.WriteU32(c.S0 - 10, c.V0);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 -= c.V1;
        c.V0 = 0 - c.V0;
        c.V0 += 3072;
        memory.WriteU32(c.S0 - 6, c.V0);
        // The countdown S0-18 and its reload value S0-16 both get the same random 7..14, which the
        // update loop uses. S0-46 = 0x80, S0-44 = 0x10, S0-45 = 0 and S0+0 = 2, while S0-12 copies
        // the entity's +36.
        c.RA = 0x801B1084;
        Random_bo3(c, m);
        c.V0 &= 7;
        c.V0 += 7;
        memory.WriteU16(c.S0 - 16, (ushort)c.V0);
        memory.WriteU16(c.S0 - 18, (ushort)c.V0);
        c.V0 = 0x80;
        memory.WriteU8(c.S0 - 46, (byte)c.V0);
        c.V0 = 0x10;
        memory.WriteU8(c.S0 - 44, (byte)c.V0);
        memory.WriteU8(c.S0 - 45, 0);
        c.V1 = memory.ReadU16(c.S1 + 36);
        c.V0 = 2;
        memory.WriteU16(c.S0, (ushort)c.V0);
        // S2 was decremented earlier in the body, so the loop repeats while it is nonzero, which
        // gives exactly 12 slots.
        if (c.S2 == 0) {
            memory.WriteU16(c.S0 - 12, (ushort)c.V1);
        } else {
            memory.WriteU16(c.S0 - 12, (ushort)c.V1);
            c.S0 += 52;
            goto L_801A79F8;
        }
        // The entity's own +8 and +128 words are set by direction: S4 nonzero gives 0x14000 and
        // -512, and S4 zero gives 0xFFFEC000 (-0x14000) and 512. +12 is cleared in both cases. The
        // slots copied +8 and +12 before these writes.
        if (c.S4 == 0) {
            c.V0 = 0x10000;
        } else {
            c.V0 = 0x10000;
            c.V0 |= 0x4000;
            memory.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 0xFFFFFE00;
            goto loc_801A7A80;
        }
        c.V0 = 0xFFFE0000; // 4294836224
        c.V0 |= 0xC000;
        memory.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 0x200;
        loc_801A7A80:
        memory.WriteU32(c.S1 + 128, c.V0);
        memory.WriteU32(c.S1 + 12, 0);
        goto loc_801A7A94;
        // Step 1 decrements +124 first. The entity is destroyed on the frame it reaches 0, 48
        // frames after step 0 sets it, and the slots are not moved on that frame.
        L_801A7A1C:
        c.V0 = memory.ReadU16(c.S1 + 124);
        c.V0 -= 1;
        memory.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 &= 0xFFFF;
        if (c.V0 != 0) {
            goto L_801A7C30;
        }
        L_801A7A88:
        c.A0 = c.S1;
        c.RA = 0x801B111C;
        DestroyEntity_bo3(c, m);
        goto loc_801A7A94;
        L_801A7C30:
        c.V0 = memory.ReadU16(c.S1 + 60);
        if (c.V0 == 0) {
            c.V1 = 0x2000000;
        } else {
            c.V1 = 0x2000000;
            c.V0 = 0x80070000; // 2147942400
            c.V0 = memory.ReadU32(c.V0 + 12076);
            c.V0 &= c.V1;
            if (c.V0 == 0) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                // +8 is advanced by +128 and the old +2 is kept in S0. After func_801A9ED0, the
                // change in +2 becomes an absolute value judged by the sign of its low 16 bits:
                // old 100 and new 103 give -3, so S0 = 3.
                c.V0 = memory.ReadU32(c.S1 + 8);
                c.V1 = memory.ReadU32(c.S1 + 128);
                c.S0 = memory.ReadU16(c.S1 + 2);
                c.V0 += c.V1;
                memory.WriteU32(c.S1 + 8, c.V0);
                c.RA = 0x801B1164;
                func_801A9ED0(c, m);
                c.V0 = memory.ReadU16(c.S1 + 2);
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.S0 = 0 - c.V1;
                }
                // With +124 at 17 or more, the distance accumulates in +126 and sets byte +70 =
                // +126/2 and byte +71 = +126/4 + 8, both truncated to bytes; +126 = 40 gives 20
                // and 18. Below 17, +60 is cleared instead.
                c.V0 = memory.ReadU16(c.S1 + 124);
                c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = memory.ReadU16(c.S1 + 126);
                    c.V0 = c.S0 + c.V0;
                    memory.WriteU16(c.S1 + 126, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 126);
                    c.V1 = memory.ReadU16(c.S1 + 126);
                    c.V0 >>= 1;
                    c.V1 >>= 2;
                    c.V1 += 8;
                    memory.WriteU8(c.S1 + 70, (byte)c.V0);
                    memory.WriteU8(c.S1 + 71, (byte)c.V1);
                } else {
                    memory.WriteU16(c.S1 + 60, 0);
                }
                // If the byte at +72 is nonzero and the halfword at 0x80072F76 is 0, that halfword
                // becomes 1 and 0x80072F78 becomes 8. The routine stored at 0x8003C864 is then
                // called with A0 = 60 and A1 = 4, and a nonzero return doubles 0x80072F78 to 16.
                // The word at 0x80072F30 is incremented whether or not that halfword was already
                // set.
                c.V0 = memory.ReadU8(c.S1 + 72);
                if (c.V0 == 0) {
                    goto L_801A7E08;
                }
                c.V1 = 0x80070000; // 2147942400
                c.V1 += 12150;
                c.V0 = memory.ReadU16(c.V1);
                if (c.V0 != 0) {
                    c.A0 = 60;
                } else {
                    c.A0 = 60;
                    c.V0 = 1;
                    memory.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = 0x80040000; // 2147745792
                    c.V1 = memory.ReadU32(c.V1 - 14236); // 0x8003C864
                    c.V0 = 8;
                    c.At = 0x80070000;
                    memory.WriteU16(c.At + 12152, (ushort)c.V0);
                    c.A1 = 4;
                    c.RA = 0x801B1214;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0) {
                        c.V0 = 0x80070000; // 2147942400
                        c.V0 = memory.ReadU16(c.V0 + 12152);
                        c.V0 <<= 1;
                        c.At = 0x80070000;
                        memory.WriteU16(c.At + 12152, (ushort)c.V0);
                    }
                }
                c.V1 = 0x80070000; // 2147942400
                c.V1 += 12080;
                c.V0 = memory.ReadU32(c.V1);
                c.V0 += 1;
                memory.WriteU32(c.V1, c.V0);
            }
            memory.WriteU16(c.S1 + 60, 0);
        }
        // The slot update runs for all 12 slots on every step-1 frame that does not destroy the
        // entity. A2 = 0x80080000 + 28684 + 52*slot, 18 below the S0 used in step 0, so A2-24 is
        // S0-42, A2+8 is S0-10 and A2 is the countdown S0-18.
        L_801A7E08:
        c.A0 = 0x80080000; // 2148007936
        c.A0 += 28684;
        c.V1 = memory.ReadU32(c.S1 + 100);
        c.S2 = 0xC;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.A2 = c.V0 + c.A0;
        // The words at A2-8 and A2-4 gain the words at A2+8 and A2+12, then are added into the
        // words at A2-16 and A2-12. The halfwords at A2-14 and A2-10 overlap those words: the
        // current A2-24/A2-22 values are stored there first, the words are summed, and the
        // overlapping halfwords are read back into A2-24/A2-22.
        L_801A7E14:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = memory.ReadU16(c.A2 - 24);
        c.V1 = memory.ReadU16(c.A2 - 22);
        c.A0 = memory.ReadU32(c.A2 + 8);
        c.A1 = memory.ReadU32(c.A2 + 12);
        memory.WriteU16(c.A2 - 14, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.A2 - 8);
        memory.WriteU16(c.A2 - 10, (ushort)c.V1);
        c.V1 = memory.ReadU32(c.A2 - 4);
        c.V0 += c.A0;
        memory.WriteU32(c.A2 - 8, c.V0);
        c.V0 = memory.ReadU32(c.A2 - 16);
        c.A0 = memory.ReadU32(c.A2 - 8);
        c.V1 += c.A1;
        memory.WriteU32(c.A2 - 4, c.V1);
        c.V1 = memory.ReadU32(c.A2 - 12);
        c.A1 = memory.ReadU32(c.A2 - 4);
        c.V0 += c.A0;
        memory.WriteU32(c.A2 - 16, c.V0);
        c.A0 = memory.ReadU16(c.A2 - 14);
        c.V0 = memory.ReadU16(c.A2);
        c.V1 += c.A1;
        memory.WriteU32(c.A2 - 12, c.V1);
        c.V1 = memory.ReadU16(c.A2 - 10);
        // The halfword counter at A2 drops by one. When it reaches 0 with byte A2-20 nonzero,
        // A2-20 and A2-19 each drop by one, A2-24 and A2-22 each gain 1 if the new A2-20 is even,
        // and the counter reloads from A2+2. From the initial 4, A2-20 goes 3, 2, 1, 0, adding 1
        // twice.
        c.V0 -= 1;
        memory.WriteU16(c.A2, (ushort)c.V0);
        c.V0 <<= 16;
        memory.WriteU16(c.A2 - 24, (ushort)c.A0);
        if (c.V0 != 0) {
            memory.WriteU16(c.A2 - 22, (ushort)c.V1);
        } else {
            memory.WriteU16(c.A2 - 22, (ushort)c.V1);
            c.V0 = memory.ReadU8(c.A2 - 20);
            if (c.V0 != 0) {
                c.V0 = memory.ReadU8(c.A2 - 19);
                c.V1 = memory.ReadU8(c.A2 - 20);
                c.V0 -= 1;
                c.V1 += 255;
                memory.WriteU8(c.A2 - 20, (byte)c.V1);
                c.V1 &= 1;
                if (c.V1 != 0) {
                    memory.WriteU8(c.A2 - 19, (byte)c.V0);
                } else {
                    memory.WriteU8(c.A2 - 19, (byte)c.V0);
                    c.V0 = memory.ReadU16(c.A2 - 24);
                    c.V1 = memory.ReadU16(c.A2 - 22);
                    c.V0 += 1;
                    c.V1 += 1;
                    memory.WriteU16(c.A2 - 24, (ushort)c.V0);
                    memory.WriteU16(c.A2 - 22, (ushort)c.V1);
                }
                c.V0 = memory.ReadU16(c.A2 + 2);
                memory.WriteU16(c.A2, (ushort)c.V0);
            }
        }
        // S2 counts the 12 slots down while A2 steps 52 bytes per slot.
        c.S2 -= 1;
        if (c.S2 == 0) {
            goto loc_801A7EF4;
        }
        c.A2 += 52;
        goto L_801A7E14;
        loc_801A7EF4:
        c.A2 += 52;
        loc_801A7A94:
        c.RA = memory.ReadU32(c.SP + 36);
        c.S4 = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 40;
    }
    
    /// <summary>
    /// Sets up and animates the entity in A0 (kept in S0) from a 20-byte entry at 0x80181B9C + 20 *
    /// its halfword +48; +48 = 3 selects 0x80181BD8. Only while +44 is 0 does it run
    /// BO3_InitializeEntity with 0x80180588 and copy the entry. On every call it then runs
    /// BO3_AnimateEntity with the entry's word +16 as A0 and the entity as A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_EntityRoomForeground(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP -= 32;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        c.V1 = memory.ReadU16(c.S0 + 48);
        c.A0 = memory.ReadU16(c.S0 + 44);
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80180000; // 2149056512
        c.V1 += 7068;
        if (c.A0 != 0) {
            c.S1 = c.V0 + c.V1;
        } else {
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80180000; // 2149056512
            c.A0 += 1416;
            c.RA = 0x801B13B8;
            BO3_InitializeEntity(c, m);
            // Entry halfwords 0, 2, 4 and 6 go to entity +84, +36, +90 and +22, and entry bytes 8
            // and 10 go to +25 and +24. The word at entry +12 replaces +52 only when nonzero, so a
            // 0 there keeps whatever +52 held.
            c.V0 = memory.ReadU16(c.S1);
            memory.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 2);
            memory.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 4);
            memory.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 6);
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 8);
            memory.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 10);
            memory.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = memory.ReadU32(c.S1 + 12);
            if (c.V0 != 0) {
                memory.WriteU32(c.S0 + 52, c.V0);
            }
            // For +48 of 5 or more, +30 is set to 0x800 and bit 4 is ORed into byte +25. This
            // happens after the copy, so the entry byte does not overwrite it.
            c.V0 = memory.ReadU16(c.S0 + 48);
            c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = 0x800;
            } else {
                c.V1 = 0x800;
                c.V0 = memory.ReadU8(c.S0 + 25);
                memory.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 |= 4;
                memory.WriteU8(c.S0 + 25, (byte)c.V0);
            }
        }
        c.A0 = memory.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 0x801B1444;
        BO3_AnimateEntity(c, m);
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 32;
    }
}
