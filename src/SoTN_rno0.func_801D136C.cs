/*
 * Runs one frame for an object whose state is the halfword at +44. State 0 sets it up, state 19
 * increments +46 once and then clears +86, and every other state queries a global probe function
 * and moves +6 by a value it returns. State 22 adds a sequence on the counter at +46 that waits on
 * the byte 16 bytes before the object and then spawns one object from this one.
 */
namespace Recompiled {
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    
    public static partial class SoTN_rno0 {
        // Address: 0x801D136C
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D136C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Reserves a 72-byte frame: S0, S1 and RA are saved at +56..+64, and the probe's
            // output buffer starts at SP+16.
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 64u, c.RA);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = 19u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 20 ? 1 : 0);
                c.V0 = mem.ReadU16(c.S0 + 46u);
                if (c.V0 == 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 46u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                } else {
                    mem.WriteU16(c.S0 + 86u, (ushort)(0u));
                }
            } else {
                c.V0 = (uint)((int)c.V1 < 20 ? 1 : 0);
                // State 0 setup: bit 0 of +48 chooses +36 = 109 with +22 = 33332, or +36 = 113
                // alone; +25, +86, +70 and +71 get fixed values. This path skips the probe.
                if (c.V0 != 0u && c.V1 == 0u) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 3024u;
                    c.RA = 2149389260u;
                    RNO0_InitializeEntity(c, m);
                    c.V0 = 4u;
                    mem.WriteU8(c.S0 + 25u, (byte)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 48u);
                    c.V1 = 16u;
                    c.V0 = c.V0 & 1u;
                    mem.WriteU16(c.S0 + 86u, (ushort)(c.V1));
                    if (c.V0 != 0u) {
                        c.V0 = 109u;
                        mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                        c.V0 = 33332u;
                        mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                    } else {
                        c.V0 = 113u;
                        mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                    }
                    c.V0 = 4u;
                    mem.WriteU8(c.S0 + 70u, (byte)(c.V0));
                    c.V0 = 6u;
                    mem.WriteU8(c.S0 + 71u, (byte)(c.V0));
                } else {
                    // Only states 20 and above reach the state-22 checks; states 1 to 18 go
                    // straight to the shared probe below.
                    if (c.V0 == 0u) {
                        c.V0 = 22u;
                        if (c.V1 == c.V0) {
                            c.V0 = 2u;
                            c.V1 = mem.ReadU16(c.S0 + 46u);
                            // Sub-state 2 allocates one record from a fixed range and creates it
                            // from this object with +48 = 1. It then clears +86 and advances +46
                            // to 3, even if no record was free.
                            if (c.V1 == c.V0) {
                                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                                c.A0 = 2148007936u;
                                c.A0 = c.A0 - 10152u;
                                c.A1 = c.A0 + 6016u;
                                c.RA = 2149389456u;
                                RNO0_AllocEntity(c, m);
                                c.S1 = c.V0;
                                c.A0 = 2u;
                                if (c.S1 != 0u) {
                                    c.A1 = c.S0;
                                    c.A2 = c.S1;
                                    c.RA = 2149389480u;
                                    RNO0_CreateEntityFromEntity(c, m);
                                    c.V0 = 1u;
                                    mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                                    c.V0 = mem.ReadU16(c.S0 + 48u);
                                    c.V0 = c.V0 & 1u;
                                    c.V0 = 117u;
                                    if (c.V0 == 0u) {
                                    }
                                    // The child's +36 is 117 when bit 0 of this object's +48 is
                                    // set, and 113 when it is clear.
                                    if ((mem.ReadU16(c.S0 + 48u) & 1u) == 0u) {
                                        c.V0 = 113u;
                                    }
                                    mem.WriteU16(c.S1 + 36u, (ushort)(c.V0));
                                }
                                c.V0 = mem.ReadU16(c.S0 + 46u);
                                mem.WriteU16(c.S0 + 86u, (ushort)(0u));
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                            } else {
                                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = 1u;
                                } else {
                                    c.V0 = 1u;
                                    // Sub-state 1 waits for the byte 16 bytes before the object to
                                    // become nonzero, then sets +172 and advances to 2.
                                    if (c.V1 == c.V0) {
                                        c.V0 = mem.ReadU8(c.S0 - 16u);
                                        c.V1 = 1u;
                                        if (c.V0 != 0u) {
                                            c.V0 = mem.ReadU16(c.S0 + 46u);
                                            mem.WriteU8(c.S0 + 172u, (byte)(c.V1));
                                            c.V0 = c.V0 + 1u;
                                            mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                                        }
                                    }
                                }
                            }
                        } else {
                            c.V0 = 2u;
                        }
                    }
                    // While +46 is 0, bit 0 of +48 picks +36 = 109 with +86 = 4, or +36 = 113 with
                    // +86 = 16, and +46 moves to 1.
                    c.V0 = mem.ReadU16(c.S0 + 46u);
                    c.A2 = c.SP + 16u;
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 48u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) {
                            c.V0 = 109u;
                            mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                            c.V0 = 4u;
                        } else {
                            c.V0 = 113u;
                            mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                            c.V0 = 16u;
                        }
                        mem.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 46u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                    }
                    // Calls the global probe with the signed position from +2 and +6 (+6 raised by
                    // 6), the buffer at SP+16 and 0.
                    c.A3 = 0u;
                    c.A1 = (uint)((int)(short)mem.ReadU16(c.S0 + 6u));
                    c.A0 = (uint)((int)(short)mem.ReadU16(c.S0 + 2u));
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A1 + 6u;
                    c.RA = 2149389648u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    // Bit 0 clear: +30 becomes 0xFF00 (-256 as a signed halfword), and +128 and
                    // +173 are cleared, so the sound can play again.
                    if (c.V0 == 0u) {
                        c.V0 = 4294967040u;
                        mem.WriteU16(c.S0 + 30u, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 128u, (ushort)(0u));
                        mem.WriteU8(c.S0 + 173u, (byte)(0u));
                    } else {
                        // Bit 0 set: +128 = 1, +30 = 0, and +6 moves by the halfword at SP+40,
                        // which is offset 24 in the output buffer. Sound 1607 plays only when +173
                        // is clear, and +173 is then set.
                        c.V0 = 1u;
                        c.A0 = mem.ReadU16(c.SP + 40u);
                        mem.WriteU16(c.S0 + 128u, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        c.V1 = mem.ReadU8(c.S0 + 173u);
                        mem.WriteU16(c.S0 + 30u, (ushort)(0u));
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                        if (c.V1 == 0u) {
                            c.A0 = 1607u;
                            c.RA = 2149389708u;
                            RNO0_PlaySfxPositional(c, m);
                            c.V0 = 1u;
                            mem.WriteU8(c.S0 + 173u, (byte)(c.V0));
                        }
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }
    }
}
