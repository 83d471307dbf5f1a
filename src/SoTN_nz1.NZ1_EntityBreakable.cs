/*
 * NZ1_EntityBreakable updates one breakable entity, whose address arrives in A0 and is kept in S1,
 * working only through the shared CpuContext registers and PSMemory. While field 0x2C is zero it
 * first sets the entity up from a descriptor and from per-kind tables indexed by the top four bits
 * of field 0x30; kind 1 also fills a 52-byte record. Every update then runs AnimateEntity_nz1, and
 * once field 0x44 is nonzero it spawns entities and branches by kind through a jump table. That
 * branch ends in ReplaceBreakableWithItemDrop_nz1, or in PreventEntityFromRespawning_nz1 followed
 * by DestroyEntity_nz1. A further group of labelled blocks treats S2 as the entity and steps it
 * through numbered states in field 0x2C with BreakBridge, DropBridgePiece, UnkCollisionFunc3_nz1
 * and PlaySfxPositional_nz1, sharing a bit mask stored at 0x80180EDC.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_nz1 {
    /// <summary>
    /// Registers follow the CpuContext convention. A0 carries the entity address in, and S0–S7 plus
    /// RA are saved in a 0x40-byte stack frame and restored at lbl_Epilogue. Every call passes the
    /// same c and m, so callees read and change the very registers this method keeps using.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NZ1_EntityBreakable(CpuContext c, IMemory m) {
        // AddToStack
        c.SP -= 0x0040;
        // The cast throws InvalidCastException if m is any other IMemory implementation; all reads
        // and writes below go through psm.
        PSMemory psm = (PSMemory)m;
        // S1 is saved before it is overwritten with the entity address, because S1 holds that
        // address for the rest of the main path.
        psm.WriteU32(c.SP + 0x001C, c.S1);
        // move
        c.S1 = c.A0;
        // The saved slots at 0x18–0x38 must match the loads at lbl_Epilogue offset for offset, or
        // callers get back corrupted S registers or a wrong RA.
        psm.WriteU32(c.SP + 0x0038, c.RA);
        psm.WriteU32(c.SP + 0x0034, c.S7);
        psm.WriteU32(c.SP + 0x0030, c.S6);
        psm.WriteU32(c.SP + 0x002C, c.S5);
        psm.WriteU32(c.SP + 0x0028, c.S4);
        psm.WriteU32(c.SP + 0x0024, c.S3);
        psm.WriteU32(c.SP + 0x0020, c.S2);
        psm.WriteU32(c.SP + 0x0018, c.S0);
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S1 + 0x0030);
        // LoadFromStruct_u16
        c.V1 = psm.ReadU16(c.S1 + 0x002C);
        // bnez
        if (c.V1 != 0) {
            // ShiftRightUnsigned
            c.S2 = c.V0 >> 12;
        } else {
            // ShiftRightUnsigned
            c.S2 = c.V0 >> 12;
            // The setup branch runs only while field 0x2C is zero. In both branches the kind in S2
            // is field 0x30 shifted right by 12, so 0x3005 gives kind 3.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x0B28;
            // jal
            c.RA = 0x801A6334;
            // InitializeEntity_nz1 receives the descriptor address 0x80180B28 in A0. The code
            // after it relies on S1 and S2 keeping the entity and the kind across the call.
            InitializeEntity_nz1(c, m);
            // LoadFromSymbol_u16
            c.V0 = 0x80090000;
            // Field 0x24 becomes the halfword at 0x80097408 minus 0x14, truncated to 16 bits; for
            // example 0x80 gives 0x6C.
            c.V0 = psm.ReadU16(c.V0 + 0x7408);
            // AndBy16BitImmediate
            c.A0 = c.S2 & 0xFFFF;
            // SubtractWithoutOverflow
            c.V0 = c.V0 - 0x14;
            // StoreToStruct_u16
            psm.WriteU16(c.S1 + 0x0024, (ushort)c.V0);
            // LoadFromSymbol_u8
            c.At = 0x80180000;
            // A0 is the kind masked to 16 bits. Byte tables use it directly as a one-byte index,
            // so the table at 0x80180EA4 feeds field 0x18 and the table at 0x80180E50 feeds field
            // 0x47.
            c.At = c.At + c.A0;
            c.V0 = psm.ReadU8(c.At + 0x0EA4);
            // StoreToStruct_u8
            psm.WriteU8(c.S1 + 0x0018, (byte)c.V0);
            // LoadFromSymbol_u8
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            // V1 = kind * 2 is computed here so the halfword tables below can be indexed with it.
            c.V0 = psm.ReadU8(c.At + 0x0E50);
            // ShiftLeftLogical32BitImmediate
            c.V1 = c.A0 << 1;
            // StoreToStruct_u8
            psm.WriteU8(c.S1 + 0x0047, (byte)c.V0);
            // AddWithoutOverflow
            c.At = 0x80180000;
            // The halfword tables at 0x80180E7C, 0x80180E90, 0x80180E68 and 0x80180EB0 feed fields
            // 0x54, 0x5A, 0x16 and 0x12. Kind 3 reads byte offset 6 of each.
            c.At = c.At + c.V1;
            // StoreToStruct_u16
            c.V0 = psm.ReadU16(c.At + 0x0E7C);
            psm.WriteU16(c.S1 + 0x0054, (ushort)c.V0);
            // AddWithoutOverflow
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            // StoreToStruct_u16
            c.V0 = psm.ReadU16(c.At + 0x0E90);
            psm.WriteU16(c.S1 + 0x005A, (ushort)c.V0);
            // AddWithoutOverflow
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            // StoreToStruct_u16
            c.V0 = psm.ReadU16(c.At + 0x0E68);
            psm.WriteU16(c.S1 + 0x0016, (ushort)c.V0);
            // AddWithoutOverflow
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            // StoreToStruct_u16
            c.V0 = psm.ReadU16(c.At + 0x0EB0);
            psm.WriteU16(c.S1 + 0x0012, (ushort)c.V0);
            // li
            c.V0 = 0x1;
            // bne
            if (c.A0 != c.V0) {
                // AndBy16BitImmediate
                c.S0 = c.S2 & 0xFFFF;
                // Kinds other than 1 go straight to animation. S0 is set to the kind on both paths
                // because lbl_Animate indexes with S0.
                goto lbl_Animate;
            }
            // AndBy16BitImmediate
            c.S0 = c.S2 & 0xFFFF;
            // li
            c.A0 = 0x4;
            // LoadFromSymbol_u32
            c.V0 = 0x80040000;
            // The routine address comes from 0x8003C7B8 (0x80040000 - 0x3848) and is called with
            // A0 = 4 and A1 = 1. The shift pair below sign-extends its 16-bit result, so 0xFFFF
            // becomes 0xFFFFFFFF (-1).
            c.V0 = psm.ReadU32(c.V0 - 0x3848);
            // li
            c.A1 = 0x1;
            // jal
            c.RA = 0x801A63E4;
            // Dispatcher.Call transfers control to whatever address was loaded into V0, so the
            // callee is chosen by the memory contents rather than fixed here.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // ShiftLeftLogical
            c.V0 = c.V0 << 16;
            // ShiftRightArithmetic
            c.V0 = (uint)((int)c.V0 >> 16);
            // li
            c.V1 = 0xFFFFFFFF;
            // beq
            if (c.V0 == c.V1) {
                // StoreToStruct_u32
                psm.WriteU32(c.S1 + 0x0064, c.V0);
                // A result of -1 is still stored in field 0x64, but the entity then goes directly
                // to lbl_Destroy. This skips animation and PreventEntityFromRespawning_nz1.
                goto lbl_Destroy;
            }
            // StoreToStruct_u32
            psm.WriteU32(c.S1 + 0x0064, c.V0);
            // LoadFromStruct_u32
            c.V1 = psm.ReadU32(c.S1 + 0x0064);
            // ShiftLeftLogical32BitImmediate
            c.V0 = c.V1 << 1;
            // AddWithoutOverflow
            c.V0 = c.V0 + c.V1;
            // ShiftLeftLogical32BitImmediate
            c.V0 = c.V0 << 2;
            // AddWithoutOverflow
            c.V0 = c.V0 + c.V1;
            // ShiftLeftLogical32BitImmediate
            c.V0 = c.V0 << 2;
            // The index i in field 0x64 is scaled to 52i through shifts and adds, ((i*3)*4 + i)*4.
            // For example i = 2 gives 104 (0x68), so A0 points at a 0x34-byte record in the array
            // at 0x80086FEC. Bit 0x800000 of entity field 0x34 is set as well.
            c.V1 = 0x80080000;
            // The record then gets fixed bytes at several offsets, and halfwords derived from
            // entity fields 0x02 and 0x06 written in pairs: x-0x17 and x+0x19, y-0x17 and y+9,
            // with entity field 0x24 at offset 0x26. For example x = 0x100 yields 0xE9 and 0x119.
            c.V1 = c.V1 + 0x6FEC;
            // AddWithoutOverflow
            c.A0 = c.V0 + c.V1;
            // LoadFromStruct_u32
            c.V0 = psm.ReadU32(c.S1 + 0x0034);
            // li
            c.V1 = 0x800000;
            // OrBy32Bit
            c.V0 = c.V0 | c.V1;
            // StoreToStruct_u32
            psm.WriteU32(c.S1 + 0x0034, c.V0);
            // li
            c.V0 = 0x15;
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x001A, (ushort)c.V0);
            // li
            c.V0 = 0xC8;
            // StoreToStruct_u8
            psm.WriteU8(c.A0 + 0x0024, (byte)c.V0);
            // StoreToStruct_u8
            psm.WriteU8(c.A0 + 0x000C, (byte)c.V0);
            // li
            c.V0 = 0xF8;
            // StoreToStruct_u8
            psm.WriteU8(c.A0 + 0x0030, (byte)c.V0);
            // StoreToStruct_u8
            psm.WriteU8(c.A0 + 0x0018, (byte)c.V0);
            // li
            c.V0 = 0x80;
            // StoreToStruct_u8
            psm.WriteU8(c.A0 + 0x0019, (byte)c.V0);
            // StoreToStruct_u8
            psm.WriteU8(c.A0 + 0x000D, (byte)c.V0);
            // li
            c.V0 = 0xA0;
            // StoreToStruct_u8
            psm.WriteU8(c.A0 + 0x0031, (byte)c.V0);
            // StoreToStruct_u8
            psm.WriteU8(c.A0 + 0x0025, (byte)c.V0);
            // LoadFromStruct_u16
            c.V0 = psm.ReadU16(c.S1 + 0x0002);
            // SubtractWithoutOverflow32BitImmediate
            c.V1 = c.V0 - 0x17;
            // AddWithoutOverflow32BitImmediate
            c.V0 = c.V0 + 0x19;
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x0020, (ushort)c.V1);
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x0008, (ushort)c.V1);
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x002C, (ushort)c.V0);
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x0014, (ushort)c.V0);
            // LoadFromStruct_u16
            c.V0 = psm.ReadU16(c.S1 + 0x0006);
            // SubtractWithoutOverflow32BitImmediate
            c.V1 = c.V0 - 0x17;
            // AddWithoutOverflow32BitImmediate
            c.V0 = c.V0 + 0x9;
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x0016, (ushort)c.V1);
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x000A, (ushort)c.V1);
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x002E, (ushort)c.V0);
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x0022, (ushort)c.V0);
            // LoadFromStruct_u16
            c.V1 = psm.ReadU16(c.S1 + 0x0024);
            // li
            c.V0 = 0x73;
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x0032, (ushort)c.V0);
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x0026, (ushort)c.V1);
        }
        // AndBy16BitImmediate
        c.S0 = c.S2 & 0xFFFF;
    // Both setup paths and the ordinary path arrive here with S0 = kind. The word table at
    // 0x80180E28 holds one 4-byte entry per kind, and that entry goes to AnimateEntity_nz1 in A0
    // with the entity in A1.
    lbl_Animate:
        // ShiftLeftLogical32BitImmediate
        c.V0 = c.S0 << 2;
        // AddWithoutOverflow
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        // LoadFromStruct_u32
        c.A0 = psm.ReadU32(c.At + 0x0E28);
        // move
        c.A1 = c.S1;
        // jal
        c.RA = 0x801A64D4;
        // The animation call may change A0, so the kind-1 block below rebuilds the record address
        // from field 0x64 instead of reusing it.
        AnimateEntity_nz1(c, m);
        // li
        c.V0 = 0x1;
        // beq
        if (c.S0 == c.V0) {
            // LoadFromStruct_u32
            c.V1 = psm.ReadU32(c.S1 + 0x0064);
            // The record address is recomputed with the same 52-byte stride, base 0x80086FEC and
            // index in field 0x64 as at setup.
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x6FEC;
            // ShiftLeftLogical32BitImmediate
            c.V0 = c.V1 << 1;
            // AddWithoutOverflow
            c.V0 = c.V0 + c.V1;
            // ShiftLeftLogical32BitImmediate
            c.V0 = c.V0 << 2;
            // AddWithoutOverflow
            c.V0 = c.V0 + c.V1;
            // ShiftLeftLogical32BitImmediate
            c.V0 = c.V0 << 2;
            // LoadFromSymbol_u32
            c.V1 = 0x80040000;
            // Bit 1 of the word at 0x8003C998 chooses the halfword written at record offset 0x0E:
            // 0x228 when the bit is set, 0x229 when it is clear.
            c.V1 = psm.ReadU32(c.V1 - 0x3668);
            // AndBy32BitImmediate
            c.V1 = c.V1 & 0x2;
            // beqz
            if (c.V1 == 0) {
                // AddWithoutOverflow
                c.A0 = c.V0 + c.A0;
            } else {
                // AddWithoutOverflow
                c.A0 = c.V0 + c.A0;
                // li
                c.V0 = 0x228;
                goto lbl_StoreClut;
            }
            // li
            c.V0 = 0x229;
        // Both choices meet here so that a single store writes the selected value.
        lbl_StoreClut:
            // StoreToStruct_u16
            psm.WriteU16(c.A0 + 0x000E, (ushort)c.V0);
        }
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S1 + 0x0044);
        // beqz
        if (c.V0 == 0)
            goto lbl_Epilogue;
        // A zero field 0x44 ends the update here. Otherwise the routine at 0x801B038C is called
        // with A0 = 0x8007D858 and A1 = A0 + 0x1780, and a nonzero V0 is used as a new entity
        // address.
        c.A0 = 0x80080000;
        // SubtractWithoutOverflow32BitImmediate
        c.A0 = c.A0 - 0x27A8;
        // AddWithoutOverflow32BitImmediate
        c.A1 = c.A0 + 0x1780;
        // jal
        c.RA = 0x801A6548;
        // A zero return only skips the spawn; the kind dispatch below still runs.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
        // move
        c.S0 = c.V0;
        // beqz
        if (c.S0 == 0) {
            // li
            c.A0 = 0x2;
        } else {
            // li
            c.A0 = 0x2;
            // move
            c.A1 = c.S0;
            // jal
            c.RA = 0x801A655C;
            // CreateEntityFromCurrentEntity_nz1 gets A0 = 2 and the new entity in A1. The new
            // entity's field 0x30 then takes a byte from the table at 0x80180E5C indexed by kind.
            CreateEntityFromCurrentEntity_nz1(c, m);
            // AndBy16BitImmediate
            c.V0 = c.S2 & 0xFFFF;
            // LoadFromSymbol_u8
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU8(c.At + 0x0E5C);
            // StoreToStruct_u16
            psm.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
        }
        // AddWithoutOverflow32BitImmediate
        c.V1 = c.S2 - 0x1;
        // SetOnLessThanUnsigned32BitImmediate
        c.V0 = (uint)(c.V1 < 0x9 ? 1 : 0);
        // beqz
        if (c.V0 == 0) {
            // ShiftLeftLogical32BitImmediate
            c.V0 = c.V1 << 2;
            // S2 - 1 is compared unsigned, so kind 0 wraps to 0xFFFFFFFF. Kind 0 therefore fails
            // the < 9 test, as do kinds above 9, and both go to lbl_801A6788.
            goto lbl_801A6788;
        }
        // ShiftLeftLogical32BitImmediate
        c.V0 = c.V1 << 2;
        // LoadFromSymbol_u32
        c.At = 0x801A0000;
        // Kinds 1 to 9 read a word at (kind - 1) * 4 from the table at 0x801A58D4; kind 3 reads
        // offset 8.
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU32(c.At + 0x58D4);
        // The loaded word is matched against label addresses, and control jumps to the label with
        // that address.
        switch (c.V0) {
            case 0x801A659C: goto lbl_801A659C;
            case 0x801A65CC: goto lbl_801A65CC;
            case 0x801A66A8: goto lbl_801A66A8;
            case 0x801A66E8: goto lbl_801A66E8;
            case 0x801A672C: goto lbl_801A672C;
            case 0x801A6788: goto lbl_801A6788;
            case 0x801A6CA4: goto lbl_801A6CA4;
            case 0x801A6DC8: goto lbl_801A6DC8;
            case 0x801A6ED0: goto lbl_801A6ED0;
            case 0x801A6F24: goto lbl_801A6F24;
            case 0x801A6FD0: goto lbl_801A6FD0;
            case 0x801A7050: goto lbl_801A7050;
        }
        // CallRegister
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
    // Calls the routine pointed to at 0x8003C7B4 with the record index from field 0x64. It then
    // clears bit 0x800000 of field 0x34 with the mask 0xFF7FFFFF, undoing the bit set during
    // kind-1 setup.
    lbl_801A659C:
        // LoadFromStruct_u32
        c.A0 = psm.ReadU32(c.S1 + 0x0064);
        // LoadFromSymbol_u32
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 0x384C);
        // jal
        c.RA = 0x801A65B4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // li
        c.V1 = 0xFF7F0000;
        // LoadFromStruct_u32
        c.V0 = psm.ReadU32(c.S1 + 0x0034);
        // OrBy32Bit
        c.V1 = c.V1 | 0xFFFF;
        // AndBy32Bit
        c.V0 = c.V0 & c.V1;
        // StoreToStruct_u32
        psm.WriteU32(c.S1 + 0x0034, c.V0);
        // This path skips PreventEntityFromRespawning_nz1 and DestroyEntity_nz1 and goes only to
        // the item drop.
        goto lbl_DropItem;
    // S5 is the pass count: 3 by default, 4 for kind 2. The low bit returned by the routine at
    // 0x801AFE8C goes into field 0x14. S3 starts at field 0x06 minus 0x28.
    lbl_801A65CC:
        // li
        c.S5 = 0x3;
        // jal
        c.RA = 0x801A65D4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AFE8C);
        // AndBy32BitImmediate
        c.V0 = c.V0 & 0x1;
        // LoadFromStruct_u16
        c.V1 = psm.ReadU16(c.S1 + 0x0006);
        // AndBy16BitImmediate
        c.A0 = c.S2 & 0xFFFF;
        // StoreToStruct_u16
        psm.WriteU16(c.S1 + 0x0014, (ushort)c.V0);
        // li
        c.V0 = 0x2;
        // bne
        if (c.A0 != c.V0) {
            // SubtractWithoutOverflow32BitImmediate
            c.S3 = c.V1 - 0x28;
        } else {
            // SubtractWithoutOverflow32BitImmediate
            c.S3 = c.V1 - 0x28;
            // li
            c.S5 = 0x4;
        }
        // S4 walks a halfword table at 0x80180EC8, one entry per pass. For kind 3 it starts 0xA
        // bytes (five entries) further in, so three passes read entries 5 to 7.
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x0EC8;
        // li
        c.V0 = 0x3;
        // bne
        if (c.A0 != c.V0) {
            // move
            c.S2 = 0;
        } else {
            // move
            c.S2 = 0;
            // AddWithoutOverflow32BitImmediate
            c.V1 = c.V1 + 0xA;
        }
        // beqz
        if (c.S5 == 0) {
            // move
            c.S4 = c.V1;
            goto lbl_801A6788;
        }
        // move
        c.S4 = c.V1;
        // S6 and S7 keep both arguments for the routine at 0x801B038C so A0 and A1 can be reloaded
        // before each call, since the calls in the loop change them.
        c.S6 = 0x80080000;
        // SubtractWithoutOverflow32BitImmediate
        c.S6 = c.S6 - 0x27A8;
        // AddWithoutOverflow32BitImmediate
        c.S7 = c.S6 + 0x1780;
        // Each pass requests two entities. The first is created with 0x4C and gets y = S3, field
        // 0x30 from the S4 table and the breakable's field 0x14. The second is created with 2 and
        // gets the same y and field 0x30 = 0. For example field 0x06 = 0x90 with three passes
        // places pairs at 0x68, 0x78 and 0x88.
        while (true) {
            // Interrupts.Poll is invoked once per pass at the top of the loop.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // move
            c.A0 = c.S6;
            // move
            c.A1 = c.S7;
            // jal
            c.RA = 0x801A662C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
            // move
            c.S0 = c.V0;
            // beqz
            if (c.S0 == 0) {
                // li
                c.A0 = 0x4C;
            } else {
                // li
                c.A0 = 0x4C;
                // move
                c.A1 = c.S1;
                // move
                c.A2 = c.S0;
                // jal
                c.RA = 0x801A6644;
                CreateEntityFromEntity_nz1(c, m);
                // StoreToStruct_u16
                psm.WriteU16(c.S0 + 0x0006, (ushort)c.S3);
                // LoadFromStruct_u16
                c.V0 = psm.ReadU16(c.S4);
                // StoreToStruct_u16
                psm.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
                // LoadFromStruct_u16
                c.V0 = psm.ReadU16(c.S1 + 0x0014);
                // StoreToStruct_u16
                psm.WriteU16(c.S0 + 0x0014, (ushort)c.V0);
            }
            // move
            c.A0 = c.S6;
            // move
            c.A1 = c.S7;
            // jal
            c.RA = 0x801A666C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
            // move
            c.S0 = c.V0;
            // beqz
            if (c.S0 == 0) {
                // AddWithoutOverflow32BitImmediate
                c.S4 = c.S4 + 0x2;
            } else {
                // AddWithoutOverflow32BitImmediate
                c.S4 = c.S4 + 0x2;
                // li
                c.A0 = 0x2;
                // move
                c.A1 = c.S1;
                // move
                c.A2 = c.S0;
                // jal
                c.RA = 0x801A6688;
                CreateEntityFromEntity_nz1(c, m);
                // StoreToStruct_u16
                psm.WriteU16(c.S0 + 0x0006, (ushort)c.S3);
                // StoreToStruct_u16
                psm.WriteU16(c.S0 + 0x0030, (ushort)0);
            }
            // AddWithoutOverflow32BitImmediate
            c.S2 = c.S2 + 0x1;
            // S2 now counts passes, starting from 0. The signed comparison with S5 ends the loop
            // after S5 passes, and S3 advances by 0x10 only when another pass follows.
            c.V0 = (uint)((int)c.S2 < (int)c.S5 ? 1 : 0);
            // beqz
            if (c.V0 == 0)
                break;
            // AddWithoutOverflow32BitImmediate
            c.S3 = c.S3 + 0x10;
        }
        // AddWithoutOverflow32BitImmediate
        c.S3 = c.S3 + 0x10;
        // Continues at lbl_801A6788, the shared ending that passes 0x634 and then drops the item.
        goto lbl_801A6788;
    // This block requests an entity from a different range: A0 = 0x8007A958 (0x80080000 - 0x56A8)
    // and A1 = A0 + 0x1780. A returned entity is created with 0x4C and gets field 0x30 = 0x100.
    // Afterwards 0x61D goes to the routine at 0x8003C7DC via lbl_PlaySfx, and the item is dropped.
    lbl_801A66A8:
        c.A0 = 0x80080000;
        // SubtractWithoutOverflow32BitImmediate
        c.A0 = c.A0 - 0x56A8;
        // AddWithoutOverflow32BitImmediate
        c.A1 = c.A0 + 0x1780;
        // jal
        c.RA = 0x801A66B8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
        // move
        c.S0 = c.V0;
        // bnez
        if (c.S0 != 0) {
            // li
            c.A0 = 0x4C;
            // move
            c.A1 = c.S0;
            // jal
            c.RA = 0x801A66D0;
            CreateEntityFromCurrentEntity_nz1(c, m);
            // li
            c.V0 = 0x100;
            // StoreToStruct_u16
            psm.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
        }
        // LoadFromSymbol_u32
        c.V0 = 0x80040000;
        // V0 and A0 are loaded here but called at lbl_PlaySfx, so the same call site serves this
        // block and lbl_801A6788.
        c.V0 = psm.ReadU32(c.V0 - 0x3824);
        // li
        c.A0 = 0x61D;
        goto lbl_PlaySfx;
    // First calls the routine at 0x8003C7DC with 0x61D, then requests an entity in the 0x8007A958
    // range. Whether or not one is returned, the breakable is kept from respawning and destroyed
    // with no item drop.
    lbl_801A66E8:
        // LoadFromSymbol_u32
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 0x3824);
        // li
        c.A0 = 0x61D;
        // jal
        c.RA = 0x801A66FC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80080000;
        // SubtractWithoutOverflow32BitImmediate
        c.A0 = c.A0 - 0x56A8;
        // AddWithoutOverflow32BitImmediate
        c.A1 = c.A0 + 0x1780;
        // jal
        c.RA = 0x801A670C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
        // move
        c.S0 = c.V0;
        // beqz
        if (c.S0 == 0) {
            // li
            c.A0 = 0xC;
            // With no entity returned there is nothing to fill, so only the respawn and destroy
            // steps run.
            goto lbl_PreventRespawn;
        }
        // li
        c.A0 = 0xC;
        // move
        c.A1 = c.S1;
        // move
        c.A2 = c.S0;
        // jal
        c.RA = 0x801A6724;
        // A returned entity is created with 0xC and the breakable as source; lbl_StoreParams then
        // writes 0x28 to its field 0x30.
        CreateEntityFromEntity_nz1(c, m);
        // li
        c.V0 = 0x28;
        goto lbl_StoreParams;
    // Same sequence as lbl_801A66E8, except that the created entity's field 0x30 becomes 0x29.
    lbl_801A672C:
        // LoadFromSymbol_u32
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 0x3824);
        // li
        c.A0 = 0x61D;
        // jal
        c.RA = 0x801A6740;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80080000;
        // SubtractWithoutOverflow32BitImmediate
        c.A0 = c.A0 - 0x56A8;
        // AddWithoutOverflow32BitImmediate
        c.A1 = c.A0 + 0x1780;
        // jal
        c.RA = 0x801A6750;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
        // move
        c.S0 = c.V0;
        // beqz
        if (c.S0 == 0) {
            // li
            c.A0 = 0xC;
            goto lbl_PreventRespawn;
        }
        // li
        c.A0 = 0xC;
        // move
        c.A1 = c.S1;
        // move
        c.A2 = c.S0;
        // jal
        c.RA = 0x801A6768;
        CreateEntityFromEntity_nz1(c, m);
        // li
        c.V0 = 0x29;
    // S0 holds the created entity here, and V0 holds 0x28 or 0x29 depending on which block came
    // through.
    lbl_StoreParams:
        // StoreToStruct_u16
        psm.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
    // Reached with or without a created entity; the breakable is marked so it does not respawn
    // before it is destroyed.
    lbl_PreventRespawn:
        // move
        c.A0 = c.S1;
        // jal
        c.RA = 0x801A6778;
        PreventEntityFromRespawning_nz1(c, m);
    // Also reached directly from setup when the record index came back as -1.
    lbl_Destroy:
        // move
        c.A0 = c.S1;
        // jal
        c.RA = 0x801A6780;
        DestroyEntity_nz1(c, m);
        goto lbl_Epilogue;
    // Default ending for kind 0, kinds above 9 and the kinds 2/3 loop. It passes 0x634 in A0 to
    // the routine whose address is stored at 0x8003C7DC.
    lbl_801A6788:
        // LoadFromSymbol_u32
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 0x3824);
        // li
        c.A0 = 0x634;
    // V0 holds the routine address and A0 holds 0x61D or 0x634; each path sets both before
    // arriving.
    lbl_PlaySfx:
        // jal
        c.RA = 0x801A679C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    // ReplaceBreakableWithItemDrop_nz1 receives the breakable in A0, so every path through here
    // ends with that call.
    lbl_DropItem:
        // move
        c.A0 = c.S1;
        // jal
        c.RA = 0x801A67A4;
        ReplaceBreakableWithItemDrop_nz1(c, m);
    // Restores the registers from the slots written at entry and releases the 0x40-byte frame.
    lbl_Epilogue:
        // LoadFromStack_s32
        c.RA = psm.ReadU32(c.SP + 0x0038);
        // LoadFromStack_s32
        c.S7 = psm.ReadU32(c.SP + 0x0034);
        // LoadFromStack_s32
        c.S6 = psm.ReadU32(c.SP + 0x0030);
        // LoadFromStack_s32
        c.S5 = psm.ReadU32(c.SP + 0x002C);
        // LoadFromStack_s32
        c.S4 = psm.ReadU32(c.SP + 0x0028);
        // LoadFromStack_s32
        c.S3 = psm.ReadU32(c.SP + 0x0024);
        // LoadFromStack_s32
        c.S2 = psm.ReadU32(c.SP + 0x0020);
        // LoadFromStack_s32
        c.S1 = psm.ReadU32(c.SP + 0x001C);
        // LoadFromStack_s32
        c.S0 = psm.ReadU32(c.SP + 0x0018);
        // AddToStack
        c.SP += 0x0040;
        // jr
        return;
    // This block treats S2 as the entity and the low four bits of field 0x30 as an index n. It
    // initializes from 0x80180B94 and sets field 0x24 = 0x5F and field 0x56 = 1. The position
    // comes from 4-byte entries at 0x80180F10 + n*4, each coordinate minus a halfword at
    // 0x8007308E or 0x80073092. For example n = 2 reads 0x80180F18 and 0x80180F1A.
    lbl_801A6CA4:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x0B94;
        // jal
        c.RA = 0x801A6CB4;
        InitializeEntity_nz1(c, m);
        // LoadFromStruct_u16
        c.V1 = psm.ReadU16(c.S2 + 0x0030);
        // li
        c.V0 = 0x5F;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0024, (ushort)c.V0);
        // li
        c.V0 = 0x1;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0056, (ushort)c.V0);
        // AndBy32BitImmediate
        c.S0 = c.V1 & 0xF;
        // ShiftLeftLogical32BitImmediate
        c.A0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V0 = psm.ReadU16(c.At + 0x0F10);
        // LoadFromSymbol_u16
        c.V1 = 0x80070000;
        c.V1 = psm.ReadU16(c.V1 + 0x308E);
        // SubtractWithoutOverflow
        c.V0 = c.V0 - c.V1;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0002, (ushort)c.V0);
        // li
        c.V0 = 0x1;
        // The mask 1 << n tests bit n of the word at 0x80180EDC; for example n = 3 gives mask 8.
        // S3 is nonzero only when that bit is already set.
        c.V0 = c.V0 << ((int)c.S0 & 31);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V1 = psm.ReadU16(c.At + 0x0F12);
        // LoadFromSymbol_u32
        c.A0 = 0x80180000;
        c.A0 = psm.ReadU32(c.A0 + 0x0EDC);
        // LoadFromSymbol_u16
        c.A1 = 0x80070000;
        c.A1 = psm.ReadU16(c.A1 + 0x3092);
        // AndBy32Bit
        c.S3 = c.V0 & c.A0;
        // SubtractWithoutOverflow
        c.V1 = c.V1 - c.A1;
        // beqz
        if (c.S3 == 0) {
            // StoreToStruct_u16
            psm.WriteU16(c.S2 + 0x0006, (ushort)c.V1);
        } else {
            // StoreToStruct_u16
            psm.WriteU16(c.S2 + 0x0006, (ushort)c.V1);
            // li
            c.A0 = 0x3;
            // jal
            c.RA = 0x801A6D2C;
            // When the bit is set, BreakBridge is called with A0 = 3, then DropBridgePiece. Field
            // 0x24 becomes 0x6E only for n = 0 or n = 3; other values skip straight to the
            // offsets.
            BreakBridge(c, m);
            // jal
            c.RA = 0x801A6D34;
            DropBridgePiece(c, m);
            // beqz
            if (c.S0 == 0) {
                // li
                c.V0 = 0x3;
            } else {
                // li
                c.V0 = 0x3;
                // bne
                if (c.S0 != c.V0) {
                    // ShiftLeftLogical32BitImmediate
                    c.V1 = c.S0 << 1;
                    goto lbl_BridgeOffsets;
                }
                // ShiftLeftLogical32BitImmediate
                c.V1 = c.S0 << 1;
            }
            // li
            c.V0 = 0x6E;
            // StoreToStruct_u16
            psm.WriteU16(c.S2 + 0x0024, (ushort)c.V0);
            // ShiftLeftLogical32BitImmediate
            c.V1 = c.S0 << 1;
        // V1 = n * 6, since (n*2 + n)*2, so the table at 0x80180F24 holds 6-byte entries. Each
        // entry has x and y, each minus the 0x8007308E/0x80073092 halfwords, and a value for field
        // 0x1E. For example n = 2 reads offset 12.
        lbl_BridgeOffsets:
            // AddWithoutOverflow
            c.V1 = c.V1 + c.S0;
            // ShiftLeftLogical32BitImmediate
            c.V1 = c.V1 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = psm.ReadU16(c.At + 0x0F24);
            // LoadFromSymbol_u16
            c.A0 = 0x80070000;
            c.A0 = psm.ReadU16(c.A0 + 0x308E);
            // SubtractWithoutOverflow
            c.V0 = c.V0 - c.A0;
            // StoreToStruct_u16
            psm.WriteU16(c.S2 + 0x0002, (ushort)c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = psm.ReadU16(c.At + 0x0F26);
            // LoadFromSymbol_u16
            c.A0 = 0x80070000;
            c.A0 = psm.ReadU16(c.A0 + 0x3092);
            // SubtractWithoutOverflow
            c.V0 = c.V0 - c.A0;
            // StoreToStruct_u16
            psm.WriteU16(c.S2 + 0x0006, (ushort)c.V0);
            // Field 0x6C becomes 0x40, bits 0xC are ORed into field 0x19, field 0x2C is set to
            // 0x10 and field 0x1E takes the third table halfword.
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.A0 = psm.ReadU16(c.At + 0x0F28);
            // LoadFromStruct_u8
            c.V0 = psm.ReadU8(c.S2 + 0x0019);
            // li
            c.V1 = 0x40;
            // StoreToStruct_u8
            psm.WriteU8(c.S2 + 0x006C, (byte)c.V1);
            c.V0 = c.V0 | 0xC;
            // StoreToStruct_u8
            psm.WriteU8(c.S2 + 0x0019, (byte)c.V0);
            // li
            c.V0 = 0x10;
            // StoreToStruct_u16
            psm.WriteU16(c.S2 + 0x002C, (ushort)c.V0);
            // StoreToStruct_u16
            psm.WriteU16(c.S2 + 0x001E, (ushort)c.A0);
            goto lbl_BridgeEpilogue;
        }
    // All four values are read as signed halfwords. A1 becomes |x - x0| using 0x800733DA, while A0
    // = y - y0 using 0x800733DE is not made absolute.
    lbl_801A6DC8:
        c.A1 = (uint)(short)psm.ReadU16(c.S2 + 0x0002);
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)psm.ReadU16(c.V1 + 0x33DA);
        c.A0 = (uint)(short)psm.ReadU16(c.S2 + 0x0006);
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)psm.ReadU16(c.V0 + 0x33DE);
        // SubtractWithoutOverflow
        c.A1 = c.A1 - c.V1;
        if ((int)c.A1 >= 0) {
            // SubtractWithoutOverflow
            c.A0 = c.A0 - c.V0;
        } else {
            // SubtractWithoutOverflow
            c.A0 = c.A0 - c.V0;
            c.A1 = 0 - c.A1;
        }
        // S3 takes bit 0 of the word at 0x80072F20 only when |dx| < 0x30 (signed) and dy < 0x40
        // (unsigned). A negative dy wraps to a huge value and fails; for example dx = -0x20
        // passes, but dy = -1 becomes 0xFFFFFFFF.
        c.V0 = (uint)((int)c.A1 < 0x30 ? 1 : 0);
        // beqz
        if (c.V0 == 0) {
            // move
            c.S3 = 0;
        } else {
            // move
            c.S3 = 0;
            // SetOnLessThanUnsigned32BitImmediate
            c.V0 = (uint)(c.A0 < 0x40 ? 1 : 0);
            // bnez
            if (c.V0 != 0) {
                // LoadFromSymbol_u32
                c.V0 = 0x80070000;
                c.V0 = psm.ReadU32(c.V0 + 0x2F20);
                // AndBy32BitImmediate
                c.S3 = c.V0 & 0x1;
            }
        }
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S2 + 0x0030);
        // LoadFromSymbol_u32
        c.A0 = 0x80180000;
        c.A0 = psm.ReadU32(c.A0 + 0x0EDC);
        // AndBy32BitImmediate
        c.S0 = c.V0 & 0xF;
        // If bit n of the shared mask is already set, S3 is forced to 1. With S3 still zero the
        // update ends without changing anything.
        c.V0 = (uint)((int)c.A0 >> ((int)c.S0 & 31));
        // AndBy32BitImmediate
        c.V0 = c.V0 & 0x1;
        // bnez
        if (c.V0 != 0)
            c.S3 = 0x1;
        // beqz
        if (c.S3 == 0) {
            // li
            c.V1 = 0x1;
            goto lbl_BridgeEpilogue;
        }
        // li
        c.V1 = 0x1;
        c.V0 = c.V1 << ((int)c.S0 & 31);
        // OrBy32Bit
        c.A0 = c.V0 | c.A0;
        // StoreToSymbol_u32
        c.At = 0x80180000;
        // Bit n is now set in the shared mask. For n = 1, bit 2 selects field 0x30 = 0x101 (set)
        // or 1 (clear) and S0 becomes 2. For n = 2, bit 1 selects 0x202 or 2 and S0 becomes 1.
        // Other values of n go straight to lbl_BridgeStart.
        psm.WriteU32(c.At + 0x0EDC, c.A0);
        // bne
        if (c.S0 != c.V1) {
            // li
            c.V0 = 0x2;
        } else {
            // li
            c.V0 = 0x2;
            // ShiftRightArithmetic
            c.V0 = (uint)((int)c.A0 >> 2);
            // AndBy32BitImmediate
            c.V0 = c.V0 & 0x1;
            // beqz
            if (c.V0 == 0) {
                // li
                c.S0 = 0x2;
            } else {
                // li
                c.S0 = 0x2;
                // li
                c.V0 = 0x101;
                goto lbl_StoreBridgeParams;
            }
            // li
            c.V0 = 0x1;
            goto lbl_StoreBridgeParams;
        }
        // bne
        if (c.S0 != c.V0) {
            // ShiftRightArithmetic
            c.V0 = (uint)((int)c.A0 >> 1);
            goto lbl_BridgeStart;
        }
        // ShiftRightArithmetic
        c.V0 = (uint)((int)c.A0 >> 1);
        // AndBy32BitImmediate
        c.V0 = c.V0 & 0x1;
        // beqz
        if (c.V0 == 0) {
            // li
            c.S0 = 0x1;
        } else {
            // li
            c.S0 = 0x1;
            // li
            c.V0 = 0x202;
            goto lbl_StoreBridgeParams;
        }
        // li
        c.V0 = 0x2;
    // The mask is re-read from memory before bit S0 is ORed in, so the bit n stored just before is
    // kept; n = 1 and n = 2 thereby mark each other.
    lbl_StoreBridgeParams:
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0030, (ushort)c.V0);
        // li
        c.V0 = 0x1;
        // LoadFromSymbol_u32
        c.V1 = 0x80180000;
        c.V1 = psm.ReadU32(c.V1 + 0x0EDC);
        c.V0 = c.V0 << ((int)c.S0 & 31);
        // OrBy32Bit
        c.V0 = c.V0 | c.V1;
        // StoreToSymbol_u32
        c.At = 0x80180000;
        psm.WriteU32(c.At + 0x0EDC, c.V0);
    // Fields 0x50 and 0x52 both start at 1. A0 = 0x644 goes to PlaySfxPositional_nz1 at
    // lbl_BridgeSfx, and field 0x2C then advances.
    lbl_BridgeStart:
        // li
        c.A0 = 0x644;
        // li
        c.V0 = 0x1;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0050, (ushort)c.V0);
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0052, (ushort)c.V0);
        goto lbl_BridgeSfx;
    // Field 0x52 is a countdown tested only in its low 16 bits. At zero it reloads 4, calls
    // BreakBridge with field 0x50 and increments 0x50. Starting from 1 and 1, BreakBridge(1) runs
    // on the first update, then (2) and (3) four updates apart. When 0x50 reaches 4, field 0x2C
    // advances.
    lbl_801A6ED0:
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S2 + 0x0052);
        // SubtractWithoutOverflow32BitImmediate
        c.V0 = c.V0 - 0x1;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0052, (ushort)c.V0);
        // ShiftLeftLogical
        c.V0 = c.V0 << 16;
        // bnez
        if (c.V0 != 0) {
            // li
            c.V0 = 0x4;
            goto lbl_BridgeEpilogue;
        }
        // li
        c.V0 = 0x4;
        // LoadFromStruct_u16
        c.A0 = psm.ReadU16(c.S2 + 0x0050);
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0052, (ushort)c.V0);
        // jal
        c.RA = 0x801A6EF8;
        BreakBridge(c, m);
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S2 + 0x0050);
        // AddWithoutOverflow32BitImmediate
        c.V0 = c.V0 + 0x1;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0050, (ushort)c.V0);
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S2 + 0x0050);
        // SetOnLessThanUnsigned32BitImmediate
        c.V0 = (uint)(c.V0 < 0x4 ? 1 : 0);
        // bnez
        if (c.V0 != 0)
            goto lbl_BridgeEpilogue;
        goto lbl_BridgeNextStep;
    // S1 is reused as a pass counter with values 0 and 1, and S3 = (field 0x30 >> 8) - 1 names the
    // pass to skip. For 0x101 only pass 1 runs, for 0x202 only pass 0, and for 1 (S3 = 0xFFFFFFFF)
    // both run.
    lbl_801A6F24:
        // move
        c.S1 = 0;
        // jal
        c.RA = 0x801A6F2C;
        DropBridgePiece(c, m);
        c.S4 = 0x80080000;
        // SubtractWithoutOverflow32BitImmediate
        c.S4 = c.S4 - 0x27A8;
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S2 + 0x0030);
        // li
        c.S5 = 0x13;
        // ShiftRightUnsigned
        c.V0 = c.V0 >> 8;
        // SubtractWithoutOverflow32BitImmediate
        c.S3 = c.V0 - 0x1;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // beq
            if (c.S3 == c.S1) {
                // move
                c.A0 = c.S4;
            } else {
                // move
                c.A0 = c.S4;
                // AddWithoutOverflow32BitImmediate
                c.A1 = c.S4 + 0x1780;
                // jal
                c.RA = 0x801A6F54;
                // A returned entity is created with 2, gets field 0x30 = 0x13, and has x shifted
                // by S1*128 - 0x40, which is -0x40 for pass 0 and +0x40 for pass 1.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
                // move
                c.S0 = c.V0;
                // beqz
                if (c.S0 == 0) {
                    // li
                    c.A0 = 0x2;
                } else {
                    // li
                    c.A0 = 0x2;
                    // move
                    c.A1 = c.S2;
                    // move
                    c.A2 = c.S0;
                    // jal
                    c.RA = 0x801A6F6C;
                    CreateEntityFromEntity_nz1(c, m);
                    // LoadFromStruct_u16
                    c.V1 = psm.ReadU16(c.S0 + 0x0002);
                    // ShiftLeftLogical32BitImmediate
                    c.V0 = c.S1 << 7;
                    // StoreToStruct_u16
                    psm.WriteU16(c.S0 + 0x0030, (ushort)c.S5);
                    // SubtractWithoutOverflow32BitImmediate
                    c.V1 = c.V1 - 0x40;
                    // AddWithoutOverflow
                    c.V1 = c.V1 + c.V0;
                    // StoreToStruct_u16
                    psm.WriteU16(c.S0 + 0x0002, (ushort)c.V1);
                }
            }
            // AddWithoutOverflow32BitImmediate
            c.S1 = c.S1 + 0x1;
            // The loop ends after two passes, S1 = 0 and S1 = 1.
            c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
            // beqz
            if (c.V0 == 0)
                break;
            // li
            c.V0 = 0x20000;
        }
        // li
        c.V0 = 0x20000;
        // LoadFromStruct_u16
        c.V1 = psm.ReadU16(c.S2 + 0x0030);
        // StoreToStruct_u32
        psm.WriteU32(c.S2 + 0x000C, c.V0);
        // li
        c.V0 = 0x4;
        // AndBy32BitImmediate
        c.S0 = c.V1 & 0xF;
        // beqz
        if (c.S0 == 0) {
            // StoreToStruct_u8
            psm.WriteU8(c.S2 + 0x0019, (byte)c.V0);
        } else {
            // StoreToStruct_u8
            psm.WriteU8(c.S2 + 0x0019, (byte)c.V0);
            // li
            c.V0 = 0x3;
            // bne
            if (c.S0 != c.V0)
                goto lbl_BridgeAdvance;
        }
        // li
        c.V0 = 0x6E;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x0024, (ushort)c.V0);
    // Before this point the word field 0x0C is set to 0x20000, field 0x19 to 4, and field 0x24 to
    // 0x6E when n is 0 or 3. Field 0x2C then increments and control falls into the next state.
    lbl_BridgeAdvance:
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S2 + 0x002C);
        // AddWithoutOverflow32BitImmediate
        c.V0 = c.V0 + 0x1;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x002C, (ushort)c.V0);
    // Each update moves field 0x1E according to field 0x30 >> 8: -8 for 1, +8 for 2, and -4
    // otherwise.
    lbl_801A6FD0:
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S2 + 0x0030);
        // ShiftRightUnsigned
        c.S3 = c.V0 >> 8;
        // li
        c.V0 = 0x1;
        // beq
        if (c.S3 == c.V0) {
            // LoadFromStruct_u16
            c.V0 = psm.ReadU16(c.S2 + 0x001E);
            // SubtractWithoutOverflow32BitImmediate
            c.V0 = c.V0 - 0x8;
        } else {
            // li
            c.V0 = 0x2;
            // beq
            if (c.S3 == c.V0) {
                // LoadFromStruct_u16
                c.V0 = psm.ReadU16(c.S2 + 0x001E);
                // AddWithoutOverflow32BitImmediate
                c.V0 = c.V0 + 0x8;
            } else {
                // LoadFromStruct_u16
                c.V0 = psm.ReadU16(c.S2 + 0x001E);
                // SubtractWithoutOverflow32BitImmediate
                c.V0 = c.V0 - 0x4;
            }
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x0EE0;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x001E, (ushort)c.V0);
        // jal
        c.RA = 0x801A7028;
        // UnkCollisionFunc3_nz1 receives 0x80180EE0 in A0. Only when bit 0 of its result is set
        // does 0x660 go to PlaySfxPositional_nz1 and field 0x2C advance.
        UnkCollisionFunc3_nz1(c, m);
        // AndBy32BitImmediate
        c.V0 = c.V0 & 0x1;
        // beqz
        if (c.V0 == 0) {
            // li
            c.A0 = 0x660;
            goto lbl_BridgeEpilogue;
        }
        // li
        c.A0 = 0x660;
    // Reached from lbl_BridgeStart with A0 = 0x644 and from the collision test with A0 = 0x660.
    lbl_BridgeSfx:
        // jal
        c.RA = 0x801A703C;
        PlaySfxPositional_nz1(c, m);
    // Field 0x2C is incremented here as a plain 16-bit add, so the next update lands in the
    // following state.
    lbl_BridgeNextStep:
        // LoadFromStruct_u16
        c.V0 = psm.ReadU16(c.S2 + 0x002C);
        // AddWithoutOverflow32BitImmediate
        c.V0 = c.V0 + 0x1;
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x002C, (ushort)c.V0);
        goto lbl_BridgeEpilogue;
    // Sixteen passes (S1 = 0..15) each request an entity, and the counter advances even when none
    // is returned. Each created entity gets 0x17, field 0x30 = 0x10 and field 0x24 = 0x72.
    lbl_801A7050:
        // move
        c.S1 = 0;
        c.S3 = 0x80080000;
        // SubtractWithoutOverflow32BitImmediate
        c.S3 = c.S3 - 0x27A8;
        // move
        c.A0 = c.S3;
        // A0 is reloaded from S3 after each pass because the calls inside change it.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // AddWithoutOverflow32BitImmediate
            c.A1 = c.S3 + 0x1780;
            // jal
            c.RA = 0x801A7068;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
            // move
            c.S0 = c.V0;
            // beqz
            if (c.S0 == 0) {
                // AddWithoutOverflow32BitImmediate
                c.S1 = c.S1 + 0x1;
            } else {
                // AddWithoutOverflow32BitImmediate
                c.S1 = c.S1 + 0x1;
                // li
                c.A0 = 0x17;
                // move
                c.A1 = c.S2;
                // move
                c.A2 = c.S0;
                // jal
                c.RA = 0x801A7084;
                CreateEntityFromEntity_nz1(c, m);
                // li
                c.V0 = 0x10;
                // StoreToStruct_u16
                psm.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
                // li
                c.V0 = 0x72;
                // StoreToStruct_u16
                psm.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
                // jal
                c.RA = 0x801A7098;
                // Each call to 0x801AC6E0 returns a new value r. The x offset is (r & 0x7F) -
                // 0x40, giving -0x40..+0x3F, and the y offset is 0xC + (r & 0xF), giving
                // 0xC..0x1B.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC6E0);
                // LoadFromStruct_u16
                c.V1 = psm.ReadU16(c.S0 + 0x0002);
                // AndBy32BitImmediate
                c.V0 = c.V0 & 0x7F;
                // SubtractWithoutOverflow32BitImmediate
                c.V1 = c.V1 - 0x40;
                // AddWithoutOverflow
                c.V1 = c.V1 + c.V0;
                // StoreToStruct_u16
                psm.WriteU16(c.S0 + 0x0002, (ushort)c.V1);
                // jal
                c.RA = 0x801A70B0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC6E0);
                // LoadFromStruct_u16
                c.V1 = psm.ReadU16(c.S0 + 0x0006);
                // AndBy32BitImmediate
                c.V0 = c.V0 & 0xF;
                // AddWithoutOverflow32BitImmediate
                c.V1 = c.V1 + 0xC;
                // AddWithoutOverflow
                c.V1 = c.V1 + c.V0;
                // StoreToStruct_u16
                psm.WriteU16(c.S0 + 0x0006, (ushort)c.V1);
            }
            c.V0 = (uint)((int)c.S1 < 0x10 ? 1 : 0);
            // beqz
            if (c.V0 == 0)
                break;
            // move
            c.A0 = c.S3;
        }
        // move
        c.A0 = c.S3;
        // LoadFromStruct_u16
        c.V1 = psm.ReadU16(c.S2 + 0x002C);
        // li
        c.V0 = 0x40;
        // StoreToStruct_u8
        psm.WriteU8(c.S2 + 0x006C, (byte)c.V0);
        // LoadFromStruct_u8
        c.V0 = psm.ReadU8(c.S2 + 0x0019);
        // AddWithoutOverflow32BitImmediate
        c.V1 = c.V1 + 0x1;
        // After the loop, field 0x6C becomes 0x40, bit 8 is ORed into field 0x19 and field 0x2C is
        // incremented.
        c.V0 = c.V0 | 0x8;
        // StoreToStruct_u8
        psm.WriteU8(c.S2 + 0x0019, (byte)c.V0);
        // StoreToStruct_u16
        psm.WriteU16(c.S2 + 0x002C, (ushort)c.V1);
    // Restores S0–S5 and RA from stack offsets 0x10 through 0x28 and adds 0x30 to SP. The method
    // then returns by reaching its end.
    lbl_BridgeEpilogue:
        // LoadFromStack_s32
        c.RA = psm.ReadU32(c.SP + 0x0028);
        // LoadFromStack_s32
        c.S5 = psm.ReadU32(c.SP + 0x0024);
        // LoadFromStack_s32
        c.S4 = psm.ReadU32(c.SP + 0x0020);
        // LoadFromStack_s32
        c.S3 = psm.ReadU32(c.SP + 0x001C);
        // LoadFromStack_s32
        c.S2 = psm.ReadU32(c.SP + 0x0018);
        // LoadFromStack_s32
        c.S1 = psm.ReadU32(c.SP + 0x0014);
        // LoadFromStack_s32
        c.S0 = psm.ReadU32(c.SP + 0x0010);
        // AddToStack
        c.SP += 0x0030;
    }
}
