/*
 * Runs one frame of a breakable wall segment entity whose pointer arrives in A0 and stays in S2,
 * dispatching on the 16-bit step at +0x2C. Step 0 initialises the entity and its fields, and step
 * 1 passes changes in +0x3E to a related entity and then, once bit 0x100 of +0x34 is set, marks
 * that entity and advances the step. Step 2 spawns seven child entities once, guarded by the
 * substep at +0x2E. The callee-saved registers S0 to S4 and RA are spilled to a 56-byte stack
 * frame on entry and reloaded before returning, so callers see them unchanged.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rcat {
        /// <summary>
        /// Emulates a MIPS routine on the shared CpuContext, so arguments, results and return
        /// addresses travel through registers rather than C# parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBreakableWallSegment_rcat(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 56;
            // S2 is saved before it is overwritten with the entity pointer, and every saved slot
            // is restored from the same offsets at the end.
            mem.WriteU32(c.SP + 40, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 52, c.RA);
            mem.WriteU32(c.SP + 48, c.S4);
            mem.WriteU32(c.SP + 44, c.S3);
            mem.WriteU32(c.SP + 36, c.S1);
            mem.WriteU32(c.SP + 32, c.S0);
            c.V1 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = 0x1;
            // Only step 1 takes this branch; steps 0 and 2 go through the else path, and higher
            // steps fall straight to the epilogue.
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 0x2 ? 1u : 0u;
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x3E);
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x80);
                c.A1 = c.V1;
                // +0x80 caches the last seen value of +0x3E, so nothing happens until +0x3E
                // changes.
                if (c.V1 == c.V0) {
                    c.A0 = c.V0;
                } else {
                    c.A0 = c.V0;
                    c.V1 = mem.ReadU16(c.S2 + 0x30);
                    // The shifts compute 188 times the index at +0x30 (3v, 48v, 47v, 188v), and
                    // the related entity sits that many bytes below this one; index 2 gives S2 -
                    // 376.
                    c.V0 = (c.V1 << 1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (c.V0 << 4);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = (c.V0 << 2);
                    c.V0 = c.S2 - c.V0;
                    c.V1 = mem.ReadU16(c.V0 + 0x82);
                    // The amount added is cached minus current; if +0x80 was 8 and +0x3E is now 5,
                    // the related entity's +0x82 grows by 3.
                    c.A0 = c.A0 - c.A1;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.V0 + 0x82, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S2 + 0x3E);
                    // Refreshes the cache so the same change is not applied again next frame.
                    mem.WriteU16(c.S2 + 0x80, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = mem.ReadU32(c.S2 + 0x34);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0) {
                    // The same 188-byte stride locates the related entity again, and the low byte
                    // of the index is ORed into its byte at +0x84.
                    c.V1 = mem.ReadU16(c.S2 + 0x30);
                    c.A0 = mem.ReadU8(c.S2 + 0x30);
                    c.V0 = (c.V1 << 1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (c.V0 << 4);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = (c.V0 << 2);
                    c.V0 = c.S2 - c.V0;
                    c.V1 = mem.ReadU8(c.V0 + 0x84);
                    c.V1 = c.V1 | c.A0;
                    mem.WriteU8(c.V0 + 0x84, (byte)(c.V1 & 0xFF));
                    // Advancing the step stops the step 1 logic from running on later frames.
                    c.V0 = mem.ReadU16(c.S2 + 0x2C);
                    c.V0 = c.V0 + 0x1;
                    mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                }
            } else {
                c.V0 = c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        // Builds the constant pointer argument for InitializeEntity in two halves,
                        // as the MIPS lui/addiu pair does.
                        c.A0 = 0x8018_0000;
                        c.A0 = c.A0 + 0x1024;
                        c.RA = 0x801B_3550;
                        InitializeEntity_rcat(c, m);
                        c.V0 = 0x2;
                        mem.WriteU16(c.S2 + 0x3C, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x8;
                        mem.WriteU16(c.S2 + 0x3E, (ushort)(c.V0 & 0xFFFF));
                        // Rereading +0x3E right after storing 8 seeds the +0x80 cache with 8, so
                        // step 1 sees no change until +0x3E moves.
                        c.V1 = mem.ReadU16(c.S2 + 0x3E);
                        c.V0 = 0x10;
                        mem.WriteU8(c.S2 + 0x46, (byte)(c.V0 & 0xFF));
                        c.V0 = 0xC;
                        mem.WriteU8(c.S2 + 0x47, (byte)(c.V0 & 0xFF));
                        c.V0 = 0xC;
                        mem.WriteU16(c.S2 + 0x12, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S2 + 0x80, (ushort)(c.V1 & 0xFFFF));
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0) {
                        c.V0 = mem.ReadU16(c.S2 + 0x2E);
                        // The spawning below runs only while the substep is 0; the increment at
                        // the end makes it run once.
                        if (c.V0 == 0) {
                            c.S3 = 0x8008_0000;
                            // S3 and S3 + 0x1780 are the two bounds passed to every AllocEntity
                            // call in this step.
                            c.S3 = c.S3 - 0x27A8;
                            c.A0 = c.S3;
                            c.A1 = c.S3 + 0x1780;
                            c.RA = 0x801B_3650;
                            AllocEntity_rcat(c, m);
                            c.S0 = c.V0;
                            // A zero result means no entity was allocated, so setup is skipped. S1
                            // is cleared on both paths because it becomes the loop counter.
                            if (c.S0 == 0) {
                                c.S1 = 0x0;
                            } else {
                                c.S1 = 0x0;
                                c.A0 = 0x2;
                                c.A1 = c.S2;
                                c.A2 = c.S0;
                                c.RA = 0x801B_366C;
                                CreateEntityFromEntity_rcat(c, m);
                                c.V0 = mem.ReadU16(c.S0 + 0x6);
                                c.V1 = 0x13;
                                // This child gets 0x13 at +0x30 and has its +0x6 raised by 8 from
                                // the value copied in by CreateEntityFromEntity.
                                mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1 & 0xFFFF));
                                c.V0 = c.V0 + 0x8;
                                mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0 & 0xFFFF));
                            }
                            c.S4 = 0x10;
                            c.A0 = c.S3;
                            while (true) {
                                // Each loop pass polls interrupts so emulated interrupts can run
                                // during the spawning loops.
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A1 = c.S3 + 0x1780;
                                c.RA = 0x801B_3690;
                                AllocEntity_rcat(c, m);
                                c.S0 = c.V0;
                                // A failed allocation skips only that child; the counter still
                                // advances, so fewer entities may exist afterwards.
                                if (c.S0 == 0) {
                                    c.A0 = 0x6;
                                } else {
                                    c.A0 = 0x6;
                                    c.A1 = c.S2;
                                    c.A2 = c.S0;
                                    c.RA = 0x801B_36A8;
                                    CreateEntityFromEntity_rcat(c, m);
                                    c.V1 = mem.ReadU16(c.S0 + 0x2);
                                    c.V0 = c.S1 << 4;
                                    mem.WriteU16(c.S0 + 0x30, (ushort)(c.S4 & 0xFFFF));
                                    c.V1 = c.V1 + 0x10;
                                    // The +0x2 offsets are 0x10 - 16 * S1, giving +16, 0 and -16
                                    // for the three children.
                                    c.V1 = c.V1 - c.V0;
                                    mem.WriteU16(c.S0 + 0x2, (ushort)(c.V1 & 0xFFFF));
                                }
                                c.S1 = c.S1 + 0x1;
                                c.V0 = c.S1 < 0x3 ? 1u : 0u;
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.A0 = c.S3;
                            }
                            // S1 restarts at 0 for the four-child loop.
                            c.A0 = c.S3;
                            c.S1 = 0x0;
                            do {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A0 = c.S3;
                                c.A1 = c.S3 + 0x1780;
                                c.RA = 0x801B_36E0;
                                AllocEntity_rcat(c, m);
                                c.S0 = c.V0;
                                if (c.S0 == 0) {
                                    c.A0 = 0x31;
                                } else {
                                    c.A0 = 0x31;
                                    c.A1 = c.S2;
                                    c.A2 = c.S0;
                                    c.RA = 0x801B_36F8;
                                    CreateEntityFromEntity_rcat(c, m);
                                    c.RA = 0x801B_3700;
                                    Random_rcat(c, m);
                                    // Random overwrote V0, so the offset is built from the fresh
                                    // value: S1 * 8 + (rand & 3) - 16 is subtracted from +0x2.
                                    // With S1 = 0 and rand & 3 = 1, +0x2 grows by 15; with S1 = 3
                                    // and rand & 3 = 0, it shrinks by 8.
                                    c.A0 = (c.S1 << 3);
                                    c.V0 = c.V0 & 0x3;
                                    c.V0 = c.V0 - 0x10;
                                    c.V1 = mem.ReadU16(c.S0 + 0x2);
                                    c.A0 = c.A0 + c.V0;
                                    c.V1 = c.V1 - c.A0;
                                    mem.WriteU16(c.S0 + 0x2, (ushort)(c.V1 & 0xFFFF));
                                    c.RA = 0x801B_3720;
                                    Random_rcat(c, m);
                                    c.V1 = mem.ReadU16(c.S0 + 0x6);
                                    // +0x6 gets a random 0 to 7 added.
                                    c.V0 = c.V0 & 0x7;
                                    c.A0 = c.V1 + c.V0;
                                    mem.WriteU16(c.S0 + 0x6, (ushort)(c.A0 & 0xFFFF));
                                    c.V1 = mem.ReadU16(c.S2 + 0x30);
                                    c.V0 = 0x2;
                                    // Only when this segment's +0x30 equals 2 is the child's +0x6
                                    // lowered by a further 0x18; otherwise the subtraction result
                                    // is not stored.
                                    if (c.V1 != c.V0) {
                                        c.V0 = c.A0 - 0x18;
                                    } else {
                                        c.V0 = c.A0 - 0x18;
                                        mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0 & 0xFFFF));
                                    }
                                    // Each child stores its loop index 0 to 3 at +0x30.
                                    mem.WriteU16(c.S0 + 0x30, (ushort)(c.S1 & 0xFFFF));
                                }
                                c.S1 = c.S1 + 0x1;
                                c.V0 = c.S1 < 0x4 ? 1u : 0u;
                            } while (c.V0 != 0);
                            c.V0 = mem.ReadU16(c.S2 + 0x2E);
                            // Raising the substep blocks a second spawn on the next frame while
                            // the step remains 2.
                            c.V0 = c.V0 + 0x1;
                            mem.WriteU16(c.S2 + 0x2E, (ushort)(c.V0 & 0xFFFF));
                        }
                    }
                }
            }
            // The epilogue restores registers from the offsets used in the prologue and releases
            // the 0x38-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x34);
            c.S4 = mem.ReadU32(c.SP + 0x30);
            c.S3 = mem.ReadU32(c.SP + 0x2C);
            c.S2 = mem.ReadU32(c.SP + 0x28);
            c.S1 = mem.ReadU32(c.SP + 0x24);
            c.S0 = mem.ReadU32(c.SP + 0x20);
            c.SP = c.SP + 0x38;
        }
    }
}
