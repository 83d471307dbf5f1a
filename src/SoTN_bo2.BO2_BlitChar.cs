/*
 * Draws one text character into a byte buffer, then moves both the string cursor and a 16-bit pen
 * position forward. BO2_BlitChar reads one or two bytes from the string in A0 and turns them into
 * a 16-bit character code. It fetches that code's glyph, 16 rows of 6 bytes, through a function
 * pointer read from a fixed address. It trims empty left columns, measures the used width, copies
 * the rows to A2 plus the pen value stored at A1 with row stride A3, and adds the width to the
 * pen. BO2_EntityRelicOrb runs a pre-hook and goes on to its implementation only when the hook
 * allows it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_bo2 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_BlitChar(CpuContext context, IMemory memory) {
            var bus = (PSMemory)memory;
            // Reserves a 48-byte frame; S0 to S5 and RA are stored here and reloaded from the same
            // slots before return, so the caller sees them unchanged.
            context.SP = context.SP - 48u;
            bus.WriteU32(context.SP + 20u, context.S1);
            // The four arguments move into saved registers because the dispatched glyph call below
            // can overwrite A0 to A3: S1 is the string cursor, S2 the address of the 16-bit pen,
            // S4 the destination base and S5 the row stride.
            context.S1 = context.A0;
            bus.WriteU32(context.SP + 24u, context.S2);
            context.S2 = context.A1;
            bus.WriteU32(context.SP + 32u, context.S4);
            context.S4 = context.A2;
            bus.WriteU32(context.SP + 40u, context.RA);
            bus.WriteU32(context.SP + 36u, context.S5);
            bus.WriteU32(context.SP + 28u, context.S3);
            bus.WriteU32(context.SP + 16u, context.S0);
            // The first byte is consumed here; S3 is extra advance added to the width at the end
            // and stays zero unless the character is a space or the two-byte code equal to the
            // space code.
            context.A0 = bus.ReadU8(context.S1);
            context.S1 = context.S1 + 1u;
            context.S3 = 0u;
            // Subtracting 97 and comparing unsigned below 26 accepts only bytes 97 to 122 in one
            // test, since smaller bytes wrap to huge values.
            context.V0 = context.A0 - 97u;
            context.V0 = (context.V0 < 26u) ? 1u : 0u;
            context.S5 = context.A3;
            if (context.V0 != 0u) {
                context.A0 = context.A0 - 32224u;
            } else {
                context.V0 = context.A0 - 65u;
                context.V0 = context.V0 & 65535u;
                context.V0 = (context.V0 < 26u) ? 1u : 0u;
                context.V1 = context.A0 & 65535u;
                if (context.V0 != 0u) {
                    // Uppercase letters use an offset one larger than lowercase; the 16-bit mask
                    // further down keeps only the low half of the wrapped result.
                    context.A0 = context.A0 - 32225u;
                } else {
                    context.V0 = 32u;
                    // Any other byte that is not a space is the high byte of a two-byte code whose
                    // low byte is read next.
                    bool isSpace = context.V1 == context.V0;
                    context.V0 = context.A0 << 8;
                    if (isSpace) {
                        // A space is given the same code the two-byte path tests for, and both
                        // cases set S3 to 2.
                        context.A0 = 33088u;
                        context.S3 = 2u;
                    } else {
                        context.V1 = bus.ReadU8(context.S1);
                        context.A0 = context.V1 | context.V0;
                        context.V1 = context.A0 & 65535u;
                        context.V0 = 33088u;
                        context.S1 = context.S1 + 1u;
                        if (context.V1 == context.V0) context.S3 = 2u;
                    }
                }
            }
            context.S0 = context.A0 & 65535u;
            context.V0 = 33128u;
            context.A0 = context.S0;
            // For this one code the cursor skips two more input bytes past the character.
            if (context.S0 == context.V0) context.S1 = context.S1 + 2u;
            // Dispatches through a pointer loaded from a fixed address with the code in A0 and A1
            // = 1; its V0 result, kept in T1, is the glyph address that the loops below walk as 16
            // rows of 6 bytes.
            context.V0 = 2147745792u;
            context.V0 = bus.ReadU32(context.V0 - 14336u);
            context.A1 = 1u;
            context.RA = 2149242220u;
            Dispatcher.Call(context, memory, context.V0);
            context.T1 = context.V0;
            context.A0 = context.S0;
            context.T2 = 33088u;
            context.V1 = 16u;
            // Left trim: unless the code equals the space code, while byte 0 of every row is zero,
            // each row shifts one byte left and gets a zero in byte 5, so a glyph with three empty
            // leading columns shifts three times.
            while (true) {
                Interrupts.Poll(context, memory);
                if (context.A0 == context.T2) break;
                context.T0 = 0u;
                context.A1 = context.T1;
                while (true) {
                    Interrupts.Poll(context, memory);
                    context.V0 = bus.ReadU8(context.A1);
                    if (context.V0 != 0u) break;
                    context.T0 = context.T0 + 1u;
                    context.V0 = ((int)context.T0 < 16) ? 1u : 0u;
                    context.A1 = context.A1 + 6u;
                    if (context.V0 == 0u) break;
                }
                // T0 stops below 16 at the first row whose byte 0 is set; only a count of 16 means
                // the column is empty in all rows.
                if (context.T0 != context.V1) break;
                context.T0 = 0u;
                context.A3 = 0u;
                while (true) {
                    Interrupts.Poll(context, memory);
                    context.A2 = context.T1 + context.A3;
                    context.A1 = 0u;
                    // Copying forward in place works because each source byte at A2+1 is read
                    // before that slot is overwritten.
                    while (true) {
                        Interrupts.Poll(context, memory);
                        context.V0 = bus.ReadU8(context.A2 + 1u);
                        context.A1 = context.A1 + 1u;
                        bus.WriteU8(context.A2, (byte)context.V0);
                        context.V0 = ((int)context.A1 < 5) ? 1u : 0u;
                        if (context.V0 == 0u) break;
                        context.A2 = context.A2 + 1u;
                    }
                    context.A2 = context.A2 + 1u;
                    bus.WriteU8(context.A2, (byte)0);
                    context.T0 = context.T0 + 1u;
                    context.V0 = ((int)context.T0 < 16) ? 1u : 0u;
                    if (context.V0 == 0u) break;
                    context.A3 = context.A3 + 6u;
                }
                context.A3 = context.A3 + 6u;
            }
            // A0 ends as the highest column, 0 to 5, holding a nonzero byte in any row; it starts
            // at 0, so an all-zero glyph gives 0.
            context.T0 = 0u;
            context.A0 = 0u;
            context.A2 = 0u;
            while (true) {
                Interrupts.Poll(context, memory);
                context.A1 = 0u;
                context.V1 = context.A2;
                context.V0 = context.V1 + context.A1;
                while (true) {
                    Interrupts.Poll(context, memory);
                    context.V0 = context.T1 + context.V0;
                    context.V0 = bus.ReadU8(context.V0);
                    bool filled = context.V0 != 0u;
                    context.V0 = ((int)context.A0 < (int)context.A1) ? 1u : 0u;
                    if (filled && context.V0 != 0u) context.A0 = context.A1;
                    context.A1 = context.A1 + 1u;
                    context.V0 = ((int)context.A1 < 6) ? 1u : 0u;
                    if (context.V0 == 0u) break;
                    context.V0 = context.V1 + context.A1;
                }
                context.V0 = context.V1 + context.A1;
                context.T0 = context.T0 + 1u;
                context.V0 = ((int)context.T0 < 16) ? 1u : 0u;
                if (context.V0 == 0u) break;
                context.A2 = context.A2 + 6u;
            }
            context.A2 = context.A2 + 6u;
            context.T0 = 0u;
            context.V1 = context.A0;
            // Only the high nibble of that rightmost column is tested; V0 is 16 on both exits so
            // the check after the loop compares T0 against the row count.
            while (true) {
                Interrupts.Poll(context, memory);
                context.V0 = context.T1 + context.V1;
                context.V0 = bus.ReadU8(context.V0);
                context.V0 = context.V0 & 240u;
                bool hit = context.V0 != 0u;
                context.V0 = 16u;
                if (hit) break;
                context.T0 = context.T0 + 1u;
                context.V0 = ((int)context.T0 < 16) ? 1u : 0u;
                context.V1 = context.V1 + 6u;
                if (context.V0 == 0u) {
                    context.V0 = 16u;
                    break;
                }
            }
            // Example: rightmost column 3 with a high nibble set gives 4, and the pad step makes
            // 5; column 5 with a high nibble set gives 6, which is not below 6, so it stays 6.
            if (context.T0 != context.V0) context.A0 = context.A0 + 1u;
            context.V0 = ((int)context.A0 < 6) ? 1u : 0u;
            context.T0 = 0u;
            if (context.V0 != 0u) context.A0 = context.A0 + 1u;
            // The stride is cut to 16 bits; A1 accumulates it as the offset of each row.
            context.A3 = context.S5 & 65535u;
            context.A1 = 0u;
            // Each of the 16 passes copies one 6-byte row to S4 plus pen plus row offset,
            // re-reading the pen from S2 every row.
            while (true) {
                Interrupts.Poll(context, memory);
                context.V1 = bus.ReadU8(context.T1);
                context.T1 = context.T1 + 1u;
                context.V0 = bus.ReadU16(context.S2);
                context.T0 = context.T0 + 1u;
                context.V0 = context.V0 + context.A1;
                context.A2 = context.S4 + context.V0;
                bus.WriteU8(context.A2, (byte)context.V1);
                context.A2 = context.A2 + 1u;
                context.V0 = bus.ReadU8(context.T1);
                context.T1 = context.T1 + 1u;
                context.A1 = context.A1 + context.A3;
                bus.WriteU8(context.A2, (byte)context.V0);
                context.A2 = context.A2 + 1u;
                context.V0 = bus.ReadU8(context.T1);
                context.T1 = context.T1 + 1u;
                bus.WriteU8(context.A2, (byte)context.V0);
                context.A2 = context.A2 + 1u;
                context.V0 = bus.ReadU8(context.T1);
                context.T1 = context.T1 + 1u;
                bus.WriteU8(context.A2, (byte)context.V0);
                context.A2 = context.A2 + 1u;
                context.V0 = bus.ReadU8(context.T1);
                context.T1 = context.T1 + 1u;
                bus.WriteU8(context.A2, (byte)context.V0);
                context.V0 = bus.ReadU8(context.T1);
                bus.WriteU8(context.A2 + 1u, (byte)context.V0);
                context.V0 = ((int)context.T0 < 16) ? 1u : 0u;
                if (context.V0 == 0u) break;
                // The break skips this on the last row and it runs after the loop instead, so T1
                // always steps 6 bytes per row.
                context.T1 = context.T1 + 1u;
            }
            context.T1 = context.T1 + 1u;
            // V0 returns the cursor past every byte consumed, ready to pass back in A0 for the
            // next character.
            context.V0 = context.S1;
            // The pen moves by width plus S3, so a width of 5 with the space's extra 2 adds 7; the
            // sum is stored as 16 bits and wraps at 65536.
            context.V1 = bus.ReadU16(context.S2);
            context.A0 = context.A0 + context.S3;
            context.V1 = context.V1 + context.A0;
            bus.WriteU16(context.S2, (ushort)context.V1);
            context.RA = bus.ReadU32(context.SP + 40u);
            context.S5 = bus.ReadU32(context.SP + 36u);
            context.S4 = bus.ReadU32(context.SP + 32u);
            context.S3 = bus.ReadU32(context.SP + 28u);
            context.S2 = bus.ReadU32(context.SP + 24u);
            context.S1 = bus.ReadU32(context.SP + 20u);
            context.S0 = bus.ReadU32(context.SP + 16u);
            context.SP = context.SP + 48u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityRelicOrb(CpuContext context, IMemory memory) {
            // The implementation runs only when PreHook.Run returns true for this function's
            // entry; on false the method returns at once.
            if (!PreHook.Run(Translation.ScriptFunctions_bo2.BO2_EntityRelicOrb, context, memory)) return;
            BO2_EntityRelicOrb_Impl(context, memory);
        }
    }
}
