/*
 * Each routine works on the shared CpuContext registers and PSMemory. It opens a stack frame by
 * lowering SP, saves the callee-saved registers it uses and RA, and restores them before
 * returning. Most routines first call a function pointer read from 0x8003C6D8 with a code in A0.
 * Several then update a counter at a fixed address, capped by a signed compare. Nearly all finish
 * by passing the word at 0x8006C26C to 0x801C16F0. Arguments are kept in S0 because the A and V
 * registers are reloaded after every Dispatcher call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te5
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_CollectHeart(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        c.SP -= 40u;
        ps.WriteU32(c.SP + 32u, c.S0);
        // The argument moves to S0 because the call below reuses A0, and S0 is saved in the frame
        // so it can serve as scratch.
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 36u, c.RA);
        c.V0 = 0x801C0000u;
        // 0x801C0000 - 0x3A1C is 0x801BC5E4. Four signed bytes, at 0x801BC5E4, E5, E8 and E9, are
        // copied to the stack at SP+0x10, 0x11, 0x18 and 0x19 so they can be indexed by the
        // argument later.
        c.V0 = (uint)(sbyte)ps.ReadU8((c.V0 - 0x3A1Cu));
        c.V1 = 0x801C0000u;
        c.V1 = (uint)(sbyte)ps.ReadU8((c.V1 - 0x3A1Bu));
        ps.WriteU8((c.SP + 0x10u), (byte)(c.V0 & 0xFFu));
        ps.WriteU8((c.SP + 0x11u), (byte)(c.V1 & 0xFFu));
        c.V0 = 0x801C0000u;
        c.V0 = (uint)(sbyte)ps.ReadU8((c.V0 - 0x3A18u));
        c.V1 = 0x801C0000u;
        c.V1 = (uint)(sbyte)ps.ReadU8((c.V1 - 0x3A17u));
        ps.WriteU8((c.SP + 0x18u), (byte)(c.V0 & 0xFFu));
        ps.WriteU8((c.SP + 0x19u), (byte)(c.V1 & 0xFFu));
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32((c.V0 - 0x3928u));
        c.A0 = 0x670u;
        // RA is set to the resume address before every Dispatcher call, and the value saved at
        // SP+36 is reloaded at exit.
        c.RA = 0x801C3034u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.SP + 0x10u);
        c.A1 = 0x80090000u;
        c.A1 += 0x7654u;
        c.S0 = (c.S0 & 0xFFFFu);
        c.V0 += c.S0;
        // The low 16 bits of the argument pick a byte from the stack copy. For example, 1 reads
        // SP+0x11 and 8 reads SP+0x18. The byte is sign-extended, so a stored 0xFF adds -1.
        c.V0 = (uint)(sbyte)ps.ReadU8(c.V0);
        c.V1 = ps.ReadU32((c.A1));
        c.A0 = 0x80090000u;
        c.A0 = ps.ReadU32((c.A0 + 0x7658u));
        c.V0 += c.V1;
        // The sum is stored before the check, so the word at 0x80097654 briefly holds an uncapped
        // value. If it exceeds the signed cap at 0x80097658, it is overwritten with the cap. For
        // example, 95 + 5 against a cap of 99 ends at 99.
        ps.WriteU32(c.A1, c.V0);
        c.V0 = unchecked((uint)(((int)(c.A0) < (int)(c.V0)) ? 1 : 0));
        if (c.V0 != 0)
        {
            ps.WriteU32(c.A1, c.A0);
        }
        c.A0 = 0x80070000u;
        // 0x80070000 - 0x3D94 is 0x8006C26C, and the word loaded from it is the pointer that
        // 0x801C16F0 receives.
        c.A0 = ps.ReadU32((c.A0 - 0x3D94u));
        c.RA = 0x801C3080u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
        c.RA = ps.ReadU32((c.SP + 0x24u));
        c.S0 = ps.ReadU32((c.SP + 0x20u));
        c.SP += 40u;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_CollectGold(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        c.SP -= 32u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32((c.V0 - 0x3928u));
        c.A0 = 0x69Du;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 20u, c.S1);
        c.RA = 0x801C30B8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Two is subtracted before masking, so an argument of 2 selects entry 0. The result, times
        // 4, indexes word tables at 0x80181300 and 0x801812D8. For example, an argument of 3 reads
        // 0x80181304.
        c.S0 -= 2u;
        c.A1 = 0xf0000u;
        c.A0 = 0x80090000u;
        c.A0 += 0x769Cu;
        c.S0 = (c.S0 & 0xFFFFu);
        c.S1 = (c.S0 << 2);
        c.V0 = ps.ReadU32((c.A0));
        c.At = 0x80180000u;
        c.At += c.S1;
        c.V1 = ps.ReadU32(c.At + 0x1300u);
        // A1 becomes 0xF0000 | 0x423F = 0xF423F, the signed cap for the total at 0x8009769C.
        c.A1 |= 0x423Fu;
        c.V0 += c.V1;
        ps.WriteU32(c.A0, c.V0);
        c.V0 = unchecked((uint)(((int)(c.A1) < (int)(c.V0)) ? 1 : 0));
        if (c.V0 != 0)
        {
            ps.WriteU32(c.A0, c.A1);
        }
        c.S0 = 0x80090000u;
        c.S0 += 0x6EC0u;
        c.V0 = ps.ReadU32((c.S0));
        // When the word at 0x80096EC0 is nonzero, the pointer at 0x8003C6B0 is called with the
        // word at 0x80096EC4. The flag is then cleared, so this call happens only once per set.
        if (c.V0 != 0)
        {
            c.A0 = 0x80090000u;
            c.A0 = ps.ReadU32((c.A0 + 0x6EC4u));
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32((c.V0 - 0x3950u));
            c.RA = 0x801C3130u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            ps.WriteU32(c.S0, (uint)(0));
        }
        c.At = 0x80180000u;
        c.At += c.S1;
        c.A0 = ps.ReadU32(c.At + 0x12d8u);
        c.A1 = 0x00000001u;
        c.RA = 0x801C3148u;
        // S1 still holds the scaled index because it survived the calls above. The entry from
        // 0x801812D8 goes to 0x801C0AD4 with A1 = 1.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C0AD4u);
        c.A0 = 0x80070000u;
        c.A0 = ps.ReadU32((c.A0 - 0x3D94u));
        c.RA = 0x801C3158u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
        c.RA = ps.ReadU32((c.SP + 24u));
        c.S1 = ps.ReadU32((c.SP + 20u));
        c.S0 = ps.ReadU32((c.SP + 0x10u));
        c.SP += 32u;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3170(CpuContext c, IMemory m)
    {
        // Returns at once, leaving registers, SP and memory untouched.
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3178(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        c.A0 = 0x80070000u;
        c.A0 = ps.ReadU32((c.A0 - 0x3D94u));
        c.SP -= 24u;
        ps.WriteU32(c.SP + 16u, c.RA);
        c.RA = 0x801C3190u;
        // Only passes the pointer at 0x8006C26C to 0x801C16F0. The 24-byte frame exists just to
        // keep RA across the call.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
        c.RA = ps.ReadU32((c.SP + 16u));
        c.SP += 24u;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_CollectSubweapon(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        c.SP -= 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32((c.V0 - 0x3928u));
        ps.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 0x672u;
        c.RA = 0x801C31C0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V1 = 0x80090000u;
        c.V1 += 0x76A8u;
        c.S0 = (c.S0 & 0xFFFFu);
        c.S0 = (c.S0 << 1);
        // A2 keeps the old halfword at 0x800976A8. The new one comes from the halfword table at
        // 0x80181294, indexed by the low 16 bits of the argument times 2. It is then stored as a
        // 32-bit word.
        c.A2 = ps.ReadU16((c.V1));
        c.At = 0x80180000u;
        c.At += c.S0;
        c.V0 = ps.ReadU16(c.At + 0x1294u);
        // S0 is repointed to 0x80072E88 here because the argument is no longer needed. Later reads
        // use offsets 0x6 and 0x14 from it.
        c.S0 = 0x80070000u;
        c.S0 += 0x2E88u;
        ps.WriteU32(c.V1, c.V0);
        c.V1 = (c.A2 & 0xFFFF);
        // Picking the value already held gives A2 = 1 and the byte 0x10. Otherwise A2 is read from
        // the table at 0x801812C4, indexed by the old value, and the byte is 0x60. Either byte is
        // stored at offset 0x6D of the pointer at 0x8006C26C.
        if (c.V1 == c.V0)
        {
            c.V0 = (c.V1 << 1);
            c.A2 = 0x00000001u;
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32((c.V1 - 0x3D94u));
            c.V0 = 0x10u;
        }
        else
        {
            c.V0 = (c.V1 << 1);
            c.At = 0x80180000u;
            c.At += c.V0;
            c.A2 = ps.ReadU16(c.At + 0x12c4u);
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32((c.V1 - 0x3D94u));
            c.V0 = 0x60u;
        }
        // A zero table entry hands the object to 0x801C16F0. Any nonzero value skips that call and
        // writes fields instead: 0x30 = A2, 0x2C = 7, 0x2E = 0, 0xC = 0xFFFD8000, 0x56 = 0 and
        // 0x8A = 5.
        if (c.A2 == 0)
        {
            ps.WriteU8(c.V1 + 0x6Du, (byte)(c.V0 & 0xFFu));
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU32((c.A0 - 0x3D94u));
            c.RA = 0x801C329Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
        }
        else
        {
            ps.WriteU8(c.V1 + 0x6Du, (byte)(c.V0 & 0xFFu));
            c.A0 = 0xFFFD0000u;
            c.A1 = 0x80070000u;
            c.A1 = ps.ReadU32((c.A1 - 0x3D94u));
            c.A0 |= 0x8000u;
            ps.WriteU16(c.A1 + 0x30u, (ushort)(c.A2 & 0xFFFFu));
            c.V1 = ps.ReadU16((c.S0 + 0x6u));
            c.V0 = 0x7u;
            ps.WriteU16(c.A1 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x5u;
            ps.WriteU16(c.A1 + 0x2Eu, (ushort)(0));
            ps.WriteU32(c.A1 + 0xCu, c.A0);
            ps.WriteU16(c.A1 + 0x56u, (ushort)(0));
            ps.WriteU16(c.A1 + 0x8Au, (ushort)(c.V0 & 0xFFFFu));
            c.V1 += 12u;
            // Offset 0x6 gets the halfword at 0x80072E8E plus 12, truncated to 16 bits.
            ps.WriteU16(c.A1 + 0x6u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = ps.ReadU16((c.S0 + 0x14u));
            c.V0 = 0x1u;
            // The word at offset 0x8 is set to 0x20000 when the halfword at 0x80072E9C equals 1,
            // and to 0xFFFE0000 otherwise.
            if (c.V1 == c.V0)
            {
                c.V0 = 0xFFFE0000u;
                c.V0 = 0x00020000u;
                ps.WriteU32(c.A1 + 0x8u, c.V0);
            }
            else
            {
                c.V0 = 0xFFFE0000u;
                ps.WriteU32(c.A1 + 0x8u, c.V0);
            }
        }
        c.RA = ps.ReadU32((c.SP + 20u));
        c.S0 = ps.ReadU32((c.SP + 16u));
        c.SP += 24u;
        return;
    }

    // Address in .text: 0x801C32B0
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C32B0(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        c.SP -= 24u;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32((c.V0 - 0x3928u));
        ps.WriteU32(c.SP + 16u, c.RA);
        c.A0 = 0x670u;
        c.RA = 0x801C32C8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 5u;
        c.V0 = 0x80040000u;
        // After the 0x670 call, the pointer at 0x8003C744 is called with A0 = 5 and A1 = 0x4000.
        c.V0 = ps.ReadU32((c.V0 - 0x38BCu));
        c.A1 = 0x00004000u;
        c.RA = 0x801C32E0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80070000u;
        c.A0 = ps.ReadU32((c.A0 - 0x3D94u));
        c.RA = 0x801C32F0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
        c.RA = ps.ReadU32((c.SP + 16u));
        c.SP += 24u;
        return;
    }

    // Address in .text: 0x801C3300
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3300(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;

        c.SP -= 24u;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32((c.V0 - 0x3928u));
        ps.WriteU32(c.SP + 16u, c.RA);
        c.A0 = 0x670u;
        c.RA = 0x801C3318u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 5u;
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32((c.V0 - 0x38BCu));
        // Matches func_801C32B0 step for step except that A1 is 0x8000 instead of 0x4000.
        c.A1 = 0x00008000u;
        c.RA = 0x801C3330u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80070000u;
        c.A0 = ps.ReadU32((c.A0 - 0x3D94u));
        c.RA = 0x801C3340u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
        c.RA = ps.ReadU32((c.SP + 16u));
        c.SP += 24u;
        return;
    }

    // Address in .text: 0x801C3350
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3350(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.A0 = 0x80070000u;
        c.A0 = ps.ReadU32((c.A0 - 0x3D94u));
        c.SP -= 24u;
        ps.WriteU32(c.SP + 16u, c.RA);
        c.RA = 0x801C3368u;
        // Behaves the same as func_801C3178: it only forwards the pointer at 0x8006C26C to
        // 0x801C16F0.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
        c.RA = ps.ReadU32((c.SP + 16u));
        c.SP += 24u;
        return;
    }

    // Address in .text: 0x801C3378
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3378(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        // Makes no calls, so it sets up no frame and leaves RA unsaved. It writes 3 to offset 0x2C
        // and 4 to offset 0x30 of the object pointed to by 0x8006C26C.
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32((c.V0 - 0x3D94u));
        c.V1 = 0x3u;
        ps.WriteU16(c.V0 + 0x2Cu, (ushort)(c.V1 & 0xFFFFu));
        c.V1 = 0x4u;
        ps.WriteU16(c.V0 + 0x30u, (ushort)(c.V1 & 0xFFFFu));
        return;
    }

}
