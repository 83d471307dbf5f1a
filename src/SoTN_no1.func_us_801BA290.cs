/*
 * Runs one update of an entity whose record address arrives in A0 and stays in S4. The 16-bit step
 * at +0x2C picks one of seven handler labels through an address table, and one handler runs a
 * second table on the sub-step at +0x2E. Handlers get a 0x34-byte block and a linked chain of
 * nodes through function pointers held at fixed addresses, and lay the chain out in fixed-size
 * segments whose first nodes are saved in record fields. On later calls they raise byte values,
 * move coordinates and count down timers in those segments, advancing the step or sub-step when a
 * target is reached, while a shared block projects a seven-row grid of points into the first
 * twelve nodes. The method keeps no state of its own between calls: everything lives in the
 * record, the nodes, fixed global words and the area at 0x1F800000, and a second block after the
 * main restore works on S0 instead of S4.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;
using static Recompiled.SoTN_no1;
using static Recompiled.SoTN_no2;
using static Recompiled.SoTN_no3;

namespace Recompiled;

public static unsafe partial class SoTN_no1 {
    /// <summary>
    /// Expects A0 to hold the record address. The 0x1D0-byte frame holds the saved registers at its
    /// top, a copied 92-byte block at SP+0x118, the halfword vectors and the matrix between SP+0x80
    /// and SP+0xCF, and the fifth and later call arguments at SP+0x10 to SP+0x1C.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BA290(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is any other IMemory, so this method only runs
        // against PSMemory.
        PSMemory mem = (PSMemory)(object)m;
        // Handlers that finish normally jump to tgt_801BB490, which adds the same 0x1D0 back; any
        // new exit path from the main body has to go there too.
        c.SP -= 0x1D0u;
        // S4 is saved before it is overwritten with the argument, because S4 then serves as the
        // record pointer for the whole main body.
        mem.WriteU32(c.SP + 0x1B8u, c.S4);
        c.S4 = c.A0;
        // The return address and the other callee-saved registers go to the top of the frame at
        // fixed offsets; the restore block reads them back from exactly these offsets, so the two
        // lists must change together.
        mem.WriteU32(c.SP + 0x1CCu, c.RA);
        mem.WriteU32(c.SP + 0x1C8u, c.FP);
        mem.WriteU32(c.SP + 0x1C4u, c.S7);
        mem.WriteU32(c.SP + 0x1C0u, c.S6);
        mem.WriteU32(c.SP + 0x1BCu, c.S5);
        mem.WriteU32(c.SP + 0x1B4u, c.S3);
        mem.WriteU32(c.SP + 0x1B0u, c.S2);
        mem.WriteU32(c.SP + 0x1ACu, c.S1);
        mem.WriteU32(c.SP + 0x1A8u, c.S0);
        // Subtracting 2 and comparing unsigned folds a range test into one comparison: steps 2 to
        // 6 give 0 to 4 and pass, steps 0 and 1 wrap to 0xFFFFFFFE and 0xFFFFFFFF and fail, and
        // any step of 7 or more also fails.
        c.V0 = mem.ReadU16(c.S4 + 0x2Cu);
        c.V0 -= 0x2u;
        c.V0 = c.V0 < 0x5u ? 1u : 0u;
        // A0 is loaded before the branch, so the first indirect call below receives 0 as its first
        // argument.
        c.A0 = 0x0u;
        if (c.V0 == 0u) {
            goto tgt_801BA31C;
        }
        // For steps 2 to 6 the globals at 0x80072EF4 and 0x80072EFC are set to 0 and 2, then the
        // function pointers stored at 0x8003C824 and 0x8003C820 are called with (0, 1) and (1,
        // 0x20). This happens on every call in that range, before the step handler runs.
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x37DCu);
        c.V1 = 0x2u;
        c.At = 0x80070000u;
        mem.WriteU32(c.At + 0x2EF4u, 0x0u);
        c.At = 0x80070000u;
        mem.WriteU32(c.At + 0x2EFCu, c.V1);
        c.A1 = 0x1u;
        c.RA = 0x801BA2FC;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x1u;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x37E0u);
        c.A1 = 0x20u;
        c.RA = 0x801BA314;
        Dispatcher.Call(c, m, c.V0);
        tgt_801BA31C:
        c.V0 = mem.ReadU8(c.S4 + 0xA4u);
        if (c.V0 == 0u) {
            goto tgt_801BA33C;
        }
        // V0 holds 0x3D on both paths, but only the path with the flag clear stores it.
        c.V0 = 0x3Du;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x342Eu, (ushort)0x0u);
        mem.WriteU16(c.S4 + 0x56u, (ushort)0x0u);
        goto tgt_801BA340;
        tgt_801BA33C:
        c.V0 = 0x3Du;
        mem.WriteU16(c.S4 + 0x56u, (ushort)c.V0);
        tgt_801BA340:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU8(c.V0 - 0x4201u);
        c.V1 = mem.ReadU16(c.S4 + 0x2Cu);
        c.V0 &= 0x1u;
        mem.WriteU32(c.S4 + 0x9Cu, c.V0);
        // Steps 0 to 6 index a seven-word table at 0x801B4768, four bytes per entry: step 3, for
        // example, reads the word at 0x801B4774. A step of 7 or more skips every handler and goes
        // straight to the restore block.
        c.V0 = c.V1 < 0x7u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto tgt_801BB490;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x4768u);
        // The table word is compared against the seven handler addresses below; a word that
        // matches none of them is passed to Dispatcher.Call and the method returns directly after
        // it.
        var v001 = c.V0;
        if (v001 <= 0x801BA430u) {
            if (v001 == 0x801BA370u) {
                goto tgt_801BA370;
            }
            if (v001 == 0x801BA3C0u) {
                goto tgt_801BA3C0;
            }
            if (v001 == 0x801BA430u) {
                goto tgt_801BA430;
            }
        } else if (v001 <= 0x801BAC30u) {
            if (v001 == 0x801BA61Cu) {
                goto tgt_801BA61C;
            }
            if (v001 == 0x801BAC30u) {
                goto tgt_801BAC30;
            }
        } else {
            if (v001 == 0x801BACD8u) {
                goto tgt_801BACD8;
            }
            if (v001 == 0x801BB240u) {
                goto tgt_801BB240;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        tgt_801BA370:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x9C8u;
        c.RA = 0x801BA380;
        InitializeEntity_no1(c, m);
        c.V0 = 0x3Du;
        mem.WriteU16(c.S4 + 0x56u, (ushort)c.V0);
        c.V0 = 0x1u;
        mem.WriteU16(c.S4 + 0x14u, (ushort)c.V0);
        mem.WriteU16(c.S4 + 0x3Cu, (ushort)c.V0);
        c.V0 = 0x7FFEu;
        mem.WriteU16(c.S4 + 0x3Eu, (ushort)c.V0);
        c.V0 = 0x4u;
        mem.WriteU8(c.S4 + 0x46u, (byte)c.V0);
        mem.WriteU8(c.S4 + 0x47u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S4 + 0x34u);
        // Bit 0x1000000 is merged into +0x34 with a read-modify-write, so the other bits of that
        // word are kept.
        c.V1 = 0x1000000u;
        mem.WriteU8(c.S4 + 0xA4u, (byte)0x0u);
        c.V0 |= c.V1;
        mem.WriteU32(c.S4 + 0x34u, c.V0);
        goto tgt_801BB490;
        tgt_801BA3C0:
        c.V0 = mem.ReadU8(c.S4 + 0x48u);
        if (c.V0 == 0u) {
            goto tgt_801BB490;
        }
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU16(c.V0 + 0x7490u);
        c.V0 &= 0x1000u;
        if (c.V0 == 0u) {
            c.V0 = 0x10000000u;
            goto tgt_801BB490;
        }
        c.V0 = 0x10000000u;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 + 0x2F2Cu);
        if (c.V1 != c.V0) {
            c.V0 = 0x2u;
            goto tgt_801BB490;
        }
        c.V0 = 0x2u;
        // Once all three hold, the globals at 0x80072EF4, 0x80072EFC and 0x8003C8B8 get 0, 2 and
        // 0, the pointer stored at 0x8003C7DC is called with 0x6AE, and the step advances by one
        // through tgt_801BACCC.
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3824u);
        c.At = 0x80070000u;
        mem.WriteU32(c.At + 0x2EF4u, 0x0u);
        c.At = 0x80070000u;
        mem.WriteU32(c.At + 0x2EFCu, c.V0);
        c.At = 0x80040000u;
        mem.WriteU32(c.At - 0x3748u, 0x0u);
        c.A0 = 0x6AEu;
        c.RA = 0x801BA424;
        Dispatcher.Call(c, m, c.V1);
        c.V0 = mem.ReadU16(c.S4 + 0x2Cu);
        c.V0 += 0x1u;
        goto tgt_801BACCC;
        tgt_801BA430:
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3848u);
        c.A1 = 0x19u;
        c.RA = 0x801BA448;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto tgt_801BA600;
        }
        // The shift-and-add chain multiplies the index by 0x34 in steps of 2i, 3i, 12i, 13i and
        // 52i. For index 2 that gives 0x68, so S2 = 0x80086FEC + 0x68 = 0x80087054.
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S2 = c.V0 + c.V1;
        // The index is kept in +0x64 for the call in tgt_801BB440, the block address in +0xAC for
        // the flag loops in tgt_801BAC30 and tgt_801BB340, and bit 0x800000 of +0x34 is set here
        // and cleared again in tgt_801BB440.
        c.V0 = mem.ReadU32(c.S4 + 0x34u);
        c.V1 = 0x800000u;
        mem.WriteU32(c.S4 + 0x64u, c.A0);
        mem.WriteU32(c.S4 + 0xACu, c.S2);
        c.V0 |= c.V1;
        mem.WriteU32(c.S4 + 0x34u, c.V0);
        c.V0 = 0x80040000u;
        // The pointer stored at 0x8003C7FC is called with the block address. A zero result takes
        // the same exit as a -1 index; otherwise the result is held in T1 until it becomes the
        // first SetDrawEnv argument.
        c.V0 = mem.ReadU32(c.V0 - 0x3804u);
        c.A0 = c.S2;
        c.RA = 0x801BA4A4;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        if (c.T1 == 0u) {
            c.V0 = 0x7u;
            goto tgt_801BA600;
        }
        c.V0 = 0x7u;
        mem.WriteU8(c.S2 + 0x7u, (byte)c.V0);
        // The block addressed by the word at 0x8006C37C is copied, starting at its offset 4, to
        // SP+0x118. The loop moves 16 bytes per pass from +4 up to +0x54, which is five passes and
        // 80 bytes, and the lines after it move 12 more, 92 bytes in all.
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C84u);
        c.A3 = c.SP + 0x118u;
        c.A2 = c.V0 + 0x4u;
        c.T0 = c.V0 + 0x54u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2 + 0x0u);
            c.V1 = mem.ReadU32(c.A2 + 0x4u);
            c.A0 = mem.ReadU32(c.A2 + 0x8u);
            c.A1 = mem.ReadU32(c.A2 + 0xCu);
            mem.WriteU32(c.A3 + 0x0u, c.V0);
            mem.WriteU32(c.A3 + 0x4u, c.V1);
            mem.WriteU32(c.A3 + 0x8u, c.A0);
            mem.WriteU32(c.A3 + 0xCu, c.A1);
            c.A2 = c.A2 + 16u;
            // Breaking out before A3 advances leaves A3 on the last 16-byte chunk written, which
            // is why A3 is advanced once more after the loop, before the 12-byte tail is stored.
            if (c.A2 == c.T0) {
                break;
            }
            c.A3 = c.A3 + 16u;
        } while (c.A2 != c.T0);
        c.A3 = c.A3 + 16u;
        c.V0 = mem.ReadU32(c.A2 + 0x0u);
        c.V1 = mem.ReadU32(c.A2 + 0x4u);
        c.A0 = mem.ReadU32(c.A2 + 0x8u);
        mem.WriteU32(c.A3 + 0x0u, c.V0);
        mem.WriteU32(c.A3 + 0x4u, c.V1);
        mem.WriteU32(c.A3 + 0x8u, c.A0);
        // The copy is then patched: halfword +8 and the bytes at +0x16 and +0x18 to +0x1B of the
        // block (SP+0x120, SP+0x12E and SP+0x130 to SP+0x133) are zeroed, and the four halfwords
        // 0, 0x14, 0x100, 0 are built at SP+0x178.
        c.V0 = 0x100u;
        mem.WriteU16(c.SP + 0x17Cu, (ushort)c.V0);
        c.V0 = 0x14u;
        mem.WriteU8(c.SP + 0x130u, (byte)0x0u);
        mem.WriteU8(c.SP + 0x131u, (byte)0x0u);
        mem.WriteU8(c.SP + 0x132u, (byte)0x0u);
        mem.WriteU8(c.SP + 0x133u, (byte)0x0u);
        mem.WriteU8(c.SP + 0x12Eu, (byte)0x0u);
        mem.WriteU16(c.SP + 0x120u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x178u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x17Au, (ushort)c.V0);
        mem.WriteU16(c.SP + 0x17Eu, (ushort)0x0u);
        // The left and right word moves carry those eight bytes from SP+0x178 into the first eight
        // bytes of the block without needing word alignment, so the block starts with 0, 0x14,
        // 0x100, 0 when SetDrawEnv reads it.
        c.V0 = mem.ReadWordLeft(c.V0, c.SP + 0x17Bu);
        c.V0 = mem.ReadWordRight(c.V0, c.SP + 0x178u);
        c.V1 = mem.ReadWordLeft(c.V1, c.SP + 0x17Fu);
        c.V1 = mem.ReadWordRight(c.V1, c.SP + 0x17Cu);
        mem.WriteWordLeft(c.SP + 0x11Bu, c.V0);
        mem.WriteWordRight(c.SP + 0x118u, c.V0);
        mem.WriteWordLeft(c.SP + 0x11Fu, c.V1);
        mem.WriteWordRight(c.SP + 0x11Cu, c.V1);
        c.A0 = c.T1;
        c.A1 = c.SP + 0x118u;
        c.RA = 0x801BA568;
        // SetDrawEnv gets T1 from the successful pointer call as its target and the patched stack
        // block as its source.
        SetDrawEnv(c, m);
        c.V0 = 0x4Du;
        // The block itself gets +0x26 = 0x4D and +0x32 = 0x1008. S2 then follows the link word at
        // offset 0 to the next node, which is passed through the same pointer call.
        mem.WriteU16(c.S2 + 0x26u, (ushort)c.V0);
        c.V0 = 0x1008u;
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3804u);
        c.A0 = c.S2;
        c.RA = 0x801BA590;
        Dispatcher.Call(c, m, c.V0);
        // If the second call returns zero, the entity is destroyed through tgt_801BA60C, which
        // skips the store of 1 to 0x8003C8B8 that the two earlier failures make.
        if (c.V0 == 0u) {
            c.V0 = 0x7u;
            goto tgt_801BA60C;
        }
        c.V0 = 0x7u;
        mem.WriteU8(c.S2 + 0x7u, (byte)c.V0);
        c.V0 = 0x808u;
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
        c.V0 = 0xDEu;
        mem.WriteU16(c.S2 + 0x26u, (ushort)c.V0);
        // The node after the second one is stored in +0x7C as the chain head; every later handler
        // finds its nodes by counting links from here.
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        mem.WriteU32(c.S4 + 0x7Cu, c.S2);
        if (c.S2 == 0u) {
            goto tgt_801BA5F0;
        }
        // Each node from the head to the null link gets bytes +4 to +6 set to 0x80, and the
        // resulting word is copied to +0x10, +0x1C and +0x28, so all four of those words hold the
        // same value. A head of 0 skips the loop and still advances the step.
        c.A1 = 0x80u;
        do {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S2 + 0x6u, (byte)c.A1);
            mem.WriteU8(c.S2 + 0x5u, (byte)c.A1);
            mem.WriteU8(c.S2 + 0x4u, (byte)c.A1);
            c.V0 = mem.ReadU32(c.S2 + 0x4u);
            c.V1 = mem.ReadU32(c.S2 + 0x4u);
            c.A0 = mem.ReadU32(c.S2 + 0x4u);
            mem.WriteU32(c.S2 + 0x10u, c.V0);
            mem.WriteU32(c.S2 + 0x1Cu, c.V1);
            mem.WriteU32(c.S2 + 0x28u, c.A0);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
        } while (c.S2 != 0u);
        tgt_801BA5F0:
        c.V0 = mem.ReadU16(c.S4 + 0x2Cu);
        c.V0 += 0x1u;
        goto tgt_801BACCC;
        // Shared failure exit for a -1 index or a zero first pointer call: 0x8003C8B8 is set to 1
        // before DestroyEntity_no1 is given this record.
        tgt_801BA600:
        c.V0 = 0x1u;
        c.At = 0x80040000u;
        mem.WriteU32(c.At - 0x3748u, c.V0);
        tgt_801BA60C:
        c.A0 = c.S4;
        c.RA = 0x801BA614;
        DestroyEntity_no1(c, m);
        goto tgt_801BB490;
        tgt_801BA61C:
        c.S2 = mem.ReadU32(c.S4 + 0x7Cu);
        c.S3 = 0x0u;
        c.T6 = 0xEu;
        c.T5 = 0x204u;
        c.T4 = 0x206u;
        c.T3 = 0x1u;
        c.T2 = 0x80u;
        c.T1 = 0xEFu;
        c.T0 = 0xC0u;
        do {
            Interrupts.Poll(c, m);
            // +0xE takes 0x204 when word +0x9C is nonzero and 0x206 when it is zero; the next two
            // loops make the same choice between 0x203 and 0x205.
            mem.WriteU16(c.S2 + 0x1Au, (ushort)c.T6);
            c.V0 = mem.ReadU32(c.S4 + 0x9Cu);
            if (c.V0 != 0u) {
                goto tgt_801BA764;
            }
            mem.WriteU16(c.S2 + 0xEu, (ushort)c.T4);
            goto tgt_801BA768;
            tgt_801BA764:
            mem.WriteU16(c.S2 + 0xEu, (ushort)c.T5);
            tgt_801BA768:
            c.S3 = c.S3 + 1u;
            mem.WriteU8(c.S2 + 0xCu, (byte)c.T3);
            // Each byte is written and then read back into a register, so +0x24 and +0x30 receive
            // exactly the bytes just stored at +0xC and +0x18; here those are 1 and 0x7F.
            c.V1 = mem.ReadU8(c.S2 + 0xCu);
            c.V0 = 0x7Fu;
            mem.WriteU8(c.S2 + 0x18u, (byte)c.V0);
            c.A0 = mem.ReadU8(c.S2 + 0x18u);
            c.V0 = 0x60u;
            mem.WriteU8(c.S2 + 0x4u, (byte)c.T0);
            mem.WriteU8(c.S2 + 0x5u, (byte)c.T0);
            mem.WriteU8(c.S2 + 0x6u, (byte)c.V0);
            c.A1 = mem.ReadU32(c.S2 + 0x4u);
            c.A2 = mem.ReadU32(c.S2 + 0x4u);
            c.A3 = mem.ReadU32(c.S2 + 0x4u);
            c.V0 = 0x47u;
            mem.WriteU16(c.S2 + 0x26u, (ushort)c.V0);
            c.V0 = 0x6u;
            mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
            // S3 is incremented before this test, so (int)S3 < 2 runs the body for S3 = 1 and S3 =
            // 2, which is two nodes.
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            mem.WriteU8(c.S2 + 0xDu, (byte)c.T2);
            mem.WriteU8(c.S2 + 0x19u, (byte)c.T2);
            mem.WriteU8(c.S2 + 0x25u, (byte)c.T1);
            mem.WriteU8(c.S2 + 0x31u, (byte)c.T1);
            mem.WriteU8(c.S2 + 0x24u, (byte)c.V1);
            mem.WriteU8(c.S2 + 0x30u, (byte)c.A0);
            mem.WriteU32(c.S2 + 0x10u, c.A1);
            mem.WriteU32(c.S2 + 0x1Cu, c.A2);
            mem.WriteU32(c.S2 + 0x28u, c.A3);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
        } while (c.V0 != 0u);
        // Second segment: two more nodes with the same layout but 0x41 and 0x51 in the paired
        // bytes and 0x80 in all three bytes at +4.
        c.S3 = 0x0u;
        c.T6 = 0xEu;
        c.T5 = 0x203u;
        c.T4 = 0x205u;
        c.T3 = 0x1u;
        c.T2 = 0x41u;
        c.T1 = 0x51u;
        c.T0 = 0x80u;
        do {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S2 + 0x1Au, (ushort)c.T6);
            c.V0 = mem.ReadU32(c.S4 + 0x9Cu);
            if (c.V0 != 0u) {
                goto tgt_801BA854;
            }
            mem.WriteU16(c.S2 + 0xEu, (ushort)c.T4);
            goto tgt_801BA858;
            tgt_801BA854:
            mem.WriteU16(c.S2 + 0xEu, (ushort)c.T5);
            tgt_801BA858:
            mem.WriteU8(c.S2 + 0xCu, (byte)c.T3);
            c.V1 = mem.ReadU8(c.S2 + 0xCu);
            c.V0 = 0x7Fu;
            mem.WriteU8(c.S2 + 0x18u, (byte)c.V0);
            c.A0 = mem.ReadU8(c.S2 + 0x18u);
            c.S3 = c.S3 + 1u;
            mem.WriteU8(c.S2 + 0x6u, (byte)c.T0);
            mem.WriteU8(c.S2 + 0x5u, (byte)c.T0);
            mem.WriteU8(c.S2 + 0x4u, (byte)c.T0);
            c.A1 = mem.ReadU32(c.S2 + 0x4u);
            c.A2 = mem.ReadU32(c.S2 + 0x4u);
            c.A3 = mem.ReadU32(c.S2 + 0x4u);
            c.V0 = 0x47u;
            mem.WriteU16(c.S2 + 0x26u, (ushort)c.V0);
            c.V0 = 0x6u;
            mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            mem.WriteU8(c.S2 + 0xDu, (byte)c.T2);
            mem.WriteU8(c.S2 + 0x19u, (byte)c.T2);
            mem.WriteU8(c.S2 + 0x25u, (byte)c.T1);
            mem.WriteU8(c.S2 + 0x31u, (byte)c.T1);
            mem.WriteU8(c.S2 + 0x24u, (byte)c.V1);
            mem.WriteU8(c.S2 + 0x30u, (byte)c.A0);
            mem.WriteU32(c.S2 + 0x10u, c.A1);
            mem.WriteU32(c.S2 + 0x1Cu, c.A2);
            mem.WriteU32(c.S2 + 0x28u, c.A3);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
        } while (c.V0 != 0u);
        // Third segment: eight nodes, since the bound here is < 8, with paired bytes 0x5A and
        // 0x79. With the first two segments this gives the twelve nodes that the fill loop at
        // tgt_801BABE4 later writes projected coordinates into.
        c.S3 = 0x0u;
        c.T6 = 0xEu;
        c.T5 = 0x203u;
        c.T4 = 0x205u;
        c.T3 = 0x1u;
        c.T2 = 0x5Au;
        c.T1 = 0x79u;
        c.T0 = 0x80u;
        do {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S2 + 0x1Au, (ushort)c.T6);
            c.V0 = mem.ReadU32(c.S4 + 0x9Cu);
            if (c.V0 != 0u) {
                goto tgt_801BA99C;
            }
            mem.WriteU16(c.S2 + 0xEu, (ushort)c.T4);
            goto tgt_801BA9A0;
            tgt_801BA99C:
            mem.WriteU16(c.S2 + 0xEu, (ushort)c.T5);
            tgt_801BA9A0:
            mem.WriteU8(c.S2 + 0xCu, (byte)c.T3);
            c.V1 = mem.ReadU8(c.S2 + 0xCu);
            c.V0 = 0x7Fu;
            mem.WriteU8(c.S2 + 0x18u, (byte)c.V0);
            c.A0 = mem.ReadU8(c.S2 + 0x18u);
            c.S3 = c.S3 + 1u;
            mem.WriteU8(c.S2 + 0x6u, (byte)c.T0);
            mem.WriteU8(c.S2 + 0x5u, (byte)c.T0);
            mem.WriteU8(c.S2 + 0x4u, (byte)c.T0);
            c.A1 = mem.ReadU32(c.S2 + 0x4u);
            c.A2 = mem.ReadU32(c.S2 + 0x4u);
            c.A3 = mem.ReadU32(c.S2 + 0x4u);
            c.V0 = 0x47u;
            mem.WriteU16(c.S2 + 0x26u, (ushort)c.V0);
            c.V0 = 0x6u;
            mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 0x8 ? 1 : 0);
            mem.WriteU8(c.S2 + 0xDu, (byte)c.T2);
            mem.WriteU8(c.S2 + 0x19u, (byte)c.T2);
            mem.WriteU8(c.S2 + 0x25u, (byte)c.T1);
            mem.WriteU8(c.S2 + 0x31u, (byte)c.T1);
            mem.WriteU8(c.S2 + 0x24u, (byte)c.V1);
            mem.WriteU8(c.S2 + 0x30u, (byte)c.A0);
            mem.WriteU32(c.S2 + 0x10u, c.A1);
            mem.WriteU32(c.S2 + 0x1Cu, c.A2);
            mem.WriteU32(c.S2 + 0x28u, c.A3);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
            if (c.V0 == 0u) {
                break;
            }
            c.A3 = 0xE4u;
        } while (c.V0 != 0u);
        c.A3 = 0xE4u;
        // +0x88 is saved before the loop, so it names the first of the two nodes this loop fills.
        // They get the byte at +4 set to zero, byte +7 = 1, and coordinate halfwords spanning 0 to
        // 0x104 on +8/+0x14/+0x20/+0x2C and 0 to 0xFF on +0xA/+0x16/+0x22/+0x2E. A3 starts at 0xE4
        // and rises by 2, so +0x26 gets 0xE4 and then 0xE6.
        mem.WriteU32(c.S4 + 0x88u, c.S2);
        c.S3 = 0x0u;
        c.T3 = 0x1u;
        c.T2 = 0x104u;
        c.T0 = 0xFFu;
        c.T1 = 0x55u;
        do {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S2 + 0x8u, (ushort)0x0u);
            c.V0 = mem.ReadU16(c.S2 + 0x8u);
            mem.WriteU16(c.S2 + 0x14u, (ushort)c.T2);
            c.V1 = mem.ReadU16(c.S2 + 0x14u);
            mem.WriteU16(c.S2 + 0x26u, (ushort)c.A3);
            mem.WriteU8(c.S2 + 0x7u, (byte)c.T3);
            mem.WriteU8(c.S2 + 0x4u, (byte)0x0u);
            mem.WriteU8(c.S2 + 0x6u, (byte)0x0u);
            mem.WriteU8(c.S2 + 0x5u, (byte)0x0u);
            c.A0 = mem.ReadU32(c.S2 + 0x4u);
            c.A1 = mem.ReadU32(c.S2 + 0x4u);
            c.A2 = mem.ReadU32(c.S2 + 0x4u);
            c.S3 = c.S3 + 1u;
            mem.WriteU16(c.S2 + 0xAu, (ushort)0x0u);
            mem.WriteU16(c.S2 + 0x16u, (ushort)0x0u);
            mem.WriteU16(c.S2 + 0x22u, (ushort)c.T0);
            mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.T0);
            mem.WriteU8(c.S2 + 0xCu, (byte)c.T0);
            mem.WriteU8(c.S2 + 0xDu, (byte)c.T0);
            mem.WriteU16(c.S2 + 0x32u, (ushort)c.T1);
            mem.WriteU16(c.S2 + 0x20u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.V1);
            mem.WriteU32(c.S2 + 0x10u, c.A0);
            mem.WriteU32(c.S2 + 0x1Cu, c.A1);
            mem.WriteU32(c.S2 + 0x28u, c.A2);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
            if (c.V0 == 0u) {
                break;
            }
            c.A3 = c.A3 + 2u;
        } while (c.V0 != 0u);
        c.A3 = c.A3 + 2u;
        // Fifth segment, saved at +0x8C: two nodes with every coordinate pair spanning 0x50 to
        // 0xB0, bytes +0xC/+0x18 set to 0 and 0x3F, +0xE = 0x15F, +0x26 starting at 0xE3 and
        // rising by 2, and the byte at +4 starting at zero.
        mem.WriteU32(c.S4 + 0x8Cu, c.S2);
        c.S3 = 0x0u;
        c.S0 = 0x1Au;
        c.T7 = 0x15Fu;
        c.T6 = 0xC0u;
        c.T5 = 0xFFu;
        c.T4 = 0x50u;
        c.T3 = 0xB0u;
        c.T2 = 0xE3u;
        do {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S2 + 0xCu, (byte)0x0u);
            c.V1 = mem.ReadU8(c.S2 + 0xCu);
            c.V0 = 0x3Fu;
            mem.WriteU8(c.S2 + 0x18u, (byte)c.V0);
            c.A0 = mem.ReadU8(c.S2 + 0x18u);
            mem.WriteU16(c.S2 + 0x8u, (ushort)c.T4);
            c.A1 = mem.ReadU16(c.S2 + 0x8u);
            mem.WriteU16(c.S2 + 0x26u, (ushort)c.T2);
            mem.WriteU16(c.S2 + 0x14u, (ushort)c.T3);
            c.A2 = mem.ReadU16(c.S2 + 0x14u);
            c.S3 = c.S3 + 1u;
            mem.WriteU8(c.S2 + 0x4u, (byte)0x0u);
            mem.WriteU8(c.S2 + 0x6u, (byte)0x0u);
            mem.WriteU8(c.S2 + 0x5u, (byte)0x0u);
            c.A3 = mem.ReadU32(c.S2 + 0x4u);
            c.T0 = mem.ReadU32(c.S2 + 0x4u);
            c.T1 = mem.ReadU32(c.S2 + 0x4u);
            c.V0 = 0x35u;
            mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            mem.WriteU16(c.S2 + 0x1Au, (ushort)c.S0);
            mem.WriteU16(c.S2 + 0xEu, (ushort)c.T7);
            mem.WriteU8(c.S2 + 0xDu, (byte)c.T6);
            mem.WriteU8(c.S2 + 0x19u, (byte)c.T6);
            mem.WriteU8(c.S2 + 0x25u, (byte)c.T5);
            mem.WriteU8(c.S2 + 0x31u, (byte)c.T5);
            mem.WriteU16(c.S2 + 0xAu, (ushort)c.T4);
            mem.WriteU16(c.S2 + 0x16u, (ushort)c.T4);
            mem.WriteU16(c.S2 + 0x22u, (ushort)c.T3);
            mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.T3);
            mem.WriteU8(c.S2 + 0x24u, (byte)c.V1);
            mem.WriteU8(c.S2 + 0x30u, (byte)c.A0);
            mem.WriteU16(c.S2 + 0x20u, (ushort)c.A1);
            mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.A2);
            mem.WriteU32(c.S2 + 0x10u, c.A3);
            mem.WriteU32(c.S2 + 0x1Cu, c.T0);
            mem.WriteU32(c.S2 + 0x28u, c.T1);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
            if (c.V0 == 0u) {
                break;
            }
            c.T2 = c.T2 + 2u;
        } while (c.V0 != 0u);
        c.T2 = c.T2 + 2u;
        // Sixth segment, saved at +0x90: the same pattern as the fifth, but spanning 0x40 to 0xC0
        // with +0xE = 0x19F.
        mem.WriteU32(c.S4 + 0x90u, c.S2);
        c.S3 = 0x0u;
        c.T7 = 0x1Au;
        c.T6 = 0x19Fu;
        c.T5 = 0xFFu;
        c.T4 = 0x40u;
        c.T2 = 0xC0u;
        c.T3 = 0xE3u;
        do {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S2 + 0xCu, (byte)0x0u);
            c.V1 = mem.ReadU8(c.S2 + 0xCu);
            c.V0 = 0x3Fu;
            mem.WriteU8(c.S2 + 0x18u, (byte)c.V0);
            c.A0 = mem.ReadU8(c.S2 + 0x18u);
            mem.WriteU16(c.S2 + 0x8u, (ushort)c.T4);
            c.A1 = mem.ReadU16(c.S2 + 0x8u);
            mem.WriteU16(c.S2 + 0x26u, (ushort)c.T3);
            mem.WriteU16(c.S2 + 0x14u, (ushort)c.T2);
            c.A2 = mem.ReadU16(c.S2 + 0x14u);
            c.S3 = c.S3 + 1u;
            mem.WriteU8(c.S2 + 0x4u, (byte)0x0u);
            mem.WriteU8(c.S2 + 0x6u, (byte)0x0u);
            mem.WriteU8(c.S2 + 0x5u, (byte)0x0u);
            c.A3 = mem.ReadU32(c.S2 + 0x4u);
            c.T0 = mem.ReadU32(c.S2 + 0x4u);
            c.T1 = mem.ReadU32(c.S2 + 0x4u);
            c.V0 = 0x35u;
            mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            mem.WriteU16(c.S2 + 0x1Au, (ushort)c.T7);
            mem.WriteU16(c.S2 + 0xEu, (ushort)c.T6);
            mem.WriteU8(c.S2 + 0xDu, (byte)c.T2);
            mem.WriteU8(c.S2 + 0x19u, (byte)c.T2);
            mem.WriteU8(c.S2 + 0x25u, (byte)c.T5);
            mem.WriteU8(c.S2 + 0x31u, (byte)c.T5);
            mem.WriteU16(c.S2 + 0xAu, (ushort)c.T4);
            mem.WriteU16(c.S2 + 0x16u, (ushort)c.T4);
            mem.WriteU16(c.S2 + 0x22u, (ushort)c.T2);
            mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.T2);
            mem.WriteU8(c.S2 + 0x24u, (byte)c.V1);
            mem.WriteU8(c.S2 + 0x30u, (byte)c.A0);
            mem.WriteU16(c.S2 + 0x20u, (ushort)c.A1);
            mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.A2);
            mem.WriteU32(c.S2 + 0x10u, c.A3);
            mem.WriteU32(c.S2 + 0x1Cu, c.T0);
            mem.WriteU32(c.S2 + 0x28u, c.T1);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
            if (c.V0 == 0u) {
                break;
            }
            c.T3 = c.T3 + 2u;
        } while (c.V0 != 0u);
        c.T3 = c.T3 + 2u;
        // The node after the six segments is saved at +0x84 and passed to UnkPolyFunc2_no1 before
        // its own fields are written below, so these writes win for any field both touch.
        c.A0 = c.S2;
        mem.WriteU32(c.S4 + 0x84u, c.S2);
        c.RA = 0x801BAA5C;
        UnkPolyFunc2_no1(c, m);
        c.S5 = 0xEu;
        c.S6 = 0x44u;
        c.S3 = 0xD0u;
        mem.WriteU8(c.S2 + 0xCu, (byte)c.S3);
        c.V1 = mem.ReadU8(c.S2 + 0xCu);
        c.S1 = 0xF8u;
        mem.WriteU8(c.S2 + 0x18u, (byte)c.S1);
        c.A0 = mem.ReadU8(c.S2 + 0x18u);
        c.V0 = 0x18u;
        mem.WriteU8(c.S2 + 0x25u, (byte)c.V0);
        mem.WriteU8(c.S2 + 0x31u, (byte)c.V0);
        mem.WriteU8(c.S2 + 0x24u, (byte)c.V1);
        // Several writes go through the link word: V1 = *(S2+0) is the follower node, which gets
        // +0x1C = 0x28, +0x1E = 0x18, +0x18 = 0xB80, byte +0x2A = 0x80, +0x14 = 0x80 and +0xA =
        // 0x7E. The render block later rewrites that +0x18 as 0x400 minus record field +0x80.
        c.V1 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = 0x28u;
        mem.WriteU16(c.S2 + 0x1Au, (ushort)c.S5);
        mem.WriteU16(c.S2 + 0xEu, (ushort)c.S6);
        mem.WriteU8(c.S2 + 0xDu, (byte)0x0u);
        mem.WriteU8(c.S2 + 0x19u, (byte)0x0u);
        mem.WriteU8(c.S2 + 0x30u, (byte)c.A0);
        mem.WriteU16(c.V1 + 0x1Cu, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = 0x18u;
        mem.WriteU16(c.V1 + 0x1Eu, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S2 + 0x0u);
        c.FP = 0xB80u;
        mem.WriteU16(c.V0 + 0x18u, (ushort)c.FP);
        c.V0 = mem.ReadU32(c.S2 + 0x0u);
        c.S0 = 0x80u;
        mem.WriteU8(c.V0 + 0x2Au, (byte)c.S0);
        c.V0 = mem.ReadU32(c.S2 + 0x0u);
        c.S7 = 0x80u;
        mem.WriteU16(c.V0 + 0x14u, (ushort)c.S7);
        c.V1 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = 0x7Eu;
        mem.WriteU16(c.V1 + 0xAu, (ushort)c.V0);
        c.V0 = 0x48u;
        mem.WriteU16(c.S2 + 0x26u, (ushort)c.V0);
        c.V0 = 0x2u;
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
        c.RA = 0x801BAAFC;
        // The low two bits of the value returned from 0x801C19F0 are kept in T0. When both are
        // zero, +0x32 of this node is set to 8, and the same test is applied again to the +0x98
        // node below.
        Dispatcher.Call(c, m, 0x801C19F0u);
        c.T0 = c.V0 & 0x3u;
        if (c.T0 != 0u) {
            goto tgt_801BAB0C;
        }
        c.V0 = 0x8u;
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
        tgt_801BAB0C:
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        // The two hops skip the follower patched above; the node reached is saved at +0x98, and
        // the render block later copies coordinates into it from the +0x84 node.
        mem.WriteU32(c.S4 + 0x98u, c.S2);
        mem.WriteU8(c.S2 + 0xCu, (byte)c.S3);
        c.V1 = mem.ReadU8(c.S2 + 0xCu);
        mem.WriteU8(c.S2 + 0x18u, (byte)c.S1);
        c.A0 = mem.ReadU8(c.S2 + 0x18u);
        c.V0 = 0x19Fu;
        mem.WriteU16(c.S2 + 0xEu, (ushort)c.V0);
        c.V0 = 0x16u;
        mem.WriteU8(c.S2 + 0x25u, (byte)c.V0);
        mem.WriteU8(c.S2 + 0x31u, (byte)c.V0);
        c.V0 = 0x10u;
        mem.WriteU8(c.S2 + 0x4u, (byte)c.V0);
        mem.WriteU8(c.S2 + 0x5u, (byte)c.V0);
        mem.WriteU8(c.S2 + 0x6u, (byte)0x0u);
        c.A1 = mem.ReadU32(c.S2 + 0x4u);
        c.A2 = mem.ReadU32(c.S2 + 0x4u);
        c.A3 = mem.ReadU32(c.S2 + 0x4u);
        c.V0 = 0x51u;
        mem.WriteU16(c.S2 + 0x1Au, (ushort)c.S5);
        mem.WriteU8(c.S2 + 0xDu, (byte)0x0u);
        mem.WriteU8(c.S2 + 0x19u, (byte)0x0u);
        mem.WriteU16(c.S2 + 0x26u, (ushort)c.S6);
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
        mem.WriteU8(c.S2 + 0x24u, (byte)c.V1);
        mem.WriteU8(c.S2 + 0x30u, (byte)c.A0);
        mem.WriteU32(c.S2 + 0x10u, c.A1);
        mem.WriteU32(c.S2 + 0x1Cu, c.A2);
        mem.WriteU32(c.S2 + 0x28u, c.A3);
        mem.WriteU8(c.S2 + 0x13u, (byte)0x0u);
        mem.WriteU8(c.S2 + 0x1Fu, (byte)0x0u);
        // The +0x98 node keeps +0x32 = 0x51 only when word +0x9C is nonzero and T0 is nonzero;
        // either zero test overwrites it with 8.
        c.V0 = mem.ReadU32(c.S4 + 0x9Cu);
        if (c.V0 != 0u) {
            goto tgt_801BABF4;
        }
        c.V0 = 0x8u;
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
        tgt_801BABF4:
        c.A1 = 0x1u;
        if (c.T0 != 0u) {
            goto tgt_801BAC00;
        }
        c.V0 = 0x8u;
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
        tgt_801BAC00:
        c.A0 = 0xFFu;
        c.V1 = 0xE8u;
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = 0x8u;
        mem.WriteU32(c.S4 + 0x94u, c.S2);
        mem.WriteU8(c.S2 + 0x7u, (byte)c.A1);
        mem.WriteU16(c.S2 + 0x8u, (ushort)0x0u);
        mem.WriteU16(c.S2 + 0xAu, (ushort)0x0u);
        mem.WriteU8(c.S2 + 0xCu, (byte)c.A0);
        mem.WriteU8(c.S2 + 0xDu, (byte)c.S0);
        mem.WriteU8(c.S2 + 0x6u, (byte)0x0u);
        mem.WriteU8(c.S2 + 0x5u, (byte)0x0u);
        mem.WriteU8(c.S2 + 0x4u, (byte)0x0u);
        mem.WriteU16(c.S2 + 0x26u, (ushort)c.V1);
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        mem.WriteU8(c.S2 + 0x7u, (byte)c.A1);
        mem.WriteU16(c.S2 + 0x8u, (ushort)0x0u);
        mem.WriteU16(c.S2 + 0xAu, (ushort)c.S7);
        mem.WriteU8(c.S2 + 0xCu, (byte)c.A0);
        mem.WriteU8(c.S2 + 0xDu, (byte)c.S0);
        mem.WriteU8(c.S2 + 0x6u, (byte)0x0u);
        mem.WriteU8(c.S2 + 0x5u, (byte)0x0u);
        mem.WriteU8(c.S2 + 0x4u, (byte)0x0u);
        mem.WriteU16(c.S2 + 0x26u, (ushort)c.V1);
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S4 + 0x2Cu);
        // The setup pass ends by seeding +0x80 with 0xB80, the value that tgt_801BAEA0 counts down
        // and the render block uses as the z translation, and then advances the step through
        // tgt_801BACC8.
        mem.WriteU16(c.S4 + 0x80u, (ushort)c.FP);
        goto tgt_801BACC8;
        tgt_801BAC30:
        c.S2 = mem.ReadU32(c.S4 + 0x88u);
        c.V0 = mem.ReadU8(c.S2 + 0x4u);
        c.V1 = 0x3u;
        mem.WriteU8(c.S2 + 0x7u, (byte)c.V1);
        c.V0 = c.V0 + 0x4u;
        mem.WriteU8(c.S2 + 0x4u, (byte)c.V0);
        mem.WriteU8(c.S2 + 0x6u, (byte)c.V0);
        mem.WriteU8(c.S2 + 0x5u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S2 + 0x4u);
        c.A0 = mem.ReadU32(c.S2 + 0x4u);
        c.V0 = mem.ReadU8(c.S2 + 0x4u);
        c.A1 = mem.ReadU32(c.S2 + 0x4u);
        c.V0 = (uint)(c.V0 < 0xF1u ? 1 : 0);
        mem.WriteU32(c.S2 + 0x10u, c.V1);
        mem.WriteU32(c.S2 + 0x1Cu, c.A0);
        if (c.V0 != 0u) {
            mem.WriteU32(c.S2 + 0x28u, c.A1);
            goto tgt_801BB490;
        }
        mem.WriteU32(c.S2 + 0x28u, c.A1);
        // On completion byte +7 returns to 1, flag +0xA4 is set (the head of the method tests it
        // on every later call), bit 0 of the word at 0x800730A0 is toggled, and the 0x8 bit of
        // +0x32 is cleared on the two nodes starting at +0xAC.
        c.V0 = 0x1u;
        c.V1 = 0x80070000u;
        c.V1 = c.V1 + 0x30A0u;
        mem.WriteU8(c.S2 + 0x7u, (byte)c.V0);
        mem.WriteU8(c.S4 + 0xA4u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.V1 + 0x0u);
        c.S3 = 0x0u;
        c.V0 = c.V0 ^ 0x1u;
        mem.WriteU32(c.V1 + 0x0u, c.V0);
        c.S2 = mem.ReadU32(c.S4 + 0xACu);
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S2 + 0x32u);
            c.S3 = c.S3 + 1u;
            c.V0 = c.V0 & 0xFFF7u;
            mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
        } while (c.V0 != 0u);
        c.V0 = mem.ReadU16(c.S4 + 0x2Cu);
        // Clearing +0x2E gives the next handler a sub-step of 0 to start from.
        mem.WriteU16(c.S4 + 0x2Eu, (ushort)0x0u);
        // tgt_801BACC8 adds one to the step already loaded into V0, and tgt_801BACCC stores V0 as
        // the new step. Handlers that computed step+1 themselves jump straight to the second
        // label.
        tgt_801BACC8:
        c.V0 = c.V0 + 0x1u;
        tgt_801BACCC:
        mem.WriteU16(c.S4 + 0x2Cu, (ushort)c.V0);
        goto tgt_801BB490;
        tgt_801BACD8:
        c.V1 = mem.ReadU16(c.S4 + 0x2Eu);
        c.V0 = c.V1 < 0x5u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto tgt_801BAFD0;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x4788u);
        // Only five words are read from the table, but the comparison tree checks ten addresses.
        // Five are the sub-step handlers just below, and five are labels after the main restore
        // block, which use S0, S1 and A0 instead of S4.
        var v002 = c.V0;
        if (v002 <= 0x801BAF90u) {
            if (v002 <= 0x801BADBCu) {
                if (v002 == 0x801BAD04u) {
                    goto tgt_801BAD04;
                }
                if (v002 == 0x801BADBCu) {
                    goto tgt_801BADBC;
                }
            } else {
                if (v002 == 0x801BAE38u) {
                    goto tgt_801BAE38;
                }
                if (v002 == 0x801BAEA0u) {
                    goto tgt_801BAEA0;
                }
                if (v002 == 0x801BAF90u) {
                    goto tgt_801BAF90;
                }
            }
        } else if (v002 <= 0x801BBB54u) {
            if (v002 == 0x801BB9CCu) {
                goto tgt_801BB9CC;
            }
            if (v002 == 0x801BBB54u) {
                goto tgt_801BBB54;
            }
        } else {
            if (v002 == 0x801BBC00u) {
                goto tgt_801BBC00;
            }
            if (v002 == 0x801BBC1Cu) {
                goto tgt_801BBC1C;
            }
            if (v002 == 0x801BBC2Cu) {
                goto tgt_801BBC2C;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        tgt_801BAD04:
        c.S3 = 0x0u;
        c.A3 = 0x50u;
        c.A2 = 0xB0u;
        c.T0 = 0x60u;
        c.A1 = 0x80u;
        c.A0 = 0x50u;
        c.S2 = mem.ReadU32(c.S4 + 0x94u);
        c.V1 = 0xFFu;
        mem.WriteU16(c.S2 + 0x8u, (ushort)0x0u);
        mem.WriteU16(c.S2 + 0xAu, (ushort)0x0u);
        mem.WriteU8(c.S2 + 0xCu, (byte)c.A0);
        mem.WriteU8(c.S2 + 0xDu, (byte)c.V1);
        mem.WriteU16(c.S2 + 0x32u, (ushort)0x0u);
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = 0xB0u;
        mem.WriteU16(c.S2 + 0x8u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 0xAu, (ushort)0x0u);
        mem.WriteU8(c.S2 + 0xCu, (byte)c.A0);
        mem.WriteU8(c.S2 + 0xDu, (byte)c.V1);
        mem.WriteU16(c.S2 + 0x32u, (ushort)0x0u);
        c.S2 = mem.ReadU32(c.S4 + 0x88u);
        do {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S2 + 0x4u, (byte)c.A1);
            mem.WriteU8(c.S2 + 0x6u, (byte)c.A1);
            mem.WriteU8(c.S2 + 0x5u, (byte)c.A1);
            c.V0 = mem.ReadU32(c.S2 + 0x4u);
            c.V1 = mem.ReadU32(c.S2 + 0x4u);
            c.A0 = mem.ReadU32(c.S2 + 0x4u);
            c.S3 = c.S3 + 1u;
            mem.WriteU16(c.S2 + 0x20u, (ushort)c.A3);
            mem.WriteU16(c.S2 + 0x8u, (ushort)c.A3);
            mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.A2);
            mem.WriteU16(c.S2 + 0x14u, (ushort)c.A2);
            mem.WriteU8(c.S2 + 0xCu, (byte)c.T0);
            mem.WriteU32(c.S2 + 0x10u, c.V0);
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            mem.WriteU32(c.S2 + 0x1Cu, c.V1);
            mem.WriteU32(c.S2 + 0x28u, c.A0);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
        } while (c.V0 != 0u);
        c.V0 = mem.ReadU16(c.S4 + 0x2Eu);
        c.V0 += 0x1u;
        mem.WriteU16(c.S4 + 0x2Eu, (ushort)c.V0);
        goto tgt_801BAFD0;
        tgt_801BADBC:
        c.S2 = mem.ReadU32(c.S4 + 0x90u);
        c.S3 = 0x0u;
        c.S0 = 0x30u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S2 + 0x4u);
            c.V0 += 0x1u;
            mem.WriteU8(c.S2 + 0x4u, (byte)c.V0);
            mem.WriteU8(c.S2 + 0x6u, (byte)c.V0);
            mem.WriteU8(c.S2 + 0x5u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S2 + 0x4u);
            c.V1 = mem.ReadU32(c.S2 + 0x4u);
            c.A0 = mem.ReadU32(c.S2 + 0x4u);
            c.A1 = mem.ReadU8(c.S2 + 0x4u);
            mem.WriteU32(c.S2 + 0x10u, c.V0);
            mem.WriteU32(c.S2 + 0x1Cu, c.V1);
            if (c.A1 != c.S0) {
                goto tgt_801BAAB0;
            }
            // The +0x28 store is repeated on both branches so that it is done before the optional
            // call, and both paths rejoin at tgt_801BAAB4 to follow the link.
            mem.WriteU32(c.S2 + 0x28u, c.A0);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x7ACu;
            c.RA = 0x801BAE14;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x2u;
            mem.WriteU16(c.S4 + 0x2Eu, (ushort)c.V0);
            goto tgt_801BAAB4;
            tgt_801BAAB0:
            mem.WriteU32(c.S2 + 0x28u, c.A0);
            tgt_801BAAB4:
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
            c.S3 = c.S3 + 1u;
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
        } while (c.V0 != 0u);
        goto tgt_801BAFD0;
        tgt_801BAE38:
        c.S2 = mem.ReadU32(c.S4 + 0x8Cu);
        c.S3 = 0x0u;
        c.A3 = 0x20u;
        c.A2 = 0x3u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S2 + 0x4u);
            c.V0 += 0x1u;
            mem.WriteU8(c.S2 + 0x4u, (byte)c.V0);
            mem.WriteU8(c.S2 + 0x6u, (byte)c.V0);
            mem.WriteU8(c.S2 + 0x5u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S2 + 0x4u);
            c.V1 = mem.ReadU32(c.S2 + 0x4u);
            c.A0 = mem.ReadU32(c.S2 + 0x4u);
            c.A1 = mem.ReadU8(c.S2 + 0x4u);
            mem.WriteU32(c.S2 + 0x10u, c.V0);
            mem.WriteU32(c.S2 + 0x1Cu, c.V1);
            if (c.A1 != c.A3) {
                goto tgt_801BABC8;
            }
            mem.WriteU32(c.S2 + 0x28u, c.A0);
            mem.WriteU16(c.S4 + 0x2Eu, (ushort)c.A2);
            goto tgt_801BABCC;
            tgt_801BABC8:
            mem.WriteU32(c.S2 + 0x28u, c.A0);
            tgt_801BABCC:
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
            c.S3 = c.S3 + 1u;
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
        } while (c.V0 != 0u);
        goto tgt_801BAFD0;
        tgt_801BAEA0:
        c.V0 = mem.ReadU16(c.S4 + 0x80u);
        c.V0 -= 0x8u;
        mem.WriteU16(c.S4 + 0x80u, (ushort)c.V0);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x380 ? 1 : 0);
        c.S3 = 0x0u;
        if (c.V0 == 0u) {
            goto tgt_801BAFD0;
        }
        // S5 = 0x8007D858 is the first AllocEntity_no1 argument and S5 + 0x1780 the second; A0 is
        // reloaded from S5 before each retry because the calls in the loop overwrite it.
        c.S5 = 0x80080000u;
        c.S5 = c.S5 - 0x27A8u;
        c.S2 = mem.ReadU32(c.S4 + 0x84u);
        // +0x82 is seeded with 0x80 for tgt_801BAF90, and the sub-step advances before the spawn
        // loop, so spawning happens on this one call only. The follower of the +0x84 node then
        // gets the word 0xFFFFF000 at +0xC.
        c.V0 = mem.ReadU16(c.S4 + 0x2Eu);
        c.V1 = 0x80u;
        mem.WriteU16(c.S4 + 0x82u, (ushort)c.V1);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.S4 + 0x2Eu, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = 0xFFFFF000u;
        mem.WriteU32(c.V1 + 0xCu, c.V0);
        c.A0 = c.S5;
        tgt_801BAEF0:
        Interrupts.Poll(c, m);
        c.A1 = c.S5 + 0x1780u;
        c.RA = 0x801BAEFC;
        AllocEntity_no1(c, m);
        c.S1 = c.V0;
        // A zero from AllocEntity_no1 skips creation for that attempt but still counts it, so one
        // call makes at most three new entities, and fewer when allocation fails.
        c.A0 = 0x34u;
        if (c.S1 == 0u) {
            goto tgt_801BAF74;
        }
        c.A1 = c.S1;
        c.RA = 0x801BAF10;
        CreateEntityFromCurrentEntity_no1(c, m);
        c.RA = 0x801BAF18;
        // Two values from 0x801C19F0 choose a 6-byte row of the table at 0x80181474. The first
        // gives S0 = value & 7, and if bit 0 of the second is clear, S0 becomes 7. For S0 = 3 the
        // offset is (3 × 3) × 2 = 18, so the new entity's +0x2, +0x6 and +0x1A are read from
        // 0x80181486, 0x80181488 and 0x8018148A.
        Dispatcher.Call(c, m, 0x801C19F0u);
        c.S0 = c.V0 & 0x7u;
        c.RA = 0x801BAF20;
        Dispatcher.Call(c, m, 0x801C19F0u);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 != 0u) {
            c.V0 = c.S0 << 1;
            goto tgt_801BAF38;
        }
        c.V0 = c.S0 << 1;
        c.S0 = 0x7u;
        c.V0 = c.S0 << 1;
        tgt_801BAF38:
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU16(c.At + 0x1474u);
        mem.WriteU16(c.S1 + 0x2u, (ushort)c.V1);
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU16(c.At + 0x1476u);
        mem.WriteU16(c.S1 + 0x6u, (ushort)c.V1);
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At + 0x1478u);
        mem.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
        tgt_801BAF74:
        c.S3 = c.S3 + 1u;
        c.V0 = (uint)((int)c.S3 < 0x3 ? 1 : 0);
        if (c.V0 == 0u) {
            goto tgt_801BAFD0;
        }
        c.A0 = c.S5;
        goto tgt_801BAEF0;
        tgt_801BAF90:
        c.V0 = mem.ReadU16(c.S4 + 0x82u);
        c.V0 -= 0x1u;
        mem.WriteU16(c.S4 + 0x82u, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0u) {
            goto tgt_801BAFD0;
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x7ACu;
        c.RA = 0x801BAFC0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S4 + 0x2Cu);
        mem.WriteU16(c.S4 + 0x2Eu, (ushort)0x0u);
        c.V0 += 0x1u;
        mem.WriteU16(c.S4 + 0x2Cu, (ushort)c.V0);
        tgt_801BAFD0:
        c.A0 = 0x400u;
        c.RA = 0x801BAFD8;
        SetGeomScreen(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x14D0u;
        c.S0 = c.SP + 0xB0u;
        c.A1 = c.S0;
        mem.WriteU16(c.SP + 0x98u + 0x0u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x98u + 0x2u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x98u + 0x4u, (ushort)0x0u);
        c.RA = 0x801BAFF8;
        RotMatrix(c, m);
        c.A0 = c.S0;
        c.A1 = c.SP + 0xA0u;
        c.S3 = 0x0u;
        c.S2 = 0x0u;
        c.V0 = 0xFFFFFF80u;
        mem.WriteU32(c.SP + 0xA0u + 0x0u, c.V0);
        mem.WriteU32(c.SP + 0xA0u + 0x4u, c.V0);
        // z is +0x80 sign-extended from 16 bits, so its range is -0x8000 to 0x7FFF.
        c.V0 = (uint)(short)mem.ReadU16(c.S4 + 0x80u);
        c.S1 = 0x80180000u;
        c.S1 = c.S1 + 0x14B4u;
        mem.WriteU32(c.SP + 0xA0u + 0x8u, c.V0);
        c.RA = 0x801BB028;
        TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801BB030;
        SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801BB038;
        SetTransMatrix(c, m);
        c.A0 = 0x80u;
        c.A1 = 0x80u;
        c.RA = 0x801BB044;
        SetGeomOffset(c, m);
        c.A2 = 0x1F800000u;
        // Projection loop, seven rows, one per halfword t of the table at 0x801814B4, with S1
        // advancing by 2 per row. Each row projects (0, t, 0), (0x8F, t, 0) and (0xFE, t, 0), and
        // RotTransPers3 writes their screen coordinates as three consecutive words at 0x1F800000 +
        // 12 × row.
        tgt_801BAA88:
        Interrupts.Poll(c, m);
        c.A2 = c.A2 | 0x4u;
        c.V1 = 0x1F800000u;
        c.V1 = c.V1 | 0x8u;
        c.A0 = c.SP + 0x80u;
        c.A1 = c.SP + 0x88u;
        c.V0 = 0x8Fu;
        mem.WriteU16(c.SP + 0x88u, (ushort)c.V0);
        c.V0 = 0xFEu;
        c.A3 = 0x1F800000u;
        // The output addresses are formed from S2 before it advances by 12, so row 0 writes
        // 0x1F800000, 0x1F800004 and 0x1F800008, and row 1 starts at 0x1F80000C.
        c.A2 = c.S2 + c.A2;
        c.V1 = c.S2 + c.V1;
        c.A3 = c.S2 + c.A3;
        mem.WriteU16(c.SP + 0x80u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x90u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x0u);
        c.S2 = c.S2 + 0xCu;
        mem.WriteU16(c.SP + 0x80u + 0x2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x0u);
        c.S3 = c.S3 + 0x1u;
        mem.WriteU16(c.SP + 0x88u + 0x2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x0u);
        c.S1 = c.S1 + 0x2u;
        mem.WriteU16(c.SP + 0x80u + 0x4u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x88u + 0x4u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x90u + 0x4u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x80u + 0x6u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x88u + 0x6u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x90u + 0x6u, (ushort)0x0u);
        mem.WriteU16(c.SP + 0x90u + 0x2u, (ushort)c.V0);
        // The stack words at SP+0x10 to SP+0x1C carry the arguments past the fourth: the third
        // output address and the two result slots at SP+0x180 and SP+0x184.
        c.V0 = c.SP + 0x180u;
        mem.WriteU32(c.SP + 0x18u, c.V0);
        c.V0 = c.SP + 0x184u;
        mem.WriteU32(c.SP + 0x10u, c.A2);
        c.A2 = c.SP + 0x90u;
        mem.WriteU32(c.SP + 0x14u, c.V1);
        mem.WriteU32(c.SP + 0x1Cu, c.V0);
        c.RA = 0x801BB0DC;
        RotTransPers3(c, m);
        // S3 counts rows 1 to 7, so the loop exits after the seventh row, leaving 84 bytes of
        // coordinates.
        c.V0 = (uint)((int)c.S3 < 0x7 ? 1 : 0);
        if (c.V0 == 0u) {
            goto tgt_801BABA0;
        }
        c.A2 = 0x1F800000u;
        goto tgt_801BAA88;
        tgt_801BABA0:
        c.A2 = 0x1F800000u;
        c.S2 = mem.ReadU32(c.S4 + 0x7Cu);
        c.S3 = 0x0u;
        c.A0 = 0x1F800000u;
        c.A0 = c.A0 | 0x10u;
        c.T0 = 0x1F800000u;
        c.T0 = c.T0 | 0x8u;
        c.V1 = 0x1F800000u;
        c.V1 = c.V1 | 0x4u;
        c.A3 = 0x1F800000u;
        c.A3 = c.A3 | 0xCu;
        // A1 is a separate byte offset used for Q2, read from 0x1F800000 + A1 + 0x14; it advances
        // by 12 together with the other pointers.
        c.A1 = 0x0u;
        tgt_801BABE4:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2 + 0x0u);
        mem.WriteU32(c.S2 + 0x8u, c.V0);
        c.V0 = mem.ReadU32(c.V1 + 0x0u);
        c.A2 = c.A2 + 0xCu;
        mem.WriteU32(c.S2 + 0x14u, c.V0);
        c.V0 = mem.ReadU32(c.A3 + 0x0u);
        c.S3 = c.S3 + 1u;
        mem.WriteU32(c.S2 + 0x20u, c.V0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        c.A3 = c.A3 + 0xCu;
        mem.WriteU32(c.S2 + 0x2Cu, c.V0);
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        // V1 is read again before it advances, so the second node's first coordinate is the same
        // P1 that the first node used.
        c.V0 = mem.ReadU32(c.V1 + 0x0u);
        c.V1 = c.V1 + 0xCu;
        mem.WriteU32(c.S2 + 0x8u, c.V0);
        c.V0 = mem.ReadU32(c.T0 + 0x0u);
        c.T0 = c.T0 + 0xCu;
        mem.WriteU32(c.S2 + 0x14u, c.V0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        c.A0 = c.A0 + 0xCu;
        mem.WriteU32(c.S2 + 0x20u, c.V0);
        c.At = 0x1F800000u;
        c.At = c.A1 + c.At;
        c.V0 = mem.ReadU32(c.At + 0x14u);
        mem.WriteU32(c.S2 + 0x2Cu, c.V0);
        c.V0 = (uint)((int)c.S3 < 0x6 ? 1 : 0);
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        if (c.V0 == 0u) {
            goto tgt_801BACB0;
        }
        c.A1 = c.A1 + 0xCu;
        goto tgt_801BABE4;
        tgt_801BACB0:
        c.A1 = c.A1 + 0xCu;
        // The follower of the +0x84 node gets +0x18 = 0x400 minus +0x80: with the seeded 0xB80
        // that stores 0xF880 as a 16-bit value, and at 0x378 it stores 0x88. The +0x84 and +0x98
        // nodes are then both advanced by UpdateAnimation_no1 with the descriptor at 0x801814C4.
        c.S1 = 0x80180000u;
        c.S1 = c.S1 + 0x14C4u;
        c.A0 = c.S1;
        c.V0 = 0x400u;
        c.S2 = mem.ReadU32(c.S4 + 0x84u);
        c.V1 = mem.ReadU16(c.S4 + 0x80u);
        c.A1 = c.S2;
        c.A2 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A2 + 0x18u, (ushort)c.V0);
        c.RA = 0x801BB1BC;
        UpdateAnimation_no1(c, m);
        // UnkPrimHelper_no1 runs on the +0x84 node after its animation update and before its
        // coordinates are copied.
        c.A0 = c.S2;
        c.RA = 0x801BB1C4;
        UnkPrimHelper_no1(c, m);
        c.S0 = mem.ReadU32(c.S4 + 0x98u);
        c.A0 = c.S1;
        c.A1 = c.S0;
        c.RA = 0x801BB1D4;
        UpdateAnimation_no1(c, m);
        // The +0x98 node takes the +0x84 node's +0x20/+0x22 and +0x2C/+0x2E pairs, copies the x
        // values to +8 and +0x14 as well, and gets +0xA and +0x16 equal to those y values plus d =
        // (+0x22 − +0xA) of the +0x84 node. For +0xA = 0x40 and +0x22 = 0x60, d = 0x20, so the
        // +0x98 node runs from y 0x60 at +0x22 to 0x80 at +0xA.
        c.V0 = mem.ReadU16(c.S2 + 0x20u);
        mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
        mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x20u);
        c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
        mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S2 + 0x22u);
        mem.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x2Eu);
        mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S2 + 0x22u);
        c.V0 = mem.ReadU16(c.S2 + 0xAu);
        c.V1 = c.V1 - c.V0;
        c.V0 = mem.ReadU16(c.S0 + 0x22u);
        c.A0 = mem.ReadU16(c.S0 + 0x2Eu);
        c.V0 = c.V1 + c.V0;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
        goto tgt_801BB490;
        tgt_801BB240:
        c.V1 = mem.ReadU16(c.S4 + 0x2Eu);
        // S0 = 1 is also the value that tgt_801BB440 later stores to 0x8003C8B8.
        c.S0 = 0x1u;
        c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
        if (c.V1 == c.S0) {
            goto tgt_801BB340;
        }
        if (c.V0 == 0u) {
            goto tgt_801BB264;
        }
        c.S3 = 0x0u;
        if (c.V1 == 0u) {
            goto tgt_801BB27C;
        }
        goto tgt_801BB490;
        tgt_801BB264:
        c.V0 = 0x2u;
        if (c.V1 == c.V0) {
            c.V0 = 0x3u;
            goto tgt_801BB3F4;
        }
        c.V0 = 0x3u;
        if (c.V1 != c.V0) {
            goto tgt_801BB490;
        }
        goto tgt_801BB440;
        tgt_801BB27C:
        c.S2 = mem.ReadU32(c.S4 + 0x8Cu);
        c.A0 = 0x80u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0xAu);
            c.V1 = c.V0;
            if (c.V0 == c.A0) {
                goto tgt_801BB2A8;
            }
            c.V0 = c.V1 + 0x2u;
            mem.WriteU16(c.S2 + 0xAu, (ushort)c.V0);
            mem.WriteU16(c.S2 + 0x16u, (ushort)c.V0);
            tgt_801BB2A8:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x22u);
            c.V1 = c.V0;
            if (c.V0 == c.A0) {
                goto tgt_801BB2C4;
            }
            c.V0 = c.V1 - 0x2u;
            mem.WriteU16(c.S2 + 0x22u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            tgt_801BB2C4:
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
            c.S3 = c.S3 + 1u;
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            // A1 = 1 is loaded inside the first loop so that the second loop can store it as the
            // new sub-step.
            c.A1 = 0x1u;
        } while (c.V0 != 0u);
        c.S2 = mem.ReadU32(c.S4 + 0x90u);
        c.S3 = 0x0u;
        c.A0 = 0x80u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0xAu);
            c.V1 = c.V0;
            if (c.V0 == c.A0) {
                goto tgt_801BB2F8;
            }
            c.V0 = c.V1 + 0x2u;
            mem.WriteU16(c.S2 + 0xAu, (ushort)c.V0);
            mem.WriteU16(c.S2 + 0x16u, (ushort)c.V0);
            tgt_801BB2F8:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x22u);
            c.V1 = c.V0;
            if (c.V0 != c.A0) {
                goto tgt_801BB318;
            }
            mem.WriteU16(c.S4 + 0x2Eu, (ushort)c.A1);
            goto tgt_801BB32C;
            tgt_801BB318:
            c.V0 = c.V1 - 0x2u;
            mem.WriteU16(c.S2 + 0x22u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            tgt_801BB32C:
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
            c.S3 = c.S3 + 1u;
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
        } while (c.V0 != 0u);
        goto tgt_801BB490;
        tgt_801BB340:
        c.V1 = 0x80070000u;
        c.V1 = c.V1 + 0x30A0u;
        c.V0 = mem.ReadU32(c.V1 + 0x0u);
        c.V0 = c.V0 ^ 0x1u;
        mem.WriteU32(c.V1 + 0x0u, c.V0);
        c.S2 = mem.ReadU32(c.S4 + 0x7Cu);
        mem.WriteU8(c.S4 + 0xA4u, (byte)0x0u);
        if (c.S2 == 0u) {
            goto tgt_801BB37C;
        }
        c.V1 = 0x8u;
        tgt_801BB364:
        Interrupts.Poll(c, m);
        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V1);
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = mem.ReadU32(c.S4 + 0x94u);
        if (c.S2 == c.V0) {
            goto tgt_801BB37C;
        }
        if (c.S2 != 0u) {
            goto tgt_801BB364;
        }
        tgt_801BB37C:
        c.S2 = mem.ReadU32(c.S4 + 0xACu);
        c.S3 = 0x0u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S2 + 0x32u);
            c.S3 = c.S3 + 1u;
            c.V0 = c.V0 | 0x8u;
            mem.WriteU16(c.S2 + 0x32u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            c.S2 = mem.ReadU32(c.S2 + 0x0u);
        } while (c.V0 != 0u);
        c.A0 = 0xFFu;
        c.S2 = mem.ReadU32(c.S4 + 0x94u);
        c.V1 = 0x80u;
        mem.WriteU16(c.S2 + 0x8u, (ushort)0x0u);
        mem.WriteU16(c.S2 + 0xAu, (ushort)0x0u);
        mem.WriteU8(c.S2 + 0xCu, (byte)c.A0);
        mem.WriteU8(c.S2 + 0xDu, (byte)c.V1);
        mem.WriteU16(c.S2 + 0x32u, (ushort)0x0u);
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = 0x80u;
        mem.WriteU16(c.S2 + 0x8u, (ushort)0x0u);
        mem.WriteU16(c.S2 + 0xAu, (ushort)c.V0);
        mem.WriteU8(c.S2 + 0xCu, (byte)c.A0);
        mem.WriteU8(c.S2 + 0xDu, (byte)c.V1);
        mem.WriteU16(c.S2 + 0x32u, (ushort)0x0u);
        goto tgt_801BB42C;
        tgt_801BB3F4:
        c.S2 = mem.ReadU32(c.S4 + 0x94u);
        c.V0 = mem.ReadU16(c.S2 + 0xAu);
        c.V0 -= 0x8u;
        mem.WriteU16(c.S2 + 0xAu, (ushort)c.V0);
        c.S2 = mem.ReadU32(c.S2 + 0x0u);
        c.V0 = mem.ReadU16(c.S2 + 0xAu);
        c.V0 += 0x8u;
        mem.WriteU16(c.S2 + 0xAu, (ushort)c.V0);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x101 ? 1 : 0);
        if (c.V0 != 0u) {
            goto tgt_801BB490;
        }
        tgt_801BB42C:
        c.V0 = mem.ReadU16(c.S4 + 0x2Eu);
        c.V0 += 0x1u;
        mem.WriteU16(c.S4 + 0x2Eu, (ushort)c.V0);
        goto tgt_801BB490;
        tgt_801BB440:
        c.A0 = mem.ReadU32(c.S4 + 0x64u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
        c.RA = 0x801BB460;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0xFF7F0000u;
        c.V1 = mem.ReadU16(c.S4 + 0x2Cu);
        c.V0 = mem.ReadU32(c.S4 + 0x34u);
        c.A0 = c.A0 | 0xFFFFu;
        mem.WriteU16(c.S4 + 0x3Cu, (ushort)0x0u);
        c.At = 0x80040000u;
        mem.WriteU32(c.At - 0x3748u, c.S0);
        c.V1 = c.V1 + 0x1u;
        c.V0 = c.V0 & c.A0;
        mem.WriteU32(c.S4 + 0x34u, c.V0);
        mem.WriteU16(c.S4 + 0x2Cu, (ushort)c.V1);
        tgt_801BB490:
        c.RA = mem.ReadU32(c.SP + 0x1CCu);
        c.FP = mem.ReadU32(c.SP + 0x1C8u);
        c.S7 = mem.ReadU32(c.SP + 0x1C4u);
        c.S6 = mem.ReadU32(c.SP + 0x1C0u);
        c.S5 = mem.ReadU32(c.SP + 0x1BCu);
        c.S4 = mem.ReadU32(c.SP + 0x1B8u);
        c.S3 = mem.ReadU32(c.SP + 0x1B4u);
        c.S2 = mem.ReadU32(c.SP + 0x1B0u);
        c.S1 = mem.ReadU32(c.SP + 0x1ACu);
        c.S0 = mem.ReadU32(c.SP + 0x1A8u);
        c.SP += 0x1D0u;
        return;
        // Code from here to the end is reached only through the five extra targets of the sub-step
        // comparisons. It uses S0 as a record, S1 as an index and A0 as a second record, and it
        // ends with its own restore from SP+0x10 to SP+0x18 and a 0x20-byte release.
        tgt_801BB9CC:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xA1Cu;
        c.RA = 0x801BB9DC;
        InitializeEntity_no1(c, m);
        c.A0 = 0x4u;
        c.V0 = 0x1Fu;
        mem.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3848u);
        c.A1 = 0x2u;
        c.RA = 0x801BB9FC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
            goto tgt_801BBB48;
        }
        c.V0 = c.A1 << 1;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.A0 = c.V0 + c.V1;
        c.A3 = 0x0u;
        c.V0 = mem.ReadU32(c.S0 + 0x34u);
        c.V1 = 0x800000u;
        mem.WriteU32(c.S0 + 0x64u, c.A1);
        mem.WriteU32(c.S0 + 0x7Cu, c.A0);
        c.V0 |= c.V1;
        mem.WriteU32(c.S0 + 0x34u, c.V0);
        if (c.A0 == 0u) {
            goto tgt_801BBB40;
        }
        // Each node reached from that address gets +0x1A = 0x12, +0xE = 0x209, +0x26 = 0x69, +0x32
        // = 2, and coordinates around S0's x at +2 and y at +6. With x = 0x80, +8/+0x20 get 0x74
        // and +0x14/+0x2C get 0x81. The first node (A3 = 0) uses y−0x18, y+0xA and y−4; later
        // nodes use y+0xA, y−4 and y+0x18 on different slots.
        c.T2 = 0x70u;
        c.T1 = 0x7Du;
        c.T0 = 0xCCu;
        c.A2 = 0xEEu;
        c.A1 = 0xFCu;
        do {
            Interrupts.Poll(c, m);
            c.V0 = 0x12u;
            mem.WriteU16(c.A0 + 0x1Au, (ushort)c.V0);
            c.V0 = 0x209u;
            mem.WriteU16(c.A0 + 0xEu, (ushort)c.V0);
            mem.WriteU8(c.A0 + 0x24u, (byte)c.T2);
            mem.WriteU8(c.A0 + 0xCu, (byte)c.T2);
            mem.WriteU8(c.A0 + 0x30u, (byte)c.T1);
            mem.WriteU8(c.A0 + 0x18u, (byte)c.T1);
            c.V0 = mem.ReadU16(c.S0 + 0x2u);
            c.V1 = c.V0 - 0xCu;
            c.V0 = c.V0 + 0x1u;
            mem.WriteU16(c.A0 + 0x20u, (ushort)c.V1);
            mem.WriteU16(c.A0 + 0x8u, (ushort)c.V1);
            mem.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
            if (c.A3 != 0u) {
                goto tgt_801BBA9C;
            }
            mem.WriteU16(c.A0 + 0x14u, (ushort)c.V0);
            mem.WriteU8(c.A0 + 0xDu, (byte)c.T0);
            c.V0 = mem.ReadU8(c.A0 + 0xDu);
            mem.WriteU8(c.A0 + 0x19u, (byte)c.T0);
            mem.WriteU8(c.A0 + 0x25u, (byte)c.A2);
            // +0x31 is the byte just written at +0xD plus 0x14, so it holds 0xCC + 0x14 = 0xE0.
            c.V0 = c.V0 + 0x14u;
            mem.WriteU8(c.A0 + 0x31u, (byte)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 0x6u);
            c.V0 = c.V1 - 0x18u;
            mem.WriteU16(c.A0 + 0x16u, (ushort)c.V0);
            mem.WriteU16(c.A0 + 0xAu, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 0xAu);
            c.V1 = c.V1 + 0xAu;
            mem.WriteU16(c.A0 + 0x22u, (ushort)c.V1);
            c.V0 = c.V0 + 0x14u;
            mem.WriteU16(c.A0 + 0x2Eu, (ushort)c.V0);
            goto tgt_801BBAC8;
            tgt_801BBA9C:
            mem.WriteU16(c.A0 + 0x14u, (ushort)c.V0);
            c.V0 = 0xE0u;
            mem.WriteU8(c.A0 + 0xDu, (byte)c.A2);
            mem.WriteU8(c.A0 + 0x19u, (byte)c.V0);
            mem.WriteU8(c.A0 + 0x31u, (byte)c.A1);
            mem.WriteU8(c.A0 + 0x25u, (byte)c.A1);
            c.V1 = mem.ReadU16(c.S0 + 0x6u);
            c.V0 = c.V1 + 0x18u;
            mem.WriteU16(c.A0 + 0x2Eu, (ushort)c.V0);
            mem.WriteU16(c.A0 + 0x22u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 0x22u);
            c.V1 = c.V1 + 0xAu;
            mem.WriteU16(c.A0 + 0xAu, (ushort)c.V1);
            c.V0 = c.V0 - 0x1Cu;
            mem.WriteU16(c.A0 + 0x16u, (ushort)c.V0);
            tgt_801BBAC8:
            c.V0 = 0x69u;
            mem.WriteU16(c.A0 + 0x26u, (ushort)c.V0);
            c.V0 = 0x2u;
            mem.WriteU16(c.A0 + 0x32u, (ushort)c.V0);
            c.A0 = mem.ReadU32(c.A0 + 0x0u);
            if (c.A0 == 0u) {
                break;
            }
            c.A3 = c.A3 + 0x1u;
        } while (c.A0 != 0u);
        c.A3 = c.A3 + 0x1u;
        tgt_801BBB40:
        mem.WriteU16(c.S0 + 0x54u, (ushort)0x0u);
        goto tgt_801BBC70;
        tgt_801BBB48:
        mem.WriteU32(c.S0 + 0x7Cu, 0x0u);
        goto tgt_801BBC70;
        tgt_801BBB54:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU8(c.V0 - 0x4204u);
        if (c.V0 == 0u) {
            goto tgt_801BBC70;
        }
        c.V1 = mem.ReadU8(c.A0 + 0x84u);
        if (c.V1 != c.S1) {
            goto tgt_801BBB90;
        }
        c.V0 = mem.ReadU8(c.A0 + 0x85u);
        if (c.V0 != c.V1) {
            goto tgt_801BBB90;
        }
        c.A0 = 0x2u;
        c.RA = 0x801BBB90;
        SetStep_no1(c, m);
        tgt_801BBB90:
        c.V0 = mem.ReadU16(c.S0 + 0x2u);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x33DAu);
        c.V0 = c.V0 - c.V1;
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
            goto tgt_801BBBF4;
        }
        c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 0x20u;
            goto tgt_801BBBF8;
        }
        c.V0 = 0x20u;
        c.RA = 0x801BBBC4;
        GetDistanceToPlayerY_no1(c, m);
        c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 0x20u;
            goto tgt_801BBBF8;
        }
        c.V0 = 0x20u;
        c.V0 = mem.ReadU16(c.S0 + 0x88u);
        c.V0 -= 0x1u;
        mem.WriteU16(c.S0 + 0x88u, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0u) {
            c.V0 = 0x4u;
            goto tgt_801BBC70;
        }
        c.V0 = 0x4u;
        mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        goto tgt_801BBC70;
        tgt_801BBBF4:
        c.V0 = 0x20u;
        tgt_801BBBF8:
        mem.WriteU16(c.S0 + 0x88u, (ushort)c.V0);
        goto tgt_801BBC70;
        tgt_801BBC00:
        mem.WriteU16(c.S0 + 0x56u, (ushort)0x0u);
        c.V0 = mem.ReadU8(c.A0 + 0x85u);
        if (c.V0 == c.S1) {
            c.V0 = 0x3u;
            goto tgt_801BBC70;
        }
        c.V0 = 0x3u;
        mem.WriteU16(c.S0 + 0x2Eu, (ushort)0x0u);
        goto tgt_801BBC6C;
        tgt_801BBC1C:
        c.V0 = 0x1Fu;
        mem.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
        c.V0 = 0x1u;
        goto tgt_801BBC68;
        tgt_801BBC2C:
        c.V1 = mem.ReadU16(c.S0 + 0x2Eu);
        c.V0 = 0x1u;
        if (c.V1 == 0u) {
            goto tgt_801BBC40;
        }
        if (c.V1 != c.V0) {
            goto tgt_801BBC70;
        }
        goto tgt_801BBC58;
        tgt_801BBC40:
        c.V0 = 0x1u;
        mem.WriteU8(c.A0 + 0x94u, (byte)c.V0);
        mem.WriteU8(c.A0 + 0x85u, (byte)c.S1);
        c.V0 = mem.ReadU16(c.S0 + 0x2Eu);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
        tgt_801BBC58:
        c.V0 = mem.ReadU8(c.A0 + 0x84u);
        if (c.V0 != c.S1) {
            c.V0 = 0x2u;
            goto tgt_801BBC70;
        }
        c.V0 = 0x2u;
        tgt_801BBC68:
        mem.WriteU16(c.S0 + 0x2Eu, (ushort)0x0u);
        tgt_801BBC6C:
        mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        tgt_801BBC70:
        c.V0 = mem.ReadU32(c.S0 + 0x7Cu);
        if (c.V0 == 0u) {
            goto tgt_801BBCC0;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x56u);
        if (c.V0 == 0u) {
            goto tgt_801BBCB0;
        }
        c.RA = 0x801BBCA8;
        func_us_801BB5E0(c, m);
        goto tgt_801BBCC0;
        tgt_801BBCB0:
        c.RA = 0x801BBCB8;
        func_us_801BB7B8(c, m);
        tgt_801BBCC0:
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x56u);
        c.A3 = 0x0u;
        if (c.V0 == 0u) {
            goto tgt_801BBD18;
        }
        c.V0 = c.S1 << 1;
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x151Cu;
        c.A2 = c.V0 + c.V1;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x1508u;
        c.A1 = c.V0 + c.V1;
        do {
            Interrupts.Poll(c, m);
            c.A0 = mem.ReadU16(c.A2 + 0x0u);
            c.A2 = c.A2 + 0x2u;
            c.V0 = (uint)(short)mem.ReadU16(c.A1 + 0x0u);
            c.A3 = c.A3 + 0x1u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0 + 0x0u, (ushort)c.A0);
            c.V0 = (uint)((int)c.A3 < 0x3 ? 1 : 0);
            c.A1 = c.A1 + 0x2u;
        } while (c.V0 != 0u);
        goto tgt_801BBD58;
        tgt_801BBD18:
        c.V0 = c.S1 << 1;
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x152Eu;
        c.A2 = c.V0 + c.V1;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x1508u;
        c.A1 = c.V0 + c.V1;
        do {
            Interrupts.Poll(c, m);
            c.A0 = mem.ReadU16(c.A2 + 0x0u);
            c.A2 = c.A2 + 0x2u;
            c.V0 = (uint)(short)mem.ReadU16(c.A1 + 0x0u);
            c.A3 = c.A3 + 0x1u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0 + 0x0u, (ushort)c.A0);
            c.V0 = (uint)((int)c.A3 < 0x3 ? 1 : 0);
            c.A1 = c.A1 + 0x2u;
        } while (c.V0 != 0u);
        tgt_801BBD58:
        c.RA = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x20u;
    }
}
