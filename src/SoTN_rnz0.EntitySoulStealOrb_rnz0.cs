/*
 * Three per-frame routines that work on emulated CPU registers and memory. Each one takes an
 * entity address in A0, keeps it in a saved register, and branches on the halfword step value at
 * entity +44. The orb and blood routines do setup when the step is 0: they claim a slot through a
 * stored function pointer, store the slot at +100 and set bit 0x800000 in the flags word at +52. A
 * result of -1 sends them to a dispatcher call at a fixed target instead. They update on step 1
 * and return untouched on any other step. Both address 52-byte records as base plus 52 times the
 * slot.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_rnz0 {
    /// <summary>
    /// Step 0 chooses a starting heading from the angle to the entity at a fixed address plus a
    /// random offset. Step 1 either hands the entity to the fixed-target call when byte +72 is set,
    /// or grows three counters, recomputes the heading, moves, and writes rectangle corners into
    /// its record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_rnz0(CpuContext c, IMemory m) {
        // Every access goes through the PSMemory view of m; the cast throws if m is any other
        // IMemory type.
        PSMemory ps = (PSMemory)m;
        // The frame is 32 bytes: S1, RA and S0 are stored at +20, +24 and +16 and read back at F.
        c.SP = (c.SP - 32u);
        ps.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        ps.WriteU32((c.SP + 24u), c.RA);
        ps.WriteU32((c.SP + 16u), c.S0);
        // A step of 0 runs setup. A step of 1 jumps to D with V1 = 16 as the compare value for the
        // +130 counter. Any other step returns at once.
        c.V1 = ps.ReadU16((c.S1 + 44u));
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V1 = 16u;
                goto D;
            };
            c.V1 = 16u;
            goto F;
        };
        // Setup calls the function pointer stored in memory with A0 = 4 and A1 = 1.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32((c.V0 - 14408u));
        c.A1 = 1u;
        c.RA = 2149281912u;
        Dispatcher.Call(c, m, c.V0);
        // The call's result is sign-extended from 16 bits by shifting left then arithmetic right,
        // so 0xFFFF compares equal to -1 (0xFFFFFFFF) and skips setup through I.
        c.V0 = (c.V0 << 16);
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.S0 == c.V0) {
            goto I;
        };
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 2448u);
        c.RA = 2149281948u;
        InitializeEntity_rnz0(c, m);
        // A0 and A1 are loaded here for the GetAngleBetweenEntities call further down; the slot
        // arithmetic in between leaves them alone.
        c.A0 = c.S1;
        c.A1 = 2147942400u;
        c.A1 = (c.A1 + 13272u);
        // This multiplies the slot by 52 with shifts and adds: s*3, *4, +s, *4. For slot 3 that
        // gives 9, 36, 39, 156. The store lands on field +50 of that record, since 28702 is 50
        // past the 28652 record base used at step 1.
        c.V0 = (c.S0 << 1);
        c.V0 = (c.V0 + c.S0);
        c.V0 = (c.V0 << 2);
        c.V0 = (c.V0 + c.S0);
        c.V0 = (c.V0 << 2);
        c.V1 = 8u;
        c.At = 2148007936u;
        c.At = (c.At + c.V0);
        ps.WriteU16((c.At + 28702u), (ushort)(c.V1));
        c.V0 = ps.ReadU32((c.S1 + 52u));
        c.V1 = 8388608u;
        // The slot is kept at +100 so step 1 can rebuild the same record address.
        ps.WriteU32((c.S1 + 100u), c.S0);
        ps.WriteU16((c.S1 + 84u), (ushort)(0u));
        c.V0 = (c.V0 | c.V1);
        ps.WriteU32((c.S1 + 52u), c.V0);
        c.RA = 2149282024u;
        GetAngleBetweenEntities_rnz0(c, m);
        c.S0 = c.V0;
        // A2 says whether its own y (+6, signed) is below 113, and V1 whether its own x (+2,
        // signed) is less than the halfword two bytes into the fixed-address target. A1 ends up 1
        // exactly when the two tests agree: x smaller and y below 113 gives V1 = 1, A2 = 1, A1 =
        // 1.
        c.V1 = (uint)(short)(ps.ReadU16((c.S1 + 6u)));
        c.A0 = 2147942400u;
        c.A0 = (uint)(short)(ps.ReadU16((c.A0 + 13274u)));
        c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
        c.V1 = (uint)(short)(ps.ReadU16((c.S1 + 2u)));
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0u) {
            c.A1 = (c.A2 ^ 1u);
        } else {
            c.A1 = (c.A2 ^ 1u);
            c.A1 = c.A2;
        };
        // When the tests agree the random offset is subtracted from the angle; otherwise it is
        // added. The offset is one of eight halfwords at table offset 6096, picked by rand & 7 and
        // doubled into a byte offset, so 5 gives +10.
        c.V0 = (c.A1 & 65535u);
        if (c.V0 != 0u) {
            c.RA = 2149282088u;
            Random_rnz0(c, m);
            c.V0 = (c.V0 & 7u);
            c.V0 = (c.V0 << 1);
            c.At = 2149056512u;
            c.At = (c.At + c.V0);
            c.V0 = ps.ReadU16((c.At + 6096u));
            c.V0 = (c.S0 - c.V0);
        } else {
            c.RA = 2149282124u;
            Random_rnz0(c, m);
            c.V0 = (c.V0 & 7u);
            c.V0 = (c.V0 << 1);
            c.At = 2149056512u;
            c.At = (c.At + c.V0);
            c.V0 = ps.ReadU16((c.At + 6096u));
            c.V0 = (c.V0 + c.S0);
        };
        // +124 holds the heading. +126 and +128 start at 0 and 1024 and grow at step 1. +60 stays
        // cleared until the +130 counter reaches 16.
        ps.WriteU16((c.S1 + 124u), (ushort)(c.V0));
        c.V0 = 1024u;
        ps.WriteU16((c.S1 + 128u), (ushort)(c.V0));
        ps.WriteU16((c.S1 + 126u), (ushort)(0u));
        ps.WriteU16((c.S1 + 60u), (ushort)(0u));
        goto F;
        D:
        c.V0 = ps.ReadU16((c.S1 + 130u));
        c.V0 = (c.V0 + 1u);
        ps.WriteU16((c.S1 + 130u), (ushort)(c.V0));
        c.V0 = (c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            ps.WriteU16((c.S1 + 60u), (ushort)(c.V0));
        };
        c.V0 = ps.ReadU8((c.S1 + 72u));
        if (c.V0 == 0u) {
            goto K;
        };
        c.V1 = 2147942400u;
        c.V1 = (c.V1 + 12150u);
        c.V0 = ps.ReadU16(c.V1);
        if (c.V0 != 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            ps.WriteU16(c.V1, (ushort)(c.V0));
            c.V0 = 8u;
            c.At = 2147942400u;
            ps.WriteU16((c.At + 12152u), (ushort)(c.V0));
        };
        // The -1 slot result at setup and the +72 path both reach this point: it passes the entity
        // in A0 to the dispatcher at a fixed target, then returns.
        I:
        c.A0 = c.S1;
        c.RA = 2149282276u;
        Dispatcher.Call(c, m, 2149253148u);
        goto F;
        K:
        c.V0 = (uint)(short)(ps.ReadU16((c.S1 + 26u)));
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16((c.S1 + 28u));
            c.V0 = (c.V0 + 16u);
            ps.WriteU16((c.S1 + 28u), (ushort)(c.V0));
            ps.WriteU16((c.S1 + 26u), (ushort)(c.V0));
        };
        // +126 rises by 2 until it reaches 512, and +128 by 4 until 2048. ReadU16 values compare
        // as unsigned, so from the setup values they stop at exactly 512 and 2048.
        c.V0 = ps.ReadU16((c.S1 + 126u));
        c.V0 = (uint)((int)c.V0 < 512 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16((c.S1 + 126u));
            c.V0 = (c.V0 + 2u);
            ps.WriteU16((c.S1 + 126u), (ushort)(c.V0));
        };
        c.V0 = ps.ReadU16((c.S1 + 128u));
        c.V0 = (uint)((int)c.V0 < 2048 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16((c.S1 + 128u));
            c.V0 = (c.V0 + 4u);
            ps.WriteU16((c.S1 + 128u), (ushort)(c.V0));
        };
        c.A1 = 2147942400u;
        c.A1 = (c.A1 + 13272u);
        c.A0 = c.S1;
        c.RA = 2149282412u;
        // GetNormalizedAngle gets +126 in A0, the heading +124 in A1 and the new angle to the
        // fixed target in A2. Its result becomes the new heading and, with +128, the arguments to
        // UnkEntityFunc0 before MoveEntity.
        GetAngleBetweenEntities_rnz0(c, m);
        c.A0 = ps.ReadU16((c.S1 + 126u));
        c.A1 = ps.ReadU16((c.S1 + 124u));
        c.A2 = (c.V0 & 65535u);
        c.RA = 2149282428u;
        GetNormalizedAngle_rnz0(c, m);
        c.A1 = ps.ReadU16((c.S1 + 128u));
        c.A0 = (c.V0 & 65535u);
        ps.WriteU16((c.S1 + 124u), (ushort)(c.V0));
        c.RA = 2149282444u;
        UnkEntityFunc0_rnz0(c, m);
        c.A0 = c.S1;
        c.RA = 2149282452u;
        MoveEntity_rnz0(c, m);
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6208u);
        // The record address is rebuilt from the slot at +100, with 28652 as the record base. S0
        // holds it across AnimateEntity for the stores that follow.
        c.V1 = ps.ReadU32((c.S1 + 100u));
        c.A1 = c.S1;
        c.V0 = (c.V1 << 1);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 2);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 2);
        c.V1 = 2148007936u;
        c.V1 = (c.V1 + 28652u);
        c.S0 = (c.V0 + c.V1);
        c.RA = 2149282504u;
        AnimateEntity_rnz0(c, m);
        c.V0 = 24u;
        ps.WriteU16((c.S0 + 26u), (ushort)(c.V0));
        c.V0 = 404u;
        ps.WriteU16((c.S0 + 14u), (ushort)(c.V0));
        // Entries in the table at 6112 are 16 bytes (eight halfwords), chosen by the value at +86
        // minus one: ((f*8 - 8) & 0xFFFF) * 2. For f = 3 that gives byte offset 32, the third
        // entry.
        c.V0 = ps.ReadU16((c.S1 + 86u));
        c.V1 = 2149056512u;
        c.V1 = (c.V1 + 6112u);
        c.V0 = (c.V0 << 3);
        c.V0 = (c.V0 - 8u);
        c.V0 = (c.V0 & 65535u);
        c.V0 = (c.V0 << 1);
        c.V0 = (c.V0 + c.V1);
        // A rectangle is built from the entity's x (+2) and y (+6): left = x + e0, top = y + e1,
        // right = left + e2, bottom = top + e3. The pairs +8/+10, +20/+22, +32/+34 and +44/+46,
        // spaced 12 bytes apart, get left/top, right/top, left/bottom and right/bottom.
        c.V1 = ps.ReadU16((c.S1 + 2u));
        c.A0 = ps.ReadU16(c.V0);
        c.V0 = (c.V0 + 2u);
        c.V1 = (c.V1 + c.A0);
        ps.WriteU16((c.S0 + 32u), (ushort)(c.V1));
        ps.WriteU16((c.S0 + 8u), (ushort)(c.V1));
        c.V1 = ps.ReadU16((c.S1 + 6u));
        c.A0 = ps.ReadU16(c.V0);
        c.V0 = (c.V0 + 2u);
        c.V1 = (c.V1 + c.A0);
        ps.WriteU16((c.S0 + 22u), (ushort)(c.V1));
        ps.WriteU16((c.S0 + 10u), (ushort)(c.V1));
        c.V1 = ps.ReadU16((c.S0 + 8u));
        c.A0 = ps.ReadU16(c.V0);
        c.V0 = (c.V0 + 2u);
        c.V1 = (c.V1 + c.A0);
        ps.WriteU16((c.S0 + 44u), (ushort)(c.V1));
        ps.WriteU16((c.S0 + 20u), (ushort)(c.V1));
        c.V1 = ps.ReadU16((c.S0 + 10u));
        c.A0 = ps.ReadU16(c.V0);
        c.V0 = (c.V0 + 2u);
        c.V1 = (c.V1 + c.A0);
        ps.WriteU16((c.S0 + 46u), (ushort)(c.V1));
        ps.WriteU16((c.S0 + 34u), (ushort)(c.V1));
        // The last four entries are read one byte each, taking the byte at each halfword's
        // address, and paired the same way. +12/+13 get e4/e5, +24/+25 get e6/e5, +36/+37 get
        // e4/e7, and +48/+49 get e6/e7.
        c.V1 = ps.ReadU8(c.V0);
        c.V0 = (c.V0 + 2u);
        ps.WriteU8((c.S0 + 36u), (byte)(c.V1));
        ps.WriteU8((c.S0 + 12u), (byte)(c.V1));
        c.V1 = ps.ReadU8(c.V0);
        c.V0 = (c.V0 + 2u);
        ps.WriteU8((c.S0 + 25u), (byte)(c.V1));
        ps.WriteU8((c.S0 + 13u), (byte)(c.V1));
        c.V1 = ps.ReadU8(c.V0);
        ps.WriteU8((c.S0 + 48u), (byte)(c.V1));
        ps.WriteU8((c.S0 + 24u), (byte)(c.V1));
        c.V0 = ps.ReadU8((c.V0 + 2u));
        ps.WriteU8((c.S0 + 49u), (byte)(c.V0));
        ps.WriteU8((c.S0 + 37u), (byte)(c.V0));
        // Entity +36 is copied to record +38, and record +50, which setup set to 8, is cleared.
        c.V0 = ps.ReadU16((c.S1 + 36u));
        ps.WriteU16((c.S0 + 38u), (ushort)(c.V0));
        ps.WriteU16((c.S0 + 50u), (ushort)(0u));
        F:
        c.RA = ps.ReadU32((c.SP + 24u));
        c.S1 = ps.ReadU32((c.SP + 20u));
        c.S0 = ps.ReadU32((c.SP + 16u));
        c.SP = (c.SP + 32u);
        return;
    }

    /// <summary>
    /// Step 0 fills twelve consecutive 52-byte records with jittered start points and velocities.
    /// Each step-1 call integrates all twelve and shrinks their +12/+13 byte pairs on a per-record
    /// timer. When the +124 countdown from 48 hits zero, the entity goes to the fixed-target call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEnemyBlood_rnz0(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        // The frame is 40 bytes and saves S0–S4 and RA. S2 counts records, S3 carries the spread
        // value and S4 the +48 value.
        c.SP = (c.SP - 40u);
        ps.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        ps.WriteU32((c.SP + 36u), c.RA);
        ps.WriteU32((c.SP + 32u), c.S4);
        ps.WriteU32((c.SP + 28u), c.S3);
        ps.WriteU32((c.SP + 24u), c.S2);
        ps.WriteU32((c.SP + 16u), c.S0);
        c.V1 = ps.ReadU16((c.S1 + 44u));
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto F;
            };
            goto B;
        };
        // Setup claims a slot through the stored function pointer with A0 = 17 and A1 = 12; a
        // result of -1 goes straight to E.
        c.A0 = 17u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32((c.V0 - 14368u));
        c.A1 = 12u;
        c.RA = 2149282840u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.V0 << 16);
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.S2 == c.V0) {
            goto E;
        };
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 2448u);
        c.S3 = 768u;
        c.RA = 2149282876u;
        InitializeEntity_rnz0(c, m);
        // S0 points at field +50 of the first record (28702 = 28652 + 50). The loop's negative
        // offsets therefore reach earlier fields: S0 - 42 is +8, S0 - 26 is +24, S0 - 10 is +40.
        c.A0 = 2148007936u;
        c.A0 = (c.A0 + 28702u);
        c.V0 = (c.S2 << 1);
        c.V0 = (c.V0 + c.S2);
        c.V0 = (c.V0 << 2);
        c.V0 = (c.V0 + c.S2);
        // The slot goes to +100 before S2 is reused as the countdown of twelve records.
        ps.WriteU32((c.S1 + 100u), c.S2);
        c.S2 = 12u;
        c.V0 = (c.V0 << 2);
        c.S0 = (c.V0 + c.A0);
        // S4 is the +48 value. Zero and nonzero choose between mirrored angle formulas and
        // mirrored final values of +8 and +128.
        c.S4 = ps.ReadU16((c.S1 + 48u));
        c.V0 = 1u;
        ps.WriteU16((c.S1 + 60u), (ushort)(c.V0));
        // +124 = 48 is the step-1 countdown, and +60 = 1 enables the one-time check there.
        c.V0 = 48u;
        ps.WriteU16((c.S1 + 124u), (ushort)(c.V0));
        c.V0 = 8u;
        ps.WriteU8((c.S1 + 71u), (byte)(c.V0));
        c.V0 = 192u;
        ps.WriteU16((c.S1 + 36u), (ushort)(c.V0));
        c.V0 = ps.ReadU32((c.S1 + 52u));
        c.V1 = 8388608u;
        ps.WriteU16((c.S1 + 84u), (ushort)(0u));
        ps.WriteU8((c.S1 + 70u), (byte)(0u));
        c.V0 = (c.V0 | c.V1);
        ps.WriteU32((c.S1 + 52u), c.V0);
        K:
        Interrupts.Poll(c, m);
        c.RA = 2149282984u;
        Random_rnz0(c, m);
        c.V0 = (c.V0 & 7u);
        c.V1 = ps.ReadU16((c.S1 + 2u));
        c.V0 = (c.V0 - 5u);
        c.V1 = (c.V1 + c.V0);
        ps.WriteU16((c.S0 - 42u), (ushort)(c.V1));
        c.RA = 2149283008u;
        Random_rnz0(c, m);
        c.V1 = 4u;
        c.V0 = (c.V0 & 7u);
        c.A0 = ps.ReadU16((c.S1 + 6u));
        c.V0 = (c.V0 - 5u);
        ps.WriteU32((c.S0 - 34u), 0u);
        ps.WriteU32((c.S0 - 30u), 0u);
        ps.WriteU8((c.S0 - 38u), (byte)(c.V1));
        ps.WriteU8((c.S0 - 37u), (byte)(c.V1));
        c.A0 = (c.A0 + c.V0);
        // A0 for UnkEntityFunc0 is 3264 + S3 when S4 is nonzero, otherwise 2880 - S3. S3 starts at
        // 768 and drops 64 per record, so record 0 gets 4032 or 2112 and record 11 gets 3328 or
        // 2816.
        if (c.S4 == 0u) {
            ps.WriteU16((c.S0 - 40u), (ushort)(c.A0));
        } else {
            ps.WriteU16((c.S0 - 40u), (ushort)(c.A0));
            c.RA = 2149283060u;
            Random_rnz0(c, m);
            c.A0 = (c.S3 + 3264u);
            goto I;
        };
        c.RA = 2149283076u;
        Random_rnz0(c, m);
        c.A0 = 2880u;
        c.A0 = (c.A0 - c.S3);
        I:
        c.V0 = (c.V0 & 15u);
        c.V0 = (c.V0 << 4);
        c.A1 = (c.V0 + 384u);
        c.RA = 2149283100u;
        UnkEntityFunc0_rnz0(c, m);
        // The 32-bit values at entity +8 and +12, as they stand after UnkEntityFunc0, are copied
        // to record +24 and +28.
        c.V0 = ps.ReadU32((c.S1 + 8u));
        ps.WriteU32((c.S0 - 26u), c.V0);
        c.V0 = ps.ReadU32((c.S1 + 12u));
        c.A0 = ps.ReadU32((c.S0 - 26u));
        // Adding 63 to a negative value before the arithmetic shift by 6 makes the shift a signed
        // division by 64 that rounds toward zero. The negated quotient goes to record +40: -200
        // becomes -137, >> 6 gives -3, and +3 is stored.
        if ((int)c.A0 >= 0) {
            ps.WriteU32((c.S0 - 22u), c.V0);
        } else {
            ps.WriteU32((c.S0 - 22u), c.V0);
            c.A0 = (c.A0 + 63u);
        };
        // Multiplying by 0x2AAAAAAB, keeping HI >> 3 and subtracting the sign bit divides record
        // +28 by 48, rounding toward zero. Record +44 gets 3072 minus that: 4800 gives 100 and
        // 2972; -96 gives -2 and 3074.
        c.V0 = 715784192u;
        c.V1 = ps.ReadU32((c.S0 - 22u));
        c.V0 = (c.V0 | 43691u);
        long mult = ((long)(int)c.V1 * (long)(int)c.V0);
        c.LO = (uint)mult;
        c.HI = (uint)(mult >> 32);
        // S3 and S2 step here so the next record sees the reduced spread and the remaining count.
        c.S3 = (c.S3 - 64u);
        c.S2 = (c.S2 - 1u);
        c.V0 = (uint)((int)c.A0 >> 6);
        c.V0 = (0u - c.V0);
        c.V1 = (uint)((int)c.V1 >> 31);
        ps.WriteU32((c.S0 - 10u), c.V0);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = (c.V0 - c.V1);
        c.V0 = (0u - c.V0);
        c.V0 = (c.V0 + 3072u);
        ps.WriteU32((c.S0 - 6u), c.V0);
        c.RA = 2149283204u;
        Random_rnz0(c, m);
        // The per-record timer at +32 and its reload value at +34 start equal, between 7 and 14.
        c.V0 = (c.V0 & 7u);
        c.V0 = (c.V0 + 7u);
        ps.WriteU16((c.S0 - 16u), (ushort)(c.V0));
        ps.WriteU16((c.S0 - 18u), (ushort)(c.V0));
        // Fixed values follow: byte +4 = 128, +6 = 16 and +5 = 0. Halfword +50 = 2, and +38 takes
        // the entity's +36, which setup set to 192.
        c.V0 = 128u;
        ps.WriteU8((c.S0 - 46u), (byte)(c.V0));
        c.V0 = 16u;
        ps.WriteU8((c.S0 - 44u), (byte)(c.V0));
        ps.WriteU8((c.S0 - 45u), (byte)(0u));
        c.V1 = ps.ReadU16((c.S1 + 36u));
        c.V0 = 2u;
        ps.WriteU16((c.S0 + 0u), (ushort)(c.V0));
        // When S2 reaches zero the last record is done; otherwise S0 advances by one record and
        // the loop repeats.
        if (c.S2 == 0u) {
            goto Q;
        } else {
            ps.WriteU16((c.S0 - 12u), (ushort)(c.V1));
            c.S0 = (c.S0 + 52u);
            goto K;
        };
        Q:
        ps.WriteU16((c.S0 - 12u), (ushort)(c.V1));
        // When S4 is nonzero, entity +8 becomes 0x14000 and +128 becomes -512. When S4 is zero, +8
        // becomes 0xFFFEC000 (-81920) and +128 becomes +512. +12 is cleared in both cases, and
        // step 1 adds +128 to +8 before each move.
        if (c.S4 == 0u) {
            c.V0 = 65536u;
        } else {
            c.V0 = 65536u;
            c.V0 = (c.V0 | 16384u);
            ps.WriteU32((c.S1 + 8u), c.V0);
            c.V0 = 4294966784u;
            goto O;
        };
        c.V0 = 4294836224u;
        c.V0 = (c.V0 | 49152u);
        ps.WriteU32((c.S1 + 8u), c.V0);
        c.V0 = 512u;
        O:
        ps.WriteU32((c.S1 + 128u), c.V0);
        ps.WriteU32((c.S1 + 12u), 0u);
        goto F;
        B:
        c.V0 = ps.ReadU16((c.S1 + 124u));
        c.V0 = (c.V0 - 1u);
        ps.WriteU16((c.S1 + 124u), (ushort)(c.V0));
        c.V0 = (c.V0 & 65535u);
        if (c.V0 != 0u) {
            goto G;
        };
        E:
        c.A0 = c.S1;
        c.RA = 2149283356u;
        Dispatcher.Call(c, m, 2149253148u);
        goto F;
        G:
        c.V0 = ps.ReadU16((c.S1 + 60u));
        if (c.V0 == 0u) {
            c.V1 = 33554432u;
        } else {
            c.V1 = 33554432u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 + 12076u));
            c.V0 = (c.V0 & c.V1);
            if (c.V0 == 0u) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                // +8 gains +128 before MoveEntity, and x at +2 is sampled before and after the
                // move. The 16-bit difference is made absolute by testing bit 15 shifted to bit
                // 31, so x going from 100 to 94 gives 6.
                c.V0 = ps.ReadU32((c.S1 + 8u));
                c.V1 = ps.ReadU32((c.S1 + 128u));
                c.S0 = ps.ReadU16((c.S1 + 2u));
                c.V0 = (c.V0 + c.V1);
                ps.WriteU32((c.S1 + 8u), c.V0);
                c.RA = 2149283428u;
                MoveEntity_rnz0(c, m);
                c.V0 = ps.ReadU16((c.S1 + 2u));
                c.V1 = (c.S0 - c.V0);
                c.V0 = (c.V1 << 16);
                if ((int)c.V0 >= 0) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.S0 = (0u - c.V1);
                };
                // While the countdown is 17 or more, the distance accumulates in +126. Bytes +70 =
                // +126/2 and +71 = +126/4 + 8 follow it, so +126 = 40 gives 20 and 18. Below 17,
                // +60 is cleared instead.
                c.V0 = ps.ReadU16((c.S1 + 124u));
                c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = ps.ReadU16((c.S1 + 126u));
                    c.V0 = (c.S0 + c.V0);
                    ps.WriteU16((c.S1 + 126u), (ushort)(c.V0));
                    c.V0 = ps.ReadU16((c.S1 + 126u));
                    c.V1 = ps.ReadU16((c.S1 + 126u));
                    c.V0 = (c.V0 >> 1);
                    c.V1 = (c.V1 >> 2);
                    c.V1 = (c.V1 + 8u);
                    ps.WriteU8((c.S1 + 70u), (byte)(c.V0));
                    ps.WriteU8((c.S1 + 71u), (byte)(c.V1));
                } else {
                    ps.WriteU16((c.S1 + 60u), (ushort)(0u));
                };
                // With byte +72 set and the global halfword at 12150 zero, that halfword is set to
                // 1 and the halfword after it to 8. The stored pointer is then called with A0 = 60
                // and A1 = 4, and the 8 is doubled to 16 if the call returns nonzero. The global
                // word at 12080 is incremented either way.
                c.V0 = ps.ReadU8((c.S1 + 72u));
                if (c.V0 == 0u) {
                    goto C;
                };
                c.V1 = 2147942400u;
                c.V1 = (c.V1 + 12150u);
                c.V0 = ps.ReadU16(c.V1);
                if (c.V0 != 0u) {
                    c.A0 = 60u;
                } else {
                    c.A0 = 60u;
                    c.V0 = 1u;
                    ps.WriteU16(c.V1, (ushort)(c.V0));
                    c.V1 = 2147745792u;
                    c.V1 = ps.ReadU32((c.V1 - 14236u));
                    c.V0 = 8u;
                    c.At = 2147942400u;
                    ps.WriteU16((c.At + 12152u), (ushort)(c.V0));
                    c.A1 = 4u;
                    c.RA = 2149283604u;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0u) {
                        c.V0 = 2147942400u;
                        c.V0 = ps.ReadU16((c.V0 + 12152u));
                        c.V0 = (c.V0 << 1);
                        c.At = 2147942400u;
                        ps.WriteU16((c.At + 12152u), (ushort)(c.V0));
                    };
                };
                c.V1 = 2147942400u;
                c.V1 = (c.V1 + 12080u);
                c.V0 = ps.ReadU32(c.V1);
                c.V0 = (c.V0 + 1u);
                ps.WriteU32(c.V1, c.V0);
            };
            ps.WriteU16((c.S1 + 60u), (ushort)(0u));
        };
        C:
        c.A0 = 2148007936u;
        c.A0 = (c.A0 + 28684u);
        c.V1 = ps.ReadU32((c.S1 + 100u));
        c.S2 = 12u;
        c.V0 = (c.V1 << 1);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 2);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 2);
        c.A2 = (c.V0 + c.A0);
        Y:
        Interrupts.Poll(c, m);
        // For each record, halfwords +8/+10 are copied into +18/+22, which lie inside the 32-bit
        // values at +16/+20. Then +24/+28 gain +40/+44, and +16/+20 gain the new +24/+28. Finally
        // +18/+22 are copied back into +8/+10.
        c.V0 = ps.ReadU16((c.A2 - 24u));
        c.V1 = ps.ReadU16((c.A2 - 22u));
        c.A0 = ps.ReadU32((c.A2 + 8u));
        c.A1 = ps.ReadU32((c.A2 + 12u));
        ps.WriteU16((c.A2 - 14u), (ushort)(c.V0));
        c.V0 = ps.ReadU32((c.A2 - 8u));
        ps.WriteU16((c.A2 - 10u), (ushort)(c.V1));
        c.V1 = ps.ReadU32((c.A2 - 4u));
        c.V0 = (c.V0 + c.A0);
        ps.WriteU32((c.A2 - 8u), c.V0);
        c.V0 = ps.ReadU32((c.A2 - 16u));
        c.A0 = ps.ReadU32((c.A2 - 8u));
        c.V1 = (c.V1 + c.A1);
        ps.WriteU32((c.A2 - 4u), c.V1);
        c.V1 = ps.ReadU32((c.A2 - 12u));
        c.A1 = ps.ReadU32((c.A2 - 4u));
        c.V0 = (c.V0 + c.A0);
        ps.WriteU32((c.A2 - 16u), c.V0);
        c.A0 = ps.ReadU16((c.A2 - 14u));
        c.V0 = ps.ReadU16((c.A2 + 0u));
        c.V1 = (c.V1 + c.A1);
        ps.WriteU32((c.A2 - 12u), c.V1);
        c.V1 = ps.ReadU16((c.A2 - 10u));
        // The timer at +32 counts down. At zero, if byte +12 is nonzero, both +12 and +13 drop by
        // one; when +12 lands on an even value, +8 and +10 also grow by one. From 4 the sequence
        // is 3, 2 (shift), 1, 0 (shift).
        c.V0 = (c.V0 - 1u);
        ps.WriteU16((c.A2 + 0u), (ushort)(c.V0));
        c.V0 = (c.V0 << 16);
        ps.WriteU16((c.A2 - 24u), (ushort)(c.A0));
        if (c.V0 != 0u) {
            ps.WriteU16((c.A2 - 22u), (ushort)(c.V1));
        } else {
            ps.WriteU16((c.A2 - 22u), (ushort)(c.V1));
            c.V0 = ps.ReadU8((c.A2 - 20u));
            if (c.V0 != 0u) {
                c.V0 = ps.ReadU8((c.A2 - 19u));
                c.V1 = ps.ReadU8((c.A2 - 20u));
                c.V0 = (c.V0 - 1u);
                c.V1 = (c.V1 + 255u);
                ps.WriteU8((c.A2 - 20u), (byte)(c.V1));
                c.V1 = (c.V1 & 1u);
                if (c.V1 != 0u) {
                    ps.WriteU8((c.A2 - 19u), (byte)(c.V0));
                } else {
                    ps.WriteU8((c.A2 - 19u), (byte)(c.V0));
                    c.V0 = ps.ReadU16((c.A2 - 24u));
                    c.V1 = ps.ReadU16((c.A2 - 22u));
                    c.V0 = (c.V0 + 1u);
                    c.V1 = (c.V1 + 1u);
                    ps.WriteU16((c.A2 - 24u), (ushort)(c.V0));
                    ps.WriteU16((c.A2 - 22u), (ushort)(c.V1));
                };
                // The timer reloads from +34 only inside the nonzero-+12 branch, so a record whose
                // +12 has reached 0 is not reloaded.
                c.V0 = ps.ReadU16((c.A2 + 2u));
                ps.WriteU16((c.A2 + 0u), (ushort)(c.V0));
            };
        };
        // The loop covers twelve records spaced 52 bytes apart.
        c.S2 = (c.S2 - 1u);
        if (c.S2 == 0u) {
            goto AB;
        } else {
            c.A2 = (c.A2 + 52u);
            goto Y;
        };
        AB:
        c.A2 = (c.A2 + 52u);
        F:
        c.RA = ps.ReadU32((c.SP + 36u));
        c.S4 = ps.ReadU32((c.SP + 32u));
        c.S3 = ps.ReadU32((c.SP + 28u));
        c.S2 = ps.ReadU32((c.SP + 24u));
        c.S1 = ps.ReadU32((c.SP + 20u));
        c.S0 = ps.ReadU32((c.SP + 16u));
        c.SP = (c.SP + 40u);
        return;
    }

    /// <summary>
    /// A 20-byte entry is chosen by the halfword at +48 from the table at 6244; index 2 gives
    /// offset 40. On step 0 the routine initializes the entity and copies the entry's fields into
    /// it. It animates with the entry's pointer at +16 on every call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRoomForeground_rnz0(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = (c.SP - 32u);
        ps.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A0;
        ps.WriteU32((c.SP + 24u), c.RA);
        ps.WriteU32((c.SP + 20u), c.S1);
        c.V1 = ps.ReadU16((c.S0 + 48u));
        c.A0 = ps.ReadU16((c.S0 + 44u));
        // Index times 20 is computed as (v*4 + v)*4.
        c.V0 = (c.V1 << 2);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 2);
        c.V1 = 2149056512u;
        c.V1 = (c.V1 + 6244u);
        if (c.A0 != 0u) {
            c.S1 = (c.V0 + c.V1);
        } else {
            c.S1 = (c.V0 + c.V1);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2520u);
            c.RA = 2149284024u;
            InitializeEntity_rnz0(c, m);
            // Halfwords +0, +2, +4 and +6 go to entity +84, +36, +90 and +22, and bytes +8 and +10
            // go to +25 and +24. The word at +12 replaces the +52 flags only when it is nonzero;
            // otherwise +52 keeps its value.
            c.V0 = ps.ReadU16((c.S1 + 0u));
            ps.WriteU16((c.S0 + 84u), (ushort)(c.V0));
            c.V0 = ps.ReadU16((c.S1 + 2u));
            ps.WriteU16((c.S0 + 36u), (ushort)(c.V0));
            c.V0 = ps.ReadU16((c.S1 + 4u));
            ps.WriteU16((c.S0 + 90u), (ushort)(c.V0));
            c.V0 = ps.ReadU16((c.S1 + 6u));
            ps.WriteU16((c.S0 + 22u), (ushort)(c.V0));
            c.V0 = ps.ReadU8((c.S1 + 8u));
            ps.WriteU8((c.S0 + 25u), (byte)(c.V0));
            c.V0 = ps.ReadU8((c.S1 + 10u));
            ps.WriteU8((c.S0 + 24u), (byte)(c.V0));
            c.V0 = ps.ReadU32((c.S1 + 12u));
            if (c.V0 != 0u) {
                ps.WriteU32((c.S0 + 52u), c.V0);
            };
            // Indices 5 and above also get +30 = 2048 and bit 4 set in byte +25. This happens
            // after the byte copy, so the copied value is kept and the bit is added to it.
            c.V0 = ps.ReadU16((c.S0 + 48u));
            c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V1 = 2048u;
            } else {
                c.V1 = 2048u;
                c.V0 = ps.ReadU8((c.S0 + 25u));
                ps.WriteU16((c.S0 + 30u), (ushort)(c.V1));
                c.V0 = (c.V0 | 4u);
                ps.WriteU8((c.S0 + 25u), (byte)(c.V0));
            };
        };
        // This runs on every call, whatever the step: A0 is the entry's 32-bit pointer and A1 the
        // entity.
        c.A0 = ps.ReadU32((c.S1 + 16u));
        c.A1 = c.S0;
        c.RA = 2149284164u;
        AnimateEntity_rnz0(c, m);
        c.RA = ps.ReadU32((c.SP + 24u));
        c.S1 = ps.ReadU32((c.SP + 20u));
        c.S0 = ps.ReadU32((c.SP + 16u));
        c.SP = (c.SP + 32u);
        return;
    }

}
