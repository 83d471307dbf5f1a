/*
 * Entity update routines that work on a CPU register context and emulated memory: each takes a
 * pointer to an entity record in A0 and keeps a halfword state at offset 44. Each carves a stack
 * frame from SP to save the registers it changes and restores them on exit. BO7_EntityHeartDrop
 * picks a per-entity handler on its first call, using a table and a shared bit array, and then
 * forwards calls to that handler. func_8019D318_bo7 steps through jump-table cases that set up,
 * draw into and animate a linked chain of 52-byte records, then destroys the entity after a
 * countdown; BO7_CheckColliderOffsets probes point offsets around a shared position and packs the
 * hits into a bit mask. BO7_EntityUnkId13 follows a parent entity's position, tries to spawn a
 * child every sixth call, and destroys itself when the parent's halfword at offset 38 changes. The
 * state-0 branches must run first, because later states read values they store (offsets 180, 184,
 * 100, 128, 130 and 140).
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo7
    {
        /// <summary>
        /// Forwards each call to the handler stored at offset 184, choosing it on the first call
        /// (state 0). That call copies the halfword at 48 to 180 and tests bit (value &amp; 7) of
        /// byte (value &gt;&gt; 3) in the bit array at 0x80040000 - 0x4114; if the bit is set, the
        /// entity is destroyed and no handler runs. Otherwise the halfword at index value in the
        /// table at 0x801806C8 decides: below 128 picks the first handler, 128 or more picks the
        /// second and subtracts 128. Example: value 13 tests bit 5 of byte 1; entry 130 gives
        /// handler two and 0x8002 at 48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_EntityHeartDrop(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mr = (ZalriVel.Runtime.Memory.PSMemory)m;
            // 24-byte frame; only RA is saved, at SP+16, because the calls below overwrite it.
            c.SP = c.SP - 24u;
            // The entity pointer moves to A2 because A0 is reused as scratch and then as the call
            // argument.
            c.A2 = c.A0;
            mr.WriteU32(c.SP + 16u, c.RA);
            c.V0 = mr.ReadU16(c.A2 + 44u);
            // State 0 takes the setup branch; for any other state V0 becomes 1 for states 1 to 4
            // and 0 for 5 and above, which decides below whether the bit may be set.
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                c.V0 = mr.ReadU16(c.A2 + 48u);
                c.V1 = c.V0;
                // A0 keeps the full 16-bit value as the table index; V0 = value >> 3 is the byte
                // index into the bit array.
                c.A0 = c.V1 & 0xFFFFu;
                c.V0 = c.A0 >> 3;
                // The original value is saved at 180 because offset 48 is overwritten below, and
                // later states need it to set the same bit.
                mr.WriteU16(c.A2 + 180u, (ushort)c.V1);
                c.At = 0x80040000u;
                c.At = c.At + c.V0;
                c.V0 = mr.ReadU8(c.At - 0x4114u);
                // Only the low three bits select the bit within the byte; shift then mask leaves 0
                // or 1.
                c.V1 = c.V1 & 7u;
                c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31));
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    // Bit already set: destroy the entity and jump past the handler call.
                    c.V0 = c.A0 << 1;
                    c.A0 = c.A2;
                    c.RA = 0x8019D258u;
                    DestroyEntity_bo7(c, m);
                    goto L1;
                }

                // V0 = value * 2, the byte offset of a halfword entry in the table at 0x80180000 +
                // 0x6C8.
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V1 = mr.ReadU16(c.At + 0x6C8u);
                c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x801A0000u;
                    c.V0 = c.V0 - 0x4B80u;
                    mr.WriteU32(c.A2 + 184u, c.V0);
                }
                else
                {
                    c.V0 = 0x801A0000u;
                    c.V0 = c.V0 - 0x416Cu;
                    mr.WriteU32(c.A2 + 184u, c.V0);
                    // Entries of 128 or more are rebased to start at 0 for the second handler.
                    c.V1 = c.V1 - 128u;
                }

                // Adding 0x8000 sets bit 15 of the stored value; it replaces offset 48, so the
                // original survives only at 180.
                c.V0 = 32768u;
                c.V0 = c.V1 + c.V0;
                mr.WriteU16(c.A2 + 48u, (ushort)c.V0);
                goto L0;
            }

            // Later states: V1 is the value saved at 180 during setup.
            c.V1 = mr.ReadU16(c.A2 + 180u);
            if (c.V0 != 0u)
            {
                // A zero byte at 72 means nothing is recorded this call. A nonzero byte (states 1
                // to 4 only) sets the entity's bit in the shared array and moves it to state 5, so
                // the bit is set once and state 5 skips this test.
                c.V0 = mr.ReadU8(c.A2 + 72u);
                if (c.V0 == 0u)
                {
                    c.A1 = c.V1 >> 3;
                }
                else
                {
                    c.A1 = c.V1 >> 3;
                    c.A0 = c.V1 & 7u;
                    c.V0 = 1u;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    c.V1 = mr.ReadU8(c.At - 0x4114u);
                    // Same bit position as the state-0 test: 1 << (value & 7) ORed into byte value
                    // >> 3. Afterwards, any entity arriving at setup with the same value at 48 is
                    // destroyed there.
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 5u;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    mr.WriteU8(c.At - 0x4114u, (byte)c.V1);
                    mr.WriteU16(c.A2 + 44u, (ushort)c.V0);
                }
            }

            L0: ;
            // Every path except the destroy one ends here, the setup call included: the handler
            // address at 184 is called with the entity in A0.
            c.V0 = mr.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 0x8019D308u;
            Dispatcher.Call(c, m, c.V0);
            L1: ;
            // Restore RA and release the frame; the destroy path jumps straight here.
            c.RA = mr.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Runs one step of a state machine keyed by the halfword at offset 44. For states 0 to 4
        /// it reads a word from the table at 0x80192F50 + state*4 and branches on it; states 5 and
        /// above do nothing. The recognised cases do the following: set up, clear an image area and
        /// lay the chained records around the entity, render the byte string at 124 into a buffer,
        /// run an eight-call animation of the records, and count down to destruction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019D318_bo7(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mr = (ZalriVel.Runtime.Memory.PSMemory)m;
            // 80-byte frame: S0 to S3 and RA at SP+56..72, LoadTPage's extra arguments at
            // SP+16..24, the ClearImage rectangle at SP+32..38, and at SP+40 the halfword
            // BO7_BlitChar receives by address.
            c.SP = c.SP - 80u;
            mr.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            mr.WriteU32(c.SP + 72u, c.RA);
            mr.WriteU32(c.SP + 68u, c.S3);
            mr.WriteU32(c.SP + 64u, c.S2);
            mr.WriteU32(c.SP + 60u, c.S1);
            c.V1 = mr.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x80190000u;
                c.At = c.At + c.V0;
                c.V0 = mr.ReadU32(c.At + 0x2F50u);
                uint sw_164 = c.V0;
                if (sw_164 <= 0x8019D444u)
                {
                    if (sw_164 == 0x8019D360u)
                    {
                        goto L0;
                    }
                    else if (sw_164 == 0x8019D444u)
                    {
                        goto L1;
                    }

                }
                else
                {
                    if (sw_164 == 0x8019D620u)
                    {
                        goto L3;
                    }
                    else if (sw_164 == 0x8019D6F8u)
                    {
                        goto L4;
                    }
                    else if (sw_164 == 0x8019D7FCu)
                    {
                        goto L7;
                    }

                }

                // A table word matching none of the five handled addresses is called as a routine
                // by address, and the method returns at once.
                Dispatcher.Call(c, m, c.V0);
                return;
                L0: ;
                // Setup case: initialise from the data at 0x801803F4, then set bit 16 and toggle
                // bit 27 of the flag word at 52.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x3F4u;
                c.RA = 0x8019D370u;
                BO7_InitializeEntity(c, m);
                c.V1 = 65536u;
                c.V0 = mr.ReadU32(c.S0 + 52u);
                c.A0 = mr.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 | c.V1;
                c.V1 = 134217728u;
                c.V0 = c.V0 ^ c.V1;
                // A zero halfword at 48 defaults to 96; the countdown case compares against this
                // value.
                if (c.A0 != 0u)
                {
                    mr.WriteU32(c.S0 + 52u, c.V0);
                }
                else
                {
                    mr.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 96u;
                    mr.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }

                // Call the routine whose address is stored at 0x80040000 - 0x3848 with arguments 4
                // and 3. Its result is sign-extended from 16 bits as a record index; -1 writes
                // state 0, so setup runs again next call.
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                c.V0 = mr.ReadU32(c.V0 - 0x3848u);
                c.A1 = 3u;
                c.RA = 0x8019D3B0u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    mr.WriteU16(c.S0 + 44u, (ushort)0u);
                    goto L8;
                }

                // Multiply by 52 with shifts and adds: ((i*3)*4 + i)*4 = 52i. Example: i = 2 gives
                // 104, so the chain head is 0x80086FEC + 104 = 0x80087054.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.A1 = c.V0 + c.V1;
                c.V0 = mr.ReadU32(c.S0 + 52u);
                c.V1 = 0x800000u;
                // The index is kept at 100 so later cases reach the same record.
                mr.WriteU32(c.S0 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                // Walk the chain through the link word at offset 0 of each node, writing 8 to the
                // halfword at 0x32, until a null link.
                if (c.A1 == 0u)
                {
                    mr.WriteU32(c.S0 + 52u, c.V0);
                }
                else
                {
                    mr.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        mr.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                        c.A1 = mr.ReadU32(c.A1);
                    }
                    while (c.A1 != 0u);
                }

                // Copy the first two bytes at the pointer in 124 into halfwords 128 and 130, and
                // advance the pointer past them to the string the rendering case reads. This
                // branch writes nothing to offset 44 itself.
                c.A0 = mr.ReadU32(c.S0 + 124u);
                c.V0 = mr.ReadU8(c.A0);
                mr.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = mr.ReadU32(c.S0 + 124u);
                c.V1 = mr.ReadU8(c.A0 + 1u);
                c.V0 = c.V0 + 2u;
                mr.WriteU32(c.S0 + 124u, c.V0);
                mr.WriteU16(c.S0 + 130u, (ushort)c.V1);
                goto L8;
                L1: ;
                // Rectangle on the stack: x 0, y 384, width 64, height from 130. ClearImage gets
                // its address and three zero values.
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 384u;
                mr.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.V0 = 64u;
                mr.WriteU16(c.SP + 32u, (ushort)0u);
                mr.WriteU16(c.SP + 36u, (ushort)c.V0);
                c.V0 = mr.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                mr.WriteU16(c.SP + 38u, (ushort)c.V0);
                c.RA = 0x8019D474u;
                SoTN_main.ClearImage(c, m);
                // Same 52*i record as setup, found from the index at 100. The first node (A2 = 0)
                // is centred on the entity: +8 gets x (offset 2) minus half of 128, and +0xA gets
                // y (offset 6) minus half of 130. Example: x 100 and width 40 give 80.
                c.V1 = mr.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    c.A0 = 128u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.A2 != 0u)
                        {
                            c.V0 = 3u;
                        }
                        else
                        {
                            c.V0 = 3u;
                            c.V0 = 6u;
                            mr.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                            c.V0 = 16u;
                            mr.WriteU16(c.A1 + 0x1Au, (ushort)c.V0);
                            c.V0 = mr.ReadU16(c.S0 + 128u);
                            c.V1 = mr.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            mr.WriteU16(c.A1 + 0x8u, (ushort)c.V1);
                            c.V0 = mr.ReadU16(c.S0 + 130u);
                            c.V1 = mr.ReadU16(c.S0 + 6u);
                            mr.WriteU8(c.A1 + 0xCu, (byte)0u);
                            mr.WriteU8(c.A1 + 0xDu, (byte)c.A0);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            mr.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                            c.V0 = mr.ReadU8(c.S0 + 128u);
                            mr.WriteU8(c.A1 + 0x18u, (byte)c.V0);
                            c.V1 = mr.ReadU8(c.S0 + 130u);
                            c.V0 = 417u;
                            mr.WriteU16(c.A1 + 0xEu, (ushort)c.V0);
                            c.V0 = 509u;
                            mr.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                            c.V0 = 8u;
                            mr.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                            mr.WriteU8(c.A1 + 0x19u, (byte)c.V1);
                            goto L2;
                        }

                        // Each later node spans x - w/2 - 4 to x + w/2 + 4, with w taken from 128
                        // (76 to 124 for x 100, w 40). The bytes at 4..6, 0x10..0x12, 0x1C..0x1E
                        // and 0x28..0x2A are zeroed first.
                        mr.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                        c.V1 = mr.ReadU16(c.S0 + 128u);
                        c.V0 = mr.ReadU16(c.S0 + 2u);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                        mr.WriteU16(c.A1 + 0x20u, (ushort)c.V0);
                        mr.WriteU16(c.A1 + 0x8u, (ushort)c.V0);
                        c.V1 = mr.ReadU16(c.S0 + 128u);
                        c.V0 = mr.ReadU16(c.S0 + 2u);
                        mr.WriteU8(c.A1 + 0x28u, (byte)0u);
                        mr.WriteU8(c.A1 + 0x1Cu, (byte)0u);
                        mr.WriteU8(c.A1 + 0x10u, (byte)0u);
                        mr.WriteU8(c.A1 + 0x4u, (byte)0u);
                        mr.WriteU8(c.A1 + 0x29u, (byte)0u);
                        mr.WriteU8(c.A1 + 0x1Du, (byte)0u);
                        mr.WriteU8(c.A1 + 0x11u, (byte)0u);
                        mr.WriteU8(c.A1 + 0x5u, (byte)0u);
                        mr.WriteU8(c.A1 + 0x2Au, (byte)0u);
                        mr.WriteU8(c.A1 + 0x1Eu, (byte)0u);
                        mr.WriteU8(c.A1 + 0x12u, (byte)0u);
                        mr.WriteU8(c.A1 + 0x6u, (byte)0u);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                        mr.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
                        mr.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
                        c.V0 = 1u;
                        // Node 1 gets y - h/2 - 4 and 128 in the bytes at 6, 0x12, 0x1E and 0x2A.
                        // Nodes 2 and later get y + h/2 + 4 and 128 in the bytes at 5, 0x11, 0x1D
                        // and 0x29. All four y halfwords receive the same value.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = mr.ReadU16(c.S0 + 130u);
                            c.V0 = mr.ReadU16(c.S0 + 6u);
                            mr.WriteU8(c.A1 + 0x2Au, (byte)c.A0);
                            mr.WriteU8(c.A1 + 0x1Eu, (byte)c.A0);
                            mr.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                            mr.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4u;
                        }
                        else
                        {
                            c.V1 = mr.ReadU16(c.S0 + 130u);
                            c.V0 = mr.ReadU16(c.S0 + 6u);
                            mr.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                            mr.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                            mr.WriteU8(c.A1 + 0x11u, (byte)c.A0);
                            mr.WriteU8(c.A1 + 0x5u, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4u;
                        }

                        mr.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
                        mr.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
                        mr.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
                        mr.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
                        c.V0 = 508u;
                        mr.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                        c.V0 = 17u;
                        mr.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                        // Follow the link word; A2 counts nodes, so only the first takes the
                        // centred branch.
                        L2: ;
                        c.A1 = mr.ReadU32(c.A1);
                        if (c.A1 == 0u)
                        {
                            break;
                        }

                        c.A2 = c.A2 + 1u;
                    }

                    c.A2 = c.A2 + 1u;
                }

                // Advance to the next state.
                c.V0 = mr.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto L6;
                L3: ;
                // Clear (128/2) * 130 bytes of the buffer at 0x8007EFE4 one at a time; a
                // non-positive product skips the clearing. S1 then returns to the buffer start as
                // the write position.
                c.V0 = mr.ReadU16(c.S0 + 128u);
                c.V1 = mr.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                long mult3 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult3;
                c.HI = (uint)(mult3 >> 32);
                c.S2 = 0x80080000u;
                c.S2 = c.S2 - 0x101Cu;
                c.S1 = c.S2;
                c.A0 = mr.ReadU32(c.S0 + 124u);
                c.A2 = 0u;
                c.V0 = c.LO;
                if ((int)c.V0 <= 0)
                {
                    mr.WriteU16(c.SP + 40u, (ushort)0u);
                }
                else
                {
                    mr.WriteU16(c.SP + 40u, (ushort)0u);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        mr.WriteU8(c.S1, (byte)0u);
                        c.V0 = mr.ReadU16(c.S0 + 128u);
                        c.V1 = mr.ReadU16(c.S0 + 130u);
                        c.V0 = c.V0 >> 1;
                        long mult2 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)mult2;
                        c.HI = (uint)(mult2 >> 32);
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }

                        c.S1 = c.S1 + 1u;
                    }

                    c.S1 = c.S1 + 1u;
                    c.S1 = c.S2;
                }

                c.S3 = 1u;
                // Walk the byte string at 124 until a zero byte. Byte 1 sets the write position to
                // buffer start + 128*8 and resets SP+40; it always measures from the buffer start,
                // so repeated 1s land on the same place. Any other byte goes to BO7_BlitChar along
                // with SP+40, the write position and 128/2, and its return value becomes the next
                // read pointer.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mr.ReadU8(c.A0);
                    if (c.V0 == 0u)
                    {
                        c.A1 = 0u;
                        break;
                    }

                    c.A1 = 0u;
                    if (c.V0 != c.S3)
                    {
                        c.A1 = c.SP + 40u;
                    }
                    else
                    {
                        c.A1 = c.SP + 40u;
                        c.V0 = mr.ReadU16(c.S0 + 128u);
                        c.A0 = c.A0 + 1u;
                        mr.WriteU16(c.SP + 40u, (ushort)0u);
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }

                    c.A3 = mr.ReadU16(c.S0 + 128u);
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    c.RA = 0x8019D6C0u;
                    BO7_BlitChar(c, m);
                    c.A0 = c.V0;
                }

                // LoadTPage gets the buffer, zeros in A1 to A3, and 384, the width at 128 and the
                // height at 130 on the stack. Execution then falls into the shared step that
                // resets 134 and advances the state.
                c.A0 = c.S2;
                c.V0 = 384u;
                mr.WriteU32(c.SP + 16u, c.V0);
                c.V0 = mr.ReadU16(c.S0 + 128u);
                c.A2 = 0u;
                mr.WriteU32(c.SP + 20u, c.V0);
                c.V0 = mr.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                mr.WriteU32(c.SP + 24u, c.V0);
                c.RA = 0x8019D6F0u;
                SoTN_main.LoadTPage(c, m);
                goto L5;
                L4: ;
                // Animation case: the counter at 134 rises by one per call. The chain is entered
                // through the link word stored in the record, so the centred first node is skipped
                // and node 1 is visited first.
                c.V0 = mr.ReadU16(c.S0 + 134u);
                c.V1 = mr.ReadU32(c.S0 + 100u);
                c.V0 = c.V0 + 1u;
                mr.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80080000u;
                c.At = c.At + c.V0;
                c.A1 = mr.ReadU32(c.At + 0x6FECu);
                if (c.A1 == 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.A2 == 0u)
                        {
                            c.V0 = mr.ReadU16(c.S0 + 130u);
                            c.V1 = mr.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            // Offset = ((h + 8) * counter) / 8, rounded toward zero by adding 7 to
                            // negatives before the arithmetic shift. Example: h 16 and counter 3
                            // give 24*3/8 = 9.
                            long mult1 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)mult1;
                            c.HI = (uint)(mult1 >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }

                            c.V0 = (uint)((int)c.V0 >> 3);
                            // The first visited node sets 0x2E and 0x22 to its +0xA value plus the
                            // offset and lowers the bytes at 0x12 and 6 by 16. Later nodes set
                            // 0x16 and 0xA to their 0x22 value minus the offset and lower 0x29 and
                            // 0x1D by 16.
                            c.V1 = mr.ReadU16(c.A1 + 0xAu);
                            c.A0 = mr.ReadU8(c.A1 + 0x12u);
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16u;
                            mr.WriteU16(c.A1 + 0x2Eu, (ushort)c.V1);
                            mr.WriteU16(c.A1 + 0x22u, (ushort)c.V1);
                            mr.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                            mr.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                        }
                        else
                        {
                            c.V0 = mr.ReadU16(c.S0 + 130u);
                            c.V1 = mr.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            long mult0 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)mult0;
                            c.HI = (uint)(mult0 >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }

                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = mr.ReadU16(c.A1 + 0x22u);
                            c.A0 = mr.ReadU8(c.A1 + 0x29u);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16u;
                            mr.WriteU16(c.A1 + 0x16u, (ushort)c.V1);
                            mr.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                            mr.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                            mr.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                        }

                        c.A1 = mr.ReadU32(c.A1);
                        if (c.A1 == 0u)
                        {
                            break;
                        }

                        c.A2 = c.A2 + 1u;
                    }

                    c.A2 = c.A2 + 1u;
                }

                // Until the counter reaches 8 this case just returns. By then the bytes set to 128
                // in layout have dropped by 16 eight times, to 0.
                c.V1 = mr.ReadU16(c.S0 + 134u);
                c.V0 = 8u;
                if (c.V1 != c.V0)
                {
                    goto L8;
                }

                // Shared step: clear counter 134 and write state + 1.
                L5: ;
                c.V0 = mr.ReadU16(c.S0 + 44u);
                mr.WriteU16(c.S0 + 134u, (ushort)0u);
                c.V0 = c.V0 + 1u;
                L6: ;
                mr.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L8;
                L7: ;
                // Countdown case: zero the halfword at 0x32 of the record's first node (0x6FEC +
                // 0x32 = 0x701E), then count calls in 134. The entity is destroyed once the count
                // exceeds the halfword at 48; with the default 96, that is the 97th call.
                c.V1 = mr.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x80080000u;
                c.At = c.At + c.V0;
                mr.WriteU16(c.At + 0x701Eu, (ushort)0u);
                c.V0 = mr.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 + 1u;
                mr.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V1 = mr.ReadU16(c.S0 + 134u);
                c.V0 = mr.ReadU16(c.S0 + 48u);
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x8019D854u;
                    DestroyEntity_bo7(c, m);
                }
            }

            L8: ;
            // Common exit: restore the saved registers and release the 80-byte frame.
            c.RA = mr.ReadU32(c.SP + 72u);
            c.S3 = mr.ReadU32(c.SP + 68u);
            c.S2 = mr.ReadU32(c.SP + 64u);
            c.S1 = mr.ReadU32(c.SP + 60u);
            c.S0 = mr.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// Tests a list of points and returns the hits as bits in V0. A0 points to halfword pairs
        /// (x offset, y offset) ended by 255. A nonzero low byte of A1 adds x offsets to, and zero
        /// subtracts them from, the x halfword at +2 of the structure addressed at 0x80070000 -
        /// 0x3C48; y offsets are added to its +6. Example: hit, miss, hit gives 0b101 = 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CheckColliderOffsets(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mr = (ZalriVel.Runtime.Memory.PSMemory)m;
            // 88-byte frame: S0 to S2 and RA at SP+72..84; SP+16 is the buffer the probe routine
            // writes into.
            c.SP = c.SP - 88u;
            mr.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            mr.WriteU32(c.SP + 76u, c.S1);
            c.S1 = 0u;
            mr.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            mr.WriteU32(c.SP + 84u, c.RA);
            // The terminator is checked before the first point, so a list that starts with 255
            // returns 0.
            goto L2;
            L0: ;
            Interrupts.Poll(c, m);
            if (c.V0 == 0u)
            {
                // Shift in room for this point's bit first; the first point ends in the highest
                // bit, and only the last eight survive the final & 255.
                c.S1 = c.S1 << 1;
            }
            else
            {
                c.S1 = c.S1 << 1;
                c.V0 = 0x80070000u;
                c.V0 = mr.ReadU32(c.V0 - 0x3C48u);
                c.V0 = mr.ReadU16(c.V0 + 2u);
                c.S0 = c.S0 + 2u;
                // Example: base x 100 and offset 8 give 108 with the flag set, or 92 with it
                // clear.
                c.V0 = c.V0 + c.A0;
                goto L1;
            }

            c.V0 = 0x80070000u;
            c.V0 = mr.ReadU32(c.V0 - 0x3C48u);
            c.V1 = mr.ReadU16(c.S0);
            c.V0 = mr.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 - c.V1;
            L1: ;
            // Both coordinates are truncated to 16 bits and sign-extended, then passed with SP+16
            // and 0 to the routine addressed at 0x80040000 - 0x3844.
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80070000u;
            c.V0 = mr.ReadU32(c.V0 - 0x3C48u);
            c.A2 = c.SP + 16u;
            c.A1 = mr.ReadU16(c.V0 + 6u);
            c.V0 = mr.ReadU16(c.S0);
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 0x80040000u;
            c.V0 = mr.ReadU32(c.V0 - 0x3844u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8019D918u;
            Dispatcher.Call(c, m, c.V0);
            // Only bit 0 of the first result word counts; S0 then steps past the y offset to the
            // next pair.
            c.V0 = mr.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.S0 = c.S0 + 2u;
            }
            else
            {
                c.S0 = c.S0 + 2u;
                c.S1 = c.S1 | 1u;
            }

            c.V0 = 255u;
            L2: ;
            // V1, the sign-extended halfword, is compared with 255; A0, the unsigned one, becomes
            // the x offset on the next pass.
            c.V1 = (uint)(short)mr.ReadU16(c.S0);
            c.A0 = mr.ReadU16(c.S0);
            if (c.V1 != c.V0)
            {
                c.V0 = c.S2 & 255u;
                goto L0;
            }

            c.V0 = c.S2 & 255u;
            // The result is S1's low byte; the line before it does not affect the return value.
            c.V0 = c.S1 & 255u;
            c.RA = mr.ReadU32(c.SP + 84u);
            c.S2 = mr.ReadU32(c.SP + 80u);
            c.S1 = mr.ReadU32(c.SP + 76u);
            c.S0 = mr.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Keeps an entity on a parent whose address is at offset 128. State 0 initialises from
        /// 0x80180424 and copies the parent's halfword at 38 to 140, then does the state-1 work in
        /// the same call. States other than 0 and 1 return at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_EntityUnkId13(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mr = (ZalriVel.Runtime.Memory.PSMemory)m;
            // 32-byte frame saving S0, S1 and RA.
            c.SP = c.SP - 32u;
            mr.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mr.WriteU32(c.SP + 24u, c.RA);
            mr.WriteU32(c.SP + 20u, c.S1);
            c.V1 = mr.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L1;
                }

                goto L0;
            }

            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x424u;
            c.RA = 0x8019D9A8u;
            BO7_InitializeEntity(c, m);
            c.V0 = mr.ReadU32(c.S0 + 128u);
            c.V0 = mr.ReadU16(c.V0 + 38u);
            mr.WriteU16(c.S0 + 140u, (ushort)c.V0);
            L0: ;
            // The byte at 124 counts calls: 0 to 4 are just incremented, and on finding 5 a child
            // is requested from BO7_AllocEntity over 0x8007D858 to 0x8007D858 + 0x1780. The
            // counter then returns to 0, so a spawn is tried every sixth call; a failed allocation
            // still resets it.
            c.V0 = mr.ReadU8(c.S0 + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            if (c.V0 != 0u)
            {
                mr.WriteU8(c.S0 + 124u, (byte)c.V1);
            }
            else
            {
                mr.WriteU8(c.S0 + 124u, (byte)c.V1);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x8019D9E4u;
                BO7_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    // A successful child is created from this entity with argument 2, then gets 2
                    // at offset 38, the address 0x8019BCF4 at 40 and this entity's halfword at 48.
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x8019D9FCu;
                    BO7_CreateEntityFromEntity(c, m);
                    c.V0 = 2u;
                    mr.WriteU16(c.S1 + 38u, (ushort)c.V0);
                    c.V0 = 0x801A0000u;
                    c.V0 = c.V0 - 0x430Cu;
                    mr.WriteU32(c.S1 + 40u, c.V0);
                    c.V0 = mr.ReadU16(c.S0 + 48u);
                    mr.WriteU16(c.S1 + 48u, (ushort)c.V0);
                }

                mr.WriteU8(c.S0 + 124u, (byte)0u);
            }

            // Copy the parent's halfwords at 2 and 6 into this entity's 2 and 6.
            c.V0 = mr.ReadU32(c.S0 + 128u);
            c.V1 = mr.ReadU32(c.S0 + 128u);
            c.V0 = mr.ReadU16(c.V0 + 2u);
            mr.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = mr.ReadU16(c.V1 + 6u);
            c.V1 = mr.ReadU32(c.S0 + 128u);
            mr.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V1 = mr.ReadU16(c.V1 + 38u);
            c.V0 = mr.ReadU16(c.S0 + 140u);
            // When the parent's halfword at 38 no longer matches the copy taken in state 0, the
            // entity destroys itself, after the position copy has run.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x8019DA5Cu;
                DestroyEntity_bo7(c, m);
            }

            L1: ;
            c.RA = mr.ReadU32(c.SP + 24u);
            c.S1 = mr.ReadU32(c.SP + 20u);
            c.S0 = mr.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
