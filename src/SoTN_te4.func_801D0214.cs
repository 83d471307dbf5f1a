/*
 * Per-frame update routines for entity records in this stage module, written against an emulated
 * MIPS register file. The record pointer arrives in A0. Callee-saved S registers and RA are
 * spilled to the emulated stack and restored at one shared exit label, and RA is loaded before
 * each call. Most routines dispatch on the u16 step at +44, call TE4_InitializeEntity with a
 * descriptor address when the step is 0, and on later steps run func_801C2B70 and
 * TE4_AnimateEntity, passing the record to TE4_DestroyEntity once the animation call returns 0.
 * Several read fields of a record 188 bytes back, so records are expected to sit in an array with
 * that stride. The last two routines fill fields from a pointer held in a global word, and
 * func_801D09A0 moves and fades a record that keeps its state in its own byte.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_te4 {
    /// <summary>
    /// Drives a record through the step at +44 and the substep at +46. The u16 at +48 picks the
    /// starting step (2 or 3) and tells how many 188-byte records back to look for a byte at +132
    /// that ends a wait; while that byte is 0 the record stays parked and +86 is cleared on each
    /// call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D0214(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // 32-byte frame: S0 at +16, S1 at +20, RA at +24, all read back at loc_801D059C before
        // returning.
        c.SP = (uint)(c.SP - 32);
        mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
        c.S0 = (uint)(c.A0);
        mem.WriteU32((uint)(c.SP + 24), (uint)c.RA);
        mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
        // The step is read as a u16, so the signed compares below act as unsigned ones; any step
        // above 3 goes straight to the exit with nothing changed.
        c.A0 = (uint)mem.ReadU16((uint)(c.S0 + 44));
        // S1 holds the constant 2, compared here against the step and later against +48.
        c.S1 = unchecked((uint)2);
        c.V0 = (((int)c.A0 < (int)3) ? 1U : 0U);
        if (c.A0 == c.S1) {
            goto loc_801D02DC;
        }
        if (c.V0 != 0) {
            goto loc_801D0264;
        }
        c.V0 = unchecked((uint)3);
        if (c.A0 == c.V0) {
            goto loc_801D03EC;
        }
        goto loc_801D059C;
    loc_801D0264:
        if (c.A0 != 0) {
            goto loc_801D059C;
        }
        // Step 0 only: initialize from the descriptor at 2149056512 + 2600, then choose the next
        // step from +48.
        c.A0 = (uint)(2149056512 + 2600);
        c.RA = (uint)(2149384820);
        TE4_InitializeEntity(c, m);
        // +48 equal to 2 sets step 2, and +48 equal to 3 sets step 3 through the second test; any
        // other value leaves the step as the initializer left it. Both branches clear +60.
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 48));
        if (c.V0 != c.S1) {
            goto loc_801D02D4;
        }
        mem.WriteU16((uint)(c.S0 + 60), (ushort)unchecked(c.ZERO));
        c.V0 = unchecked((uint)2);
        mem.WriteU16((uint)(c.S0 + 44), (ushort)unchecked((uint)(c.V0)));
        goto loc_801D02D8;
    loc_801D02D4:
        mem.WriteU16((uint)(c.S0 + 60), (ushort)unchecked(c.ZERO));
    loc_801D02D8:
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + 48));
        c.V0 = unchecked((uint)3);
        if (c.V1 != c.V0) {
            goto loc_801D059C;
        }
        c.V0 = unchecked((uint)3);
        mem.WriteU16((uint)(c.S0 + 44), (ushort)unchecked((uint)(c.V0)));
        goto loc_801D059C;
    // Step 2: substep 0 waits, substep 1 sets a velocity and substep 2 counts down; substep 3 or
    // above does nothing.
    loc_801D02DC:
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + 46));
        c.V0 = 1;
        if (c.V1 == c.V0) {
            goto loc_801D037C;
        }
        c.V0 = (((int)c.V1 < (int)2) ? 1U : 0U);
        if (c.V0 != 0) {
            goto loc_801D0304;
        }
        // A0 still holds the step value 2, so this is the test for substep == 2.
        if (c.V1 != c.A0) {
            goto loc_801D059C;
        }
        goto loc_801D03AC;
    loc_801D0304:
        if (c.V1 != 0) {
            goto loc_801D059C;
        }
        // 188 * (+48) is built from shifts: ((v*3) << 4 - v) << 2 = 188v. For example, +48 = 2
        // reads the byte at this record minus 376, plus 132.
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 48));
        mem.WriteU16((uint)(c.S0 + 86), (ushort)unchecked(c.ZERO));
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 4;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = (uint)(c.S0 - c.V1);
        c.V0 = (uint)mem.ReadU8((uint)(c.V0 + 132));
        // A nonzero byte ends the wait through loc_801D03C0. A zero byte leaves substep 0, so the
        // same check runs again on the next call.
        if (c.V0 != 0) {
            goto loc_801D03C0;
        }
        c.V0 = unchecked((uint)4);
        goto loc_801D059C;
    loc_801D037C:
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 20));
        if (c.V0 != 0) {
            c.V0 = unchecked((uint)(49152));
            goto loc_801D0390;
        }
        c.V0 = unchecked((uint)(49152));
        c.V0 = unchecked((uint)(4294901760));
        c.V0 = c.V0 | 16384;
    loc_801D0390:
        mem.WriteU32((uint)(c.S0 + 8), (uint)unchecked(c.V0));
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 46));
        // Substep 1 advances to 2 and falls straight into the countdown, so the first timer
        // decrement happens on this same call.
        c.V0 = c.V0 + 1;
        mem.WriteU16((uint)(c.S0 + 46), (ushort)unchecked((uint)(c.V0)));
    loc_801D03AC:
        c.RA = (uint)(2149385044);
        func_801C2B70(c, m);
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 128));
        c.V0 = c.V0 - 1;
        mem.WriteU16((uint)(c.S0 + 128), (ushort)unchecked((uint)(c.V0)));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto loc_801D059C;
        }
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + 46));
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 36));
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 - 2;
        mem.WriteU16((uint)(c.S0 + 36), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU16((uint)(c.S0 + 46), (ushort)unchecked((uint)(c.V1)));
        goto loc_801D059C;
    loc_801D03C0:
        c.V0 = unchecked((uint)4);
        mem.WriteU16((uint)(c.S0 + 86), (ushort)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 46));
        c.V1 = unchecked((uint)64);
        mem.WriteU16((uint)(c.S0 + 128), (ushort)unchecked((uint)(c.V1)));
        goto loc_801D0460;
    loc_801D03EC:
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 46));
        if (c.V0 != 0) {
            goto loc_801D059C;
        }
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 48));
        mem.WriteU16((uint)(c.S0 + 86), (ushort)unchecked(c.ZERO));
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 4;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = (uint)(c.S0 - c.V1);
        c.V0 = (uint)mem.ReadU8((uint)(c.V0 + 132));
        if (c.V0 != 0) {
            goto loc_801D044C;
        }
        // Zero byte: exit with substep still 0, so step 3 keeps polling on later calls.
        c.V1 = unchecked((uint)2);
        goto loc_801D059C;
    loc_801D044C:
        c.V1 = unchecked((uint)2);
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 46));
        mem.WriteU16((uint)(c.S0 + 86), (ushort)unchecked((uint)(c.V1)));
    loc_801D0460:
        c.V0 = c.V0 + 1;
        mem.WriteU16((uint)(c.S0 + 46), (ushort)unchecked((uint)(c.V0)));
    loc_801D059C:
        c.RA = (uint)mem.ReadU32((uint)(c.SP + 24));
        c.S1 = (uint)mem.ReadU32((uint)(c.SP + 20));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 32);
        return;
    }
    /// <summary>
    /// Keeps a record tied to the record 188 bytes before it. Each call copies that record's +0, +4
    /// and +20, and uses its +86 minus 35, floored at 0, as an index into a table whose 4-byte
    /// entry sets +16, +18, +70 and +71. The record destroys itself once the earlier record's +38
    /// is not 52. Step 0 initializes and then does the same work on the same call, step 1 repeats
    /// it, and other steps return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D03F4(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = (uint)(c.SP - 24);
        mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
        c.S0 = (uint)(c.A0);
        mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + 44));
        c.V0 = 1;
        if (c.V1 == c.ZERO) {
            c.V0 = unchecked((uint)1);
            goto loc_801D0454;
        }
        c.V0 = unchecked((uint)1);
        if (c.V1 != c.V0) {
            goto loc_801D04D0;
        }
        goto loc_801D046C;
    loc_801D0454:
        c.A0 = (uint)(2149056512 + 2600);
        c.RA = (uint)(2149385268);
        TE4_InitializeEntity(c, m);
    loc_801D046C:
        c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 - 102));
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 - 168));
        c.V1 = (uint)mem.ReadU32((uint)(c.S0 - 188));
        c.A0 = (uint)mem.ReadU32((uint)(c.S0 - 184));
        c.A1 = c.A1 - 35;
        mem.WriteU16((uint)(c.S0 + 20), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU32((uint)(c.S0 + 0), (uint)unchecked(c.V1));
        // A negative index is clamped to 0, and both branches store +4 the same way. For example,
        // an +86 of 37 gives index 2, while 20 gives -15 and then 0.
        if ((int)c.A1 >= (int)c.ZERO) {
            goto loc_801D04B8;
        }
        mem.WriteU32((uint)(c.S0 + 4), (uint)unchecked(c.A0));
        c.A1 = unchecked((uint)(c.ZERO));
        goto loc_801D04BC;
    loc_801D04B8:
        mem.WriteU32((uint)(c.S0 + 4), (uint)unchecked(c.A0));
    loc_801D04BC:
        c.At = (uint)(2149056512 + c.A1);
        // The index selects a byte from the table at 2149056512 + 8164. That byte times 4 picks a
        // 4-byte entry in the table starting at 2149056512 + 8140.
        c.A1 = (uint)mem.ReadU8((uint)(c.At + 8164));
        c.V1 = unchecked((uint)(2149056512 + 8140));
        c.V0 = c.A1 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = (uint)mem.ReadU8((uint)(c.V1 + 0));
        c.V1 = c.V1 + 1;
        // Shifting left 24 and then arithmetic-right 24 sign-extends the byte, so 0xFF stores -1
        // into the u16 at +16; the second byte goes to +18 the same way. The third and fourth
        // bytes are copied unsigned to +70 and +71.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16((uint)(c.S0 + 16), (ushort)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU8((uint)(c.V1 + 0));
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16((uint)(c.S0 + 18), (ushort)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU8((uint)(c.V1 + 0));
        mem.WriteU8((uint)(c.S0 + 70), (byte)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU8((uint)(c.V1 + 1));
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 - 150));
        mem.WriteU8((uint)(c.S0 + 71), (byte)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)52);
        // The copied fields are already written on this call, so destruction when +38 is not 52
        // happens after a final update.
        if (c.V1 == c.V0) {
            goto loc_801D04D0;
        }
        c.A0 = unchecked((uint)(c.S0));
        c.RA = (uint)(2149385420);
        TE4_DestroyEntity(c, m);
    loc_801D04D0:
        c.RA = (uint)mem.ReadU32((uint)(c.SP + 20));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Step 0 picks a random angle from +30, nudges the position along it and sets a launch
    /// velocity. Step 1 animates and grows +26/+28 by 12 per call. Step 2 slows the record once and
    /// counts finished animation cycles. Step 3 fades it and grows it until its animation ends and
    /// it is destroyed. Steps above 3 return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D04E0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = (uint)(c.SP - 32);
        mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
        c.S1 = (uint)(c.A0);
        mem.WriteU32((uint)(c.SP + 24), (uint)c.RA);
        mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
        c.V1 = (uint)mem.ReadU16((uint)(c.S1 + 44));
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (((int)c.V1 < (int)2) ? 1U : 0U);
            goto loc_801D0590;
        }
        c.V0 = (((int)c.V1 < (int)2) ? 1U : 0U);
        if (c.V0 != 0) {
            goto loc_801D0544;
        }
        c.V0 = unchecked((uint)2);
        if (c.V1 == c.V0) {
            c.V0 = unchecked((uint)3);
            goto loc_801D0600;
        }
        c.V0 = unchecked((uint)3);
        if (c.V1 == c.V0) {
            c.A1 = unchecked((uint)(c.S1));
            goto loc_801D072C;
        }
        c.A1 = unchecked((uint)(c.S1));
        goto loc_801D0740;
    loc_801D0544:
        if (c.V1 != 0) {
            goto loc_801D0740;
        }
        // Step 0: initialize from 2149056512 + 2612 and set bytes +24 = 16, +25 = 7 and +70 = +71
        // = 6. Afterwards it falls through into the step 1 body on the same call.
        c.A0 = (uint)(2149056512 + 2612);
        c.RA = (uint)(2149385544);
        TE4_InitializeEntity(c, m);
        c.V0 = unchecked((uint)16);
        mem.WriteU8((uint)(c.S1 + 24), (byte)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)7);
        mem.WriteU8((uint)(c.S1 + 25), (byte)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)6);
        mem.WriteU8((uint)(c.S1 + 71), (byte)unchecked((uint)(c.V0)));
        mem.WriteU8((uint)(c.S1 + 70), (byte)unchecked((uint)(c.V0)));
        c.RA = (uint)(2149385576);
        // Angle = +30 + 384 - 3 * Random_te4(); for example, +30 = 1024 and a random 10 give 1378.
        // The full u16 sum is written back to +30, and S0 keeps it sign-extended from 16 bits as
        // the argument for the rsin and rcos calls.
        Random_te4(c, m);
        c.V1 = c.V0 << 1;
        c.A1 = (uint)mem.ReadU16((uint)(c.S1 + 30));
        c.V1 = c.V1 + c.V0;
        c.A1 = c.A1 + 384;
        c.A1 = c.A1 - c.V1;
        c.S0 = c.A1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = unchecked((uint)(c.S0));
        mem.WriteU16((uint)(c.S1 + 30), (ushort)unchecked((uint)(c.A1)));
        c.RA = (uint)(2149385616);
        SoTN_main.rsin(c, m);
        c.A0 = unchecked((uint)(c.S0));
        // rsin * 8 >> 12 is added to the u16 at +2. With rsin's 4096-scaled output, this moves the
        // field by at most 8 either way.
        c.V0 = c.V0 << 3;
        c.V1 = (uint)mem.ReadU16((uint)(c.S1 + 2));
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16((uint)(c.S1 + 2), (ushort)unchecked((uint)(c.V1)));
        c.RA = (uint)(2149385644);
        SoTN_main.rcos(c, m);
        c.A0 = unchecked((uint)(c.S0));
        // rcos * 28 is computed as ((v << 3) - v) << 2, negated and arithmetic-shifted by 12, so
        // +6 moves by up to 28, opposite to the sign of the cosine.
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = (uint)(c.ZERO - c.V1);
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + 6));
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16((uint)(c.S1 + 6), (ushort)unchecked((uint)(c.V0)));
        c.RA = (uint)(2149385684);
        SoTN_main.rsin(c, m);
        c.A0 = unchecked((uint)(c.S0));
        // The velocities are not shifted: +8 = 24 * rsin and +12 = -24 * rcos, each stored as 32
        // bits.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        mem.WriteU32((uint)(c.S1 + 8), (uint)unchecked(c.V1));
        c.RA = (uint)(2149385708);
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = (uint)(c.ZERO - c.V1);
        c.V0 = unchecked((uint)96);
        mem.WriteU32((uint)(c.S1 + 12), (uint)unchecked(c.V1));
        // +26 and +28 both start at 96, and the counter byte +134 that step 2 uses is cleared.
        mem.WriteU16((uint)(c.S1 + 26), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU16((uint)(c.S1 + 28), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU8((uint)(c.S1 + 134), (byte)unchecked(c.ZERO));
    loc_801D0590:
        c.A0 = (uint)(2149056512 + 7908);
        c.A1 = unchecked((uint)(c.S1));
        c.RA = (uint)(2149385760);
        TE4_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.A0 = unchecked((uint)(2));
            c.RA = (uint)(2149385776);
            func_801C3650(c, m);
        }
        c.RA = (uint)(2149385784);
        func_801C2B70(c, m);
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + 26));
        c.V1 = (uint)mem.ReadU16((uint)(c.S1 + 28));
        c.V0 = c.V0 + 12;
        c.V1 = c.V1 + 12;
        mem.WriteU16((uint)(c.S1 + 26), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU16((uint)(c.S1 + 28), (ushort)unchecked((uint)(c.V1)));
        goto loc_801D0740;
    loc_801D0600:
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + 46));
        if (c.V0 != 0) {
            goto loc_801D0670;
        }
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + 46));
        c.V1 = (uint)mem.ReadU32((uint)(c.S1 + 8));
        c.A0 = (uint)mem.ReadU32((uint)(c.S1 + 12));
        c.V0 = c.V0 + 1;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.A0 = (uint)((int)c.A0 >> 2);
        mem.WriteU32((uint)(c.S1 + 8), (uint)unchecked(c.V1));
        mem.WriteU32((uint)(c.S1 + 12), (uint)unchecked(c.A0));
        mem.WriteU16((uint)(c.S1 + 46), (ushort)unchecked((uint)(c.V0)));
    loc_801D0670:
        c.RA = (uint)(2149385872);
        func_801C2B70(c, m);
        // Animate with 2149056512 + 7920; each zero return adds one to byte +134.
        c.A0 = (uint)(2149056512 + 7920);
        c.A1 = unchecked((uint)(c.S1));
        c.RA = (uint)(2149385888);
        TE4_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.V0 = (uint)mem.ReadU8((uint)(c.S1 + 134));
            c.V0 = c.V0 + 1;
            mem.WriteU8((uint)(c.S1 + 134), (byte)unchecked((uint)(c.V0)));
        }
        c.V0 = (uint)mem.ReadU8((uint)(c.S1 + 134));
        // Unsigned compare: a count below 17 just returns. From 17 on, each call writes +108 =
        // 128, clears +60, sets bit 8 in +25 and calls func_801C3650 with 3.
        c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = unchecked((uint)(3));
            goto loc_801D0740;
        }
        c.A0 = unchecked((uint)(3));
        c.V1 = (uint)mem.ReadU8((uint)(c.S1 + 25));
        c.V0 = unchecked((uint)128);
        mem.WriteU8((uint)(c.S1 + 108), (byte)unchecked((uint)(c.V0)));
        mem.WriteU16((uint)(c.S1 + 60), (ushort)unchecked(c.ZERO));
        c.V1 = c.V1 | 8;
        mem.WriteU8((uint)(c.S1 + 25), (byte)unchecked((uint)(c.V1)));
        c.RA = (uint)(2149385960);
        func_801C3650(c, m);
        goto loc_801D0740;
    loc_801D072C:
        c.A0 = (uint)(2149056512 + 7940);
        c.V0 = (uint)mem.ReadU8((uint)(c.S1 + 108));
        c.V1 = (uint)mem.ReadU16((uint)(c.S1 + 28));
        c.V0 = c.V0 + 254;
        mem.WriteU8((uint)(c.S1 + 108), (byte)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + 26));
        c.V1 = c.V1 + 24;
        mem.WriteU16((uint)(c.S1 + 28), (ushort)unchecked((uint)(c.V1)));
        c.V0 = c.V0 + 24;
        mem.WriteU16((uint)(c.S1 + 26), (ushort)unchecked((uint)(c.V0)));
        c.RA = (uint)(2149386016);
        TE4_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.A0 = unchecked((uint)(c.S1));
            c.RA = (uint)(2149386032);
            TE4_DestroyEntity(c, m);
        }
    loc_801D0740:
        c.RA = (uint)mem.ReadU32((uint)(c.SP + 24));
        c.S1 = (uint)mem.ReadU32((uint)(c.SP + 20));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 32);
        return;
    }
    /// <summary>
    /// Step 0 initializes from 2149056512 + 2612 with a fixed start: +84 = 5, byte +24 = 16, 32-bit
    /// +12 = -24576, bytes +70/+71 = 3, +90 = 0, and 32768 added to +22. Step 1, and step 0 on the
    /// same call, runs func_801C2B70, clears +60 once +80 is 26 or more, animates with 2149056512 +
    /// 7948 and destroys the record on a zero return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D0748(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = (uint)(c.SP - 24);
        mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
        c.S0 = (uint)(c.A0);
        mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + 44));
        c.V0 = 1;
        if (c.V1 == c.ZERO) {
            c.V0 = unchecked((uint)1);
            goto loc_801D078C;
        }
        c.V0 = unchecked((uint)1);
        if (c.V1 != c.V0) {
            goto loc_801D07FC;
        }
        goto loc_801D0798;
    loc_801D078C:
        c.A0 = (uint)(2149056512 + 2612);
        c.RA = (uint)(2149386120);
        TE4_InitializeEntity(c, m);
        c.V0 = unchecked((uint)5);
        mem.WriteU16((uint)(c.S0 + 84), (ushort)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)(16));
        mem.WriteU8((uint)(c.S0 + 24), (byte)unchecked((uint)(c.V0)));
        // 4294942720 is -24576 as a signed 32-bit value.
        c.V0 = unchecked((uint)4294942720);
        mem.WriteU32((uint)(c.S0 + 12), (uint)unchecked(c.V0));
        c.V0 = unchecked((uint)3);
        mem.WriteU8((uint)(c.S0 + 71), (byte)unchecked((uint)(c.V0)));
        mem.WriteU8((uint)(c.S0 + 70), (byte)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 22));
        c.V1 = unchecked((uint)(32768));
        mem.WriteU16((uint)(c.S0 + 90), (ushort)unchecked(c.ZERO));
        // Adding 32768 to the u16 wraps modulo 65536, which toggles its top bit: 1000 becomes
        // 33768, and 40000 becomes 7232.
        c.V0 = c.V0 + c.V1;
        mem.WriteU16((uint)(c.S0 + 22), (ushort)unchecked((uint)(c.V0)));
    loc_801D0798:
        c.RA = (uint)(2149386184);
        func_801C2B70(c, m);
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 80));
        // Unsigned compare: +80 values from 0 to 25 leave +60 alone.
        c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
        if (c.V0 != 0) {
            goto loc_801D07E0;
        }
        mem.WriteU16((uint)(c.S0 + 60), (ushort)unchecked(c.ZERO));
    loc_801D07E0:
        c.A0 = (uint)(2149056512 + 7948);
        c.A1 = unchecked((uint)(c.S0));
        c.RA = (uint)(2149386224);
        TE4_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto loc_801D07FC;
        }
        c.A0 = unchecked((uint)(c.S0));
        c.RA = (uint)(2149386240);
        TE4_DestroyEntity(c, m);
    loc_801D07FC:
        c.RA = (uint)mem.ReadU32((uint)(c.SP + 20));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Step 0 applies one of two start profiles chosen by +48. Every call, including the init call,
    /// then lowers +4 and animates from 2149056512 + 8172, destroying the record when the animation
    /// returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D0814(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = (uint)(c.SP - 24);
        mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
        c.S0 = (uint)(c.A0);
        mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + 44));
        c.V0 = 1;
        if (c.V1 == c.ZERO) {
            c.V0 = unchecked((uint)1);
            goto loc_801D0858;
        }
        c.V0 = unchecked((uint)1);
        if (c.V1 != c.V0) {
            goto loc_801D08F8;
        }
        goto loc_801D08DC;
    loc_801D0858:
        c.A0 = (uint)(2149056512 + 2252);
        c.RA = (uint)(2149386324);
        TE4_InitializeEntity(c, m);
        c.V0 = unchecked((uint)14);
        mem.WriteU16((uint)(c.S0 + 84), (ushort)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)121);
        mem.WriteU16((uint)(c.S0 + 90), (ushort)unchecked((uint)(c.V0)));
        // +48 zero: +22 = 740, +108 = 20, +24 = 48 and +36 gains 2. Nonzero: +22 = 750, +108 = 8,
        // +24 = 80, and +52 is masked. Both profiles set +25 = 8.
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 48));
        c.V1 = unchecked((uint)8);
        if (c.V0 == c.ZERO) {
            goto loc_801D08C4;
        }
        mem.WriteU8((uint)(c.S0 + 25), (byte)unchecked((uint)(c.V1)));
        c.A0 = unchecked((uint)(4160684032));
        c.V0 = unchecked((uint)(750));
        mem.WriteU16((uint)(c.S0 + 22), (ushort)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU32((uint)(c.S0 + 52));
        // The mask 0xF7FF0000 | 0xFFFF = 0xF7FFFFFF clears only bit 27 (0x08000000) of the 32-bit
        // value at +52.
        c.A0 = c.A0 | 65535;
        mem.WriteU8((uint)(c.S0 + 108), (byte)unchecked((uint)(c.V1)));
        c.V1 = unchecked((uint)80);
        mem.WriteU8((uint)(c.S0 + 24), (byte)unchecked((uint)(c.V1)));
        c.V0 = c.V0 & c.A0;
        mem.WriteU32((uint)(c.S0 + 52), (uint)unchecked(c.V0));
        goto loc_801D08DC;
    loc_801D08C4:
        mem.WriteU8((uint)(c.S0 + 25), (byte)unchecked((uint)(c.V1)));
        c.V0 = unchecked((uint)740);
        mem.WriteU16((uint)(c.S0 + 22), (ushort)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)20);
        mem.WriteU8((uint)(c.S0 + 108), (byte)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 36));
        c.V1 = unchecked((uint)48);
        mem.WriteU8((uint)(c.S0 + 24), (byte)unchecked((uint)(c.V1)));
        c.V0 = c.V0 + 2;
        mem.WriteU16((uint)(c.S0 + 36), (ushort)unchecked((uint)(c.V0)));
    loc_801D08DC:
        c.A0 = (uint)(2149056512 + 8172);
        c.V1 = unchecked((uint)4294901760);
        c.V0 = (uint)mem.ReadU32((uint)(c.S0 + 4));
        c.A1 = unchecked((uint)(c.S0));
        // Adding 4294901760 subtracts 65536, so the upper halfword of +4 drops by 1 per call while
        // the lower 16 bits stay unchanged.
        c.V0 = c.V0 + c.V1;
        mem.WriteU32((uint)(c.S0 + 4), (uint)unchecked(c.V0));
        c.RA = (uint)(2149386468);
        TE4_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto loc_801D08F8;
        }
        c.A0 = unchecked((uint)(c.S0));
        c.RA = (uint)(2149386484);
        TE4_DestroyEntity(c, m);
    loc_801D08F8:
        c.RA = (uint)mem.ReadU32((uint)(c.SP + 20));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Leaf routine with no stack frame. A0 is the record to fill, and A1 and A2 are compared as
    /// signed values. It sets four coordinate pairs and two width bytes from a u16 read through a
    /// global pointer, and returns the unclamped left value in V0, or 0 when it was clamped to A2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D0908(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A3 = (uint)(c.A0);
        c.V0 = unchecked((uint)2);
        // The word at 2147942400 - 15764 is used as a pointer, and its u16 at +2 gives a base b:
        // +8 and +32 get b - 8, while +20 and +44 get b + 8.
        c.V1 = unchecked((uint)2147942400);
        c.V1 = (uint)mem.ReadU32((uint)(c.V1 - 15764));
        c.A0 = unchecked((uint)(c.A1));
        mem.WriteU16((uint)(c.A3 + 50), (ushort)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU16((uint)(c.V1 + 2));
        // A1 - 96 becomes the left value, while A1 itself goes to +34 and +46.
        c.A1 = c.A1 - 96;
        c.V0 = c.V0 - 8;
        mem.WriteU16((uint)(c.A3 + 32), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU16((uint)(c.A3 + 8), (ushort)unchecked((uint)(c.V0)));
        c.V1 = (uint)mem.ReadU16((uint)(c.V1 + 2));
        c.V0 = unchecked((uint)112);
        mem.WriteU8((uint)(c.A3 + 49), (byte)unchecked((uint)(c.V0)));
        mem.WriteU8((uint)(c.A3 + 37), (byte)unchecked((uint)(c.V0)));
        // A signed compare of A1 - 96 against A2 decides whether the left value is pulled up to
        // A2.
        c.V0 = (uint)(((int)c.A1 < (int)c.A2) ? 1U : 0U);
        mem.WriteU16((uint)(c.A3 + 46), (ushort)unchecked((uint)(c.A0)));
        mem.WriteU16((uint)(c.A3 + 34), (ushort)unchecked((uint)(c.A0)));
        c.V1 = c.V1 + 8;
        mem.WriteU16((uint)(c.A3 + 44), (ushort)unchecked((uint)(c.V1)));
        if (c.V0 == 0) {
            goto loc_801D0990;
        }
        mem.WriteU16((uint)(c.A3 + 20), (ushort)unchecked((uint)(c.V1)));
        // Clamped case: the left value is A2, bytes +13/+25 get A2 - (A1 - 96) + 16 stored as a
        // byte, and the return is 0. For example, A1 = 200 and A2 = 120 give 104 < 120, so the
        // bytes become 32 and +10/+22 become 120.
        c.A1 = c.A2 - c.A1;
        c.V0 = c.A1 + 16;
        c.A1 = unchecked((uint)(c.ZERO));
        mem.WriteU8((uint)(c.A3 + 25), (byte)unchecked((uint)(c.V0)));
        mem.WriteU8((uint)(c.A3 + 13), (byte)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)(c.A2));
        goto loc_801D099C;
    loc_801D0990:
        mem.WriteU16((uint)(c.A3 + 20), (ushort)unchecked((uint)(c.V1)));
        // Unclamped case: the bytes are 16, and +10/+22 get A1 - 96, which is also returned; for
        // example, A1 = 300 and A2 = 120 give 204.
        c.V0 = unchecked((uint)16);
        mem.WriteU8((uint)(c.A3 + 25), (byte)unchecked((uint)(c.V0)));
        mem.WriteU8((uint)(c.A3 + 13), (byte)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)(c.A1));
    loc_801D099C:
        mem.WriteU16((uint)(c.A3 + 22), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU16((uint)(c.A3 + 10), (ushort)unchecked((uint)(c.V0)));
        // The return is sign-extended from 16 bits: 0 when clamped, otherwise A1 - 96.
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        return;
    }
    /// <summary>
    /// The state byte at +19 selects the work. State 0 sets colours 128, 128, 192 in bytes +4..+6,
    /// a random speed and angle, and a 16-call lifetime in +40, then falls into the move step;
    /// state 1 moves and fades; any other state returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D09A0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = (uint)(c.SP - 40);
        mem.WriteU32((uint)(c.SP + 32), (uint)c.S2);
        c.S2 = (uint)(c.A0);
        mem.WriteU32((uint)(c.SP + 36), (uint)c.RA);
        mem.WriteU32((uint)(c.SP + 28), (uint)c.S1);
        mem.WriteU32((uint)(c.SP + 24), (uint)c.S0);
        c.V1 = (uint)mem.ReadU8((uint)(c.S2 + 19));
        if (c.V1 == c.ZERO) {
            c.V0 = unchecked((uint)1);
            goto loc_801D09E0;
        }
        c.V0 = unchecked((uint)1);
        if (c.V1 != c.V0) {
            goto loc_801D0B94;
        }
        goto loc_801D0A5C;
    loc_801D09E0:
        c.V0 = unchecked((uint)(128));
        mem.WriteU8((uint)(c.S2 + 4), (byte)unchecked((uint)(c.V0)));
        mem.WriteU8((uint)(c.S2 + 5), (byte)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)(192));
        mem.WriteU8((uint)(c.S2 + 6), (byte)unchecked((uint)(c.V0)));
        // Same global pointer as func_801D0908: its u16 at +6 plus 12 sets +10, and the fraction
        // fields +20/+22 are cleared. +8 is not set here.
        c.V1 = unchecked((uint)2147942400);
        c.V1 = (uint)mem.ReadU32((uint)(c.V1 - 15764));
        c.V0 = unchecked((uint)2);
        mem.WriteU16((uint)(c.S2 + 50), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU16((uint)(c.S2 + 20), (ushort)unchecked(c.ZERO));
        mem.WriteU16((uint)(c.S2 + 22), (ushort)unchecked(c.ZERO));
        c.V0 = (uint)mem.ReadU16((uint)(c.V1 + 6));
        c.V0 = c.V0 + 12;
        mem.WriteU16((uint)(c.S2 + 10), (ushort)unchecked((uint)(c.V0)));
        c.RA = (uint)(2149386776);
        Random_te4(c, m);
        // Speed = (rand & 31) + 32, so it always lies in 32..63.
        c.S1 = c.V0 & 31;
        c.S1 = c.S1 + 32;
        c.RA = (uint)(2149386788);
        Random_te4(c, m);
        // Angle = rand * 6 + 2304, truncated to signed 16 bits; for example, a random 10 gives
        // 2364.
        c.S0 = c.V0 << 1;
        c.S0 = c.S0 + c.V0;
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + 2304;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = unchecked((uint)(c.S0));
        c.RA = (uint)(2149386820);
        SoTN_main.rcos(c, m);
        // Only LO, the low 32 bits of the signed product, is kept: +32 = speed * rcos(angle) and
        // +44 = speed * rsin(angle).
        long tmp7 = (long)(int)c.S1 * (long)(int)c.V0; c.LO = (uint)tmp7; c.HI = (uint)(tmp7 >> 32);
        c.A0 = unchecked((uint)(c.S0));
        c.V0 = unchecked((uint)(c.LO));
        mem.WriteU32((uint)(c.S2 + 32), (uint)unchecked(c.V0));
        c.RA = (uint)(2149386840);
        SoTN_main.rsin(c, m);
        long tmp9 = (long)(int)c.S1 * (long)(int)c.V0; c.LO = (uint)tmp9; c.HI = (uint)(tmp9 >> 32);
        c.V0 = unchecked((uint)(1));
        // State becomes 1 and the lifetime +40 becomes 16; execution then falls into the move step
        // on this same call.
        mem.WriteU8((uint)(c.S2 + 19), (byte)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)(16));
        mem.WriteU8((uint)(c.S2 + 40), (byte)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)(c.LO));
        mem.WriteU32((uint)(c.S2 + 44), (uint)unchecked(c.V0));
    loc_801D0A5C:
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 8));
        c.A0 = (uint)mem.ReadU16((uint)(c.S2 + 20));
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S2 + 10));
        c.V0 = c.V0 << 16;
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 16;
        mem.WriteU32((uint)(c.SP + 16), (uint)unchecked(c.V0));
        c.A1 = (uint)mem.ReadU32((uint)(c.S2 + 32));
        c.A0 = (uint)mem.ReadU16((uint)(c.S2 + 22));
        c.V0 = c.V0 + c.A1;
        mem.WriteU32((uint)(c.SP + 16), (uint)unchecked(c.V0));
        c.V0 = (uint)mem.ReadU16((uint)(c.SP + 18));
        c.V1 = c.V1 + c.A0;
        mem.WriteU32((uint)(c.SP + 20), (uint)unchecked(c.V1));
        c.A1 = (uint)mem.ReadU32((uint)(c.S2 + 44));
        c.A0 = (uint)mem.ReadU16((uint)(c.SP + 16));
        c.V1 = c.V1 + c.A1;
        mem.WriteU16((uint)(c.S2 + 8), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU16((uint)(c.S2 + 20), (ushort)unchecked((uint)(c.A0)));
        mem.WriteU32((uint)(c.SP + 20), (uint)unchecked(c.V1));
        c.V0 = (uint)mem.ReadU16((uint)(c.SP + 22));
        c.V1 = (uint)mem.ReadU16((uint)(c.SP + 20));
        mem.WriteU16((uint)(c.S2 + 10), (ushort)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU32((uint)(c.S2 + 44));
        mem.WriteU16((uint)(c.S2 + 22), (ushort)unchecked((uint)(c.V1)));
        c.V1 = (uint)mem.ReadU8((uint)(c.S2 + 4));
        // +44 grows by 8192 per call, so velocity on the second axis rises steadily.
        c.V0 = c.V0 + 8192;
        mem.WriteU32((uint)(c.S2 + 44), (uint)unchecked(c.V0));
        c.V0 = (uint)mem.ReadU8((uint)(c.S2 + 5));
        // Bytes +4/+5 add 251 and +6 adds 247, which with byte wraparound lowers them by 5, 5 and
        // 9: starting from 128/128/192, they reach 48/48/48 after 16 calls.
        c.V1 = c.V1 + 251;
        mem.WriteU8((uint)(c.S2 + 4), (byte)unchecked((uint)(c.V1)));
        c.V1 = (uint)mem.ReadU8((uint)(c.S2 + 40));
        c.V0 = c.V0 + 251;
        mem.WriteU8((uint)(c.S2 + 5), (byte)unchecked((uint)(c.V0)));
        c.V0 = (uint)mem.ReadU8((uint)(c.S2 + 6));
        // The lifetime +40 drops by 1 per call. When it hits 0, +50 is set to 8 and byte +43 is
        // cleared; with 16 loaded at setup, this happens on the 16th move, counting the setup
        // call.
        c.V1 = c.V1 + 255;
        mem.WriteU8((uint)(c.S2 + 40), (byte)unchecked((uint)(c.V1)));
        c.V1 = (uint)mem.ReadU8((uint)(c.S2 + 40));
        c.V0 = c.V0 + 247;
        if (c.V1 != c.ZERO) {
            mem.WriteU8((uint)(c.S2 + 6), (byte)unchecked((uint)(c.V0)));
            goto loc_801D0B94;
        }
        mem.WriteU8((uint)(c.S2 + 6), (byte)unchecked((uint)(c.V0)));
        c.V0 = unchecked((uint)8);
        mem.WriteU16((uint)(c.S2 + 50), (ushort)unchecked((uint)(c.V0)));
        mem.WriteU8((uint)(c.S2 + 43), (byte)unchecked(c.ZERO));
    loc_801D0B94:
        c.RA = (uint)mem.ReadU32((uint)(c.SP + 36));
        c.S2 = (uint)mem.ReadU32((uint)(c.SP + 32));
        c.S1 = (uint)mem.ReadU32((uint)(c.SP + 28));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + 24));
        c.SP = (uint)(c.SP + 40);
        return;
    }
}
