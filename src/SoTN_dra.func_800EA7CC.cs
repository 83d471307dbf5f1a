/*
 * Runs up to 32 timed halfword-animation entries, then uploads the changed 512-byte blocks of a
 * shared buffer through SoTN_main.LoadClut. Unless two global words switch the pass off, it clears
 * a 48-byte mark array on the stack and walks the 64-byte entries. For each active entry that is
 * not waiting, a handler is picked through a jump table indexed by the entry's mode byte. Handlers
 * copy or blend halfword lists into the buffer, OR the entry's 48 mark bytes into the array, and
 * advance, rewind or disable the entry. Marked blocks are then uploaded in three groups of 16, and
 * a nibble-stream decoding section follows that jump-table targets lead into.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_dra {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800EA7CC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // When this global word is nonzero and the second word read below equals 10, the whole
            // pass is skipped and control goes straight to the register restore at L_800EA96C.
            c.V0 = 2148270080u;
            c.V0 = a.ReadU32(c.V0 - 11840u);
            // Opens a 160-byte frame. RA, FP and S7..S0 are stored from SP+156 down to SP+120 and
            // reloaded from the same slots by the epilogue, while SP+16..SP+63 serves as the mark
            // array.
            c.SP = c.SP - 160u;
            a.WriteU32(c.SP + 156u, c.RA);
            a.WriteU32(c.SP + 152u, c.FP);
            a.WriteU32(c.SP + 148u, c.S7);
            a.WriteU32(c.SP + 144u, c.S6);
            a.WriteU32(c.SP + 140u, c.S5);
            a.WriteU32(c.SP + 136u, c.S4);
            a.WriteU32(c.SP + 132u, c.S3);
            a.WriteU32(c.SP + 128u, c.S2);
            a.WriteU32(c.SP + 124u, c.S1);
            // S0 is stored on both paths, so the epilogue finds it whichever branch is taken.
            if (c.V0 == 0u) {
                a.WriteU32(c.SP + 120u, c.S0);
                goto L_800EA83C;
            }
            a.WriteU32(c.SP + 120u, c.S0);
            c.V1 = 2148794368u;
            c.V1 = a.ReadU32(c.V1 - 28752u);
            c.V0 = 10u;
            if (c.V1 == c.V0) {
                goto L_800EA96C;
            }
L_800EA83C:
            c.S6 = 47u;
            c.V0 = c.SP + 63u;
            while (true) {
            Interrupts.Poll(c, m);
            a.WriteU8(c.V0, (byte)0);
            c.S6 = c.S6 - 1u;
            if ((int)c.S6 < 0) {
                break;
            }
            c.V0 = c.V0 - 1u;
            }
            c.V0 = c.V0 - 1u;
            // Loop state: S6 is the entry index 0..31, S7 the entry base and S5 points at entry+8.
            // A3 = 65535 is added to 16-bit counters as a decrement, T0 = 0xFFFFFFFF is the list
            // terminator and A2 is the mark array; the blend loops spill and reload A2, A3 and T0
            // around their calls.
            c.S6 = 0u;
            c.S7 = 2147942400u;
            c.S7 = c.S7 - 15420u;
            c.A3 = 65535u;
            c.A2 = c.SP + 16u;
            c.T0 = 4294967295u;
            c.S5 = c.S7 + 8u;

L_800EA898:
            Interrupts.Poll(c, m);
            // A zero halfword at entry+8 means the entry is inactive and is skipped; handlers that
            // finish write 0 here.
            c.V0 = a.ReadU16(c.S5);
            if (c.V0 == 0u) {
                goto L_800EA90C;
            }
            // A nonzero wait count at entry+10 is only decremented this pass: for 3, 3 + 65535 =
            // 65538, which stored as 16 bits gives 2.
            c.V0 = a.ReadU16(c.S5 + 2u);
            if (c.V0 != 0u) {
                goto L_800EA914;
            }
            // Operands for the handlers: S0 is the header pointer at entry+0, and entry+4 (S5-4)
            // is a cursor into a word list. S3 is the source address the cursor points at, S4 the
            // halfword count at header+8, and S2 the buffer base plus twice the halfword index at
            // header+4; index 16 gives base+32.
            c.S2 = 2147942400u;
            c.S2 = c.S2 - 13364u;
            c.V0 = a.ReadU32(c.S5 - 4u);
            c.S0 = a.ReadU32(c.S7);
            c.S3 = a.ReadU32(c.V0);
            c.V1 = a.ReadU32(c.S0 + 4u);
            c.S4 = a.ReadU32(c.S0 + 8u);
            c.V0 = c.V1 << 1;
            c.V1 = a.ReadU8(c.S5);
            c.S2 = c.V0 + c.S2;
            // The mode byte at entry+8 minus 1 indexes the jump table. Mode 0 wraps to 0xFFFFFFFF
            // and, like any mode above 16, fails the test, so the entry is skipped.
            c.V1 = c.V1 - 1u;
            c.V0 = (c.V1 < 16u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L_800EA90C;
            }
            c.V0 = c.V1 << 2;
            // The table word at index*4 is matched against known handler addresses; a word
            // matching none is passed to Dispatcher.Call and the method returns right after.
            c.At = 2148401152u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 15960u);
            if (c.V0 == 2148444360u) { goto L_800EA9C4; }
            if (c.V0 == 2148444448u) { goto L_800EAA5C; }
            if (c.V0 == 2148444564u) { goto L_800EAAF4; }
            if (c.V0 == 2148444776u) { goto L_800EABAC; }
            if (c.V0 == 2148444980u) { goto L_800EAD34; }
            if (c.V0 == 2148445116u) { goto L_800EA90C; }
            if (c.V0 == 2148446504u) { goto L_800EB5A0; }
            if (c.V0 == 2148446576u) { goto L_800EB5B4; }
            if (c.V0 == 2148446612u) { goto L_800EB5DC; }
            if (c.V0 == 2148446628u) { goto L_800EB5E4; }
            if (c.V0 == 2148446644u) { goto L_800EB5EC; }
            if (c.V0 == 2148446668u) { goto L_800EB5FC; }
            if (c.V0 == 2148446732u) { goto L_800EB638; }
            if (c.V0 == 2148446788u) { goto L_800EB658; }
            if (c.V0 == 2148446928u) { goto L_800EB6E0; }
            Dispatcher.Call(c, m, c.V0);
            return;
L_800EA914:
            c.V0 = a.ReadU16(c.S5 + 2u);
            c.V0 = c.V0 + c.A3;
// Shared store of V0 into the wait count at entry+10; callers that jump here load V0 with header+2
// minus 1.
L_800EAC34:
            a.WriteU16(c.S5 + 2u, (ushort)c.V0);
            goto L_800EA90C;
L_800EA9C4:
            if ((int)c.S4 <= 0) {
                c.S1 = 0u;
                goto L_800EA9FC;
            }
            c.S1 = 0u;

L_800EA9CC:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S3);
            c.S3 = c.S3 + 2u;
            c.S1 = c.S1 + 1u;
            a.WriteU16(c.S2, (ushort)c.V0);
            c.V0 = (c.S1 < c.S4 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EA9F8;
            }
            c.S2 = c.S2 + 2u;
            goto L_800EA9CC;
L_800EA9F8:
            c.S2 = c.S2 + 2u;
L_800EA9FC:
            c.S1 = 0u;
            c.A0 = c.A2;

L_800EAA00:
            Interrupts.Poll(c, m);
            // Mark merge: array byte i |= byte at entry+16+i for i = 0..47, so a block marked by
            // any entry stays marked.
            c.V1 = c.S7 + c.S1;
            c.V0 = a.ReadU8(c.A0);
            c.V1 = a.ReadU8(c.V1 + 16u);
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 | c.V1;
            a.WriteU8(c.A0, (byte)c.V0);
            c.V0 = (c.S1 < 48u ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAA3C;
            }
            c.A0 = c.A0 + 1u;
            goto L_800EAA00;
L_800EAA3C:
            c.A0 = c.A0 + 1u;
            a.WriteU16(c.S5, (ushort)0);
            goto L_800EA90C;
L_800EAA5C:
            if ((int)c.S4 <= 0) {
                c.S1 = 0u;
                goto L_800EAA94;
            }
            c.S1 = 0u;

L_800EAA64:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S3);
            c.S3 = c.S3 + 2u;
            c.S1 = c.S1 + 1u;
            a.WriteU16(c.S2, (ushort)c.V0);
            c.V0 = (c.S1 < c.S4 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAA90;
            }
            c.S2 = c.S2 + 2u;
            goto L_800EAA64;
L_800EAA90:
            c.S2 = c.S2 + 2u;
L_800EAA94:
            c.S1 = 0u;
            c.A0 = c.A2;

L_800EAA98:
            Interrupts.Poll(c, m);
            c.V1 = c.S7 + c.S1;
            c.V0 = a.ReadU8(c.A0);
            c.V1 = a.ReadU8(c.V1 + 16u);
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 | c.V1;
            a.WriteU8(c.A0, (byte)c.V0);
            c.V0 = (c.S1 < 48u ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAAD4;
            }
            c.A0 = c.A0 + 1u;
            goto L_800EAA98;
L_800EAAD4:
            c.A0 = c.A0 + 1u;
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V1 = a.ReadU32(c.S5 - 4u);
            c.V0 = c.V0 + c.A3;
            a.WriteU16(c.S5 + 2u, (ushort)c.V0);
            c.V0 = c.V1 + 4u;
            a.WriteU32(c.S5 - 4u, c.V0);
            c.V0 = a.ReadU32(c.V1 + 4u);
            goto L_800EAD20;
L_800EAAF4:
            if ((int)c.S4 <= 0) {
                c.S1 = 0u;
                goto L_800EAB98;
            }
            c.S1 = 0u;

L_800EAAFC:
            Interrupts.Poll(c, m);
            c.A0 = a.ReadU16(c.S3);
            c.S3 = c.S3 + 2u;
            c.A1 = a.ReadU16(c.S2);
            c.S1 = c.S1 + 1u;
            a.WriteU32(c.SP + 104u, c.A2);
            a.WriteU32(c.SP + 108u, c.A3);
            a.WriteU32(c.SP + 112u, c.T0);
            c.RA = 2148444604u;
            func_800EA720(c, m);
            a.WriteU16(c.S2, (ushort)c.V0);
            c.V0 = (c.S1 < c.S4 ? 1u : 0u);
            c.A2 = a.ReadU32(c.SP + 104u);
            c.A3 = a.ReadU32(c.SP + 108u);
            c.T0 = a.ReadU32(c.SP + 112u);
            if (c.V0 == 0u) {
                goto L_800EAB94;
            }
            c.S2 = c.S2 + 2u;
            goto L_800EAAFC;
L_800EAB94:
            c.S2 = c.S2 + 2u;
L_800EAB98:
            c.S1 = 0u;
            c.A0 = c.A2;

L_800EAB9C:
            Interrupts.Poll(c, m);
            c.V1 = c.S7 + c.S1;
            c.V0 = a.ReadU8(c.A0);
            c.V1 = a.ReadU8(c.V1 + 16u);
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 | c.V1;
            a.WriteU8(c.A0, (byte)c.V0);
            c.V0 = (c.S1 < 48u ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EABD8;
            }
            c.A0 = c.A0 + 1u;
            goto L_800EAB9C;
L_800EABD8:
            c.A0 = c.A0 + 1u;
            // Step counter at entry+6: while it is nonzero it is decremented and the wait count is
            // reset from the header, keeping the same source. At zero it is reset to 31 and the
            // cursor advances, so each list word is blended over 32 runs.
            c.V0 = a.ReadU16(c.S5 + 6u);
            if (c.V0 == 0u) {
                goto L_800EAC30;
            }
            c.V0 = 31u;
            c.V0 = a.ReadU16(c.S5 + 6u);
            c.V0 = c.V0 + c.A3;
            a.WriteU16(c.S5 + 6u, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S7);
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + c.A3;
            goto L_800EAC34;
L_800EAC30:
            c.V0 = 31u;
            c.V1 = a.ReadU32(c.S5 - 4u);
            a.WriteU16(c.S5 + 6u, (ushort)c.V0);
            c.V0 = c.V1 + 4u;
            a.WriteU32(c.S5 - 4u, c.V0);
            c.V0 = a.ReadU32(c.V1 + 4u);
            // After advancing, the terminator disables the entry instead of rewinding it, and this
            // path leaves the wait count unchanged.
            if (c.V0 != c.T0) {
                goto L_800EA90C;
            }
            a.WriteU16(c.S5, (ushort)0);
            goto L_800EA90C;
L_800EABAC:
            c.FP = 0u;
            if ((int)c.S4 <= 0) {
                c.S1 = 0u;
                goto L_800EAC88;
            }
            c.S1 = 0u;

L_800EABB8:
            Interrupts.Poll(c, m);
            c.A0 = a.ReadU16(c.S3);
            c.S0 = a.ReadU16(c.S2);
            c.S3 = c.S3 + 2u;
            a.WriteU32(c.SP + 104u, c.A2);
            a.WriteU32(c.SP + 108u, c.A3);
            a.WriteU32(c.SP + 112u, c.T0);
            c.A1 = c.S0;
            c.RA = 2148444820u;
            func_800EA720(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 65535u;
            c.A2 = a.ReadU32(c.SP + 104u);
            c.A3 = a.ReadU32(c.SP + 108u);
            c.T0 = a.ReadU32(c.SP + 112u);
            if (c.S0 == c.V0) {
                a.WriteU16(c.S2, (ushort)c.V1);
                goto L_800EAC2C;
            }
            a.WriteU16(c.S2, (ushort)c.V1);
            c.FP = 1u;
L_800EAC2C:
            c.S1 = c.S1 + 1u;
            c.V0 = (c.S1 < c.S4 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAC84;
            }
            c.S2 = c.S2 + 2u;
            goto L_800EABB8;
L_800EAC84:
            c.S2 = c.S2 + 2u;
L_800EAC88:
            c.S1 = 0u;
            c.A0 = c.A2;

L_800EAC8C:
            Interrupts.Poll(c, m);
            c.V1 = c.S7 + c.S1;
            c.V0 = a.ReadU8(c.A0);
            c.V1 = a.ReadU8(c.V1 + 16u);
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 | c.V1;
            a.WriteU8(c.A0, (byte)c.V0);
            c.V0 = (c.S1 < 48u ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EACC8;
            }
            c.A0 = c.A0 + 1u;
            goto L_800EAC8C;
L_800EACC8:
            c.A0 = c.A0 + 1u;
            c.S0 = a.ReadU32(c.S7);
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + c.A3;
            // While anything changed, only the wait count is reset and the same source is blended
            // again. Once a pass changes nothing, the cursor advances and rewinds at the
            // terminator.
            if (c.FP != 0u) {
                goto L_800EAC34;
            }
            a.WriteU16(c.S5 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S5 - 4u);
            c.V1 = c.V0 + 4u;
            a.WriteU32(c.S5 - 4u, c.V1);
            c.V0 = a.ReadU32(c.V0 + 4u);
L_800EAD20:
            if (c.V0 != c.T0) {
                c.V0 = c.S0 + 12u;
                goto L_800EA90C;
            }
            c.V0 = c.S0 + 12u;
            a.WriteU32(c.S5 - 4u, c.V0);
            goto L_800EA90C;

// Multi-record handler: the cursor points at the third word of a 12-byte record, with a halfword
// index at -8, a count at -4 and a source pointer at 0. Each record is copied, then the word at
// S0+12, the next record's index, is checked. Unless it is the terminator, the cursor moves 12
// bytes and the next record is applied in the same pass.
L_800EAD34:
            Interrupts.Poll(c, m);
            c.S2 = 2147942400u;
            c.S2 = c.S2 - 13364u;
            c.V0 = a.ReadU32(c.S5 - 4u);
            c.S1 = 0u;
            c.S0 = c.V0 - 8u;
            c.S3 = a.ReadU32(c.V0);
            c.V1 = a.ReadU32(c.V0 - 8u);
            c.S4 = a.ReadU32(c.V0 - 4u);
            c.V0 = c.V1 << 1;
            if ((int)c.S4 <= 0) {
                c.S2 = c.V0 + c.S2;
                goto L_800EAD98;
            }
            c.S2 = c.V0 + c.S2;

L_800EAD68:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S3);
            c.S3 = c.S3 + 2u;
            c.S1 = c.S1 + 1u;
            a.WriteU16(c.S2, (ushort)c.V0);
            c.V0 = (c.S1 < c.S4 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAD94;
            }
            c.S2 = c.S2 + 2u;
            goto L_800EAD68;
L_800EAD94:
            c.S2 = c.S2 + 2u;
L_800EAD98:
            c.V0 = a.ReadU32(c.S0 + 12u);
            if (c.V0 == c.T0) {
                c.V1 = 1u;
                goto L_800EADD0;
            }
            c.V1 = 1u;
            c.V0 = a.ReadU32(c.S5 - 4u);
            c.V0 = c.V0 + 12u;
            a.WriteU32(c.S5 - 4u, c.V0);
            goto L_800EAD34;
L_800EADD0:
            c.S1 = 47u;
            c.V0 = c.A2 + 47u;

L_800EADD4:
            Interrupts.Poll(c, m);
            a.WriteU8(c.V0, (byte)c.V1);
            c.S1 = c.S1 - 1u;
            if ((int)c.S1 < 0) {
                goto L_800EAE00;
            }
            c.V0 = c.V0 - 1u;
            goto L_800EADD4;
L_800EAE00:
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S5, (ushort)0);
L_800EA90C:
            c.S6 = c.S6 + 1u;
            c.S5 = c.S5 + 64u;
            c.V0 = (c.S6 < 32u ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAE1C;
            }
            c.S7 = c.S7 + 64u;
            goto L_800EA898;
L_800EAE1C:
            c.S7 = c.S7 + 64u;
            // With the first global nonzero and the second equal to 3, one more mark is set at
            // index (third word >> 4); a word of 37 marks index 2.
            c.V0 = 2148270080u;
            c.V0 = a.ReadU32(c.V0 - 11840u);
            if (c.V0 == 0u) {
                c.S1 = 512u;
                goto L_800EAE54;
            }
            c.S1 = 512u;
            c.V1 = 2148794368u;
            c.V1 = a.ReadU32(c.V1 - 28752u);
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                c.V1 = c.SP + 16u;
                goto L_800EAE54;
            }
            c.V1 = c.SP + 16u;
            c.V0 = 2148794368u;
            c.V0 = a.ReadU32(c.V0 - 28660u);
            c.V0 = c.V0 >> 4;
            c.V1 = c.V1 + c.V0;
            c.V0 = 1u;
            a.WriteU8(c.V1, (byte)c.V0);
L_800EAE54:
            c.S0 = 2147942400u;
            c.S0 = c.S0 - 13364u;
            c.S6 = 240u;
            c.S2 = c.SP + 16u;

L_800EAE64:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S2);
            if (c.V0 == 0u) {
                goto L_800EAE7C;
            }
            c.S2 = c.S2 + 1u;
            c.A0 = c.S0;
            c.A1 = c.S1;
            c.A2 = c.S6;
            c.RA = 2148445252u;
            SoTN_main.LoadClut(c, m);
            goto L_800EAE88;
L_800EAE7C:
            c.S2 = c.S2 + 1u;
L_800EAE88:
            c.S6 = c.S6 + 1u;
            c.V0 = (c.S6 < 256u ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAEAA;
            }
            // S0 advances on both paths, so mark 17 always addresses base + 8704.
            c.S0 = c.S0 + 512u;
            goto L_800EAE64;
L_800EAEAA:
            c.S0 = c.S0 + 512u;
            // S3 runs from 16 to 31 in this loop and ends at 32, which places the third loop's
            // marks at SP+48.
            c.S3 = 16u;
            c.S1 = 0u;
            c.S6 = 240u;
            c.S2 = c.SP + 32u;

L_800EAEC4:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S2);
            if (c.V0 == 0u) {
                goto L_800EAEDC;
            }
            c.S2 = c.S2 + 1u;
            c.A0 = c.S0;
            c.A1 = c.S1;
            c.A2 = c.S6;
            c.RA = 2148445316u;
            SoTN_main.LoadClut(c, m);
            goto L_800EAEE8;
L_800EAEDC:
            c.S2 = c.S2 + 1u;
L_800EAEE8:
            c.S6 = c.S6 + 1u;
            c.S0 = c.S0 + 512u;
            c.V0 = (c.S6 < 256u ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAF0A;
            }
            c.S3 = c.S3 + 1u;
            goto L_800EAEC4;
L_800EAF0A:
            c.S3 = c.S3 + 1u;
            c.S1 = 256u;
            c.S6 = 240u;
            c.V0 = c.SP + 16u;
            c.S2 = c.S3 + c.V0;

L_800EAF20:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S2);
            if (c.V0 == 0u) {
                goto L_800EAF38;
            }
            c.S2 = c.S2 + 1u;
            c.A0 = c.S0;
            c.A1 = c.S1;
            c.A2 = c.S6;
            c.RA = 2148445384u;
            SoTN_main.LoadClut(c, m);
            goto L_800EAF44;
L_800EAF38:
            c.S2 = c.S2 + 1u;
L_800EAF44:
            c.S6 = c.S6 + 1u;
            c.V0 = (c.S6 < 256u ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAF66;
            }
            c.S0 = c.S0 + 512u;
            goto L_800EAF20;
L_800EAF66:
            c.S0 = c.S0 + 512u;
L_800EA96C:
            c.RA = a.ReadU32(c.SP + 156u);
            c.FP = a.ReadU32(c.SP + 152u);
            c.S7 = a.ReadU32(c.SP + 148u);
            c.S6 = a.ReadU32(c.SP + 144u);
            c.S5 = a.ReadU32(c.SP + 140u);
            c.S4 = a.ReadU32(c.SP + 136u);
            c.S3 = a.ReadU32(c.SP + 132u);
            c.S2 = a.ReadU32(c.SP + 128u);
            c.S1 = a.ReadU32(c.SP + 124u);
            c.S0 = a.ReadU32(c.SP + 120u);
            c.SP = c.SP + 160u;
            return;
L_800EAF78:
            Interrupts.Poll(c, m);
            c.RA = 2148446464u;
            DecompressReadNibble(c, m);
            c.V1 = c.V0 & 255u;
            c.V0 = (c.V1 < 16u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L_800EAF78;
            }
            c.V0 = c.V1 << 2;
            c.At = 2148401152u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 15896u);
            if (c.V0 == 2148446504u) { goto L_800EB5A0; }
            if (c.V0 == 2148446576u) { goto L_800EB5B4; }
            if (c.V0 == 2148446612u) { goto L_800EB5DC; }
            if (c.V0 == 2148446628u) { goto L_800EB5E4; }
            if (c.V0 == 2148446644u) { goto L_800EB5EC; }
            if (c.V0 == 2148446668u) { goto L_800EB5FC; }
            if (c.V0 == 2148446732u) { goto L_800EB638; }
            if (c.V0 == 2148446788u) { goto L_800EB658; }
            if (c.V0 == 2148446928u) { goto L_800EB6E0; }
            Dispatcher.Call(c, m, c.V0);
            return;
L_800EB5A0:
            c.S0 = 0u;
            c.RA = 2148446512u;
            DecompressReadNibble(c, m);
            c.S1 = c.V0 & 255u;
            c.RA = 2148446520u;
            DecompressReadNibble(c, m);
            c.V1 = c.V0 & 255u;
            c.V0 = c.S1 << 4;
            c.V0 = c.V0 + c.V1;
            c.S2 = c.V0 + 19u;
            if (c.S2 != 0u) {
                goto L_800EB5D8;
            }
            goto L_800EAF78;
L_800EB5D8:
            Interrupts.Poll(c, m);
            c.A0 = 0u;
            c.RA = 2148446552u;
            DecompressWriteNibble(c, m);
            c.S0 = c.S0 + 1u;
            c.V0 = (c.S0 < c.S2 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAF78;
            }
            goto L_800EB5D8;
L_800EB5B4:
            c.RA = 2148446584u;
            DecompressReadNibble(c, m);
            c.S0 = c.V0 & 255u;
            c.A0 = c.S0;
            c.RA = 2148446596u;
            DecompressWriteNibble(c, m);
            c.A0 = c.S0;
            c.RA = 2148446604u;
            DecompressWriteNibble(c, m);
            goto L_800EAF78;
L_800EB5DC:
            c.RA = 2148446620u;
            DecompressReadNibble(c, m);
            c.A0 = c.V0 & 255u;
            c.RA = 2148446628u;
            DecompressWriteNibble(c, m);
L_800EB5E4:
            c.RA = 2148446636u;
            DecompressReadNibble(c, m);
            c.A0 = c.V0 & 255u;
            c.RA = 2148446644u;
            DecompressWriteNibble(c, m);
L_800EB5EC:
            c.RA = 2148446652u;
            DecompressReadNibble(c, m);
            c.A0 = c.V0 & 255u;
            c.RA = 2148446660u;
            DecompressWriteNibble(c, m);
            goto L_800EAF78;
L_800EB5FC:
            c.S0 = 0u;
            c.RA = 2148446676u;
            DecompressReadNibble(c, m);
            c.S1 = c.V0 & 255u;
            c.RA = 2148446684u;
            DecompressReadNibble(c, m);
            c.V1 = c.V0 & 255u;
            c.S2 = c.V1 + 3u;
            if (c.S2 != 0u) {
                goto L_800EB630;
            }
            goto L_800EAF78;
L_800EB630:
            Interrupts.Poll(c, m);
            c.A0 = c.S1 & 255u;
            c.RA = 2148446708u;
            DecompressWriteNibble(c, m);
            c.S0 = c.S0 + 1u;
            c.V0 = (c.S0 < c.S2 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAF78;
            }
            goto L_800EB630;
L_800EB638:
            c.S0 = 0u;
            c.RA = 2148446740u;
            DecompressReadNibble(c, m);
            c.S1 = c.V0 & 255u;
            c.S2 = c.S1 + 3u;
            if (c.S2 != 0u) {
                goto L_800EB654;
            }
            goto L_800EAF78;
L_800EB654:
            Interrupts.Poll(c, m);
            c.A0 = 0u;
            c.RA = 2148446764u;
            DecompressWriteNibble(c, m);
            c.S0 = c.S0 + 1u;
            c.V0 = (c.S0 < c.S2 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAF78;
            }
            goto L_800EB654;
L_800EB658:
            c.V0 = c.V1 << 2;
            c.V0 = c.SP + c.V0;
            c.S1 = a.ReadU32(c.V0 - 12u);
            c.V0 = 32u;
            c.V1 = c.S1 & 240u;
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 33u ? 1u : 0u);
                goto L_800EB6AC;
            }
            c.V0 = (c.V1 < 33u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = 16u;
                goto L_800EB6C8;
            }
            c.V0 = 16u;
            if (c.V1 == c.V0) {
                goto L_800EB6B0;
            }
            goto L_800EAF78;
L_800EB6C8:
            c.V0 = 96u;
            if (c.V1 == c.V0) {
                c.V0 = c.S1 & 15u;
                goto L_800EB6C0;
            }
            c.V0 = c.S1 & 15u;
            goto L_800EAF78;
L_800EB6AC:
            c.A0 = c.S1 & 15u;
            c.RA = 2148446868u;
            DecompressWriteNibble(c, m);
L_800EB6B0:
            c.A0 = c.S1 & 15u;
            c.RA = 2148446876u;
            DecompressWriteNibble(c, m);
            goto L_800EAF78;
L_800EB6C0:
            c.S2 = c.V0 + 3u;
            if (c.S2 != 0u) {
                goto L_800EB6E8;
            }
            c.S0 = 0u;
            goto L_800EAF78;
L_800EB6E8:
            c.S0 = 0u;

L_800EB6EC:
            Interrupts.Poll(c, m);
            c.A0 = 0u;
            c.RA = 2148446904u;
            DecompressWriteNibble(c, m);
            c.S0 = c.S0 + 1u;
            c.V0 = (c.S0 < c.S2 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EAF78;
            }
            goto L_800EB6EC;
L_800EB6E0:
            c.V1 = 2148728832u;
            c.V1 = a.ReadU32(c.V1 + 30076u);
            c.V0 = c.S3 + 8192u;
            c.V0 = (c.V0 < c.V1 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L_800EB728;
            }
            c.V0 = c.V1 - c.S3;
            c.V0 = c.V0 + 8192u;
            goto L_800EB734;
L_800EB728:
            c.V0 = c.V1 - c.S3;
            c.V0 = 0u;
L_800EB734:
            c.RA = a.ReadU32(c.SP + 96u);
            c.S3 = a.ReadU32(c.SP + 92u);
            c.S2 = a.ReadU32(c.SP + 88u);
            c.S1 = a.ReadU32(c.SP + 84u);
            c.S0 = a.ReadU32(c.SP + 80u);
            c.SP = c.SP + 104u;
        }
    }
}
