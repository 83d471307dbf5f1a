/*
 * Sets up and feeds a block of 16-bit registers whose base address is stored in the global word at
 * 2147680256+13572. _spu_init resets that block and records settings in nearby globals. Unless its
 * flag is set, it also clears more of the block and calls _spu_writeByIO to push 16 bytes from a
 * global buffer. _spu_writeByIO copies halfwords into one port offset, in chunks of at most 64
 * bytes. _spu_FiDMA waits for bits at offset 426 to clear, then calls the callback stored at
 * global +13624 or else DeliverEvent. All three share the base pointer, the timeout counter at
 * global +13564 and the globals that _spu_init writes, and every wait polls interrupts on each
 * pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_main {
        /// <summary>
        /// Takes a flag in A0 and keeps it in S0; any nonzero value skips the clearing branch and
        /// the 16-byte upload. It uses a 32-byte guest frame with S0 at SP+24 and RA at SP+28, and
        /// SP+16 and SP+20 serve as scratch words for the delay loops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _spu_init(CpuContext c, IMemory m) {
    // The cast throws InvalidCastException if the runtime passes an IMemory that is not a
    // PSMemory.
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 32u;
    mem.WriteU32((uint)((c.SP + 24u)), c.S0);
    c.S0 = c.A0;
    // A0 becomes the word stored at global +13588, used as an address; the word it points to gets
    // bits 720896 ORed in, and its other bits are kept.
    c.A0 = 2147680256u;
    c.A0 = mem.ReadU32((uint)((c.A0 + 13588u)));
    mem.WriteU32((uint)((c.SP + 28u)), c.RA);
    c.V0 = mem.ReadU32((uint)((c.A0 + 0u)));
    c.V1 = 720896u;
    c.V0 = c.V0 | c.V1;
    mem.WriteU32((uint)((c.A0 + 0u)), c.V0);
    c.V0 = 2147680256u;
    // V0 is the register block base from global +13572; offsets such as 384, 426 and 430 below are
    // halfwords in that block, and the base is reloaded after loops and calls because V0 and V1
    // are reused.
    c.V0 = mem.ReadU32((uint)((c.V0 + 13572u)));
    mem.WriteU16((uint)((c.V0 + 384u)), 0);
    mem.WriteU16((uint)((c.V0 + 386u)), 0);
    mem.WriteU16((uint)((c.V0 + 426u)), 0);
    // Delay loop: slot SP+16 counts passes from 0 to 240, and slot SP+20 starts at 13 and is
    // tripled each pass (13, 39, 117, ...), wrapping as uint. Its lasting effect is 240 interrupt
    // polls between the writes before and after it.
    c.V0 = 13u;
    mem.WriteU32((uint)((c.SP + 20u)), c.V0);
    mem.WriteU32((uint)((c.SP + 16u)), 0u);
    c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    // Globals +13596 and +13600 and the halfword at +13568 start at zero; _spu_writeByIO later
    // copies +13568 into offset 422.
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13596u)), 0u);
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13600u)), 0u);
    c.At = 2147680256u;
    mem.WriteU16((uint)((c.At + 13568u)), 0);
    // SP+16 was just set to 0, so this test is always true and the loop always runs.
    c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
    if (c.V0 != 0u) {
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((uint)((c.SP + 20u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = c.V0 + 1u;
            mem.WriteU32((uint)((c.SP + 16u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
            if (c.V0 == 0u) {
                break;
            }
        }
    }
    // After the pause, 384 and 386 are zeroed again, and the code then waits for the low 11 bits
    // (mask 2047) of offset 430 to read zero.
    c.V0 = 2147680256u;
    c.V0 = mem.ReadU32((uint)((c.V0 + 13572u)));
    mem.WriteU16((uint)((c.V0 + 384u)), 0);
    mem.WriteU16((uint)((c.V0 + 386u)), 0);
    c.V0 = mem.ReadU16((uint)((c.V0 + 430u)));
    c.At = 2147680256u;
    // Global +13564 is the timeout counter shared by the bounded waits, and it is reset before
    // each one.
    mem.WriteU32((uint)((c.At + 13564u)), 0u);
    c.V0 = c.V0 & 2047u;
    if (c.V0 != 0u) {
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 2147680256u;
            c.V0 = mem.ReadU32((uint)((c.V0 + 13564u)));
            c.V0 = c.V0 + 1u;
            c.At = 2147680256u;
            mem.WriteU32((uint)((c.At + 13564u)), c.V0);
            // When the count reaches 5001 after 5000 failed checks, printf gets two fixed string
            // addresses and the wait stops, so init continues even if the bits never clear.
            c.V0 = (((int)c.V0 < (int)5001u) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.A0 = 2147549184u;
                c.A0 = c.A0 + 3308u;
                c.A1 = 2147549184u;
                c.A1 = c.A1 + 3324u;
                // RA is loaded with the guest return address before each call, matching what the
                // guest callee would see.
                c.RA = 2147644300u;
                printf(c, m);
                break;
            }
            c.V0 = 2147680256u;
            c.V0 = mem.ReadU32((uint)((c.V0 + 13572u)));
            c.V0 = mem.ReadU16((uint)((c.V0 + 430u)));
            c.V0 = c.V0 & 2047u;
            if (c.V0 == 0u) {
                break;
            }
        }
    }
    // Records 2, 3, 8 and 7 in globals +13604 to +13616 and programs the block: 428 = 4, 388 and
    // 390 = 0, 396 and 398 = 65535, 408 and 410 = 0.
    c.V1 = 2147680256u;
    c.V1 = mem.ReadU32((uint)((c.V1 + 13572u)));
    c.V0 = 2u;
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13604u)), c.V0);
    c.V0 = 3u;
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13608u)), c.V0);
    c.V0 = 8u;
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13612u)), c.V0);
    c.V0 = 7u;
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13616u)), c.V0);
    c.V0 = 4u;
    mem.WriteU16((uint)((c.V1 + 428u)), (ushort)(c.V0 & 0xFFFF));
    c.V0 = 65535u;
    mem.WriteU16((uint)((c.V1 + 388u)), 0);
    mem.WriteU16((uint)((c.V1 + 390u)), 0);
    mem.WriteU16((uint)((c.V1 + 396u)), (ushort)(c.V0 & 0xFFFF));
    mem.WriteU16((uint)((c.V1 + 398u)), (ushort)(c.V0 & 0xFFFF));
    mem.WriteU16((uint)((c.V1 + 408u)), 0);
    mem.WriteU16((uint)((c.V1 + 410u)), 0);
    // A nonzero flag goes straight to the shared tail; only V0 is changed.
    if (c.S0 != 0u) {
        c.V0 = 0u;
    } else {
        c.V0 = 0u;
        // A0 is the global buffer at +13632 and A1 = 16 bytes. The halfword 512 is stored at
        // global +13568 before the call, because _spu_writeByIO copies that value into offset 422
        // before it sends data.
        c.A0 = 2147680256u;
        c.A0 = c.A0 + 13632u;
        c.A1 = 16u;
        c.V0 = 512u;
        mem.WriteU16((uint)((c.V1 + 400u)), 0);
        mem.WriteU16((uint)((c.V1 + 402u)), 0);
        mem.WriteU16((uint)((c.V1 + 404u)), 0);
        mem.WriteU16((uint)((c.V1 + 406u)), 0);
        mem.WriteU16((uint)((c.V1 + 432u)), 0);
        mem.WriteU16((uint)((c.V1 + 434u)), 0);
        mem.WriteU16((uint)((c.V1 + 436u)), 0);
        mem.WriteU16((uint)((c.V1 + 438u)), 0);
        c.At = 2147680256u;
        mem.WriteU16((uint)((c.At + 13568u)), (ushort)(c.V0 & 0xFFFF));
        c.RA = 2147644504u;
        _spu_writeByIO(c, m);
        c.A0 = 0u;
        c.A2 = 16383u;
        c.A1 = 512u;
        c.V1 = 2147680256u;
        c.V1 = mem.ReadU32((uint)((c.V1 + 13572u)));
        // Fills 24 entries of 16 bytes each from the block base with halfwords 0, 0, 16383, 512,
        // 0, 0 at offsets 0 to 10. A0 counts 1 to 24, and the break comes before the stride add,
        // so the last entry starts at base+368 and stays below offset 384.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU16((uint)((c.V1 + 0u)), 0);
            mem.WriteU16((uint)((c.V1 + 2u)), 0);
            mem.WriteU16((uint)((c.V1 + 4u)), (ushort)(c.A2 & 0xFFFF));
            mem.WriteU16((uint)((c.V1 + 6u)), (ushort)(c.A1 & 0xFFFF));
            mem.WriteU16((uint)((c.V1 + 8u)), 0);
            mem.WriteU16((uint)((c.V1 + 10u)), 0);
            c.A0 = c.A0 + 1u;
            c.V0 = (((int)c.A0 < (int)24u) ? 1u : 0u);
            if (c.V0 == 0u) {
                break;
            }
            c.V1 = c.V1 + 16u;
        }
        c.V1 = c.V1 + 16u;
        c.V1 = 2147680256u;
        c.V1 = mem.ReadU32((uint)((c.V1 + 13572u)));
        // The value read from 392 is discarded and 392 becomes 65535; 394 keeps its bits and gains
        // the low eight (OR 255).
        c.V0 = mem.ReadU16((uint)((c.V1 + 392u)));
        c.V0 = 65535u;
        mem.WriteU16((uint)((c.V1 + 392u)), (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16((uint)((c.V1 + 394u)));
        c.V0 = c.V0 | 255u;
        mem.WriteU16((uint)((c.V1 + 394u)), (ushort)(c.V0 & 0xFFFF));
        // Four 240-pass delays separate the 392/394 writes from the 396/398 writes below, and four
        // more follow those.
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L1;
    L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L1:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V0 = 13u;
            goto L0;
        }
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L3;
    L2:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L3:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V0 = 13u;
            goto L2;
        }
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L5;
    L4:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L5:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V0 = 13u;
            goto L4;
        }
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L7;
    L6:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L7:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            goto L6;
        }
        c.V1 = 2147680256u;
        c.V1 = mem.ReadU32((uint)((c.V1 + 13572u)));
        // Applies the same writes to 396/398 that were applied to 392/394.
        c.V0 = mem.ReadU16((uint)((c.V1 + 396u)));
        c.V0 = 65535u;
        mem.WriteU16((uint)((c.V1 + 396u)), (ushort)(c.V0 & 0xFFFF));
        c.V0 = mem.ReadU16((uint)((c.V1 + 398u)));
        c.V0 = c.V0 | 255u;
        mem.WriteU16((uint)((c.V1 + 398u)), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L9;
    L8:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L9:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V0 = 13u;
            goto L8;
        }
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L11;
    L10:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L11:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V0 = 13u;
            goto L10;
        }
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L13;
    L12:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L13:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V0 = 13u;
            goto L12;
        }
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L15;
    L14:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L15:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V0 = 0u;
            goto L14;
        }
        c.V0 = 0u;
    }
    // Shared tail for both flag values: global +13620 = 1 and offset 426 = 49152. Globals +13624,
    // the callback slot read by _spu_FiDMA, and +13628 are zeroed.
    c.A0 = 2147680256u;
    c.A0 = mem.ReadU32((uint)((c.A0 + 13572u)));
    c.V1 = 1u;
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13620u)), c.V1);
    c.V1 = 49152u;
    mem.WriteU16((uint)((c.A0 + 426u)), (ushort)(c.V1 & 0xFFFF));
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13624u)), 0u);
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13628u)), 0u);
    // Restores RA and S0 from the frame and releases its 32 bytes.
    c.RA = mem.ReadU32((uint)((c.SP + 28u)));
    c.S0 = mem.ReadU32((uint)((c.SP + 24u)));
    c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Copies A1 bytes from address A0 into the port at offset 424, at most 64 bytes per chunk.
        /// It first stores global halfword +13568 into 422 and saves the low 11 bits of 430 in S4.
        /// Each chunk sets bit 16 at 426 and then waits. At the end, bits 16 and 32 of 426 are
        /// cleared and the code waits for 430 to match S4 again. A 56-byte frame saves S0 to S4 and
        /// RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _spu_writeByIO(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.V1 = 2147680256u;
    c.V1 = mem.ReadU32((uint)((c.V1 + 13572u)));
    c.V0 = 2147680256u;
    c.V0 = mem.ReadU16((uint)((c.V0 + 13568u)));
    c.SP = c.SP - 56u;
    mem.WriteU32((uint)((c.SP + 36u)), c.S1);
    c.S1 = c.A1;
    mem.WriteU32((uint)((c.SP + 52u)), c.RA);
    mem.WriteU32((uint)((c.SP + 48u)), c.S4);
    mem.WriteU32((uint)((c.SP + 44u)), c.S3);
    mem.WriteU32((uint)((c.SP + 40u)), c.S2);
    mem.WriteU32((uint)((c.SP + 32u)), c.S0);
    // Offset 430 is read before 422 is written, and its masked value in S4 is what the final wait
    // compares against.
    c.A1 = mem.ReadU16((uint)((c.V1 + 430u)));
    c.S2 = c.A0;
    mem.WriteU16((uint)((c.V1 + 422u)), (ushort)(c.V0 & 0xFFFF));
    c.V0 = 13u;
    mem.WriteU32((uint)((c.SP + 20u)), c.V0);
    mem.WriteU32((uint)((c.SP + 16u)), 0u);
    c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
    if (c.V0 == 0u) {
        c.S4 = c.A1 & 2047u;
    } else {
        c.S4 = c.A1 & 2047u;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((uint)((c.SP + 20u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = c.V0 + 1u;
            mem.WriteU32((uint)((c.SP + 16u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
            if (c.V0 == 0u) {
                break;
            }
        }
    }
    // With a zero count no chunk is sent, but the final clear of 426 and the wait still run.
    if (c.S1 == 0u) {
        c.V0 = (c.S1 < 65u) ? 1u : 0u;
    } else {
        // V0 is 1 when the remaining count fits in one chunk (unsigned compare, so below 65); S3 =
        // 13 seeds each delay loop.
        c.V0 = (c.S1 < 65u) ? 1u : 0u;
        c.S3 = 13u;
        for (;;) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
            // S0 = min(S1, 64). For example, 100 bytes go as a chunk of 64 and then one of 36, and
            // the 16 bytes from _spu_init go in one chunk.
            if (c.V0 != 0u) {
                c.S0 = c.S1;
            } else {
                c.S0 = c.S1;
                c.S0 = 64u;
            }
            if ((int)c.S0 <= 0) {
                c.V1 = 0u;
            } else {
                c.V1 = 0u;
                c.A0 = 2147680256u;
                c.A0 = mem.ReadU32((uint)((c.A0 + 13572u)));
                // Writes halfwords while the byte index V1 is below S0, so S0 = 16 gives 8 writes
                // and an odd S0 rounds up to whole halfwords. Each write goes to the same offset
                // 424, while S2 keeps advancing across chunks.
                do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((uint)((c.S2 + 0u)));
                    c.S2 = c.S2 + 2u;
                    c.V1 = c.V1 + 2u;
                    mem.WriteU16((uint)((c.A0 + 424u)), (ushort)(c.V0 & 0xFFFF));
                    c.V0 = (((int)c.V1 < (int)c.S0) ? 1u : 0u);
                } while (c.V0 != 0u);
            }
            c.V1 = 2147680256u;
            c.V1 = mem.ReadU32((uint)((c.V1 + 13572u)));
            // Masking with 65487 clears bits 16 and 32 of 426 and then sets 16; the other bits are
            // kept.
            c.A0 = mem.ReadU16((uint)((c.V1 + 426u)));
            c.V0 = c.A0 & 65487u;
            c.A0 = c.V0 | 16u;
            mem.WriteU16((uint)((c.V1 + 426u)), (ushort)(c.A0 & 0xFFFF));
            mem.WriteU32((uint)((c.SP + 20u)), c.S3);
            mem.WriteU32((uint)((c.SP + 16u)), 0u);
            goto L1;
        L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((uint)((c.SP + 20u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = c.V0 + 1u;
            mem.WriteU32((uint)((c.SP + 16u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        L1:
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
            if (c.V0 != 0u) {
                goto L0;
            }
            // After one delay, waits for bit 1024 of 430 to clear, with the same 5000-check
            // timeout and printf report as _spu_init.
            c.V0 = 2147680256u;
            c.V0 = mem.ReadU32((uint)((c.V0 + 13572u)));
            c.V0 = mem.ReadU16((uint)((c.V0 + 430u)));
            c.At = 2147680256u;
            mem.WriteU32((uint)((c.At + 13564u)), 0u);
            c.V0 = c.V0 & 1024u;
            if (c.V0 != 0u) {
                while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = 2147680256u;
                    c.V0 = mem.ReadU32((uint)((c.V0 + 13564u)));
                    c.V0 = c.V0 + 1u;
                    c.At = 2147680256u;
                    mem.WriteU32((uint)((c.At + 13564u)), c.V0);
                    c.V0 = (((int)c.V0 < (int)5001u) ? 1u : 0u);
                    if (c.V0 == 0u) {
                        c.A0 = 2147549184u;
                        c.A0 = c.A0 + 3308u;
                        c.A1 = 2147549184u;
                        c.A1 = c.A1 + 3340u;
                        c.RA = 2147645752u;
                        printf(c, m);
                        break;
                    }
                    c.V0 = 2147680256u;
                    c.V0 = mem.ReadU32((uint)((c.V0 + 13572u)));
                    c.V0 = mem.ReadU16((uint)((c.V0 + 430u)));
                    c.V0 = c.V0 & 1024u;
                    if (c.V0 == 0u) {
                        break;
                    }
                }
            }
            // Two more 240-pass delays follow before the next chunk.
            mem.WriteU32((uint)((c.SP + 20u)), c.S3);
            mem.WriteU32((uint)((c.SP + 16u)), 0u);
            goto L3;
        L2:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((uint)((c.SP + 20u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = c.V0 + 1u;
            mem.WriteU32((uint)((c.SP + 16u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        L3:
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
            if (c.V0 != 0u) {
                goto L2;
            }
            mem.WriteU32((uint)((c.SP + 20u)), c.S3);
            mem.WriteU32((uint)((c.SP + 16u)), 0u);
            goto L5;
        L4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((uint)((c.SP + 20u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = c.V0 + 1u;
            mem.WriteU32((uint)((c.SP + 16u)), c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        L5:
            c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
            c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
            if (c.V0 != 0u) {
                goto L4;
            }
            // S1 reaches exactly zero, because S0 never exceeds it.
            c.S1 = c.S1 - c.S0;
            if (c.S1 == 0u) {
                break;
            }
            c.V0 = (c.S1 < 65u) ? 1u : 0u;
        }
        c.V0 = (c.S1 < 65u) ? 1u : 0u;
    }
    // Clears bits 16 and 32 of 426 this time without setting either.
    c.V0 = 2147680256u;
    c.V0 = mem.ReadU32((uint)((c.V0 + 13572u)));
    c.A0 = mem.ReadU16((uint)((c.V0 + 426u)));
    c.A0 = c.A0 & 65487u;
    mem.WriteU16((uint)((c.V0 + 426u)), (ushort)(c.A0 & 0xFFFF));
    c.V0 = mem.ReadU16((uint)((c.V0 + 430u)));
    // A1 holds the low 11 bits of 430 saved at entry; the wait ends when 430 matches that value
    // again or after 5000 checks.
    c.A1 = c.S4 & 65535u;
    c.At = 2147680256u;
    mem.WriteU32((uint)((c.At + 13564u)), 0u);
    c.V0 = c.V0 & 2047u;
    if (c.V0 != c.A1) {
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 2147680256u;
            c.V0 = mem.ReadU32((uint)((c.V0 + 13564u)));
            c.V0 = c.V0 + 1u;
            c.At = 2147680256u;
            mem.WriteU32((uint)((c.At + 13564u)), c.V0);
            c.V0 = (((int)c.V0 < (int)5001u) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.A0 = 2147549184u;
                c.A0 = c.A0 + 3308u;
                c.A1 = 2147549184u;
                c.A1 = c.A1 + 3360u;
                c.RA = 2147646072u;
                printf(c, m);
                break;
            }
            c.V0 = 2147680256u;
            c.V0 = mem.ReadU32((uint)((c.V0 + 13572u)));
            c.V0 = mem.ReadU16((uint)((c.V0 + 430u)));
            c.V0 = c.V0 & 2047u;
            if (c.V0 == c.A1) {
                break;
            }
        }
    }
    // Restores RA and S0 to S4 and releases the 56-byte frame.
    c.RA = mem.ReadU32((uint)((c.SP + 52u)));
    c.S4 = mem.ReadU32((uint)((c.SP + 48u)));
    c.S3 = mem.ReadU32((uint)((c.SP + 44u)));
    c.S2 = mem.ReadU32((uint)((c.SP + 40u)));
    c.S1 = mem.ReadU32((uint)((c.SP + 36u)));
    c.S0 = mem.ReadU32((uint)((c.SP + 32u)));
    c.SP = c.SP + 56u;
        }
        /// <summary>
        /// Unless the global word +13648 is nonzero, runs three 240-pass delays first. It then
        /// clears bits 16 and 32 of 426 and polls until both read zero, with at most 3840 reads.
        /// Last, it calls the address in global +13624 through the dispatcher when that word is
        /// nonzero, and otherwise calls DeliverEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _spu_FiDMA(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.V0 = 2147680256u;
    c.V0 = mem.ReadU32((uint)((c.V0 + 13648u)));
    c.SP = c.SP - 32u;
    // A nonzero +13648 skips the delays; RA is saved at SP+24 on both paths.
    if (c.V0 != 0u) {
        mem.WriteU32((uint)((c.SP + 24u)), c.RA);
    } else {
        mem.WriteU32((uint)((c.SP + 24u)), c.RA);
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L1;
    L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L1:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V0 = 13u;
            goto L0;
        }
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L3;
    L2:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L3:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.V0 = 13u;
            goto L2;
        }
        c.V0 = 13u;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        mem.WriteU32((uint)((c.SP + 16u)), 0u);
        goto L5;
    L4:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = mem.ReadU32((uint)((c.SP + 20u)));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)((c.SP + 20u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = c.V0 + 1u;
        mem.WriteU32((uint)((c.SP + 16u)), c.V0);
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
    L5:
        c.V0 = mem.ReadU32((uint)((c.SP + 16u)));
        c.V0 = (((int)c.V0 < (int)240u) ? 1u : 0u);
        if (c.V0 != 0u) {
            goto L4;
        }
    }
    c.A0 = 2147680256u;
    c.A0 = mem.ReadU32((uint)((c.A0 + 13572u)));
    c.V0 = mem.ReadU16((uint)((c.A0 + 426u)));
    c.V0 = c.V0 & 65487u;
    mem.WriteU16((uint)((c.A0 + 426u)), (ushort)(c.V0 & 0xFFFF));
    c.V0 = mem.ReadU16((uint)((c.A0 + 426u)));
    c.V0 = c.V0 & 48u;
    // V1 counts reads starting at 1; on reaching 3841 control jumps to L6 with no message, so a
    // stuck bit gives at most 3840 reads before moving on.
    if (c.V0 == 0u) {
        c.V1 = 0u;
    } else {
        c.V1 = 0u;
        c.V1 = c.V1 + 1u;
        for (;;) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (((int)c.V1 < (int)3841u) ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L6;
            }
            c.V0 = mem.ReadU16((uint)((c.A0 + 426u)));
            c.V0 = c.V0 & 48u;
            if (c.V0 == 0u) {
                break;
            }
            c.V1 = c.V1 + 1u;
        }
        c.V1 = c.V1 + 1u;
        c.V1 = c.V1 - 1u;
    }
L6:
    c.V0 = 2147680256u;
    c.V0 = mem.ReadU32((uint)((c.V0 + 13624u)));
    if (c.V0 == 0u) {
        c.A0 = 4026531840u;
    } else {
        c.A0 = 4026531840u;
        c.V0 = 2147680256u;
        c.V0 = mem.ReadU32((uint)((c.V0 + 13624u)));
        c.RA = 2147646528u;
        // The dispatcher runs the guest routine at that address with A0 = 4026531840, and control
        // then jumps past DeliverEvent.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        goto L7;
    }
    // Without a callback, DeliverEvent gets A0 = 4026531840 | 9 = 4026531849 and A1 = 32.
    c.A0 = c.A0 | 9u;
    c.A1 = 32u;
    c.RA = 2147646548u;
    DeliverEvent(c, m);
L7:
    c.RA = mem.ReadU32((uint)((c.SP + 24u)));
    c.SP = c.SP + 32u;
        }
    }
}
