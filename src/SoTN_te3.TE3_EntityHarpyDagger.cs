/*
 * Per-frame update routines for four object kinds, plus a routine that projects a rectangle
 * through the GTE, all working on an emulated register set (CpuContext) and memory (PSMemory).
 * Each method takes its record pointer in A0, reserves a stack frame, saves the S registers and RA
 * it uses, and restores them on every exit path. The four update methods branch on the halfword at
 * +0x2C, with zero running TE3_InitializeEntity against a per-method data address; Dagger, Flame
 * and Feather then set the words at +0x8 and +0xC and call func_801BE058. Flame asks the routine
 * behind Dispatcher.Call for new records and fills them through TE3_CreateEntityFromEntity, while
 * Kick copies fields from the block 0xBC bytes before its own. func_801D289C_te3 builds matrices
 * from the block its record's first word points to and writes four projected corners back into
 * that record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_te3 {
    /// <summary>
    /// Updates the object whose record arrives in A0 (kept in S1). When bit 0x100 of the word at
    /// +0x34 is set and +0x2C is not 2, it first calls func_801BEB38. Then +0x2C selects the work:
    /// 0 initialises, 1 only updates, 2 runs a two-step sequence through l2/l3, and any other value
    /// returns untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_EntityHarpyDagger(CpuContext c, IMemory m) {
        // The Read/Write helpers used below belong to PSMemory, so the cast fails unless m is one.
        var mem = (PSMemory)m;
        // Frame of 0x20 bytes: S1, RA and S0 go to +0x14, +0x18 and +0x10 and are reloaded at l4,
        // so the caller's values survive the calls below.
        c.SP -= 0x20;
        mem.WriteU32((uint)(c.SP + 0x14), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((uint)(c.SP + 0x18), c.RA);
        mem.WriteU32((uint)(c.SP + 0x10), c.S0);
        c.V0 = mem.ReadU32((uint)(c.S1 + 0x34));
        c.V0 &= 0x100;
        if (c.V0 == 0) {
            c.V0 = 2;
        } else {
            c.V0 = 2;
            c.V1 = mem.ReadU16((uint)(c.S1 + 0x2C));
            if (c.V1 == c.V0) {
                c.A0 = 1;
            } else {
                c.A0 = 1;
                // Only the last assignment counts, so func_801BEB38 receives 2 in A0.
                c.A0 = 2;
                c.RA = 2149393252;
                func_801BEB38(c, m);
            }
        }
        // +0x2C is read again instead of reusing V1, so a change made by func_801BEB38 is seen. A0
        // = 1 is also the value compared at l2.
        c.V1 = mem.ReadU16((uint)(c.S1 + 0x2C));
        c.A0 = 1;
        if (c.V1 == c.A0) {
            c.V0 = c.V1 < 2 ? 1 : 0u;
        } else {
            // For values other than 1: below 2 means 0, which falls into initialisation; exactly 2
            // jumps to l2; 3 or more returns at l4.
            c.V0 = c.V1 < 2 ? 1 : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto l4;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto l4;
                }

                goto l2;
            }

            // State 0 initialises from the data at 0x80180A88. The angle at +0x1E is read only
            // after that call, so any value the call stores there is used.
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0xA88);
            c.RA = 2149393328;
            TE3_InitializeEntity(c, m);
            c.S0 = mem.ReadU16((uint)(c.S1 + 0x1E));
            c.V1 = mem.ReadU16((uint)(c.S1 + 0x14));
            c.V0 = 0x12;
            // +0x56 = 0x12 and byte +0x19 = 4 are written on both sides of the +0x14 test, so that
            // halfword only decides how the angle is formed.
            mem.WriteU16((uint)(c.S1 + 0x56), (ushort)c.V0);
            c.V0 = 4;
            // A zero +0x14 adds 0x800 to the angle, which is half of the 4096-per-turn scale rcos
            // uses. A non-zero +0x14 negates the angle instead.
            if (c.V1 == 0) {
                mem.WriteU8((uint)(c.S1 + 0x19), (byte)c.V0);
            } else {
                mem.WriteU8((uint)(c.S1 + 0x19), (byte)c.V0);
                c.S0 = 0u - c.S0;

                goto l1;
            }

            c.S0 = (uint)(c.S0 + 0x800);
            l1:
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            // +0x14 is cleared once it has chosen the angle form.
            mem.WriteU16((uint)(c.S1 + 0x14), (ushort)0);
            c.RA = 2149393388;
            rcos(c, m);
            c.A0 = c.S0;
            // V1 = 3*rcos. The <<16 followed by an arithmetic >>12 keeps the low 16 bits signed
            // and multiplies by 16; since 3*4096 fits in 16 bits, the net result is rcos*48.
            // Example: angle 0 gives rcos 4096, so +0x8 = 0x30000.
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 <<= 16;
            c.V1 = (uint)((int)c.V1 >> 12);
            mem.WriteU32((uint)(c.S1 + 0x8), c.V1);
            c.RA = 2149393416;
            rsin(c, m);
            // rsin gets the same scaling and is stored into +0xC; at angle 0 that is 0.
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 <<= 16;
            c.V1 = (uint)((int)c.V1 >> 12);
            mem.WriteU32((uint)(c.S1 + 0xC), c.V1);
        }

        // States 0 and 1 both end here: func_801BE058 runs, then +0x1E grows by 0x80 per call,
        // wrapping at 16 bits.
        c.RA = 2149393444;
        func_801BE058(c, m);
        c.V0 = mem.ReadU16((uint)(c.S1 + 0x1E));
        c.V0 = (uint)(c.V0 + 0x80);
        mem.WriteU16((uint)(c.S1 + 0x1E), (ushort)c.V0);

        goto l4;
        // State 2 keys on the halfword at +0x2E: 0 runs the one-time setup below, 1 skips to l3,
        // and other values return.
        l2:
        c.V0 = mem.ReadU16((uint)(c.S1 + 0x2E));
        if (c.V0 == 0) {
            c.V1 = 0x40000000;
        } else {
            c.V1 = 0x40000000;
            if (c.V0 != c.A0) {
                goto l4;
            }

            goto l3;
        }

        // Setup sets +0xC = 0xFFFC0000 (-0x40000) and negates +0x8. It sets +0x2E to 1 so later
        // calls go straight to l3, and ORs bit 0x40000000 into +0x34.
        c.V0 = 0xFFFC0000;
        mem.WriteU32((uint)(c.S1 + 0xC), c.V0);
        c.V0 = mem.ReadU32((uint)(c.S1 + 0x8));
        c.A0 = mem.ReadU16((uint)(c.S1 + 0x2E));
        c.V0 = 0u - c.V0;
        mem.WriteU32((uint)(c.S1 + 0x8), c.V0);
        c.V0 = mem.ReadU32((uint)(c.S1 + 0x34));
        c.A0 = (uint)(c.A0 + 0x1);
        mem.WriteU16((uint)(c.S1 + 0x2E), (ushort)c.A0);
        c.V0 |= c.V1;
        mem.WriteU32((uint)(c.S1 + 0x34), c.V0);
        // Each state-2 call runs func_801BE058, then adds 0x3000 to +0xC and subtracts 0xC0 from
        // +0x1E. Starting from -0x40000, +0xC turns positive on the 22nd addition, and the first
        // addition happens in the setup call itself.
        l3:
        c.RA = 2149393548;
        func_801BE058(c, m);
        c.V0 = mem.ReadU32((uint)(c.S1 + 0xC));
        c.V1 = mem.ReadU16((uint)(c.S1 + 0x1E));
        c.V0 = (uint)(c.V0 + 0x3000);
        c.V1 = (uint)(c.V1 - 0xC0);
        mem.WriteU32((uint)(c.S1 + 0xC), c.V0);
        mem.WriteU16((uint)(c.S1 + 0x1E), (ushort)c.V1);
        l4:
        c.RA = mem.ReadU32((uint)(c.SP + 0x18));
        c.S1 = mem.ReadU32((uint)(c.SP + 0x14));
        c.S0 = mem.ReadU32((uint)(c.SP + 0x10));
        c.SP += 0x20;
    }

    /// <summary>
    /// Updates the object whose record arrives in A0 (kept in S1). If bit 0x100 of +0x34 is set, it
    /// tries to fill a new record via TE3_CreateEntityFromEntity with A0 = 2, then destroys itself
    /// either way. Otherwise +0x2C picks initialise (0), move-and-spawn (1), countdown (2), or
    /// nothing for larger values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_EntityHarpyFlame(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32((uint)(c.SP + 0x14), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((uint)(c.SP + 0x18), c.RA);
        mem.WriteU32((uint)(c.SP + 0x10), c.S0);
        c.V0 = mem.ReadU32((uint)(c.S1 + 0x34));
        c.V0 &= 0x100;
        if (c.V0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            // A0 and A1 (A1 = A0 + 0x1780) are passed to the routine at the fixed dispatcher
            // address. Its V0 result is used as the new record; zero skips the creation step.
            c.A0 = 0x80080000;
            c.A0 = (uint)(c.A0 - 0x2CF8);
            c.A1 = c.A0 + 0x1780;
            c.RA = 2149393652;
            Dispatcher.Call(c, m, 2149312360);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 2;
                goto l2;
            }

            c.A0 = 2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149393676;
            TE3_CreateEntityFromEntity(c, m);
            // The new record's +0x30 is cleared right after it is filled.
            mem.WriteU16((uint)(c.S0 + 0x30), (ushort)0);
            goto l2;
        }

        // Same split as in TE3_EntityHarpyDagger: 1 goes straight to the movement code, 0
        // initialises, 2 jumps to l1, and 3 or more returns.
        c.V1 = mem.ReadU16((uint)(c.S1 + 0x2C));
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 2 ? 1 : 0u;
        } else {
            c.V0 = c.V1 < 2 ? 1 : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto l3;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto l3;
                }

                goto l1;
            }

            // State 0 initialises from 0x80180A94, sets byte +0x19 = 7 and sets both +0x1A and
            // +0x1C to 0x200, then branches on the high byte of +0x30.
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0xA94);
            c.RA = 2149393760;
            TE3_InitializeEntity(c, m);
            c.V0 = 7;
            mem.WriteU8((uint)(c.S1 + 0x19), (byte)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 0x30));
            c.V1 = 0x200;
            mem.WriteU16((uint)(c.S1 + 0x1C), (ushort)c.V1);
            c.V0 &= 0xFF00;
            if (c.V0 == 0) {
                mem.WriteU16((uint)(c.S1 + 0x1A), (ushort)c.V1);
            } else {
                mem.WriteU16((uint)(c.S1 + 0x1A), (ushort)c.V1);
                // Non-zero high byte: byte +0x6C = 0x40 and +0x2C = 2 arm the countdown; byte
                // +0x18 = 0x30 and +0x3C = 0 are set; +0x56 takes that high byte; bit 0x8 is set
                // in byte +0x19. The call then returns without moving.
                c.V0 = 0x40;
                mem.WriteU8((uint)(c.S1 + 0x6C), (byte)c.V0);
                c.V0 = 2;
                mem.WriteU16((uint)(c.S1 + 0x2C), (ushort)c.V0);
                c.V0 = 0x30;
                mem.WriteU8((uint)(c.S1 + 0x18), (byte)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S1 + 0x30));
                c.V1 = mem.ReadU8((uint)(c.S1 + 0x19));
                mem.WriteU16((uint)(c.S1 + 0x3C), (ushort)0);
                // +0x30 was zero-extended on load, so the arithmetic shift behaves like a logical
                // one and leaves just the high byte.
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V1 = (uint)(c.V1 | 0x8);
                mem.WriteU16((uint)(c.S1 + 0x56), (ushort)c.V0);
                mem.WriteU8((uint)(c.S1 + 0x19), (byte)c.V1);

                goto l3;
            }

            // Zero high byte: the angle is 384*(+0x30), computed as x*3 then <<7, plus an offset
            // chosen by +0x14. Example: +0x30 = 2 gives 0x300; with +0x14 zero, +0x1E becomes
            // 0x300+0x680+0x800 = 0x1180, otherwise -(0x300-0x180)+0x800 = 0x680.
            c.V0 = mem.ReadU16((uint)(c.S1 + 0x30));
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 7;
            c.V0 = mem.ReadU16((uint)(c.S1 + 0x14));
            if (c.V0 == 0) {
                c.A0 = (uint)(c.V1 - 0x180);
            } else {
                c.A0 = (uint)(c.V1 - 0x180);
                c.V0 = 0u - c.A0;

                goto l0;
            }

            c.V0 = (uint)(c.V1 + 0x680);
            l0:
            c.V0 = (uint)(c.V0 + 0x800);
            mem.WriteU16((uint)(c.S1 + 0x1E), (ushort)c.V0);
            mem.WriteU16((uint)(c.S1 + 0x14), (ushort)0);
        }

        // Movement for states 0 and 1: the 0x800 added at initialisation is taken off again, and
        // the result is sign-extended to 16 bits before rcos and rsin set +0x8 and +0xC.
        c.S0 = mem.ReadU16((uint)(c.S1 + 0x1E));
        c.S0 = (uint)(c.S0 - 0x800);
        c.S0 <<= 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149393936;
        rcos(c, m);
        c.A0 = c.S0;
        // V1 = 7*rcos. The <<15 followed by an arithmetic >>12 keeps 17 signed bits and multiplies
        // by 8; since 28672 fits, the net result is rcos*56. Example: +0x1E = 0x800 gives angle 0,
        // so +0x8 = 0x38000 and +0xC = 0.
        c.V1 = c.V0 << 3;
        c.V1 = (uint)(c.V1 - c.V0);
        c.V1 <<= 15;
        c.V1 = (uint)((int)c.V1 >> 12);
        mem.WriteU32((uint)(c.S1 + 0x8), c.V1);
        c.RA = 2149393964;
        rsin(c, m);
        c.V1 = c.V0 << 3;
        c.V1 = (uint)(c.V1 - c.V0);
        c.V1 <<= 15;
        c.V1 = (uint)((int)c.V1 >> 12);
        mem.WriteU32((uint)(c.S1 + 0xC), c.V1);
        // After moving, func_801BE058 runs, then TE3_AnimateEntity gets the data at 0x80182448 in
        // A0 and this record in A1.
        c.RA = 2149393988;
        func_801BE058(c, m);
        c.A0 = 0x80180000;
        c.A0 = (uint)(c.A0 + 0x2448);
        c.A1 = c.S1;
        c.RA = 2149394004;
        TE3_AnimateEntity(c, m);
        // Each movement call also requests a new record; on zero the rest is skipped and the call
        // returns.
        c.A0 = 0x80080000;
        c.A0 = (uint)(c.A0 - 0x2CF8);
        c.A1 = c.A0 + 0x1780;
        c.RA = 2149394020;
        Dispatcher.Call(c, m, 2149312360);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 0x41;
            goto l3;
        }

        c.A0 = 0x41;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149394044;
        // TE3_CreateEntityFromEntity gets 0x41, this record and the new one. The new record's
        // +0x30 receives this record's +0x56 shifted into its high byte (only the low byte
        // survives the 16-bit store), and +0x1E and +0x14 are copied over.
        TE3_CreateEntityFromEntity(c, m);
        c.V0 = mem.ReadU16((uint)(c.S1 + 0x56));
        c.V0 <<= 8;
        mem.WriteU16((uint)(c.S0 + 0x30), (ushort)c.V0);
        c.V0 = mem.ReadU16((uint)(c.S1 + 0x1E));
        mem.WriteU16((uint)(c.S0 + 0x1E), (ushort)c.V0);
        c.V0 = mem.ReadU16((uint)(c.S1 + 0x14));
        mem.WriteU16((uint)(c.S0 + 0x14), (ushort)c.V0);

        goto l3;
        // State 2 lowers byte +0x6C by 8 per call, since adding 0xF8 wraps modulo 256. From the
        // 0x40 set at initialisation it reaches zero on the eighth call, which falls into l2.
        l1:
        c.V0 = mem.ReadU8((uint)(c.S1 + 0x6C));
        c.V0 = (uint)(c.V0 + 0xF8);
        mem.WriteU8((uint)(c.S1 + 0x6C), (byte)c.V0);
        c.V0 = mem.ReadU8((uint)(c.S1 + 0x6C));
        if (c.V0 != 0) {
            goto l3;
        }

        // l2 is reached from the 0x100-bit path and from the finished countdown; TE3_DestroyEntity
        // receives this record in A0.
        l2:
        c.A0 = c.S1;
        c.RA = 2149394124;
        TE3_DestroyEntity(c, m);
        l3:
        c.RA = mem.ReadU32((uint)(c.SP + 0x18));
        c.S1 = mem.ReadU32((uint)(c.SP + 0x14));
        c.S0 = mem.ReadU32((uint)(c.SP + 0x10));
        c.SP += 0x20;
    }

    /// <summary>
    /// Ties this record to the block 0xBC bytes before it. Each call copies that block's +0x0, +0x4
    /// and +0x14 into its own fields and looks up four table bytes from that block's +0x56. It
    /// destroys itself once that block's +0x26 is no longer 0x3F. Initialisation from 0x80180AA0
    /// runs whenever +0x2C is zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_EntityHarpyKick(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32((uint)(c.SP + 0x10), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((uint)(c.SP + 0x14), c.RA);
        c.V0 = mem.ReadU16((uint)(c.S0 + 0x2C));
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0xAA0);
            c.RA = 2149394196;
            TE3_InitializeEntity(c, m);
        }

        // The negative offsets reach the preceding block: -0xA8, -0x66, -0xBC, -0xB8 and -0x96 are
        // its +0x14, +0x56, +0x0, +0x4 and +0x26.
        c.V0 = mem.ReadU16((uint)(c.S0 - 0xA8));
        c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 - 0x66));
        c.V1 = mem.ReadU32((uint)(c.S0 - 0xBC));
        c.A0 = mem.ReadU32((uint)(c.S0 - 0xB8));
        mem.WriteU16((uint)(c.S0 + 0x14), (ushort)c.V0);
        // The signed index is clamped only from above: 14 or more becomes 0, while negative values
        // reach the lookup unchanged.
        c.V0 = (int)c.A1 < 14 ? 1 : 0u;
        mem.WriteU32((uint)(c.S0 + 0x0), c.V1);
        if (c.V0 != 0) {
            mem.WriteU32((uint)(c.S0 + 0x4), c.A0);
        } else {
            mem.WriteU32((uint)(c.S0 + 0x4), c.A0);
            c.A1 = 0;
        }

        // Two-level lookup: a byte from 0x8018246C indexed by A1 selects the 4-byte entry at
        // 0x80182454 + 4*byte. Its first two bytes are sign-extended into halfwords +0x10 and
        // +0x12, and the last two are copied to bytes +0x46 and +0x47. Example: an index of 20 is
        // clamped to 0.
        c.At = 0x80180000;
        c.At += c.A1;
        c.V0 = mem.ReadU8((uint)(c.At + 0x246C));
        c.V1 = 0x80180000;
        c.V1 = (uint)(c.V1 + 0x2454);
        c.V0 <<= 2;
        c.V1 = (uint)(c.V0 + c.V1);
        c.V0 = mem.ReadU8((uint)(c.V1 + 0x0));
        c.V1 = (uint)(c.V1 + 0x1);
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16((uint)(c.S0 + 0x10), (ushort)c.V0);
        c.V0 = mem.ReadU8((uint)(c.V1 + 0x0));
        c.V1 = (uint)(c.V1 + 0x1);
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16((uint)(c.S0 + 0x12), (ushort)c.V0);
        c.V0 = mem.ReadU8((uint)(c.V1 + 0x0));
        mem.WriteU8((uint)(c.S0 + 0x46), (byte)c.V0);
        c.V0 = mem.ReadU8((uint)(c.V1 + 0x1));
        c.V1 = mem.ReadU16((uint)(c.S0 - 0x96));
        mem.WriteU8((uint)(c.S0 + 0x47), (byte)c.V0);
        // The record survives only while the preceding block's +0x26 equals 0x3F; otherwise it is
        // destroyed after its fields have already been updated.
        c.V0 = 0x3F;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149394348;
            TE3_DestroyEntity(c, m);
        }

        c.RA = mem.ReadU32((uint)(c.SP + 0x14));
        c.S0 = mem.ReadU32((uint)(c.SP + 0x10));
        c.SP += 0x18;
    }

    /// <summary>
    /// When +0x2C is zero it initialises from 0x80180AAC and draws three Random_te3 values: bit 0
    /// goes into +0x14, the next sets a multiplier, and the third sets an angle. +0x8 and +0xC
    /// become multiplier*rcos and multiplier*rsin. Every call then runs func_801BE058, adds 0x20 to
    /// +0x1E and adds 0x2000 to +0xC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_EntityHarpyFeather(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32((uint)(c.SP + 0x18), c.S2);
        c.S2 = c.A0;
        mem.WriteU32((uint)(c.SP + 0x1C), c.RA);
        mem.WriteU32((uint)(c.SP + 0x14), c.S1);
        mem.WriteU32((uint)(c.SP + 0x10), c.S0);
        c.V0 = mem.ReadU16((uint)(c.S2 + 0x2C));
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0xAAC);
            c.RA = 2149394424;
            TE3_InitializeEntity(c, m);
            c.RA = 2149394432;
            Random_te3(c, m);
            c.V0 &= 0x1;
            mem.WriteU16((uint)(c.S2 + 0x14), (ushort)c.V0);
            c.V0 = 4;
            mem.WriteU8((uint)(c.S2 + 0x19), (byte)c.V0);
            c.RA = 2149394452;
            Random_te3(c, m);
            // (r & 0x1F) + 0x10 always lies in 16..47, whatever Random_te3 returns.
            c.S1 = c.V0 & 0x1F;
            c.S1 = (uint)(c.S1 + 0x10);
            c.RA = 2149394464;
            Random_te3(c, m);
            // The angle is 6*r + 0x900, built as (r*2 + r)*2; the 16-bit sign-extension wraps
            // large r into -0x8000..0x7FFF. Example: r = 0 gives 0x900.
            c.S0 = c.V0 << 1;
            c.S0 = (uint)(c.S0 + c.V0);
            c.S0 <<= 1;
            c.S0 = (uint)(c.S0 + 0x900);
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149394496;
            rcos(c, m);
            // Only LO, the low 32 bits of multiplier*rcos, is stored; HI is filled but not read
            // here. Example: multiplier 16 and rcos 4096 give +0x8 = 0x10000.
            c.LO = (uint)c.S1 * (uint)c.V0;
            c.HI = (uint)(((long)(int)c.S1 * (int)c.V0) >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            mem.WriteU32((uint)(c.S2 + 0x8), c.V0);
            c.RA = 2149394516;
            rsin(c, m);
            c.LO = (uint)c.S1 * (uint)c.V0;
            c.HI = (uint)(((long)(int)c.S1 * (int)c.V0) >> 32);
            c.V0 = c.LO;
            mem.WriteU32((uint)(c.S2 + 0xC), c.V0);
        }

        // Runs on every call, including the initialising one: +0x1E += 0x20 with a 16-bit wrap,
        // and +0xC += 0x2000.
        c.RA = 2149394536;
        func_801BE058(c, m);
        c.V0 = mem.ReadU16((uint)(c.S2 + 0x1E));
        c.V1 = mem.ReadU32((uint)(c.S2 + 0xC));
        c.V0 = (uint)(c.V0 + 0x20);
        c.V1 = (uint)(c.V1 + 0x2000);
        mem.WriteU16((uint)(c.S2 + 0x1E), (ushort)c.V0);
        mem.WriteU32((uint)(c.S2 + 0xC), c.V1);
        c.RA = mem.ReadU32((uint)(c.SP + 0x1C));
        c.S2 = mem.ReadU32((uint)(c.SP + 0x18));
        c.S1 = mem.ReadU32((uint)(c.SP + 0x14));
        c.S0 = mem.ReadU32((uint)(c.SP + 0x10));
        c.SP += 0x20;
    }

    /// <summary>
    /// Builds GTE matrices from the block P that the word at +0x0 of the A0 record points to. It
    /// projects four corners of a rectangle sized from P and stores their screen words at +0x8,
    /// +0x14, +0x20 and +0x2C of the record. Bits in the record's byte +0x2B enable an update of
    /// P's fields (0x8), X/Y rotation (0x20) and scaling (0x10).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D289C_te3(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x90;
        mem.WriteU32((uint)(c.SP + 0x80), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((uint)(c.SP + 0x8C), c.RA);
        mem.WriteU32((uint)(c.SP + 0x88), c.S2);
        mem.WriteU32((uint)(c.SP + 0x84), c.S1);
        // Copies eight bytes from 0x801B9394 to SP+0x78 using left/right word pairs, which work at
        // any alignment. This copy is the angle vector later given to RotMatrix.
        c.A1 = 0x801C0000;
        c.A1 = (uint)(c.A1 - 0x6C6C);
        c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.A1 + 0x3));
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.A1 + 0x7));
        c.V1 = mem.ReadWordRight(c.V1, (uint)(c.A1 + 0x4));
        mem.WriteWordLeft((uint)(c.SP + 0x7B), c.V0);
        mem.WriteWordRight((uint)(c.SP + 0x78), c.V0);
        mem.WriteWordLeft((uint)(c.SP + 0x7F), c.V1);
        mem.WriteWordRight((uint)(c.SP + 0x7C), c.V1);
        c.V0 = mem.ReadU8((uint)(c.S0 + 0x2B));
        c.V0 &= 0x8;
        if (c.V0 == 0) {
            c.A1 = (uint)(c.SP + 0x78);
        } else {
            c.A1 = (uint)(c.SP + 0x78);
            // Bit 0x8: P's halfwords +0x14 (high) and +0x16 (low) are joined into one word, P's
            // +0xC is added, and the halves are written back, so carries from +0x16 reach +0x14.
            // Example: 1, 0xFFFF plus 1 gives 2, 0. P's +0x8 also gains P's +0x10.
            c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.V0 = mem.ReadU16((uint)(c.V0 + 0x14));
            mem.WriteU16((uint)(c.SP + 0x12), (ushort)c.V0);
            c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.V0 = mem.ReadU16((uint)(c.V0 + 0x16));
            mem.WriteU16((uint)(c.SP + 0x10), (ushort)c.V0);
            c.V1 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.V0 = mem.ReadU32((uint)(c.SP + 0x10));
            c.V1 = mem.ReadU32((uint)(c.V1 + 0xC));
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32((uint)(c.SP + 0x10), c.V0);
            c.V1 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.V0 = mem.ReadU16((uint)(c.SP + 0x12));
            mem.WriteU16((uint)(c.V1 + 0x14), (ushort)c.V0);
            c.V1 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.V0 = mem.ReadU16((uint)(c.SP + 0x10));
            mem.WriteU16((uint)(c.V1 + 0x16), (ushort)c.V0);
            c.V1 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.V0 = mem.ReadU32((uint)(c.V1 + 0x8));
            c.A0 = mem.ReadU32((uint)(c.V1 + 0x10));
            c.V0 = (uint)(c.V0 + c.A0);
            mem.WriteU32((uint)(c.V1 + 0x8), c.V0);
        }

        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.A0 = c.A1;
        // P's byte +0x2A is spread into a halfword (b | b<<8) plus a byte, filling three bytes at
        // +0x4, +0x10, +0x1C and +0x28 of the record. The writes stop at +0x2A, so the flag byte
        // +0x2B read below is preserved.
        c.V1 = mem.ReadU8((uint)(c.V0 + 0x2A));
        c.S1 = (uint)(c.SP + 0x58);
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        mem.WriteU16((uint)(c.S0 + 0x28), (ushort)c.V0);
        mem.WriteU16((uint)(c.S0 + 0x1C), (ushort)c.V0);
        mem.WriteU16((uint)(c.S0 + 0x10), (ushort)c.V0);
        mem.WriteU16((uint)(c.S0 + 0x4), (ushort)c.V0);
        mem.WriteU8((uint)(c.S0 + 0x2A), (byte)c.V1);
        mem.WriteU8((uint)(c.S0 + 0x1E), (byte)c.V1);
        mem.WriteU8((uint)(c.S0 + 0x12), (byte)c.V1);
        mem.WriteU8((uint)(c.S0 + 0x6), (byte)c.V1);
        // The translation vector at SP+0x28 is x = y = 0 and z = 0x400 minus P's signed +0x18.
        // With SetGeomScreen(0x400), a zero +0x18 puts the plane at the projection distance, where
        // one unit maps to one pixel.
        mem.WriteU32((uint)(c.SP + 0x28), 0);
        mem.WriteU32((uint)(c.SP + 0x2C), 0);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.A1 = c.S1;
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x18));
        c.V0 = 0x400;
        c.V0 = (uint)(c.V0 - c.V1);
        mem.WriteU32((uint)(c.SP + 0x30), c.V0);
        c.RA = 2149394888;
        // RotMatrix fills the matrix at SP+0x58 (S1) from the copied angles; the later rotation
        // calls and TransMatrix work on that same matrix.
        RotMatrix(c, m);
        c.V0 = mem.ReadU8((uint)(c.S0 + 0x2B));
        c.V0 &= 0x20;
        // Bit 0x20: P's +0x2C and +0x2E are applied as X and then Y rotations, each sign-extended
        // from 16 bits; SP+0x20 and SP+0x22 just hold them across the call.
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.A0 = mem.ReadU16((uint)(c.V0 + 0x2C));
            c.A1 = c.S1;
            mem.WriteU16((uint)(c.SP + 0x20), (ushort)c.A0);
            c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.A0 <<= 16;
            c.V0 = mem.ReadU16((uint)(c.V0 + 0x2E));
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16((uint)(c.SP + 0x22), (ushort)c.V0);
            c.RA = 2149394952;
            RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.SP + 0x22));
            c.A1 = c.S1;
            c.RA = 2149394964;
            RotMatrixY(c, m);
        }

        // The Z rotation from P's signed +0x1A always applies, after X and Y, and then TransMatrix
        // takes the vector at SP+0x28.
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.V0 = mem.ReadU16((uint)(c.V0 + 0x1A));
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16((uint)(c.SP + 0x24), (ushort)c.V0);
        c.RA = 2149394996;
        RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = (uint)(c.SP + 0x28);
        c.A1 = c.S2;
        c.RA = 2149395012;
        TransMatrix(c, m);
        // Bit 0x10: the translation buffer is reused as a scale vector after TransMatrix has
        // consumed it. The vector is P's signed +0x20 and +0x22, plus 0x1000, which is 1.0 in the
        // library's fixed point.
        c.V0 = mem.ReadU8((uint)(c.S0 + 0x2B));
        c.V0 &= 0x10;
        if (c.V0 == 0) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x20));
            mem.WriteU32((uint)(c.SP + 0x28), c.V0);
            c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
            c.A1 = c.S2;
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x22));
            c.V0 = 0x1000;
            mem.WriteU32((uint)(c.SP + 0x30), c.V0);
            mem.WriteU32((uint)(c.SP + 0x2C), c.V1);
            c.RA = 2149395080;
            ScaleMatrix(c, m);
        }

        // The finished matrix is loaded as both the GTE rotation and translation. The screen
        // distance is 0x400, and the offset is (P's signed +0x14, P's signed +0xA).
        c.A0 = c.S1;
        c.RA = 2149395088;
        SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149395096;
        SetTransMatrix(c, m);
        c.A0 = 0x400;
        c.RA = 2149395104;
        SetGeomScreen(c, m);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x14));
        c.A1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0xA));
        c.RA = 2149395128;
        SetGeomOffset(c, m);
        // The corners at SP+0x38, 0x40, 0x48 and 0x50 use half of P's signed +0x1C (x) and +0x1E
        // (y), with z = 0, in the order (-,-), (+,-), (-,+), (+,+). Adding the sign bit before >>1
        // rounds toward zero, e.g. 5 becomes -5 then -2. With 32 and 16, the corners are (±16,
        // ±8).
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x1C));
        c.V0 = (uint)(0u - c.V0);
        c.V1 = c.V0 >> 31;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.SP + 0x38), (ushort)c.V0);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x1E));
        mem.WriteU16((uint)(c.SP + 0x3C), (ushort)0);
        c.V0 = (uint)(0u - c.V0);
        c.V1 = c.V0 >> 31;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.SP + 0x3A), (ushort)c.V0);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.V0 = mem.ReadU16((uint)(c.V0 + 0x1C));
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(c.SP + 0x40), (ushort)c.V1);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x1E));
        mem.WriteU16((uint)(c.SP + 0x44), (ushort)0);
        c.V0 = (uint)(0u - c.V0);
        c.V1 = c.V0 >> 31;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.SP + 0x42), (ushort)c.V0);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x1C));
        c.V0 = (uint)(0u - c.V0);
        c.V1 = c.V0 >> 31;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.SP + 0x48), (ushort)c.V0);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.V1 = mem.ReadU16((uint)(c.V0 + 0x1E));
        mem.WriteU16((uint)(c.SP + 0x4C), (ushort)0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.SP + 0x4A), (ushort)c.V0);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.V0 = mem.ReadU16((uint)(c.V0 + 0x1C));
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((uint)(c.SP + 0x50), (ushort)c.V1);
        c.V0 = mem.ReadU32((uint)(c.S0 + 0x0));
        c.V1 = mem.ReadU16((uint)(c.V0 + 0x1E));
        mem.WriteU16((uint)(c.SP + 0x54), (ushort)0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)(c.SP + 0x52), (ushort)c.V0);
        // Each corner is written to GTE data registers 0 and 1 (VXY0, VZ0) and transformed with
        // Rtps. SXY2 (register 14) is then stored as the screen word at +0x8, +0x14, +0x20 and
        // +0x2C in turn.
        c.V0 = (uint)(c.SP + 0x38);
        var vxy0 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, vxy0);
        var vz0 = mem.ReadU32((uint)(c.V0 + 0x4));
        ZalriVel.Runtime.Gte.Write(1, vz0);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = (uint)(c.S0 + 0x8);
        var sxy0 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, sxy0);
        c.V0 = (uint)(c.SP + 0x40);
        var vxy1 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, vxy1);
        var vz1 = mem.ReadU32((uint)(c.V0 + 0x4));
        ZalriVel.Runtime.Gte.Write(1, vz1);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = (uint)(c.S0 + 0x14);
        var sxy1 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, sxy1);
        c.V0 = (uint)(c.SP + 0x48);
        var vxy2 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, vxy2);
        var vz2 = mem.ReadU32((uint)(c.V0 + 0x4));
        ZalriVel.Runtime.Gte.Write(1, vz2);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = (uint)(c.S0 + 0x20);
        var sxy2 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, sxy2);
        c.V0 = (uint)(c.SP + 0x50);
        var vxy3 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, vxy3);
        var vz3 = mem.ReadU32((uint)(c.V0 + 0x4));
        ZalriVel.Runtime.Gte.Write(1, vz3);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = (uint)(c.S0 + 0x2C);
        var sxy3 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, sxy3);
        // Restores RA, S2, S1 and S0 and releases the 0x90-byte frame.
        c.RA = mem.ReadU32((uint)(c.SP + 0x8C));
        c.S2 = mem.ReadU32((uint)(c.SP + 0x88));
        c.S1 = mem.ReadU32((uint)(c.SP + 0x84));
        c.S0 = mem.ReadU32((uint)(c.SP + 0x80));
        c.SP += 0x90;
    }
}
