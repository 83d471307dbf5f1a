/*
 * Runs one pass of a step-driven state machine for the entity whose address arrives in A0 and
 * stays in S0, with the current step in the halfword at entity +44. The step that calls a
 * fixed-address function pointer for a slot index stores that index at +100, fills that slot's
 * 52-byte record, calls RicSetSpeedX and advances the step. Later steps move the entity, latch a
 * pointer into +140, copy values from the entity it points to, and every 12th pass call
 * RicCreateEntFactoryFromEntity. Other paths call DestroyEntity_ric. Most paths end at L10, which
 * lowers three byte fields of the slot record and copies entity halfwords into it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_ric {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RicEntitySubwpnAgunea_Impl(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    // Prologue: the 32-byte frame holds S0 at +16, S1 at +20, S2 at +24 and RA at +28, and L11
    // restores the same slots, so any new use of S1 or S2 must stay between these two points.
    c.SP = c.SP  -  32u;
    mem.WriteU32(c.SP + 16u, c.S0);
    // S0 keeps the entity address from here on, while A0 is reused for call arguments.
    c.S0 = c.A0;
    c.V1 = 65536u;
    c.V0 = 2147942400u;
    c.V0 = mem.ReadU32(c.V0 + 12076u);
    c.V1 = c.V1  |  7u;
    mem.WriteU32(c.SP + 28u, c.RA);
    mem.WriteU32(c.SP + 24u, c.S2);
    c.V0 = c.V0 & c.V1;
    // If any bit of the mask 65543 is set in the word at this fixed address, DestroyEntity_ric
    // runs with A0 still holding the entity and nothing else happens. The S1 store appears in both
    // branches so the frame is complete either way.
    if(c.V0 == 0u) {
        mem.WriteU32(c.SP + 20u, c.S1);
    } else {
        mem.WriteU32(c.SP + 20u, c.S1);
        c.RA = 2148976492u;
        DestroyEntity_ric(c, m);
        goto L11;
    }
    // The step picks a target from a jump table of words at table base + step*4 + 27428, so step 2
    // reads the word 8 bytes past step 0's. A step of 5 or more skips every handler and goes
    // straight to L10.
    c.V1 = mem.ReadU16(c.S0 + 44u);
    c.V0 = c.V1 < 5u ? 1u : 0u;
    if(c.V0 == 0u) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 2148859904u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 27428u);
        switch (c.V0) {
            case 2148976544u: goto L0;
            case 2148976832u: goto L1;
            case 2148976944u: goto L3;
            case 2148977000u: goto L4;
            case 2148977072u: goto L6;
            case 2148981860u: goto L12;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
        L0:
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2148976568u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = uint.MaxValue;
        // A result of -1 (65535 before sign extension) is still stored at +100, and then L5
        // destroys the entity without building the slot record.
        if(c.V0 == c.V1) {
            mem.WriteU32(c.S0 + 100u, c.V0);
            goto L5;
        }
        mem.WriteU32(c.S0 + 100u, c.V0);
        c.A0 = c.S0;
        c.V0 = 209715200u;
        mem.WriteU32(c.S0 + 52u, c.V0);
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 13292u);
        c.V0 = 9u;
        mem.WriteU16(c.S0 + 176u, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 20u, (ushort)(c.V1));
        c.RA = 2148976624u;
        RicSetSubweaponParams(c, m);
        c.V0 = 4u;
        mem.WriteU8(c.S0 + 71u, (byte)(c.V0));
        mem.WriteU8(c.S0 + 70u, (byte)(c.V0));
        c.V0 = 4u;
        mem.WriteU16(c.S0 + 16u, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 18u, (ushort)(0));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 13278u);
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 13290u);
        c.A0 = 393216u;
        c.V0 = c.V0  +  c.V1;
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V0  -  8u;
        mem.WriteU16(c.S0 + 130u, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
        c.A1 = 2147942400u;
        c.A1 = mem.ReadU16(c.A1 + 13274u);
        // V0 becomes index*52 through shifts and adds: 2x+x = 3x, shifted left by 2 is 12x, plus x
        // is 13x, and shifted left by 2 is 52x. For index 3 that gives 156, and A2 is then that
        // slot's record. L4 and L10 use the same formula.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0  +  c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0  +  c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1  +  28652u;
        c.A2 = c.V0  +  c.V1;
        c.V0 = 2u;
        mem.WriteU16(c.S0 + 128u, (ushort)(c.A1));
        mem.WriteU16(c.S0 + 2u, (ushort)(c.A1));
        mem.WriteU8(c.A2 + 7, (byte)(c.V0));
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 13308u);
        c.V0 = 817u;
        // The record's byte +16 starts at 96 and byte +18 at 128, and L10 lowers both by 4 on each
        // pass. Byte +17 starts at 0, so L10 leaves it as it is.
        mem.WriteU16(c.A2 + 50u, (ushort)(c.V0));
        c.V0 = 96u;
        mem.WriteU8(c.A2 + 16u, (byte)(c.V0));
        c.V0 = 128u;
        mem.WriteU8(c.A2 + 17u, (byte)(0));
        mem.WriteU8(c.A2 + 18u, (byte)(c.V0));
        c.V1 = c.V1  +  2u;
        mem.WriteU16(c.A2 + 38u, (ushort)(c.V1));
        c.RA = 2148976792u;
        // A0 still holds 393216 from above, and that is the argument RicSetSpeedX receives.
        RicSetSpeedX(c, m);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1548u;
        c.RA = 2148976812u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0  +  1u;
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L10;
        L1:
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V1 = mem.ReadU32(c.S0 + 8u);
        c.V0 = c.V0  +  c.V1;
        mem.WriteU32(c.S0 + 0u, c.V0);
        // This is a range test by unsigned wrap: (value+64) & 65535 < 385 holds only for signed
        // values from -64 through 320. For example, 350 gives 414 and fails, while 65488 (-48)
        // gives 16 and passes. The +6 test below does the same for -32 through 288, and if either
        // test fails the step becomes 2.
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.V0  +  64u;
        uint temp_a1 = 65535u;
        c.V0 = c.V0 & temp_a1;
        c.V0 = (c.V0 < 385u) ? 1u : 0u;
        if(c.V0 == 0u) {
            c.V0 = 2u;
        } else {
            c.V0 = 2u;
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V0 = c.V0  +  32u;
            c.V0 = c.V0 & temp_a1;
            c.V0 = (c.V0 < 321u) ? 1u : 0u;
            if(c.V0 != 0u) {
                c.V0 = 2u;
                goto L2;
            }
            c.V0 = 2u;
        }
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        L2:
        c.V0 = mem.ReadU8(c.S0 + 72u);
        if(c.V0 == 0u) {
            c.V0 = 3u;
            goto L10;
        }
        c.V0 = 3u;
        c.V1 = mem.ReadU32(c.S0 + 184u);
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        mem.WriteU32(c.S0 + 140u, c.V1);
        goto L10;
        L3:
        c.V0 = mem.ReadU32(c.S0 + 140u);
        c.V1 = mem.ReadU32(c.S0 + 140u);
        c.V0 = mem.ReadU16(c.V0 + 2u);
        mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 124u);
        c.V1 = mem.ReadU16(c.V1 + 6u);
        c.V0 = c.V0  +  1u;
        mem.WriteU16(c.S0 + 124u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
        if(c.V0 != 0u) {
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V1));
            goto L10;
        }
        mem.WriteU16(c.S0 + 6u, (ushort)(c.V1));
        L4:
        c.V0 = mem.ReadU32(c.S0 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1  +  c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1  +  c.V0;
        c.V1 = c.V1 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8(c.At + 28668u);
        c.V0 = (c.V0 < 5u) ? 1u : 0u;
        if(c.V0 == 0u) {
            goto L10;
        }
        L5:
        c.A0 = c.S0;
        c.RA = 2148977064u;
        DestroyEntity_ric(c, m);
        goto L11;
        L6:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12008u);
        c.V1 = 4224u;
        c.V0 = c.V0 & c.V1;
        if(c.V0 == c.V1) {
            c.V0 = 4u;
        } else {
            c.V0 = 4u;
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        }
        // If halfword +38 of the entity at +140 is 0, the step becomes 2 and L7 exits through L11,
        // skipping the L10 record update. Otherwise a pass count of 0 at +124 goes to L8, and so
        // does a signed +62 that is nonzero and below 28673 together with a nonzero +60. Every
        // other case also ends in step 2.
        c.V1 = mem.ReadU32(c.S0 + 140u);
        c.V0 = mem.ReadU16(c.V1 + 38u);
        if(c.V0 == 0u) {
            c.V0 = 2u;
        } else {
            c.V0 = 2u;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 124u);
            if(c.V0 == 0u) {
                c.V0 = 715784192u;
                goto L8;
            }
            c.V0 = 715784192u;
            c.A0 = (uint)(short)mem.ReadU16(c.V1 + 62u);
            c.V0 = ((int)c.A0 < 28673) ? 1u : 0u;
            if(c.V0 != 0u) {
                if(c.A0 == 0u) {
                    c.V0 = 2u;
                    goto L7;
                }
                c.V0 = 2u;
                c.V0 = mem.ReadU16(c.V1 + 60u);
                if(c.V0 != 0u) {
                    c.V0 = 715784192u;
                    goto L8;
                }
                c.V0 = 715784192u;
            }
            c.V0 = 2u;
        }
        L7:
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L11;
        L8:
        c.A0 = mem.ReadU16(c.S0 + 124u);
        // 715827883 with the steps below divides the signed count by 12 using the high word of a
        // 64-bit product: q = (HI >> 1) - sign, and A1 - 12*q is the remainder. For a count of 24,
        // q is 2 and the remainder is 0, while a count of 13 leaves 1.
        c.V0 = c.V0  |  43691u;
        c.A0 = c.A0 << 16;
        c.A1 = (uint)((int)c.A0 >> 16);
        long dlong = (long)(int)c.A1 * (long)(int)c.V0;
        c.LO = (uint)dlong; c.HI = (uint)(dlong >> 32);
        c.V0 = mem.ReadU32(c.S0 + 140u);
        c.V1 = mem.ReadU16(c.V0 + 2u);
        c.V0 = mem.ReadU32(c.S0 + 140u);
        c.A0 = (uint)((int)c.A0 >> 31);
        mem.WriteU16(c.S0 + 2u, (ushort)(c.V1));
        c.V0 = mem.ReadU16(c.V0 + 6u);
        // S1 and S2 keep the copied values so that L9 can put them back after the random offsets
        // below.
        c.S1 = c.V1;
        c.S2 = c.V0;
        mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V1 = c.V1  -  c.A0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0  +  c.V1;
        c.V0 = c.V0 << 2;
        c.A1 = c.A1  -  c.V0;
        c.A1 = c.A1 << 16;
        // Only when the low 16 bits of the remainder are 0 are +2 and +6 shifted by (rand & 15) -
        // 8, a range of -8 to +7, before a spawn is tried.
        if(c.A1 == 0u) {
            c.RA = 2148977304u;
            SoTN_main.rand(c, m);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 15u;
            c.V1 = c.V1  -  8u;
            c.V1 = c.V1  +  c.V0;
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V1));
            c.RA = 2148977328u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 15u;
            c.V1 = mem.ReadU16(c.S0 + 6u);
            c.A3 = 2148073472u;
            c.A3 = c.A3  +  31656u;
            c.V1 = c.V1  -  8u;
            c.V1 = c.V1  +  c.V0;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V1));
            // When the signed word at this fixed address is 5 or more, 5 is taken from it and
            // RicCreateEntFactoryFromEntity runs with A1 = 52 and A2 = 0, followed by the pointer
            // call with 1637. Below 5, that spawn happens only while the word at +132 is 0, after
            // which +132 is incremented. A later pass with +132 nonzero sets step 4 instead.
            c.V1 = mem.ReadU32(c.A3 + 0u);
            c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
            if(c.V0 != 0u) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.A1 = 52u;
                c.A2 = 0u;
                c.V0 = c.V1  -  5u;
                mem.WriteU32(c.A3 + 0u, c.V0);
                c.RA = 2148977396u;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1637u;
                c.RA = 2148977416u;
                Dispatcher.Call(c, m, c.V0);
                goto L9;
            }
            c.V0 = mem.ReadU32(c.S0 + 132u);
            if(c.V0 != 0u) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                c.A0 = c.S0;
                c.A1 = 52u;
                c.A2 = 0u;
                c.RA = 2148977456u;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1637u;
                c.RA = 2148977476u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 132u);
                c.V0 = c.V0  +  1u;
                mem.WriteU32(c.S0 + 132u, c.V0);
                goto L9;
            }
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        }
        L9:
        c.V0 = mem.ReadU16(c.S0 + 124u);
        mem.WriteU16(c.S0 + 2u, (ushort)(c.S1));
        mem.WriteU16(c.S0 + 6u, (ushort)(c.S2));
        c.V0 = c.V0  +  1u;
        mem.WriteU16(c.S0 + 124u, (ushort)(c.V0));
    }
    L10:
    c.V1 = mem.ReadU32(c.S0 + 100u);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0  +  c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0  +  c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1  +  28652u;
    c.A2 = c.V0  +  c.V1;
    // Bytes +16, +17 and +18 each drop by 4 while they are 4 or more, since adding 252 wraps
    // modulo 256. Values that start as multiples of 4 stop at 0 instead of wrapping, so 128
    // reaches 0 after 32 passes.
    c.V0 = mem.ReadU8(c.A2 + 16u);
    c.V0 = (c.V0 < 4u) ? 1u : 0u;
    if(c.V0 == 0u) {
        c.V0 = mem.ReadU8(c.A2 + 16u);
        c.V0 = c.V0  +  252u;
        mem.WriteU8(c.A2 + 16, (byte)(c.V0));
    }
    c.V0 = mem.ReadU8(c.A2 + 17u);
    c.V0 = (c.V0 < 4u) ? 1u : 0u;
    if(c.V0 == 0u) {
        c.V0 = mem.ReadU8(c.A2 + 17u);
        c.V0 = c.V0  +  252u;
        mem.WriteU8(c.A2 + 17, (byte)(c.V0));
    }
    c.V0 = mem.ReadU8(c.A2 + 18u);
    c.V0 = (c.V0 < 4u) ? 1u : 0u;
    if(c.V0 == 0u) {
        c.V0 = mem.ReadU8(c.A2 + 18u);
        c.V0 = c.V0  +  252u;
        mem.WriteU8(c.A2 + 18, (byte)(c.V0));
    }
    // Bit value 8 is ORed into the record's halfword +50 on each pass while byte +18 is below 5.
    c.V0 = mem.ReadU8(c.A2 + 18u);
    c.V0 = (c.V0 < 5u) ? 1u : 0u;
    if(c.V0 != 0u) {
        c.V0 = mem.ReadU16(c.A2 + 50u);
        c.V0 = c.V0  |  8u;
        mem.WriteU16(c.A2 + 50u, (ushort)(c.V0));
    }
    // The record's halfwords +8, +10, +20 and +22 take the entity's +128, +130, +2 and +6 whenever
    // L10 runs.
    c.V0 = mem.ReadU16(c.S0 + 128u);
    mem.WriteU16(c.A2 + 8u, (ushort)(c.V0));
    c.V0 = mem.ReadU16(c.S0 + 130u);
    mem.WriteU16(c.A2 + 10u, (ushort)(c.V0));
    c.V0 = mem.ReadU16(c.S0 + 2u);
    mem.WriteU16(c.A2 + 20u, (ushort)(c.V0));
    c.V0 = mem.ReadU16(c.S0 + 6u);
    mem.WriteU16(c.A2 + 22u, (ushort)(c.V0));
    L11:
    c.RA = mem.ReadU32(c.SP + 28u);
    c.S2 = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP = c.SP  +  32u;
    return;
    L12:
    c.V0 = mem.ReadU32(c.S2 + 100u);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1  +  c.V0;
    Dispatcher.Call(c, m, 2148981876u);
    return;
}
    } // SoTN_ric
} // Recompiled
