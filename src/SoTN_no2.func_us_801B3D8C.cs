/*
 * Routines that each work on a CPU register context and a memory image, keeping callee-saved
 * registers on a stack frame in memory. Four of them take an entity record in A0 and branch on its
 * 16-bit step field at +0x2C, and func_us_801B41A4 steps an entity reached through a fixed
 * pointer. func_us_801B3D8C lays a chain of linked records out as a grid, and func_us_801B3F30
 * runs a step machine with two countdowns and a table update passed to SoTN_main.LoadClut.
 * func_us_801B4210 can spawn up to five child entities when a looked-up flag turns on, and
 * DrawFacade_no2 fills two linked records from indexed words after a NormalClip test.
 */
namespace Recompiled
{
    public static partial class SoTN_no2
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B3D8C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The direct cast throws InvalidCastException if m is any other IMemory
            // implementation.
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 0x20-byte frame and saves S0, S1, S2 and RA in it; the matching reads at
            // the end restore them, so callers see these registers unchanged.
            c.SP -= 0x20u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x1Cu, c.RA);
            mem.WriteU32(c.SP + 0x18u, c.S2);
            mem.WriteU32(c.SP + 0x14u, c.S1);
            // Field +0x30 picks the starting row offset S1 for the grid below: 0x58 when it is
            // zero, otherwise 0xFFFFFFC0, which is -64 as a signed value; the column base S2 is
            // zero in both cases.
            c.V0 = mem.ReadU16(c.S0 + 0x30u);
            if (c.V0 == 0u)
            {
                c.S2 = 0u;
                c.S1 = 0x58u;
            }
            else
            {
                c.S2 = 0u;
                c.S1 = 0xFFFFFFC0u;
            }
            // The setup runs only while the step field +0x2C is zero; it is raised to 1 before the
            // call, so later calls on the same entity go straight to the epilogue.
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
                c.V1 = mem.ReadU16(c.S0 + 0x30u);
                c.V0 += 1u;
                // Both branches store the incremented step and pass A0 = 4; they differ only in
                // A1, 8 when +0x30 is zero and 0x20 otherwise.
                if (c.V1 == 0u)
                {
                    mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                    c.A0 = 4u;
                    c.V0 = 0x80040000u;
                    // The call target is not fixed: it is whatever word is held at 0x8003C7B8.
                    c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 0x8u;
                }
                else
                {
                    mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                    c.A0 = 4u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 0x20u;
                }
                c.RA = 0x801B3E10u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits of the result, so a returned 0xFFFF becomes -1 and
                // is caught by the test below.
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                mem.WriteU32(c.S0 + 0x64u, c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x64u);
                c.V0 = 0xFFFFFFFFu;
                // A result of -1 sends the entity to DestroyEntity_no2; any other value is kept at
                // +0x64 and used as an index into 0x34-byte records.
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x4800000u;
                    mem.WriteU32(c.S0 + 0x34u, c.V0);
                    // Computes index * 52 (0x34) with shifts and adds: 2i + i = 3i, times 4 is
                    // 12i, plus i is 13i, times 4 is 52i. For index 2 the record is at 0x80086FEC
                    // + 0x68 = 0x80087054.
                    c.V0 = (uint)((int)c.V1 << 1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.A2 = c.V0 + c.V1;
                    // A2 walks a chain of records linked through the word at +0x0, and A3 counts
                    // them so each record gets its own grid cell; a zero start address skips the
                    // loop.
                    if (c.A2 == 0u)
                    {
                        c.A3 = 0u;
                    }
                    else
                    {
                        c.A3 = 0u;
                        c.T2 = 0x80u;
                        c.T1 = 0xC8u;
                        c.T0 = 0x68u;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // Column = A3 & 7, giving X = S2 + column * 64 and a right edge A1 = X
                            // + 0x48. Example: A3 = 9 is column 1, so X = 64 and A1 = 136.
                            c.V1 = c.A3 & 0x7u;
                            c.V1 = c.V1 << 6;
                            c.V1 = c.S2 + c.V1;
                            c.A1 = c.V1 + 0x48u;
                            // Row = A3 >> 3, multiplied by 100 as ((3r * 8) + r) * 4 and added to
                            // S1, so each row holds eight cells. With S1 = 0x58 and A3 = 9 the Y
                            // value is 88 + 100 = 188.
                            c.A0 = (uint)((int)c.A3 >> 3);
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 3;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.S1 + c.V0;
                            // The 16-bit pairs at +0x8, +0x14, +0x20 and +0x2C end up as (X, Y),
                            // (X + 0x48, Y), (X, Y + 0x6C) and (X + 0x48, Y + 0x6C), the corners
                            // of a 0x48 by 0x6C box.
                            mem.WriteU16(c.A2 + 0x20u, (ushort)(c.V1 & 0xFFFFu));
                            mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V1 & 0xFFFFu));
                            mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V0 & 0xFFFFu));
                            // Y is read back as an unsigned halfword, so with S1 = -64 it is
                            // 0xFFC0; adding 0x6C gives 0x1002C, which the 16-bit stores truncate
                            // to 0x2C.
                            c.V1 = mem.ReadU16(c.A2 + 0xAu);
                            mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
                            c.V0 = 0xFu;
                            mem.WriteU16(c.A2 + 0x1Au, (ushort)(c.V0 & 0xFFFFu));
                            c.V0 = 0x36u;
                            mem.WriteU16(c.A2 + 0xEu, (ushort)(c.V0 & 0xFFFFu));
                            c.V0 = 0x10u;
                            mem.WriteU16(c.A2 + 0x2Cu, (ushort)(c.A1 & 0xFFFFu));
                            mem.WriteU16(c.A2 + 0x14u, (ushort)(c.A1 & 0xFFFFu));
                            // The byte pairs at +0xC, +0x18, +0x24 and +0x30 receive (0x80, 0),
                            // (0xC8, 0), (0x80, 0x68) and (0xC8, 0x68), in the same corner order
                            // as the coordinates.
                            mem.WriteU8(c.A2 + 0xCu, (byte)(c.T2 & 0xFFu));
                            mem.WriteU8(c.A2 + 0xDu, 0x0);
                            mem.WriteU8(c.A2 + 0x18u, (byte)(c.T1 & 0xFFu));
                            mem.WriteU8(c.A2 + 0x19u, 0x0);
                            mem.WriteU8(c.A2 + 0x24u, (byte)(c.T2 & 0xFFu));
                            mem.WriteU8(c.A2 + 0x25u, (byte)(c.T0 & 0xFFu));
                            mem.WriteU8(c.A2 + 0x30u, (byte)(c.T1 & 0xFFu));
                            mem.WriteU8(c.A2 + 0x31u, (byte)(c.T0 & 0xFFu));
                            mem.WriteU16(c.A2 + 0x26u, (ushort)(c.V0 & 0xFFFFu));
                            mem.WriteU16(c.A2 + 0x32u, (ushort)(0x0u & 0xFFFFu));
                            c.V1 = (uint)(c.V1 + 0x6Cu);
                            mem.WriteU16(c.A2 + 0x22u, (ushort)(c.V1 & 0xFFFFu));
                            mem.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V1 & 0xFFFFu));
                            // Follows the link word; a zero link ends the chain.
                            c.A2 = mem.ReadU32(c.A2 + 0x0u);
                            if (c.A2 == 0u)
                            {
                                break;
                            }
                            c.A3 = c.A3 + 1u;
                        }
                        c.A3 = c.A3 + 1u;
                    }
                }
                else
                {
                    c.V0 = 0x4800000u;
                    c.A0 = c.S0;
                    c.RA = 0x801B3E34u;
                    DestroyEntity_no2(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x20;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B3F30(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Saves S0 and RA in a 0x18-byte frame; S0 holds the entity pointer from A0 for the
            // whole routine.
            c.SP -= 0x18u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14u, c.RA);
            // Step 1 waits for a trigger, step 0 runs setup, step 2 updates a table every 16
            // calls, and any other step runs only the shared counter code at the end.
            c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                c.V0 = 0x80070000u;
                // Step 1 advances to step 2 only when the signed halfword at 0x80073092 is at
                // least 0x304 and the 16-bit distance between this entity's +0x2 and the halfword
                // at 0x800733DA is under 0x80.
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x3092u);
                c.V0 = ((int)c.V0 < 0x304) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x2u);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16(c.V1 + 0x33DAu);
                    c.V0 = c.V0 - c.V1;
                    // The difference is sign-extended to 16 bits before taking the absolute value,
                    // so wraparound is handled: 0x0010 - 0xFFF0 gives 0x20, not a large number.
                    c.V0 = (uint)((int)c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = (uint)((int)c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 0x80) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
                        c.V0 = c.V0 + 0x1u;
                        mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                    }
                }
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        // Step 0 passes the table at 0x80180874 to InitializeEntity_no2, then
                        // seeds the two countdowns used later (+0x7C = 2, +0x80 = 0x10). This
                        // branch does not write +0x2C itself.
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x874u;
                        c.RA = 0x801B3F8Cu;
                        InitializeEntity_no2(c, m);
                        // 0xFFFF8002 is truncated to 0x8002 by the halfword store.
                        c.V0 = 0xFFFF8002u;
                        mem.WriteU16(c.S0 + 0x54u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 0x3u;
                        mem.WriteU16(c.S0 + 0x56u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 0x2u;
                        mem.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 0x10u;
                        mem.WriteU16(c.S0 + 0x80u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 0x80u;
                        mem.WriteU16(c.S0 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 0x70u;
                        mem.WriteU8(c.S0 + 0x18u, (byte)(c.V0 & 0xFFu));
                    }
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        // Countdown +0x80 drops by one on each step-2 call. The table update runs
                        // only when its low 16 bits reach zero, after which it is reset to 0x10,
                        // so the update happens once every 16 calls.
                        c.V0 = mem.ReadU16(c.S0 + 0x80u);
                        c.V0 = c.V0 - 0x1u;
                        mem.WriteU16(c.S0 + 0x80u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = (uint)((int)c.V0 << 16);
                        if (c.V0 != 0u)
                        {
                            c.T1 = 0u;
                        }
                        else
                        {
                            c.T1 = 0u;
                            // T2 is a halfword table at 0x8006D3CC; T0 walks seven words at
                            // 0x80180B8C, and each word names a block of 16 halfwords in that
                            // table.
                            c.T2 = 0x80070000u;
                            c.T2 = c.T2 - 0x2C34u;
                            c.T0 = 0x80180000u;
                            c.T0 = c.T0 + 0xB8Cu;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU32(c.T0 + 0x0u);
                                c.A2 = 0x1u;
                                // For table word w the block starts at index w * 16; the inner
                                // loop touches indices w*16 + 1 through w*16 + 15 and skips the
                                // first entry of the block.
                                c.A3 = c.V0 << 4;
                                c.V0 = c.A3 + c.A2;
                                while (true)
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = c.V0 << 1;
                                    c.A1 = c.V0 + c.T2;
                                    c.A0 = mem.ReadU16(c.A1 + 0x0u);
                                    // Adds 1 to the low five bits of each halfword, clamping at
                                    // 0x1F, and keeps the upper bits through mask 0xFFE0. Example:
                                    // 0x7C1E becomes 0x7C1F, and 0x7C1F stays 0x7C1F.
                                    c.V0 = c.A0 & 0x1Fu;
                                    c.V1 = c.V0 + 0x1u;
                                    c.V0 = (c.V1 < 0x20u) ? 1u : 0u;
                                    if (c.V0 != 0u)
                                    {
                                        c.A2 = c.A2 + 0x1u;
                                    }
                                    else
                                    {
                                        c.A2 = c.A2 + 0x1u;
                                        c.V1 = 0x1Fu;
                                    }
                                    c.V0 = c.A0 & 0xFFE0u;
                                    c.V0 = c.V1 + c.V0;
                                    mem.WriteU16(c.A1 + 0x0u, (ushort)(c.V0 & 0xFFFFu));
                                    c.V0 = ((int)c.A2 < 0x10) ? 1u : 0u;
                                    if (c.V0 == 0u)
                                    {
                                        break;
                                    }
                                    c.V0 = c.A3 + c.A2;
                                }
                                c.V0 = c.A3 + c.A2;
                                c.T1 = c.T1 + 0x1u;
                                c.V0 = ((int)c.T1 < 0x7) ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.T0 = c.T0 + 0x4u;
                            }
                            c.T0 = c.T0 + 0x4u;
                            // The whole modified table is passed to SoTN_main.LoadClut with A1 =
                            // 0x200 and A2 = 0xF4.
                            c.A0 = 0x80070000u;
                            c.A0 = c.A0 - 0x2C34u;
                            c.A1 = 0x200u;
                            c.A2 = 0xF4u;
                            c.RA = 0x801B40C8u;
                            SoTN_main.LoadClut(c, m);
                            c.V0 = 0x10u;
                            mem.WriteU16(c.S0 + 0x80u, (ushort)(c.V0 & 0xFFFFu));
                        }
                    }
                }
            }
            // Shared tail, run on every call whatever the step. +0x7C counts down, and each time
            // its low 16 bits reach zero it is reloaded with 2 and +0x7E advances by one.
            c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
            c.V0 = c.V0 - 0x1u;
            mem.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = (uint)((int)c.V0 << 16);
            if (c.V0 != 0u)
            {
                c.V1 = 0x2u;
            }
            else
            {
                c.V1 = 0x2u;
                c.V0 = mem.ReadU16(c.S0 + 0x7Eu);
                mem.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V1 & 0xFFFFu));
                c.V0 = c.V0 + 0x1u;
                mem.WriteU16(c.S0 + 0x7Eu, (ushort)(c.V0 & 0xFFFFu));
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7Eu);
            c.V0 = ((int)c.V0 < 0x7) ? 1u : 0u;
            // Once +0x7E reaches 7 it wraps to 0, so in steady state it cycles 0 through 6 and
            // changes every second call.
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S0 + 0x7Eu, (ushort)(0x0u & 0xFFFFu));
            }
            // +0x7E indexes the halfword table at 0x80180B7C, and the chosen entry is written to
            // +0x16. Example: index 3 reads 0x80180B82.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7Eu);
            c.V0 = (uint)((int)c.V0 << 1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 0xB7Cu);
            mem.WriteU16(c.S0 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x18;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B4148(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 0x18u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14u, c.RA);
            // Only a zero step field runs setup. It passes the table at 0x80180874 to
            // InitializeEntity_no2, then sets +0x54 = 0x8002, +0x56 = 1 and +0x24 = 0xA0. A
            // nonzero step returns without changes.
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x874u;
                c.RA = 0x801B4178u;
                InitializeEntity_no2(c, m);
                c.V0 = 0xFFFF8002u;
                mem.WriteU16(c.S0 + 0x54u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0x1u;
                mem.WriteU16(c.S0 + 0x56u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0xA0u;
                mem.WriteU16(c.S0 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x18;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B41A4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Loads an entity pointer from 0x8006C3B8 and raises that entity's +0x2C field from 0
            // to 1; a nonzero field is left alone.
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = mem.ReadU16(c.V1 + 0x2Cu);
            if (c.V0 != 0u)
            {
                c.A0 = 0x20u;
            }
            else
            {
                c.A0 = 0x20u;
                c.V0 = mem.ReadU16(c.V1 + 0x2Cu);
                c.V0 = c.V0 + 0x1u;
                mem.WriteU16(c.V1 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
            }
            // The same three bytes, 0x20, 0x18 and 0x28, are written to 0x8003CB25 through
            // 0x8003CB27 and to 0x80054319 through 0x8005431B on every call, whatever the step
            // field holds.
            c.V1 = 0x18u;
            c.V0 = 0x28u;
            c.At = 0x80040000u;
            mem.WriteU8(c.At - 0x34DBu, (byte)(c.A0 & 0xFFu));
            c.At = 0x80040000u;
            mem.WriteU8(c.At - 0x34DAu, (byte)(c.V1 & 0xFFu));
            c.At = 0x80040000u;
            mem.WriteU8(c.At - 0x34D9u, (byte)(c.V0 & 0xFFu));
            c.At = 0x80050000u;
            mem.WriteU8(c.At + 0x4319u, (byte)(c.A0 & 0xFFu));
            c.At = 0x80050000u;
            mem.WriteU8(c.At + 0x431Au, (byte)(c.V1 & 0xFFu));
            c.At = 0x80050000u;
            mem.WriteU8(c.At + 0x431Bu, (byte)(c.V0 & 0xFFu));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B4210(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Saves S0 through S4 and RA in a 0x28-byte frame; S1 keeps the entity pointer across
            // the calls below.
            c.SP -= 0x28u;
            mem.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x24u, c.RA);
            mem.WriteU32(c.SP + 0x20u, c.S4);
            mem.WriteU32(c.SP + 0x1Cu, c.S3);
            mem.WriteU32(c.SP + 0x18u, c.S2);
            mem.WriteU32(c.SP + 0x10u, c.S0);
            // Looks up a flag: the halfword at 0x800733FE + 0xBC * (field +0x30 + 0x40), with the
            // multiply built as ((3v * 16) - v) * 4 = 188v. For +0x30 = 0 it reads 0x800733FE +
            // 0x2F00 = 0x800762FE.
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            c.A0 = 0x1u;
            c.V0 = c.V0 + 0x40u;
            c.V1 = (uint)((int)c.V0 << 1);
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 << 4);
            c.V1 = c.V1 - c.V0;
            c.V1 = (uint)((int)c.V1 << 2);
            c.At = 0x80070000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x33FEu);
            c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
            // S4 becomes 1 unless that halfword equals 1, because value ^ 1 is zero only for 1; it
            // is set on every path.
            c.V0 = c.V0 ^ 0x1u;
            if (c.V1 == 0u)
            {
                c.S4 = (0u < c.V0) ? 1u : 0u;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x874u;
                c.RA = 0x801B428Cu;
                InitializeEntity_no2(c, m);
                c.V0 = 0xFFFF8002u;
                mem.WriteU16(c.S1 + 0x54u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0x80u;
                mem.WriteU16(c.S1 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
            }
            else
            {
                c.S4 = (0u < c.V0) ? 1u : 0u;
                // Step 1 spawns only when +0x7C is zero and S4 is 1. Because +0x7C holds the S4
                // stored by the previous call, this fires on a call where S4 has turned from 0 to
                // 1.
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x7Cu);
                    if (c.V0 == 0u)
                    {
                        if (c.S4 == 0u)
                        {
                            c.S2 = 0u;
                        }
                        else
                        {
                            c.S2 = 0u;
                            c.S3 = 0x80080000u;
                            c.S3 = c.S3 - 0x27A8u;
                            // Clears +0x50 and +0x52 before spawning.
                            mem.WriteU16(c.S1 + 0x52u, (ushort)(0x0u & 0xFFFFu));
                            mem.WriteU16(c.S1 + 0x50u, (ushort)(0x0u & 0xFFFFu));
                            c.A0 = c.S3;
                            // Makes exactly five attempts, since S2 rises on both branches and the
                            // loop stops at 5. Each attempt calls 0x801BC39C with A0 = 0x8007D858
                            // and A1 = 0x8007EFD8, and a zero result skips that attempt.
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A1 = c.S3 + 0x1780u;
                                c.RA = 0x801B42D4u;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BC39Cu);
                                c.S0 = c.V0;
                                if (c.S0 == 0u)
                                {
                                    c.S2 = c.S2 + 0x1u;
                                }
                                else
                                {
                                    c.S2 = c.S2 + 0x1u;
                                    c.A0 = 0x6u;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801B42F0u;
                                    // CreateEntityFromEntity_no2 receives A0 = 6, the parent
                                    // entity S1 and the new record S0.
                                    CreateEntityFromEntity_no2(c, m);
                                    c.RA = 0x801B42F8u;
                                    // Fields +0x2 and +0x6 of the new record are each moved by
                                    // (rand & 0xF) - 8, a value from -8 to +7, and +0x30 is set to
                                    // 0x10. Example: low bits 3 move +0x2 by -5.
                                    SoTN_main.rand(c, m);
                                    c.V1 = mem.ReadU16(c.S0 + 0x2u);
                                    c.V0 = c.V0 & 0xFu;
                                    c.V1 = c.V1 - 0x8u;
                                    c.V1 = c.V1 + c.V0;
                                    mem.WriteU16(c.S0 + 0x2u, (ushort)(c.V1 & 0xFFFFu));
                                    c.RA = 0x801B4310u;
                                    SoTN_main.rand(c, m);
                                    c.V1 = 0x10u;
                                    c.A0 = mem.ReadU16(c.S0 + 0x6u);
                                    c.V0 = c.V0 & 0xFu;
                                    mem.WriteU16(c.S0 + 0x30u, (ushort)(c.V1 & 0xFFFFu));
                                    c.A0 = c.A0 - 0x8u;
                                    c.A0 = c.A0 + c.V0;
                                    mem.WriteU16(c.S0 + 0x6u, (ushort)(c.A0 & 0xFFFFu));
                                }
                                c.V0 = ((int)c.S2 < 5) ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.A0 = c.S3;
                            }
                            c.A0 = c.S3;
                        }
                    }
                }
            }
            // On every call, whatever the step, 0x801BBC5C is called with the entity in A1, and A0
            // is 0x80180BB4 when S4 is 1 or 0x80180BA8 when it is 0.
            if (c.S4 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xBA8u;
            }
            else
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xBB4u;
            }
            c.A1 = c.S1;
            c.RA = 0x801B4360u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBC5Cu);
            // Stores this call's S4 in +0x7C, where step 1 reads it back as the previous state.
            mem.WriteU16(c.S1 + 0x7Cu, (ushort)(c.S4 & 0xFFFFu));
            c.RA = mem.ReadU32(c.SP + 0x24u);
            c.S4 = mem.ReadU32(c.SP + 0x20u);
            c.S3 = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x28;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawFacade_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // A0 (S0) is the first of two linked output records, A1 (S1) a list of five byte
            // indices, and A2 (S5) a parameter block with a halfword at +0 and a byte at +2.
            c.SP -= 0x30u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 0x24u, c.S5);
            c.S5 = c.A2;
            mem.WriteU32(c.SP + 0x18u, c.S2);
            // Each index byte is scaled by 4 into a table of words at 0x1F800000, and the first
            // three words are passed to SoTN_main.NormalClip.
            c.S2 = 0x1F800000u;
            mem.WriteU32(c.SP + 0x2Cu, c.RA);
            mem.WriteU32(c.SP + 0x28u, c.S6);
            mem.WriteU32(c.SP + 0x20u, c.S4);
            mem.WriteU32(c.SP + 0x1Cu, c.S3);
            c.V0 = mem.ReadU8(c.S1 + 0x0u);
            c.A1 = mem.ReadU8(c.S1 + 0x1u);
            c.V1 = mem.ReadU8(c.S1 + 0x2u);
            c.V0 = (uint)((int)c.V0 << 2);
            c.V0 = c.V0 + c.S2;
            c.A1 = (uint)((int)c.A1 << 2);
            c.A1 = c.A1 + c.S2;
            c.V1 = (uint)((int)c.V1 << 2);
            c.V1 = c.V1 + c.S2;
            c.S4 = mem.ReadU32(c.V0 + 0x0u);
            c.S3 = mem.ReadU32(c.A1 + 0x0u);
            c.S6 = mem.ReadU32(c.V1 + 0x0u);
            c.A0 = c.S4;
            c.A1 = c.S3;
            c.A2 = c.S6;
            c.RA = 0x801B43FCu;
            SoTN_main.NormalClip(c, m);
            // When NormalClip returns zero or a negative value, nothing is written and both
            // records keep their old contents.
            if ((int)c.V0 <= 0)
            {
                c.A1 = 0xFu;
                c.V0 = c.S0;
            }
            else
            {
                c.A1 = 0xFu;
                c.V1 = mem.ReadU8(c.S1 + 0x3u);
                c.V0 = mem.ReadU8(c.S1 + 0x4u);
                c.V1 = (uint)((int)c.V1 << 2);
                c.V1 = c.V1 + c.S2;
                c.V0 = (uint)((int)c.V0 << 2);
                c.V0 = c.V0 + c.S2;
                // The fourth and fifth indexed words are held in A0 and T0 for the slots filled
                // below.
                c.A0 = mem.ReadU32(c.V1 + 0x0u);
                c.T0 = mem.ReadU32(c.V0 + 0x0u);
                c.A3 = 0x6u;
                // In the first record, the three tested words go to +0x8, +0x14 and +0x20 and the
                // fourth to +0x2C. It also gets +0x1A = 0xF, +0x32 = 6, +0xE = the parameter
                // halfword, and fixed byte pairs at +0xC, +0x18, +0x24 and +0x30.
                mem.WriteU16(c.S0 + 0x1Au, (ushort)(c.A1 & 0xFFFFu));
                c.V1 = mem.ReadU16(c.S5 + 0x0u);
                c.V0 = 0x4u;
                mem.WriteU8(c.S0 + 0x24u, (byte)(c.V0 & 0xFFu));
                mem.WriteU8(c.S0 + 0xCu, (byte)(c.V0 & 0xFFu));
                c.V0 = 0x7Cu;
                mem.WriteU8(c.S0 + 0x30u, (byte)(c.V0 & 0xFFu));
                mem.WriteU8(c.S0 + 0x18u, (byte)(c.V0 & 0xFFu));
                c.V0 = 0x3u;
                mem.WriteU8(c.S0 + 0x19u, (byte)(c.V0 & 0xFFu));
                mem.WriteU8(c.S0 + 0xDu, (byte)(c.V0 & 0xFFu));
                c.V0 = 0x9Eu;
                mem.WriteU8(c.S0 + 0x31u, (byte)(c.V0 & 0xFFu));
                mem.WriteU8(c.S0 + 0x25u, (byte)(c.V0 & 0xFFu));
                mem.WriteU32(c.S0 + 0x8u, c.S4);
                mem.WriteU32(c.S0 + 0x14u, c.S3);
                mem.WriteU32(c.S0 + 0x20u, c.S6);
                mem.WriteU16(c.S0 + 0x32u, (ushort)(c.A3 & 0xFFFFu));
                mem.WriteU16(c.S0 + 0xEu, (ushort)(c.V1 & 0xFFFFu));
                mem.WriteU32(c.S0 + 0x2Cu, c.A0);
                c.V0 = mem.ReadU8(c.S5 + 0x2u);
                // The parameter byte at +2 is stored into bytes +4, +5 and +6, then the whole word
                // at +4, including whatever byte +7 holds, is copied to +0x10, +0x1C and +0x28.
                mem.WriteU8(c.S0 + 0x6u, (byte)(c.V0 & 0xFFu));
                mem.WriteU8(c.S0 + 0x5u, (byte)(c.V0 & 0xFFu));
                mem.WriteU8(c.S0 + 0x4u, (byte)(c.V0 & 0xFFu));
                c.V0 = mem.ReadU32(c.S0 + 0x4u);
                c.V1 = mem.ReadU32(c.S0 + 0x4u);
                c.A0 = mem.ReadU32(c.S0 + 0x4u);
                mem.WriteU32(c.S0 + 0x10u, c.V0);
                mem.WriteU32(c.S0 + 0x1Cu, c.V1);
                mem.WriteU32(c.S0 + 0x28u, c.A0);
                // The second record is reached through the link word at +0x0 of the first.
                c.S0 = mem.ReadU32(c.S0 + 0x0u);
                mem.WriteU16(c.S0 + 0x1Au, (ushort)(c.A1 & 0xFFFFu));
                c.V0 = mem.ReadU16(c.S5 + 0x0u);
                mem.WriteU16(c.S0 + 0xEu, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = mem.ReadU32(c.S0 + 0x0u);
                c.A0 = 0xFEu;
                mem.WriteU8(c.S0 + 0xCu, (byte)(c.A0 & 0xFFu));
                mem.WriteU8(c.S0 + 0x30u, (byte)(c.A0 & 0xFFu));
                // The second record takes the first word at +0x8, the second at +0x2C and the
                // fifth at +0x14, and +0x20 and +0x22 receive the midpoint of the first two words.
                mem.WriteU32(c.S0 + 0x8u, c.S4);
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x8u);
                mem.WriteU32(c.S0 + 0x2Cu, c.S3);
                c.A2 = (uint)(short)mem.ReadU16(c.S0 + 0x2Cu);
                c.A1 = 0xACu;
                mem.WriteU8(c.S0 + 0xDu, (byte)(c.A1 & 0xFFu));
                mem.WriteU8(c.S0 + 0x25u, (byte)(c.A1 & 0xFFu));
                mem.WriteU8(c.S0 + 0x31u, (byte)(c.A1 & 0xFFu));
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x2Eu);
                c.V1 = 0xC2u;
                mem.WriteU8(c.S0 + 0x18u, (byte)(c.V1 & 0xFFu));
                mem.WriteU8(c.S0 + 0x24u, (byte)(c.V1 & 0xFFu));
                c.V1 = 0x6Cu;
                mem.WriteU8(c.S0 + 0x19u, (byte)(c.V1 & 0xFFu));
                mem.WriteU32(c.S0 + 0x14u, c.T0);
                mem.WriteU16(c.S0 + 0x32u, (ushort)(c.A3 & 0xFFFFu));
                // Adds the sign bit before the arithmetic shift so halving rounds toward zero: a
                // sum of -3 gives (-3 + 1) >> 1 = -1 rather than -2. +0x20 averages the low halves
                // at +0x8 and +0x2C, and +0x22 the high halves at +0xA and +0x2E.
                c.A0 = c.A0 + c.A2;
                c.V1 = c.A0 >> 31;
                c.A0 = c.A0 + c.V1;
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0xAu);
                c.A0 = (uint)((int)c.A0 >> 1);
                mem.WriteU16(c.S0 + 0x20u, (ushort)(c.A0 & 0xFFFFu));
                c.V1 = c.V1 + c.A1;
                c.A0 = c.V1 >> 31;
                c.V1 = c.V1 + c.A0;
                c.V1 = (uint)((int)c.V1 >> 1);
                mem.WriteU16(c.S0 + 0x22u, (ushort)(c.V1 & 0xFFFFu));
                // Repeats the byte-and-word copy of the parameter byte used for the first record.
                c.V1 = mem.ReadU8(c.S5 + 0x2u);
                mem.WriteU8(c.S0 + 0x6u, (byte)(c.V1 & 0xFFu));
                mem.WriteU8(c.S0 + 0x5u, (byte)(c.V1 & 0xFFu));
                mem.WriteU8(c.S0 + 0x4u, (byte)(c.V1 & 0xFFu));
                c.V1 = mem.ReadU32(c.S0 + 0x4u);
                c.A0 = mem.ReadU32(c.S0 + 0x4u);
                c.A1 = mem.ReadU32(c.S0 + 0x4u);
                mem.WriteU32(c.S0 + 0x10u, c.V1);
                mem.WriteU32(c.S0 + 0x1Cu, c.A0);
                mem.WriteU32(c.S0 + 0x28u, c.A1);
            }
            c.RA = mem.ReadU32(c.SP + 0x2Cu);
            c.S6 = mem.ReadU32(c.SP + 0x28u);
            c.S5 = mem.ReadU32(c.SP + 0x24u);
            c.S4 = mem.ReadU32(c.SP + 0x20u);
            c.S3 = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP += 0x30;
        }
    }
}
