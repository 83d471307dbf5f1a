/*
 * Each routine works on the CpuContext register set and PSMemory: arguments arrive in A0–A3,
 * results return in V0, and the saved registers and RA are kept in a stack frame at SP and
 * restored before returning. RBO6_UnkCollisionFunc4 probes around the object pointed to by a fixed
 * global word, adjusts that object's fields, and returns a code built from the probe results.
 * func_801AD590_rbo6 and RBO6_InitializeUnkEntity both set up an entity on the call where its
 * halfword +44 is 0 and then update it on later calls until they destroy it. RBO6_MakeEntityFromId
 * fills one entity from an id table and a source entity. RBO6_MakeExplosions allocates up to six
 * entities and seeds them with two values drawn from the routine at 0x801A54BC.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo6 {
    /// <summary>
    /// Takes a code in A0 and uses only its low two bits to choose one of four probe paths. Each
    /// probe calls the function pointer stored at a fixed global word, with a signed coordinate
    /// pair in A0/A1 and the result buffer at SP+16 in A2. It returns in V0 the low byte of the
    /// path code plus a 64/128 value plus flag values taken from the first probe's halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_UnkCollisionFunc4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The 88-byte frame holds S0–S5 and RA at SP+56..80, while SP+16 onward is the buffer the
        // probe function fills.
        c.SP = c.SP - 88u;
        a.WriteU32(c.SP + 56u, c.S0);
        // The argument is moved into S0 before the call because S0 is saved and restored by
        // callees, while A0 may not survive func_801A8C88.
        c.S0 = c.A0;
        a.WriteU32(c.SP + 80u, c.RA);
        a.WriteU32(c.SP + 76u, c.S5);
        a.WriteU32(c.SP + 72u, c.S4);
        a.WriteU32(c.SP + 68u, c.S3);
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 60u, c.S1);
        c.RA = 0x801AD038u;
        func_801A8C88(c, m);
        c.S2 = 0u;
        c.S4 = 0u;
        c.S5 = 0u;
        // Path 0 goes to L0, path 1 falls through to the block after this else, path 2 goes to L5
        // and path 3 goes to L6.
        c.S0 = c.S0 & 3u;
        c.V1 = c.S0 & 255u;
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            // S1 receives the first probe's halfword only on a hit, so on any miss it stays 0 and
            // L12 adds no flag values.
            c.S1 = 0u;
        }
        else {
            c.S1 = 0u;
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.A2 = c.SP + 16u;
                    goto L0;
                }
                c.A2 = c.SP + 16u;
                c.V0 = c.S1 & 32768u;
                goto L12;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto L5;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 16u;
                goto L6;
            }
            c.A2 = c.SP + 16u;
            c.V0 = c.S1 & 32768u;
            goto L12;
        // Path 0 raises the halfword at +6 of the object by 3, writes it back, and probes at the
        // signed halfwords (+2, +6).
        L0:
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.S3 = 0x80040000u;
            c.S3 = c.S3 - 14404u;
            c.A1 = a.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.A1 = c.A1 + 3u;
            a.WriteU16(c.V0 + 6u, (ushort)c.A1);
            // Shifting left 16 and then arithmetic right 16 sign-extends the halfword, so 0xFFFE
            // is passed as -2 rather than 65534.
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801AD0C8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // A zero first word in the buffer means the probe reported nothing, and the miss
            // branch at 116 runs instead.
            c.V0 = a.ReadU32(c.SP + 16u);
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
            }
            else {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                // On a hit, the halfword at SP+40 is added to +6, and a second probe is made 4
                // below that new value.
                c.S1 = a.ReadU16(c.SP + 16u);
                c.V1 = a.ReadU16(c.SP + 40u);
                c.A1 = a.ReadU16(c.V0 + 6u);
                c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
                c.A1 = c.A1 + c.V1;
                a.WriteU16(c.V0 + 6u, (ushort)c.A1);
                c.A1 = c.A1 - 4u;
                c.A1 = c.A1 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801AD114u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                // Only bit 2 of the second result selects the contact case; without it the
                // function jumps to L12 with S0 still the path code and S2 still 0.
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u) {
                    c.V0 = c.S1 & 32768u;
                    goto L12;
                }
                c.V0 = c.S1 & 32768u;
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU32(c.V1 - 15432u);
                c.V0 = a.ReadU32(c.V1 + 8u);
                // In the contact case S2 is 64, +8 is cleared and +12 becomes minus the magnitude
                // of the old +8: +8 = 5 and +8 = -5 both end with +12 = -5. S0 becomes 2 when +8
                // was positive and 3 otherwise.
                if ((int)c.V0 <= 0) {
                    c.S2 = 64u;
                }
                else {
                    c.S2 = 64u;
                    c.S0 = 2u;
                    goto L4;
                }
                c.S0 = 3u;
                c.V0 = 0u - c.V0;
                a.WriteU32(c.V1 + 8u, c.V0);
                goto L3;
            }
            // In the miss case S2 is 128 and +8 is subtracted from +0; L1 then moves the magnitude
            // of +8 into +12. For example, +8 = -5 adds 5 to +0, sets +12 = 5 and sets S0 = 2.
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.S2 = 128u;
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 8u);
            c.A1 = a.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                a.WriteU32(c.A0, c.V0);
            }
            else {
                a.WriteU32(c.A0, c.V0);
                c.S0 = 3u;
                goto L1;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            a.WriteU32(c.A0 + 8u, c.V0);
            goto L1;
        }
        // Path 1 mirrors path 0: +6 is lowered by 3, the halfword at SP+48 is the adjustment, and
        // the second probe is made 4 above.
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.S3 = 0x80040000u;
        c.S3 = c.S3 - 14404u;
        c.A1 = a.ReadU16(c.V0 + 6u);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
        c.A1 = c.A1 - 3u;
        a.WriteU16(c.V0 + 6u, (ushort)c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801AD1D4u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        if (c.V0 == 0u) {
            c.A2 = c.SP + 16u;
            goto L2;
        }
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.S1 = a.ReadU16(c.SP + 16u);
        c.V1 = a.ReadU16(c.SP + 48u);
        c.A1 = a.ReadU16(c.V0 + 6u);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
        c.A1 = c.A1 + c.V1;
        a.WriteU16(c.V0 + 6u, (ushort)c.A1);
        c.A1 = c.A1 + 4u;
        c.A1 = c.A1 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801AD220u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 32768u;
            goto L12;
        }
        c.V0 = c.S1 & 32768u;
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = a.ReadU32(c.V1 + 8u);
        // Here, contact leaves +12 holding the magnitude of the old +8, because both signs reach
        // L1 with a non-negative value. This is the opposite sign to path 0.
        if ((int)c.V0 <= 0) {
            c.S2 = 64u;
        }
        else {
            c.S2 = 64u;
            c.S0 = 2u;
            goto L1;
        }
        c.S0 = 3u;
        c.V0 = 0u - c.V0;
        a.WriteU32(c.V1 + 8u, c.V0);
    // L1 copies the word at +8 into +12 and clears +8. It serves both the path 0 miss and the path
    // 1 contact.
    L1:
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V1 = a.ReadU32(c.V0 + 8u);
        a.WriteU32(c.V0 + 8u, 0u);
        a.WriteU32(c.V0 + 12u, c.V1);
        goto L11;
    // On a path 1 miss, +0 loses +8, and L3 and L4 leave +12 as minus the magnitude of the old +8.
    L2:
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.S2 = 128u;
        c.V0 = a.ReadU32(c.A0);
        c.V1 = a.ReadU32(c.A0 + 8u);
        c.A1 = a.ReadU32(c.A0 + 8u);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0, c.V0);
        }
        else {
            a.WriteU32(c.A0, c.V0);
            c.S0 = 3u;
            goto L3;
        }
        c.S0 = 2u;
        c.V0 = 0u - c.A1;
        a.WriteU32(c.A0 + 8u, c.V0);
    // L3 re-reads +8 after the possible negation, so L4 always negates a non-negative value. L4 is
    // also entered directly with V0 already positive.
    L3:
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = a.ReadU32(c.V1 + 8u);
    L4:
        a.WriteU32(c.V1 + 8u, 0u);
        c.V0 = 0u - c.V0;
        a.WriteU32(c.V1 + 12u, c.V0);
        goto L11;
    // Path 2 raises the halfword at +2 by 3 and keeps +6 as the fixed signed coordinate. It uses
    // SP+36, makes the second probe 4 below and tests bit 1, and the words at +12 and +8 trade
    // roles compared with paths 0 and 1.
    L5:
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.S3 = 0x80040000u;
        c.S3 = c.S3 - 14404u;
        c.A0 = a.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 + 3u;
        a.WriteU16(c.V0 + 2u, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AD314u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        if (c.V0 == 0u) {
            c.A2 = c.SP + 16u;
        }
        else {
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.S1 = a.ReadU16(c.SP + 16u);
            c.V1 = a.ReadU16(c.SP + 36u);
            c.A0 = a.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 + c.V1;
            a.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 - 4u;
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AD360u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 32768u;
                goto L12;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = a.ReadU32(c.V1 + 12u);
            if ((int)c.V0 <= 0) {
                c.S2 = 64u;
            }
            else {
                c.S2 = 64u;
                c.S0 = 0u;
                goto L10;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 12u, c.V0);
            goto L9;
        }
        // On a miss, +12 is subtracted from +4, and L7 leaves the magnitude of the old +12 in +8.
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.S2 = 128u;
        c.V0 = a.ReadU32(c.A0 + 4u);
        c.V1 = a.ReadU32(c.A0 + 12u);
        c.A1 = a.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0 + 4u, c.V0);
        }
        else {
            a.WriteU32(c.A0 + 4u, c.V0);
            c.S0 = 1u;
            goto L7;
        }
        c.S0 = 0u;
        c.V0 = 0u - c.A1;
        a.WriteU32(c.A0 + 12u, c.V0);
        goto L7;
    // Path 3 mirrors path 2: +2 is lowered by 3, SP+44 supplies the adjustment, and the second
    // probe is made 4 above.
    L6:
        c.A3 = 0u;
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.S3 = 0x80040000u;
        c.S3 = c.S3 - 14404u;
        c.A0 = a.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 - 3u;
        a.WriteU16(c.V0 + 2u, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AD41Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        if (c.V0 == 0u) {
            c.A2 = c.SP + 16u;
            goto L8;
        }
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.S1 = a.ReadU16(c.SP + 16u);
        c.V1 = a.ReadU16(c.SP + 44u);
        c.A0 = a.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 + c.V1;
        a.WriteU16(c.V0 + 2u, (ushort)c.A0);
        c.A0 = c.A0 + 4u;
        c.A0 = c.A0 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AD468u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 32768u;
            goto L12;
        }
        c.V0 = c.S1 & 32768u;
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = a.ReadU32(c.V1 + 12u);
        if ((int)c.V0 <= 0) {
            c.S2 = 64u;
        }
        else {
            c.S2 = 64u;
            c.S0 = 0u;
            goto L7;
        }
        c.S0 = 1u;
        c.V0 = 0u - c.V0;
        a.WriteU32(c.V1 + 12u, c.V0);
    // L7 is the counterpart of L1: it copies +12 into +8 and clears +12.
    L7:
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V1 = a.ReadU32(c.V0 + 12u);
        a.WriteU32(c.V0 + 12u, 0u);
        a.WriteU32(c.V0 + 8u, c.V1);
        goto L11;
    // A path 3 miss ends, through L9 and L10, with +8 set to minus the magnitude of the old +12.
    L8:
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.S2 = 128u;
        c.V0 = a.ReadU32(c.A0 + 4u);
        c.V1 = a.ReadU32(c.A0 + 12u);
        c.A1 = a.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0 + 4u, c.V0);
        }
        else {
            a.WriteU32(c.A0 + 4u, c.V0);
            c.S0 = 1u;
            goto L9;
        }
        c.S0 = 0u;
        c.V0 = 0u - c.A1;
        a.WriteU32(c.A0 + 12u, c.V0);
    L9:
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = a.ReadU32(c.V1 + 12u);
    L10:
        a.WriteU32(c.V1 + 12u, 0u);
        c.V0 = 0u - c.V0;
        a.WriteU32(c.V1 + 8u, c.V0);
    L11:
        c.V0 = c.S1 & 32768u;
    // In L12 a later test overrides an earlier one within each group. For S4, bit 0x8000 gives 4,
    // 0x1000 gives 8 and 0x2000 gives 12; for S5, bit 0x800 gives 32 and 0x4000 gives 16.
    L12:
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 4096u;
        }
        else {
            c.V0 = c.S1 & 4096u;
            c.S4 = 4u;
        }
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 8192u;
        }
        else {
            c.V0 = c.S1 & 8192u;
            c.S4 = 8u;
        }
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 2048u;
        }
        else {
            c.V0 = c.S1 & 2048u;
            c.S4 = 12u;
        }
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 16384u;
        }
        else {
            c.V0 = c.S1 & 16384u;
            c.S5 = 32u;
        }
        if (c.V0 == 0u) {
            c.V0 = c.S0 + c.S2;
        }
        else {
            c.V0 = c.S0 + c.S2;
            c.S5 = 16u;
        }
        // The result is (S0 + S2 + S4 + S5) & 255. For example, S0 = 2, S2 = 64 and S1 = 0x9000
        // give S4 = 8, S5 = 0 and V0 = 74.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 255u;
        // V0 is not among the restored registers, so the result survives the epilogue.
        c.RA = a.ReadU32(c.SP + 80u);
        c.S5 = a.ReadU32(c.SP + 76u);
        c.S4 = a.ReadU32(c.SP + 72u);
        c.S3 = a.ReadU32(c.SP + 68u);
        c.S2 = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Runs one step for the entity at A0. When its halfword +44 is 0 it initializes the entity
    /// with fixed values chosen by +48. Otherwise it advances a timer at +82, lowers word +4 by
    /// 16384, and destroys the entity once the timer reaches 37.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AD590_rbo6(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        // This routine never writes +44, so it takes the setup branch whenever +44 reads 0.
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1248u;
            c.RA = 0x801AD5C0u;
            RBO6_InitializeEntity(c, m);
            // The halfword at +48 selects variants: a nonzero middle nibble (bits 4–7) changes +22
            // to 33173 and byte +24 from 48 to 16.
            c.V0 = 33136u;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 5u;
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            c.V0 = c.V0 & 240u;
            if (c.V0 == 0u) {
                a.WriteU8(c.S0 + 24u, (byte)c.V1);
            }
            else {
                a.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.V0 = 33173u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 48u);
            // A nonzero high byte of +48 replaces +36 before 8 is added. For example, +48 = 0x0300
            // gives +36 = 11.
            c.V0 = c.V0 & 65280u;
            if (c.V0 == 0u) {
                c.V0 = c.V0 >> 8;
            }
            else {
                c.V0 = c.V0 >> 8;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 36u);
            c.V0 = c.V0 + 8u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
        }
        else {
            c.V0 = a.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 82u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V1 = a.ReadU16(c.S0 + 82u);
            // Both branches store the lowered +4, so it falls by 16384 on every update call.
            c.V0 = c.V0 - 16384u;
            // +86 grows only when the new timer value is even, which is once every two calls.
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u) {
                a.WriteU32(c.S0 + 4u, c.V0);
            }
            else {
                a.WriteU32(c.S0 + 4u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 86u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            }
            // The compare is signed: the entity is destroyed when the timer is 37 or more. A timer
            // starting at 0 gets there on the 37th update call.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 82u);
            c.V0 = (int)c.V0 < 37 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801AD67Cu;
                DestroyEntity_rbo6(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// On the first call (+44 is 0) it sets fixed fields and increments +44, which sends later
    /// calls to the else branch. Those later calls run func_801A8C88, then RBO6_AnimateEntity with
    /// the table at 0x80181300, and destroy the entity when V0 comes back 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_InitializeUnkEntity(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1248u;
            c.RA = 0x801AD6C0u;
            RBO6_InitializeEntity(c, m);
            c.V0 = 240u;
            a.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = 416u;
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            a.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            // +36 is raised by 16, and +22 takes the value of +48 when that is nonzero, otherwise
            // 33120.
            c.V0 = a.ReadU16(c.S0 + 36u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + 16u;
            if (c.V1 == 0u) {
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                goto L;
            }
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 48u);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            goto L0;
        L:
            c.V0 = 33120u;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        L0:
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
        else {
            // A0 still holds the entity pointer on this path, because nothing before this call
            // changes it.
            c.RA = 0x801AD728u;
            func_801A8C88(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 4864u;
            c.A1 = c.S0;
            c.RA = 0x801AD738u;
            RBO6_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801AD748u;
                DestroyEntity_rbo6(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// A0 is an id, A1 a source entity and A2 the entity to fill. The target is cleared with
    /// DestroyEntity_rbo6 first, so it keeps only what is written afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_MakeEntityFromId(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801AD784u;
        DestroyEntity_rbo6(c, m);
        a.WriteU16(c.S1 + 38u, (ushort)c.S0);
        // The id's low 16 bits times 4 index a word table at 0x801803FC; for example, id 3 reads
        // the word at 0x80180408 into +40.
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 1020u);
        a.WriteU32(c.S1 + 40u, c.V0);
        // The halfwords at +2, +6, +90, +36 and +84 are copied unchanged from source to target.
        c.V0 = a.ReadU16(c.S2 + 2u);
        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 6u);
        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 90u);
        a.WriteU16(c.S1 + 90u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 36u);
        // V1 becomes 0xCD002000 after the OR, and that word is stored at +52.
        c.V1 = 3439329280u;
        a.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 84u);
        c.V1 = c.V1 | 8192u;
        a.WriteU32(c.S1 + 52u, c.V1);
        a.WriteU16(c.S1 + 84u, (ushort)c.V0);
        // If bit 15 of the source's +22 is set, the target's +22 copies the source's +106 instead.
        c.V1 = a.ReadU16(c.S2 + 22u);
        c.V0 = c.V1 & 32768u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S2 + 106u);
            a.WriteU16(c.S1 + 22u, (ushort)c.V0);
        }
        else {
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
        }
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Makes two calls to the routine at 0x801A54BC and keeps its V0 each time. It then tries six
    /// times to allocate an entity and, for each one obtained, initializes it from the entity at
    /// the global pointer with 2 in A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_MakeExplosions(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 48u;
        a.WriteU32(c.SP + 40u, c.RA);
        a.WriteU32(c.SP + 36u, c.S5);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        c.RA = 0x801AD848u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A54BCu);
        // S4 is the low two bits (0 to 3) of the first result.
        c.S4 = c.V0 & 3u;
        c.RA = 0x801AD850u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A54BCu);
        // S3 = (low four bits << 8) - 2048, which ranges from -2048 to 1792 in steps of 256. For
        // example, 5 gives -768, stored at +128 as 0xFD00.
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 2048u;
        c.S1 = 0u;
        c.S2 = 0x80080000u;
        c.S2 = c.S2 - 10152u;
        // S5 = 6, so byte +133 receives 6, 5, down to 1 on the six iterations.
        c.S5 = 6u;
        c.A0 = c.S2;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // RBO6_AllocEntity gets the base in A0 and base + 6016 in A1. A0 is reloaded at the
            // end of each pass because the calls may change it.
            c.A1 = c.S2 + 6016u;
            c.RA = 0x801AD878u;
            RBO6_AllocEntity(c, m);
            c.S0 = c.V0;
            // A null result skips the setup but the counter still advances, so fewer than six
            // entities may be made.
            if (c.S0 == 0u) {
                c.A0 = 2u;
            }
            else {
                c.A0 = 2u;
                c.A1 = 0x80070000u;
                c.A1 = a.ReadU32(c.A1 - 15432u);
                c.A2 = c.S0;
                c.RA = 0x801AD894u;
                RBO6_CreateEntityFromEntity(c, m);
                // Every entity made gets the same S3 and S4; only byte +133 differs between them.
                c.V0 = c.S5 - c.S1;
                a.WriteU8(c.S0 + 133u, (byte)c.V0);
                a.WriteU16(c.S0 + 128u, (ushort)c.S3);
                a.WriteU8(c.S0 + 132u, (byte)c.S4);
            }
            c.S1 = c.S1 + 1u;
            c.V0 = (int)c.S1 < 6 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.A0 = c.S2;
        }while (true);
        c.A0 = c.S2;
        c.RA = a.ReadU32(c.SP + 40u);
        c.S5 = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }
}
