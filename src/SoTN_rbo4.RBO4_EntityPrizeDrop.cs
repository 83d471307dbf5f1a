/*
 * Advances one update step for the entity record whose address arrives in A0 and is kept in S0 for
 * the whole call. The halfword at +44 is a state number: states below 8 look up a code address in
 * a table and branch to the matching label, and an address that matches no label is passed to
 * Dispatcher.Call. The handlers do four kinds of work: they probe memory around the entity through
 * a function pointer that fills a buffer at SP+16, count down the byte at +128, step +44 or the
 * substate at +46, and fill 52-byte records at 0x80080000+28652 whose index is kept in +100.
 * Labels before L14 leave through the 88-byte frame and restore three registers; labels from L15
 * on leave through L29 and L30, which restore seven registers from a 96-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

// AUTO-GENERATED — MIPS R3000 → C#
public static partial class SoTN_rbo4 {
    /// <summary>
    /// Works only through the CpuContext registers and the emulated memory m. Arguments go out in
    /// A0–A3, results of called code come back in V0 or in memory, and nothing is returned to the
    /// C# caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_EntityPrizeDrop(CpuContext c, IMemory m) {
        // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
        // here, and the uncast m is what is handed on to every callee.
        var mem = (PSMemory)m;
        // Opens an 88-byte frame and saves S0, S1 and RA at SP+72, SP+76 and SP+80. L14 reads them
        // back from the same offsets, so the frame size and these offsets must change together.
        c.SP = c.SP - 88u;
        mem.WriteU32(c.SP + 72u, c.S0);
        // From here on S0 points at the entity record, and every +N offset below is relative to
        // it.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80u, c.RA);
        mem.WriteU32(c.SP + 76u, c.S1);
        // On both paths S1 gets the low 15 bits of +48; bit 15 of the same halfword is tested
        // separately by L4 and L22. For example, +48 = 0x8003 gives S1 = 3.
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        if (c.V1 == 0x0) {
            c.S1 = c.V0 & 0x7FFF;
        } else {
            c.S1 = c.V0 & 0x7FFF;
            c.V0 = c.S1 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // RBO4_AnimateEntity runs only when state +44 is nonzero, with A1 = the entity and A0
            // = the word at 0x80180000+4132 + S1*4. With S1 = 3 that word sits at offset 4144.
            c.A0 = mem.ReadU32(c.At + 4132);
            c.A1 = c.S0;
            c.RA = 0x8019DC84;
            RBO4_AnimateEntity(c, m);
        }
        // Subtracting 2 and comparing unsigned below 3 accepts exactly states 2, 3 and 4, because
        // states 0 and 1 wrap to huge values. In those states a nonzero byte at +72 forces the
        // state to 5 before the table lookup.
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 - 0x2;
        c.V0 = c.V0 < 0x3 ? 1u : 0u;
        if (c.V0 != 0x0) {
            c.V0 = mem.ReadU8(c.S0 + 72u);
            if (c.V0 == 0x0) {
                c.V0 = 0x5;
            } else {
                c.V0 = 0x5;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        }
        // The halfword at +22 is cleared on every call. It becomes 0x815F only when byte +109 is
        // at least 0x18, bit 1 of the word at 0x80040000-14140 is clear, and +48 equals exactly 1
        // with bit 15 included.
        c.V0 = mem.ReadU8(c.S0 + 109u);
        c.V0 = c.V0 < 0x18 ? 1u : 0u;
        if (c.V0 != 0x0) {
            mem.WriteU16(c.S0 + 22u, (ushort)0x0);
        } else {
            mem.WriteU16(c.S0 + 22u, (ushort)0x0);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 0x2;
            if (c.V0 != 0x0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                c.V1 = mem.ReadU16(c.S0 + 48u);
                if (c.V1 == c.V0) {
                    c.V0 = 0x815F;
                } else {
                    c.V0 = 0x815F;
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
            }
        }
        // States 8 and above skip every handler and go straight to L14. For states 0–7 the code
        // reads the word at 0x80190000+29860 + state*4; for example, state 3 reads offset 29872.
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 < 0x8 ? 1u : 0u;
        if (c.V0 == 0x0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x80190000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 29860);
            // A small search tree compares the table word against the start addresses of the
            // labels below. A word that matches none is called through Dispatcher.Call, and the
            // method returns right after that call.
            uint b0 = c.V0;
            if (b0 <= 0x8019E024u) {
                if (b0 <= 0x8019DE58u) {
                    if (b0 == 0x8019DD1Cu) {
                        goto L0;
                    }
                    if (b0 == 0x8019DDB0u) {
                        goto L1;
                    }
                    if (b0 == 0x8019DE58u) {
                        goto L2;
                    }
                } else {
                    if (b0 == 0x8019DF8Cu) {
                        goto L4;
                    }
                    if (b0 == 0x8019DFECu) {
                        goto L5;
                    }
                    if (b0 == 0x8019E024u) {
                        goto L6;
                    }
                }
            } else if (b0 <= 0x8019E730u) {
                if (b0 == 0x8019E0CCu) {
                    goto L8;
                }
                if (b0 == 0x8019E6D8u) {
                    goto L15;
                }
                if (b0 == 0x8019E730u) {
                    goto L16;
                }
            } else if (b0 <= 0x8019EA3Cu) {
                if (b0 == 0x8019E958u) {
                    goto L20;
                }
                if (b0 == 0x8019EA3Cu) {
                    goto L22;
                }
            } else {
                if (b0 == 0x8019EAA8u) {
                    goto L25;
                }
                if (b0 == 0x8019EB18u) {
                    goto L26;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // L0 calls RBO4_InitializeEntity with A0 = 0x80180000+1132, clears byte +24 and sets
            // +36 to the halfword at 0x80090000+29704 minus 0x14. It does not itself write the
            // state at +44.
            L0: ;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1132;
            c.RA = 0x8019DD2C;
            RBO4_InitializeEntity(c, m);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 29704);
            mem.WriteU8(c.S0 + 24u, (byte)0x0);
            c.V0 = c.V0 - 0x14;
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            // A kind of 0x18 or more in S1 is reset to 0, both in +48 and in S1.
            c.V0 = c.S1 < 0x18 ? 1u : 0u;
            if (c.V0 != 0x0) {
                c.V0 = c.S1 - 0xE;
            } else {
                c.V0 = c.S1 - 0xE;
                mem.WriteU16(c.S0 + 48u, (ushort)0x0);
                c.S1 = 0x0;
                c.V0 = c.S1 - 0xE;
            }
            // Kinds 14 to 22 (S1-14 below 9, unsigned) are compared with the halfword table at
            // 0x80180000+4032, indexed by the word at 0x80090000+31740; on a match both +48 and A0
            // become 1. S1 becomes 1 for every kind in this range whether or not it matches, but
            // A0 keeps the kind when there is no match.
            c.V0 = c.V0 < 0x9 ? 1u : 0u;
            if (c.V0 == 0x0) {
                c.A0 = c.S1 & 0xFFFF;
            } else {
                c.A0 = c.S1 & 0xFFFF;
                c.V0 = 0x80090000u;
                c.V0 = mem.ReadU32(c.V0 + 31740);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 4032);
                if (c.S1 != c.V0) {
                    c.S1 = 0x1;
                } else {
                    c.S1 = 0x1;
                    mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
                    c.A0 = c.S1 & 0xFFFF;
                }
            }
            // Byte +70 is set to 4 only when A0 is 0 or 2; any other value leaves it unchanged.
            if (c.A0 == 0x0) {
                c.V0 = 0x2;
            } else {
                c.V0 = 0x2;
                if (c.A0 != c.V0) {
                    goto L14;
                }
            }
            c.V0 = 0x4;
            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
            goto L14;
            // L1 calls the probe pointer at 0x80040000-14404 with A0 and A1 = the signed halfwords
            // at +2 and +6, A2 = the SP+16 buffer and A3 = 0, then reads the buffer's first word.
            L1: ;
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A3 = 0x0;
            c.RA = 0x8019DDD0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 0x7;
            // If any of the low three bits of that word is set, the entity goes to
            // DestroyEntity_rbo4; the code then still falls through to the S1 test at the end of
            // L1.
            if (c.V0 != 0x0) {
                c.A0 = c.S0;
                c.RA = 0x8019DDEC;
                DestroyEntity_rbo4(c, m);
            } else {
                // On a clear probe the state +44 advances by one, and a nonzero +148 also sets a
                // flag bit.
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148u);
                c.V0 = c.V0 + 0x1;
                c.A2 = c.V1;
                if (c.V1 == 0x0) {
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    // With n = +148, the code sets bit (n-1)&7 of the byte at 0x80040000-16484 +
                    // ((n-1)>>3), where the shift is arithmetic on the low 16 bits. For example, n
                    // = 10 gives A0 = 9, which sets bit 1 of byte offset 1; n = 0 skips the write.
                    c.A0 = c.A2 - 0x1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 0x7;
                    c.V0 = 0x1;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8(c.At - 16484);
                    c.V0 = c.V0 << ((ushort)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    mem.WriteU8(c.At - 16484, (byte)c.V1);
                }
            }
            // Only for kind 0, word +132 becomes 0xFFFF0000 and halfword +136 becomes 0x800.
            if (c.S1 != 0x0) {
                c.V0 = 0xFFFF0000u;
                goto L14;
            }
            c.V0 = 0xFFFF0000u;
            mem.WriteU32(c.S0 + 132u, c.V0);
            c.V0 = 0x800u;
            mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
            goto L14;
            // L2 first deals with a negative word +12: if a probe at +6 minus 7 reports bit 0 or
            // bit 2, the word is cleared.
            L2: ;
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0x0) {
                c.A2 = c.SP + 16u;
            } else {
                c.A2 = c.SP + 16u;
                c.A3 = 0x0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 0x7;
                c.RA = 0x8019DE88;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0x0) {
                    mem.WriteU32(c.S0 + 12u, 0x0);
                }
            }
            // After func_8019C5D8 the probe runs again at +6 plus 7. Its buffer decides the
            // branches below, and S1 chooses between two landing rules.
            c.RA = 0x8019DEA8;
            func_8019C5D8(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0x0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 0x7;
            c.RA = 0x8019DECC;
            Dispatcher.Call(c, m, c.V0);
            if (c.S1 != 0x0) {
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0x0) {
                    // For a nonzero kind, a hit (buffer bit 0 or 2) while word +12 is positive
                    // takes this branch and skips RBO4_FallEntity. It zeroes words +8 and +12,
                    // loads 0xF0 into the timer +128, adds the halfword at SP+40 (24 bytes into
                    // the probe buffer) to +6, and advances the state. RBO4_CheckFieldCollision
                    // with A0 = 0x80180000+4228 and A1 = 2 runs on both outcomes.
                    c.V0 = mem.ReadU32(c.S0 + 12u);
                    if ((int)c.V0 <= 0x0) {
                        c.V0 = 0xF0;
                    } else {
                        c.V0 = 0xF0;
                        mem.WriteU32(c.S0 + 8u, 0x0);
                        mem.WriteU32(c.S0 + 12u, 0x0);
                        c.A0 = mem.ReadU16(c.SP + 40u);
                        c.V1 = mem.ReadU16(c.S0 + 44u);
                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        c.V1 = c.V1 + 0x1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        goto L3;
                    }
                }
                c.RA = 0x8019DF2C;
                RBO4_FallEntity(c, m);
                L3: ;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 4228;
                c.A1 = 0x2;
                c.RA = 0x8019DF3C;
                RBO4_CheckFieldCollision(c, m);
                goto L14;
            }
            // Kind 0 skips the +12 sign test. Any hit loads 0x60 into +128, adds SP+40 to +6 and
            // advances the state; no hit calls RBO4_PrizeDropFall instead.
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 0x5;
            if (c.V0 == 0x0) {
                c.V0 = 0x60;
            } else {
                c.V0 = 0x60;
                c.A0 = mem.ReadU16(c.SP + 40u);
                c.V1 = mem.ReadU16(c.S0 + 44u);
                mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 0x1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto L14;
            }
            c.RA = 0x8019DF84;
            RBO4_PrizeDropFall(c, m);
            goto L14;
            // L4 passes the 16-bit kind to RBO4_PrizeDropFall2 on each call. While bit 15 of +48
            // is set, the timer is frozen.
            L4: ;
            c.S1 = c.S1 & 0xFFFF;
            c.A0 = c.S1;
            c.RA = 0x8019DF98;
            RBO4_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0x0) {
                goto L14;
            }
            // Otherwise the byte timer at +128 drops by one. On reaching 0 it reloads with 0x50
            // for a nonzero kind or 0x40 for kind 0, and the state advances. A timer already at 0
            // wraps to 255 instead.
            c.V0 = mem.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 0x1;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0x0) {
                goto L14;
            }
            if (c.S1 != 0x0) {
                c.V0 = 0x50;
            } else {
                c.V0 = 0x50;
                c.V0 = 0x40;
            }
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L14;
            // L5 counts +128 down by adding 0xFF, which in the stored byte equals subtracting 1.
            // V1 keeps the 32-bit sum, whose low bits match the new byte; for example, 1 + 0xFF =
            // 0x100 stores 0 and jumps to L7, which destroys the entity.
            L5: ;
            c.A0 = c.S1;
            c.RA = 0x8019DFF4;
            RBO4_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU8(c.S0 + 128u);
            c.V1 = c.V0 + 0xFF;
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0x0) {
                c.V0 = c.V1 & 0x2;
                goto L7;
            }
            // While the timer has not reached 0, halfword +86 is cleared on calls where bit 1 of
            // the new timer is set. That happens after 7→6, for instance, but not after 5→4.
            c.V0 = c.V1 & 0x2;
            if (c.V0 == 0x0) {
                goto L14;
            }
            mem.WriteU16(c.S0 + 86u, (ushort)0x0);
            goto L14;
            // L6 picks a routine from the 16-bit kind: below 2 RBO4_CollectHeart, 2–11
            // RBO4_CollectGold, 12 RBO4_CollectHeartVessel, 13 func_8019DC1C, 14–22
            // RBO4_CollectSubweapon, 23 RBO4_CollectLifeVessel. Each of these leaves through L14
            // without destroying the entity; any kind above 23 falls into L7 and is destroyed.
            L6: ;
            c.A0 = c.S1 & 0xFFFF;
            c.V0 = c.A0 < 0x2 ? 1u : 0u;
            if (c.V0 == 0x0) {
                c.V0 = c.A0 < 0xC ? 1u : 0u;
            } else {
                c.V0 = c.A0 < 0xC ? 1u : 0u;
                c.RA = 0x8019E03C;
                RBO4_CollectHeart(c, m);
                goto L14;
            }
            if (c.V0 == 0x0) {
                c.V0 = 0xC;
            } else {
                c.V0 = 0xC;
                c.RA = 0x8019E054;
                RBO4_CollectGold(c, m);
                goto L14;
            }
            if (c.A0 != c.V0) {
                c.V0 = c.A0 < 0xE ? 1u : 0u;
            } else {
                c.V0 = c.A0 < 0xE ? 1u : 0u;
                c.RA = 0x8019E06C;
                RBO4_CollectHeartVessel(c, m);
                goto L14;
            }
            if (c.V0 == 0x0) {
                c.V0 = c.A0 < 0x17 ? 1u : 0u;
            } else {
                c.V0 = c.A0 < 0x17 ? 1u : 0u;
                c.RA = 0x8019E084;
                func_8019DC1C(c, m);
                goto L14;
            }
            if (c.V0 == 0x0) {
                c.V0 = 0x17;
            } else {
                c.V0 = 0x17;
                c.RA = 0x8019E09C;
                RBO4_CollectSubweapon(c, m);
                goto L14;
            }
            if (c.A0 == c.V0) {
                c.RA = 0x8019E0B4;
                RBO4_CollectLifeVessel(c, m);
                goto L14;
            }
            L7: ;
            c.A0 = c.S0;
            c.RA = 0x8019E0C4;
            DestroyEntity_rbo4(c, m);
            goto L14;
            // L8 is driven by the substate at +46. Substate 0 runs L9, 1 runs the landing code
            // after this block, 2 runs L12, and any other value exits through L14.
            L8: ;
            c.V1 = mem.ReadU16(c.S0 + 46u);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0x0) {
                    if (c.V1 == 0x0) {
                        c.V0 = c.S1 - 0xE;
                        goto L9;
                    }
                    c.V0 = c.S1 - 0xE;
                    goto L14;
                }
                c.V0 = 0x2;
                if (c.V1 != c.V0) {
                    goto L14;
                }
                goto L12;
                // L9 clears +86 and repeats L0's match test for kinds 14–22, setting +48 and S1 to
                // 1 on a match. It then asks the pointer at 0x80040000-14408 for an index, with A0
                // = 4 and A1 = 1.
                L9: ;
                c.V0 = c.V0 < 0x9 ? 1u : 0u;
                if (c.V0 == 0x0) {
                    mem.WriteU16(c.S0 + 86u, (ushort)0x0);
                } else {
                    mem.WriteU16(c.S0 + 86u, (ushort)0x0);
                    c.V0 = 0x80090000u;
                    c.V0 = mem.ReadU32(c.V0 + 31740);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 4032);
                    if (c.S1 != c.V0) {
                        c.A0 = 0x4;
                        goto L10;
                    }
                    c.A0 = 0x4;
                    c.S1 = 0x1;
                    mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
                }
                c.A0 = 0x4;
                L10: ;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 0x1;
                c.RA = 0x8019E15C;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits, so 0xFFFF becomes -1; in that case the
                // method exits with the substate still 0.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L14;
                }
                // The shifts and adds compute index*52 as ((i*3)<<2 + i)<<2. Index 2 gives 104, so
                // its record sits at 0x80080000+28652+104.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                // The index is kept in word +100, and bit 0x800000 is set in word +52; L12 clears
                // the same bit when it hands the index back.
                c.V0 = mem.ReadU32(c.S0 + 52u);
                c.V1 = 0x800000u;
                mem.WriteU32(c.S0 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52u, c.V0);
                // Fills the record: +26 = 0x1A, +14 = 0x170, +50 = 8; bytes +24, +37, +48 and +49
                // = 0x20; bytes +12, +13, +25 and +36 = 0; the byte triples starting at +4, +16,
                // +28 and +40 = 0x80; and +38 = entity +36 plus 1. The substate then advances to
                // 1.
                c.V0 = 0x1A;
                mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = 0x170;
                mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.V0 = 0x20;
                mem.WriteU8(c.A1 + 49u, (byte)c.V0);
                mem.WriteU8(c.A1 + 37u, (byte)c.V0);
                mem.WriteU8(c.A1 + 48u, (byte)c.V0);
                mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = 0x80;
                mem.WriteU8(c.A1 + 42u, (byte)c.V0);
                mem.WriteU8(c.A1 + 30u, (byte)c.V0);
                mem.WriteU8(c.A1 + 18u, (byte)c.V0);
                mem.WriteU8(c.A1 + 6u, (byte)c.V0);
                mem.WriteU8(c.A1 + 41u, (byte)c.V0);
                mem.WriteU8(c.A1 + 29u, (byte)c.V0);
                mem.WriteU8(c.A1 + 17u, (byte)c.V0);
                mem.WriteU8(c.A1 + 5u, (byte)c.V0);
                mem.WriteU8(c.A1 + 40u, (byte)c.V0);
                mem.WriteU8(c.A1 + 28u, (byte)c.V0);
                mem.WriteU8(c.A1 + 16u, (byte)c.V0);
                mem.WriteU8(c.A1 + 4u, (byte)c.V0);
                c.V0 = 0x8;
                mem.WriteU8(c.A1 + 25u, (byte)0x0);
                mem.WriteU8(c.A1 + 13u, (byte)0x0);
                mem.WriteU8(c.A1 + 36u, (byte)0x0);
                mem.WriteU8(c.A1 + 12u, (byte)0x0);
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                goto L14;
            }
            // Substate 1 uses the same landing probe as L2. Unlike L2, it advances the substate
            // +46 instead of the state, leaves +128 untouched and has no check for a negative +12.
            c.RA = 0x8019E23C;
            func_8019C5D8(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0x0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 0x7;
            c.RA = 0x8019E260;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0x0) {
                c.V0 = mem.ReadU32(c.S0 + 12u);
                if ((int)c.V0 > 0x0) {
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    c.V1 = mem.ReadU16(c.S0 + 46u);
                    mem.WriteU32(c.S0 + 8u, 0x0);
                    mem.WriteU32(c.S0 + 12u, 0x0);
                    c.A0 = mem.ReadU16(c.SP + 40u);
                    c.V1 = c.V1 + 0x1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                    goto L11;
                }
            }
            c.RA = 0x8019E2B4;
            RBO4_FallEntity(c, m);
            L11: ;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 4228;
            c.A1 = 0x2;
            c.RA = 0x8019E2C4;
            RBO4_CheckFieldCollision(c, m);
            // After the collision call, +86 is cleared. A nonzero signed +138 is decremented and
            // the call ends; only when +138 is 0 are the record's corners written.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138u);
            mem.WriteU16(c.S0 + 86u, (ushort)0x0);
            if (c.V0 == 0x0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x1;
                mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
                goto L14;
            }
            // Recomputes the record address from +100 (index*52) and, with x and y the halfwords
            // at +2 and +6, writes four pairs one unit around them: (+8,+10) = (x-1,y-1),
            // (+20,+22) = (x+1,y-1), (+32,+34) = (x-1,y+1), (+44,+46) = (x+1,y+1). It also sets
            // +50 to 0x37.
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 0x1;
            mem.WriteU16(c.A1 + 32u, (ushort)c.V1);
            mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 0x1;
            mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = 0x37;
            mem.WriteU16(c.A1 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
            goto L14;
            // L12 increments +138 on each call and uses it to derive a half-width A2 for corners
            // around +2/+6. Up to 16 the half-width equals the count and +86 is cleared. Above 16
            // it is 0x20 minus the count, and the byte triples at +4, +16, +28 and +40 each drop
            // by 8.
            L12: ;
            c.A0 = c.S1;
            c.RA = 0x8019E360;
            RBO4_PrizeDropFall2(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.A0 = mem.ReadU16(c.S0 + 138u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.A0 = c.A0 + 0x1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // For example, count 10 gives half-width 10, count 20 gives 12 and count 32 gives 0.
            // Starting from the 0x80 written in L9, the sixteen steps of 8 from count 17 to 32
            // bring those bytes to 0.
            c.V0 = (int)c.V0 < 0x11 ? 1u : 0u;
            if (c.V0 == 0x0) {
                mem.WriteU16(c.S0 + 138u, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S0 + 138u, (ushort)c.V1);
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 86u, (ushort)0x0);
                goto L13;
            }
            c.V1 = 0x20;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40u);
            c.V1 = mem.ReadU8(c.A1 + 41u);
            c.A0 = mem.ReadU8(c.A1 + 42u);
            c.V0 = c.V0 - 0x8;
            c.V1 = c.V1 - 0x8;
            c.A0 = c.A0 - 0x8;
            mem.WriteU8(c.A1 + 40u, (byte)c.V0);
            mem.WriteU8(c.A1 + 28u, (byte)c.V0);
            mem.WriteU8(c.A1 + 16u, (byte)c.V0);
            mem.WriteU8(c.A1 + 4u, (byte)c.V0);
            mem.WriteU8(c.A1 + 41u, (byte)c.V1);
            mem.WriteU8(c.A1 + 29u, (byte)c.V1);
            mem.WriteU8(c.A1 + 17u, (byte)c.V1);
            mem.WriteU8(c.A1 + 5u, (byte)c.V1);
            mem.WriteU8(c.A1 + 42u, (byte)c.A0);
            mem.WriteU8(c.A1 + 30u, (byte)c.A0);
            mem.WriteU8(c.A1 + 18u, (byte)c.A0);
            mem.WriteU8(c.A1 + 6u, (byte)c.A0);
            L13: ;
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
            // When the count reaches exactly 0x20, the pointer at 0x80040000-14412 is called with
            // the record index from +100. Then +128 becomes 0xD0, state +44 becomes 3, substate
            // +46 returns to 0, and bit 0x800000 of +52 is cleared with the mask 0xFF7FFFFF.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138u);
            c.V0 = 0x20;
            if (c.V1 == c.V0) {
                c.A0 = mem.ReadU32(c.S0 + 100u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 0x8019E478;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0xFF7F0000u;
                c.A0 = c.A0 | 0xFFFF;
                c.V1 = mem.ReadU32(c.S0 + 52u);
                c.V0 = 0xD0;
                mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = 0x3;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46u, (ushort)0x0);
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.S0 + 52u, c.V1);
            }
        }
        // Shared exit for the labels above; it restores RA, S1 and S0 from the 88-byte frame
        // opened at entry.
        L14: ;
        c.RA = mem.ReadU32(c.SP + 80u);
        c.S1 = mem.ReadU32(c.SP + 76u);
        c.S0 = mem.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88;
        return;
        // L15 tests the word at 0x80040000-13920. When that word is zero, RBO4_InitializeEntity
        // runs with the same A0 as in L0 and the counter +124 is cleared before L29.
        L15: ;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 13920);
        if (c.V0 == 0x0) {
            c.A0 = 0x0;
        } else {
            c.A0 = 0x0;
            // When the word is nonzero, word +40 gets 0x801A0000-9148, +48 becomes 0 and +38
            // becomes 3. func_8019CE64 then runs with A0 = 0, and this method re-enters itself for
            // the same entity before leaving through L30.
            c.V0 = 0x801A0000u;
            c.V0 = c.V0 - 9148;
            mem.WriteU32(c.S0 + 40u, c.V0);
            c.V0 = 0x3;
            mem.WriteU16(c.S0 + 48u, (ushort)0x0);
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.RA = 0x8019E708;
            func_8019CE64(c, m);
            c.A0 = c.S0;
            c.RA = 0x8019E710;
            RBO4_EntityPrizeDrop(c, m);
            goto L30;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1132;
        c.RA = 0x8019E728;
        RBO4_InitializeEntity(c, m);
        mem.WriteU16(c.S0 + 124u, (ushort)0x0);
        goto L29;
        // L16 probes at +2/+6 with no offset; if any of bits 0–2 is set, the entity is destroyed
        // at once through L28.
        L16: ;
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A3 = 0x0;
        c.RA = 0x8019E750;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 0x7;
        if (c.V0 != 0x0) {
            c.S1 = 0x0;
            goto L28;
        }
        // Otherwise S5 points at a 32-entry halfword slot table at 0x801A0000+23524, and S1 scans
        // it from 0 for the first zero entry, polling interrupts on each pass. Shifting the 16-bit
        // index left by 16 and then right by 15 yields index*2; for example, index 5 reads offset
        // 10.
        c.S1 = 0x0;
        c.S5 = 0x801A0000u;
        c.S5 = c.S5 + 23524;
        c.V0 = c.S1 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0x0) {
                c.V0 = c.S1 + 0x1;
                goto L17;
            }
            c.V0 = c.S1 + 0x1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x20 ? 1u : 0u;
            if (c.V0 == 0x0) {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
        // If the table is full, S1 is left at 32, the below-32 test fails and the entity is
        // destroyed. With a free slot, S4 holds the slot's index, the flag bit from +148 is set as
        // in L1, and an index is requested from the pointer at 0x80040000-14408 with A0 = 4 and A1
        // = 1.
        L17: ;
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.S4 < 0x20 ? 1u : 0u;
        if (c.V0 != 0x0) {
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148u);
            if (c.V0 == 0x0) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.A0 = c.A0 - 0x1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 0x7;
                c.V0 = 0x1;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 16484);
                c.V0 = c.V0 << ((ushort)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 16484, (byte)c.V1);
            }
            c.A0 = 0x4;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 0x1;
            c.RA = 0x8019E810;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // If that request returns -1, the entity is destroyed; the flag bit stays set because
            // it was written before the request.
            if (c.S3 != c.V0) {
                c.V1 = 0x800000u;
                goto L18;
            }
            c.V1 = 0x800000u;
        }
        c.A0 = c.S0;
        c.RA = 0x8019E82C;
        DestroyEntity_rbo4(c, m);
        goto L30;
        // The record index goes to +100, bit 0x800000 is set in +52, and the slot is claimed by
        // writing 0x1E0 into it. +140 keeps the slot index for L22.
        L18: ;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        mem.WriteU32(c.S0 + 100u, c.S3);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x1E0;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // This method only reads and offsets S2, so its value comes from the caller's registers.
        // Values below 0xA9 select a 52-byte entry of the table pointed to by 0x80040000-14288 and
        // pass its halfwords +44/+46. Larger values subtract 0xA9 and select a 32-byte entry of
        // the table at 0x80040000-14284, passing its halfwords +24/+26.
        c.V1 = c.S2 & 0xFFFF;
        c.V0 = c.V1 < 0xA9 ? 1u : 0u;
        if (c.V0 == 0x0) {
            mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
        } else {
            mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44u);
            c.A1 = mem.ReadU16(c.V0 + 46u);
            goto L19;
        }
        c.S2 = c.S2 - 0xA9;
        c.V0 = c.S2 & 0xFFFF;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 14284);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 24u);
        c.A1 = mem.ReadU16(c.V0 + 26u);
        // The pointer at 0x80040000-14292 gets those two halfwords in A0/A1 and the slot index in
        // A2.
        L19: ;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14292);
        c.A2 = c.S4;
        c.RA = 0x8019E8C8;
        Dispatcher.Call(c, m, c.V0);
        // Fills the record (index*52) using values built from the slot index. A0 = (slot&7)<<4;
        // bytes +36/+12 get A0|1 and +48/+24 get A0|0xF. Bytes +25/+13 get ((slot&0x18)<<1)|0x81
        // and +49/+37 get ((slot&0x18)<<1)|0x8F. For slot 10 these are 0x21, 0x2F, 0x91 and 0x9F,
        // and +14 = 10+0x1D0 = 0x1DA.
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        c.A0 = c.V1 & 0x7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 0x1;
        c.A0 = c.A0 | 0xF;
        c.V1 = c.V1 & 0x18;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 0x81;
        c.V1 = c.V1 | 0x8F;
        c.V0 = 0x1A;
        mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
        c.V0 = c.S1 + 0x1D0;
        mem.WriteU8(c.A3 + 49u, (byte)c.V1);
        mem.WriteU8(c.A3 + 37u, (byte)c.V1);
        c.V1 = 0x80u;
        mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
        c.V0 = 0x6;
        mem.WriteU8(c.A3 + 36u, (byte)c.A1);
        mem.WriteU8(c.A3 + 12u, (byte)c.A1);
        mem.WriteU8(c.A3 + 48u, (byte)c.A0);
        mem.WriteU8(c.A3 + 24u, (byte)c.A0);
        mem.WriteU8(c.A3 + 25u, (byte)c.A2);
        mem.WriteU8(c.A3 + 13u, (byte)c.A2);
        mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
        mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
        // Record +38 and entity +124 have both just received 0x80 and record +50 has received 6;
        // V0 now holds +44 so that L23 can advance the state.
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
        goto L23;
        // L20 follows the same steps as L2's nonzero-kind landing path, then leaves through L29
        // instead of L14.
        L20: ;
        c.V0 = mem.ReadU32(c.S0 + 12u);
        if ((int)c.V0 >= 0x0) {
            c.A2 = c.SP + 16u;
        } else {
            c.A2 = c.SP + 16u;
            c.A3 = 0x0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 - 0x7;
            c.RA = 0x8019E988;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0x0) {
                mem.WriteU32(c.S0 + 12u, 0x0);
            }
        }
        c.RA = 0x8019E9A8;
        func_8019C5D8(c, m);
        c.A2 = c.SP + 16u;
        c.A3 = 0x0;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 0x7;
        c.RA = 0x8019E9CC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 0x5;
        if (c.V0 != 0x0) {
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if ((int)c.V0 <= 0x0) {
                c.V0 = 0xF0;
            } else {
                c.V0 = 0xF0;
                mem.WriteU32(c.S0 + 8u, 0x0);
                mem.WriteU32(c.S0 + 12u, 0x0);
                c.A0 = mem.ReadU16(c.SP + 40u);
                c.V1 = mem.ReadU16(c.S0 + 44u);
                mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 0x1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto L21;
            }
        }
        c.RA = 0x8019EA24;
        RBO4_FallEntity(c, m);
        L21: ;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4228;
        c.A1 = 0x2;
        c.RA = 0x8019EA34;
        RBO4_CheckFieldCollision(c, m);
        goto L29;
        // L22 runs RBO4_PrizeDropFall2 with A0 = 1. If bit 15 of +48 is set, the slot recorded in
        // +140 is overwritten with 0x10 and the timer is left as it is.
        L22: ;
        c.A0 = 0x1;
        c.RA = 0x8019EA44;
        RBO4_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 0x8000;
        if (c.V0 != 0x0) {
            c.V1 = 0x10;
            goto L24;
        }
        c.V1 = 0x10;
        // Otherwise the timer +128 counts down. When it reaches 0 it reloads with 0x50 and the
        // state advances through L23.
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 - 0x1;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        if (c.V0 != 0x0) {
            c.V1 = 0x50;
            goto L29;
        }
        c.V1 = 0x50;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU8(c.S0 + 128u, (byte)c.V1);
        // L23 stores V0+1 into +44; every path into it has loaded V0 from +44 first.
        L23: ;
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L29;
        // +140 is read as a signed halfword, so the slot address is 0x801A0000+23524 + slot*2.
        L24: ;
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140u);
        c.V0 = c.V0 << 1;
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 23524u, (ushort)c.V1);
        goto L29;
        // L25 counts +128 down in the same way as L5, and at 0 destroys the entity through L28.
        // Until then, record +50 is set to 8 on calls where bit 1 of the new timer is set and to 2
        // otherwise; for example, 3→2 writes 8 and 2→1 writes 2.
        L25: ;
        c.A0 = 0x1;
        c.RA = 0x8019EAB0;
        RBO4_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.A0 = c.V0 + 0xFF;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        if (c.V0 == 0x0) {
            goto L28;
        }
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 0x2;
        if (c.V0 == 0x0) {
            c.V0 = 0x8;
        } else {
            c.V0 = 0x8;
            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto L29;
        }
        c.V0 = 0x2;
        mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
        goto L29;
        // L26 first checks the word at 0x80090000+29712. If it is nonzero, the word at +29716 is
        // passed to the pointer at 0x80040000-14412 and the 29712 word is then zeroed. After that,
        // the pointer at 0x80040000-14372 is called with 0x67C.
        L26: ;
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 29712;
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 != 0x0) {
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32(c.A0 + 29716);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.RA = 0x8019EB4C;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S1, 0x0);
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 0x67C;
        c.RA = 0x8019EB64;
        Dispatcher.Call(c, m, c.V0);
        // As in L18, an S2 below 0xA9 picks a 52-byte entry of the -14288 table with A1 = 0.
        // Otherwise S2-0xA9 picks a 32-byte entry of the -14284 table with A1 = 2; A0 keeps the
        // index. For example, S2 = 0xB0 gives index 7, offset 224 and A1 = 2.
        c.A0 = c.S2 & 0xFFFF;
        c.V0 = c.A0 < 0xA9 ? 1u : 0u;
        if (c.V0 == 0x0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.A1 = 0x0;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            goto L27;
        }
        c.S2 = c.S2 - 0xA9;
        c.A0 = c.S2 & 0xFFFF;
        c.A1 = 0x2;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 14284);
        c.V0 = c.A0 << 5;
        // S1 takes the first word of the chosen entry before the pointer at 0x80040000-14260 is
        // called, and is then passed to RBO4_BottomCornerText with A1 = 1.
        L27: ;
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 14260);
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 0x8019EBC4;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 0x1;
        c.RA = 0x8019EBD0;
        RBO4_BottomCornerText(c, m);
        // L28 destroys the entity and falls into L29, so the counter step below also runs for an
        // entity just passed to DestroyEntity_rbo4.
        L28: ;
        c.A0 = c.S0;
        c.RA = 0x8019EBD8;
        DestroyEntity_rbo4(c, m);
        // For state 2 or above, a nonzero +124 drops by one, and RBO4_BlinkItem is called with the
        // entity and the new value; states 0 and 1 skip both.
        L29: ;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 < 0x2 ? 1u : 0u;
        if (c.V0 == 0x0) {
            c.V0 = mem.ReadU16(c.S0 + 124u);
            if (c.V0 != 0x0) {
                c.V0 = mem.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 - 0x1;
                mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
            }
            c.A1 = mem.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 0x8019EC18;
            RBO4_BlinkItem(c, m);
        }
        // Shared exit for L15 onward; it restores RA and S0–S5 from SP+64 through SP+88 and
        // releases 96 bytes.
        L30: ;
        c.RA = mem.ReadU32(c.SP + 88u);
        c.S5 = mem.ReadU32(c.SP + 84u);
        c.S4 = mem.ReadU32(c.SP + 80u);
        c.S3 = mem.ReadU32(c.SP + 76u);
        c.S2 = mem.ReadU32(c.SP + 72u);
        c.S1 = mem.ReadU32(c.SP + 68u);
        c.S0 = mem.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96;
    }
}
