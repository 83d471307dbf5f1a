/*
 * Runs a per-frame handler for an entity whose record comes in A0, using emulated MIPS registers
 * in CpuContext and game memory in PSMemory. TE5_EntityLesserDemonFireball switches on the
 * entity's u16 at +0x2C. At 0 it initialises the entity, gets an index through a function pointer,
 * links the matching record from a 0x34-stride array at +0x7C, and lays out that head record and
 * the three after it. At 1 it animates, keeps the head's span pinned to the entity, and hands each
 * later record flagged with bit 0x2 at +0x2B to TE5_fireballHelper. func_801D2D98 is a three-state
 * routine for a single record, keyed on its byte at +0x0C, that tints it from a table, spawns a
 * follower below it, and fades it before resetting it. Both methods follow the MIPS convention by
 * hand: they carve a frame off c.SP, save RA and the S registers they use, and restore them before
 * returning.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// S1 holds the entity pointer from A0 for the whole call. Only values 0 and 1 of the u16
        /// at +0x2C do work; any other value just restores registers and returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityLesserDemonFireball(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException.
            var pm = (PSMemory)m;
            // Opens a 0x20-byte frame and saves S0, S1, S2 and RA so the calls below may clobber
            // them; the epilogue reloads them from the same offsets.
            c.SP -= 0x20;
            pm.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            pm.WriteU32(c.SP + 0x1C, c.RA);
            pm.WriteU32(c.SP + 0x18, c.S2);
            pm.WriteU32(c.SP + 0x10, c.S0);
            // V0 is preloaded with 1 so the else-if branch further down can compare the step value
            // against it.
            c.V1 = pm.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x08CC;
                // RA is set to the address just past each call site before the call, as a callee
                // that saves RA would expect.
                c.RA = 0x801D2A1C;
                TE5_InitializeEntity(c, m);
                c.V0 = 0x1;
                pm.WriteU8(c.S1 + 0x19, (byte)c.V0);
                c.V0 = 0x180;
                c.V1 = 0x80000000;
                pm.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                c.V0 = pm.ReadU32(c.S1 + 0x34);
                c.A0 = pm.ReadU16(c.S1 + 0x14);
                // Sets bit 31 of the flags word at +0x34 while keeping its other bits.
                c.V0 = c.V0 | c.V1;
                pm.WriteU32(c.S1 + 0x34, c.V0);
                // The u16 at +0x14 picks the signed value stored at +0x08: 0xFFFB0000 (-0x50000)
                // when it is zero, 0x50000 otherwise.
                if (c.A0 == 0)
                {
                    c.V0 = 0xFFFB0000;
                }
                else
                {
                    c.V0 = 0x50000;
                }
                pm.WriteU32(c.S1 + 0x08, c.V0);
                // Calls through the function pointer stored at 0x8003C6B4 (0x80040000 - 0x394C)
                // with A0 = 2 and A1 = 0x3C; the result comes back in V0.
                c.A0 = 0x2;
                c.V0 = 0x80040000;
                c.V0 = pm.ReadU32(c.V0 - 0x394C);
                c.A1 = 0x3C;
                c.RA = 0x801D2A6C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1 and selects the
                // branch that skips record setup.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0)
                {
                    // On -1 the entity is handed to the routine at 0x801C16F0 and no records are
                    // linked.
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 0x801D2AE8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
                }
                else
                {
                    // Multiplies the index by 0x34: ((i*3)*4 + i)*4 = 52*i. For i = 2 that is
                    // 0x68, giving a record at 0x80086B04.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6A9C;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = pm.ReadU32(c.S1 + 0x34);
                    c.V1 = 0x800000;
                    // The entity keeps both the index (+0x64) and the record pointer (+0x7C); bit
                    // 0x800000 is also set in +0x34.
                    pm.WriteU32(c.S1 + 0x64, c.A0);
                    pm.WriteU32(c.S1 + 0x7C, c.S0);
                    c.V0 = c.V0 | c.V1;
                    pm.WriteU32(c.S1 + 0x34, c.V0);
                    // Walks the chain from the chosen record, following the u32 next pointer at
                    // offset 0 until it is null, and resets each record: +0x2B and +0x0C to 0 and
                    // u16 +0x32 to 8. The head's +0x2B is cleared before the loop, each later
                    // one's at the end of the previous pass.
                    if (c.S0 != 0)
                    {
                        c.V0 = 0x8;
                        pm.WriteU8(c.S0 + 0x2B, 0);
                        while (true)
                        {
                            // Lets the runtime service interrupts on every pass of the loop.
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            pm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            pm.WriteU8(c.S0 + 0x0C, 0);
                            c.S0 = pm.ReadU32(c.S0);
                            if (c.S0 == 0)
                            {
                                break;
                            }
                            pm.WriteU8(c.S0 + 0x2B, 0);
                        }
                    }

                    // Reloads the head from +0x7C, since S0 is null after the walk, and fills it
                    // in.
                    c.S0 = pm.ReadU32(c.S1 + 0x7C);
                    c.V0 = 0x4;
                    pm.WriteU8(c.S0 + 0x2B, (byte)c.V0);
                    pm.WriteU8(c.S0 + 0x07, (byte)c.V0);
                    c.V0 = 0x1A;
                    pm.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                    c.V0 = 0x169;
                    pm.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
                    c.V0 = 0xE0;
                    pm.WriteU8(c.S0 + 0x24, (byte)c.V0);
                    pm.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                    c.V0 = 0xFF;
                    pm.WriteU8(c.S0 + 0x30, (byte)c.V0);
                    pm.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    c.V0 = 0x40;
                    pm.WriteU8(c.S0 + 0x19, (byte)c.V0);
                    pm.WriteU8(c.S0 + 0x0D, (byte)c.V0);
                    c.V0 = 0x5F;
                    pm.WriteU8(c.S0 + 0x31, (byte)c.V0);
                    pm.WriteU8(c.S0 + 0x25, (byte)c.V0);
                    // The head copies the entity's u16 at +0x02 (x) into +0x08 and spans 0x10
                    // either side: +0x20 = x - 0x10, +0x14 = x + 0x10. For x = 0x80 that gives
                    // 0x70 and 0x90.
                    c.V0 = pm.ReadU16(c.S1 + 0x02);
                    pm.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                    // +0x2C is read from offset +0x08 of whatever S2 holds on entry; this method
                    // never assigns S2.
                    c.V0 = pm.ReadU16(c.S2 + 0x08);
                    c.V1 = pm.ReadU16(c.S0 + 0x08);
                    pm.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 0x08);
                    c.V1 = c.V1 - 0x10;
                    pm.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                    c.V0 = c.V0 + 0x10;
                    pm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    // Vertical layout from the entity's u16 at +0x06 (y): +0x16 and +0x22 = y,
                    // +0x0A = y + 0x0E, +0x2E = y - 0x0E. The bytes at +0x04 to +0x06, +0x28 to
                    // +0x2A and +0x29 all get 0x60.
                    c.V0 = pm.ReadU16(c.S1 + 0x06);
                    c.A0 = 0x60;
                    pm.WriteU8(c.S0 + 0x06, (byte)c.A0);
                    pm.WriteU8(c.S0 + 0x05, (byte)c.A0);
                    pm.WriteU8(c.S0 + 0x04, (byte)c.A0);
                    pm.WriteU8(c.S0 + 0x2A, (byte)c.A0);
                    pm.WriteU8(c.S0 + 0x29, (byte)c.A0);
                    pm.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    pm.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 0x16);
                    c.V1 = pm.ReadU16(c.S0 + 0x16);
                    c.V0 = c.V0 + 0x0E;
                    c.V1 = c.V1 - 0x0E;
                    pm.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
                    pm.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
                    pm.WriteU8(c.S0 + 0x28, (byte)c.A0);
                    // The entity's +0x14 decides which byte triple gets 0x10 and which gets 0xC0:
                    // when it is zero, +0x10 to +0x12 = 0x10 and +0x1C to +0x1E = 0xC0; otherwise
                    // the reverse.
                    c.V0 = pm.ReadU16(c.S1 + 0x14);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x10;
                        pm.WriteU8(c.S0 + 0x12, (byte)c.V0);
                        pm.WriteU8(c.S0 + 0x11, (byte)c.V0);
                        pm.WriteU8(c.S0 + 0x10, (byte)c.V0);
                        c.V0 = 0xC0;
                    }
                    else
                    {
                        c.V0 = 0xC0;
                        pm.WriteU8(c.S0 + 0x12, (byte)c.V0);
                        pm.WriteU8(c.S0 + 0x11, (byte)c.V0);
                        pm.WriteU8(c.S0 + 0x10, (byte)c.V0);
                        c.V0 = 0x10;
                    }
                    pm.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                    pm.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                    pm.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                    // Loop setup: A0 counts 0 to 2, and A3 = 0x800, A2 = 2 and A1 = 3 are written
                    // into each following record. The head also gets +0x32 = 0x37 and +0x26 = the
                    // entity's u16 +0x24 plus 4.
                    c.A0 = 0x0;
                    c.A3 = 0x800;
                    c.A2 = 0x2;
                    c.V0 = pm.ReadU16(c.S1 + 0x24);
                    c.V1 = 0x37;
                    pm.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                    c.V0 = c.V0 + 0x4;
                    pm.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                    c.S0 = pm.ReadU32(c.S1 + 0x7C);
                    c.A1 = 0x3;
                    // Starts at the record after the head. The do-while runs exactly three times
                    // and follows next pointers without a null check, so the chain must hold at
                    // least four records.
                    c.S0 = pm.ReadU32(c.S0);
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = pm.ReadU16(c.S1 + 0x14);
                        // +0x2C gets 0 when the entity's +0x14 is nonzero and 0x800 when it is
                        // zero.
                        if (c.V0 != 0)
                        {
                            pm.WriteU16(c.S0 + 0x2C, 0);
                        }
                        else
                        {
                            pm.WriteU16(c.S0 + 0x2C, (ushort)c.A3);
                        }
                        pm.WriteU16(c.S0 + 0x2E, 0);
                        c.V0 = pm.ReadU16(c.S1 + 0x14);
                        // Both x fields (+0x14 and +0x08) sit 0x0F from the entity's x: x - 0x0F
                        // when +0x14 is nonzero, x + 0x0F otherwise.
                        if (c.V0 != 0)
                        {
                            c.V0 = pm.ReadU16(c.S1 + 0x02);
                            c.V0 = c.V0 - 0x0F;
                        }
                        else
                        {
                            c.V0 = pm.ReadU16(c.S1 + 0x02);
                            c.V0 = c.V0 + 0x0F;
                        }
                        pm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                        pm.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                        // V1 = 2*i is taken before A0 increments, so the y fields +0x16 and +0x0A
                        // become y + 2*i - 2. The three records get y - 2, y and y + 2.
                        c.V1 = c.A0 << 1;
                        c.V0 = pm.ReadU16(c.S1 + 0x06);
                        c.A0 = c.A0 + 0x1;
                        // Marks the record with +0x2B = 2, which is the bit 0x2 the step-1 loop
                        // tests, plus +0x24 = 3 and +0x0C = 0.
                        pm.WriteU8(c.S0 + 0x2B, (byte)c.A2);
                        pm.WriteU8(c.S0 + 0x24, (byte)c.A1);
                        pm.WriteU8(c.S0 + 0x0C, 0);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 - 0x2;
                        pm.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        pm.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
                        // The loop test uses the incremented counter, so the loop continues while
                        // i + 1 < 3.
                        c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
                        c.S0 = pm.ReadU32(c.S0);
                    } while (c.V0 != 0);
                }
            }
            else if (c.V1 == c.V0)
            {
                // Step 1 animates the entity with the table at 0x80181CC0 and calls func_801C1AA4
                // before touching the records.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1CC0;
                c.A1 = c.S1;
                c.RA = 0x801D2CBC;
                TE5_AnimateEntity(c, m);
                c.RA = 0x801D2CC4;
                func_801C1AA4(c, m);
                c.V0 = pm.ReadU16(c.S1 + 0x14);
                c.S0 = pm.ReadU32(c.S1 + 0x7C);
                // Re-pins the head to the entity's current x each frame, with its width capped.
                // When +0x14 is nonzero, the right edge +0x14 is x + 0x10. The left edge +0x20
                // stays put unless the signed width exceeds 0x80, in which case it becomes x -
                // 0x70. Example: with x = 0x100 and an old left edge of 0x50, the width is 0x110 -
                // 0x50 = 0xC0, so the left edge becomes 0x90.
                if (c.V0 != 0)
                {
                    c.V0 = pm.ReadU16(c.S1 + 0x02);
                    c.V1 = (uint)(short)pm.ReadU16(c.S0 + 0x20);
                    pm.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                    c.A0 = pm.ReadU16(c.S0 + 0x08);
                    pm.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    c.V0 = c.A0 + 0x10;
                    pm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 - 0x70;
                    }
                    else
                    {
                        c.V0 = c.A0 - 0x70;
                        pm.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                    }
                }
                else
                {
                    // In the mirror case, where +0x14 is zero, the left edge is x - 0x10. The
                    // right edge +0x14 is reset to x + 0x70 only when the width would exceed 0x80.
                    c.V0 = pm.ReadU16(c.S1 + 0x02);
                    pm.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                    c.A0 = pm.ReadU16(c.S0 + 0x08);
                    pm.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    c.V0 = (uint)(short)pm.ReadU16(c.S0 + 0x14);
                    c.V1 = c.A0 - 0x10;
                    pm.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 + 0x70;
                    }
                    else
                    {
                        c.V0 = c.A0 + 0x70;
                        pm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    }
                }
                // Visits every record after the head and passes those with bit 0x2 set in +0x2B to
                // TE5_fireballHelper in A0; records whose +0x2B was cleared are skipped.
                c.S0 = pm.ReadU32(c.S0);
                while (c.S0 != 0)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = pm.ReadU8(c.S0 + 0x2B);
                    c.V0 = c.V0 & 0x2;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801D2D6C;
                        TE5_fireballHelper(c, m);
                    }
                    c.S0 = pm.ReadU32(c.S0);
                }
            }
            // The epilogue restores RA and S0 to S2 from the frame and pops it, on every path
            // through the method.
            c.RA = pm.ReadU32(c.SP + 0x1C);
            c.S2 = pm.ReadU32(c.SP + 0x18);
            c.S1 = pm.ReadU32(c.SP + 0x14);
            c.S0 = pm.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// Per-call state machine for one record passed in A0, keyed on its byte +0x0C. State 0
        /// tints the record, state 1 spawns one follower, and state 2 fades the record and resets
        /// it once it passes the top. Values above 2 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D2D98(CpuContext c, IMemory m)
        {
            var pm = (PSMemory)m;
            // A smaller 0x18-byte frame, since only S0 and RA need saving.
            c.SP -= 0x18;
            pm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 0x14, c.RA);
            c.V1 = pm.ReadU8(c.S0 + 0x0C);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // State 1 acts only while the signed y at +0x16 is below 0xF0; otherwise the
                // record stays in state 1 and is checked again on the next call.
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 0x16);
                c.V0 = (uint)((int)c.V0 < 0xF0 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // Loads the pointer stored at 0x8006C26C and passes its +0x7C field to
                    // TE5_FindFirstUnkPrim; the record returned in V0 becomes the follower.
                    c.V0 = 0x80070000;
                    c.V0 = pm.ReadU32(c.V0 - 0x3D94);
                    c.A0 = pm.ReadU32(c.V0 + 0x7C);
                    c.RA = 0x801D2F24;
                    TE5_FindFirstUnkPrim(c, m);
                    c.A0 = c.V0;
                    // The follower is flagged with +0x2B = 2 and copies the source's x fields
                    // (+0x08, +0x14, +0x20, +0x2C).
                    c.V0 = 0x2;
                    pm.WriteU8(c.A0 + 0x2B, (byte)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 0x08);
                    pm.WriteU16(c.A0 + 0x08, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 0x14);
                    pm.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 0x20);
                    pm.WriteU16(c.A0 + 0x20, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 0x2C);
                    pm.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
                    // The follower's top y fields take the source's bottom ones (+0x22 to +0x0A,
                    // +0x2E to +0x16), and its bottom ones are those plus 0x20. Example: source
                    // bottoms of 0x60 give follower tops of 0x60 and bottoms of 0x80.
                    c.V0 = pm.ReadU16(c.S0 + 0x22);
                    pm.WriteU16(c.A0 + 0x0A, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 0x2E);
                    pm.WriteU16(c.A0 + 0x16, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.A0 + 0x0A);
                    c.V1 = pm.ReadU16(c.A0 + 0x16);
                    c.V0 = c.V0 + 0x20;
                    c.V1 = c.V1 + 0x20;
                    pm.WriteU16(c.A0 + 0x22, (ushort)c.V0);
                    pm.WriteU16(c.A0 + 0x2E, (ushort)c.V1);
                    c.V0 = pm.ReadU16(c.S0 + 0x26);
                    pm.WriteU16(c.A0 + 0x26, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 0x32);
                    pm.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                    c.V0 = pm.ReadU8(c.S0 + 0x18);
                    pm.WriteU8(c.A0 + 0x18, (byte)c.V0);
                    // The follower's +0x0D is the source's value plus 1, wrapped back to 1 once it
                    // reaches 7, so it cycles 1 to 6; a source value of 6 gives 1.
                    c.V0 = pm.ReadU8(c.S0 + 0x0D);
                    c.V0 = c.V0 + 0x1;
                    pm.WriteU8(c.A0 + 0x0D, (byte)c.V0);
                    c.V0 = pm.ReadU8(c.A0 + 0x0D);
                    c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x1;
                    }
                    else
                    {
                        c.V0 = 0x1;
                        pm.WriteU8(c.A0 + 0x0D, (byte)c.V0);
                    }
                    // Moves the source to state 2 so it spawns only one follower.
                    c.V0 = pm.ReadU8(c.S0 + 0x0C);
                    c.V0 = c.V0 + 0x1;
                    pm.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                }
            }
            else
            {
                // V1 is an unsigned byte, so this signed test admits only state 0 here.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // State 0 indexes a table of 3-byte entries at 0x80181CD4 with +0x0D - 1,
                        // so the entry offset is 3*(n-1). For +0x0D = 2 the bytes come from
                        // 0x80181CD7 to 0x80181CD9.
                        c.V1 = pm.ReadU8(c.S0 + 0x0D);
                        c.V1 = c.V1 - 0x1;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = pm.ReadU8(c.At + 0x1CD4);
                        c.V1 = pm.ReadU8(c.S0 + 0x0D);
                        // Each table byte plus 0x20 goes into both +0x04 to +0x06 and +0x1C to
                        // +0x1E. +0x0D is read again before each use.
                        c.V0 = c.V0 + 0x20;
                        c.V1 = c.V1 - 0x1;
                        pm.WriteU8(c.S0 + 0x04, (byte)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = pm.ReadU8(c.At + 0x1CD5);
                        c.V1 = pm.ReadU8(c.S0 + 0x0D);
                        c.V0 = c.V0 + 0x20;
                        c.V1 = c.V1 - 0x1;
                        pm.WriteU8(c.S0 + 0x05, (byte)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = pm.ReadU8(c.At + 0x1CD6);
                        c.V1 = pm.ReadU8(c.S0 + 0x0D);
                        c.V0 = c.V0 + 0x20;
                        pm.WriteU8(c.S0 + 0x06, (byte)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = pm.ReadU8(c.At + 0x1CD4);
                        c.V1 = pm.ReadU8(c.S0 + 0x0D);
                        c.V0 = c.V0 + 0x20;
                        pm.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = pm.ReadU8(c.At + 0x1CD5);
                        c.V1 = pm.ReadU8(c.S0 + 0x0D);
                        c.V0 = c.V0 + 0x20;
                        pm.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = pm.ReadU8(c.At + 0x1CD6);
                        c.V0 = c.V0 + 0x20;
                        pm.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                        // Copies the first triple to +0x10 to +0x12 and the second to +0x28 to
                        // +0x2A so all four triples match, then advances to state 1.
                        c.A0 = pm.ReadU8(c.S0 + 0x04);
                        c.A1 = pm.ReadU8(c.S0 + 0x05);
                        c.A2 = pm.ReadU8(c.S0 + 0x06);
                        c.A3 = pm.ReadU8(c.S0 + 0x1C);
                        c.T0 = pm.ReadU8(c.S0 + 0x1D);
                        c.V0 = pm.ReadU8(c.S0 + 0x0C);
                        c.V1 = pm.ReadU8(c.S0 + 0x1E);
                        c.V0 = c.V0 + 0x1;
                        pm.WriteU8(c.S0 + 0x10, (byte)c.A0);
                        pm.WriteU8(c.S0 + 0x11, (byte)c.A1);
                        pm.WriteU8(c.S0 + 0x12, (byte)c.A2);
                        pm.WriteU8(c.S0 + 0x28, (byte)c.A3);
                        pm.WriteU8(c.S0 + 0x29, (byte)c.T0);
                        pm.WriteU8(c.S0 + 0x2A, (byte)c.V1);
                        pm.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                    }
                }
                else
                {
                    // A0 is set before the test so that it holds the record for
                    // TE5_PrimDecreaseBrightness, which is called with A1 = 5.
                    c.V0 = 0x2;
                    c.A0 = c.S0;
                    if (c.V1 == c.V0)
                    {
                        c.A1 = 0x5;
                        c.RA = 0x801D2FF8;
                        TE5_PrimDecreaseBrightness(c, m);
                        // Once the signed y at +0x22 goes negative, the record is reset to state 0
                        // with +0x32 = 8 and +0x2B = 0, the same values the setup walk writes.
                        // This removes it from the step-1 helper loop.
                        c.V0 = (uint)(short)pm.ReadU16(c.S0 + 0x22);
                        if ((int)c.V0 >= 0)
                        {
                            c.V0 = 0x8;
                        }
                        else
                        {
                            c.V0 = 0x8;
                            pm.WriteU8(c.S0 + 0x0C, 0);
                            pm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            pm.WriteU8(c.S0 + 0x2B, 0);
                        }
                    }
                }
            }
            // Restores RA and S0 and pops the 0x18-byte frame.
            c.RA = pm.ReadU32(c.SP + 0x14);
            c.S0 = pm.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
    }
}
