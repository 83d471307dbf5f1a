/*
 * Entity behaviour routines that run against an emulated CPU register context and a memory bus,
 * using the usual MIPS-style calling convention. Each routine reserves a 32-byte stack frame in
 * emulated memory, saves the callee-saved registers and RA there, and treats A0 as a pointer to an
 * entity record. The halfword at entity offset 44 picks the path: when it is zero the routine
 * calls InitializeEntity_wrp and fills fields from lookup tables; otherwise it runs the per-frame
 * logic. Helpers receive their arguments in A0/A1 and return results in V0, and RA is set before
 * each call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.CompilerServices;
namespace Recompiled {
    public static partial class SoTN_wrp {
        /// <summary>
        /// Sets up a background-block entity from a 20-byte record chosen by the halfword at +48,
        /// then animates it on every call, including the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WRP_EntityBackgroundBlock(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The 32-byte frame holds S0, S1 and RA at offsets 16, 20 and 24; these are restored
            // at the end so the caller's registers survive the helper calls.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0     ;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.A0 = mem.ReadU16(c.S0 + 44u);
            // Multiplies the parameter by 20 as ((p<<2)+p)<<2, so the record address is
            // base+1248+20p; for example p=3 gives an offset of 60.
            c.V0 = c.V1     << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0     << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1248u;
            // S1 is computed the same way on both paths, so the animation step below always has a
            // valid record address.
            if (c.A0 != 0u) {
                c.S1 = c.V0 + c.V1;
            } else {
                c.S1 = c.V0 + c.V1;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1172u;
                c.RA = 2149085208u;
                InitializeEntity_wrp(c, m);
                // Copies record halfwords 0, 2, 4 and 6 into entity offsets 84, 36, 90 and 22;
                // bytes 8 and 10 go to 25 and 24, and byte 9 is not used.
                c.V0 = mem.ReadU16(c.S1 + 0u);
                mem.WriteU16(c.S0 + 84u, (System.UInt16)(c.V0     ));
                c.V0 = mem.ReadU16(c.S1 + 2u);
                mem.WriteU16(c.S0 + 36u, (System.UInt16)(c.V0     ));
                c.V0 = mem.ReadU16(c.S1 + 4u);
                mem.WriteU16(c.S0 + 90u, (System.UInt16)(c.V0     ));
                c.V0 = mem.ReadU16(c.S1 + 6u);
                mem.WriteU16(c.S0 + 22u, (System.UInt16)(c.V0     ));
                c.V0 = mem.ReadU8(c.S1 + 8u);
                mem.WriteU8(c.S0 + 25u, (System.Byte)(c.V0     ));
                c.V0 = mem.ReadU8(c.S1 + 10u);
                mem.WriteU8(c.S0 + 24u, (System.Byte)(c.V0     ));
                // The word at record+12 replaces entity+52 only when it is nonzero, so a zero
                // keeps the value left by InitializeEntity_wrp.
                c.V0 = mem.ReadU32(c.S1 + 12u);
                if (c.V0 != 0u) {
                    mem.WriteU32(c.S0 + 52u, c.V0);
                }
                // Only a parameter of exactly 1 writes 512 to both +26 and +28.
                c.V1 = mem.ReadU16(c.S0 + 48u);
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    c.V0 = 512u;
                } else {
                    c.V0 = 512u;
                    mem.WriteU16(c.S0 + 28u, (System.UInt16)(c.V0     ));
                    mem.WriteU16(c.S0 + 26u, (System.UInt16)(c.V0     ));
                }
            }
            // AnimateEntity_wrp takes the record's word at +16 in A0 and the entity in A1.
            c.A0 = mem.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 2149085336u;
            AnimateEntity_wrp(c, m);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Camera-lock entity: on initialization it picks fields from byte tables; afterwards it
        /// writes camera bounds into four global words starting at +12480, depending on the
        /// player's side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WRP_EntityLockCamera(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0     ;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the 16-bit parameter for both the init path and the run path.
            c.S1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                // The byte at +109 is cleared on every call, whichever path is taken.
                mem.WriteU8(c.S0 + 109u, (System.Byte)(c.ZERO));
            } else {
                mem.WriteU8(c.S0 + 109u, (System.Byte)(c.ZERO));
                c.V1 = c.S1 & 65535;
                c.V0 = (uint)(((int)c.V1 < (int)(4)) ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = (uint)(((int)c.V1 < (int)(6)) ? 1 : 0);
                } else {
                    c.V0 = (uint)(((int)c.V1 < (int)(6)) ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 6u;
                    } else {
                        c.V0 = 6u;
                        if (c.V1 != c.V0) {
                            goto L1;
                        }
                        goto L0;
                    }
                    c.V0 = 2147942400u;
                    // For parameters 0–5, a nonzero word at +12480 means the bounds are already
                    // set and nothing is written.
                    c.V0 = mem.ReadU32(c.V0 + 12480u);
                    if (c.V0 != 0u) {
                        goto L2;
                    }
                    goto L1;
                L0:
                    c.V0 = 2148073472u;
                    // Tests bit 0x10 of a global halfword; while it is clear, parameter 6 falls
                    // through to the normal bounds update at L1.
                    c.V0 = mem.ReadU16(c.V0 + 29840u);
                    c.V0 = c.V0 & 16;
                    if (c.V0 == 0u) {
                        c.V0 = 1280u;
                    } else {
                        c.V0 = 1280u;
                        c.At = 2147942400u;
                        // When the bit is set, the word at +12480 is zeroed, the word at +12488 is
                        // set to 1280, and +44 is incremented.
                        mem.WriteU32(c.At + 12480u, (System.UInt32)(0u));
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12488u, (System.UInt32)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 44u, (System.UInt16)(c.V0     ));
                        goto L2;
                    }
                }
            L1:
                c.V0 = mem.ReadU16(c.S0 + 68u);
                // A zero halfword at +68 skips the bounds update for this call.
                if (c.V0 == 0u) {
                    goto L2;
                }
                c.RA = 2149085552u;
                GetSideToPlayer_wrp(c, m);
                c.V1 = mem.ReadU16(c.S0 + 124u);
                // GetSideToPlayer_wrp returns bits in V0, and the halfword at +124 chooses whether
                // bit 1 or bit 0 is tested; either way the result is 0 or 4.
                if (c.V1 != 0u) {
                    c.V0 = c.V0 & 2;
                    c.V1 = c.V0     << 1;
                } else {
                    c.V0 = c.V0 & 1;
                    c.V1 = c.V0     << 2;
                }
                // The table index is side+8p, read as halfwords from base+1336; for example p=2
                // with the side bit set gives index 20, which is byte offset 40.
                c.V0 = c.S1     << 3;
                c.S1 = c.V1 + c.V0;
                c.V0 = c.S1 & 65535;
                c.V0 = c.V0     << 1;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 1336u;
                c.V0 = c.V0 + c.V1;
                // Four consecutive halfwords are widened into the words at +12480, +12484, +12488
                // and +12492.
                c.V1 = mem.ReadU16(c.V0 + 0u);
                c.V0 = c.V0 + 2u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12480u, (System.UInt32)(c.V1));
                c.V1 = mem.ReadU16(c.V0 + 0u);
                c.V0 = c.V0 + 2u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12484u, (System.UInt32)(c.V1));
                c.V1 = mem.ReadU16(c.V0 + 0u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12488u, (System.UInt32)(c.V1));
                c.V0 = mem.ReadU16(c.V0 + 2u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12492u, (System.UInt32)(c.V0));
                goto L2;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1160u;
            c.RA = 2149085696u;
            InitializeEntity_wrp(c, m);
            c.V1 = c.S1 & 65535;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // The per-parameter byte at base+1328 is stored in +124 on both branches; if it is
            // nonzero, 16 goes to +71, and otherwise 16 goes to +70, with the other field taken
            // from base+1320.
            c.V0 = mem.ReadU8(c.At + 1328u);
            if (c.V0 != 0u) {
                goto L3;
            }
            mem.WriteU16(c.S0 + 124u, (System.UInt16)(c.V0     ));
            goto L4;
        L3:
            mem.WriteU16(c.S0 + 124u, (System.UInt16)(c.V0     ));
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU8(c.At + 1320u);
            c.V0 = 16u;
            mem.WriteU8(c.S0 + 71u, (System.Byte)(c.V0));
            mem.WriteU8(c.S0 + 70u, (System.Byte)(c.V1));
            goto L2;
        L4:
            c.V0 = 16u;
            mem.WriteU8(c.S0 + 70u, (System.Byte)(c.V0));
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 1320u);
            mem.WriteU8(c.S0 + 71u, (System.Byte)(c.V0     ));
        L2:
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Breakable object; the top four bits of the parameter (p&gt;&gt;12, 0–15) select its
        /// entries in several tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBreakable_wrp(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0     ;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.S0 = c.V0     >> 12;
            } else {
            c.S0 = c.V0     >> 12;
            c.S2 = c.S0 & 65535;
            c.V0 = c.S2     << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // Animation data is a word table at base+1464, indexed by the type times 4.
            c.A0 = mem.ReadU32(c.At + 1464u);
            c.A1 = c.S1;
            c.RA = 2149085876u;
            AnimateEntity_wrp(c, m);
            c.V0 = mem.ReadU16(c.S1 + 68u);
            // The break sequence runs only when the halfword at +68 is nonzero.
            if (c.V0 == 0u) {
                goto L0;
            }
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1588u;
            c.RA = 2149085912u;
            // Calls through a function pointer read from memory, passing 1588 in A0.
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149085928u;
            // AllocEntity_wrp searches the range from A0 to A0+6016; a zero result skips setting
            // up the spawned entity.
            AllocEntity_wrp(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
            c.A0 = 2u;
            c.A1 = c.S0;
            c.RA = 2149085948u;
            CreateEntityFromCurrentEntity_wrp(c, m);
            c.At = 2149056512u;
            c.At = c.At + c.S2;
            c.V0 = mem.ReadU8(c.At + 1504u);
            // The spawned entity gets its +48 parameter from the byte table at base+1504 for this
            // type.
            mem.WriteU16(c.S0 + 48u, (System.UInt16)(c.V0     ));
            }
            c.A0 = c.S1;
            c.RA = 2149085976u;
            // The breakable is replaced even when no entity could be allocated.
            ReplaceBreakableWithItemDrop_wrp(c, m);
            goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1088u;
            c.RA = 2149086000u;
            InitializeEntity_wrp(c, m);
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16(c.V0 + 29704u);
            // Places the object 20 below a global halfword; the 16-bit store wraps, so for example
            // a value of 10 becomes 65526.
            c.V0 = c.V0 - 20u;
            mem.WriteU16(c.S1 + 36u, (System.UInt16)(c.V0     ));
            c.V0 = c.S0 & 65535;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 1528u);
            mem.WriteU8(c.S1 + 24u, (System.Byte)(c.V1));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 1496u);
            c.V0 = c.V0     << 1;
            mem.WriteU8(c.S1 + 71u, (System.Byte)(c.V1));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // The halfword table at base+1512 is indexed by the type times 2, while the byte
            // tables at 1528 and 1496 use the type directly.
            c.V0 = mem.ReadU16(c.At + 1512u);
            mem.WriteU16(c.S1 + 84u, (System.UInt16)(c.V0));
        L0:
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs EntityWarpRoom_Impl first, then RandoPatch.FastWarps on the same context and
        /// memory, so the patch sees the state the implementation left behind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWarpRoom(CpuContext c, IMemory m) {
            EntityWarpRoom_Impl(c, m);
            RandoPatch.FastWarps(c, m);
        }
    }
}
