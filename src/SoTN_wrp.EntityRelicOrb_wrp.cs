/*
 * Runs one frame of a state machine for an entity whose address comes in A0. All of its state
 * lives in emulated memory and in the CPU context. The halfword at entity +0x2C is a step number;
 * steps 0 to 9 pick a handler through an address table, and any other value goes straight to the
 * shared tail at L_8018EB90. The handlers build and animate 52-byte records linked through their
 * first word, and they advance +0x2C when their frame counters run out. Two handlers clear a
 * scratch buffer at 0x8007EFE4, fill it with BlitChar_wrp from zero-terminated byte strings, and
 * pass it to LoadTPage. The shared tail spawns and ages records from the fourth one in the chain
 * onward, and a second group of handlers reached from the same table works on an entity held in S0
 * and leaves through its own exit.
 */
using ImGuiNET;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Host;
using ZalriVel.Runtime.Memory;

using f32 = float;
using f64 = double;

using u8 = byte;
using u16 = ushort;
using u32 = uint;
using u64 = ulong;

using s8 = sbyte;
using s16 = short;
using s32 = int;
using s64 = long;

using r32 = uint;
using r64 = ulong;

using s_addr = uint;
using u_addr = uint;

namespace Recompiled {
    public static unsafe partial class SoTN_wrp {
        /// <summary>
        /// Reads the step at entity +0x2C, runs at most one step handler, and always finishes
        /// through either L_Return or L_BannerReturn. The one exception is the Dispatcher.Call
        /// fallback, which returns directly. The caller must pass the entity address in A0, and the
        /// step handlers expect earlier steps to have stored a record index at entity +0x64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_wrp(CpuContext ctx, IMemory mem) {
            // The cast throws InvalidCastException unless the memory object really is a PSMemory;
            // every later read and write goes through m.
            var m = (PSMemory)mem;
            // Reserves a 0x50-byte frame. Slots 0x30 to 0x48 hold the saved registers,
            // SP+0x20..0x27 holds a four-halfword block for ClearImage, SP+0x28 is a halfword
            // whose address is passed to BlitChar_wrp, and SP+0x10..0x18 are the stacked arguments
            // for LoadTPage.
            ctx.SP -= 0x50U;
            // S1 must be stored before it is overwritten with the entity address, because L_Return
            // reloads it from this slot.
            m.WriteU32(ctx.SP + 0x34U, ctx.S1);
            ctx.S1 = ctx.A0;
            m.WriteU32(ctx.SP + 0x48U, ctx.RA);
            m.WriteU32(ctx.SP + 0x44U, ctx.S5);
            m.WriteU32(ctx.SP + 0x40U, ctx.S4);
            m.WriteU32(ctx.SP + 0x3CU, ctx.S3);
            m.WriteU32(ctx.SP + 0x38U, ctx.S2);
            m.WriteU32(ctx.SP + 0x30U, ctx.S0);
            // V0 gets the parameter halfword at +0x30, and V1 gets the step at +0x2C.
            ctx.V0 = m.ReadU16(ctx.S1 + 0x0030U);
            ctx.V1 = m.ReadU16(ctx.S1 + 0x002CU);
            // For step 0, S4 becomes the low 15 bits of the parameter, and control reaches the
            // table with V0 = 1 because 0 < 10.
            if (ctx.V1 == 0U) {
                ctx.S4 = ctx.V0 & 0x7FFFU;
            } else {
                ctx.S4 = ctx.V0 & 0x7FFFU;
                // For steps 1 to 4, a nonzero byte at +0x48 forces the step to 5. The step is
                // written back and reread so that the table lookup uses 5. For example, step 3
                // with +0x48 = 1 runs the handler in table entry 5.
                ctx.V0 = (u32)(ctx.V1 < 5U ? 1 : 0);
                // Steps 5 and above skip the +0x48 test and carry only the result of the range
                // check.
                if (ctx.V0 == 0U) {
                    ctx.V0 = (u32)(ctx.V1 < 10U ? 1 : 0);
                    goto L_RangeCheck;
                }
                ctx.V0 = (u32)(ctx.V1 < 10U ? 1 : 0);
                ctx.V0 = m.ReadU8(ctx.S1 + 0x0048U);
                if (ctx.V0 == 0U) {
                    ctx.V0 = 5U;
                } else {
                    ctx.V0 = 5U;
                    m.WriteU16(ctx.S1 + 0x002CU, (u16)(ctx.V0));
                    ctx.V1 = m.ReadU16(ctx.S1 + 0x002CU);
                }
            }
            ctx.V0 = (u32)(ctx.V1 < 10U ? 1 : 0);
        L_RangeCheck:
            if (ctx.V0 == 0U) {
                ctx.V0 = ctx.V1 << 2;
                goto L_8018EB90;
            }
            ctx.V0 = ctx.V1 << 2;
            // The table sits at 0x80186F58 and holds one 32-bit address per step. Step 3, for
            // example, reads 0x80186F58 + 12 = 0x80186F64.
            ctx.At = 0x80180000U;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = m.ReadU32(ctx.At + 0x6F58U);
            // Compares the loaded address against each handler label in a small search tree, and
            // each match jumps to the label that carries the same hex number.
            u32 target_18 = ctx.V0;
            if (target_18 <= 0x8018E8B8U) {
                if (target_18 <= 0x8018E580U) {
                    if (target_18 == 0x8018E350U) goto L_8018E350;
                    if (target_18 == 0x8018E520U) goto L_8018E520;
                    if (target_18 == 0x8018E580U) goto L_8018E580;
                } else {
                    if (target_18 == 0x8018E740U) goto L_8018E740;
                    if (target_18 == 0x8018E808U) goto L_8018E808;
                    if (target_18 == 0x8018E8B8U) goto L_8018E8B8;
                }
            } else if (target_18 <= 0x8018EF0CU) {
                if (target_18 == 0x8018EA30U) goto L_8018EA30;
                if (target_18 == 0x8018EB90U) goto L_8018EB90;
                if (target_18 == 0x8018EF0CU) goto L_8018EF0C;
            } else if (target_18 <= 0x8018F1CCU) {
                if (target_18 == 0x8018EFF0U) goto L_8018EFF0;
                if (target_18 == 0x8018F1CCU) goto L_8018F1CC;
            } else {
                if (target_18 == 0x8018F2A4U) goto L_8018F2A4;
                if (target_18 == 0x8018F3A8U) goto L_8018F3A8;
            }
            // An address that matches no label is run through Dispatcher.Call and the method
            // returns at once.
            Dispatcher.Call(ctx, mem, ctx.V0);
            return;
        // Handler for a fresh entity. If bit 0 of the byte at 0x80097964 + S4 is set, the entity
        // is destroyed. Otherwise, the handler initialises the entity, claims a free slot, obtains
        // a record index, and sets up the chain of records.
        L_8018E350:
            ctx.V0 = ctx.S4 & 0xFFFFU;
            ctx.At = 0x80090000U;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = m.ReadU8(ctx.At + 0x7964U);
            ctx.V0 = ctx.V0 & 1U;
            if (ctx.V0 != 0U) goto L_8018EA90;
            // InitializeEntity_wrp receives the address 0x8018044C in A0. S0 is zeroed first so
            // that the slot search below starts at index 0.
            ctx.A0 = 0x80180000U;
            ctx.A0 = ctx.A0 + 0x44CU;
            ctx.S0 = 0U;
            ctx.RA = 0x8018E380U;
            InitializeEntity_wrp(ctx, mem);
            // S5 is the base of a halfword table at 0x80194728, and a zero entry marks a free
            // slot.
            ctx.S5 = 0x80190000U;
            ctx.S5 = ctx.S5 + 0x4728U;
            ctx.V0 = ctx.S0 << 16;
            // Finds the first zero halfword among entries 0 to 30. Shifting S0 left by 16 and then
            // arithmetically right by 15 both sign-extends and doubles it, so slot 5 reads offset
            // 10.
            while (true) {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = (u32)((s32)ctx.V0 >> 15);
                ctx.V0 = ctx.V0 + ctx.S5;
                ctx.V0 = m.ReadU16(ctx.V0 + 0x0000U);
                if (ctx.V0 == 0U) {
                    ctx.V0 = ctx.S0 + 1U;
                    goto L_SlotSearchDone;
                }
                ctx.V0 = ctx.S0 + 1U;
                ctx.S0 = ctx.V0;
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (u32)((s32)ctx.V0 >> 16);
                // The search gives up after index 30; S0 is left at 31 to signal that no slot was
                // found.
                ctx.V0 = (u32)((s32)ctx.V0 < 31 ? 1 : 0);
                if (ctx.V0 == 0U) {
                    break;
                }
                ctx.V0 = ctx.S0 << 16;
            }
            ctx.V0 = ctx.S0 << 16;
        L_SlotSearchDone:
            ctx.V0 = ctx.S0 << 16;
            // S3 is the sign-extended slot index. Only a value below 31 goes on to ask for a
            // record.
            ctx.S3 = (u32)((s32)ctx.V0 >> 16);
            ctx.V0 = (u32)((s32)ctx.S3 < 31 ? 1 : 0);
            if (ctx.V0 == 0U) {
                ctx.A0 = 0x00000004U;
            } else {
                ctx.A0 = 0x00000004U;
                // Calls the routine whose address is stored at 0x80040000 - 0x3848 with A0 = 4 and
                // A1 = 7. Its V0 result is sign-extended into S2, and -1 sends control to the
                // failure path below.
                ctx.V0 = 0x80040000U;
                ctx.V0 = m.ReadU32(ctx.V0 - 0x3848U);
                ctx.A1 = 0x00000007U;
                ctx.RA = 0x8018E3E4U;
                Dispatcher.Call(ctx, mem, ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                ctx.S2 = (u32)((s32)ctx.V0 >> 16);
                ctx.V0 = 0xFFFFFFFFU;
                if (ctx.S2 != ctx.V0) {
                    ctx.V1 = 0x00800000U;
                    goto L_PrimAllocated;
                }
                ctx.V1 = 0x00800000U;
            }
            // When there is no free slot or the call returns -1, the step is reset to 0 and the
            // method exits, so the next frame retries from scratch.
            m.WriteU16(ctx.S1 + 0x002CU, 0);
            goto L_Return;
        // Stores the record index at +0x64 and the slot at +0x8C, and ORs 0x00800000 into the
        // 32-bit word at +0x34. The slot entry is then marked with 0x10 so that later searches
        // skip it.
        L_PrimAllocated:
            ctx.V0 = m.ReadU32(ctx.S1 + 0x0034U);
            m.WriteU32(ctx.S1 + 0x0064U, ctx.S2);
            m.WriteU16(ctx.S1 + 0x008CU, (u16)(ctx.S0));
            ctx.V0 = ctx.V0 | ctx.V1;
            m.WriteU32(ctx.S1 + 0x0034U, ctx.V0);
            ctx.V0 = ctx.S3 << 1;
            ctx.V0 = ctx.V0 + ctx.S5;
            ctx.V1 = 0x00000010U;
            m.WriteU16(ctx.V0 + 0x0000U, (u16)(ctx.V1));
            // Reads the base of a table of 16-byte entries from 0x80040000 - 0x37B0 and picks
            // entry S4. The halfwords at +8 and +0xA of that entry go in A0 and A1, and the slot
            // goes in A2, for the call through the pointer at 0x80040000 - 0x37D4.
            ctx.V1 = 0x80040000U;
            ctx.V1 = m.ReadU32(ctx.V1 - 0x37B0U);
            ctx.V0 = ctx.S4 << 4;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.A0 = m.ReadU16(ctx.V0 + 0x0008U);
            ctx.A1 = m.ReadU16(ctx.V0 + 0x000AU);
            ctx.V0 = 0x80040000U;
            ctx.V0 = m.ReadU32(ctx.V0 - 0x37D4U);
            ctx.A2 = ctx.S3;
            ctx.RA = 0x8018E450U;
            Dispatcher.Call(ctx, mem, ctx.V0);
            // The record address is index * 52 + 0x80086FEC, computed as ((3n << 2) + n) << 2. For
            // example, index 3 gives 156, so the address is 0x80087088.
            ctx.V0 = ctx.S2 << 1;
            ctx.V0 = ctx.V0 + ctx.S2;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.S2;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000U;
            ctx.V1 = ctx.V1 + 0x6FECU;
            ctx.A2 = ctx.V0 + ctx.V1;
            if (ctx.A2 == 0U) {
                ctx.A3 = 0U;
            } else {
                ctx.A3 = 0U;
                // These values derive from the slot S0. For slot 10: T1 = 0x1DA; (10 & 7) << 4 =
                // 0x20, so T0 = 0x21 and A1 = 0x2F; (10 & 0x18) << 1 = 0x10, so A0 = 0x91 and V1 =
                // 0x9F.
                ctx.T3 = 0x00000008U;
                ctx.T2 = 0x0000001AU;
                ctx.T1 = ctx.S0 + 0x01D0U;
                ctx.V1 = ctx.S0;
                ctx.V0 = ctx.V1 & 0x07U;
                ctx.V0 = ctx.V0 << 4;
                ctx.T0 = ctx.V0 | 0x01U;
                ctx.A1 = ctx.V0 | 0x0FU;
                ctx.V1 = ctx.V1 & 0x18U;
                ctx.V1 = ctx.V1 << 1;
                ctx.A0 = ctx.V1 | 0x81U;
                ctx.V1 = ctx.V1 | 0x8FU;
                // Walks the chain until a zero next pointer at +0. The first record gets the
                // slot-derived fields and +0x32 = 6, every later record only gets +0x32 = 8, and
                // all records get +0x26 = 0x7E.
                while (true) {
                    Interrupts.Poll(ctx, mem);
                    if (ctx.A3 == 0U) {
                        ctx.V0 = 0x00000006U;
                    } else {
                        ctx.V0 = 0x00000006U;
                        m.WriteU16(ctx.A2 + 0x0032U, (u16)(ctx.T3));
                        goto L_PrimNext;
                    }
                    m.WriteU16(ctx.A2 + 0x001AU, (u16)(ctx.T2));
                    m.WriteU16(ctx.A2 + 0x000EU, (u16)(ctx.T1));
                    m.WriteU8(ctx.A2 + 0x0024U, (u8)(ctx.T0));
                    m.WriteU8(ctx.A2 + 0x000CU, (u8)(ctx.T0));
                    m.WriteU8(ctx.A2 + 0x0030U, (u8)(ctx.A1));
                    m.WriteU8(ctx.A2 + 0x0018U, (u8)(ctx.A1));
                    m.WriteU8(ctx.A2 + 0x0019U, (u8)(ctx.A0));
                    m.WriteU8(ctx.A2 + 0x000DU, (u8)(ctx.A0));
                    m.WriteU8(ctx.A2 + 0x0031U, (u8)(ctx.V1));
                    m.WriteU8(ctx.A2 + 0x0025U, (u8)(ctx.V1));
                    m.WriteU16(ctx.A2 + 0x0032U, (u16)(ctx.V0));
                L_PrimNext:
                    ctx.V0 = 0x0000007EU;
                    m.WriteU16(ctx.A2 + 0x0026U, (u16)(ctx.V0));
                    ctx.A2 = m.ReadU32(ctx.A2 + 0x0000U);
                    if (ctx.A2 == 0U) {
                        break;
                    }
                    ctx.A3 = ctx.A3 + 1U;
                }
                ctx.A3 = ctx.A3 + 1U;
            }
            // Seeds the entity fields: +0x04 = 0x8000, +0x0C = 0x4000, a 64-frame counter at
            // +0x90, and a per-frame delta of -0x200 at +0x94. The step is not advanced here.
            ctx.V0 = 0xFFFF8000U;
            m.WriteU16(ctx.S1 + 0x0004U, (u16)(ctx.V0));
            ctx.V0 = 0x00004000U;
            m.WriteU32(ctx.S1 + 0x000CU, ctx.V0);
            ctx.V0 = 0x00000040U;
            m.WriteU16(ctx.S1 + 0x0090U, (u16)(ctx.V0));
            ctx.V0 = 0xFFFFFE00U;
            m.WriteU32(ctx.S1 + 0x0094U, ctx.V0);
            goto L_8018EB90;
        // Each call adds the delta at +0x94 to the 32-bit value at +0x0C and counts +0x90 down.
        // When the count reaches 0, the count is reloaded with 64 and the delta is negated. With
        // the values seeded above, the value at +0x0C falls by 0x200 per frame for 64 frames and
        // then rises by the same amount for 64 frames.
        L_8018E520:
            ctx.V0 = m.ReadU32(ctx.S1 + 0x000CU);
            ctx.V1 = m.ReadU16(ctx.S1 + 0x0090U);
            ctx.A0 = m.ReadU32(ctx.S1 + 0x0094U);
            ctx.V1 = ctx.V1 - 1U;
            ctx.V0 = ctx.V0 + ctx.A0;
            m.WriteU16(ctx.S1 + 0x0090U, (u16)(ctx.V1));
            ctx.V1 = ctx.V1 & 0xFFFFU;
            if (ctx.V1 != 0U) {
                m.WriteU32(ctx.S1 + 0x000CU, ctx.V0);
            } else {
                m.WriteU32(ctx.S1 + 0x000CU, ctx.V0);
                ctx.V0 = m.ReadU32(ctx.S1 + 0x0094U);
                ctx.V1 = 0x00000040U;
                m.WriteU16(ctx.S1 + 0x0090U, (u16)(ctx.V1));
                ctx.V0 = 0U - ctx.V0;
                m.WriteU32(ctx.S1 + 0x0094U, ctx.V0);
            }
            // MoveEntity_wrp runs after the +0x0C update, so it sees the new value.
            ctx.RA = 0x8018E560U;
            MoveEntity_wrp(ctx, mem);
            // Writes 0x10 into the slot entry again every frame, using the sign-extended index
            // stored at +0x8C.
            ctx.V0 = (u32)(short)(m.ReadU16(ctx.S1 + 0x008CU));
            ctx.V1 = 0x00000010U;
            ctx.V0 = ctx.V0 << 1;
            ctx.At = 0x80190000U;
            ctx.At = ctx.At + ctx.V0;
            m.WriteU16(ctx.At + 0x4728U, (u16)(ctx.V1));
            goto L_8018EB90;
        // Calls the routine at 0x80040000 - 0x37B8 with A0 = S4 and A1 = 0x2000.
        L_8018E580:
            ctx.S0 = ctx.S4 & 0xFFFFU;
            ctx.A0 = ctx.S0;
            ctx.V0 = 0x80040000U;
            ctx.V0 = m.ReadU32(ctx.V0 - 0x37B8U);
            ctx.A1 = 0x00002000U;
            ctx.RA = 0x8018E59CU;
            Dispatcher.Call(ctx, mem, ctx.V0);
            ctx.V0 = (u32)(ctx.S0 < 22U ? 1 : 0);
            if (ctx.V0 != 0U) {
                ctx.A0 = ctx.SP + 0x0020U;
            } else {
                ctx.A0 = ctx.SP + 0x0020U;
                ctx.V0 = (u32)(ctx.S0 < 20U ? 1 : 0);
                if (ctx.V0 == 0U) {
                    ctx.A1 = 0U;
                    goto L_ClearSkipFlag;
                }
                ctx.A1 = 0U;
                ctx.At = 0x80090000U;
                ctx.At = ctx.At + ctx.S0;
                ctx.V0 = m.ReadU8(ctx.At + 0x7964U);
                ctx.V0 = ctx.V0 ^ 2U;
                ctx.At = 0x80090000U;
                ctx.At = ctx.At + ctx.S0;
                m.WriteU8(ctx.At + 0x7964U, (u8)(ctx.V0));
            }
            ctx.A1 = 0U;
        // Sets bit 0x10000 in the word at +0x34. It then fills the halfwords at SP+0x20, +0x22,
        // +0x24 and +0x26 with 0, 0x100, 0x40 and 0x10, and calls ClearImage with A0 pointing to
        // that block and A1 to A3 set to 0.
        L_ClearSkipFlag:
            ctx.A2 = 0U;
            ctx.A3 = 0U;
            ctx.V0 = m.ReadU32(ctx.S1 + 0x0034U);
            ctx.V1 = 0x00010000U;
            ctx.V0 = ctx.V0 | ctx.V1;
            m.WriteU32(ctx.S1 + 0x0034U, ctx.V0);
            ctx.V0 = 0x00000100U;
            m.WriteU16(ctx.SP + 0x0022U, (u16)(ctx.V0));
            ctx.V0 = 0x00000040U;
            m.WriteU16(ctx.SP + 0x0024U, (u16)(ctx.V0));
            ctx.V0 = 0x00000010U;
            m.WriteU16(ctx.SP + 0x0020U, 0);
            m.WriteU16(ctx.SP + 0x0026U, (u16)(ctx.V0));
            ctx.RA = 0x8018E610U;
            SoTN_main.ClearImage(ctx, mem);
            // Sets up exactly three records starting at the allocated one, following +0 links with
            // no null check. T0 = 0x10, A0 = 0x80 and A1 = 0xA7 are the shared constants.
            ctx.A3 = 0U;
            ctx.T0 = 0x00000010U;
            ctx.A0 = 0x00000080U;
            ctx.V1 = m.ReadU32(ctx.S1 + 0x0064U);
            ctx.A1 = 0x000000A7U;
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000U;
            ctx.V1 = ctx.V1 + 0x6FECU;
            ctx.A2 = ctx.V0 + ctx.V1;
            do {
                Interrupts.Poll(ctx, mem);
                // The first record gets byte +7 = 6, the fixed halfwords 0x10, 0xA0, 0x1A1 and
                // 0x1FE, and +0x32 = 8.
                if (ctx.A3 != 0U) {
                    ctx.V0 = 0x00000003U;
                } else {
                    ctx.V0 = 0x00000003U;
                    ctx.V0 = 0x00000006U;
                    m.WriteU8(ctx.A2 + 0x0007U, (u8)(ctx.V0));
                    ctx.V0 = 0x000000A0U;
                    m.WriteU16(ctx.A2 + 0x000AU, (u16)(ctx.V0));
                    ctx.V0 = 0x000000F0U;
                    m.WriteU8(ctx.A2 + 0x0018U, (u8)(ctx.V0));
                    ctx.V0 = 0x000001A1U;
                    m.WriteU16(ctx.A2 + 0x000EU, (u16)(ctx.V0));
                    ctx.V0 = 0x000001FEU;
                    m.WriteU16(ctx.A2 + 0x0026U, (u16)(ctx.V0));
                    ctx.V0 = 0x00000008U;
                    m.WriteU16(ctx.A2 + 0x001AU, (u16)(ctx.T0));
                    m.WriteU16(ctx.A2 + 0x0008U, (u16)(ctx.T0));
                    m.WriteU8(ctx.A2 + 0x000CU, 0);
                    m.WriteU8(ctx.A2 + 0x000DU, 0);
                    m.WriteU8(ctx.A2 + 0x0019U, (u8)(ctx.T0));
                    goto L_PrimStore;
                }
                // The second and third records get byte +7 = 3, all four x halfwords set to 0x80,
                // all four y halfwords set to 0xA7, and all twelve colour bytes cleared.
                m.WriteU8(ctx.A2 + 0x0007U, (u8)(ctx.V0));
                ctx.V0 = 0x00000001U;
                m.WriteU16(ctx.A2 + 0x002CU, (u16)(ctx.A0));
                m.WriteU16(ctx.A2 + 0x0020U, (u16)(ctx.A0));
                m.WriteU16(ctx.A2 + 0x0014U, (u16)(ctx.A0));
                m.WriteU16(ctx.A2 + 0x0008U, (u16)(ctx.A0));
                m.WriteU16(ctx.A2 + 0x002EU, (u16)(ctx.A1));
                m.WriteU16(ctx.A2 + 0x0022U, (u16)(ctx.A1));
                m.WriteU16(ctx.A2 + 0x0016U, (u16)(ctx.A1));
                m.WriteU16(ctx.A2 + 0x000AU, (u16)(ctx.A1));
                m.WriteU8(ctx.A2 + 0x0028U, 0);
                m.WriteU8(ctx.A2 + 0x001CU, 0);
                m.WriteU8(ctx.A2 + 0x0010U, 0);
                m.WriteU8(ctx.A2 + 0x0004U, 0);
                m.WriteU8(ctx.A2 + 0x0029U, 0);
                m.WriteU8(ctx.A2 + 0x001DU, 0);
                m.WriteU8(ctx.A2 + 0x0011U, 0);
                m.WriteU8(ctx.A2 + 0x0005U, 0);
                m.WriteU8(ctx.A2 + 0x002AU, 0);
                m.WriteU8(ctx.A2 + 0x001EU, 0);
                m.WriteU8(ctx.A2 + 0x0012U, 0);
                // The second record then gets 0x80 in its +0x06/+0x12/+0x1E/+0x2A byte group, and
                // the third gets it in its +0x05/+0x11/+0x1D/+0x29 group.
                if (ctx.A3 != ctx.V0) {
                    m.WriteU8(ctx.A2 + 0x0006U, 0);
                } else {
                    m.WriteU8(ctx.A2 + 0x0006U, 0);
                    m.WriteU8(ctx.A2 + 0x002AU, (u8)(ctx.A0));
                    m.WriteU8(ctx.A2 + 0x001EU, (u8)(ctx.A0));
                    m.WriteU8(ctx.A2 + 0x0012U, (u8)(ctx.A0));
                    m.WriteU8(ctx.A2 + 0x0006U, (u8)(ctx.A0));
                    goto L_PrimColorDone;
                }
                m.WriteU8(ctx.A2 + 0x0029U, (u8)(ctx.A0));
                m.WriteU8(ctx.A2 + 0x001DU, (u8)(ctx.A0));
                m.WriteU8(ctx.A2 + 0x0011U, (u8)(ctx.A0));
                m.WriteU8(ctx.A2 + 0x0005U, (u8)(ctx.A0));
            // Both later records end with +0x26 = 0x1FD and +0x32 = 0x11.
            L_PrimColorDone:
                ctx.V0 = 0x000001FDU;
                m.WriteU16(ctx.A2 + 0x0026U, (u16)(ctx.V0));
                ctx.V0 = 0x00000011U;
            L_PrimStore:
                m.WriteU16(ctx.A2 + 0x0032U, (u16)(ctx.V0));
                ctx.A2 = m.ReadU32(ctx.A2 + 0x0000U);
                ctx.A3 = ctx.A3 + 1U;
                ctx.V0 = (u32)((s32)ctx.A3 < 3 ? 1 : 0);
            } while (ctx.V0 != 0U);
            // Advances to the next step.
            ctx.V0 = m.ReadU16(ctx.S1 + 0x002CU);
            ctx.V0 = ctx.V0 + 1U;
            goto L_StoreStep;
        // Builds the scratch buffer at 0x80080000 - 0x101C = 0x8007EFE4. It clears 0xC00 bytes,
        // which is 16 rows of 0xC0, because A3 counts down from 0xBFF through 0 before going
        // negative.
        L_8018E740:
            ctx.S0 = 0U;
            ctx.S3 = 0x80080000U;
            ctx.S3 = ctx.S3 - 0x101CU;
            ctx.V0 = ctx.S3;
            ctx.A0 = 0x80180000U;
            // The first string comes from the pointer stored at 0x80180F84, and the halfword at
            // SP+0x28 starts at 0 for the BlitChar_wrp calls.
            ctx.A0 = m.ReadU32(ctx.A0 + 0x0F84U);
            ctx.A3 = 0x00000BFFU;
            m.WriteU16(ctx.SP + 0x0028U, 0);
            while (true) {
                Interrupts.Poll(ctx, mem);
                m.WriteU8(ctx.V0 + 0x0000U, 0);
                ctx.A3 = ctx.A3 - 1U;
                if ((s32)ctx.A3 < 0) {
                    break;
                }
                ctx.V0 = ctx.V0 + 1U;
            }
            ctx.V0 = ctx.V0 + 1U;
            m.WriteU16(ctx.SP + 0x0028U, 0);
            // S2 is S4 * 16, the offset of this entity's entry in the 16-byte table read again
            // below.
            ctx.S2 = ctx.S4 << 4;
            // Passes each nonzero byte position to BlitChar_wrp and continues from the address it
            // returns in V0. At the first zero byte, S0 is set and A0 switches to the string
            // pointer at +0 of table entry S4. The second zero byte ends the loop.
            while (true) {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = m.ReadU8(ctx.A0 + 0x0000U);
                if (ctx.V0 != 0U) {
                    ctx.A1 = ctx.SP + 0x0028U;
                } else {
                    ctx.A1 = ctx.SP + 0x0028U;
                    if (ctx.S0 != 0U) {
                        ctx.S0 = 1U;
                        break;
                    }
                    ctx.S0 = 1U;
                    ctx.V0 = 0x80040000U;
                    ctx.V0 = m.ReadU32(ctx.V0 - 0x37B0U);
                    ctx.V0 = ctx.S2 + ctx.V0;
                    ctx.A0 = m.ReadU32(ctx.V0 + 0x0000U);
                    continue;
                }
                // BlitChar_wrp gets the string position in A0, the address of SP+0x28 in A1, the
                // buffer in A2, and 0xC0 in A3.
                ctx.A2 = ctx.S3;
                ctx.A3 = 0x000000C0U;
                ctx.RA = 0x8018E7B8U;
                BlitChar_wrp(ctx, mem);
                ctx.A0 = ctx.V0;
            }
            // LoadTPage gets the buffer in A0, zeros in A1 to A3, and 0x100, 0x180 and 0x10 in the
            // stacked argument slots.
            ctx.A0 = ctx.S3;
            ctx.A1 = 0x00000000U;
            ctx.A2 = 0x00000000U;
            ctx.A3 = 0x00000000U;
            ctx.V0 = 0x00000100U;
            m.WriteU32(ctx.SP + 0x0010U, ctx.V0);
            ctx.V0 = 0x00000180U;
            m.WriteU32(ctx.SP + 0x0014U, ctx.V0);
            ctx.V0 = 0x00000010U;
            m.WriteU32(ctx.SP + 0x0018U, ctx.V0);
            ctx.RA = 0x8018E7ECU;
            SoTN_main.LoadTPage(ctx, mem);
            // Clears the counter at +0x7C and copies into +0x7E whatever the two BlitChar_wrp
            // calls left in the halfword at SP+0x28. It then advances the step.
            ctx.V0 = m.ReadU16(ctx.S1 + 0x002CU);
            m.WriteU16(ctx.S1 + 0x007CU, 0);
            ctx.V1 = m.ReadU16(ctx.SP + 0x0028U);
            ctx.V0 = ctx.V0 + 1U;
            m.WriteU16(ctx.S1 + 0x007EU, (u16)(ctx.V1));
            m.WriteU16(ctx.S1 + 0x002CU, (u16)(ctx.V0));
            goto L_8018EB90;
        // This loads the word at +0 of the allocated record, so the walk starts at the record that
        // follows it and covers two records.
        L_8018E808:
            ctx.V1 = m.ReadU32(ctx.S1 + 0x0064U);
            ctx.A3 = 0U;
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.At = 0x80080000U;
            ctx.At = ctx.At + ctx.V0;
            ctx.A2 = m.ReadU32(ctx.At + 0x6FECU);
            do {
                Interrupts.Poll(ctx, mem);
                // The first record visited moves halfword +0x16 up by 4, +0x2E down by 2, +0x20 by
                // -3 and +0x2C by +3. The second moves +0x16 by -2, +0x2E by +4, +0x08 by -3 and
                // +0x14 by +3.
                if (ctx.A3 == 0U) {
                    ctx.A0 = m.ReadU16(ctx.A2 + 0x0016U);
                    ctx.A1 = m.ReadU16(ctx.A2 + 0x002EU);
                    ctx.V0 = m.ReadU16(ctx.A2 + 0x0020U);
                    ctx.V1 = m.ReadU16(ctx.A2 + 0x002CU);
                    ctx.A0 = ctx.A0 - 4U;
                    ctx.A1 = ctx.A1 + 2U;
                    ctx.V0 = ctx.V0 - 3U;
                    ctx.V1 = ctx.V1 + 3U;
                    m.WriteU16(ctx.A2 + 0x0020U, (u16)(ctx.V0));
                    m.WriteU16(ctx.A2 + 0x002CU, (u16)(ctx.V1));
                } else {
                    ctx.A0 = m.ReadU16(ctx.A2 + 0x0016U);
                    ctx.A1 = m.ReadU16(ctx.A2 + 0x002EU);
                    ctx.V0 = m.ReadU16(ctx.A2 + 0x0008U);
                    ctx.V1 = m.ReadU16(ctx.A2 + 0x0014U);
                    ctx.A0 = ctx.A0 - 2U;
                    ctx.A1 = ctx.A1 + 4U;
                    ctx.V0 = ctx.V0 - 3U;
                    ctx.V1 = ctx.V1 + 3U;
                    m.WriteU16(ctx.A2 + 0x0008U, (u16)(ctx.V0));
                    m.WriteU16(ctx.A2 + 0x0014U, (u16)(ctx.V1));
                }
                // Both records then copy +0x16 into +0x0A and +0x2E into +0x22.
                m.WriteU16(ctx.A2 + 0x0016U, (u16)(ctx.A0));
                m.WriteU16(ctx.A2 + 0x000AU, (u16)(ctx.A0));
                m.WriteU16(ctx.A2 + 0x002EU, (u16)(ctx.A1));
                m.WriteU16(ctx.A2 + 0x0022U, (u16)(ctx.A1));
                ctx.A2 = m.ReadU32(ctx.A2 + 0x0000U);
                ctx.A3 = ctx.A3 + 1U;
                ctx.V0 = (u32)((s32)ctx.A3 < 2 ? 1 : 0);
            } while (ctx.V0 != 0U);
            goto L_StretchTick;
        // Uses the frame counter t at +0x7C to place three records. V1 = (t + 1) * 12, and A0 = t
        // * 120 is computed as ((t << 4) - t) << 3.
        L_8018E8B8:
            ctx.A3 = 0U;
            // A2 becomes the constant 0x92492493. The signed 64-bit product below, HI plus A0,
            // shifted right by 2 and corrected by the sign bit, yields A0 / 7 rounded toward zero.
            ctx.A2 = 0x92490000U;
            ctx.A1 = m.ReadU16(ctx.S1 + 0x007CU);
            ctx.A2 = ctx.A2 | 0x2493U;
            ctx.V0 = ctx.A1 + 1U;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.A0 = ctx.A1 << 4;
            ctx.A0 = ctx.A0 - ctx.A1;
            ctx.A0 = ctx.A0 << 3;
            s64 stretchProduct = (s64)(s32)ctx.A0 * (s64)(s32)ctx.A2;
            ctx.LO = (u32)stretchProduct;
            ctx.HI = (u32)(stretchProduct >> 32);
            // T1 = 0x80 - V1 and T0 = 0x80 + V1. For t = 0 these are 0x74 and 0x8C; for t = 7 they
            // are 0x20 and 0xE0.
            ctx.V0 = 0x00000080U;
            ctx.T1 = ctx.V0 - ctx.V1;
            ctx.T0 = ctx.V1 + 0x0080U;
            ctx.V1 = m.ReadU32(ctx.S1 + 0x0064U);
            // A1 = t * 2 indexes the four halfword tables at 0x80180F88, 0x80180F98, 0x80180FA8
            // and 0x80180FB8.
            ctx.A1 = ctx.A1 << 1;
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.At = 0x80080000U;
            ctx.At = ctx.At + ctx.V0;
            ctx.A2 = m.ReadU32(ctx.At + 0x6FECU);
            // Finishes the division. For t = 1, HI = -52, so (-52 + 120) >> 2 = 17. For t = 7, HI
            // = -360, so (-360 + 840) >> 2 = 120.
            ctx.V0 = ctx.HI;
            ctx.V0 = ctx.V0 + ctx.A0;
            ctx.V0 = (u32)((s32)ctx.V0 >> 2);
            ctx.A0 = (u32)((s32)ctx.A0 >> 31);
            ctx.A0 = ctx.V0 - ctx.A0;
            // Runs exactly three passes, starting one record past the allocated one. On each pass
            // one x pair gets A0 + 0x68 and 0x98 - A0, and the other gets T1 and T0. At t = 7
            // these come to 0xE0/0x20 and 0x20/0xE0.
            do {
                Interrupts.Poll(ctx, mem);
                // The first pass takes its y values from the 0x80180F98 and 0x80180F88 tables plus
                // 0xA7, and lowers bytes +0x2A/+0x1E by 16.
                if (ctx.A3 != 0U) {
                    ctx.V0 = ctx.A0 + 0x0068U;
                } else {
                    ctx.V0 = ctx.A0 + 0x0068U;
                    m.WriteU16(ctx.A2 + 0x0020U, (u16)(ctx.V0));
                    ctx.V0 = 0x00000098U;
                    ctx.V0 = ctx.V0 - ctx.A0;
                    m.WriteU16(ctx.A2 + 0x0014U, (u16)(ctx.T1));
                    m.WriteU16(ctx.A2 + 0x0008U, (u16)(ctx.T0));
                    m.WriteU16(ctx.A2 + 0x002CU, (u16)(ctx.V0));
                    ctx.At = 0x80180000U;
                    ctx.At = ctx.At + ctx.A1;
                    ctx.V0 = m.ReadU16(ctx.At + 0x0F98U);
                    ctx.V0 = ctx.V0 + 0x00A7U;
                    m.WriteU16(ctx.A2 + 0x0016U, (u16)(ctx.V0));
                    m.WriteU16(ctx.A2 + 0x000AU, (u16)(ctx.V0));
                    ctx.V0 = m.ReadU8(ctx.A2 + 0x002AU);
                    ctx.At = 0x80180000U;
                    ctx.At = ctx.At + ctx.A1;
                    ctx.V1 = m.ReadU16(ctx.At + 0x0F88U);
                    ctx.V0 = ctx.V0 - 16U;
                    ctx.V1 = ctx.V1 + 0x00A7U;
                    m.WriteU8(ctx.A2 + 0x002AU, (u8)(ctx.V0));
                    m.WriteU8(ctx.A2 + 0x001EU, (u8)(ctx.V0));
                    goto L_PrimStretchNext;
                }
                // The later passes swap which x halfwords receive each value. They use the
                // 0x80180FA8 and 0x80180FB8 tables instead, and lower bytes +0x11/+0x05 by 16.
                m.WriteU16(ctx.A2 + 0x0008U, (u16)(ctx.V0));
                ctx.V0 = 0x00000098U;
                ctx.V0 = ctx.V0 - ctx.A0;
                m.WriteU16(ctx.A2 + 0x0014U, (u16)(ctx.V0));
                m.WriteU16(ctx.A2 + 0x002CU, (u16)(ctx.T1));
                m.WriteU16(ctx.A2 + 0x0020U, (u16)(ctx.T0));
                ctx.At = 0x80180000U;
                ctx.At = ctx.At + ctx.A1;
                ctx.V0 = m.ReadU16(ctx.At + 0x0FA8U);
                ctx.V0 = ctx.V0 + 0x00A7U;
                m.WriteU16(ctx.A2 + 0x0016U, (u16)(ctx.V0));
                m.WriteU16(ctx.A2 + 0x000AU, (u16)(ctx.V0));
                ctx.V0 = m.ReadU8(ctx.A2 + 0x0011U);
                ctx.At = 0x80180000U;
                ctx.At = ctx.At + ctx.A1;
                ctx.V1 = m.ReadU16(ctx.At + 0x0FB8U);
                ctx.V0 = ctx.V0 - 16U;
                ctx.V1 = ctx.V1 + 0x00A7U;
                m.WriteU8(ctx.A2 + 0x0011U, (u8)(ctx.V0));
                m.WriteU8(ctx.A2 + 0x0005U, (u8)(ctx.V0));
            L_PrimStretchNext:
                m.WriteU16(ctx.A2 + 0x002EU, (u16)(ctx.V1));
                m.WriteU16(ctx.A2 + 0x0022U, (u16)(ctx.V1));
                ctx.A2 = m.ReadU32(ctx.A2 + 0x0000U);
                ctx.A3 = ctx.A3 + 1U;
                ctx.V0 = (u32)((s32)ctx.A3 < 3 ? 1 : 0);
            } while (ctx.V0 != 0U);
        // Shared by the two handlers above. It increments +0x7C, and on reaching 8 it clears the
        // counter and advances the step, so each of those handlers runs for eight frames.
        L_StretchTick:
            ctx.V0 = m.ReadU16(ctx.S1 + 0x007CU);
            ctx.V1 = 0x00000008U;
            ctx.V0 = ctx.V0 + 1U;
            m.WriteU16(ctx.S1 + 0x007CU, (u16)(ctx.V0));
            ctx.V0 = ctx.V0 & 0xFFFFU;
            if (ctx.V0 != ctx.V1) goto L_8018EB90;
            ctx.V0 = m.ReadU16(ctx.S1 + 0x002CU);
            m.WriteU16(ctx.S1 + 0x007CU, 0);
            ctx.V0 = ctx.V0 + 1U;
        L_StoreStep:
            m.WriteU16(ctx.S1 + 0x002CU, (u16)(ctx.V0));
            goto L_8018EB90;
        // Zeroes +0x32 of the allocated record and sets its x at +0x08 to 0x80 minus the halfword
        // at +0x7E. For example, +0x7E = 0x40 gives 0x40.
        L_8018EA30:
            ctx.V1 = m.ReadU32(ctx.S1 + 0x0064U);
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000U;
            ctx.V1 = ctx.V1 + 0x6FECU;
            ctx.A2 = ctx.V0 + ctx.V1;
            ctx.V1 = m.ReadU16(ctx.S1 + 0x007EU);
            ctx.V0 = 0x00000080U;
            m.WriteU16(ctx.A2 + 0x0032U, 0);
            ctx.V0 = ctx.V0 - ctx.V1;
            m.WriteU16(ctx.A2 + 0x0008U, (u16)(ctx.V0));
            // The counter at +0x7C starts at 0 here because L_StretchTick cleared it. The entity
            // is destroyed on the call that lifts the counter to 0x61, which is the 97th call.
            ctx.V0 = m.ReadU16(ctx.S1 + 0x007CU);
            ctx.V0 = ctx.V0 + 1U;
            m.WriteU16(ctx.S1 + 0x007CU, (u16)(ctx.V0));
            ctx.V0 = m.ReadU16(ctx.S1 + 0x007CU);
            ctx.V0 = (u32)(ctx.V0 < 0x0061U ? 1 : 0);
            if (ctx.V0 != 0U) goto L_8018EB90;
        // DestroyEntity_wrp gets the entity in A0, and the method then exits through L_Return.
        L_8018EA90:
            ctx.A0 = ctx.S1;
            ctx.RA = 0x8018EA98U;
            DestroyEntity_wrp(ctx, mem);
            goto L_Return;
        // Reached from the search in the tail with A2 on a record whose +0x32 was 8. The record is
        // rebuilt as a 12-by-12 quad around the entity.
        L_Sparkle:
            Interrupts.Poll(ctx, mem);
            ctx.V0 = 0x0000001AU;
            m.WriteU16(ctx.A2 + 0x001AU, (u16)(ctx.V0));
            ctx.V0 = 0x000001B1U;
            m.WriteU16(ctx.A2 + 0x000EU, (u16)(ctx.V0));
            ctx.V0 = 0x00000010U;
            m.WriteU8(ctx.A2 + 0x0030U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x0018U, (u8)(ctx.V0));
            ctx.V0 = 0x00000050U;
            m.WriteU8(ctx.A2 + 0x0019U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x000DU, (u8)(ctx.V0));
            ctx.V0 = 0x00000060U;
            m.WriteU8(ctx.A2 + 0x0024U, 0);
            m.WriteU8(ctx.A2 + 0x000CU, 0);
            m.WriteU8(ctx.A2 + 0x0031U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x0025U, (u8)(ctx.V0));
            // Index i = (+0x82 & 7) * 2 selects halfword offsets from the tables at 0x80180FC8 and
            // 0x80180FD8. These offsets are added to entity +0x02 and +0x06, and the box spans ±6.
            // For example, +0x82 = 9 gives i = 2.
            ctx.V1 = m.ReadU16(ctx.S1 + 0x0082U);
            ctx.S0 = m.ReadU16(ctx.S1 + 0x0002U);
            ctx.V1 = ctx.V1 & 7U;
            ctx.V1 = ctx.V1 << 1;
            ctx.At = 0x80180000U;
            ctx.At = ctx.At + ctx.V1;
            ctx.V0 = m.ReadU16(ctx.At + 0x0FC8U);
            ctx.V0 = ctx.S0 + ctx.V0;
            ctx.A0 = ctx.V0 - 6U;
            ctx.V0 = ctx.V0 + 6U;
            m.WriteU16(ctx.A2 + 0x0020U, (u16)(ctx.A0));
            m.WriteU16(ctx.A2 + 0x0008U, (u16)(ctx.A0));
            m.WriteU16(ctx.A2 + 0x002CU, (u16)(ctx.V0));
            m.WriteU16(ctx.A2 + 0x0014U, (u16)(ctx.V0));
            ctx.S0 = m.ReadU16(ctx.S1 + 0x0006U);
            ctx.At = 0x80180000U;
            ctx.At = ctx.At + ctx.V1;
            ctx.V1 = m.ReadU16(ctx.At + 0x0FD8U);
            // All twelve colour bytes start at 0x80, and the aging loop later lowers them by 6 per
            // frame.
            ctx.V0 = 0x00000080U;
            m.WriteU8(ctx.A2 + 0x0028U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x001CU, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x0010U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x0004U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x0029U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x001DU, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x0011U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x0005U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x002AU, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x001EU, (u8)(ctx.V0));
            ctx.V1 = ctx.S0 + ctx.V1;
            ctx.A0 = ctx.V1 - 6U;
            ctx.V1 = ctx.V1 + 6U;
            m.WriteU16(ctx.A2 + 0x0016U, (u16)(ctx.A0));
            m.WriteU16(ctx.A2 + 0x000AU, (u16)(ctx.A0));
            m.WriteU16(ctx.A2 + 0x002EU, (u16)(ctx.V1));
            m.WriteU16(ctx.A2 + 0x0022U, (u16)(ctx.V1));
            m.WriteU8(ctx.A2 + 0x0012U, (u8)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x0006U, (u8)(ctx.V0));
            // Age byte +0x13 starts at 0, and +0x32 = 0x37 takes the record out of the free pool
            // marked by 8.
            ctx.V0 = 0x0000007FU;
            m.WriteU16(ctx.A2 + 0x0026U, (u16)(ctx.V0));
            ctx.V0 = 0x00000037U;
            m.WriteU8(ctx.A2 + 0x0013U, 0);
            m.WriteU16(ctx.A2 + 0x0032U, (u16)(ctx.V0));
            goto L_SparkleDone;
        // Common tail. Only steps 0 and 1 call the routine at 0x8018D990, with the entity in A0
        // and the halfword at 0x80040000 - 0x3668 in A1.
        L_8018EB90:
            ctx.V0 = m.ReadU16(ctx.S1 + 0x002CU);
            ctx.V0 = (u32)(ctx.V0 < 2U ? 1 : 0);
            if (ctx.V0 == 0U) goto L_UpdateSparkles;
            ctx.A1 = 0x80040000U;
            ctx.A1 = m.ReadU16(ctx.A1 - 0x3668U);
            ctx.A0 = ctx.S1;
            ctx.RA = 0x8018EBB4U;
            Dispatcher.Call(ctx, mem, 0x8018D990U);
            // A3 counts 2, 1 and 0, so +0 is followed three times and A2 lands on the fourth
            // record of the chain.
            ctx.V0 = m.ReadU32(ctx.S1 + 0x0064U);
            ctx.A3 = 0x00000002U;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V0 = 0x80080000U;
            ctx.V0 = ctx.V0 + 0x6FECU;
            ctx.A2 = ctx.V1 + ctx.V0;
            do {
                Interrupts.Poll(ctx, mem);
                ctx.A2 = m.ReadU32(ctx.A2 + 0x0000U);
                ctx.A3 = ctx.A3 - 1U;
            } while ((s32)ctx.A3 >= 0);
            // A nonzero timer at +0x80 only counts down this frame, so a spawn is attempted only
            // on calls where it is 0.
            ctx.V0 = m.ReadU16(ctx.S1 + 0x0080U);
            if (ctx.V0 != 0U) {
                ctx.A3 = 0U;
                goto L_SparkleWait;
            }
            ctx.A3 = 0U;
            ctx.V1 = 0x00000008U;
            // Checks up to four records for +0x32 == 8 and follows +0 links without a null check.
            // The first match is rebuilt at L_Sparkle.
            do {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = m.ReadU16(ctx.A2 + 0x0032U);
                if (ctx.V0 == ctx.V1) {
                    ctx.A3 = ctx.A3 + 1U;
                    goto L_Sparkle;
                }
                ctx.A3 = ctx.A3 + 1U;
                ctx.A2 = m.ReadU32(ctx.A2 + 0x0000U);
                ctx.V0 = (u32)((s32)ctx.A3 < 4 ? 1 : 0);
            } while (ctx.V0 != 0U);
        // Reloads the timer with 4 and bumps the counter at +0x82, whether or not a record was
        // found. The four countdown frames then put the next attempt five calls later.
        L_SparkleDone:
            ctx.V0 = m.ReadU16(ctx.S1 + 0x0082U);
            ctx.V1 = 0x00000004U;
            m.WriteU16(ctx.S1 + 0x0080U, (u16)(ctx.V1));
            ctx.V0 = ctx.V0 + 1U;
            m.WriteU16(ctx.S1 + 0x0082U, (u16)(ctx.V0));
            goto L_UpdateSparkles;
        // Counts the spawn timer at +0x80 down by one.
        L_SparkleWait:
            ctx.V0 = m.ReadU16(ctx.S1 + 0x0080U);
            ctx.V0 = ctx.V0 - 1U;
            m.WriteU16(ctx.S1 + 0x0080U, (u16)(ctx.V0));
        // Runs for every step. It skips the first three records again and then ages every record
        // up to the null link.
        L_UpdateSparkles:
            ctx.V0 = m.ReadU32(ctx.S1 + 0x0064U);
            ctx.A3 = 0x00000002U;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V0 = 0x80080000U;
            ctx.V0 = ctx.V0 + 0x6FECU;
            ctx.A2 = ctx.V1 + ctx.V0;
            do {
                Interrupts.Poll(ctx, mem);
                ctx.A2 = m.ReadU32(ctx.A2 + 0x0000U);
                ctx.A3 = ctx.A3 - 1U;
            } while ((s32)ctx.A3 >= 0);
            if (ctx.A2 == 0U) {
                ctx.A3 = 0x00000008U;
            } else {
                ctx.A3 = 0x00000008U;
                do {
                    Interrupts.Poll(ctx, mem);
                    ctx.V0 = m.ReadU16(ctx.A2 + 0x0032U);
                    // Records marked 8 are idle and left untouched.
                    if (ctx.V0 != ctx.A3) {
                        ctx.V0 = m.ReadU8(ctx.A2 + 0x0013U);
                        // On three calls out of four (age & 3 nonzero), +0x16 and +0x2E drop by 1
                        // while +0x0A and +0x22 take their previous values.
                        ctx.V0 = ctx.V0 & 3U;
                        if (ctx.V0 != 0U) {
                            ctx.V1 = m.ReadU16(ctx.A2 + 0x0016U);
                            ctx.A0 = m.ReadU16(ctx.A2 + 0x002EU);
                            ctx.V0 = ctx.V1 - 1U;
                            m.WriteU16(ctx.A2 + 0x0016U, (u16)(ctx.V0));
                            ctx.V0 = ctx.A0 - 1U;
                            m.WriteU16(ctx.A2 + 0x000AU, (u16)(ctx.V1));
                            m.WriteU16(ctx.A2 + 0x002EU, (u16)(ctx.V0));
                            m.WriteU16(ctx.A2 + 0x0022U, (u16)(ctx.A0));
                        } else {
                            // On every fourth call, +0x2E/+0x22 drop by 2. The halfword +0x20
                            // rises by 1 and +0x2C drops by 1, while +0x08 and +0x14 take their
                            // previous values.
                            ctx.V0 = m.ReadU16(ctx.A2 + 0x002EU);
                            ctx.V1 = m.ReadU16(ctx.A2 + 0x0020U);
                            ctx.A0 = m.ReadU16(ctx.A2 + 0x002CU);
                            ctx.V0 = ctx.V0 - 2U;
                            m.WriteU16(ctx.A2 + 0x002EU, (u16)(ctx.V0));
                            m.WriteU16(ctx.A2 + 0x0022U, (u16)(ctx.V0));
                            ctx.V0 = ctx.V1 + 1U;
                            m.WriteU16(ctx.A2 + 0x0020U, (u16)(ctx.V0));
                            ctx.V0 = ctx.A0 - 1U;
                            m.WriteU16(ctx.A2 + 0x0008U, (u16)(ctx.V1));
                            m.WriteU16(ctx.A2 + 0x002CU, (u16)(ctx.V0));
                            m.WriteU16(ctx.A2 + 0x0014U, (u16)(ctx.A0));
                        }
                        // Each of the three colour groups drops by 6, with byte wraparound, and
                        // the age at +0x13 goes up by 1.
                        ctx.V1 = m.ReadU8(ctx.A2 + 0x0028U);
                        ctx.A0 = m.ReadU8(ctx.A2 + 0x0029U);
                        ctx.V0 = m.ReadU8(ctx.A2 + 0x0013U);
                        ctx.V1 = ctx.V1 - 6U;
                        ctx.V0 = ctx.V0 + 1U;
                        m.WriteU8(ctx.A2 + 0x0013U, (u8)(ctx.V0));
                        ctx.V0 = m.ReadU8(ctx.A2 + 0x002AU);
                        ctx.A1 = m.ReadU8(ctx.A2 + 0x0013U);
                        ctx.A0 = ctx.A0 - 6U;
                        m.WriteU8(ctx.A2 + 0x0028U, (u8)(ctx.V1));
                        m.WriteU8(ctx.A2 + 0x001CU, (u8)(ctx.V1));
                        m.WriteU8(ctx.A2 + 0x0010U, (u8)(ctx.V1));
                        m.WriteU8(ctx.A2 + 0x0004U, (u8)(ctx.V1));
                        m.WriteU8(ctx.A2 + 0x0029U, (u8)(ctx.A0));
                        m.WriteU8(ctx.A2 + 0x001DU, (u8)(ctx.A0));
                        m.WriteU8(ctx.A2 + 0x0011U, (u8)(ctx.A0));
                        m.WriteU8(ctx.A2 + 0x0005U, (u8)(ctx.A0));
                        ctx.V0 = ctx.V0 - 6U;
                        // Once the age reaches 17, +0x32 returns to 8 and the record is free for
                        // reuse. At that point its colours are 0x80 - 17 * 6 = 26.
                        ctx.A1 = (u32)(ctx.A1 < 0x00000011U ? 1 : 0);
                        m.WriteU8(ctx.A2 + 0x002AU, (u8)(ctx.V0));
                        m.WriteU8(ctx.A2 + 0x001EU, (u8)(ctx.V0));
                        m.WriteU8(ctx.A2 + 0x0012U, (u8)(ctx.V0));
                        if (ctx.A1 != 0U) {
                            m.WriteU8(ctx.A2 + 0x0006U, (u8)(ctx.V0));
                        } else {
                            m.WriteU8(ctx.A2 + 0x0006U, (u8)(ctx.V0));
                            m.WriteU16(ctx.A2 + 0x0032U, (u16)(ctx.A3));
                        }
                    }
                    ctx.A2 = m.ReadU32(ctx.A2 + 0x0000U);
                } while (ctx.A2 != 0U);
            }
        // Restores RA and S0 to S5 from the slots written on entry and releases the 0x50-byte
        // frame.
        L_Return:
            ctx.RA = m.ReadU32(ctx.SP + 0x0048U);
            ctx.S5 = m.ReadU32(ctx.SP + 0x0044U);
            ctx.S4 = m.ReadU32(ctx.SP + 0x0040U);
            ctx.S3 = m.ReadU32(ctx.SP + 0x003CU);
            ctx.S2 = m.ReadU32(ctx.SP + 0x0038U);
            ctx.S1 = m.ReadU32(ctx.SP + 0x0034U);
            ctx.S0 = m.ReadU32(ctx.SP + 0x0030U);
            ctx.SP = ctx.SP + 0x50U;
            return;
        // The handlers from here on read and write the entity through S0, not S1, and leave
        // through L_BannerReturn. This one initialises the entity with the address 0x8018044C.
        L_8018EF0C:
            ctx.A0 = 0x80180000U;
            ctx.A0 = ctx.A0 + 0x44CU;
            ctx.RA = 0x8018EF1CU;
            InitializeEntity_wrp(ctx, mem);
            // Sets bit 0x10000 and toggles bit 0x08000000 in the word at +0x34.
            ctx.V1 = 0x00010000U;
            ctx.V0 = m.ReadU32(ctx.S0 + 0x0034U);
            ctx.A0 = m.ReadU16(ctx.S0 + 0x0030U);
            ctx.V0 = ctx.V0 | ctx.V1;
            ctx.V1 = 0x08000000U;
            ctx.V0 = ctx.V0 ^ ctx.V1;
            // A zero parameter at +0x30 is replaced by 0x60, which L_8018F3A8 later uses as its
            // frame limit.
            if (ctx.A0 != 0U) {
                m.WriteU32(ctx.S0 + 0x0034U, ctx.V0);
            } else {
                m.WriteU32(ctx.S0 + 0x0034U, ctx.V0);
                ctx.V0 = 0x00000060U;
                m.WriteU16(ctx.S0 + 0x0030U, (u16)(ctx.V0));
            }
            // Calls the same routine as the fresh-entity handler, this time with A1 = 3, and a -1
            // result resets the step to 0.
            ctx.A0 = 0x00000004U;
            ctx.V0 = 0x80040000U;
            ctx.V0 = m.ReadU32(ctx.V0 - 0x3848U);
            ctx.A1 = 0x00000003U;
            ctx.RA = 0x8018EF5CU;
            Dispatcher.Call(ctx, mem, ctx.V0);
            ctx.V0 = ctx.V0 << 16;
            ctx.A0 = (u32)((s32)ctx.V0 >> 16);
            ctx.V0 = 0xFFFFFFFFU;
            if (ctx.A0 != ctx.V0) {
                ctx.V0 = ctx.A0 << 1;
            } else {
                ctx.V0 = ctx.A0 << 1;
                m.WriteU16(ctx.S0 + 0x002CU, 0);
                goto L_BannerReturn;
            }
            // Computes the record address as index * 52 + 0x80086FEC, the same way as the handler
            // above.
            ctx.V0 = ctx.V0 + ctx.A0;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.A0;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000U;
            ctx.V1 = ctx.V1 + 0x6FECU;
            ctx.A1 = ctx.V0 + ctx.V1;
            // Stores the index at +0x64 and sets 0x00800000 in +0x34, then marks every record in
            // the chain with +0x32 = 8.
            ctx.V0 = m.ReadU32(ctx.S0 + 0x0034U);
            ctx.V1 = 0x00800000U;
            m.WriteU32(ctx.S0 + 0x0064U, ctx.A0);
            ctx.V0 = ctx.V0 | ctx.V1;
            if (ctx.A1 == 0U) {
                m.WriteU32(ctx.S0 + 0x0034U, ctx.V0);
            } else {
                m.WriteU32(ctx.S0 + 0x0034U, ctx.V0);
                ctx.V0 = 0x00000008U;
                do {
                    Interrupts.Poll(ctx, mem);
                    m.WriteU16(ctx.A1 + 0x0032U, (u16)(ctx.V0));
                    ctx.A1 = m.ReadU32(ctx.A1 + 0x0000U);
                } while (ctx.A1 != 0U);
            }
            // Reads two bytes from the pointer at +0x7C into +0x80 and +0x82, then advances the
            // pointer by 2. For example, bytes 0x40 and 0x10 give a width of 0x40 and a height of
            // 0x10.
            ctx.A0 = m.ReadU32(ctx.S0 + 0x007CU);
            ctx.V0 = m.ReadU8(ctx.A0 + 0x0000U);
            m.WriteU16(ctx.S0 + 0x0080U, (u16)(ctx.V0));
            ctx.V0 = m.ReadU32(ctx.S0 + 0x007CU);
            ctx.V1 = m.ReadU8(ctx.A0 + 0x0001U);
            ctx.V0 = ctx.V0 + 2U;
            m.WriteU32(ctx.S0 + 0x007CU, ctx.V0);
            m.WriteU16(ctx.S0 + 0x0082U, (u16)(ctx.V1));
            goto L_BannerReturn;
        // Fills the block at SP+0x20..0x26 with 0, 0x180, 0x40 and the height from +0x82, and
        // clears it through ClearImage with A1 to A3 set to 0.
        L_8018EFF0:
            ctx.A0 = ctx.SP + 0x0020U;
            ctx.A1 = 0x00000000U;
            ctx.A2 = 0x00000000U;
            ctx.V0 = 0x00000180U;
            m.WriteU16(ctx.SP + 0x0022U, (u16)(ctx.V0));
            ctx.V0 = 0x00000040U;
            m.WriteU16(ctx.SP + 0x0020U, 0);
            m.WriteU16(ctx.SP + 0x0024U, (u16)(ctx.V0));
            ctx.V0 = m.ReadU16(ctx.S0 + 0x0082U);
            ctx.A3 = 0x00000000U;
            m.WriteU16(ctx.SP + 0x0026U, (u16)(ctx.V0));
            ctx.RA = 0x8018F020U;
            SoTN_main.ClearImage(ctx, mem);
            ctx.V1 = m.ReadU32(ctx.S0 + 0x0064U);
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000U;
            ctx.V1 = ctx.V1 + 0x6FECU;
            ctx.A1 = ctx.V0 + ctx.V1;
            if (ctx.A1 == 0U) {
                ctx.A2 = 0U;
            } else {
                ctx.A2 = 0U;
                ctx.A0 = 0x00000080U;
                // Walks every record until a zero link. A2 counts the records: 0 for the first,
                // then 1, then higher.
                while (true) {
                    Interrupts.Poll(ctx, mem);
                    // The first record is placed at (x - w/2, y - h/2), using x and y from +0x02
                    // and +0x06 and w and h from +0x80 and +0x82. For example, x = 0x80 and w =
                    // 0x40 give 0x60. Its size bytes take the low bytes of w and h, and it is
                    // marked with +0x32 = 8.
                    if (ctx.A2 != 0U) {
                        ctx.V0 = 0x00000003U;
                    } else {
                        ctx.V0 = 0x00000003U;
                        ctx.V0 = 0x00000006U;
                        m.WriteU8(ctx.A1 + 0x0007U, (u8)(ctx.V0));
                        ctx.V0 = 0x00000010U;
                        m.WriteU16(ctx.A1 + 0x001AU, (u16)(ctx.V0));
                        ctx.V0 = m.ReadU16(ctx.S0 + 0x0080U);
                        ctx.V1 = m.ReadU16(ctx.S0 + 0x0002U);
                        ctx.V0 = ctx.V0 >> 1;
                        ctx.V1 = ctx.V1 - ctx.V0;
                        m.WriteU16(ctx.A1 + 0x0008U, (u16)(ctx.V1));
                        ctx.V0 = m.ReadU16(ctx.S0 + 0x0082U);
                        ctx.V1 = m.ReadU16(ctx.S0 + 0x0006U);
                        m.WriteU8(ctx.A1 + 0x000CU, 0);
                        m.WriteU8(ctx.A1 + 0x000DU, (u8)(ctx.A0));
                        ctx.V0 = ctx.V0 >> 1;
                        ctx.V1 = ctx.V1 - ctx.V0;
                        m.WriteU16(ctx.A1 + 0x000AU, (u16)(ctx.V1));
                        ctx.V0 = m.ReadU8(ctx.S0 + 0x0080U);
                        m.WriteU8(ctx.A1 + 0x0018U, (u8)(ctx.V0));
                        ctx.V1 = m.ReadU8(ctx.S0 + 0x0082U);
                        ctx.V0 = 0x000001A1U;
                        m.WriteU16(ctx.A1 + 0x000EU, (u16)(ctx.V0));
                        ctx.V0 = 0x000001FDU;
                        m.WriteU16(ctx.A1 + 0x0026U, (u16)(ctx.V0));
                        ctx.V0 = 0x00000008U;
                        m.WriteU16(ctx.A1 + 0x0032U, (u16)(ctx.V0));
                        m.WriteU8(ctx.A1 + 0x0019U, (u8)(ctx.V1));
                        goto L_BannerNext;
                    }
                    // Every later record spans from x - w/2 - 4 to x + w/2 + 4, with all colour
                    // bytes cleared first. With the same numbers, that is 0x5C to 0xA4.
                    m.WriteU8(ctx.A1 + 0x0007U, (u8)(ctx.V0));
                    ctx.V1 = m.ReadU16(ctx.S0 + 0x0080U);
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x0002U);
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 - ctx.V1;
                    ctx.V0 = ctx.V0 - 4U;
                    m.WriteU16(ctx.A1 + 0x0020U, (u16)(ctx.V0));
                    m.WriteU16(ctx.A1 + 0x0008U, (u16)(ctx.V0));
                    ctx.V1 = m.ReadU16(ctx.S0 + 0x0080U);
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x0002U);
                    m.WriteU8(ctx.A1 + 0x0028U, 0);
                    m.WriteU8(ctx.A1 + 0x001CU, 0);
                    m.WriteU8(ctx.A1 + 0x0010U, 0);
                    m.WriteU8(ctx.A1 + 0x0004U, 0);
                    m.WriteU8(ctx.A1 + 0x0029U, 0);
                    m.WriteU8(ctx.A1 + 0x001DU, 0);
                    m.WriteU8(ctx.A1 + 0x0011U, 0);
                    m.WriteU8(ctx.A1 + 0x0005U, 0);
                    m.WriteU8(ctx.A1 + 0x002AU, 0);
                    m.WriteU8(ctx.A1 + 0x001EU, 0);
                    m.WriteU8(ctx.A1 + 0x0012U, 0);
                    m.WriteU8(ctx.A1 + 0x0006U, 0);
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    ctx.V0 = ctx.V0 + 4U;
                    m.WriteU16(ctx.A1 + 0x002CU, (u16)(ctx.V0));
                    m.WriteU16(ctx.A1 + 0x0014U, (u16)(ctx.V0));
                    // The second record gets 0x80 in its +0x06 byte group and y = y - h/2 - 4.
                    // Every record after that gets 0x80 in its +0x05 group and y = y + h/2 + 4.
                    ctx.V0 = 0x00000001U;
                    if (ctx.A2 == ctx.V0) {
                        ctx.V1 = m.ReadU16(ctx.S0 + 0x0082U);
                        ctx.V0 = m.ReadU16(ctx.S0 + 0x0006U);
                        m.WriteU8(ctx.A1 + 0x002AU, (u8)(ctx.A0));
                        m.WriteU8(ctx.A1 + 0x001EU, (u8)(ctx.A0));
                        m.WriteU8(ctx.A1 + 0x0012U, (u8)(ctx.A0));
                        m.WriteU8(ctx.A1 + 0x0006U, (u8)(ctx.A0));
                        ctx.V1 = ctx.V1 >> 1;
                        ctx.V0 = ctx.V0 - ctx.V1;
                        ctx.V0 = ctx.V0 - 4U;
                    } else {
                        ctx.V1 = m.ReadU16(ctx.S0 + 0x0082U);
                        ctx.V0 = m.ReadU16(ctx.S0 + 0x0006U);
                        m.WriteU8(ctx.A1 + 0x0029U, (u8)(ctx.A0));
                        m.WriteU8(ctx.A1 + 0x001DU, (u8)(ctx.A0));
                        m.WriteU8(ctx.A1 + 0x0011U, (u8)(ctx.A0));
                        m.WriteU8(ctx.A1 + 0x0005U, (u8)(ctx.A0));
                        ctx.V1 = ctx.V1 >> 1;
                        ctx.V0 = ctx.V0 + ctx.V1;
                        ctx.V0 = ctx.V0 + 4U;
                    }
                    // All four y halfwords get the same value, so each of these records starts
                    // with zero height.
                    m.WriteU16(ctx.A1 + 0x002EU, (u16)(ctx.V0));
                    m.WriteU16(ctx.A1 + 0x0022U, (u16)(ctx.V0));
                    m.WriteU16(ctx.A1 + 0x0016U, (u16)(ctx.V0));
                    m.WriteU16(ctx.A1 + 0x000AU, (u16)(ctx.V0));
                    ctx.V0 = 0x000001FCU;
                    m.WriteU16(ctx.A1 + 0x0026U, (u16)(ctx.V0));
                    ctx.V0 = 0x00000011U;
                    m.WriteU16(ctx.A1 + 0x0032U, (u16)(ctx.V0));
                L_BannerNext:
                    ctx.A1 = m.ReadU32(ctx.A1 + 0x0000U);
                    if (ctx.A1 == 0U) {
                        break;
                    }
                    ctx.A2 = ctx.A2 + 1U;
                }
                ctx.A2 = ctx.A2 + 1U;
            }
            // Advances the step by way of L_BannerStoreStep.
            ctx.V0 = m.ReadU16(ctx.S0 + 0x002CU);
            ctx.V0 = ctx.V0 + 1U;
            goto L_BannerStoreStep;
        // Clears (w/2) * h bytes of the scratch buffer. For example, w = 0x40 and h = 0x10 give
        // 512 bytes. The handler then copies the string at +0x7C into the buffer and passes it to
        // LoadTPage.
        L_8018F1CC:
            ctx.V0 = m.ReadU16(ctx.S0 + 0x0080U);
            ctx.V1 = m.ReadU16(ctx.S0 + 0x0082U);
            ctx.V0 = ctx.V0 >> 1;
            s64 areaProduct = (s64)(s32)ctx.V0 * (s64)(s32)ctx.V1;
            ctx.LO = (u32)areaProduct;
            ctx.HI = (u32)(areaProduct >> 32);
            ctx.S2 = 0x80080000U;
            ctx.S2 = ctx.S2 - 0x101CU;
            ctx.S1 = ctx.S2;
            ctx.A0 = m.ReadU32(ctx.S0 + 0x007CU);
            ctx.A2 = 0U;
            ctx.V0 = ctx.LO;
            // A count of zero or less leaves the buffer uncleared.
            if ((s32)ctx.V0 <= 0) {
                m.WriteU16(ctx.SP + 0x0028U, 0);
            } else {
                m.WriteU16(ctx.SP + 0x0028U, 0);
                // The loop recomputes the byte count from +0x80 and +0x82 on every pass, and
                // clearing goes one byte at a time through S1.
                while (true) {
                    Interrupts.Poll(ctx, mem);
                    m.WriteU8(ctx.S1 + 0x0000U, 0);
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x0080U);
                    ctx.V1 = m.ReadU16(ctx.S0 + 0x0082U);
                    ctx.V0 = ctx.V0 >> 1;
                    s64 clearProduct = (s64)(s32)ctx.V0 * (s64)(s32)ctx.V1;
                    ctx.LO = (u32)clearProduct;
                    ctx.HI = (u32)(clearProduct >> 32);
                    ctx.A2 = ctx.A2 + 1U;
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (u32)((s32)ctx.A2 < (s32)ctx.V0 ? 1 : 0);
                    if (ctx.V0 == 0U) {
                        break;
                    }
                    ctx.S1 = ctx.S1 + 1U;
                }
                ctx.S1 = ctx.S1 + 1U;
                // S1 goes back to the start of the buffer for the text pass.
                ctx.S1 = ctx.S2;
            }
            ctx.S3 = 0x00000001U;
            // A byte of 0 ends the string. A byte of 1 starts a new line: it skips the byte,
            // resets SP+0x28, and moves S1 to the buffer start plus w * 8, which is sixteen rows
            // of w/2 bytes.
            while (true) {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = m.ReadU8(ctx.A0 + 0x0000U);
                if (ctx.V0 == 0U) {
                    ctx.A1 = 0U;
                    break;
                }
                ctx.A1 = 0U;
                if (ctx.V0 != ctx.S3) {
                    ctx.A1 = ctx.SP + 0x0028U;
                } else {
                    ctx.A1 = ctx.SP + 0x0028U;
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x0080U);
                    ctx.A0 = ctx.A0 + 1U;
                    m.WriteU16(ctx.SP + 0x0028U, 0);
                    ctx.V0 = ctx.V0 << 3;
                    ctx.S1 = ctx.S2 + ctx.V0;
                    continue;
                }
                // Any other byte goes to BlitChar_wrp with the buffer position in A2 and w/2 in
                // A3. The returned V0 is the next string position.
                ctx.A3 = m.ReadU16(ctx.S0 + 0x0080U);
                ctx.A2 = ctx.S1;
                ctx.A3 = ctx.A3 >> 1;
                ctx.RA = 0x8018F26CU;
                BlitChar_wrp(ctx, mem);
                ctx.A0 = ctx.V0;
            }
            // LoadTPage gets the buffer in A0 and zeros in A1 to A3, with 0x180, w and h in the
            // stacked argument slots.
            ctx.A0 = ctx.S2;
            ctx.V0 = 0x00000180U;
            m.WriteU32(ctx.SP + 0x0010U, ctx.V0);
            ctx.V0 = m.ReadU16(ctx.S0 + 0x0080U);
            ctx.A2 = 0x00000000U;
            m.WriteU32(ctx.SP + 0x0014U, ctx.V0);
            ctx.V0 = m.ReadU16(ctx.S0 + 0x0082U);
            ctx.A3 = 0x00000000U;
            m.WriteU32(ctx.SP + 0x0018U, ctx.V0);
            ctx.RA = 0x8018F29CU;
            SoTN_main.LoadTPage(ctx, mem);
            goto L_BannerStepDone;
        // The counter t at +0x86 rises each call. The walk starts at the record after the
        // allocated one, so the record with the y - h/2 - 4 edge is visited first.
        L_8018F2A4:
            ctx.V0 = m.ReadU16(ctx.S0 + 0x0086U);
            ctx.V1 = m.ReadU32(ctx.S0 + 0x0064U);
            ctx.V0 = ctx.V0 + 1U;
            m.WriteU16(ctx.S0 + 0x0086U, (u16)(ctx.V0));
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.At = 0x80080000U;
            ctx.At = ctx.At + ctx.V0;
            ctx.A1 = m.ReadU32(ctx.At + 0x6FECU);
            if (ctx.A1 == 0U) {
                ctx.A2 = 0U;
            } else {
                ctx.A2 = 0U;
                while (true) {
                    Interrupts.Poll(ctx, mem);
                    // The spread d = ((h + 8) * t) / 8 is rounded toward zero by adding 7 before
                    // the shift when the product is negative. The first record visited gets its
                    // far y at +0x2E/+0x22 = +0x0A + d. For example, h = 0x10 and t = 4 give d =
                    // 12.
                    if (ctx.A2 == 0U) {
                        ctx.V0 = m.ReadU16(ctx.S0 + 0x0082U);
                        ctx.V1 = m.ReadU16(ctx.S0 + 0x0086U);
                        ctx.V0 = ctx.V0 + 8U;
                        s64 lowerProduct = (s64)(s32)ctx.V0 * (s64)(s32)ctx.V1;
                        ctx.LO = (u32)lowerProduct;
                        ctx.HI = (u32)(lowerProduct >> 32);
                        ctx.V0 = ctx.LO;
                        if ((s32)ctx.V0 < 0) {
                            ctx.V0 = ctx.V0 + 7U;
                        }
                        ctx.V0 = (u32)((s32)ctx.V0 >> 3);
                        ctx.V1 = m.ReadU16(ctx.A1 + 0x000AU);
                        ctx.A0 = m.ReadU8(ctx.A1 + 0x0012U);
                        ctx.V1 = ctx.V1 + ctx.V0;
                        // This colour byte falls by 16 per call, so it goes from 0x80 to 0 at t =
                        // 8.
                        ctx.A0 = ctx.A0 - 16U;
                        m.WriteU16(ctx.A1 + 0x002EU, (u16)(ctx.V1));
                        m.WriteU16(ctx.A1 + 0x0022U, (u16)(ctx.V1));
                        m.WriteU8(ctx.A1 + 0x0012U, (u8)(ctx.A0));
                        m.WriteU8(ctx.A1 + 0x0006U, (u8)(ctx.A0));
                    } else {
                        ctx.V0 = m.ReadU16(ctx.S0 + 0x0082U);
                        ctx.V1 = m.ReadU16(ctx.S0 + 0x0086U);
                        ctx.V0 = ctx.V0 + 8U;
                        s64 upperProduct = (s64)(s32)ctx.V0 * (s64)(s32)ctx.V1;
                        ctx.LO = (u32)upperProduct;
                        ctx.HI = (u32)(upperProduct >> 32);
                        ctx.V0 = ctx.LO;
                        if ((s32)ctx.V0 < 0) {
                            ctx.V0 = ctx.V0 + 7U;
                        }
                        ctx.V0 = (u32)((s32)ctx.V0 >> 3);
                        ctx.V1 = m.ReadU16(ctx.A1 + 0x0022U);
                        ctx.A0 = m.ReadU8(ctx.A1 + 0x0029U);
                        ctx.V1 = ctx.V1 - ctx.V0;
                        ctx.A0 = ctx.A0 - 16U;
                        m.WriteU16(ctx.A1 + 0x0016U, (u16)(ctx.V1));
                        m.WriteU16(ctx.A1 + 0x000AU, (u16)(ctx.V1));
                        m.WriteU8(ctx.A1 + 0x0029U, (u8)(ctx.A0));
                        m.WriteU8(ctx.A1 + 0x001DU, (u8)(ctx.A0));
                    }
                    ctx.A1 = m.ReadU32(ctx.A1 + 0x0000U);
                    if (ctx.A1 == 0U) {
                        break;
                    }
                    ctx.A2 = ctx.A2 + 1U;
                }
                ctx.A2 = ctx.A2 + 1U;
            }
            // At t = 8 the records span h + 8 in total, and control goes on to reset +0x86 and
            // advance the step.
            ctx.V1 = m.ReadU16(ctx.S0 + 0x0086U);
            ctx.V0 = 0x00000008U;
            if (ctx.V1 != ctx.V0) goto L_BannerReturn;
        L_BannerStepDone:
            ctx.V0 = m.ReadU16(ctx.S0 + 0x002CU);
            m.WriteU16(ctx.S0 + 0x0086U, 0);
            ctx.V0 = ctx.V0 + 1U;
        L_BannerStoreStep:
            m.WriteU16(ctx.S0 + 0x002CU, (u16)(ctx.V0));
            goto L_BannerReturn;
        // 0x6FEC + 0x32 = 0x701E, so this zeroes +0x32 of the allocated record itself.
        L_8018F3A8:
            ctx.V1 = m.ReadU32(ctx.S0 + 0x0064U);
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.At = 0x80080000U;
            ctx.At = ctx.At + ctx.V0;
            m.WriteU16(ctx.At + 0x701EU, 0);
            // +0x86 starts from 0 after L_BannerStepDone, so the entity is destroyed on the first
            // call where the count exceeds +0x30. With the default 0x60, that is the 97th call.
            ctx.V0 = m.ReadU16(ctx.S0 + 0x0086U);
            ctx.V0 = ctx.V0 + 1U;
            m.WriteU16(ctx.S0 + 0x0086U, (u16)(ctx.V0));
            ctx.V1 = m.ReadU16(ctx.S0 + 0x0086U);
            ctx.V0 = m.ReadU16(ctx.S0 + 0x0030U);
            ctx.V0 = (u32)(ctx.V0 < ctx.V1 ? 1 : 0);
            if (ctx.V0 != 0U) {
                ctx.A0 = ctx.S0;
                ctx.RA = 0x8018F400U;
                DestroyEntity_wrp(ctx, mem);
            }
        // Exit shared by the S0 handlers: it reloads RA and S3 down to S0 from frame slots 0x48
        // down to 0x38, then releases the 0x50-byte frame.
        L_BannerReturn:
            ctx.RA = m.ReadU32(ctx.SP + 0x0048U);
            ctx.S3 = m.ReadU32(ctx.SP + 0x0044U);
            ctx.S2 = m.ReadU32(ctx.SP + 0x0040U);
            ctx.S1 = m.ReadU32(ctx.SP + 0x003CU);
            ctx.S0 = m.ReadU32(ctx.SP + 0x0038U);
            ctx.SP = ctx.SP + 0x0050U;
        }
    }
}
