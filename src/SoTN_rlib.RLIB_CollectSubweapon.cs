/*
 * Item-pickup handlers that work on a shared CpuContext register set and PSMemory, with each
 * method reserving 24 bytes of stack, saving RA (and S0 where used) there and restoring them
 * before returning. The three Collect handlers first call, through Dispatcher, a function pointer
 * read from one fixed memory word, passing a constant in A0. Every handler except
 * RLIB_CollectSubweapon ends by passing the word stored at one shared address to
 * DestroyEntity_rlib, while RLIB_CollectSubweapon may instead keep that entity and rewrite several
 * of its fields. The halfword and word cells written here are global state read elsewhere.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled {
    public static partial class SoTN_rlib {
        /// <summary>
        /// Takes a 16-bit index in A0, keeps it in S0 across the first dispatched call, looks up a
        /// new halfword in a table, stores it into a global cell and compares it with the value
        /// that cell held before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RLIB_CollectSubweapon(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            /* sw */mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792;/* lui */
            c.V0 = /* lw */mem.ReadU32(c.V0 - 14372);
            /* sw */mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 1660;/* ori */
            // RA is loaded with a return address before each call, so the caller's RA must already
            // be saved on the stack.
            c.RA = 2149218180;
            /* jalr */Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472;/* lui */
            c.V1 = c.V1 + 31740;/* addiu */
            c.S0 &= 65535;/* andi */
            c.S0 <<= 1;/* sll */
            // The cell's old value is read before the store below replaces it, since the
            // comparison afterwards needs it.
            c.A0 = /* lhu */mem.ReadU16(c.V1);
            c.At = 2149056512;/* lui */
            // The index is doubled because the table holds halfwords; for example, index 3 reads
            // the entry 6 bytes past base+4968.
            c.At = c.At + c.S0;/* addu */
            c.V0 = /* lhu */mem.ReadU16(c.At + 4968);
            c.S0 = 2147942400;/* lui */
            c.S0 += 13272;/* addiu */
            /* sw */mem.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 65535;/* andi */
            // If the value changed, A0 comes from a second halfword table indexed by the old value
            // and the byte to store is 96; if it is unchanged, A0 is forced to 1 and 16 is stored,
            // so that path never destroys the entity.
            if (c.V1 != c.V0) {
                c.V0 = c.V1 << 1;/* sll */
                c.At = 2149056512;/* lui */
                c.At = c.At + c.V0;/* addu */
                c.A0 = /* lhu */mem.ReadU16(c.At + 5016);
                c.V1 = 2147942400;/* lui */
                c.V1 = /* lw */mem.ReadU32(c.V1 - 15432);
                c.V0 = 96;/* addiu */
            } else {
                c.V0 = c.V1 << 1;/* sll */
                c.A0 = 1;/* addiu */
                c.V1 = 2147942400;/* lui */
                c.V1 = /* lw */mem.ReadU32(c.V1 - 15432);
                c.V0 = 16;/* addiu */
            }
            // A zero entry from the second table means the entity is destroyed once byte offset
            // 109 is set; otherwise the entity is reused and its fields are rewritten.
            if (c.A0 == 0) {
                /* sb */mem.WriteU8(c.V1 + 109, (byte)c.V0);
                c.A0 = 2147942400;/* lui */
                c.A0 = /* lw */mem.ReadU32(c.A0 - 15432);
                c.RA = 2149218408;
                DestroyEntity_rlib(c, m);
            } else {
                /* sb */mem.WriteU8(c.V1 + 109, (byte)c.V0);
                c.V1 = 2147942400;/* lui */
                c.V1 = /* lw */mem.ReadU32(c.V1 - 15432);
                /* sh */mem.WriteU16(c.V1 + 48, (ushort)c.A0);
                // S0 now holds a fixed address and no longer the input index; offset 6 gets the
                // halfword at S0+6 plus 12.
                c.V0 = /* lhu */mem.ReadU16(c.S0 + 6);
                c.A0 = 7;/* addiu */
                c.V0 = c.V0 + 12;/* addiu */
                /* sh */mem.WriteU16(c.V1 + 6, (ushort)c.V0);
                c.RA = 2149218324;
                func_801A6BB8(c, m);
                // Builds 0xFFFD0000 | 0x8000 = 0xFFFD8000 for the word at offset 12 of the entity.
                c.V0 = 4294770688;/* lui */
                c.A0 = 2147942400;/* lui */
                c.A0 = /* lw */mem.ReadU32(c.A0 - 15432);
                c.V0 = c.V0 | 32768;/* ori */
                /* sw */mem.WriteU32(c.A0 + 12, c.V0);
                c.V0 = 5;/* addiu */
                /* sh */mem.WriteU16(c.A0 + 86, (ushort)0);
                /* sh */mem.WriteU16(c.A0 + 138, (ushort)c.V0);
                c.V1 = /* lhu */mem.ReadU16(c.S0 + 20);
                c.V0 = 1;/* addiu */
                // Offset 8 gets 131072 when the halfword at S0+20 is 1, and 4294836224 otherwise,
                // which as a signed word is -131072.
                if (c.V1 == c.V0) {
                    c.V0 = 131072;/* lui */
                } else {
                    c.V0 = 4294836224;/* lui */
                }
                /* sw */mem.WriteU32(c.A0 + 8, c.V0);
            }
            // Restores the saved RA and S0 and releases the 24-byte frame.
            c.RA = /* lw */mem.ReadU32(c.SP + 20);
            c.S0 = /* lw */mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;/* addiu */
        }
        /// <summary>
        /// Both branches make the same first dispatched call. When the word at V0-13920 is zero, a
        /// second dispatched call follows with A0 5 and A1 16384; otherwise 30 is added to a
        /// counter, which is then clamped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_CollectHeartVessel(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147745792;/* lui */
            c.V0 = /* lw */mem.ReadU32(c.V0 - 13920);
            c.SP -= 24;
            /* sw */mem.WriteU32(c.SP + 16, c.RA);
            if (c.V0 == 0) {
                c.V0 = 2147745792;/* lui */
                c.V0 = /* lw */mem.ReadU32(c.V0 - 14372);
                c.A0 = 1658;/* ori */
                c.RA = 2149218536;
                /* jalr */Dispatcher.Call(c, m, c.V0);
                c.A0 = 5;/* addiu */
                c.V0 = 2147745792;/* lui */
                c.V0 = /* lw */mem.ReadU32(c.V0 - 14264);
                c.A1 = 16384;/* lui */
                c.RA = 2149218560;
                /* jalr */Dispatcher.Call(c, m, c.V0);
            } else {
                c.V0 = 2147745792;/* lui */
                c.V0 = /* lw */mem.ReadU32(c.V0 - 14372);
                c.A0 = 1658;/* ori */
                c.RA = 2149218468;
                /* jalr */Dispatcher.Call(c, m, c.V0);
                c.V1 = 2148073472;/* lui */
                c.V1 = c.V1 + 31656;/* addiu */
                c.V0 = /* lw */mem.ReadU32(c.V1);
                c.A0 = 2148073472;/* lui */
                c.A0 = /* lw */mem.ReadU32(c.A0 + 31660);
                c.V0 = c.V0 + 30;/* addiu */
                /* sw */mem.WriteU32(c.V1, c.V0);
                // This is a signed clamp against the limit stored 4 bytes after the counter: with
                // 90 current and a limit of 100, 120 is written and then replaced by 100.
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;/* slt */
                if (c.V0 != 0) {
                    /* sw */mem.WriteU32(c.V1, c.A0);
                }
            }
            // Both branches end by destroying the entity whose pointer sits at the shared address.
            c.A0 = 2147942400;/* lui */
            c.A0 = /* lw */mem.ReadU32(c.A0 - 15432);
            c.RA = 2149218576;
            DestroyEntity_rlib(c, m);
            c.RA = /* lw */mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;/* addiu */
        }
        /// <summary>
        /// Matches the zero branch of RLIB_CollectHeartVessel but passes 32768 in A1, then destroys
        /// the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_CollectLifeVessel(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            c.V0 = 2147745792;/* lui */
            c.V0 = /* lw */mem.ReadU32(c.V0 - 14372);
            /* sw */mem.WriteU32(c.SP + 16, c.RA);
            c.A0 = 1658;/* ori */
            c.RA = 2149218616;
            /* jalr */Dispatcher.Call(c, m, c.V0);
            c.A0 = 5;/* addiu */
            c.V0 = 2147745792;/* lui */
            c.V0 = /* lw */mem.ReadU32(c.V0 - 14264);
            c.A1 = 32768;/* lui */
            c.RA = 2149218640;
            /* jalr */Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400;/* lui */
            c.A0 = /* lw */mem.ReadU32(c.A0 - 15432);
            c.RA = 2149218656;
            DestroyEntity_rlib(c, m);
            c.RA = /* lw */mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;/* addiu */
        }
        /// <summary>
        /// Only destroys the entity at the shared pointer, within its own 24-byte frame that saves
        /// RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A7970(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = 2147942400;/* lui */
            c.A0 = /* lw */mem.ReadU32(c.A0 - 15432);
            c.SP -= 24;
            /* sw */mem.WriteU32(c.SP + 16, c.RA);
            c.RA = 2149218696;
            DestroyEntity_rlib(c, m);
            c.RA = /* lw */mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;/* addiu */
        }
    }
}
