/*
 * Game entity routines that run on guest CPU state: they take arguments from ctx registers, save
 * callee-saved registers in a stack frame carved from SP, and read and write entity records
 * through PSMemory. UnkCollisionFunc4_np3 moves the entity and calls a probe through a function
 * pointer. From the probe result it redirects the values at 0x8 and 0xc of the record pointed to
 * by the word at 0x80070000 - 0x3c48, and it returns a byte code. The explosion and entity methods
 * use the halfword at 0x2c to choose between a setup pass and a per-call update. Calls to other
 * guest code go through direct methods or Dispatch.Call, with RA set to the guest address that
 * code returns to. func_801C1408_np3 pops the same 32-byte frame layout that MakeEntityFromId_np3
 * pushes.
 */
using Dispatch = ZalriVel.Runtime.Dispatch.Dispatcher;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_np3 {
        /// <summary>
        /// Takes A0 and switches on its low two bits. Each case probes one axis and then reroutes
        /// the record's value at 0x8 into 0xc, or the reverse. Returns in V0 the low byte of S0 +
        /// S2 + S4 + S5, where S0 is the chosen code, S2 is 0, 64 or 128, and S4/S5 come from probe
        /// flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_np3(CpuContext ctx, IMemory mem) {
            PSMemory memory = (PSMemory)mem;
            CpuContext c = ctx;
            // An 88-byte frame: slots 56..80 hold S0–S5 and RA, and SP+16 upward is the buffer the
            // probe fills through A2, read back at offsets 16, 36, 40, 44 and 48.
            c.SP = c.SP - 88u;
            memory.WriteU32(c.SP + 56u, c.S0);
            // S0 keeps the argument across MoveEntity_np3, which itself receives the unchanged A0.
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 80u, c.RA);
            memory.WriteU32(c.SP + 76u, c.S5);
            memory.WriteU32(c.SP + 72u, c.S4);
            memory.WriteU32(c.SP + 68u, c.S3);
            memory.WriteU32(c.SP + 64u, c.S2);
            memory.WriteU32(c.SP + 60u, c.S1);
            // RA is set to the guest address the called code treats as its return point; every
            // later call follows this pattern.
            c.RA = 0x801c0c44u;
            MoveEntity_np3(c, mem);
            c.S2 = 0u;
            c.S4 = 0u;
            c.S5 = 0u;
            // Masking to two bits limits the selector to 0..3, so exactly one case below runs. If
            // neither branch inside that case assigns S0, the masked value becomes the code term.
            c.S0 = c.S0 & 0x3u;
            c.V1 = c.S0 & 0xffu;
            // S1 stays zero unless an edge probe runs, so the flag tests after the switch only add
            // terms on that path.
            c.S1 = 0u;
            switch (c.V1) {
                // Case 0 probes with +3 on the halfword at 0x6. A zero result runs StopX and then
                // TransferXToY, which leaves 0xc = |v| (v being the original value at 0x8) and 0x8
                // = 0.
                case 0u:
                    CheckY(3, 0x801c0cd4u);
                    if (c.V0 == 0u) {
                        StopX();
                        TransferXToY();
                    } else {
                        // CheckYEdge does not load S3 itself; it relies on the function-pointer
                        // address CheckY left there.
                        CheckYEdge(40u, -4, 0x801c0d20u);
                        c.V0 = c.V0 & 0x2u;
                        if (c.V0 != 0u) {
                            c.S2 = 64u;
                            LoadVelocityX();
                            // Either branch ends with 0x8 = 0 and 0xc = -|v|. For v = 5,
                            // ReverseXToY stores -5. For v = -5, 0x8 first becomes 5, is reloaded,
                            // and then negated back to -5.
                            if ((int)c.V0 > 0) {
                                c.S0 = 2u;
                            } else {
                                c.S0 = 3u;
                                c.V0 = 0u - c.V0;
                                memory.WriteU32(c.V1 + 0x8u, c.V0);
                                LoadVelocityX();
                            }
                            ReverseXToY();
                        }
                    }
                    break;
                case 1u:
                    // Case 1 mirrors case 0 with step -3, buffer offset 48 and +4, and opposite
                    // signs on the results.
                    CheckY(-3, 0x801c0de0u);
                    if (c.V0 == 0u) {
                        StopX();
                        // StopX left |v| at 0x8, so reloading it and reversing gives 0xc = -|v|.
                        LoadVelocityX();
                        ReverseXToY();
                    } else {
                        CheckYEdge(48u, 4, 0x801c0e2cu);
                        c.V0 = c.V0 & 0x2u;
                        if (c.V0 != 0u) {
                            c.S2 = 64u;
                            LoadVelocityX();
                            // No reload is needed here because TransferXToY rereads 0x8 from
                            // memory, picking up the negated value, so 0xc ends as |v|.
                            if ((int)c.V0 > 0) {
                                c.S0 = 2u;
                            } else {
                                c.S0 = 3u;
                                c.V0 = 0u - c.V0;
                                memory.WriteU32(c.V1 + 0x8u, c.V0);
                            }
                            TransferXToY();
                        }
                    }
                    break;
                case 2u:
                    // Case 2 is the mirror on the other axis: it probes on the halfword at 0x2,
                    // tests bit 0 instead of bit 1, and moves values from 0xc into 0x8.
                    CheckX(3, 0x801c0f20u);
                    if (c.V0 == 0u) {
                        StopY();
                        TransferYToX();
                    } else {
                        CheckXEdge(36u, -4, 0x801c0f6cu);
                        c.V0 = c.V0 & 0x1u;
                        if (c.V0 != 0u) {
                            c.S2 = 64u;
                            LoadVelocityY();
                            if ((int)c.V0 > 0) {
                                c.S0 = 0u;
                            } else {
                                c.S0 = 1u;
                                c.V0 = 0u - c.V0;
                                memory.WriteU32(c.V1 + 0xcu, c.V0);
                                LoadVelocityY();
                            }
                            ReverseYToX();
                        }
                    }
                    break;
                case 3u:
                    // Case 3 mirrors case 2 with step -3 and buffer offset 44 +4. Its zero path
                    // leaves 0x8 = -|v| and its edge path leaves 0x8 = |v|.
                    CheckX(-3, 0x801c1028u);
                    if (c.V0 == 0u) {
                        StopY();
                        LoadVelocityY();
                        ReverseYToX();
                    } else {
                        CheckXEdge(44u, 4, 0x801c1074u);
                        c.V0 = c.V0 & 0x1u;
                        if (c.V0 != 0u) {
                            c.S2 = 64u;
                            LoadVelocityY();
                            if ((int)c.V0 > 0) {
                                c.S0 = 0u;
                            } else {
                                c.S0 = 1u;
                                c.V0 = 0u - c.V0;
                                memory.WriteU32(c.V1 + 0xcu, c.V0);
                            }
                            TransferYToX();
                        }
                    }
                    break;
            }
            // When several flag bits are set, the later test wins. For S1 = 0x9000, S4 is set to 4
            // and then to 8. For S1 = 0x4800, S5 ends as 16.
            if ((c.S1 & 0x8000u) != 0u) c.S4 = 4u;
            if ((c.S1 & 0x1000u) != 0u) c.S4 = 8u;
            if ((c.S1 & 0x2000u) != 0u) c.S4 = 12u;
            if ((c.S1 & 0x800u) != 0u) c.S5 = 32u;
            if ((c.S1 & 0x4000u) != 0u) c.S5 = 16u;
            // Example: S0 = 2, S2 = 64, S4 = 8 and S5 = 0 give V0 = 74. The & 0xff keeps only the
            // low byte of the sum.
            c.V0 = c.S0 + c.S2;
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 0xffu;
            // V0 is left untouched by the restores, so the computed code reaches the caller while
            // S0–S5 and RA regain their entry values.
            c.RA = memory.ReadU32(c.SP + 80u);
            c.S5 = memory.ReadU32(c.SP + 76u);
            c.S4 = memory.ReadU32(c.SP + 72u);
            c.S3 = memory.ReadU32(c.SP + 68u);
            c.S2 = memory.ReadU32(c.SP + 64u);
            c.S1 = memory.ReadU32(c.SP + 60u);
            c.S0 = memory.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;

            // Adds step to the halfword at 0x6 of the record, writes it back without restoring it,
            // and passes it as A1 with the halfword at 0x2 as A0. The result word at SP+16 is
            // returned in V0.
            void CheckY(int step, uint returnAddress) {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3c48u);
                // S3 keeps the address of the probe's function pointer for the later edge probe in
                // the same case.
                c.S3 = 0x80040000u;
                c.S3 = c.S3 - 0x3844u;
                c.A1 = memory.ReadU16(c.V0 + 0x6u);
                // The halfword is sign-extended, so 0xFFFF arrives as -1.
                c.A0 = (uint)(short)memory.ReadU16(c.V0 + 0x2u);
                c.A1 = unchecked(c.A1 + (uint)step);
                memory.WriteU16(c.V0 + 0x6u, (ushort)(c.A1));
                // The shift pair sign-extends the low 16 bits. For example, 0xFFFE + 3 = 0x10001
                // becomes 1.
                c.A1 = c.A1 << 16;
                c.V0 = memory.ReadU32(c.S3 + 0x0u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = returnAddress;
                // The target is whatever address is stored in the word at S3, so the callee can
                // vary without changing this code.
                Dispatch.Call(c, mem, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16u);
            }

            // Reads the previous result before the new call overwrites the buffer. Then it adds
            // the halfword at SP+sensorOffset to the coordinate at 0x6 and stores it, and applies
            // step only to the value passed in A1.
            void CheckYEdge(uint sensorOffset, int step, uint returnAddress) {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3c48u);
                // S1 gets the low halfword of the previous result; the flag tests after the switch
                // use it.
                c.S1 = memory.ReadU16(c.SP + 16u);
                c.V1 = memory.ReadU16(c.SP + sensorOffset);
                c.A1 = memory.ReadU16(c.V0 + 0x6u);
                c.A0 = (uint)(short)memory.ReadU16(c.V0 + 0x2u);
                // Example: coordinate 100 and buffer value 6 store 106, and with step -4 the probe
                // receives 102.
                c.A1 = c.A1 + c.V1;
                memory.WriteU16(c.V0 + 0x6u, (ushort)(c.A1));
                c.A1 = unchecked(c.A1 + (uint)step);
                c.A1 = c.A1 << 16;
                // S3 must still hold the address set by CheckY.
                c.V0 = memory.ReadU32(c.S3 + 0x0u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = returnAddress;
                Dispatch.Call(c, mem, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16u);
            }

            // This is CheckY with the axes swapped: step goes onto the halfword at 0x2, which is
            // passed in A0, and the halfword at 0x6 goes in A1.
            void CheckX(int step, uint returnAddress) {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3c48u);
                c.S3 = 0x80040000u;
                c.S3 = c.S3 - 0x3844u;
                c.A0 = memory.ReadU16(c.V0 + 0x2u);
                c.A1 = (uint)(short)memory.ReadU16(c.V0 + 0x6u);
                c.A0 = unchecked(c.A0 + (uint)step);
                memory.WriteU16(c.V0 + 0x2u, (ushort)(c.A0));
                c.A0 = c.A0 << 16;
                c.V0 = memory.ReadU32(c.S3 + 0x0u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = returnAddress;
                Dispatch.Call(c, mem, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16u);
            }

            // This is CheckYEdge with the axes swapped. The buffer offset is added to the halfword
            // at 0x2, and S3 must come from CheckX.
            void CheckXEdge(uint sensorOffset, int step, uint returnAddress) {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3c48u);
                c.S1 = memory.ReadU16(c.SP + 16u);
                c.V1 = memory.ReadU16(c.SP + sensorOffset);
                c.A0 = memory.ReadU16(c.V0 + 0x2u);
                c.A1 = (uint)(short)memory.ReadU16(c.V0 + 0x6u);
                c.A0 = c.A0 + c.V1;
                memory.WriteU16(c.V0 + 0x2u, (ushort)(c.A0));
                c.A0 = unchecked(c.A0 + (uint)step);
                c.A0 = c.A0 << 16;
                c.V0 = memory.ReadU32(c.S3 + 0x0u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = returnAddress;
                Dispatch.Call(c, mem, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16u);
            }

            // Subtracts the value at 0x8 from the word at 0x0 and sets S2 = 128. It stores |v|
            // back at 0x8 and picks S0 = 3 for positive v and 2 otherwise. For v = 0, S0 = 2 and 0
            // is rewritten.
            void StopX() {
                c.A0 = 0x80070000u;
                c.A0 = memory.ReadU32(c.A0 - 0x3c48u);
                c.S2 = 128u;
                c.V0 = memory.ReadU32(c.A0 + 0x0u);
                c.V1 = memory.ReadU32(c.A0 + 0x8u);
                c.A1 = memory.ReadU32(c.A0 + 0x8u);
                c.V0 = c.V0 - c.V1;
                memory.WriteU32(c.A0 + 0x0u, c.V0);
                if ((int)c.A1 > 0) {
                    c.S0 = 3u;
                } else {
                    c.S0 = 2u;
                    c.V0 = 0u - c.A1;
                    memory.WriteU32(c.A0 + 0x8u, c.V0);
                }
            }

            // Does the same as StopX on the words at 0x4 and 0xc, with S0 = 1 for positive v and 0
            // otherwise.
            void StopY() {
                c.A0 = 0x80070000u;
                c.A0 = memory.ReadU32(c.A0 - 0x3c48u);
                c.S2 = 128u;
                c.V0 = memory.ReadU32(c.A0 + 0x4u);
                c.V1 = memory.ReadU32(c.A0 + 0xcu);
                c.A1 = memory.ReadU32(c.A0 + 0xcu);
                c.V0 = c.V0 - c.V1;
                memory.WriteU32(c.A0 + 0x4u, c.V0);
                if ((int)c.A1 > 0) {
                    c.S0 = 1u;
                } else {
                    c.S0 = 0u;
                    c.V0 = 0u - c.A1;
                    memory.WriteU32(c.A0 + 0xcu, c.V0);
                }
            }

            // Moves the word at 0x8 into 0xc and clears 0x8; the value is read before it is
            // zeroed.
            void TransferXToY() {
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3c48u);
                c.V1 = memory.ReadU32(c.V0 + 0x8u);
                memory.WriteU32(c.V0 + 0x8u, 0u);
                memory.WriteU32(c.V0 + 0xcu, c.V1);
            }

            // Leaves V1 = record pointer and V0 = the word at 0x8. ReverseXToY depends on both
            // registers.
            void LoadVelocityX() {
                c.V1 = 0x80070000u;
                c.V1 = memory.ReadU32(c.V1 - 0x3c48u);
                c.V0 = memory.ReadU32(c.V1 + 0x8u);
            }

            // Needs V1 and V0 from LoadVelocityX. It stores -V0 at 0xc after clearing 0x8.
            void ReverseXToY() {
                memory.WriteU32(c.V1 + 0x8u, 0u);
                c.V0 = 0u - c.V0;
                memory.WriteU32(c.V1 + 0xcu, c.V0);
            }

            // Moves the word at 0xc into 0x8 and clears 0xc.
            void TransferYToX() {
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3c48u);
                c.V1 = memory.ReadU32(c.V0 + 0xcu);
                memory.WriteU32(c.V0 + 0xcu, 0u);
                memory.WriteU32(c.V0 + 0x8u, c.V1);
            }

            void LoadVelocityY() {
                c.V1 = 0x80070000u;
                c.V1 = memory.ReadU32(c.V1 - 0x3c48u);
                c.V0 = memory.ReadU32(c.V1 + 0xcu);
            }

            // Needs V1 and V0 from LoadVelocityY. It stores -V0 at 0x8 after clearing 0xc.
            void ReverseYToX() {
                memory.WriteU32(c.V1 + 0xcu, 0u);
                c.V0 = 0u - c.V0;
                memory.WriteU32(c.V1 + 0x8u, c.V0);
            }
        }
        /// <summary>
        /// For the entity in A0, a zero halfword at 0x2c selects the setup pass; any other value
        /// selects the per-call update. The update counts calls in the halfword at 0x52 and
        /// destroys the entity once that count reaches 37.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_np3(CpuContext ctx, IMemory mem) {
            PSMemory memory = (PSMemory)mem;
            CpuContext c = ctx;
            c.SP = c.SP - 24u;
            memory.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20u, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 0x2cu);
            if (c.V0 == 0u) {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xa54u;
                c.RA = 0x801c11ccu;
                InitializeEntity_np3(c, mem);
                c.V0 = 0x8170u;
                memory.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
                c.V0 = 0x5u;
                memory.WriteU16(c.S0 + 0x54u, (ushort)(c.V0));
                c.V0 = 0x1u;
                memory.WriteU16(c.S0 + 0x56u, (ushort)(c.V0));
                c.V0 = memory.ReadU16(c.S0 + 0x30u);
                c.V1 = 0x30u;
                // Any bit in 0xf0 of the halfword at 0x30 replaces the defaults 0x8170 and 0x30
                // with 0x8195 and 0x10.
                c.V0 = c.V0 & 0xf0u;
                memory.WriteU8(c.S0 + 0x18u, (byte)(c.V1));
                if (c.V0 != 0u) {
                    c.V0 = 0x8195u;
                    memory.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
                    c.V0 = 0x10u;
                    memory.WriteU8(c.S0 + 0x18u, (byte)(c.V0));
                }
                // A nonzero high byte of 0x30 replaces the halfword at 0x24 before the +8. For
                // 0x0310, 0x24 becomes 3 + 8 = 11.
                c.V0 = memory.ReadU16(c.S0 + 0x30u);
                c.V0 = c.V0 & 0xff00u;
                c.V0 = c.V0 >> 8;
                if (c.V0 != 0u) {
                    memory.WriteU16(c.S0 + 0x24u, (ushort)(c.V0));
                }
                c.V0 = memory.ReadU16(c.S0 + 0x24u);
                c.V0 = c.V0 + 0x8u;
                memory.WriteU16(c.S0 + 0x24u, (ushort)(c.V0));
            } else {
                c.V0 = memory.ReadU16(c.S0 + 0x52u);
                c.V0 = c.V0 + 0x1u;
                // The counter at 0x52 is incremented and stored before it is read back for the
                // parity test and the limit test.
                memory.WriteU16(c.S0 + 0x52u, (ushort)(c.V0));
                c.V0 = memory.ReadU32(c.S0 + 0x4u);
                c.V1 = memory.ReadU16(c.S0 + 0x52u);
                // 0x4000 is subtracted from the word at 0x4 on every update call, including the
                // one that destroys the entity.
                c.V0 = c.V0 - 0x4000u;
                c.V1 = c.V1 & 0x1u;
                memory.WriteU32(c.S0 + 0x4u, c.V0);
                // The halfword at 0x56 advances on even counts only, so counts 2, 4, …, 36 add 18
                // before destruction.
                if (c.V1 == 0u) {
                    c.V0 = memory.ReadU16(c.S0 + 0x56u);
                    c.V0 = c.V0 + 0x1u;
                    memory.WriteU16(c.S0 + 0x56u, (ushort)(c.V0));
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x52u);
                // Since the count is signed, a value of 37 or more fails the test, so the 37th
                // update call destroys the entity.
                c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 0x801c1288u;
                    DestroyEntity_np3(c, mem);
                }
            }
            c.RA = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// On setup, this writes fixed values and advances 0x2c by one so that later calls take the
        /// update path. The update moves the entity, steps its animation with the table at
        /// 0x80182008, and destroys the entity when AnimateEntity_np3 returns zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_np3(CpuContext ctx, IMemory mem) {
            PSMemory memory = (PSMemory)mem;
            CpuContext c = ctx;
            c.SP = c.SP - 24u;
            memory.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20u, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 0x2cu);
            if (c.V0 == 0u) {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xa54u;
                c.RA = 0x801c12ccu;
                InitializeEntity_np3(c, mem);
                c.V0 = 0xf0u;
                memory.WriteU8(c.S0 + 0x6cu, (byte)(c.V0));
                c.V0 = 0x1a0u;
                memory.WriteU16(c.S0 + 0x1au, (ushort)(c.V0));
                memory.WriteU16(c.S0 + 0x1cu, (ushort)(c.V0));
                c.V0 = 0x8u;
                memory.WriteU16(c.S0 + 0x54u, (ushort)(c.V0));
                c.V0 = 0x1u;
                memory.WriteU16(c.S0 + 0x56u, (ushort)(c.V0));
                c.V0 = memory.ReadU16(c.S0 + 0x24u);
                c.V1 = memory.ReadU16(c.S0 + 0x30u);
                c.V0 = c.V0 + 0x10u;
                memory.WriteU16(c.S0 + 0x24u, (ushort)(c.V0));
                // A zero halfword at 0x30 selects the default 0x8160 for 0x16; otherwise the
                // halfword at 0x30 is copied.
                if (c.V1 == 0u) {
                    c.V0 = 0x8160u;
                    memory.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
                } else {
                    c.V0 = memory.ReadU16(c.S0 + 0x30u);
                    memory.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
                }
                c.V0 = memory.ReadU16(c.S0 + 0x2cu);
                c.V0 = c.V0 + 0x1u;
                memory.WriteU16(c.S0 + 0x2cu, (ushort)(c.V0));
            } else {
                c.RA = 0x801c1334u;
                // A0 still holds the entity from entry, so MoveEntity_np3 acts on it.
                MoveEntity_np3(c, mem);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2008u;
                c.A1 = c.S0;
                c.RA = 0x801c1344u;
                AnimateEntity_np3(c, mem);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 0x801c1354u;
                    DestroyEntity_np3(c, mem);
                }
            }
            c.RA = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// A0 is an id, A1 a source entity and A2 the destination. The destination is destroyed
        /// first, then given the id, a handler word from a table, and copies of several source
        /// halfwords.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_np3(CpuContext ctx, IMemory mem) {
            PSMemory memory = (PSMemory)mem;
            CpuContext c = ctx;
            c.SP = c.SP - 32u;
            memory.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            memory.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            memory.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 28u, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801c1390u;
            // The destination fields are written after this call, so whatever DestroyEntity_np3
            // sets cannot overwrite them.
            DestroyEntity_np3(c, mem);
            memory.WriteU16(c.S1 + 0x26u, (ushort)(c.S0));
            c.S0 = c.S0 & 0xffffu;
            // The id indexes four-byte entries. For id 3, the word is read from 0x80180000 + 12 +
            // 0x8cc = 0x801808d8.
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = memory.ReadU32(c.At + 0x8ccu);
            memory.WriteU32(c.S1 + 0x28u, c.V0);
            c.V0 = memory.ReadU16(c.S2 + 0x2u);
            memory.WriteU16(c.S1 + 0x2u, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S2 + 0x6u);
            memory.WriteU16(c.S1 + 0x6u, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S2 + 0x5au);
            memory.WriteU16(c.S1 + 0x5au, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S2 + 0x24u);
            // V1 is built from two halves, so the word stored at 0x34 is 0xcd002000.
            c.V1 = 0xcd000000u;
            memory.WriteU16(c.S1 + 0x24u, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S2 + 0x54u);
            c.V1 = c.V1 | 0x2000u;
            memory.WriteU32(c.S1 + 0x34u, c.V1);
            memory.WriteU16(c.S1 + 0x54u, (ushort)(c.V0));
            c.V1 = memory.ReadU16(c.S2 + 0x16u);
            // If bit 15 of the source's halfword at 0x16 is set, the source's halfword at 0x6a is
            // used instead of it.
            c.V0 = c.V1 & 0x8000u;
            if (c.V0 != 0u) {
                c.V0 = memory.ReadU16(c.S2 + 0x6au);
                memory.WriteU16(c.S1 + 0x16u, (ushort)(c.V0));
            } else {
                memory.WriteU16(c.S1 + 0x16u, (ushort)(c.V1));
            }
            c.RA = memory.ReadU32(c.SP + 28u);
            c.S2 = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Expects SP to point at a 32-byte frame with S0, S1, S2 and RA at 16..28, the layout
        /// MakeEntityFromId_np3 pushes. It stores V0 at S1 + 0x16 and then pops that frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C1408_np3(CpuContext ctx, IMemory mem) {
            PSMemory memory = (PSMemory)mem;
            CpuContext c = ctx;
            memory.WriteU16(c.S1 + 0x16u, (ushort)(c.V0));
            c.RA = memory.ReadU32(c.SP + 28u);
            c.S2 = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Calls the guest routine at 0x801b90bc twice to get two shared values. It then makes six
        /// attempts to allocate an entity and spawn one from the record at 0x80070000 - 0x3c48.
        /// Each spawned entity is tagged with its position in the loop and with both shared values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MakeExplosions_np3(CpuContext ctx, IMemory mem) {
            PSMemory memory = (PSMemory)mem;
            CpuContext c = ctx;
            c.SP = c.SP - 48u;
            memory.WriteU32(c.SP + 40u, c.RA);
            memory.WriteU32(c.SP + 36u, c.S5);
            memory.WriteU32(c.SP + 32u, c.S4);
            memory.WriteU32(c.SP + 28u, c.S3);
            memory.WriteU32(c.SP + 24u, c.S2);
            memory.WriteU32(c.SP + 20u, c.S1);
            memory.WriteU32(c.SP + 16u, c.S0);
            c.RA = 0x801c1454u;
            Dispatch.Call(c, mem, 0x801b90bcu);
            // The first call's result is kept in 0..3 and stored in every spawned entity at 0x84.
            c.S4 = c.V0 & 3u;
            c.RA = 0x801c145cu;
            Dispatch.Call(c, mem, 0x801b90bcu);
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 8;
            // Example: a low nibble of 5 gives (5 << 8) - 2048 = -768, stored as the halfword
            // 0xFD00. The range is -2048..1792 in steps of 256.
            c.S3 = c.V0 - 2048u;
            c.S1 = 0u;
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 0x27a8u;
            c.S5 = 6u;
            c.A0 = c.S2;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, mem);
                c.A1 = c.S2 + 0x1780u;
                c.RA = 0x801c1484u;
                AllocEntity_np3(c, mem);
                c.S0 = c.V0;
                // A0 = 2 is the first argument to CreateEntityFromEntity_np3. A zero result from
                // AllocEntity_np3 skips the spawn but still uses up an iteration.
                c.A0 = 2u;
                if (c.S0 != 0u) {
                    c.A1 = 0x80070000u;
                    c.A1 = memory.ReadU32(c.A1 - 0x3c48u);
                    c.A2 = c.S0;
                    c.RA = 0x801c14a0u;
                    CreateEntityFromEntity_np3(c, mem);
                    // The byte at 0x85 counts down 6, 5, …, 1 by iteration, so a skipped
                    // allocation leaves a gap in those values.
                    c.V0 = c.S5 - c.S1;
                    memory.WriteU8(c.S0 + 0x85u, (byte)(c.V0));
                    memory.WriteU16(c.S0 + 0x80u, (ushort)(c.S3));
                    memory.WriteU8(c.S0 + 0x84u, (byte)(c.S4));
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                // A0 is reloaded because the calls can change it, and AllocEntity_np3 needs the
                // range start again on the next pass.
                c.A0 = c.S2;
                if (c.V0 == 0u) {
                    break;
                }
            }
            c.RA = memory.ReadU32(c.SP + 40u);
            c.S5 = memory.ReadU32(c.SP + 36u);
            c.S4 = memory.ReadU32(c.SP + 32u);
            c.S3 = memory.ReadU32(c.SP + 28u);
            c.S2 = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
