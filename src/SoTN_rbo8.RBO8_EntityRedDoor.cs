/*
 * Runs one update of the entity whose address arrives in A0. The halfword state at +0x2C selects
 * one of six handlers through a table of code addresses. Each handler may change the state, the
 * value at +0x84 and the globals at 0x80072EF4/0x80072EFC before joining a shared tail. The tail
 * makes two indirect calls unless the state is 1, then reshapes each visible record in a linked
 * list using rcos and rsin of +0x84. It ends by copying four halfwords from a per-entity table
 * into memory. Bit 0x100 of the +0x30 halfword flips the sign, limit or target of most of these
 * steps.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo8
{
    /// <summary>
    /// Expects the entity address in A0 and keeps it in S1 throughout, so every entity field below
    /// is an offset from S1. The registers saved on entry are restored only on paths that reach the
    /// epilogue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityRedDoor(CpuContext c, IMemory m)
    {
        // Cast to PSMemory
        var mem = (PSMemory)m;

        // Prologue
        c.SP -= 0x40;
        mem.WriteU32(c.SP + 0x1C, c.S1);
        // S1 is written to the frame on the line above before this overwrites it; reversing the
        // two would lose the caller's S1.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x3C, c.RA);
        mem.WriteU32(c.SP + 0x38, c.FP);
        mem.WriteU32(c.SP + 0x34, c.S7);
        mem.WriteU32(c.SP + 0x30, c.S6);
        mem.WriteU32(c.SP + 0x2C, c.S5);
        mem.WriteU32(c.SP + 0x28, c.S4);
        mem.WriteU32(c.SP + 0x24, c.S3);
        mem.WriteU32(c.SP + 0x20, c.S2);
        mem.WriteU32(c.SP + 0x18, c.S0);
        // bodyEntry
        c.V1 = mem.ReadU16((0x00000000u + c.S1) + 0x2C);
        // States 0 to 5 go through the table. A larger state skips the whole block with V1 still
        // holding it, so only the shared tail runs.
        c.V0 = c.V1 < 6 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = (uint)(c.V1 << 2);
        }
        else
        {
            c.V0 = (uint)(c.V1 << 2);
            // The table entry sits at 0x80195044 + state * 4; for example, state 3 reads the word
            // at 0x80195050. That word is a code address, compared against the six handlers below.
            c.At = 0x80190000u;
            c.At = unchecked(c.At + c.V0);
            c.V0 = mem.ReadU32((0x00000000u + c.At) + 0x5044);
            uint switchKey = c.V0;
            // The split at 0x8019CAAC only limits each side to three equality tests; a value is
            // dispatched only on an exact match.
            if (switchKey <= 0x8019CAACu) {
                if (switchKey == 0x8019C5D4u) goto loc_8019C5D4;
                if (switchKey == 0x8019C920u) goto loc_8019C920;
                if (switchKey == 0x8019CAACu) goto loc_8019CAAC;
            }
            else {
                if (switchKey == 0x8019CB5Cu) goto loc_8019CB5C;
                if (switchKey == 0x8019CBA8u) goto loc_8019CBA8;
                if (switchKey == 0x8019CBF0u) goto loc_8019CBF0;
            }
            // Switch fallback: dispatch to the jump table target
            Dispatcher.Call(c, m, c.V0);
            return;

            // Handler at 0x8019C5D4: initialises the entity, attaches a record list and chooses
            // the starting state from func_8019C500.
            loc_8019C5D4:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA50u;
            c.RA = 0x8019C5E4u;
            // RBO8_InitializeEntity receives 0x80180A50 in A0; afterwards +0x54 is set to 7 and
            // +0x56 to 1.
            RBO8_InitializeEntity(c, m);
            c.V0 = 7u;
            mem.WriteU16((c.S1 + 0x54), unchecked((ushort)c.V0));
            c.V0 = 1u;
            mem.WriteU16((c.S1 + 0x56), unchecked((ushort)c.V0));
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
            c.V1 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
            mem.WriteU16((c.S1 + 0x0014), (ushort)0);
            // +0x24 becomes the halfword at 0x800733FC minus 32, and +0x14 is cleared.
            c.V0 = unchecked(c.V0 - 32u);
            mem.WriteU16((c.S1 + 0x0024), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0006);
            // Only bit 0x100 of the +0x30 halfword is kept. Both paths store +6 plus 31, and they
            // differ only in the step left in V0 for +0x86: 0xFFFC (-4) when the bit is set, 4
            // when clear.
            c.V1 = c.V1 & 0x100u;
            c.V0 = unchecked(c.V0 + 31u);
            if (c.V1 == 0u) goto loc_101D4;
            mem.WriteU16((c.S1 + 0x0006), unchecked((ushort)c.V0));
            c.V0 = 0xFFFFFFFCu;
            goto loc_101D8;

            loc_101D4:
            mem.WriteU16((c.S1 + 0x0006), unchecked((ushort)c.V0));
            c.V0 = 4u;

            loc_101D8:
            mem.WriteU16((c.S1 + 0x86), unchecked((ushort)c.V0));
            // +2 is moved by the step in +0x86. The tail later subtracts the same step when
            // forming S4, so the two stay paired.
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0002);
            c.V1 = mem.ReadU16((0x00000000u + c.S1) + 0x86);
            c.A0 = 4u;
            c.V0 = unchecked(c.V0 + c.V1);
            mem.WriteU16((c.S1 + 0x0002), unchecked((ushort)c.V0));
            c.V0 = 0x80040000u;
            // The function pointer stored at 0x8003C7B8 is called with A0 = 4 and A1 = 3.
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 3u;
            c.RA = 0x8019C658u;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left then arithmetically right by 16 sign-extends the low halfword, so a
            // result of 0xFFFF becomes -1 for the compare below.
            c.V0 = c.V0 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V1 = 0xFFFFFFFFu;
            // A result of -1 is still stored in +0x64. The entity then goes to DestroyEntity_rbo8,
            // and control jumps to the epilogue, skipping the shared tail.
            if (c.V0 != c.V1) goto loc_1022C;
            mem.WriteU32((c.S1 + 0x64), c.V0);
            c.A0 = c.S1;
            c.RA = 0x8019C674u;
            DestroyEntity_rbo8(c, m);
            goto loc_Epilogue;

            loc_1022C:
            mem.WriteU32((c.S1 + 0x64), c.V0);
            c.T0 = 0x80180000u;
            c.T0 = c.T0 + 0x1BC8u;
            c.S2 = 0u;
            c.V1 = mem.ReadU32((0x00000000u + c.S1) + 0x64);
            c.A0 = mem.ReadU16((0x00000000u + c.S1) + 0x0006);
            // The record address is 0x80086FEC + index * 52, computed as ((index * 2 + index) * 4
            // + index) * 4. For index 2 the steps give 4, 6, 24, 26 and 104, so the address is
            // 0x80087054. The same sequence recurs in two handlers and the tail.
            c.V0 = c.V1 << 1;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S0 = unchecked(c.V0 + c.V1);
            // A3 and A2 are +6 minus and plus 31; each record's two pairs of halfword fields take
            // these values.
            c.A3 = unchecked(c.A0 - 31u);
            c.V0 = mem.ReadU32((0x00000000u + c.S1) + 0x34);
            c.V1 = 8388608u;
            // Bit 0x800000 of the +0x34 word is set whether or not a record exists.
            c.V0 = c.V0 | c.V1;
            // A zero record address skips the setup loop; both branches store the +0x34 word
            // first.
            if (c.S0 == 0u)
            {
                mem.WriteU32((c.S1 + 0x34), c.V0);
            }
            else
            {
                mem.WriteU32((c.S1 + 0x34), c.V0);
                c.A2 = unchecked(c.A0 + 31u);
                c.A1 = 127u;
                // T0 and A0 walk the byte table at 0x80181BC8 in step, with A0 always seven bytes
                // ahead. Each record therefore copies eight consecutive bytes, T0[0] through
                // T0[7], and both pointers then move on by 8.
                c.A0 = unchecked(c.T0 + 7u);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8((0x00000000u + c.T0) + 0x0000);
                    // The eight bytes land at record offsets 0x0C, 0x18, 0x24, 0x30, 0x0D, 0x19,
                    // 0x25 and 0x31, in that order.
                    mem.WriteU8((c.S0 + 0x0C), unchecked((byte)c.V0));
                    c.V0 = mem.ReadU8((0x00000000u + c.A0) - 0x6);
                    mem.WriteU8((c.S0 + 0x18), unchecked((byte)c.V0));
                    c.V0 = mem.ReadU8((0x00000000u + c.A0) - 0x5);
                    mem.WriteU8((c.S0 + 0x24), unchecked((byte)c.V0));
                    c.V0 = mem.ReadU8((0x00000000u + c.A0) - 0x4);
                    mem.WriteU8((c.S0 + 0x30), unchecked((byte)c.V0));
                    c.V0 = mem.ReadU8((0x00000000u + c.A0) - 0x3);
                    mem.WriteU8((c.S0 + 0x0D), unchecked((byte)c.V0));
                    c.V0 = mem.ReadU8((0x00000000u + c.A0) - 0x2);
                    mem.WriteU8((c.S0 + 0x19), unchecked((byte)c.V0));
                    c.V0 = mem.ReadU8((0x00000000u + c.A0) - 0x1);
                    mem.WriteU8((c.S0 + 0x25), unchecked((byte)c.V0));
                    c.V1 = mem.ReadU8((0x00000000u + c.A0) + 0x0);
                    c.V0 = 31u;
                    // Every record gets +0x1A = 31 and +0x0E = 408.
                    mem.WriteU16((c.S0 + 0x1A), unchecked((ushort)c.V0));
                    c.V0 = (uint)(short)408u;
                    mem.WriteU16((c.S0 + 0x0E), unchecked((ushort)c.V0));
                    mem.WriteU8((c.S0 + 0x31), unchecked((byte)c.V1));
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                    mem.WriteU16((c.S0 + 0x16), unchecked((ushort)c.A3));
                    mem.WriteU16((c.S0 + 0x0A), unchecked((ushort)c.A3));
                    mem.WriteU16((c.S0 + 0x2E), unchecked((ushort)c.A2));
                    mem.WriteU16((c.S0 + 0x22), unchecked((ushort)c.A2));
                    c.V0 = unchecked(c.V0 - 32u);
                    // Both branches store +0x26 the same way; the extra stores in the first-record
                    // branch repeat values already written just above.
                    if (c.S2 != 0u)
                    {
                        mem.WriteU16((c.S0 + 0x26), unchecked((ushort)c.V0));
                    }
                    else
                    {
                        mem.WriteU16((c.S0 + 0x26), unchecked((ushort)c.V0));
                        mem.WriteU16((c.S0 + 0x16), unchecked((ushort)c.A3));
                        mem.WriteU16((c.S0 + 0x0A), unchecked((ushort)c.A3));
                        mem.WriteU16((c.S0 + 0x2E), unchecked((ushort)c.A2));
                        mem.WriteU16((c.S0 + 0x22), unchecked((ushort)c.A2));
                    }
                    c.V0 = (uint)(short)6u;
                    // +0x32 starts at 6 with bit 8 clear, and the twelve bytes at 0x04–0x06,
                    // 0x10–0x12, 0x1C–0x1E and 0x28–0x2A all get 127.
                    mem.WriteU16((c.S0 + 0x32), unchecked((ushort)c.V0));
                    c.V0 = 2u;
                    mem.WriteU8((c.S0 + 0x05), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x06), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x04), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x11), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x12), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x10), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x1D), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x1E), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x1C), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x29), unchecked((byte)c.A1));
                    mem.WriteU8((c.S0 + 0x2A), unchecked((byte)c.A1));
                    // When flag 0x100 is clear, bit 8 of +0x32 is set on the third record (S2 ==
                    // 2). The tail skips any record carrying that bit.
                    if (c.S2 != c.V0)
                    {
                        mem.WriteU8((c.S0 + 0x28), unchecked((byte)c.A1));
                    }
                    else
                    {
                        mem.WriteU8((c.S0 + 0x28), unchecked((byte)c.A1));
                        c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x32);
                            c.V0 = c.V0 | 0x8u;
                            mem.WriteU16((c.S0 + 0x32), unchecked((ushort)c.V0));
                        }
                    }
                    c.V0 = 0x0001u;
                    // When flag 0x100 is set, the second record (S2 == 1) is marked instead. A0
                    // advances by 8 on every pass either way.
                    if (c.S2 != c.V0)
                    {
                        c.A0 = unchecked(c.A0 + 8u);
                    }
                    else
                    {
                        c.A0 = unchecked(c.A0 + 8u);
                        c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x32);
                            c.V0 = c.V0 | 0x8u;
                            mem.WriteU16((c.S0 + 0x32), unchecked((ushort)c.V0));
                        }
                    }
                    c.S2 = c.S2 + 1u;
                    // The word at +0 links to the next record; a zero link ends the walk, and S2
                    // has counted one per record.
                    c.S0 = mem.ReadU32((0x00000000u + c.S0) + 0x0);
                    if (c.S0 == 0u) break;
                    c.T0 = unchecked(c.T0 + 8u);
                }
                c.T0 = unchecked(c.T0 + 8u);
            }
            c.A0 = c.S1;
            c.RA = 0x8019C824u;
            // func_8019C500 takes the entity in A0. A nonzero V0 leads to calls through the
            // 0x8003C858 pointer and state 4. A zero V0 sets +0x84 to 0xC00 and marks up to three
            // records.
            func_8019C500(c, m);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
                c.V0 = c.V0 & 0x100u;
                // With flag 0x100 set, one call uses A2 = 6 and +0x84 becomes 0x800. With it
                // clear, the call uses A2 = -6 and +0x84 becomes 0x1000. The flag is then read
                // again, and if that call set it, the A2 = 6 call and 0x800 follow as well.
                if (c.V0 != 0u)
                {
                    c.A0 = 0x00000642u;
                }
                else
                {
                    c.A0 = 0x00000642u;
                    c.A1 = 0x00000060u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                    c.A2 = 0xFFFFFFFAu;
                    c.RA = 0x8019C858u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
                    c.V1 = 0x1000u;
                    c.V0 = c.V0 & 0x100u;
                    mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V1));
                    if (c.V0 == 0u) goto loc_InitDone;
                    c.A0 = 0x00000642u;
                }
                c.A1 = 0x00000060u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 0x00000006u;
                c.RA = 0x8019C888u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x00000800u;
                mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));

                loc_InitDone:
                c.V0 = 0x00000004u;
                mem.WriteU16((c.S1 + 0x2C), unchecked((ushort)c.V0));
                c.V0 = 24u;
                mem.WriteU16((c.S1 + 0x56), (ushort)0);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 0x33E4u, 0u);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 0x2EF4u, 0u);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 0x2EFCu, c.V0);
                goto loc_StateDone;
            }
            // +0x84 becomes 0xC00 (3072), the value the 0x8019CBF0 handler also settles on.
            c.V0 = 0x00000C00u;
            c.V1 = mem.ReadU32((0x00000000u + c.S1) + 0x64);
            mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S0 = unchecked(c.V0 + c.V1);
            if (c.S0 == 0u)
            {
                c.S2 = 0u;
                goto loc_StateDone;
            }
            c.S2 = 0u;
            c.V1 = 3u;
            // Bit 8 is set on at most the first three records; the loop stops when S2 reaches 3 or
            // the link is zero.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x32);
                c.S2 = c.S2 + 1u;
                c.V0 = c.V0 | 0x8u;
                mem.WriteU16((c.S0 + 0x32), unchecked((ushort)c.V0));
                if (c.S2 == c.V1) break;
                c.S0 = mem.ReadU32((0x00000000u + c.S0) + 0x0);
            } while (c.S0 != 0u);
            goto loc_StateDone;

            // Handler at 0x8019C920: does nothing while RBO8_GetSideToPlayer returns the same
            // value as the halfword at 0x800733EC.
            loc_8019C920:
            c.S0 = 0x80070000u;
            c.S0 = mem.ReadU16(c.S0 + 0x33ECu);
            c.RA = 0x8019C930u;
            RBO8_GetSideToPlayer(c, m);
            if (c.S0 == c.V0)
            {
                c.V0 = 25u;
                goto loc_StateDone;
            }
            c.V0 = 25u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x3404u);
            // The halfword at 0x80073404 gates the next step. A value of 1 always continues, and
            // 25 continues only when the word at 0x8003C9A0 is nonzero. Any other value, or 25
            // with a zero word, leaves the state as it is.
            if (c.V1 == c.V0)
            {
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3660u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x0001u;
                    goto loc_TryOpen;
                }
            }
            c.V0 = 0x0001u;
            if (c.V1 != c.V0) goto loc_StateDone;

            loc_TryOpen:
            c.A0 = c.S1;
            c.RA = 0x8019C970u;
            func_8019C500(c, m);
            if (c.V0 == 0u) goto loc_StateDone;
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
            c.V0 = c.V0 & 0x100u;
            // This repeats the call pattern of the first handler with 0x642. Flag set gives one
            // call with A2 = 6. Flag clear gives A2 = -6, then A2 = 6 only if the flag became set
            // during that call.
            if (c.V0 != 0u)
            {
                c.A0 = 0x00000642u;
            }
            else
            {
                c.A0 = 0x00000642u;
                c.A1 = 0x00000060u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 0xFFFFFFFAu;
                c.RA = 0x8019C9A4u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
                c.V0 = c.V0 & 0x100u;
                c.A0 = 0x00000642u;
                if (c.V0 == 0u) goto loc_10C48;
            }
            c.A1 = 0x00000060u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
            c.A2 = 0x00000006u;
            c.RA = 0x8019C9D0u;
            Dispatcher.Call(c, m, c.V0);

            loc_10C48:
            c.V0 = mem.ReadU32((0x00000000u + c.S1) + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.S0 = unchecked(c.V1 + c.V0);
            // With no record, S2 is simply zeroed and the clean-up stores below still run.
            if (c.S0 == 0u)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                c.A0 = 0x00000001u;
                c.V1 = 0x00000002u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Bit 8 of +0x32 is cleared on the first record always. It is also cleared on
                    // the second when flag 0x100 is clear, and on the third when the flag is set.
                    if (c.S2 == c.A0)
                    {
                        c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x32);
                            c.V0 = c.V0 & 0xFFF7u;
                            mem.WriteU16((c.S0 + 0x32), unchecked((ushort)c.V0));
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x32);
                            c.V0 = c.V0 & 0xFFF7u;
                            mem.WriteU16((c.S0 + 0x32), unchecked((ushort)c.V0));
                        }
                    }
                    if (c.S2 == 0u)
                    {
                        c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x32);
                        c.V0 = c.V0 & 0xFFF7u;
                        mem.WriteU16((c.S0 + 0x32), unchecked((ushort)c.V0));
                    }
                    c.S0 = mem.ReadU32((0x00000000u + c.S0) + 0x0);
                    if (c.S0 == 0u) break;
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            // +0x56 is cleared, 0x80072EF4 zeroed and 0x80072EFC set to 2, and the state advances
            // by one.
            c.V0 = 0x00000002u;
            mem.WriteU16((c.S1 + 0x56), (ushort)0);
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, 0u);
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x002C);
            c.V0 = unchecked(c.V0 + 1u);
            goto loc_SetState;

            // Handler at 0x8019CAAC: keeps 0x80072EF4 at 0 and 0x80072EFC at 24 while it moves
            // +0x84 by 32 per call. With flag 0x100 clear it climbs toward 0x1000; with the flag
            // set it falls toward 0x800.
            loc_8019CAAC:
            c.V0 = 24u;
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, 0u);
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0084);
                c.V0 = unchecked(c.V0 + 32u);
                mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));
                // The signed compare clamps anything at or above 4096 to 0x1000, and the state
                // advances only once +0x84 equals it. Starting from 0xC00, this takes 32 calls
                // (1024 / 32).
                c.V0 = c.V0 << 16;
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = (int)c.V0 < 4096 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x1000u;
                    mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));
                }
                c.V1 = (uint)(short)mem.ReadU16((0x00000000u + c.S1) + 0x0084);
                c.V0 = 0x1000u;
                if (c.V1 != c.V0) goto loc_StateDone;
                c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x002C);
                c.V0 = unchecked(c.V0 + 1u);
                goto loc_SetState;
            }
            // With the flag set, values at or below 2048 are clamped to 0x800. Starting from
            // 0xC00, this also takes 32 calls.
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0084);
            c.V0 = unchecked(c.V0 - 32u);
            mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = (int)c.V0 < 2049 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 0x00000800u;
                mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));
            }
            c.V1 = (uint)(short)mem.ReadU16((0x00000000u + c.S1) + 0x0084);
            c.V0 = 0x00000800u;
            if (c.V1 != c.V0) goto loc_StateDone;
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x002C);
            c.V0 = unchecked(c.V0 + 1u);
            goto loc_SetState;

            // Handler at 0x8019CB5C: while the word at 0x80072EFC is 4 or more (signed), it
            // returns through the epilogue and skips the shared tail.
            loc_8019CB5C:
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x2EFCu);
            c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
            if (c.V0 == 0u) goto loc_Epilogue;
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
            c.V0 = c.V0 & 0x100u;
            // Otherwise 0x80072EF4 becomes 0x2000 with flag 0x100 set, or 0x8000 with it clear,
            // and 0x80072EFC becomes 3. The state does not change here.
            if (c.V0 != 0u)
            {
                c.V0 = 0x00002000u;
            }
            else
            {
                c.V0 = 0x00008000u;
            }
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, c.V0);
            c.V0 = 0x0003u;
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            goto loc_StateDone;

            // Handler at 0x8019CBA8: stores the opposite 0x80072EF4 value from the previous
            // handler and sets 0x80072EFC to 4. It advances the state only when func_8019C500
            // returns zero.
            loc_8019CBA8:
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 != 0u)
            {
                c.V0 = 0x00008000u;
            }
            else
            {
                c.V0 = 0x00002000u;
            }
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, c.V0);
            c.V0 = 0x00000004u;
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            c.A0 = c.S1;
            c.RA = 0x8019CBDCu;
            func_8019C500(c, m);
            if (c.V0 != 0u) goto loc_StateDone;
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x002C);
            c.V0 = unchecked(c.V0 + 1u);
            goto loc_SetState;

            // Handler at 0x8019CBF0: zeroes 0x80072EF4, sets 0x80072EFC to 4 and moves +0x84 back
            // toward 0xC00 by 32 per call. It moves down with flag 0x100 clear and up with the
            // flag set, clamping at 3072 from either side.
            loc_8019CBF0:
            c.V0 = 0x00000004u;
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EF4u, 0u);
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x2EFCu, c.V0);
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0084);
                c.V0 = unchecked(c.V0 - 32u);
                mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = (int)c.V0 < 3073 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x00000C00u;
                    mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));
                }
            }
            else
            {
                c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0084);
                c.V0 = unchecked(c.V0 + 32u);
                mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = (int)c.V0 < 3072 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x00000C00u;
                    mem.WriteU16((c.S1 + 0x84), unchecked((ushort)c.V0));
                }
            }
            c.V1 = (uint)(short)mem.ReadU16((0x00000000u + c.S1) + 0x0084);
            c.V0 = 0x00000C00u;
            // Until +0x84 equals 0xC00 the state stays as it is.
            if (c.V1 != c.V0) goto loc_StateDone;
            c.V0 = mem.ReadU32((0x00000000u + c.S1) + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.S0 = unchecked(c.V1 + c.V0);
            // Once +0x84 reaches 0xC00, bit 8 is set on every record in the list, with no
            // three-record cap.
            if (c.S0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x32);
                    c.V0 = c.V0 | 0x8u;
                    mem.WriteU16((c.S0 + 0x32), unchecked((ushort)c.V0));
                    c.S0 = mem.ReadU32((0x00000000u + c.S0) + 0x0);
                } while (c.S0 != 0u);
            }
            c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
            c.V0 = c.V0 & 0x100u;
            // The same call pattern as before, now with 0x64F in A0.
            if (c.V0 != 0u)
            {
                c.A0 = 0x0000064Fu;
            }
            else
            {
                c.A0 = 0x0000064Fu;
                c.A1 = 0x00000060u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 0xFFFFFFFAu;
                c.RA = 0x8019CCF8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
                c.V0 = c.V0 & 0x100u;
                c.A0 = 0x0000064Fu;
                if (c.V0 == 0u) goto loc_111EC;
            }
            c.A1 = 0x00000060u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
            c.A2 = 0x00000006u;
            c.RA = 0x8019CD24u;
            Dispatcher.Call(c, m, c.V0);

            loc_111EC:
            c.V0 = 0x00000001u;
            mem.WriteU16((c.S1 + 0x56), unchecked((ushort)c.V0));

            // Shared store for handlers that change the state; V0 carries the new value.
            loc_SetState:
            mem.WriteU16((c.S1 + 0x2C), unchecked((ushort)c.V0));

            // Reloads the state for the tail. The -1 destroy path, the early exit in the
            // 0x8019CB5C handler and an unmatched table entry never reach this point.
            loc_StateDone:
            c.V1 = mem.ReadU16((0x00000000u + c.S1) + 0x002C);
        }

        c.V0 = 0x00000001u;
        // For every state except 1, the pointers stored at 0x8003C820 and 0x8003C824 are called,
        // with (1, 0x20) and (1, 1).
        if (c.V1 != c.V0) {
            c.A0 = 0x00000001u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37E0u);
            c.A1 = 0x00000020u;
            c.RA = 0x8019CD54u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x00000001u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37DCu);
            c.A1 = 0x00000001u;
            c.RA = 0x8019CD6Cu;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = mem.ReadU16((0x00000000u + c.S1) + 0x0002);
        c.V1 = mem.ReadU16((0x00000000u + c.S1) + 0x86);
        c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
        c.V0 = c.V0 & 0x100u;
        // S4 = +2 - +0x86, plus 1 with flag 0x100 clear or minus 1 with it set. For example, +2 =
        // 200 and +0x86 = 4 with the flag clear give 197.
        if (c.V0 == 0u) {
            c.A0 = unchecked(c.A0 - c.V1);
            c.S4 = unchecked(c.A0 + 1u);
        }
        else {
            c.A0 = unchecked(c.A0 - c.V1);
            c.S4 = unchecked(c.A0 - 1u);
        }
        c.V0 = mem.ReadU32((0x00000000u + c.S1) + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = c.V1 << 2;
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.S0 = unchecked(c.V1 + c.V0);
        c.V1 = mem.ReadU16((0x00000000u + c.S1) + 0x84);
        // S2 counts visited records, including skipped ones, so S2 == 0 always means the list
        // head.
        if (c.S0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            c.V0 = c.V1 << 16;
            // S3 is +0x84 sign-extended. T1 records whether S3 is below 3585 and goes to the
            // frame's scratch word at +0x10. That lets it be read back after the rcos and rsin
            // calls below.
            c.S3 = unchecked((uint)((int)c.V0 >> 16));
            c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
            mem.WriteU32((c.SP + 0x10), c.T1);
            // FP = (+0x84 & 0x3FF) >> 4, a step from 0 to 63; S6 is that step and S5 is 63 more.
            // For 0xC00 the masked bits are 0, so FP = 0 and S5 = 63. For 0xD40 the masked value
            // is 0x140, giving FP = 20.
            c.V0 = c.V1 & 0x3FFu;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = unchecked(c.FP + 63u);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x32);
                c.V0 = c.V0 & 0x8u;
                // Records with bit 8 of +0x32 set keep all their fields unchanged this call.
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0030);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x1000u;
                        // With flag 0x100 clear, later records take S4 for +0x20/+0x08 and S7 for
                        // +0x2C/+0x14. S7 is computed only on the list head, so it comes from that
                        // pass.
                        if (c.S2 != 0u)
                        {
                            mem.WriteU16((c.S0 + 0x20), unchecked((ushort)c.S4));
                            mem.WriteU16((c.S0 + 0x08), unchecked((ushort)c.S4));
                            mem.WriteU16((c.S0 + 0x2C), unchecked((ushort)c.S7));
                            mem.WriteU16((c.S0 + 0x14), unchecked((ushort)c.S7));
                            // At S3 == 0x1000 the left-hand bytes get 0x3F; otherwise they take
                            // the step in S6.
                            if (c.S3 == c.V0)
                            {
                                c.V0 = 0x0000003Fu;
                                goto loc_ShadeLeft;
                            }
                            mem.WriteU8((c.S0 + 0x05), unchecked((byte)c.S6));
                            mem.WriteU8((c.S0 + 0x06), unchecked((byte)c.S6));
                            mem.WriteU8((c.S0 + 0x04), unchecked((byte)c.S6));
                            mem.WriteU8((c.S0 + 0x1D), unchecked((byte)c.S6));
                            mem.WriteU8((c.S0 + 0x1E), unchecked((byte)c.S6));
                            mem.WriteU8((c.S0 + 0x1C), unchecked((byte)c.S6));
                            goto loc_NextPrim;
                        }
                        // On the list head, S7 = S4 + (rcos(S3) >> 8) * 2. A return of 4096, for
                        // example, gives 16, then 32, so S7 = S4 + 32.
                        c.A0 = c.S3;
                        c.RA = 0x8019CE20u;
                        SoTN_main.rcos(c, m);
                        c.V0 = unchecked((uint)((int)c.V0 >> 8));
                        c.V0 = c.V0 << 1;
                        c.V0 = unchecked(c.S4 + c.V0);
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        mem.WriteU16((c.S0 + 0x20), unchecked((ushort)c.S7));
                        mem.WriteU16((c.S0 + 0x08), unchecked((ushort)c.S7));
                        c.RA = 0x8019CE40u;
                        SoTN_main.rsin(c, m);
                        // +0x2C/+0x14 become +0x08 minus (3 * (rsin >> 4)) >> 7. A return of 4096
                        // gives 256, then 768, then 6.
                        c.V0 = unchecked((uint)((int)c.V0 >> 4));
                        c.V1 = c.V0 << 1;
                        c.V1 = unchecked(c.V1 + c.V0);
                        c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x08);
                        c.V1 = unchecked((uint)((int)c.V1 >> 7));
                        c.V0 = unchecked(c.V0 - c.V1);
                        mem.WriteU16((c.S0 + 0x2C), unchecked((ushort)c.V0));
                        mem.WriteU16((c.S0 + 0x14), unchecked((ushort)c.V0));
                        // For S3 of 3969 or more, that pair is instead +0x08 plus 1.
                        c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x08);
                            c.V0 = unchecked(c.V0 + 1u);
                            mem.WriteU16((c.S0 + 0x2C), unchecked((ushort)c.V0));
                            mem.WriteU16((c.S0 + 0x14), unchecked((ushort)c.V0));
                        }
                        // The flag saved before the calls picks the bytes at 0x0C/0x24 and
                        // 0x18/0x30: 0xB1/0xB7 below 3585, otherwise 0xB2/0xB6.
                        c.T1 = mem.ReadU32(c.SP + 0x10);
                        if (c.T1 != 0u)
                        {
                            c.V0 = 0x000000B1u;
                            mem.WriteU8((c.S0 + 0x24), unchecked((byte)c.V0));
                            mem.WriteU8((c.S0 + 0x0C), unchecked((byte)c.V0));
                            c.V0 = 0x000000B7u;
                        }
                        else
                        {
                            c.V0 = 0x000000B2u;
                            mem.WriteU8((c.S0 + 0x24), unchecked((byte)c.V0));
                            mem.WriteU8((c.S0 + 0x0C), unchecked((byte)c.V0));
                            c.V0 = 0x000000B6u;
                        }
                        mem.WriteU8((c.S0 + 0x30), unchecked((byte)c.V0));
                        mem.WriteU8((c.S0 + 0x18), unchecked((byte)c.V0));
                        c.V0 = 0x1000u;
                        // The right-hand bytes get 0x7F - FP, or 0x3F at exactly 0x1000.
                        if (c.S3 != c.V0)
                        {
                            c.V0 = 0x0000007Fu;
                            c.V0 = unchecked(c.V0 - c.FP);
                        }
                        else
                        {
                            c.V0 = 0x0000003Fu;
                        }
                        goto loc_ShadeRight;
                    }
                    // With flag 0x100 set, later records take S7 - 1 for +0x20/+0x08 and S4 for
                    // +0x2C/+0x14. Their right-hand value is 0x3F - FP, or 0x3F at exactly 0x800.
                    if (c.S2 != 0u)
                    {
                        c.V0 = unchecked(c.S7 - 1u);
                        mem.WriteU16((c.S0 + 0x20), unchecked((ushort)c.V0));
                        mem.WriteU16((c.S0 + 0x08), unchecked((ushort)c.V0));
                        c.V0 = 0x00000800u;
                        mem.WriteU16((c.S0 + 0x2C), unchecked((ushort)c.S4));
                        mem.WriteU16((c.S0 + 0x14), unchecked((ushort)c.S4));
                        if (c.S3 != c.V0)
                        {
                            c.V0 = 0x0000003Fu;
                            c.V0 = unchecked(c.V0 - c.FP);
                        }
                        else
                        {
                            c.V0 = 0x0000003Fu;
                        }
                        goto loc_ShadeRight;
                    }
                    // On the list head with the flag set, the rcos term goes into +0x2C/+0x14. The
                    // rsin term is then added to +0x14 to give +0x20/+0x08.
                    c.A0 = c.S3;
                    c.RA = 0x8019CF14u;
                    SoTN_main.rcos(c, m);
                    c.V0 = unchecked((uint)((int)c.V0 >> 8));
                    c.V0 = c.V0 << 1;
                    c.V0 = unchecked(c.S4 + c.V0);
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    mem.WriteU16((c.S0 + 0x2C), unchecked((ushort)c.S7));
                    mem.WriteU16((c.S0 + 0x14), unchecked((ushort)c.S7));
                    c.RA = 0x8019CF34u;
                    SoTN_main.rsin(c, m);
                    c.V0 = unchecked((uint)((int)c.V0 >> 4));
                    c.V1 = c.V0 << 1;
                    c.V1 = unchecked(c.V1 + c.V0);
                    c.V0 = mem.ReadU16((c.S0 + 0x14));
                    c.V1 = unchecked((uint)((int)c.V1 >> 7));
                    c.V0 = unchecked(c.V0 + c.V1);
                    mem.WriteU16((c.S0 + 0x20), unchecked((ushort)c.V0));
                    mem.WriteU16((c.S0 + 0x08), unchecked((ushort)c.V0));
                    // Below 2176 that pair becomes +0x14 minus 1 instead.
                    c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU16((0x00000000u + c.S0) + 0x14);
                        c.V0 = unchecked(c.V0 - 1u);
                        mem.WriteU16((c.S0 + 0x20), unchecked((ushort)c.V0));
                        mem.WriteU16((c.S0 + 0x08), unchecked((ushort)c.V0));
                    }
                    // Below 2560 the four bytes get 0xB2/0xB6, and above 2560 they get 0xB1/0xB7.
                    // At exactly 2560 neither test passes, so they keep the values they already
                    // had.
                    c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x000000B2u;
                        mem.WriteU8((c.S0 + 0x24), unchecked((byte)c.V0));
                        mem.WriteU8((c.S0 + 0x0C), unchecked((byte)c.V0));
                        c.V0 = 0x000000B6u;
                        mem.WriteU8((c.S0 + 0x30), unchecked((byte)c.V0));
                        mem.WriteU8((c.S0 + 0x18), unchecked((byte)c.V0));
                    }
                    c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x000000B1u;
                        mem.WriteU8((c.S0 + 0x24), unchecked((byte)c.V0));
                        mem.WriteU8((c.S0 + 0x0C), unchecked((byte)c.V0));
                        c.V0 = 0x000000B7u;
                        mem.WriteU8((c.S0 + 0x30), unchecked((byte)c.V0));
                        mem.WriteU8((c.S0 + 0x18), unchecked((byte)c.V0));
                    }
                    c.V0 = 0x00000800u;
                    // The left-hand bytes get S5 (FP + 63), or 0x7F at exactly 0x800.
                    if (c.S3 != c.V0)
                    {
                        mem.WriteU8((c.S0 + 0x05), unchecked((byte)c.S5));
                        mem.WriteU8((c.S0 + 0x06), unchecked((byte)c.S5));
                        mem.WriteU8((c.S0 + 0x04), unchecked((byte)c.S5));
                        mem.WriteU8((c.S0 + 0x1D), unchecked((byte)c.S5));
                        mem.WriteU8((c.S0 + 0x1E), unchecked((byte)c.S5));
                        mem.WriteU8((c.S0 + 0x1C), unchecked((byte)c.S5));
                        goto loc_NextPrim;
                    }
                    c.V0 = 0x0000007Fu;

                    loc_ShadeLeft:
                    mem.WriteU8((c.S0 + 0x05), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x06), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x04), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x1D), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x1E), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x1C), unchecked((byte)c.V0));
                    goto loc_NextPrim;

                    loc_ShadeRight:
                    mem.WriteU8((c.S0 + 0x11), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x12), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x10), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x29), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x2A), unchecked((byte)c.V0));
                    mem.WriteU8((c.S0 + 0x28), unchecked((byte)c.V0));
                }

                loc_NextPrim:
                c.S0 = mem.ReadU32((0x00000000u + c.S0) + 0x0);
                if (c.S0 == 0u) break;
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
        }

        // +0x56 selects which half of the entity's 16-byte row is copied: nonzero reads halfwords
        // 0–6, zero reads 8–14. The row starts at 0x80180AD4 + 16 * the low byte of +0x30; a low
        // byte of 2, for example, gives 0x80180AF4.
        c.V0 = (uint)(short)mem.ReadU16((0x00000000u + c.S1) + 0x56);
        c.A0 = mem.ReadU8((0x00000000u + c.S1) + 0x0030);
        if (c.V0 == 0u) {
            c.S2 = 0u;
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 0x308Eu;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0xAD4u;
            c.V0 = c.A0 << 4;
            c.A2 = unchecked(c.V0 + c.V1);
            // A1 starts at -24 and grows by 16, giving offsets of -24, -8, 8 and 24 from +6 over
            // the four passes.
            c.A1 = 4294967272u;

            do {
                Interrupts.Poll(c, m);
                // The row is (+6 + A1 + the halfword at 0x80073092) taken as signed 16-bit and
                // shifted right by 4. For example, 100 - 24 + 0 = 76 gives row 4.
                c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0006);
                c.V1 = mem.ReadU16((0x00000000u + c.A3) + 0x0004);
                c.V0 = unchecked(c.V0 + c.A1);
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32((0x00000000u + c.A3) + 0x0016);
                c.V0 = unchecked((uint)((int)c.V0 >> 20));
                // The row is multiplied by the word at 0x800730A4. Only the low 32 bits of the
                // product are used afterwards.
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = mem.ReadU16((0x00000000u + c.A2) + 0x0008);
                c.A2 = unchecked(c.A2 + 2u);
                c.S2 = c.S2 + 1u;
                // The column is (+2 + the halfword at 0x8007308E), handled the same way as the
                // row.
                c.S4 = mem.ReadU16((0x00000000u + c.S1) + 0x0002);
                c.V1 = mem.ReadU16((0x00000000u + c.A3) + 0x0000);
                c.V1 = unchecked(c.S4 + c.V1);
                c.V1 = c.V1 << 16;
                c.V1 = unchecked((uint)((int)c.V1 >> 20));
                // The halfword index is column + product * 16, doubled and added to the word at
                // 0x80073084. With column 3, row 4 and a multiplier of 8, the index is 3 + 512 =
                // 515, a byte offset of 1030.
                c.V0 = (uint)c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = unchecked(c.V1 + c.V0);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 0x3084u);
                c.V0 = c.V0 << 1;
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU16(c.V0, unchecked((ushort)c.A0));
                // S2 runs from 1 to 4, so exactly four halfwords are written.
                c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
                c.A1 = unchecked(c.A1 + 16u);
            } while (c.V0 != 0u);
        }
        else {
            c.S2 = 0u;
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 0x308Eu;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0xAD4u;
            c.V0 = c.A0 << 4;
            c.A2 = unchecked(c.V0 + c.V1);
            c.A1 = 4294967272u;

            // Same four writes, reading the row's first four halfwords.
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((0x00000000u + c.S1) + 0x0006);
                c.V1 = mem.ReadU16((0x00000000u + c.A3) + 0x0004);
                c.V0 = unchecked(c.V0 + c.A1);
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32((0x00000000u + c.A3) + 0x0016);
                c.V0 = unchecked((uint)((int)c.V0 >> 20));
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = mem.ReadU16((0x00000000u + c.A2) + 0x0000);
                c.A2 = unchecked(c.A2 + 2u);
                c.S2 = c.S2 + 1u;
                c.S4 = mem.ReadU16((0x00000000u + c.S1) + 0x0002);
                c.V1 = mem.ReadU16((0x00000000u + c.A3) + 0x0000);
                c.V1 = unchecked(c.S4 + c.V1);
                c.V1 = c.V1 << 16;
                c.V1 = unchecked((uint)((int)c.V1 >> 20));
                c.V0 = (uint)c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = unchecked(c.V1 + c.V0);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 0x3084u);
                c.V0 = c.V0 << 1;
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU16(c.V0, unchecked((ushort)c.A0));
                c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
                c.A1 = unchecked(c.A1 + 16u);
            } while (c.V0 != 0u);
        }

        // Epilogue
        loc_Epilogue:
        c.RA = mem.ReadU32((0x00000000u + c.SP) + 0x3C);
        // Together with RA, this restores every register the prologue saved from the same offsets,
        // then releases the 0x40-byte frame.
        c.FP = mem.ReadU32((0x00000000u + c.SP) + 0x38);
        c.S7 = mem.ReadU32((0x00000000u + c.SP) + 0x34);
        c.S6 = mem.ReadU32((0x00000000u + c.SP) + 0x30);
        c.S5 = mem.ReadU32((0x00000000u + c.SP) + 0x2C);
        c.S4 = mem.ReadU32((0x00000000u + c.SP) + 0x28);
        c.S3 = mem.ReadU32((0x00000000u + c.SP) + 0x24);
        c.S2 = mem.ReadU32((0x00000000u + c.SP) + 0x20);
        c.S1 = mem.ReadU32((0x00000000u + c.SP) + 0x1C);
        c.S0 = mem.ReadU32((0x00000000u + c.SP) + 0x18);
        c.SP = c.SP + 0x40;
        return;
    }
}
