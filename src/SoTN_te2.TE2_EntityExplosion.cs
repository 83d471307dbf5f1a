/*
 * Three update routines each take a guest-memory entity record whose address arrives in A0 and is
 * kept in S0 for the whole call. Each branches on the halfword at entity+0x2C: zero runs a setup
 * path that calls TE2_InitializeEntity and seeds fields from entity+0x30 and from tables near
 * 0x80180000, while nonzero runs the per-call update. Each builds a stack frame in guest memory
 * for RA and the S registers it uses, and restores them at a shared exit label.
 * TE2_EntityEquipItemDrop is a step machine chosen through a word table at 0x801C0E78. Its later
 * steps also keep a second record at 0x80086A9C plus 52 times the index stored in entity+0x64.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te2 {
    /// <summary>
    /// On update calls it adds the word at +0x0C into the word at +0x04 and animates from a table
    /// indexed by +0x30. On setup it splits +0x30 into its flag bits, its high byte and its low
    /// nibble.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityExplosion(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        // 0xFFFFFFE8 wraps to -24, so this reserves 0x18 bytes for saved S0 and RA; the matching
        // +0x18 at the exit releases them.
        c.SP = (c.SP + 0xFFFFFFE8);
        ram.WriteU32(c.SP+0x00000010, c.S0);
        // A0 is overwritten as an argument for later calls, so the entity address is kept in S0,
        // whose caller value was saved just above.
        c.S0 = c.A0;
        ram.WriteU32(c.SP+0x00000014, c.RA);
        c.V0 = ram.ReadU16(c.S0+0x0000002C);
        // A zero step at +0x2C means the entity has not been set up yet, so control goes to the
        // setup path instead.
        if (c.V0 == 0) goto block_3;
        c.V0 = ram.ReadU32(c.S0+0x00000004);
        c.A0 = ram.ReadU32(c.S0+0x0000000C);
        c.V1 = ram.ReadU16(c.S0+0x00000030);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 2;
        ram.WriteU32(c.S0+0x00000004, c.V0);
        // The index is (+0x30)*4 into the word table at 0x80181648; for example a value of 3 reads
        // the word at 0x80181654. The setup path has already cut +0x30 to 0–15.
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.A0 = ram.ReadU32(c.At+0x00001648);
        c.A1 = c.S0;
        c.RA = 0x801C830C;
        TE2_AnimateEntity(c, m);
        // A zero result from TE2_AnimateEntity sends the entity to TE2_DestroyEntity; any other
        // result keeps it alive.
        if (c.V0 != 0) goto block_2;
        c.A0 = c.S0;
        c.RA = 0x801C831C;
        TE2_DestroyEntity(c, m);
        goto block_2;
        block_3:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x000008EC;
        c.RA = 0x801C8264;
        TE2_InitializeEntity(c, m);
        c.V0 = 0x00000002;
        ram.WriteU16(c.S0+0x00000054, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0+0x00000030);
        c.V1 = 0x00000030;
        ram.WriteU16(c.S0+0x00000050, (ushort)0x0000);
        ram.WriteU16(c.S0+0x00000052, (ushort)0x0000);
        // Bits 4–7 of +0x30 pick between two setups. With 0x0123 the 0x20 bit is set, so +0x16
        // becomes 0x8195 and +0x18 ends at 0x10, the earlier 0x30 being overwritten. With 0x0103
        // only 0x30 is stored.
        c.V0 = c.V0 & 0x000000F0;
        if (c.V0 == 0) goto block_7;
        ram.WriteU8(c.S0+0x00000018, (byte)c.V1);
        c.V0 = 0x00008195;
        ram.WriteU16(c.S0+0x00000016, (ushort)c.V0);
        c.V0 = 0x00000010;
        ram.WriteU8(c.S0+0x00000018, (byte)c.V0);
        goto block_8;
        block_7:
        ram.WriteU8(c.S0+0x00000018, (byte)c.V1);
        block_8:
        c.V0 = ram.ReadU16(c.S0+0x00000030);
        c.V0 = c.V0 & 0x0000FF00;
        if (c.V0 == 0) goto block_10;
        c.V0 = c.V0 >> 8;
        ram.WriteU16(c.S0+0x00000024, (ushort)c.V0);
        goto block_11;
        block_10:
        c.V0 = c.V0 >> 8;
        block_11:
        c.V0 = ram.ReadU16(c.S0+0x00000030);
        c.V0 = c.V0 & 0x0000000F;
        ram.WriteU16(c.S0+0x00000030, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0+0x00000030);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        // The per-variant word from 0x8018159C becomes +0x0C, the amount the update path adds into
        // +0x04 on every call.
        c.V0 = ram.ReadU32(c.At+0x0000159C);
        ram.WriteU32(c.S0+0x0000000C, c.V0);
        block_2:
        c.RA = ram.ReadU32(c.SP+0x00000014);
        c.S0 = ram.ReadU32(c.SP+0x00000010);
        c.SP = (c.SP + 0x00000018);
    }

    /// <summary>
    /// On update calls the signed halfword at +0x06 decides the outcome: 240 or less, negatives
    /// included, runs TE2_FallEntity then func_801C610C, and 241 or more destroys the entity. Setup
    /// reads sign-extended halfword pairs from 0x8018165C/0x8018165E at index byte +0x80 times 4,
    /// and stores them into +0x08 and +0x0C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_Unreferenced_MAD_ST0_func(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.SP = (c.SP + 0xFFFFFFE8);
        ram.WriteU32(c.SP+0x00000010, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP+0x00000014, c.RA);
        c.V0 = ram.ReadU16(c.S0+0x0000002C);
        if (c.V0 == 0) goto block_8;
        c.V0 = (uint)(short)ram.ReadU16(c.S0+0x00000006);
        c.V0 = ((int)c.V0 < 241) ? 1u : 0u;
        if (c.V0 != 0) goto block_10;
        c.RA = 0x801C836C;
        TE2_DestroyEntity(c, m);
        goto block_11;
        block_10:
        c.RA = 0x801C837C;
        TE2_FallEntity(c, m);
        c.RA = 0x801C8384;
        func_801C610C(c, m);
        block_11:
        goto block_12;
        block_8:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x000008D4;
        c.RA = 0x801C839C;
        TE2_InitializeEntity(c, m);
        c.V0 = ram.ReadU8(c.S0+0x00000080);
        c.V1 = ram.ReadU8(c.S0+0x0000007C);
        c.V0 = c.V0 << 2;
        // The byte at +0x7C is copied into the halfword at +0x56.
        ram.WriteU16(c.S0+0x00000056, (ushort)c.V1);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V1 = (uint)(short)ram.ReadU16(c.At+0x0000165C);
        c.V0 = ram.ReadU8(c.S0+0x00000080);
        c.V0 = c.V0 << 2;
        ram.WriteU32(c.S0+0x00000008, c.V1);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = (uint)(short)ram.ReadU16(c.At+0x0000165E);
        c.V1 = ram.ReadU16(c.S0+0x00000030);
        // Both branches store the same +0x0C value. A nonzero +0x30 also decrements +0x24 by one,
        // which wraps 0 to 0xFFFF as a halfword.
        if (c.V1 == 0) goto block_15;
        ram.WriteU32(c.S0+0x0000000C, c.V0);
        c.V0 = ram.ReadU16(c.S0+0x00000024);
        c.V0 = c.V0 - 1;
        ram.WriteU16(c.S0+0x00000024, (ushort)c.V0);
        goto block_16;
        block_15:
        ram.WriteU32(c.S0+0x0000000C, c.V0);
        block_16:
        block_12:
        c.RA = ram.ReadU32(c.SP+0x00000014);
        c.S0 = ram.ReadU32(c.SP+0x00000010);
        c.SP = (c.SP + 0x00000018);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityEquipItemDrop(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        // The 0x58-byte frame holds RA and S0–S5. SP+0x10 onward is a result buffer filled by the
        // probe call through the pointer at 0x8003C6B8.
        c.SP = (c.SP + 0xFFFFFFA8);
        ram.WriteU32(c.SP+0x00000038, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP+0x00000050, c.RA);
        ram.WriteU32(c.SP+0x0000004C, c.S5);
        ram.WriteU32(c.SP+0x00000048, c.S4);
        ram.WriteU32(c.SP+0x00000044, c.S3);
        ram.WriteU32(c.SP+0x00000040, c.S2);
        ram.WriteU32(c.SP+0x0000003C, c.S1);
        c.V0 = ram.ReadU16(c.S0+0x00000030);
        c.V1 = ram.ReadU16(c.S0+0x0000002C);
        if (c.V1 != 0) goto block_3;
        // S2 is the index from +0x30 with bit 15 cleared. Bit 15 itself is tested only in the
        // falling step.
        c.S2 = c.V0 & 0x00007FFF;
        goto block_9;
        block_3:
        c.S2 = c.V0 & 0x00007FFF;
        // For steps 1–4, a nonzero byte at +0x48 forces the step to 5 and re-reads it. For
        // example, step 3 with +0x48 = 1 runs step 5 this same call.
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        if (c.V0 != 0) goto block_6;
        c.V0 = (c.V1 < 6) ? 1u : 0u;
        goto block_8;
        block_6:
        c.V0 = (c.V1 < 6) ? 1u : 0u;
        c.V0 = ram.ReadU8(c.S0+0x00000048);
        if (c.V0 != 0) goto block_7;
        c.V0 = 0x00000005;
        goto block_9;
        block_7:
        c.V0 = 0x00000005;
        ram.WriteU16(c.S0+0x0000002C, (ushort)c.V0);
        c.V1 = ram.ReadU16(c.S0+0x0000002C);
        block_9:
        c.V0 = (c.V1 < 6) ? 1u : 0u;
        block_8:
        if (c.V0 != 0) goto block_11;
        c.V0 = c.V1 << 2;
        goto block_14;
        block_11:
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU32(c.At+0x00000E78);
        switch (c.V0) {
            case 0x801C848C: goto L_TE2_EntityEquipItemDrop_Init_0;
            case 0x801C84A4: goto L_TE2_EntityEquipItemDrop_Idle_0;
            case 0x801C8680: goto L_TE2_EntityEquipItemDrop_Rising_0;
            case 0x801C8764: goto L_TE2_EntityEquipItemDrop_Falling_0;
            case 0x801C87B0: goto L_TE2_EntityEquipItemDrop_Blink_0;
            case 0x801C8820: goto L_TE2_EntityEquipItemDrop_Collect_0;
            default:
                // A table word that matches no known label is handed to Dispatcher.Call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
        L_TE2_EntityEquipItemDrop_Init_0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x000008E0;
        c.RA = 0x801C849C;
        TE2_InitializeEntity(c, m);
        // Clearing +0x7C keeps the shared tail's countdown from changing the color bytes until the
        // pickup step sets it.
        ram.WriteU16(c.S0+0x0000007C, (ushort)0x0000);
        goto block_14;
        L_TE2_EntityEquipItemDrop_Idle_0:
        c.A2 = c.SP + 0x00000010;
        c.A0 = (uint)(short)ram.ReadU16(c.S0+0x00000002);
        c.A1 = (uint)(short)ram.ReadU16(c.S0+0x00000006);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0+0xFFFFC6B8);
        c.A3 = 0x00000000;
        c.RA = 0x801C84C4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP+0x00000010);
        c.V0 = c.V0 & 0x00000007;
        if (c.V0 == 0) goto block_17;
        c.S1 = 0x00000000;
        goto block_16;
        block_17:
        c.S1 = 0x00000000;
        // S5 = 0x801E0000 - 0x103C = 0x801DEFC4, a 32-entry halfword array. The loop finds the
        // first zero entry, and the shift left 16 then arithmetic right 15 turns the index into a
        // byte offset of index*2.
        c.S5 = 0x801E0000;
        c.S5 = c.S5 - 0x0000103C;
        c.V0 = c.S1 << 16;
        block_18:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.S5;
        c.V0 = ram.ReadU16(c.V0+0x00000000);
        if (c.V0 != 0) goto block_21;
        c.V0 = c.S1 + 1;
        goto block_23;
        block_21:
        c.V0 = c.S1 + 1;
        c.S1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0 < 32)) ? 1u : 0u;
        if (c.V0 == 0) goto block_24;
        c.V0 = c.S1 << 16;
        goto block_18;
        block_24:
        c.V0 = c.S1 << 16;
        block_23:
        c.V0 = c.S1 << 16;
        // When all 32 entries are nonzero, S4 is 32, so the entity is destroyed without taking a
        // slot.
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.S4 < 32) ? 1u : 0u;
        if (c.V0 != 0) goto block_26;
        c.A0 = 0x00000004;
        goto block_28;
        block_26:
        c.A0 = 0x00000004;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0+0xFFFFC6B4);
        c.A1 = 0x00000001;
        c.RA = 0x801C853C;
        // The call through 0x8003C6B4 with A0 = 4 and A1 = 1 returns a value that is sign-extended
        // to 16 bits. A result of -1 destroys the entity.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.S3 == c.V0) goto block_27;
        c.V1 = 0x00800000;
        goto block_29;
        block_27:
        c.V1 = 0x00800000;
        block_28:
        c.A0 = c.S0;
        c.RA = 0x801C8558;
        TE2_DestroyEntity(c, m);
        goto block_55;
        block_29:
        c.V0 = ram.ReadU32(c.S0+0x00000034);
        ram.WriteU32(c.S0+0x00000064, c.S3);
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S0+0x00000034, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x000001E0;
        ram.WriteU16(c.V0+0x00000000, (ushort)c.V1);
        // Indices below 173 use the table at the pointer 0x8003C72C with 52-byte entries: (3x*4 +
        // x)*4 = 52x, so 10 gives 520. Larger indices subtract 173 and use 0x8003C730 with 32-byte
        // entries, so 180 gives 224.
        c.V1 = c.S2 & 0x0000FFFF;
        c.V0 = (c.V1 < 173) ? 1u : 0u;
        if (c.V0 != 0) goto block_31;
        c.V0 = c.V1 << 1;
        goto block_32;
        block_31:
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80040000;
        c.V1 = ram.ReadU32(c.V1+0xFFFFC72C);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.A0 = ram.ReadU16(c.V0+0x0000002C);
        c.A1 = ram.ReadU16(c.V0+0x0000002E);
        goto block_33;
        block_32:
        c.S2 = c.S2 - 0x000000AD;
        c.V0 = c.S2 & 0x0000FFFF;
        c.V1 = 0x80040000;
        c.V1 = ram.ReadU32(c.V1+0xFFFFC730);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = ram.ReadU16(c.V0+0x00000018);
        c.A1 = ram.ReadU16(c.V0+0x0000001A);
        block_33:
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0+0xFFFFC728);
        c.A2 = c.S4;
        c.RA = 0x801C85F0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // A3 = 0x80086A9C + S3*52, using the same shift-and-add pattern as the item table.
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x00006A9C;
        c.A3 = c.V0 + c.V1;
        // The slot picks a grid cell: (slot&7)*16 for one axis and (slot&0x18)*2 for the other.
        // Slot 11 gives 0x31/0x3F and 0x91/0x9F.
        c.V1 = c.S1;
        c.A0 = c.V1 & 0x00000007;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 0x00000001;
        c.A0 = c.A0 | 0x0000000F;
        c.V1 = c.V1 & 0x00000018;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 0x00000081;
        c.V1 = c.V1 | 0x0000008F;
        c.V0 = 0x0000001A;
        ram.WriteU16(c.A3+0x0000001A, (ushort)c.V0);
        c.V0 = c.S1 + 0x000001D0;
        ram.WriteU8(c.A3+0x00000031, (byte)c.V1);
        ram.WriteU8(c.A3+0x00000025, (byte)c.V1);
        c.V1 = 0x00000080;
        ram.WriteU16(c.A3+0x0000000E, (ushort)c.V0);
        c.V0 = 0x00000006;
        ram.WriteU8(c.A3+0x00000024, (byte)c.A1);
        ram.WriteU8(c.A3+0x0000000C, (byte)c.A1);
        ram.WriteU8(c.A3+0x00000030, (byte)c.A0);
        ram.WriteU8(c.A3+0x00000018, (byte)c.A0);
        ram.WriteU8(c.A3+0x00000019, (byte)c.A2);
        ram.WriteU8(c.A3+0x0000000D, (byte)c.A2);
        ram.WriteU16(c.A3+0x00000026, (ushort)c.V1);
        ram.WriteU16(c.A3+0x00000032, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0+0x0000002C);
        // +0x7C = 0x80 starts the 128-call countdown that the shared tail uses to alternate the
        // color bytes.
        ram.WriteU16(c.S0+0x0000007C, (ushort)c.V1);
        goto block_47;
        L_TE2_EntityEquipItemDrop_Rising_0:
        c.V0 = ram.ReadU32(c.S0+0x00000008);
        // Only while the word at +0x08 is negative is there a probe 7 below +0x06. A hit in bits 0
        // or 2 clears +0x0C.
        if ((int)c.V0 < 0) goto block_36;
        c.A2 = c.SP + 0x00000010;
        goto block_37;
        block_36:
        c.A2 = c.SP + 0x00000010;
        c.A3 = 0x00000000;
        c.A0 = (uint)(short)ram.ReadU16(c.S0+0x00000002);
        c.A1 = (uint)(short)ram.ReadU16(c.S0+0x00000006);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0+0xFFFFC6B8);
        c.A1 = c.A1 - 0x00000007;
        c.RA = 0x801C86B0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP+0x00000010);
        c.V0 = c.V0 & 0x00000005;
        if (c.V0 == 0) goto block_38;
        ram.WriteU32(c.S0+0x0000000C, 0x00000000);
        block_38:
        block_37:
        c.RA = 0x801C86D0;
        func_801C610C(c, m);
        c.A2 = c.SP + 0x00000010;
        c.A3 = 0x00000000;
        c.A0 = (uint)(short)ram.ReadU16(c.S0+0x00000002);
        c.A1 = (uint)(short)ram.ReadU16(c.S0+0x00000006);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0+0xFFFFC6B8);
        c.A1 = c.A1 + 0x00000007;
        c.RA = 0x801C86F4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP+0x00000010);
        c.V0 = c.V0 & 0x00000005;
        // A hit from the probe 7 above +0x06 while +0x0C is positive stops motion. It then sets
        // +0x80 = 0xF0, adds the buffer halfword at SP+0x28 to +0x06, and advances the step;
        // otherwise TE2_FallEntity runs.
        if (c.V0 == 0) goto block_40;
        c.V0 = ram.ReadU32(c.S0+0x0000000C);
        if ((int)c.V0 > 0) goto block_42;
        c.V0 = 0x000000F0;
        goto block_40;
        block_42:
        c.V0 = 0x000000F0;
        ram.WriteU32(c.S0+0x00000008, 0x00000000);
        ram.WriteU32(c.S0+0x0000000C, 0x00000000);
        c.A0 = ram.ReadU16(c.SP+0x00000028);
        c.V1 = ram.ReadU16(c.S0+0x0000002C);
        ram.WriteU8(c.S0+0x00000080, (byte)c.V0);
        c.V0 = ram.ReadU16(c.S0+0x00000006);
        c.V1 = c.V1 + 0x00000001;
        c.V0 = c.V0 + c.A0;
        ram.WriteU16(c.S0+0x00000006, (ushort)c.V0);
        ram.WriteU16(c.S0+0x0000002C, (ushort)c.V1);
        goto block_43;
        block_40:
        c.RA = 0x801C874C;
        TE2_FallEntity(c, m);
        block_43:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x00001594;
        c.A1 = 0x00000002;
        c.RA = 0x801C875C;
        TE2_CheckFieldCollision(c, m);
        goto block_14;
        L_TE2_EntityEquipItemDrop_Falling_0:
        c.A0 = 0x00000001;
        c.RA = 0x801C876C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C74EC);
        // While bit 15 of +0x30 is set the countdown is frozen. Otherwise +0x80 counts down from
        // 0xF0, so 240 calls pass before it reloads with 0x50 and advances the step.
        c.V0 = ram.ReadU16(c.S0+0x00000030);
        c.V0 = c.V0 & 0x00008000;
        if (c.V0 != 0) goto block_14;
        c.V0 = ram.ReadU8(c.S0+0x00000080);
        c.V0 = c.V0 - 0x00000001;
        ram.WriteU8(c.S0+0x00000080, (byte)c.V0);
        c.V0 = c.V0 & 0x000000FF;
        if (c.V0 == 0) goto block_46;
        c.V1 = 0x00000050;
        goto block_14;
        block_46:
        c.V1 = 0x00000050;
        c.V0 = ram.ReadU16(c.S0+0x0000002C);
        ram.WriteU8(c.S0+0x00000080, (byte)c.V1);
        block_47:
        c.V0 = c.V0 + 0x00000001;
        ram.WriteU16(c.S0+0x0000002C, (ushort)c.V0);
        goto block_14;
        L_TE2_EntityEquipItemDrop_Blink_0:
        c.A0 = 0x00000001;
        c.RA = 0x801C87B8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C74EC);
        // Adding 0xFF to the byte is a decrement. At zero the entity is destroyed, and until then
        // bit 1 of the count chooses 8 or 2 for +0x32 of the record, flipping every two calls.
        c.V0 = ram.ReadU8(c.S0+0x00000080);
        c.A0 = c.V0 + 0x000000FF;
        c.V0 = c.A0;
        ram.WriteU8(c.S0+0x00000080, (byte)c.V0);
        c.V0 = c.V0 & 0x000000FF;
        if (c.V0 == 0) goto block_16;
        c.V1 = ram.ReadU32(c.S0+0x00000064);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x00006A9C;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 0x00000002;
        if (c.V0 == 0) goto block_52;
        c.V0 = 0x00000008;
        ram.WriteU16(c.A3+0x00000032, (ushort)c.V0);
        goto block_14;
        block_52:
        c.V0 = 0x00000008;
        c.V0 = 0x00000002;
        ram.WriteU16(c.A3+0x00000032, (ushort)c.V0);
        goto block_14;
        L_TE2_EntityEquipItemDrop_Collect_0:
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 0x00006EC0;
        // A nonzero word at 0x80096EC0 causes a call through 0x8003C6B0 with the word at
        // 0x80096EC4. The word is then cleared, so this happens once.
        c.V0 = ram.ReadU32(c.S1+0x00000000);
        if (c.V0 == 0) goto block_62;
        c.A0 = 0x80090000;
        c.A0 = ram.ReadU32(c.A0+0x00006EC4);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0+0xFFFFC6B0);
        c.RA = 0x801C8854;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        ram.WriteU32(c.S1+0x00000000, 0x00000000);
        block_62:
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0+0xFFFFC6D8);
        c.A0 = 0x00000672;
        c.RA = 0x801C886C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The item entry lookup repeats the spawn-time split, with A1 = 0 for indices below 173
        // and 2 above. The entry's first word goes to TE2_BottomCornerText with A1 = 1.
        c.A0 = c.S2 & 0x0000FFFF;
        c.V0 = (c.A0 < 173) ? 1u : 0u;
        if (c.V0 != 0) goto block_63;
        c.V0 = c.A0 << 1;
        goto block_64;
        block_63:
        c.V0 = c.A0 << 1;
        c.A1 = 0x00000000;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V1 = 0x80040000;
        c.V1 = ram.ReadU32(c.V1+0xFFFFC72C);
        c.V0 = c.V0 << 2;
        goto block_65;
        block_64:
        c.S2 = c.S2 - 0x000000AD;
        c.A0 = c.S2 & 0x0000FFFF;
        c.A1 = 0x00000002;
        c.V1 = 0x80040000;
        c.V1 = ram.ReadU32(c.V1+0xFFFFC730);
        c.V0 = c.A0 << 5;
        block_65:
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80040000;
        c.V1 = ram.ReadU32(c.V1+0xFFFFC748);
        c.S1 = ram.ReadU32(c.V0+0x00000000);
        c.RA = 0x801C88CC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 0x00000001;
        c.RA = 0x801C88D8;
        TE2_BottomCornerText(c, m);
        block_16:
        c.A0 = c.S0;
        c.RA = 0x801C88E0;
        TE2_DestroyEntity(c, m);
        block_14:
        c.V0 = ram.ReadU16(c.S0+0x0000002C);
        c.V0 = (c.V0 < 2) ? 1u : 0u;
        if (c.V0 != 0) goto block_55;
        c.V1 = ram.ReadU32(c.S0+0x00000064);
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x00006A9C;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = ram.ReadU16(c.S0+0x00000002);
        c.A3 = c.V0 + c.A0;
        c.V0 = c.V1 - 0x00000007;
        c.V1 = c.V1 + 0x00000007;
        ram.WriteU16(c.A3+0x00000020, (ushort)c.V0);
        ram.WriteU16(c.A3+0x00000008, (ushort)c.V0);
        ram.WriteU16(c.A3+0x0000002C, (ushort)c.V1);
        ram.WriteU16(c.A3+0x00000014, (ushort)c.V1);
        c.V0 = ram.ReadU16(c.S0+0x00000006);
        c.V1 = c.V0 - 0x00000007;
        c.V0 = c.V0 + 0x00000007;
        ram.WriteU16(c.A3+0x00000016, (ushort)c.V1);
        ram.WriteU16(c.A3+0x0000000A, (ushort)c.V1);
        ram.WriteU16(c.A3+0x0000002E, (ushort)c.V0);
        ram.WriteU16(c.A3+0x00000022, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0+0x0000007C);
        if (c.V0 != 0) goto block_56;
        c.V1 = 0x0000FFFF;
        goto block_55;
        // While +0x7C is nonzero it is decremented, and bit 1 picks 0xFF or 0x80 for twelve bytes
        // of the record. For example, 0x80 becomes 0x7F, whose bit 1 is set, so 0xFF is written.
        block_56:
        c.V1 = 0x0000FFFF;
        c.V0 = ram.ReadU16(c.S0+0x0000007C);
        c.V0 = c.V0 + c.V1;
        ram.WriteU16(c.S0+0x0000007C, (ushort)c.V0);
        c.V0 = c.V0 & 0x00000002;
        if (c.V0 == 0) goto block_59;
        c.V0 = 0x000000FF;
        goto block_60;
        block_59:
        c.V0 = 0x000000FF;
        c.V0 = 0x00000080;
        block_60:
        ram.WriteU8(c.A3+0x0000002A, (byte)c.V0);
        ram.WriteU8(c.A3+0x0000001E, (byte)c.V0);
        ram.WriteU8(c.A3+0x00000012, (byte)c.V0);
        ram.WriteU8(c.A3+0x00000006, (byte)c.V0);
        ram.WriteU8(c.A3+0x00000029, (byte)c.V0);
        ram.WriteU8(c.A3+0x0000001D, (byte)c.V0);
        ram.WriteU8(c.A3+0x00000011, (byte)c.V0);
        ram.WriteU8(c.A3+0x00000005, (byte)c.V0);
        ram.WriteU8(c.A3+0x00000028, (byte)c.V0);
        ram.WriteU8(c.A3+0x0000001C, (byte)c.V0);
        ram.WriteU8(c.A3+0x00000010, (byte)c.V0);
        ram.WriteU8(c.A3+0x00000004, (byte)c.V0);
        // The shared exit restores RA and S0–S5 from the frame and releases its 0x58 bytes.
        block_55:
        c.RA = ram.ReadU32(c.SP+0x00000050);
        c.S5 = ram.ReadU32(c.SP+0x0000004C);
        c.S4 = ram.ReadU32(c.SP+0x00000048);
        c.S3 = ram.ReadU32(c.SP+0x00000044);
        c.S2 = ram.ReadU32(c.SP+0x00000040);
        c.S1 = ram.ReadU32(c.SP+0x0000003C);
        c.S0 = ram.ReadU32(c.SP+0x00000038);
        c.SP = (c.SP + 0x00000058);
    }

}
