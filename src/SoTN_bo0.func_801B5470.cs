/*
 * Per-frame update routines for entity records whose address arrives in A0, written against a
 * register context (CpuContext) and a memory object (PSMemory). func_801B5470 copies a halfword
 * from the record 168 bytes before the entity, then initializes the entity on step 0 or, on step
 * 1, copies two words from the record linked at +140. func_801B551C asks PreHook.Run whether to
 * proceed and then runs func_801B551C_Impl, a step machine keyed by the u16 at +44 with a sub-step
 * counter at +46. Impl eases the angle at +30 toward targets, links records obtained from
 * fixed-address calls back to the entity at +164, and drives fields of records at negative
 * offsets. Most Impl paths end in a shared tail that derives +16 and +18 from the cosine and sine
 * of +30 and sometimes requests a random extra record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo0 {
        /// <summary>
        /// Keeps the entity in S0, so the caller's S0 and RA are stored in a 24-byte frame at SP+16
        /// and SP+20 and reloaded before SP is restored. Steps other than 0 and 1 only run the
        /// prologue, the copy to +20 and the epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5470(CpuContext c, IMemory m) {
            // Casts the memory interface to PSMemory for its typed read and write helpers; the
            // untyped m is still what gets passed on to callees.
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            // Bit 256 of the flag word at +52 decides whether +60 is also cleared; the halfword at
            // S0-168, in the record lying 168 bytes before this one, is copied to +20 either way.
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = a.ReadU16(c.S0 - 168u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                a.WriteU16(c.S0 + 20u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S0 + 20u, (ushort)c.V1);
                a.WriteU16(c.S0 + 60u, (ushort)0);
            }
            // Step at +44: 0 falls into initialization, 1 jumps to L0, any other value goes
            // straight to the epilogue. V0 is loaded with 1 in both branches only for the
            // comparison.
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            // BO0_InitializeEntity gets A0 = a fixed address plus 1800; afterwards bytes +70 and
            // +71 become 12 and 4, +16 takes -12 (4294967284 truncated to 0xFFF4) and +86 is
            // cleared. This method never writes +44 itself.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1800u;
            c.RA = 2149274824u;
            BO0_InitializeEntity(c, m);
            c.V0 = 12u;
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 4u;
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 4294967284u;
            a.WriteU16(c.S0 + 16u, (ushort)c.V0);
            a.WriteU16(c.S0 + 86u, (ushort)0);
            goto L1;
        L0:
            c.V0 = a.ReadU32(c.S0 + 140u);
            c.V1 = a.ReadU32(c.V0 + 28u);
            a.WriteU32(c.S0, c.V1);
            c.V0 = a.ReadU32(c.V0 + 32u);
            a.WriteU32(c.S0 + 4u, c.V0);
        L1:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// PreHook.Run is consulted first with the same context and memory; when it returns false
        /// the body never runs, leaving registers and memory as the hook left them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B551C(CpuContext c, IMemory m) {
            if (!PreHook.Run(FunctionFixes.OlroxExploFix, c, m)) {
                return;
            }
            func_801B551C_Impl(c, m);
        }

        /// <summary>
        /// Saves S0, S1, S2 and RA in a 40-byte frame. S1 holds the entity throughout, S0 whichever
        /// linked record a branch works on, and S2 the current table row in the oscillation step.
        /// SP+16 and SP+20 stay free as the fifth and sixth argument slots for the indirect calls
        /// in L15 and L16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B551C_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 36u, c.RA);
            a.WriteU32(c.SP + 32u, c.S2);
            a.WriteU32(c.SP + 24u, c.S0);
            // The halfwords at S1-544 and S1-542 are copied to +20 and +22 every frame; when bit
            // 256 of +52 is set, +60 is also cleared.
            c.V0 = a.ReadU16(c.S1 - 544u);
            c.V1 = a.ReadU32(c.S1 + 52u);
            c.A0 = a.ReadU16(c.S1 - 542u);
            c.V1 = c.V1 & 256u;
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            if (c.V1 == 0u) {
                a.WriteU16(c.S1 + 22u, (ushort)c.A0);
            } else {
                a.WriteU16(c.S1 + 22u, (ushort)c.A0);
                a.WriteU16(c.S1 + 60u, (ushort)0);
            }
            c.V1 = a.ReadU16(c.S1 + 44u);
            // Only steps 0 to 10 use the jump table; a step of 11 or more falls straight through
            // to the shared tail at L20.
            c.V0 = (uint)(c.V1 < 11u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table entry is the word at a fixed base plus step*4 minus 27244, so step 3
                // reads the word 12 bytes past step 0's. The loaded value is matched against known
                // label addresses; anything else goes to Dispatcher.Call and the method returns at
                // once, without the shared tail.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 27244u);
                switch (c.V0) {
                    case 2149275008u: goto L0;
                    case 2149275084u: goto L1;
                    case 2149275124u: goto L3;
                    case 2149275220u: goto L4;
                    case 2149275252u: goto L5;
                    case 2149275436u: goto L6;
                    case 2149275500u: goto L7;
                    case 2149275688u: goto L9;
                    case 2149275976u: goto L11;
                    case 2149276424u: goto L13;
                    case 2149276436u: goto L14;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1812u;
                c.RA = 2149275024u;
                BO0_InitializeEntity(c, m);
                c.V0 = 10u;
                a.WriteU8(c.S1 + 70u, (byte)c.V0);
                a.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 25u);
                c.V1 = 1u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                c.V0 = c.V0 | 4u;
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 2149384192u;
                c.V0 = a.ReadU16(c.V0 - 6804u);
                c.V1 = 4294967040u;
                a.WriteU16(c.S1 + 30u, (ushort)c.V1);
                c.V0 = c.V0 - 2u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                goto L20;
            L1:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4620u;
                c.A1 = c.S1;
                c.RA = 2149275100u;
                BO0_AnimateEntity(c, m);
                c.A0 = c.S1 + 30u;
                c.A1 = 4294967168u;
                c.A2 = 8u;
                c.RA = 2149275116u;
                BO0_ApproachTarget(c, m);
            L2:
                Interrupts.Poll(c, m);
                a.WriteU16(c.S1 + 46u, (ushort)0);
                goto L20;
            L3:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4640u;
                c.A1 = c.S1;
                c.RA = 2149275140u;
                BO0_AnimateEntity(c, m);
                c.A0 = c.S1 + 30u;
                c.A1 = 192u;
                c.A2 = 8u;
                c.RA = 2149275156u;
                BO0_ApproachTarget(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 82u);
                if (c.V0 != 0u) {
                    goto L2;
                }
                c.V0 = a.ReadU16(c.S1 + 80u);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u) {
                    goto L2;
                }
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u);
                c.A0 = 2073u;
                c.RA = 2149275212u;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU16(c.S1 + 46u, (ushort)0);
                goto L20;
            L4:
                c.V0 = 1u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.A0 = c.S1 + 30u;
                c.A1 = 4294967040u;
                c.A2 = 32u;
                c.RA = 2149275244u;
                BO0_ApproachTarget(c, m);
                goto L20;
            L5:
                c.A0 = c.S1 + 30u;
                c.A1 = 384u;
                c.A2 = 16u;
                c.RA = 2149275268u;
                BO0_ApproachTarget(c, m);
                if (c.V0 != 0u) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 4660u;
                    c.A1 = c.S1;
                    c.RA = 2149275292u;
                    BO0_AnimateEntity(c, m);
                    if (c.V0 != 0u) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        a.WriteU8(c.S1 - 411u, (byte)0);
                        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    }
                    // This 32-bit read spans +80 and +82 together, so the call with 2073 needs
                    // that whole word to equal 2, not just the halfword at +80.
                    c.V1 = a.ReadU32(c.S1 + 80u);
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14372u);
                        c.A0 = 2073u;
                        c.RA = 2149275344u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // Once +80 is 3 or more, the halfword at +2 moves one unit per frame: up when
                    // +82 & 2 is nonzero, down otherwise.
                    c.V0 = a.ReadU16(c.S1 + 80u);
                    c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                    if (c.V0 != 0u) {
                        goto L20;
                    }
                    c.V0 = a.ReadU16(c.S1 + 82u);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S1 + 2u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                        goto L20;
                    }
                    c.V0 = a.ReadU16(c.S1 + 2u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                    goto L20;
                }
                a.WriteU16(c.S1 + 80u, (ushort)0);
                a.WriteU16(c.S1 + 82u, (ushort)0);
                goto L20;
            L6:
                c.A0 = c.S1 + 30u;
                c.V0 = a.ReadU8(c.S1 + 168u);
                c.V1 = 2u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                c.V0 = c.V0 << 3;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = (uint)(short)a.ReadU16(c.At + 4560u);
                c.A2 = 16u;
                c.RA = 2149275476u;
                BO0_ApproachTarget(c, m);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    goto L20;
                }
                c.V0 = 1u;
                a.WriteU8(c.S1 + 169u, (byte)c.V0);
                c.V0 = 3u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L2;
            L7:
                c.V1 = a.ReadU16(c.S1 + 46u);
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) {
                        goto L20;
                    }
                    goto L8;
                }
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 25304u;
                c.A1 = 2148007936u;
                c.A1 = c.A1 - 4136u;
                c.RA = 2149275556u;
                // The fixed-address call returns a record address in V0. A nonzero result is used
                // directly; on zero the record 564 bytes before the entity is used instead, byte
                // S1-395 is set, byte +169 cleared and +46 incremented here.
                Dispatcher.Call(c, m, 2149317988u);
                c.S0 = c.V0;
                if (c.S0 != 0u) {
                    c.A0 = 57u;
                } else {
                    c.A0 = 57u;
                    c.S0 = c.S1 - 564u;
                    c.V1 = a.ReadU16(c.S1 + 46u);
                    c.V0 = 1u;
                    a.WriteU8(c.S1 - 395u, (byte)c.V0);
                    a.WriteU8(c.S1 + 169u, (byte)0);
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V1);
                }
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149275608u;
                // The second fixed-address call gets A0 = 57, the entity in A1 and the chosen
                // record in A2; afterwards the record's +164 points back at the entity, its +48
                // takes bit 0 of byte +168 and its +20 copies the entity's +20.
                Dispatcher.Call(c, m, 2149312456u);
                a.WriteU32(c.S0 + 164u, c.S1);
                c.V0 = a.ReadU8(c.S1 + 168u);
                c.V0 = c.V0 & 1u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 20u);
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU8(c.S1 - 395u, (byte)c.V0);
                // L19 adds one more to +46, so starting from 0 it ends at 1 when the first call
                // returned nonzero and at 2 on the fallback path, after which later frames of this
                // step only run the tail.
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V1 = 3u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                goto L19;
            L8:
                c.V0 = a.ReadU8(c.S1 + 169u);
                if (c.V0 != 0u) {
                    goto L20;
                }
                a.WriteU8(c.S1 - 395u, (byte)0);
                goto L20;
            L9:
                c.V1 = a.ReadU16(c.S1 + 46u);
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    if (c.V1 == c.V0) {
                        c.A0 = c.S1 + 30u;
                        goto L10;
                    }
                    c.A0 = c.S1 + 30u;
                    goto L20;
                }
                // Forms dx as halfword +2 minus a global halfword and dy as halfword +6 minus
                // another; dx is negated when +20 is nonzero. Both are sign-extended to 16 bits
                // and dy is negated before ratan2 takes dy in A0 and dx in A1.
                c.V1 = a.ReadU16(c.S1 + 2u);
                c.V0 = 4u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 13274u);
                c.A0 = a.ReadU16(c.S1 + 6u);
                c.A2 = c.V1 - c.V0;
                c.A1 = c.A2;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 13278u);
                c.V1 = a.ReadU16(c.S1 + 20u);
                if (c.V1 == 0u) {
                    c.A0 = c.A0 - c.V0;
                } else {
                    c.A0 = c.A0 - c.V0;
                    c.A1 = 0u - c.A2;
                }
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A0 = 0u - c.A0;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149275804u;
                SoTN_main.ratan2(c, m);
                // The stored target is 256 minus ratan2's result, clamped: 897 or more becomes
                // 896, below -384 becomes 384. A result of 0 gives 256; -700 gives 956, clamped to
                // 896; 1024 gives -768, which becomes 384.
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 256u;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 897 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = c.A0 << 16;
                } else {
                    c.V0 = c.A0 << 16;
                    c.A0 = 896u;
                    c.V0 = c.A0 << 16;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (-384) ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 384u;
                }
                // The clamped target goes to +128 and +46 advances to 1, so later frames skip the
                // ratan2 setup.
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU16(c.S1 + 128u, (ushort)c.A0);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                c.A0 = c.S1 + 30u;
            L10:
                c.S0 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.A2 = 32u;
                c.A1 = c.S0;
                c.RA = 2149275900u;
                BO0_ApproachTarget(c, m);
                c.A0 = c.S1 - 420u;
                c.S0 = c.S0 + 384u;
                c.S0 = 0u - c.S0;
                c.V1 = c.S0 >> 31;
                c.S0 = c.S0 + c.V1;
                c.S0 = c.S0 << 15;
                c.A1 = (uint)((int)c.S0 >> 16);
                c.A2 = 32u;
                // S0 keeps BO0_ApproachTarget's result across the second call; only when the two
                // results sum to 2 does the step become 9, with +46 reset and byte S1-392 set.
                c.S0 = c.V0;
                c.RA = 2149275940u;
                func_801B163C(c, m);
                c.S0 = c.S0 + c.V0;
                c.V0 = 2u;
                if (c.S0 != c.V0) {
                    c.V0 = 1u;
                    goto L20;
                }
                c.V0 = 1u;
                a.WriteU8(c.S1 - 392u, (byte)c.V0);
                c.V0 = 9u;
                a.WriteU16(c.S1 + 46u, (ushort)0);
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L20;
            L11:
                c.V1 = a.ReadU16(c.S1 + 46u);
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) {
                        goto L20;
                    }
                    goto L12;
                }
                c.V1 = a.ReadU8(c.S1 + 173u);
                c.V0 = 4u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 2149056512u;
                c.V0 = c.V0 + 4588u;
                c.V1 = c.V1 << 3;
                c.S2 = c.V1 + c.V0;
                c.V0 = a.ReadU16(c.S2);
                a.WriteU16(c.S1 + 148u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V1 = a.ReadU16(c.S2 + 6u);
                a.WriteU8(c.S1 + 132u, (byte)0);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                a.WriteU16(c.S1 + 136u, (ushort)c.V1);
            L12:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4588u;
                c.V0 = a.ReadU8(c.S1 + 173u);
                c.V1 = a.ReadU16(c.S1 + 136u);
                c.V0 = c.V0 << 3;
                c.V1 = c.V1 - 1u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V1);
                // Shifting left by 16 tests only the low halfword, so a counter decremented from 0
                // wraps to 0xFFFF and is not treated as zero.
                c.V1 = c.V1 << 16;
                if (c.V1 != 0u) {
                    c.S2 = c.V0 + c.A0;
                } else {
                    c.S2 = c.V0 + c.A0;
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184u;
                    c.V0 = a.ReadU16(c.S2 + 6u);
                    c.A1 = c.A0 + 6016u;
                    a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                    c.RA = 2149276136u;
                    Dispatcher.Call(c, m, 2149317988u);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 58u;
                    } else {
                        c.A0 = 58u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149276160u;
                        Dispatcher.Call(c, m, 2149312456u);
                        a.WriteU32(c.S0 + 164u, c.S1);
                        c.V0 = a.ReadU8(c.S1 + 173u);
                        a.WriteU8(c.S0 + 173u, (byte)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 20u);
                        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    }
                }
                // Byte +132 is the direction: nonzero adds row halfword 4 to +30, zero subtracts
                // it.
                c.V0 = a.ReadU8(c.S1 + 132u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S1 + 30u);
                    c.V1 = a.ReadU16(c.S2 + 4u);
                    c.V0 = c.V0 + c.V1;
                } else {
                    c.V0 = a.ReadU16(c.S1 + 30u);
                    c.V1 = a.ReadU16(c.S2 + 4u);
                    c.V0 = c.V0 - c.V1;
                }
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                // The direction becomes 1 when +30 falls below +128 minus row halfword 2, and 0
                // when it rises above +128 plus that amount. The later checks force 1 below -384
                // and 0 at 897 or more, so those bounds override the amplitude ones.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 30u);
                c.V0 = c.V0 - c.A0;
                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU8(c.S1 + 132u, (byte)c.V0);
                }
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 30u);
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 != 0u) {
                    a.WriteU8(c.S1 + 132u, (byte)0);
                }
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 30u);
                c.V0 = (uint)((int)c.V0 < (-384) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU8(c.S1 + 132u, (byte)c.V0);
                }
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 30u);
                c.V0 = (uint)((int)c.V0 < 897 ? 1 : 0);
                if (c.V0 == 0u) {
                    a.WriteU8(c.S1 + 132u, (byte)0);
                }
                // S1-420 gets -(+30 + 384) halved toward zero, the same mapping L10 passes to
                // func_801B163C; +30 = 0 gives -384, then -383, then -192.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 30u);
                c.V0 = c.V0 + 384u;
                c.V0 = 0u - c.V0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                // +148 counts frames; when its low halfword reaches 0, the step returns to 1, +46
                // is reset and byte S1-392 cleared.
                c.V1 = a.ReadU16(c.S1 + 148u);
                c.A0 = c.V0 >> 1;
                a.WriteU16(c.S1 - 420u, (ushort)c.A0);
                c.V1 = c.V1 - 1u;
                a.WriteU16(c.S1 + 148u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if (c.V1 != 0u) {
                    c.V0 = 1u;
                    goto L20;
                }
                c.V0 = 1u;
                a.WriteU16(c.S1 + 46u, (ushort)0);
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                a.WriteU8(c.S1 - 392u, (byte)0);
                goto L20;
            L13:
                c.V0 = 1u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                goto L20;
            L14:
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.A0 = 4u;
                            goto L15;
                        }
                        c.A0 = 4u;
                        goto L20;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 33305u;
                        goto L16;
                    }
                    c.V0 = 33305u;
                    goto L20;
                L15:
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14408u);
                    c.A1 = 1u;
                    c.RA = 2149276516u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.A1 == c.V0) {
                        c.V0 = c.A1 << 1;
                        goto L18;
                    }
                    // Otherwise the result n indexes 52-byte records: the shifts and adds give
                    // 13n, then 52n, so n = 3 gives 156, added to a fixed base. n goes to +100,
                    // the record address to +124, and bit 0x800000 is set in +52 before
                    // func_801B13A8 receives the record.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.V0 = a.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    a.WriteU32(c.S1 + 100u, c.A1);
                    a.WriteU32(c.S1 + 124u, c.S0);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S1 + 52u, c.V0);
                    c.RA = 2149276596u;
                    func_801B13A8(c, m);
                    // Six-argument indirect call: A0 and A1 are the signed halfwords +2 and +6, A2
                    // the entity, A3 byte +25, and the fifth and sixth arguments sit in the frame
                    // at SP+16 (the record) and SP+20 (the entity's +20).
                    c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                    c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                    c.A3 = a.ReadU8(c.S1 + 25u);
                    a.WriteU32(c.SP + 16u, c.S0);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    c.V1 = 2147745792u;
                    c.V1 = a.ReadU32(c.V1 - 14352u);
                    c.A2 = c.S1;
                    a.WriteU32(c.SP + 20u, c.V0);
                    c.RA = 2149276636u;
                    Dispatcher.Call(c, m, c.V1);
                    // The record's +26 is set to 20 and its +14 raised by 523; L17 then stores
                    // +14, sets +50 to 2 and copies the entity's +36 into +38.
                    c.V0 = a.ReadU16(c.S0 + 14u);
                    c.V1 = 20u;
                    a.WriteU16(c.S0 + 26u, (ushort)c.V1);
                    c.V0 = c.V0 + 523u;
                    goto L17;
                }
                // Sub-step 1 writes 537 to +22 and 84 to +90 each frame and waits for byte S1-409
                // to be nonzero; then the record at +124 gets +50 = 8 and +46 advances.
                c.V1 = a.ReadU8(c.S1 - 409u);
                c.V0 = 537u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 84u;
                if (c.V1 == 0u) {
                    a.WriteU16(c.S1 + 90u, (ushort)c.V0);
                    goto L20;
                }
                a.WriteU16(c.S1 + 90u, (ushort)c.V0);
                c.S0 = a.ReadU32(c.S1 + 124u);
                c.V0 = 8u;
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                goto L18;
            L16:
                c.V1 = a.ReadU8(c.S1 - 409u);
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 84u;
                a.WriteU16(c.S1 + 90u, (ushort)c.V0);
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    c.V0 = 3u;
                    goto L20;
                }
                c.V0 = 3u;
                c.S0 = a.ReadU32(c.S1 + 124u);
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.A0 = c.S0;
                c.RA = 2149276740u;
                func_801B13A8(c, m);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                c.A3 = a.ReadU8(c.S1 + 25u);
                a.WriteU32(c.SP + 16u, c.S0);
                c.V0 = a.ReadU16(c.S1 + 20u);
                c.V1 = 2147745792u;
                c.V1 = a.ReadU32(c.V1 - 14352u);
                c.A2 = c.S1;
                a.WriteU32(c.SP + 20u, c.V0);
                c.RA = 2149276780u;
                Dispatcher.Call(c, m, c.V1);
                c.V0 = 21u;
                a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = 537u;
            L17:
                a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S1 + 36u);
                c.V0 = 2u;
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                a.WriteU16(c.S0 + 38u, (ushort)c.V1);
            L18:
                c.V0 = a.ReadU16(c.S1 + 46u);
            L19:
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
        L20:
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 30u);
            c.RA = 2149276840u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 30u);
            c.V1 = 0u - c.V1;
            a.WriteU16(c.S1 + 16u, (ushort)c.V1);
            c.RA = 2149276872u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = (uint)((int)c.V1 >> 12);
            // The rest runs only when a global word is 0 and the step is below 8. When the low six
            // bits of Random_bo0 are 0, a record is requested; a nonzero result is linked with A0
            // = 61, gets +164 set to the entity, and +48 set to 16 plus the low three bits of a
            // second draw, giving 16 to 23.
            c.V0 = 2149384192u;
            c.V0 = a.ReadU32(c.V0 - 6736u);
            c.V1 = 0u - c.V1;
            if (c.V0 != 0u) {
                a.WriteU16(c.S1 + 18u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 18u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.RA = 2149276936u;
                    Random_bo0(c, m);
                    c.V0 = c.V0 & 63u;
                    if (c.V0 == 0u) {
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 2149276964u;
                        Dispatcher.Call(c, m, 2149317988u);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.A0 = 61u;
                        } else {
                            c.A0 = 61u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149276988u;
                            Dispatcher.Call(c, m, 2149312456u);
                            a.WriteU32(c.S0 + 164u, c.S1);
                            c.RA = 2149276996u;
                            Random_bo0(c, m);
                            c.V0 = c.V0 & 7u;
                            c.V0 = c.V0 + 16u;
                            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                        }
                    }
                }
            }
            // Reloads RA and S0 to S2 from the 40-byte frame and releases it.
            c.RA = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }
    }
}
