/*
 * Per-frame entity logic for rno1, run on an emulated CPU context: each method takes its arguments
 * and leaves its results in CpuContext registers, and reads and writes entity records through
 * PSMemory. The entity methods get a record pointer in A0, keep it in S0 or S2, and branch on the
 * step halfword at +0x2C. When the step is zero they do one-time setup through
 * RNO1_InitializeEntity, and later calls use fields such as the parameter at +0x30 and the value
 * at +0x56. Update_rno1_Impl and RNO1_UpdateStageEntities walk the same array of 192 records of
 * 0xBC bytes each. For each record they decide whether it runs, is skipped or is destroyed, and
 * they call the function address stored at +0x28. Random_rno1 advances a shared 32-bit seed, and
 * the two PreHook wrappers can stop the widescreen-hooked paths before their implementations run.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno1
{
    
    /// <summary>
    /// Takes the record in A0. On step 0 it sets the record up from its parameter at +0x30. On step
    /// 2 it prints the counter at +0x56 with FntPrint and moves it up or down from two bits of the
    /// halfword at 0x80097498, latching each bit so that a bit that stays set changes the counter
    /// only once. Step 1 and steps above 2 do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9930(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // Allocates a 0x18-byte frame on the emulated stack and saves S0 and RA, because S0 keeps
        // the record pointer across the calls below; the epilogue restores both.
        c.SP = c.SP - 0x18u;
        memory.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14u, c.RA);
        c.V1 = memory.ReadU16(c.S0 + 0x2Cu);
        // V0 = 1 when the step is below 2. The halfword is zero-extended, so the signed compare
        // only ever sees 0..0xFFFF, and the else-if uses V0 to leave step 1 alone.
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V1 == 0u)
        {
            // A0 carries the address 0x8018076C into RNO1_InitializeEntity, while the record
            // pointer stays in S0.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x76Cu;
            c.RA = 0x801A998Cu;
            RNO1_InitializeEntity(c, m);
            // Both table lookups index by the +0x30 parameter times two. For parameter 3, +0x24
            // comes from the halfword at 0x80180D4A and +0x6C from the byte at 0x80180D5E, and
            // +0x56 starts at parameter plus one, here 4.
            c.V0 = memory.ReadU16(c.S0 + 0x30u);
            c.V1 = memory.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 << 1;
            memory.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.A0 = memory.ReadU16(c.At + 0xD44u);
            c.V1 = memory.ReadU16(c.S0 + 0x30u);
            c.V0 = 8u;
            // +0x19 is set to 8 outright rather than ORed, so any earlier bits there are cleared.
            memory.WriteU8(c.S0 + 0x19u, (byte)c.V0);
            c.V1 = c.V1 << 1;
            memory.WriteU16(c.S0 + 0x24u, (ushort)c.A0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU8(c.At + 0xD58u);
            memory.WriteU8(c.S0 + 0x6Cu, (byte)c.V0);
        }
        else if (c.V0 == 0u)
        {
            c.V0 = 2u;
            // Only step 2 reaches the counter logic; any higher step falls through to the
            // epilogue.
            if (c.V1 == c.V0)
            {
                // A1 gets +0x56 sign-extended from 16 bits, and A0 gets the format address
                // 0x801A5C70 for FntPrint.
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x56u);
                c.A0 = 0x801A0000u;
                c.A0 = c.A0 + 0x5C70u;
                c.RA = 0x801A99E8u;
                SoTN_main.FntPrint(c, m);
                c.V0 = 0x80090000u;
                // Bit 0x80 of the halfword at 0x80097498 raises the counter. +0x30, which held the
                // parameter during setup, now serves as its latch, so the counter moves once each
                // time the bit turns on rather than on every call.
                c.V0 = memory.ReadU16(c.V0 + 0x7498u);
                c.V0 = c.V0 & 0x80u;
                bool upHeld = false;
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU16(c.S0 + 0x30u);
                    // upHeld is true only when the bit is set and the latch was already set. In
                    // that case the 0x20 test below is skipped, so a latched 0x80 bit also blocks
                    // decrements.
                    upHeld = c.V0 != 0u;
                    if (!upHeld)
                    {
                        c.V0 = memory.ReadU16(c.S0 + 0x56u);
                        c.V1 = memory.ReadU16(c.S0 + 0x30u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 | 1u;
                        memory.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
                        memory.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
                    }
                }
                else
                {
                    // Clearing the latch while the bit is clear lets the next set bit count again.
                    memory.WriteU16(c.S0 + 0x30u, (ushort)0);
                }
                // When the 0x80 bit is first seen in this call, upHeld stays false and the 0x20
                // test still runs. If both bits appear together, the counter is raised and then
                // lowered, which leaves it unchanged.
                if (!upHeld)
                {
                    c.V0 = 0x80090000u;
                    c.V0 = memory.ReadU16(c.V0 + 0x7498u);
                    c.V0 = c.V0 & 0x20u;
                    if (c.V0 != 0u)
                    {
                        // +0x2E latches the 0x20 bit the same way +0x30 latches the 0x80 bit.
                        c.V0 = memory.ReadU16(c.S0 + 0x2Eu);
                        if (c.V0 == 0u)
                        {
                            c.V0 = memory.ReadU16(c.S0 + 0x56u);
                            c.V1 = memory.ReadU16(c.S0 + 0x2Eu);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 | 1u;
                            memory.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
                            memory.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
                        }
                    }
                    else
                    {
                        memory.WriteU16(c.S0 + 0x2Eu, (ushort)0);
                    }
                }
            }
        }
        // Every path, including steps that do no work, leaves through this restore of RA, S0 and
        // SP.
        c.RA = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// On step 0 it sets the record up from 0x80180694, zeroes +0x54 and +0x56, and creates two
    /// entities with A0 = 0x2E in the two record slots that follow this one. On later steps it does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9A8C(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // S0, S1 and S2 are saved because they carry the slot pointer, the counter and the parent
        // record across the create calls.
        c.SP = c.SP - 0x20u;
        memory.WriteU32(c.SP + 0x18u, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 0x1Cu, c.RA);
        memory.WriteU32(c.SP + 0x14u, c.S1);
        memory.WriteU32(c.SP + 0x10u, c.S0);
        c.V0 = memory.ReadU16(c.S2 + 0x2Cu);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x694u;
            // S0 starts at the next record slot; records lie 0xBC bytes apart, the same stride the
            // update loops use.
            c.S0 = c.S2 + 0xBCu;
            c.RA = 0x801A9AC4u;
            RNO1_InitializeEntity(c, m);
            // S1 is both the loop counter and the source of the child parameters. It starts at 1
            // and the loop exits once S1 reaches 2, so the body runs exactly once.
            c.S1 = 1u;
            memory.WriteU16(c.S2 + 0x54u, (ushort)0);
            memory.WriteU16(c.S2 + 0x56u, (ushort)0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 0x2Eu;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801A9AE0u;
                // RNO1_CreateEntityFromEntity gets 0x2E in A0, this record in A1 and the target
                // slot in A2. The child's +0x30 is written after the call returns, so it overrides
                // whatever the call left there.
                RNO1_CreateEntityFromEntity(c, m);
                // The child at this record plus 0xBC gets 0x101 and the child at plus 0x178 gets
                // 1. Both share bit 0 and differ only in bit 0x100.
                c.V0 = c.S1 + 0x100u;
                memory.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                c.S0 = c.S0 + 0xBCu;
                c.A0 = 0x2Eu;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801A9AFCu;
                RNO1_CreateEntityFromEntity(c, m);
                c.V0 = c.S1;
                memory.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 0xBCu;
            }
            c.S0 = c.S0 + 0xBCu;
        }
        c.RA = memory.ReadU32(c.SP + 0x1Cu);
        c.S2 = memory.ReadU32(c.SP + 0x18u);
        c.S1 = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }

    /// <summary>
    /// On step 0 it sets the record up from 0x80180778 and derives several fields from the
    /// parameter at +0x30. On step 1 it writes 0x804F to +0x16 on every call. Other steps do
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9B30(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        memory.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14u, c.RA);
        c.V1 = memory.ReadU16(c.S0 + 0x2Cu);
        c.V0 = 1u;
        if (c.V1 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x778u;
            c.RA = 0x801A9B70u;
            RNO1_InitializeEntity(c, m);
            c.V0 = memory.ReadU8(c.S0 + 0x19u);
            c.V1 = memory.ReadU16(c.S0 + 0x30u);
            // Bit 4 is ORed into +0x19, keeping any bits that RNO1_InitializeEntity set there.
            c.V0 = c.V0 | 4u;
            c.V1 = c.V1 & 1u;
            memory.WriteU8(c.S0 + 0x19u, (byte)c.V0);
            // Parameter bit 0 selects +0x1E: 0xFC00 (-0x400 as a signed halfword) when set, 0
            // otherwise.
            if (c.V1 != 0u)
            {
                c.V0 = 0xFFFFFC00u;
                memory.WriteU16(c.S0 + 0x1Eu, (ushort)c.V0);
            }
            else
            {
                memory.WriteU16(c.S0 + 0x1Eu, (ushort)0);
            }
            // +0x24 takes the low four bits of 0x40 minus the parameter. For 0x101 that is -0xC1,
            // whose low nibble is 0xF; for 0x002 it is 0x3E, giving 0xE. Bit 0x100 then picks 100
            // or 98 for +0x56.
            c.V0 = memory.ReadU16(c.S0 + 0x30u);
            c.V1 = 0x40u;
            c.V1 = c.V1 - c.V0;
            c.V0 = memory.ReadU16(c.S0 + 0x30u);
            c.V1 = c.V1 & 0xFu;
            c.V0 = c.V0 & 0x100u;
            memory.WriteU16(c.S0 + 0x24u, (ushort)c.V1);
            if (c.V0 != 0u)
            {
                c.V0 = 100u;
            }
            else
            {
                c.V0 = 98u;
            }
            memory.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
            // The byte at +0x84 and the word at +0x80 start at zero.
            memory.WriteU8(c.S0 + 0x84u, (byte)0);
            memory.WriteU32(c.S0 + 0x80u, 0u);
        }
        else
        {
            // V0 is loaded with 0x804F before the compare, but the store happens only for step 1.
            c.V0 = 0x804Fu;
            if (c.V1 == 1u)
            {
                memory.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
            }
        }
        c.RA = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// On step 0 it sets the record up from 0x80180790 and clears +0x56. It then copies 24
    /// halfwords from the table at 0x80180D8C into a block of six rows of four, in an array whose
    /// base pointer is read from 0x80073084, and sets its own step to 3. Any nonzero step does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9BEC(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        memory.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x790u;
            c.RA = 0x801A9C1Cu;
            RNO1_InitializeEntity(c, m);
            memory.WriteU16(c.S0 + 0x56u, (ushort)0);
            // A3 is the highest halfword index of the current row, A2 the running table index and
            // T0 the row count. Each row writes indices A3 down to A3-3, and the next row starts
            // 0x30 halfwords lower.
            c.A3 = 0x50Fu;
            c.A2 = 0u;
            c.T0 = 0u;
            c.T1 = 0x80180000u;
            c.T1 = c.T1 + 0xD8Cu;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Example for row 1, column 2: A3 is 0x4DF, so the destination is the base
                    // plus 2*(0x4DF-2) = 0x9BA bytes; A2 is 6, so the source is 0x80180D8C + 12.
                    c.V0 = c.A2 & 0xFFu;
                    c.V1 = c.A3 - c.A1;
                    c.A1 = c.A1 + 1u;
                    c.V1 = c.V1 << 1;
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.T1;
                    c.A0 = 0x80070000u;
                    c.A0 = memory.ReadU32(c.A0 + 0x3084u);
                    c.V0 = memory.ReadU16(c.V0);
                    c.V1 = c.V1 + c.A0;
                    memory.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    // A2 advances here on every pass except the last of a row, and after the inner
                    // loop for that last pass. It therefore rises by one per halfword copied, from
                    // 0 through 23.
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)((int)c.T0 < 6 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A3 = c.A3 - 0x30u;
            }
            c.A3 = c.A3 - 0x30u;
            c.V0 = 3u;
            // The step jumps straight to 3, so later calls find a nonzero step and skip the copy.
            memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        }
        c.RA = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// Advances the 32-bit seed at 0x800978B8 to seed * 0x01010101 + 1, built from two
    /// shift-and-add steps, stores it, and returns its top byte in V0 (0 to 255). From seed 0 the
    /// new seed is 1 and the result is 0; from seed 1 the seed becomes 0x01010102 and the result is
    /// 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_rno1(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V1 = 0x80090000u;
        c.V1 = memory.ReadU32(c.V1 + 0x78B8u);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 0x80090000u;
        memory.WriteU32(c.At + 0x78B8u, c.V0);
        c.V0 = c.V0 >> 24;
    }

    /// <summary>
    /// PreHook.Run receives WidescreenPatch.UpdateWide with the same context and memory;
    /// Update_rno1_Impl runs only when it returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_rno1(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        Update_rno1_Impl(c, m);
    }

    /// <summary>
    /// Each call counts down 32 halfword timers and handles a one-shot callback countdown. It then
    /// visits every record and calls its function unless a flag test skips or destroys it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_rno1_Impl(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 0x28u;
        c.A0 = 0u;
        // The 32 halfwords start at 0x801B80A0. Each nonzero one drops by one (0xFFFF is added and
        // the result truncated to 16 bits), and zero ones stay zero, so none wraps.
        c.A2 = 0x801C0000u;
        c.A2 = c.A2 - 0x7F60u;
        c.A1 = 0xFFFFu;
        memory.WriteU32(c.SP + 0x20u, c.RA);
        memory.WriteU32(c.SP + 0x1Cu, c.S1);
        memory.WriteU32(c.SP + 0x18u, c.S0);
        c.V0 = c.A0 << 16;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The index is kept as a signed 16-bit value; shifting it left 16 and then
            // arithmetically right 15 yields index*2, the byte offset.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = memory.ReadU16(c.V1);
            if (c.V0 != 0u)
            {
                c.V0 = memory.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                memory.WriteU16(c.V1, (ushort)c.V0);
            }
            c.V0 = c.A0 + 1u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        c.V1 = 0x80090000u;
        c.V1 = c.V1 + 0x7410u;
        // The word at 0x80097410 counts down. When nonzero it is decremented and stored, and on
        // reaching zero the function at the address held in 0x8003C7B4 is called with A0 = the
        // word at 0x80097414. A zero word is not written back, so it never wraps.
        c.V0 = memory.ReadU32(c.V1);
        if (c.V0 == 0u)
        {
            c.V0 = c.V0 - 1u;
        }
        else
        {
            c.V0 = c.V0 - 1u;
            memory.WriteU32(c.V1, c.V0);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80090000u;
                c.A0 = memory.ReadU32(c.A0 + 0x7414u);
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x801A9D70u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // S1 walks the records from 0x800762D8 while below 0x8007EFD8, 0xBC bytes each, which
        // gives 192 records. S0 = S1 + 0x48, so S0-0x20 is the function address at +0x28, S0-0x1C
        // the step at +0x2C, S0-0x14 the flags word at +0x34, and S0-0x46 and S0-0x42 are the
        // halfwords at +0x02 and +0x06.
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 0x62D8u;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 - 0x1028u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        c.S0 = c.S1 + 0x48u;
        if (c.V0 != 0u)
        {
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A record whose function address at +0x28 is zero is skipped outright.
                c.V0 = memory.ReadU32(c.S0 - 0x20u);
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU16(c.S0 - 0x1Cu);
                    bool run = true;
                    // Step 0 bypasses every flag test, so a new record always gets its first call.
                    if (c.V0 != 0u)
                    {
                        c.A1 = memory.ReadU32(c.S0 - 0x14u);
                        bool destroy;
                        // With the sign bit of the flags clear, no bounds test applies; V0 =
                        // 0x02000000 prepares the next flag test.
                        if ((int)c.A1 >= 0)
                        {
                            c.V0 = 0x02000000u;
                            destroy = false;
                        }
                        else
                        {
                            c.V0 = 0x40000000u;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = memory.ReadU16(c.S0 - 0x46u);
                            c.V1 = memory.ReadU16(c.S0 - 0x42u);
                            // With flag 0x40000000 set, the record survives only while +0x02 lies
                            // in -0x40..0x140 and +0x06 in -0x40..0x120, as signed halfwords.
                            // Adding 0x40 and comparing unsigned turns each two-sided range into
                            // one compare: 0xFFC0 becomes 0 and passes, while 0xFFBF becomes
                            // 0xFFFF and fails.
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.A0 + 0x40u;
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = (uint)(c.V0 < 0x181u ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.V1 + 0x40u;
                                    destroy = true;
                                }
                                else
                                {
                                    c.V0 = c.V1 + 0x40u;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    c.V0 = (uint)(c.V0 < 0x161u ? 1 : 0);
                                    destroy = c.V0 == 0u;
                                    c.V0 = 0x02000000u;
                                }
                            }
                            else
                            {
                                // Without flag 0x40000000 the margin is 0x80: +0x02 must lie in
                                // -0x80..0x180 and +0x06 in -0x80..0x160, or the record is
                                // destroyed.
                                c.V0 = c.A0 + 0x80u;
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = (uint)(c.V0 < 0x201u ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.V1 + 0x80u;
                                    destroy = true;
                                }
                                else
                                {
                                    c.V0 = c.V1 + 0x80u;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    c.V0 = (uint)(c.V0 < 0x1E1u ? 1 : 0);
                                    destroy = c.V0 == 0u;
                                    c.V0 = 0x02000000u;
                                }
                            }
                        }
                        if (!destroy)
                        {
                            // Flag 0x02000000 adds one more destroy test. The signed 16-bit sum of
                            // +0x06 and the halfword at 0x80073092 must not exceed (halfword at
                            // 0x800730A8 << 8) + 0x80, also taken as signed. If 0x800730A8 holds
                            // 2, the limit is 0x280.
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 != 0u)
                            {
                                c.V0 = memory.ReadU16(c.S0 - 0x42u);
                                c.A0 = 0x80070000u;
                                c.A0 = memory.ReadU16(c.A0 + 0x3092u);
                                c.V1 = 0x80070000u;
                                c.V1 = memory.ReadU16(c.V1 + 0x30A8u);
                                c.V0 = c.V0 + c.A0;
                                c.V1 = c.V1 << 8;
                                c.V1 = c.V1 + 0x80u;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V1 = c.V1 << 16;
                                c.V1 = (uint)((int)c.V1 >> 16);
                                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                destroy = c.V1 != 0u;
                            }
                            // V0 keeps the low four flag bits for the countdown test below.
                            c.V0 = c.A1 & 0xFu;
                        }
                        if (destroy)
                        {
                            // DestroyEntity_rno1 gets the record in A0, and the record's function
                            // is not called this frame.
                            c.A0 = c.S1;
                            c.RA = 0x801A9E70u;
                            DestroyEntity_rno1(c, m);
                            run = false;
                        }
                        else
                        {
                            c.V1 = c.A1 & 1u;
                            // When the low flag nibble is nonzero, +0x16 is loaded from the table
                            // at 0x80180E0C at index (+0x49 * 2 + flag bit 0), and the flags word
                            // is decremented. Each decrement flips bit 0, so successive frames
                            // alternate between the two entries for that +0x49 value; for +0x49 =
                            // 2 these are entries 4 and 5.
                            if (c.V0 != 0u)
                            {
                                c.V0 = memory.ReadU8(c.S0 + 1u);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = memory.ReadU32(c.S0 - 0x14u);
                                c.At = 0x80180000u;
                                c.At = c.At + c.V0;
                                c.V0 = memory.ReadU16(c.At + 0xE0Cu);
                                c.V1 = c.V1 - 1u;
                                memory.WriteU32(c.S0 - 0x14u, c.V1);
                                c.V1 = c.V1 & 0xFu;
                                memory.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                                // When the nibble reaches zero, +0x16 takes the value held at
                                // +0x6A and +0x6A is cleared. Because the nibble was nonzero, the
                                // decrement never borrows into higher flag bits.
                                if (c.V1 == 0u)
                                {
                                    c.V0 = memory.ReadU16(c.S0 + 0x22u);
                                    memory.WriteU16(c.S0 + 0x22u, (ushort)0);
                                    memory.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                                }
                            }
                            // With 0x20000000 set and 0x10000000 clear, a record outside the
                            // narrow -0x40 window is skipped for this frame but not destroyed; in
                            // every other combination this check is not made.
                            c.V0 = 0x20000000u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 0x10000000u;
                            }
                            else
                            {
                                c.V0 = 0x10000000u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = memory.ReadU16(c.S0 - 0x46u);
                                    c.V0 = c.V0 + 0x40u;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    c.V0 = (uint)(c.V0 < 0x181u ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        run = false;
                                    }
                                    else
                                    {
                                        c.V0 = memory.ReadU16(c.S0 - 0x42u);
                                        c.V0 = c.V0 + 0x40u;
                                        c.V0 = c.V0 & 0xFFFFu;
                                        c.V0 = (uint)(c.V0 < 0x161u ? 1 : 0);
                                        run = c.V0 != 0u;
                                    }
                                }
                            }
                            if (run)
                            {
                                // The signed halfword at +0x58 acts as a delay. While it is
                                // nonzero it is decremented, and the call is skipped unless flag
                                // 0x100000 is set. A value of 1 becomes 0 and still skips this
                                // frame; calls resume on the next frame.
                                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x10u);
                                c.V1 = c.V0;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = c.V1 - 1u;
                                    memory.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
                                    c.V0 = 0x100000u;
                                    c.V0 = c.A1 & c.V0;
                                    run = c.V0 != 0u;
                                }
                            }
                            if (run)
                            {
                                c.V0 = 0x80090000u;
                                // When the word at 0x800973FC is nonzero, records with any bit of
                                // 0x2100 still run. Otherwise a record needs flag 0x200, and then
                                // runs only when the low two bits of the word at 0x8003C8C4 are
                                // zero; records with neither are skipped.
                                c.V0 = memory.ReadU32(c.V0 + 0x73FCu);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.A1 & 0x2100u;
                                }
                                else
                                {
                                    c.V0 = c.A1 & 0x2100u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = c.A1 & 0x200u;
                                    }
                                    else
                                    {
                                        c.V0 = c.A1 & 0x200u;
                                        if (c.V0 == 0u)
                                        {
                                            run = false;
                                        }
                                        else
                                        {
                                            c.V0 = 0x80040000u;
                                            c.V0 = memory.ReadU32(c.V0 - 0x373Cu);
                                            c.V0 = c.V0 & 3u;
                                            run = c.V0 == 0u;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (run)
                    {
                        c.V0 = memory.ReadU32(c.S0 - 0x20u);
                        c.At = 0x80070000u;
                        // The record address is stored at 0x8006C3B8 before the call, so the
                        // called function can read the current record there as well as from A0.
                        memory.WriteU32(c.At - 0x3C48u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x801A9F90u;
                        Dispatcher.Call(c, m, c.V0);
                        // After each call returns, the halfword at +0x44 and the byte at +0x48 of
                        // that record are cleared.
                        memory.WriteU16(c.S0 - 4u, (ushort)0);
                        memory.WriteU8(c.S0, (byte)0);
                    }
                }
                c.S1 = c.S1 + 0xBCu;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 - 0x1028u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 0xBCu;
            }
            c.S0 = c.S0 + 0xBCu;
        }
        c.RA = memory.ReadU32(c.SP + 0x20u);
        c.S1 = memory.ReadU32(c.SP + 0x1Cu);
        c.S0 = memory.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x28u;
    }

    /// <summary>
    /// Walks the same 192 records as Update_rno1_Impl with a shorter test. A record with a function
    /// address runs when its step is zero or its flags have bit 0x10000. It keeps the +0x16 table
    /// countdown but has no destroy, bounds, delay or 0x800973FC checks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_UpdateStageEntities(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 0x20u;
        memory.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 0x62D8u;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 - 0x1028u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        memory.WriteU32(c.SP + 0x1Cu, c.RA);
        memory.WriteU32(c.SP + 0x18u, c.S2);
        memory.WriteU32(c.SP + 0x10u, c.S0);
        if (c.V0 != 0u)
        {
            // S2 holds the table base 0x80180E0C for the whole loop.
            c.S2 = 0x80180000u;
            c.S2 = c.S2 + 0xE0Cu;
            c.S0 = c.S1 + 0x48u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU32(c.S0 - 0x20u);
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU16(c.S0 - 0x1Cu);
                    bool run = true;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x10000u;
                    }
                    else
                    {
                        c.V0 = 0x10000u;
                        // Without flag 0x10000, a record past step 0 is neither counted down nor
                        // called.
                        c.V1 = memory.ReadU32(c.S0 - 0x14u);
                        c.V0 = c.V1 & c.V0;
                        run = c.V0 != 0u;
                        c.V0 = c.V1 & 0xFu;
                        if (run && c.V0 != 0u)
                        {
                            c.V0 = memory.ReadU8(c.S0 + 1u);
                            // Bit 0 of the index is read from the halfword at +0x34, not from the
                            // full flags word.
                            c.V1 = memory.ReadU16(c.S0 - 0x14u);
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 & 1u;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S2;
                            c.V1 = memory.ReadU32(c.S0 - 0x14u);
                            c.V0 = memory.ReadU16(c.V0);
                            c.V1 = c.V1 - 1u;
                            memory.WriteU32(c.S0 - 0x14u, c.V1);
                            c.V1 = c.V1 & 0xFu;
                            memory.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                            if (c.V1 == 0u)
                            {
                                c.V0 = memory.ReadU16(c.S0 + 0x22u);
                                memory.WriteU16(c.S0 + 0x22u, (ushort)0);
                                memory.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                            }
                        }
                    }
                    if (run)
                    {
                        c.V0 = memory.ReadU32(c.S0 - 0x20u);
                        c.At = 0x80070000u;
                        // As in Update_rno1_Impl, the current record is stored at 0x8006C3B8
                        // before the call, and +0x44 and +0x48 are cleared after it.
                        memory.WriteU32(c.At - 0x3C48u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x801AA094u;
                        Dispatcher.Call(c, m, c.V0);
                        memory.WriteU16(c.S0 - 4u, (ushort)0);
                        memory.WriteU8(c.S0, (byte)0);
                    }
                }
                c.S1 = c.S1 + 0xBCu;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 - 0x1028u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 0xBCu;
            }
            c.S0 = c.S0 + 0xBCu;
        }
        c.RA = memory.ReadU32(c.SP + 0x1Cu);
        c.S2 = memory.ReadU32(c.SP + 0x18u);
        c.S1 = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }

    /// <summary>
    /// Runs PreHook.Run with WidescreenPatch.HitDetectionWide first and calls
    /// RNO1_HitDetection_Impl only when that returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_HitDetection(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        RNO1_HitDetection_Impl(c, m);
    }
}
