/*
 * Three per-frame entity routines each take an entity address in A0 and keep every bit of state in
 * emulated memory: entity fields at fixed offsets, globals at fixed addresses, and 52-byte records
 * in a table. The halfword at entity +44 chooses between setup and later calls. The first two
 * routines get a record index from a call through a table pointer during setup, store it at +100,
 * and use it on every later update. The first steers a heading at +124 toward the angle returned
 * by RNO4_GetAngleBetweenEntities and mirrors itself into one record. The second seeds twelve
 * consecutive records and advances them each frame until a timer runs out. The third copies a row
 * chosen by +48 into the entity and animates it on each call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4
{
    /// <summary>
    /// Step 0 sets the entity up, step 1 updates it, and any other step returns at once. S1 holds
    /// the entity address for the whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_EntitySoulStealOrb(CpuContext c, IMemory m)
    {
        // The 32-byte stack frame holds S0, S1 and RA. L_Return restores them on every exit path,
        // so callers see those registers unchanged.
        var ram = (PSMemory)m;
        c.SP = c.SP - 32;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 24, c.RA);
        ram.WriteU32(c.SP + 16, c.S0);
        c.V1 = ram.ReadU16(c.S1 + 44);
        if (c.V1 == 0u) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                // 16 is the value the +130 counter is compared with at L_Update.
                c.V1 = 16;
                goto L_Update;
            }
            c.V1 = 16;
            goto L_Return;
        }
        // The function reached through the pointer read from the fixed table gets A0 = 4 and A1 =
        // 1. Its result is sign-extended from 16 bits, so 0xFFFF becomes -1 and sends the entity
        // to L_Destroy instead of setup.
        c.A0 = 4;
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2149393084u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)(((int)c.V0) >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.S0 == c.V0) {
            goto L_Destroy;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2792;
        c.RA = 2149393120u;
        RNO4_InitializeEntity(c, m);
        c.A0 = c.S1;
        c.A1 = 2147942400u;
        c.A1 = c.A1 + 13272;
        // S0 * 52 is built as ((S0*3)*4 + S0)*4, so index 2 gives 104. The halfword written here
        // is record field +50, because the update path addresses the same record through a base 50
        // bytes lower.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 8;
        c.At = 2148007936;
        c.At = c.At + c.V0;
        ram.WriteU16(c.At + 28702, (ushort)(c.V1));
        // Bit 0x800000 is ORed into the word at +52 and the word's other bits are kept.
        c.V0 = ram.ReadU32(c.S1 + 52);
        c.V1 = 0x800000u;
        ram.WriteU32(c.S1 + 100, c.S0);
        ram.WriteU16(c.S1 + 84, (ushort)(0));
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S1 + 52, c.V0);
        c.RA = 2149393196u;
        // The angle returned for this entity and the fixed entity passed in A1 becomes the base
        // heading in S0.
        RNO4_GetAngleBetweenEntities(c, m);
        c.S0 = c.V0;
        // A2 is 1 when the signed halfword at +6 is below 113. V1 is 1 when the entity's signed +2
        // is below the fixed entity's +2. A1 keeps A2 in the second case and inverts it otherwise,
        // so A1 is 1 exactly when both tests give the same answer.
        c.V1 = (uint)(short)ram.ReadU16(c.S1 + 6);
        c.A0 = 2147942400u;
        c.A0 = (uint)(short)ram.ReadU16(c.A0 + 13274);
        c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
        c.V1 = (uint)(short)ram.ReadU16(c.S1 + 2);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0u) {
            c.A1 = c.A2 ^ 1u;
        } else {
            c.A1 = c.A2 ^ 1u;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 0xFFFFu;
        // A random value masked to 0..7 picks one halfword from an 8-entry table at a fixed
        // address. That halfword is subtracted from the angle when A1 is 1 and added otherwise,
        // and the result becomes the starting heading at +124.
        if (c.V0 != 0u) {
            c.RA = 2149393260u;
            Random_rno4(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU16(c.At + 8452);
            c.V0 = c.S0 - c.V0;
        } else {
            c.RA = 2149393296u;
            Random_rno4(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU16(c.At + 8452);
            c.V0 = c.V0 + c.S0;
        }
        ram.WriteU16(c.S1 + 124, (ushort)(c.V0));
        // +128 starts at 0x400 and +126 at 0, the values the update path ramps by 4 and by 2. +60
        // stays cleared until the counter reaches 16.
        c.V0 = 0x400u;
        ram.WriteU16(c.S1 + 128, (ushort)(c.V0));
        ram.WriteU16(c.S1 + 126, (ushort)(0));
        ram.WriteU16(c.S1 + 60, (ushort)(0));
        goto L_Return;
        L_Update:
        c.V0 = ram.ReadU16(c.S1 + 130);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S1 + 130, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        if (c.V0 != c.V1) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            ram.WriteU16(c.S1 + 60, (ushort)(c.V0));
        }
        // A nonzero byte at +72 ends the entity. If the global halfword at a fixed address is 0,
        // it is set to 1 and the halfword two bytes above it is set to 8. Control then falls
        // through into L_Destroy.
        c.V0 = ram.ReadU8(c.S1 + 72);
        if (c.V0 == 0u) {
            goto L_Move;
        }
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 12150;
        c.V0 = ram.ReadU16(c.V1);
        if (c.V0 != 0u) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            ram.WriteU16(c.V1, (ushort)(c.V0));
            c.V0 = 8;
            c.At = 2147942400u;
            ram.WriteU16(c.At + 12152, (ushort)(c.V0));
        }
        L_Destroy:
        c.A0 = c.S1;
        c.RA = 2149393448u;
        DestroyEntity_rno4(c, m);
        goto L_Return;
        L_Move:
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 26);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = ram.ReadU16(c.S1 + 28);
            c.V0 = c.V0 + 16u;
            ram.WriteU16(c.S1 + 28, (ushort)(c.V0));
            ram.WriteU16(c.S1 + 26, (ushort)(c.V0));
        }
        // +126 climbs by 2 up to 512 and +128 by 4 up to 2048. From their setup values of 0 and
        // 0x400, each reaches its cap after 256 update frames.
        c.V0 = ram.ReadU16(c.S1 + 126);
        c.V0 = (uint)(c.V0 < 512u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = ram.ReadU16(c.S1 + 126);
            c.V0 = c.V0 + 2u;
            ram.WriteU16(c.S1 + 126, (ushort)(c.V0));
        }
        c.V0 = ram.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V0 < 2048u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = ram.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 4u;
            ram.WriteU16(c.S1 + 128, (ushort)(c.V0));
        }
        c.A1 = 2147942400u;
        c.A1 = c.A1 + 13272;
        c.A0 = c.S1;
        c.RA = 2149393584u;
        RNO4_GetAngleBetweenEntities(c, m);
        // RNO4_GetNormalizedAngle receives +126 in A0, the current heading +124 in A1, and the low
        // 16 bits of the fresh target angle in A2. Its result replaces the heading and is passed,
        // together with +128, to RNO4_UnkEntityFunc0.
        c.A0 = ram.ReadU16(c.S1 + 126);
        c.A1 = ram.ReadU16(c.S1 + 124);
        c.A2 = c.V0 & 0xFFFFu;
        c.RA = 2149393600u;
        RNO4_GetNormalizedAngle(c, m);
        c.A1 = ram.ReadU16(c.S1 + 128);
        c.A0 = c.V0 & 0xFFFFu;
        ram.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.RA = 2149393616u;
        RNO4_UnkEntityFunc0(c, m);
        c.A0 = c.S1;
        c.RA = 2149393624u;
        // The routine at a fixed address is called with the entity in A0. RNO4_EntityEnemyBlood
        // makes the same call in its update.
        Dispatcher.Call(c, m, 2149374384u);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8564;
        // S0 becomes this entity's 52-byte record, found from the index saved at +100.
        // RNO4_AnimateEntity gets a fixed data address in A0 and the entity in A1 before the
        // record is filled.
        c.V1 = ram.ReadU32(c.S1 + 100);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.RA = 2149393676u;
        RNO4_AnimateEntity(c, m);
        c.V0 = 0x18u;
        ram.WriteU16(c.S0 + 26, (ushort)(c.V0));
        c.V0 = 0x194u;
        ram.WriteU16(c.S0 + 14, (ushort)(c.V0));
        // The halfword at +86 picks a 16-byte row of a fixed table at offset ((n*8 - 8) & 0xFFFF)
        // * 2. So n = 1 reads the first row and n = 3 reads the row 32 bytes in.
        c.V0 = ram.ReadU16(c.S1 + 86);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 8468;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8u;
        c.V0 = c.V0 & 0xFFFFu;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // The row's first two halfwords are added to the entity's +2 and +6, giving record +8/+32
        // and +10/+22. The next two halfwords are added to those results, giving +20/+44 and
        // +34/+46. Each value is written to two fields.
        c.V1 = ram.ReadU16(c.S1 + 2);
        c.A0 = ram.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        ram.WriteU16(c.S0 + 32, (ushort)(c.V1));
        ram.WriteU16(c.S0 + 8, (ushort)(c.V1));
        c.V1 = ram.ReadU16(c.S1 + 6);
        c.A0 = ram.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        ram.WriteU16(c.S0 + 22, (ushort)(c.V1));
        ram.WriteU16(c.S0 + 10, (ushort)(c.V1));
        c.V1 = ram.ReadU16(c.S0 + 8);
        c.A0 = ram.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        ram.WriteU16(c.S0 + 44, (ushort)(c.V1));
        ram.WriteU16(c.S0 + 20, (ushort)(c.V1));
        c.V1 = ram.ReadU16(c.S0 + 10);
        c.A0 = ram.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        ram.WriteU16(c.S0 + 46, (ushort)(c.V1));
        ram.WriteU16(c.S0 + 34, (ushort)(c.V1));
        // The low bytes of the row's next four halfwords, read in steps of 2, are each copied into
        // two byte fields. The entity's +36 then goes to +38, and +50 is cleared, replacing the 8
        // written at setup.
        c.V1 = ram.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        ram.WriteU8(c.S0 + 36, (byte)(c.V1));
        ram.WriteU8(c.S0 + 12, (byte)(c.V1));
        c.V1 = ram.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        ram.WriteU8(c.S0 + 25, (byte)(c.V1));
        ram.WriteU8(c.S0 + 13, (byte)(c.V1));
        c.V1 = ram.ReadU8(c.V0);
        ram.WriteU8(c.S0 + 48, (byte)(c.V1));
        ram.WriteU8(c.S0 + 24, (byte)(c.V1));
        c.V0 = ram.ReadU8(c.V0 + 2);
        ram.WriteU8(c.S0 + 49, (byte)(c.V0));
        ram.WriteU8(c.S0 + 37, (byte)(c.V0));
        c.V0 = ram.ReadU16(c.S1 + 36);
        ram.WriteU16(c.S0 + 38, (ushort)(c.V0));
        ram.WriteU16(c.S0 + 50, (ushort)(0));
        L_Return:
        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Step 0 gets a record index and seeds twelve consecutive 52-byte records. Step 1 counts down
    /// a timer, may move the entity, and advances all twelve records. Other steps return at once,
    /// and a -1 index at setup takes the destroy path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_EntityEnemyBlood(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        // The 40-byte stack frame holds S0 through S4 and RA, and L_Return restores them.
        c.SP = c.SP - 40;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 36, c.RA);
        ram.WriteU32(c.SP + 32, c.S4);
        ram.WriteU32(c.SP + 28, c.S3);
        ram.WriteU32(c.SP + 24, c.S2);
        ram.WriteU32(c.SP + 16, c.S0);
        c.V1 = ram.ReadU16(c.S1 + 44);
        if (c.V1 == 0u) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L_Return;
            }
            goto L_Update;
        }
        // This is the same index request as the orb's, made through another table pointer with A0
        // = 0x11 and A1 = 12. A result of -1 after sign extension destroys the entity.
        c.A0 = 0x11u;
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14368);
        c.A1 = 0xCu;
        c.RA = 2149394012u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)(((int)c.V0) >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.S2 == c.V0) {
            goto L_Destroy;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2792;
        c.S3 = 0x300u;
        c.RA = 2149394048u;
        RNO4_InitializeEntity(c, m);
        // S0 is set to field +50 of the first record, so the loop reaches each record's fields
        // with negative offsets. S4 keeps the halfword at +48, read after RNO4_InitializeEntity,
        // and chooses between two angle bases and two signs.
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28702;
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        ram.WriteU32(c.S1 + 100, c.S2);
        c.S2 = 0xCu;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        c.S4 = ram.ReadU16(c.S1 + 48);
        // Entity setup sets +60 = 1, the timer +124 = 48, byte +71 = 8 and +36 = 0xC0. It clears
        // byte +70 and +84 and sets bit 0x800000 in +52.
        c.V0 = 1;
        ram.WriteU16(c.S1 + 60, (ushort)(c.V0));
        c.V0 = 0x30u;
        ram.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = 8;
        ram.WriteU8(c.S1 + 71, (byte)(c.V0));
        c.V0 = 0xC0u;
        ram.WriteU16(c.S1 + 36, (ushort)(c.V0));
        c.V0 = ram.ReadU32(c.S1 + 52);
        c.V1 = 0x800000u;
        ram.WriteU16(c.S1 + 84, (ushort)(0));
        ram.WriteU8(c.S1 + 70, (byte)(0));
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S1 + 52, c.V0);
        // In each of the twelve passes, record +8 and +10 get the entity's +2 and +6 plus a random
        // value from -5 to 2, computed as (r & 7) - 5. Words +16 and +20 are cleared, and bytes
        // +12 and +13 become 4.
        while (true) {
            Interrupts.Poll(c, m);
            c.RA = 2149394156u;
            Random_rno4(c, m);
            c.V0 = c.V0 & 7u;
            c.V1 = ram.ReadU16(c.S1 + 2);
            c.V0 = c.V0 - 5u;
            c.V1 = c.V1 + c.V0;
            ram.WriteU16(c.S0 - 42, (ushort)(c.V1));
            c.RA = 2149394180u;
            Random_rno4(c, m);
            c.V1 = 4;
            c.V0 = c.V0 & 7u;
            c.A0 = ram.ReadU16(c.S1 + 6);
            c.V0 = c.V0 - 5u;
            ram.WriteU32(c.S0 - 34, 0u);
            ram.WriteU32(c.S0 - 30, 0u);
            ram.WriteU8(c.S0 - 38, (byte)(c.V1));
            ram.WriteU8(c.S0 - 37, (byte)(c.V1));
            c.A0 = c.A0 + c.V0;
            // The angle passed to RNO4_UnkEntityFunc0 is 2880 - S3 when S4 is 0 and S3 + 3264
            // otherwise. S3 runs 768, 704 and so on down to 64, so the first pass uses 2112 or
            // 4032 and the last uses 2816 or 3328. A1 is 384 plus 16 times a random 0..15, giving
            // 384..624.
            if (c.S4 == 0u) {
                ram.WriteU16(c.S0 - 40, (ushort)(c.A0));
                c.RA = 2149394248u;
                Random_rno4(c, m);
                c.A0 = 2880u;
                c.A0 = c.A0 - c.S3;
            } else {
                ram.WriteU16(c.S0 - 40, (ushort)(c.A0));
                c.RA = 2149394232u;
                Random_rno4(c, m);
                c.A0 = c.S3 + 3264;
            }
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 384;
            c.RA = 2149394272u;
            RNO4_UnkEntityFunc0(c, m);
            // The entity's words at +8 and +12, as left by RNO4_UnkEntityFunc0, are copied into
            // record +24 and +28.
            c.V0 = ram.ReadU32(c.S1 + 8);
            ram.WriteU32(c.S0 - 26, c.V0);
            c.V0 = ram.ReadU32(c.S1 + 12);
            c.A0 = ram.ReadU32(c.S0 - 26);
            // Record +40 gets minus the +8 word divided by 64, rounded toward zero. Negative
            // values get 63 added before the arithmetic shift, so -640 gives -10, which is then
            // negated to 10.
            if ((int)c.A0 >= 0) {
                ram.WriteU32(c.S0 - 22, c.V0);
            } else {
                ram.WriteU32(c.S0 - 22, c.V0);
                c.A0 = c.A0 + 0x3Fu;
            }
            // The multiply by 0x2AAAAAAB keeps the high word, shifts it right by 3 and subtracts
            // the sign bit, which divides the word by 48 rounding toward zero. The negated
            // quotient plus 0xC00 goes to +44, so 12288 yields 3072 - 256 = 2816.
            c.V0 = 0x2AAA0000u;
            c.V1 = ram.ReadU32(c.S0 - 22);
            c.V0 = c.V0 | 0xAAABu;
            var product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.S3 = c.S3 - 64u;
            c.S2 = c.S2 - 1u;
            c.V0 = (uint)(((int)c.A0) >> 6);
            c.V0 = 0u - c.V0;
            c.V1 = (uint)(((int)c.V1) >> 31);
            ram.WriteU32(c.S0 - 10, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)(((int)c.V0) >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 0xC00u;
            ram.WriteU32(c.S0 - 6, c.V0);
            c.RA = 2149394376u;
            // Record +32 and +34 both get a random 7..14, and +34 is the reload value for the +32
            // countdown. Bytes +4, +5 and +6 become 0x80, 0 and 0x10, +50 becomes 2, and +38 takes
            // the entity's +36.
            Random_rno4(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 + 7u;
            ram.WriteU16(c.S0 - 16, (ushort)(c.V0));
            ram.WriteU16(c.S0 - 18, (ushort)(c.V0));
            c.V0 = 0x80u;
            ram.WriteU8(c.S0 - 46, (byte)(c.V0));
            c.V0 = 0x10u;
            ram.WriteU8(c.S0 - 44, (byte)(c.V0));
            ram.WriteU8(c.S0 - 45, (byte)(0));
            c.V1 = ram.ReadU16(c.S1 + 36);
            c.V0 = 2;
            ram.WriteU16(c.S0 + 0, (ushort)(c.V0));
            // The last pass breaks after storing +38 and does not advance S0. Earlier passes move
            // S0 on by 52 bytes.
            if (c.S2 == 0u) {
                ram.WriteU16(c.S0 - 12, (ushort)(c.V1));
                break;
            }
            ram.WriteU16(c.S0 - 12, (ushort)(c.V1));
            c.S0 = c.S0 + 52u;
        }
        // After the loop, the entity's +8 and +128 get opposite signs: -0x14000 with +0x200 when
        // S4 is 0, or +0x14000 with -0x200 otherwise. +12 is cleared. The update path adds +128 to
        // +8 on frames where that branch runs.
        if (c.S4 == 0u) {
            c.V0 = 0x10000u;
            c.V0 = 0xFFFE0000u;
            c.V0 = c.V0 | 0xC000u;
            ram.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 0x200u;
        } else {
            c.V0 = 0x10000u;
            c.V0 = c.V0 | 0x4000u;
            ram.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 0xFFFFFE00u;
        }
        ram.WriteU32(c.S1 + 128, c.V0);
        ram.WriteU32(c.S1 + 12, 0u);
        goto L_Return;
        L_Update:
        c.V0 = ram.ReadU16(c.S1 + 124);
        c.V0 = c.V0 - 1u;
        ram.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = c.V0 & 0xFFFFu;
        if (c.V0 != 0u) {
            goto L_Animate;
        }
        L_Destroy:
        c.A0 = c.S1;
        c.RA = 2149394528u;
        DestroyEntity_rno4(c, m);
        goto L_Return;
        L_Animate:
        c.V0 = ram.ReadU16(c.S1 + 60);
        if (c.V0 == 0u) {
            c.V1 = 0x2000000u;
        } else {
            c.V1 = 0x2000000u;
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = ram.ReadU32(c.S1 + 8);
                c.V1 = ram.ReadU32(c.S1 + 128);
                c.S0 = ram.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + c.V1;
                ram.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149394600u;
                Dispatcher.Call(c, m, 2149374384u);
                c.V0 = ram.ReadU16(c.S1 + 2);
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.S0 = 0u - c.V1;
                }
                // While +124 is 17 or more, the change is added to +126, and bytes +70 and +71
                // become +126 / 2 and +126 / 4 + 8, so +126 = 40 gives 20 and 18. Once +124 drops
                // below 17, +60 is cleared.
                c.V0 = ram.ReadU16(c.S1 + 124);
                c.V0 = (uint)(c.V0 < 0x11u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = ram.ReadU16(c.S1 + 126);
                    c.V0 = c.S0 + c.V0;
                    ram.WriteU16(c.S1 + 126, (ushort)(c.V0));
                    c.V0 = ram.ReadU16(c.S1 + 126);
                    c.V1 = ram.ReadU16(c.S1 + 126);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8u;
                    ram.WriteU8(c.S1 + 70, (byte)(c.V0));
                    ram.WriteU8(c.S1 + 71, (byte)(c.V1));
                } else {
                    ram.WriteU16(c.S1 + 60, (ushort)(0));
                }
                // A nonzero byte at +72 sets the global flag pair as in the orb. It also calls
                // through a table pointer with A0 = 0x3C and A1 = 4, and doubles the 8 to 16 when
                // that call returns nonzero. A global counter word is incremented whether or not
                // the flag was already set.
                c.V0 = ram.ReadU8(c.S1 + 72);
                if (c.V0 == 0u) {
                    goto L_Particles;
                }
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12150;
                c.V0 = ram.ReadU16(c.V1);
                if (c.V0 != 0u) {
                    c.A0 = 0x3Cu;
                } else {
                    c.A0 = 0x3Cu;
                    c.V0 = 1;
                    ram.WriteU16(c.V1, (ushort)(c.V0));
                    c.V1 = 2147745792u;
                    c.V1 = ram.ReadU32(c.V1 - 14236);
                    c.V0 = 8;
                    c.At = 2147942400u;
                    ram.WriteU16(c.At + 12152, (ushort)(c.V0));
                    c.A1 = 4;
                    c.RA = 2149394776u;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0u) {
                        c.V0 = 2147942400u;
                        c.V0 = ram.ReadU16(c.V0 + 12152);
                        c.V0 = c.V0 << 1;
                        c.At = 2147942400u;
                        ram.WriteU16(c.At + 12152, (ushort)(c.V0));
                    }
                }
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12080;
                c.V0 = ram.ReadU32(c.V1);
                c.V0 = c.V0 + 1u;
                ram.WriteU32(c.V1, c.V0);
            }
            // +60 is cleared here whenever it was set, except on the path that jumps to
            // L_Particles because +72 is zero.
            ram.WriteU16(c.S1 + 60, (ushort)(0));
        }
        L_Particles:
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28684;
        c.V1 = ram.ReadU32(c.S1 + 100);
        c.S2 = 0xCu;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU16(c.A2 - 24);
            c.V1 = ram.ReadU16(c.A2 - 22);
            c.A0 = ram.ReadU32(c.A2 + 8);
            c.A1 = ram.ReadU32(c.A2 + 12);
            ram.WriteU16(c.A2 - 14, (ushort)(c.V0));
            // Record +40 and +44 are added into +24 and +28, and the new +24 and +28 are then
            // added into +16 and +20, a two-stage accumulation. +8 and +10 are written back
            // unchanged.
            c.V0 = ram.ReadU32(c.A2 - 8);
            ram.WriteU16(c.A2 - 10, (ushort)(c.V1));
            c.V1 = ram.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.A2 - 8, c.V0);
            c.V0 = ram.ReadU32(c.A2 - 16);
            c.A0 = ram.ReadU32(c.A2 - 8);
            c.V1 = c.V1 + c.A1;
            ram.WriteU32(c.A2 - 4, c.V1);
            c.V1 = ram.ReadU32(c.A2 - 12);
            c.A1 = ram.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.A2 - 16, c.V0);
            c.A0 = ram.ReadU16(c.A2 - 14);
            c.V0 = ram.ReadU16(c.A2);
            c.V1 = c.V1 + c.A1;
            ram.WriteU32(c.A2 - 12, c.V1);
            c.V1 = ram.ReadU16(c.A2 - 10);
            // The countdown at +32 drops by 1. At 0, if byte +12 is nonzero, bytes +12 and +13
            // each drop by 1, +8 and +10 gain 1 when the new +12 is even, and +32 reloads from
            // +34. With +12 starting at 4, the expiries leave 3, 2, 1 and 0, bumping +8 and +10 on
            // the second and fourth. Once +12 is 0, the countdown is not reloaded.
            c.V0 = c.V0 - 1u;
            ram.WriteU16(c.A2 + 0, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            ram.WriteU16(c.A2 - 24, (ushort)(c.A0));
            if (c.V0 != 0u) {
                ram.WriteU16(c.A2 - 22, (ushort)(c.V1));
            } else {
                ram.WriteU16(c.A2 - 22, (ushort)(c.V1));
                c.V0 = ram.ReadU8(c.A2 - 20);
                if (c.V0 != 0u) {
                    c.V0 = ram.ReadU8(c.A2 - 19);
                    c.V1 = ram.ReadU8(c.A2 - 20);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 + 0xFFu;
                    ram.WriteU8(c.A2 - 20, (byte)(c.V1));
                    c.V1 = c.V1 & 1u;
                    if (c.V1 != 0u) {
                        ram.WriteU8(c.A2 - 19, (byte)(c.V0));
                    } else {
                        ram.WriteU8(c.A2 - 19, (byte)(c.V0));
                        c.V0 = ram.ReadU16(c.A2 - 24);
                        c.V1 = ram.ReadU16(c.A2 - 22);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        ram.WriteU16(c.A2 - 24, (ushort)(c.V0));
                        ram.WriteU16(c.A2 - 22, (ushort)(c.V1));
                    }
                    c.V0 = ram.ReadU16(c.A2 + 2);
                    ram.WriteU16(c.A2 + 0, (ushort)(c.V0));
                }
            }
            c.S2 = c.S2 - 1u;
            if (c.S2 == 0u) {
                break;
            }
            c.A2 = c.A2 + 52u;
        }
        c.A2 = c.A2 + 52u;
        L_Return:
        c.RA = ram.ReadU32(c.SP + 36);
        c.S4 = ram.ReadU32(c.SP + 32);
        c.S3 = ram.ReadU32(c.SP + 28);
        c.S2 = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Each call finds a 20-byte row of a fixed table by the halfword at +48; index 3 starts 60
    /// bytes in. The row's word at +16 goes to RNO4_AnimateEntity, with the entity in A1. When the
    /// step at +44 is 0, the routine first runs RNO4_InitializeEntity and copies the row into the
    /// entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_EntityRoomForeground(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP = c.SP - 32;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 24, c.RA);
        ram.WriteU32(c.SP + 20, c.S1);
        c.V1 = ram.ReadU16(c.S0 + 48);
        c.A0 = ram.ReadU16(c.S0 + 44);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 8600;
        if (c.A0 != 0u) {
            c.S1 = c.V0 + c.V1;
        } else {
            c.S1 = c.V0 + c.V1;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2864;
            c.RA = 2149395196u;
            RNO4_InitializeEntity(c, m);
            // Row halfwords +0, +2, +4 and +6 go to entity +84, +36, +90 and +22. The low bytes of
            // row +8 and +10 go to bytes +25 and +24. The word at row +12 replaces entity +52 only
            // when it is nonzero, so a zero leaves the existing value.
            c.V0 = ram.ReadU16(c.S1);
            ram.WriteU16(c.S0 + 84, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S1 + 2);
            ram.WriteU16(c.S0 + 36, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S1 + 4);
            ram.WriteU16(c.S0 + 90, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S1 + 6);
            ram.WriteU16(c.S0 + 22, (ushort)(c.V0));
            c.V0 = ram.ReadU8(c.S1 + 8);
            ram.WriteU8(c.S0 + 25, (byte)(c.V0));
            c.V0 = ram.ReadU8(c.S1 + 10);
            ram.WriteU8(c.S0 + 24, (byte)(c.V0));
            c.V0 = ram.ReadU32(c.S1 + 12);
            if (c.V0 != 0u) {
                ram.WriteU32(c.S0 + 52, c.V0);
            }
            // Indices 5 and up also get +30 = 0x800 and bit 4 set in byte +25. This happens after
            // the row copy, so the bit is kept.
            c.V0 = ram.ReadU16(c.S0 + 48);
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V1 = 0x800u;
            } else {
                c.V1 = 0x800u;
                c.V0 = ram.ReadU8(c.S0 + 25);
                ram.WriteU16(c.S0 + 30, (ushort)(c.V1));
                c.V0 = c.V0 | 4u;
                ram.WriteU8(c.S0 + 25, (byte)(c.V0));
            }
        }
        c.A0 = ram.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 2149395336u;
        RNO4_AnimateEntity(c, m);
        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
