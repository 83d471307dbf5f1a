/*
 * Five routines work on entity records in emulated memory through a CpuContext register set.
 * Arguments arrive in A0–A2 and results leave in V0, and each routine saves the S registers it
 * uses in a frame below c.SP and restores them before returning. UnkCollisionFunc4_cat moves an
 * entity, probes for collision in one of four directions through a function pointer, adjusts
 * position and velocity words of the object reached through the pointer at 0x80070000-0x3C48, and
 * returns a flag byte. The two explosion handlers run a one-time setup while the halfword at +44
 * is zero and otherwise run a per-call update. MakeEntityFromId_cat fills an entity slot from an
 * id-indexed table and a source entity, and MakeExplosions_cat allocates up to six entities
 * through the same global pointer.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_cat {
    /// <summary>
    /// Takes a direction code in A0 and returns a flag byte in V0. Below, P is the object whose
    /// address is read from 0x80070000-0x3C48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc4_cat(CpuContext c, IMemory m) {
        var sm = (PSMemory)m;
        // S0 holds the argument across MoveEntity_cat, and the 88-byte frame also serves as the
        // probe result buffer starting at SP+16.
        c.SP -= 88; sm.WriteU32(c.SP+56, c.S0); c.S0 = c.A0; sm.WriteU32(c.SP+80, c.RA); sm.WriteU32(c.SP+76, c.S5); sm.WriteU32(c.SP+72, c.S4); sm.WriteU32(c.SP+68, c.S3); sm.WriteU32(c.SP+64, c.S2); sm.WriteU32(c.SP+60, c.S1); c.RA = 0x801C08BC;
        MoveEntity_cat(c, m);
        // Only the low two bits choose a branch. S1, S2, S4 and S5 start at zero because the
        // closing flag sum reads them on every path, including paths where no probe reports a hit.
        c.S2 = 0u; c.S4 = 0u; c.S5 = 0u; c.S0 = c.S0 & 3u; c.V1 = c.S0 & 255u; c.V0 = 1u; c.S1 = 0u;
        if (c.V1 == c.V0) {
            // Direction 1 lowers the halfword at P+6 by 3 and stores it back. It then calls the
            // pointer stored at S3 with A0 = signed P+2, A1 = new P+6, A2 = the buffer and A3 = 0.
            // The shift pair sign-extends 16 bits, so 0xFFFE becomes -2.
            c.A2 = c.SP+16; c.A3 = 0u; c.V0 = 0x80070000; c.V0 = sm.ReadU32(c.V0-0x3C48); c.S3 = 0x80040000; c.S3 = c.S3 - 0x3844; c.A1 = sm.ReadU16(c.V0+6); c.A0 = (uint)(short)sm.ReadU16(c.V0+2); c.A1 = c.A1 - 3; sm.WriteU16(c.V0+6, (ushort)c.A1); c.A1 = c.A1 << 16; c.V0 = sm.ReadU32(c.S3); c.A1 = (uint)((int)c.A1 >> 16); c.RA = 0x801C0A58;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = sm.ReadU32(c.SP+16); c.A2 = c.SP+16;
            // A zero first result word counts as no hit: S2 becomes 128 and the word at P is
            // reduced by the word at P+8.
            if (c.V0 == 0u) {
                c.A0 = 0x80070000; c.A0 = sm.ReadU32(c.A0-0x3C48); c.S2 = 128; c.V0 = sm.ReadU32(c.A0); c.V1 = sm.ReadU32(c.A0+8); c.A1 = sm.ReadU32(c.A0+8); c.V0 = c.V0 - c.V1; sm.WriteU32(c.A0, c.V0);
                // S0 is 2 when P+8 was zero or negative, and P+8 is then made positive; otherwise
                // S0 is 3. For example, P+8 = -5 becomes 5 with S0 = 2.
                if ((int)c.A1 <= 0) { c.S0 = 2; c.V0 = 0u - c.A1; sm.WriteU32(c.A0+8, c.V0); } else { c.S0 = 3; }
                // This zeroes P+8 and stores the negation of its non-negative value into P+12.
                NegateVelXIntoY(true);
            } else {
                // On a hit, S1 keeps the first result halfword for the flag step. The halfword at
                // buffer offset 32 is added to P+6, and a second probe runs at that position plus
                // 4.
                c.A3 = 0u; c.V0 = 0x80070000; c.V0 = sm.ReadU32(c.V0-0x3C48); c.S1 = sm.ReadU16(c.SP+16); c.V1 = sm.ReadU16(c.SP+48); c.A1 = sm.ReadU16(c.V0+6); c.A0 = (uint)(short)sm.ReadU16(c.V0+2); c.A1 = c.A1 + c.V1; sm.WriteU16(c.V0+6, (ushort)c.A1); c.A1 = c.A1 + 4; c.A1 = c.A1 << 16; c.V0 = sm.ReadU32(c.S3); c.A1 = (uint)((int)c.A1 >> 16); c.RA = 0x801C0AA4;
                Dispatcher.Call(c, m, c.V0);
                // Only bit 2 of the second result triggers the velocity change. Otherwise S0 stays
                // 1 and S2 stays 0.
                c.V0 = sm.ReadU32(c.SP+16); c.V0 = c.V0 & 2u;
                if (c.V0 != 0u) {
                    // The masked S1 value is overwritten at once, so the branch depends only on
                    // the sign of P+8.
                    c.V0 = c.S1 & 32768u; c.V1 = 0x80070000; c.V1 = sm.ReadU32(c.V1-0x3C48); c.V0 = sm.ReadU32(c.V1+8); c.S2 = 64;
                    if ((int)c.V0 <= 0) { c.S0 = 3; c.V0 = 0u - c.V0; sm.WriteU32(c.V1+8, c.V0); } else { c.S0 = 2; }
                    MoveVelXIntoY();
                }
            }
        } else {
            // V1 here is 0, 2 or 3, so this test selects only 0, and the nested zero test always
            // holds.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A2 = c.SP+16;
                if (c.V1 == 0u) {
                    // Direction 0 mirrors direction 1, but raises P+6 by 3.
                    c.A3 = 0u; c.V0 = 0x80070000; c.V0 = sm.ReadU32(c.V0-0x3C48); c.S3 = 0x80040000; c.S3 = c.S3 - 0x3844; c.A1 = sm.ReadU16(c.V0+6); c.A0 = (uint)(short)sm.ReadU16(c.V0+2); c.A1 = c.A1 + 3; sm.WriteU16(c.V0+6, (ushort)c.A1); c.A1 = c.A1 << 16; c.V0 = sm.ReadU32(c.S3); c.A1 = (uint)((int)c.A1 >> 16); c.RA = 0x801C094C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = sm.ReadU32(c.SP+16); c.A2 = c.SP+16;
                    if (c.V0 == 0u) {
                        c.A0 = 0x80070000; c.A0 = sm.ReadU32(c.A0-0x3C48); c.S2 = 128; c.V0 = sm.ReadU32(c.A0); c.V1 = sm.ReadU32(c.A0+8); c.A1 = sm.ReadU32(c.A0+8); c.V0 = c.V0 - c.V1; sm.WriteU32(c.A0, c.V0);
                        if ((int)c.A1 <= 0) { c.S0 = 2; c.V0 = 0u - c.A1; sm.WriteU32(c.A0+8, c.V0); } else { c.S0 = 3; }
                        // Unlike direction 1, the no-hit case moves P+8 into P+12 without negating
                        // it.
                        MoveVelXIntoY();
                    } else {
                        // The second probe adds the halfword at buffer offset 24 and probes 4
                        // units back.
                        c.A3 = 0u; c.V0 = 0x80070000; c.V0 = sm.ReadU32(c.V0-0x3C48); c.S1 = sm.ReadU16(c.SP+16); c.V1 = sm.ReadU16(c.SP+40); c.A1 = sm.ReadU16(c.V0+6); c.A0 = (uint)(short)sm.ReadU16(c.V0+2); c.A1 = c.A1 + c.V1; sm.WriteU16(c.V0+6, (ushort)c.A1); c.A1 = c.A1 - 4; c.A1 = c.A1 << 16; c.V0 = sm.ReadU32(c.S3); c.A1 = (uint)((int)c.A1 >> 16); c.RA = 0x801C0998;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = sm.ReadU32(c.SP+16); c.V0 = c.V0 & 2u;
                        if (c.V0 != 0u) {
                            c.V0 = c.S1 & 32768u; c.V1 = 0x80070000; c.V1 = sm.ReadU32(c.V1-0x3C48); c.V0 = sm.ReadU32(c.V1+8); c.S2 = 64;
                            // After the negation, the reload reads the now positive word. The
                            // false case reuses V1 = P and V0 as already loaded. For example, P+8
                            // = 7 gives S0 = 2, P+8 = 0 and P+12 = -7.
                            if ((int)c.V0 <= 0) { c.S0 = 3; c.V0 = 0u - c.V0; sm.WriteU32(c.V1+8, c.V0); NegateVelXIntoY(true); }
                            else { c.S0 = 2; NegateVelXIntoY(false); }
                        }
                    }
                }
            } else {
                c.V0 = 2u;
                // Directions 2 and 3 change P+2 and use the pair at P+4 and P+12 in place of P and
                // P+8.
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    // Here A0 carries the changed P+2 coordinate and A1 the unchanged P+6.
                    c.A2 = c.SP+16; c.A3 = 0u; c.V0 = 0x80070000; c.V0 = sm.ReadU32(c.V0-0x3C48); c.S3 = 0x80040000; c.S3 = c.S3 - 0x3844; c.A0 = sm.ReadU16(c.V0+2); c.A1 = (uint)(short)sm.ReadU16(c.V0+6); c.A0 = c.A0 + 3; sm.WriteU16(c.V0+2, (ushort)c.A0); c.A0 = c.A0 << 16; c.V0 = sm.ReadU32(c.S3); c.A0 = (uint)((int)c.A0 >> 16); c.RA = 0x801C0B98;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = sm.ReadU32(c.SP+16); c.A2 = c.SP+16;
                    if (c.V0 == 0u) {
                        // The word at P+4 is reduced by P+12. S0 is 0 when P+12 was zero or
                        // negative and is made positive, and 1 otherwise.
                        c.A0 = 0x80070000; c.A0 = sm.ReadU32(c.A0-0x3C48); c.S2 = 128; c.V0 = sm.ReadU32(c.A0+4); c.V1 = sm.ReadU32(c.A0+12); c.A1 = sm.ReadU32(c.A0+12); c.V0 = c.V0 - c.V1; sm.WriteU32(c.A0+4, c.V0);
                        if ((int)c.A1 <= 0) { c.S0 = 0; c.V0 = 0u - c.A1; sm.WriteU32(c.A0+12, c.V0); } else { c.S0 = 1; }
                        MoveVelYIntoX();
                    } else {
                        // The second probe adds the halfword at buffer offset 20 and probes 4
                        // units back.
                        c.A3 = 0u; c.V0 = 0x80070000; c.V0 = sm.ReadU32(c.V0-0x3C48); c.S1 = sm.ReadU16(c.SP+16); c.V1 = sm.ReadU16(c.SP+36); c.A0 = sm.ReadU16(c.V0+2); c.A1 = (uint)(short)sm.ReadU16(c.V0+6); c.A0 = c.A0 + c.V1; sm.WriteU16(c.V0+2, (ushort)c.A0); c.A0 = c.A0 - 4; c.A0 = c.A0 << 16; c.V0 = sm.ReadU32(c.S3); c.A0 = (uint)((int)c.A0 >> 16); c.RA = 0x801C0BE4;
                        Dispatcher.Call(c, m, c.V0);
                        // Horizontal directions test bit 1 of the second result rather than bit 2.
                        c.V0 = sm.ReadU32(c.SP+16); c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) {
                            c.V0 = c.S1 & 32768u; c.V1 = 0x80070000; c.V1 = sm.ReadU32(c.V1-0x3C48); c.V0 = sm.ReadU32(c.V1+12); c.S2 = 64;
                            if ((int)c.V0 <= 0) { c.S0 = 1; c.V0 = 0u - c.V0; sm.WriteU32(c.V1+12, c.V0); NegateVelYIntoX(true); }
                            else { c.S0 = 0; NegateVelYIntoX(false); }
                        }
                    }
                } else {
                    c.V0 = 3u; c.A2 = c.SP+16;
                    if (c.V1 == c.V0) {
                        // Direction 3 lowers P+2 by 3.
                        c.A3 = 0u; c.V0 = 0x80070000; c.V0 = sm.ReadU32(c.V0-0x3C48); c.S3 = 0x80040000; c.S3 = c.S3 - 0x3844; c.A0 = sm.ReadU16(c.V0+2); c.A1 = (uint)(short)sm.ReadU16(c.V0+6); c.A0 = c.A0 - 3; sm.WriteU16(c.V0+2, (ushort)c.A0); c.A0 = c.A0 << 16; c.V0 = sm.ReadU32(c.S3); c.A0 = (uint)((int)c.A0 >> 16); c.RA = 0x801C0CA0;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = sm.ReadU32(c.SP+16); c.A2 = c.SP+16;
                        if (c.V0 == 0u) {
                            c.A0 = 0x80070000; c.A0 = sm.ReadU32(c.A0-0x3C48); c.S2 = 128; c.V0 = sm.ReadU32(c.A0+4); c.V1 = sm.ReadU32(c.A0+12); c.A1 = sm.ReadU32(c.A0+12); c.V0 = c.V0 - c.V1; sm.WriteU32(c.A0+4, c.V0);
                            if ((int)c.A1 <= 0) { c.S0 = 0; c.V0 = 0u - c.A1; sm.WriteU32(c.A0+12, c.V0); } else { c.S0 = 1; }
                            NegateVelYIntoX(true);
                        } else {
                            // This uses buffer offset 28 and probes 4 units ahead.
                            c.A3 = 0u; c.V0 = 0x80070000; c.V0 = sm.ReadU32(c.V0-0x3C48); c.S1 = sm.ReadU16(c.SP+16); c.V1 = sm.ReadU16(c.SP+44); c.A0 = sm.ReadU16(c.V0+2); c.A1 = (uint)(short)sm.ReadU16(c.V0+6); c.A0 = c.A0 + c.V1; sm.WriteU16(c.V0+2, (ushort)c.A0); c.A0 = c.A0 + 4; c.A0 = c.A0 << 16; c.V0 = sm.ReadU32(c.S3); c.A0 = (uint)((int)c.A0 >> 16); c.RA = 0x801C0CEC;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = sm.ReadU32(c.SP+16); c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u) {
                                c.V0 = c.S1 & 32768u; c.V1 = 0x80070000; c.V1 = sm.ReadU32(c.V1-0x3C48); c.V0 = sm.ReadU32(c.V1+12); c.S2 = 64;
                                if ((int)c.V0 <= 0) { c.S0 = 1; c.V0 = 0u - c.V0; sm.WriteU32(c.V1+12, c.V0); } else { c.S0 = 0; }
                                MoveVelYIntoX();
                            }
                        }
                    }
                }
            }
        }
        // S1 is nonzero only after a second probe. Later tests override earlier ones: 0x2000 (12)
        // beats 0x1000 (8), which beats 0x8000 (4), and 0x4000 (16) beats 0x0800 (32).
        c.V0 = c.S1 & 32768u;
        if (c.V0 != 0u) c.S4 = 4u;
        c.V0 = c.S1 & 4096u;
        if (c.V0 != 0u) c.S4 = 8u;
        c.V0 = c.S1 & 8192u;
        if (c.V0 != 0u) c.S4 = 12u;
        c.V0 = c.S1 & 2048u;
        if (c.V0 != 0u) c.S5 = 32u;
        c.V0 = c.S1 & 16384u;
        if (c.V0 != 0u) c.S5 = 16u;
        // Example: direction 0 with a bit-2 hit, a first halfword of 0xC000 and a positive P+8
        // gives 2 + 64 + 4 + 16 = 86.
        c.V0 = c.S0 + c.S2;
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        // The low byte is returned in V0, which the epilogue leaves untouched.
        c.V0 = c.S0 & 255u;
        c.RA = sm.ReadU32(c.SP + 80u);
        c.S5 = sm.ReadU32(c.SP + 76u);
        c.S4 = sm.ReadU32(c.SP + 72u);
        c.S3 = sm.ReadU32(c.SP + 68u);
        c.S2 = sm.ReadU32(c.SP + 64u);
        c.S1 = sm.ReadU32(c.SP + 60u);
        c.S0 = sm.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;

        // Each helper reloads P because V0 and V1 hold other values at the call sites.
        void MoveVelXIntoY() {
            c.V0 = 0x80070000u; c.V0 = sm.ReadU32(c.V0 - 0x3C48); c.V1 = sm.ReadU32(c.V0 + 8u); sm.WriteU32(c.V0 + 8u, 0u); sm.WriteU32(c.V0 + 12u, c.V1);
        }

        // With reload false, the caller must already have P in V1 and the word from P+8 in V0.
        void NegateVelXIntoY(bool reload) {
            if (reload) { c.V1 = 0x80070000u; c.V1 = sm.ReadU32(c.V1 - 0x3C48); c.V0 = sm.ReadU32(c.V1 + 8u); }
            sm.WriteU32(c.V1 + 8u, 0u); c.V0 = 0u - c.V0; sm.WriteU32(c.V1 + 12u, c.V0);
        }

        void MoveVelYIntoX() {
            c.V0 = 0x80070000u; c.V0 = sm.ReadU32(c.V0 - 0x3C48); c.V1 = sm.ReadU32(c.V0 + 12u); sm.WriteU32(c.V0 + 12u, 0u); sm.WriteU32(c.V0 + 8u, c.V1);
        }

        // The reload flag follows the same rule, with P+12 in V0.
        void NegateVelYIntoX(bool reload) {
            if (reload) { c.V1 = 0x80070000u; c.V1 = sm.ReadU32(c.V1 - 0x3C48); c.V0 = sm.ReadU32(c.V1 + 12u); }
            sm.WriteU32(c.V1 + 12u, 0u); c.V0 = 0u - c.V0; sm.WriteU32(c.V1 + 8u, c.V0);
        }
    }

/// <summary>
/// Handles an entity whose record address arrives in A0. It sets the entity up on the first call,
/// then counts frames and destroys the entity once the count reaches 37.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityIntenseExplosion_cat(CpuContext c, IMemory m) {
    var sm = (PSMemory)m;
    c.SP -= 24u; sm.WriteU32(c.SP + 16, c.S0); c.S0 = c.A0; sm.WriteU32(c.SP + 20, c.RA);
    c.V0 = sm.ReadU16(c.S0+44);
    // A zero halfword at +44 selects setup. This routine never raises that halfword itself.
    if (c.V0 == 0) {
        c.A0 = 0x80180000; c.A0 = c.A0 + 0x1134;
        c.RA = 0x801C0E44;
        InitializeEntity_cat(c, m);
        
        // These fixed values go to +22, +84 and +86, with +86 starting at 1.
        c.V0 = 0x8170; sm.WriteU16(c.S0+22, (ushort)(c.V0));
        c.V0 = 5; sm.WriteU16(c.S0+84, (ushort)(c.V0));
        c.V0 = 1; sm.WriteU16(c.S0+86, (ushort)(c.V0));
        
        c.V0 = sm.ReadU16(c.S0+48);
        c.V1 = 48;
        c.V0 = c.V0 & 0xF0;
        // Both branches write 48 to the byte at +24. When any of bits 4–7 of +48 are set, the byte
        // is replaced by 16 and +22 by 0x8195.
        if (c.V0 == 0) {
            sm.WriteU8(c.S0+24, (byte)c.V1);
        } else {
            sm.WriteU8(c.S0+24, (byte)c.V1);
            c.V0 = 0x8195; sm.WriteU16(c.S0+22, (ushort)(c.V0));
            c.V0 = 16; sm.WriteU8(c.S0+24, (byte)c.V0);
        }
        
        c.V0 = sm.ReadU16(c.S0+48);
        c.V0 = c.V0 & 0xFF00;
        // Only a nonzero high byte of +48 is copied to +36. For example, 0x0300 stores 3, and +36
        // then becomes 11.
        if (c.V0 == 0) {
            c.V0 = c.V0 >> 8;
        } else {
            c.V0 = c.V0 >> 8;
            sm.WriteU16(c.S0+36, (ushort)(c.V0));
        }
        c.V0 = sm.ReadU16(c.S0+36);
        c.V0 = c.V0 + 8;
        sm.WriteU16(c.S0+36, (ushort)(c.V0));
    } else {
        // The halfword at +82 counts update calls.
        c.V0 = sm.ReadU16(c.S0+82);
        c.V0 = c.V0 + 1;
        sm.WriteU16(c.S0+82, (ushort)(c.V0));
        
        // The word at +4 drops by 0x4000 on every call. +86 grows only when the counter is even.
        c.V0 = sm.ReadU32(c.S0+4);
        c.V1 = sm.ReadU16(c.S0+82);
        c.V0 = c.V0 - 0x4000;
        c.V1 = c.V1 & 1;
        if (c.V1 != 0) {
            sm.WriteU32(c.S0+4, (uint)(c.V0));
        } else {
            sm.WriteU32(c.S0+4, (uint)(c.V0));
            c.V0 = sm.ReadU16(c.S0+86);
            c.V0 = c.V0 + 1;
            sm.WriteU16(c.S0+86, (ushort)(c.V0));
        }
        
        // The counter is read as signed, so destruction happens on the call that makes it 37. By
        // then +86 has grown 18 times, on counts 2 to 36.
        c.V0 = (uint)(short)sm.ReadU16(c.S0+82);
        c.V0 = (int)c.V0 < 37 ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801C0F00;
            DestroyEntity_cat(c, m);
        }
    }
    
    c.RA = sm.ReadU32(c.SP + 20);
    c.S0 = sm.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
}

    /// <summary>
    /// Gives one-time setup while +44 is zero, then moves and animates the entity on each later
    /// call until the animation reports that it has ended.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
public static void InitializeUnkEntity_cat(CpuContext c, IMemory m) {
    var sm = (PSMemory)m;
    c.SP -= 24u; sm.WriteU32(c.SP + 16, c.S0); c.S0 = c.A0; sm.WriteU32(c.SP + 20, c.RA);
    c.V0 = sm.ReadU16(c.S0+44);
    if (c.V0 == 0) {
        c.A0 = 0x80180000; c.A0 = c.A0 + 0x1134;
        c.RA = 0x801C0F44;
        InitializeEntity_cat(c, m);
        
        // These set +108, both +26 and +28 to 416, +84 to 8 and +86 to 1, and raise +36 by 16.
        c.V0 = 0xF0; sm.WriteU8(c.S0+108, (byte)(c.V0));
        c.V0 = 416; sm.WriteU16(c.S0+26, (ushort)(c.V0));
        sm.WriteU16(c.S0+28, (ushort)(c.V0));
        c.V0 = 8; sm.WriteU16(c.S0+84, (ushort)(c.V0));
        c.V0 = 1; sm.WriteU16(c.S0+86, (ushort)(c.V0));
        c.V0 = sm.ReadU16(c.S0+36);
        c.V1 = sm.ReadU16(c.S0+48);
        c.V0 = c.V0 + 16;
        sm.WriteU16(c.S0+36, (ushort)(c.V0));
        // A nonzero +48 becomes the value at +22; otherwise the fixed 0x8160 is used.
        if (c.V1 != 0) {
            c.V0 = sm.ReadU16(c.S0+48); sm.WriteU16(c.S0+22, (ushort)(c.V0));
        } else {
            c.V0 = 0x8160; sm.WriteU16(c.S0+22, (ushort)(c.V0));
        }
        // Raising +44 means setup runs only once.
        c.V0 = sm.ReadU16(c.S0+44); c.V0 = c.V0 + 1; sm.WriteU16(c.S0+44, (ushort)(c.V0));
    } else {
        // Move and animate
        c.RA = 0x801C0FAC;
        MoveEntity_cat(c, m);
        
        // AnimateEntity_cat receives the table address in A0 and the entity in A1. A zero V0
        // result leads to destruction.
        c.A0 = 0x80180000; c.A0 = c.A0 + 0x1E00;
        c.A1 = c.S0;
        c.RA = 0x801C0FBC;
        AnimateEntity_cat(c, m);
        
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801C0FCC;
            DestroyEntity_cat(c, m);
        }
    }
    
    c.RA = sm.ReadU32(c.SP + 20);
    c.S0 = sm.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
}

/// <summary>
/// Builds the entity at A2 from id A0 and source entity A1.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void MakeEntityFromId_cat(CpuContext c, IMemory m) {
    var sm = (PSMemory)m;
    c.SP -= 32; sm.WriteU32(c.SP + 24, c.S2); c.S2 = c.A1; sm.WriteU32(c.SP + 20, c.S1); c.S1 = c.A2; sm.WriteU32(c.SP + 16, c.S0); c.S0 = c.A0; sm.WriteU32(c.SP + 28, c.RA);
    // The destination goes to DestroyEntity_cat before any field is written, so that call's
    // effects come first.
    c.A0 = c.S1; c.RA = 0x801C1008U; DestroyEntity_cat(c, m);
    sm.WriteU16(c.S1 + 38u, (ushort)c.S0);
    // The id is masked to 16 bits and scaled by 4 to index a word table at 0x80180000+4040. For
    // example, id 3 reads 0x80180000 + 12 + 4040.
    c.S0 = c.S0 & 65535u; c.S0 = c.S0 << 2;
    c.At = 0x80180000u; c.At = c.At + c.S0;
    c.V0 = sm.ReadU32(c.At + 4040u);
    sm.WriteU32(c.S1 + 40u, c.V0);
    // Position halfwords +2 and +6, plus +90, +36 and +84, are copied from the source.
    c.V0 = sm.ReadU16(c.S2 + 2u); sm.WriteU16(c.S1 + 2u, (ushort)c.V0);
    c.V0 = sm.ReadU16(c.S2 + 6u); sm.WriteU16(c.S1 + 6u, (ushort)c.V0);
    c.V0 = sm.ReadU16(c.S2 + 90u); sm.WriteU16(c.S1 + 90u, (ushort)c.V0);
    c.V0 = sm.ReadU16(c.S2 + 36u);
    // +52 gets a fixed constant with bit 0x2000 added.
    c.V1 = 3439329280u;
    sm.WriteU16(c.S1 + 36u, (ushort)c.V0);
    c.V0 = sm.ReadU16(c.S2 + 84u);
    c.V1 = c.V1 | 8192u;
    sm.WriteU32(c.S1 + 52u, c.V1);
    sm.WriteU16(c.S1 + 84u, (ushort)c.V0);
    c.V1 = sm.ReadU16(c.S2 + 22u);
    c.V0 = c.V1 & 32768u;
    // When bit 15 of the source's +22 is set, the destination takes the source's +106 instead.
    if (c.V0 != 0u) {
        c.V0 = sm.ReadU16(c.S2 + 106u);
        sm.WriteU16(c.S1 + 22u, (ushort)c.V0);
    } else {
        sm.WriteU16(c.S1 + 22u, (ushort)c.V1);
    }
    c.RA = sm.ReadU32(c.SP + 28u);
    c.S2 = sm.ReadU32(c.SP + 24u);
    c.S1 = sm.ReadU32(c.SP + 20u);
    c.S0 = sm.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}
    
    /// <summary>
    /// Makes six allocation attempts that share one pair of random values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
public static void MakeExplosions_cat(CpuContext c, IMemory m) {
    var sm = (PSMemory)m;
    c.SP -= 48u; sm.WriteU32(c.SP + 40, c.RA); sm.WriteU32(c.SP + 36, c.S5); sm.WriteU32(c.SP + 32, c.S4); sm.WriteU32(c.SP + 28, c.S3); sm.WriteU32(c.SP + 24, c.S2); sm.WriteU32(c.SP + 20, c.S1); sm.WriteU32(c.SP + 16, c.S0);
    // S4 is 0 to 3. S3 is (0 to 15) × 256 minus 2048, so 0 gives -2048 (stored as 0xF800) and 15
    // gives 1792.
    c.RA = 0x801C10CCU; Random_cat(c, m); c.S4 = c.V0 & 3u;
    c.RA = 0x801C10D4U; Random_cat(c, m);
    c.V0 = c.V0 & 15u; c.V0 = c.V0 << 8; c.S3 = c.V0 - 2048u;
    c.S1 = 0u;
    // S2 is the start of the range searched. AllocEntity_cat gets A0 = S2 and A1 = S2 + 6016, and
    // A0 is reset after each pass because the call inside sets it to 45.
    c.S2 = 0x80080000u; c.S2 = c.S2 - 10152u;
    c.S5 = 6u;
    c.A0 = c.S2;
    do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        
        c.A1 = c.S2 + 6016u;
        c.RA = 0x801C10FCU; AllocEntity_cat(c, m); c.S0 = c.V0;
        // A zero result skips filling that slot, but the loop still runs all six passes.
        if (c.S0 == 0u) {
            c.A0 = 45u;
        } else {
            c.A0 = 45u;
            c.A1 = 0x80070000u; c.A1 = sm.ReadU32(c.A1 - 15432u);
            c.A2 = c.S0;
            // The call receives 45, the global object pointer and the new entity.
            c.RA = 0x801C1118U; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BDD90u);
            // +133 counts down from 6 to 1 across the passes. +128 and +132 receive the same
            // random values in every entity.
            c.V0 = c.S5 - c.S1; sm.WriteU8(c.S0 + 133u, (byte)c.V0);
            sm.WriteU16(c.S0 + 128u, (ushort)c.S3);
            sm.WriteU8(c.S0 + 132u, (byte)c.S4);
        }
        c.S1 = c.S1 + 1u;
        c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
        c.A0 = c.S2;
    } while (c.V0 != 0u);
    c.A0 = c.S2;
    c.RA = sm.ReadU32(c.SP + 40u);
    c.S5 = sm.ReadU32(c.SP + 36u);
    c.S4 = sm.ReadU32(c.SP + 32u);
    c.S3 = sm.ReadU32(c.SP + 28u);
    c.S2 = sm.ReadU32(c.SP + 24u);
    c.S1 = sm.ReadU32(c.SP + 20u);
    c.S0 = sm.ReadU32(c.SP + 16u);
    c.SP = c.SP + 48u;
}
}
