/*
 * Holds three step-driven entity routines and one empty one; each takes its entity in A0 and keeps
 * its step in halfword +44. func_ptr_80170008_w1_030 waits on the entity at +140, sets up 52-byte
 * records and closes two vertical offsets to zero. It then moves with position probes that can end
 * its run, counts +72 events against +164, and leaves through a flashing countdown.
 * func_ptr_8017000C_w1_030 places itself by variant and then flies straight, or spins and steers a
 * 4096-unit heading with rcos and rsin. func_ptr_80170010_w1_030 grows, spins and drifts while its
 * linked entity allows it. All three share SetSpeedX_w1_030 and DestroyEntity_w1_030.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    public static partial class SoTN_w1_030 {
        /// <summary>
        /// S4 = bits 8..11 of +48 (the variant) and S3 = bit 12. S6 stays 0 unless the L1 or L11
        /// handler runs, and at the end it decides whether the routine stored at 2147745792-14396
        /// is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
// This is a 96-byte frame. SP+16 upward is the buffer passed to the probe routine, and the saved
// registers sit at SP+64..SP+92.
c.SP -= 96;
            m.WriteU32(c.SP + 68, c.S1);
            c.S1 = c.A0;
            m.WriteU32(c.SP + 92, c.RA);
            m.WriteU32(c.SP + 88, c.S6);
            m.WriteU32(c.SP + 84, c.S5);
            m.WriteU32(c.SP + 80, c.S4);
            m.WriteU32(c.SP + 76, c.S3);
            m.WriteU32(c.SP + 72, c.S2);
            m.WriteU32(c.SP + 64, c.S0);
            // The variant indexes the byte and word tables used below; bit 12 only changes how +22
            // is chosen.
            c.V1 = m.ReadU16((c.S1 + 48));
            c.S6 = 0;
            c.V0 = c.V1 & 3840;
            c.S4 = c.V0 >> 8;
            // Before dispatch, any step below 7 with byte +72 set is cut short. +72 is cleared,
            // +126 = 24 and +164 drops by one; the step becomes 8 while +164 stays positive, or 7
            // once it reaches zero. Example: +164 = 3 goes to 2 with step 8, and +164 = 1 goes to
            // 0 with step 7.
            c.V0 = m.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
            if(c.V0 == 0){
                c.S3 = c.V1 & 4096;
            } else {
                c.S3 = c.V1 & 4096;
                c.V0 = m.ReadU8((c.S1 + 72));
                if(c.V0 == 0){
                    c.V0 = 24;
                } else {
                    c.V0 = 24;
                    m.WriteU16((c.S1 + 126), (ushort)c.V0);
                    c.V0 = m.ReadU16((c.S1 + 164));
                    c.V1 = 7;
                    m.WriteU8((c.S1 + 72), (byte)0);
                    m.WriteU16((c.S1 + 44), (ushort)c.V1);
                    c.V0 = c.V0 - 1;
                    m.WriteU16((c.S1 + 164), (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    // The << 16 tests the new +164 as a signed 16-bit value, so a count that wraps
                    // below zero also gives step 7.
                    if((int)c.V0 <= 0){
                        c.V0 = 8;
                    } else {
                        c.V0 = 8;
                        m.WriteU16((c.S1 + 44), (ushort)c.V0);
                    }
                }
            }
            // Steps 0..8 use the word table at 2149056512-10600; larger steps go straight to
            // drawing at L14.
            c.V1 = m.ReadU16((c.S1 + 44));
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if(c.V0 == 0){
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU32((c.At - 10600));
                // There are nine table entries and eight labels. A table word matching none of
                // them goes through Call, and the method returns.
                uint target = c.V0;
                if (target == 2149050528) {
                    goto L0;
                }
                if (target == 2149051216) {
                    goto L1;
                }
                if (target == 2149051536) {
                    goto L2;
                }
                if (target == 2149051724) {
                    goto L3;
                }
                if (target == 2149052088) {
                    goto L6;
                }
                if (target == 2149052400) {
                    goto L8;
                }
                if (target == 2149052588) {
                    goto L9;
                }
                if (target == 2149052676) {
                    goto L11;
                }
                Call(c, m, c.V0);
                return;

                // L0 waits, without drawing, until the signed halfword +132 of the entity at +140
                // equals variant + 1. Example: variant 2 waits for 3.
                L0:
                c.V0 = m.ReadU32(c.S1 + 140);
                c.S0 = c.S4;
                c.V1 = (uint)(short)m.ReadU16((c.V0 + 132));
                c.V0 = c.S0 + 1;
                if(c.V1 != c.V0){
                    goto L16;
                }
                c.RA = 2149050560;
                // rand & 1 goes into S2 and S5; it offsets +22 here and +134 below.
                SoTN_main.rand(c, m);
                c.A0 = 4;
                c.A1 = 14;
                c.V1 = 2147745792;
                c.V1 = m.ReadU32((c.V1 - 14408));
                c.S2 = c.V0 & 1;
                c.RA = 2149050588;
                // The routine at 2147745792-14408 is called with A0 = 4 and A1 = 14. A 16-bit
                // result of -1 is stored in +100 and the entity is destroyed.
                Call(c, m, c.V1);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S5 = c.S2;
                c.V1 = uint.MaxValue;
                if(c.V0 == c.V1){
                    m.WriteU32((c.S1 + 100), (c.V0));
                    goto L12;
                }
                m.WriteU32((c.S1 + 100), (c.V0));
                c.A0 = 0;
                c.T1 = 272;
                c.At = 2149056512;
                c.At = c.At + c.S0;
                // +22 = (byte table at 2149056512-10688)[variant] + (S2 | 33040). When bit 12 of
                // +48 is set, the halfword table at 2149056512-10656, indexed by variant, replaces
                // that value entirely.
                c.V0 = m.ReadU8((c.At - 10688));
                c.V1 = c.S2 | 33040;
                c.V0 = c.V0 + c.V1;
                if(c.S3 == 0){
                    m.WriteU16((c.S1 + 22), (ushort)c.V0);
                } else {
                    m.WriteU16((c.S1 + 22), (ushort)c.V0);
                    c.V0 = c.S0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = m.ReadU16((c.At - 10656));
                    m.WriteU16((c.S1 + 22), (ushort)c.V0);
                }
                // A nonzero word at 2149056512-10628 adds 24 to +22 and 2 to +90, and sets A0 =
                // 128 and T1 = 296 instead of 0 and 272.
                c.V1 = 2149056512;
                c.V1 = m.ReadU32((c.V1 - 10628));
                c.V0 = 100;
                if(c.V1 == 0){
                    m.WriteU16((c.S1 + 90), (ushort)c.V0);
                } else {
                    m.WriteU16((c.S1 + 90), (ushort)c.V0);
                    c.A0 = 128;
                    c.T1 = 296;
                    c.V0 = m.ReadU16((c.S1 + 22));
                    c.V1 = m.ReadU16((c.S1 + 90));
                    c.V0 = c.V0 + 24;
                    c.V1 = c.V1 + 2;
                    m.WriteU16((c.S1 + 22), (ushort)c.V0);
                    m.WriteU16((c.S1 + 90), (ushort)c.V1);
                }
                c.S3 = 0;
                c.T0 = 224;
                // T0, A3, A1, T3 and T2 are the constants written into the first record.
                c.A3 = 255;
                c.A1 = c.A0 | 95;
                c.T3 = 25;
                c.V0 = m.ReadU32((c.S1 + 100));
                c.T2 = c.T1 + 2;
                // Record index * 52, as in the other routines: ((3i)*4 + i)*4.
                c.V1 = c.V0 << 1;
                c.V1 = (c.V1 + c.V0);
                c.V1 = c.V1 << 2;
                c.V1 = (c.V1 + c.V0);
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936;
                c.V0 = c.V0 + 28652;
                c.S0 = (c.V1 + c.V0);
                // The do-while runs exactly once. The first record gets +12/+36 = 224, +24/+48 =
                // 255, +13/+25 = A0 and +37/+49 = A0|95. Its x edges are +2 - 16 and +2 + 16, with
                // +14 = T1 + 2, +26 = 25, +50 = 2, and +38 ten above the halfword at
                // 2147942400+13308.
                do {
                    Interrupts.Poll(c, m);
                    m.WriteU8((c.S0 + 36), (byte)c.T0);
                    m.WriteU8((c.S0 + 12), (byte)c.T0);
                    m.WriteU8((c.S0 + 48), (byte)c.A3);
                    m.WriteU8((c.S0 + 24), (byte)c.A3);
                    m.WriteU8((c.S0 + 25), (byte)c.A0);
                    m.WriteU8((c.S0 + 13), (byte)c.A0);
                    m.WriteU8((c.S0 + 49), (byte)c.A1);
                    m.WriteU8((c.S0 + 37), (byte)c.A1);
                    c.V0 = m.ReadU16((c.S1 + 2));
                    c.S3 = c.S3 + 1;
                    c.V0 = c.V0 - 16;
                    m.WriteU16((c.S0 + 32), (ushort)c.V0);
                    m.WriteU16((c.S0 + 8), (ushort)c.V0);
                    c.V0 = m.ReadU16((c.S1 + 2));
                    c.A2 = 2147942400;
                    c.A2 = c.A2 + 13308;
                    m.WriteU16((c.S0 + 26), (ushort)c.T3);
                    m.WriteU16((c.S0 + 14), (ushort)c.T2);
                    c.V0 = c.V0 + 16;
                    m.WriteU16((c.S0 + 44), (ushort)c.V0);
                    m.WriteU16((c.S0 + 20), (ushort)c.V0);
                    c.V1 = m.ReadU16((c.A2 + 0));
                    c.V0 = 2;
                    m.WriteU16((c.S0 + 50), (ushort)c.V0);
                    c.V1 = c.V1 + 10;
                    m.WriteU16((c.S0 + 38), (ushort)c.V1);
                    // Each record's word +0 leads to the next, so the loops walk the chain in
                    // order.
                    c.S0 = m.ReadU32((c.S0 + 0));
                } while ((int)c.S3 <= 0);
                // Eight more records (S3 = 1..8) get +13/+25 = A0|96, +37/+49 = A0|127, +50 = 8,
                // and +38 twelve above that halfword; their positions are set on each call in L14.
                c.S3 = 0;
                c.T0 = 224;
                c.A3 = 255;
                c.A1 = c.A0 | 96;
                c.A0 = c.A0 | 127;
                c.T2 = 25;
                c.T1 = c.T1 + 2;
                c.S3 = c.S3 + 1;
                while (true) {
                    Interrupts.Poll(c, m);
                    m.WriteU8((c.S0 + 36), (byte)c.T0);
                    m.WriteU8((c.S0 + 12), (byte)c.T0);
                    m.WriteU8((c.S0 + 48), (byte)c.A3);
                    m.WriteU8((c.S0 + 24), (byte)c.A3);
                    m.WriteU8((c.S0 + 25), (byte)c.A1);
                    m.WriteU8((c.S0 + 13), (byte)c.A1);
                    m.WriteU8((c.S0 + 49), (byte)c.A0);
                    m.WriteU8((c.S0 + 37), (byte)c.A0);
                    m.WriteU16((c.S0 + 26), (ushort)c.T2);
                    m.WriteU16((c.S0 + 14), (ushort)c.T1);
                    c.V0 = m.ReadU16((c.A2 + 0));
                    c.V1 = 8;
                    m.WriteU16((c.S0 + 50), (ushort)c.V1);
                    c.V0 = c.V0 + 12;
                    m.WriteU16((c.S0 + 38), (ushort)c.V0);
                    c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                    c.S0 = m.ReadU32((c.S0 + 0));
                    if(c.V0 == 0){
                        break;
                    }
                    c.S3 = c.S3 + 1;
                }
                c.S3 = c.S3 + 1;
                c.S3 = c.S3 - 1;
                // +52 = 142606336 and +84 = 10. The writes below set +160 and +144 to -4096 and
                // +156 and +136 to -256. L1 adds +136 to +144 and +156 to +160 until both reach 0.
                c.V0 = 142606336;
                m.WriteU32((c.S1 + 52), (c.V0));
                c.V0 = 10;
                c.A0 = c.S4;
                m.WriteU16((c.S1 + 84), (ushort)c.V0);
                c.V0 = c.A0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                // +76 is loaded from the word table at 2149056512-10712, indexed by variant.
                c.V0 = m.ReadU32((c.At - 10712));
                m.WriteU32((c.S1 + 76), (c.V0));
                c.V0 = 2147942400;
                c.V0 = m.ReadU16((c.V0 + 13308));
                c.V1 = m.ReadU32((c.S1 + 140));
                c.V0 = c.V0 + 2;
                m.WriteU16((c.S1 + 36), (ushort)c.V0);
                // +20 is the opposite of the linked entity's +20 bit: (x + 1) & 1 turns 0 into 1
                // and 1 into 0.
                c.V0 = m.ReadU16((c.V1 + 20));
                c.V0 = c.V0 + 1;
                c.V0 = c.V0 & 1;
                m.WriteU16((c.S1 + 20), (ushort)c.V0);
                c.At = 2149056512;
                c.At = c.At + c.A0;
                // +134 = (byte table at 2149056512-10672)[variant] + the random bit. Variant 1
                // also gets +164 = 3.
                c.V1 = m.ReadU8((c.At - 10672));
                c.V0 = 4294963200;
                m.WriteU32((c.S1 + 160), (c.V0));
                m.WriteU32((c.S1 + 144), (c.V0));
                c.V0 = 4294967040;
                m.WriteU32((c.S1 + 156), (c.V0));
                m.WriteU32((c.S1 + 136), (c.V0));
                c.V0 = 1;
                c.V1 = c.V1 + c.S5;
                if(c.A0 != c.V0){
                    m.WriteU16((c.S1 + 134), (ushort)c.V1);
                } else {
                    m.WriteU16((c.S1 + 134), (ushort)c.V1);
                    c.V0 = 3;
                    m.WriteU16((c.S1 + 164), (ushort)c.V0);
                }
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14400));
                c.A0 = 4;
                c.RA = 2149051176;
                // Two calls go through stored addresses: 2147745792-14400 with 4, and
                // 2147745792-14372 with 1620. The step then advances.
                Call(c, m, c.V0);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14372));
                c.A0 = 1620;
                c.RA = 2149051196;
                Call(c, m, c.V0);
                c.V0 = m.ReadU16((c.S1 + 44));
                c.V0 = c.V0 + 1;
                m.WriteU16((c.S1 + 44), (ushort)c.V0);
                goto L14;

                // L1 closes the two offsets. +136 grows by 24 per call up to 96, and +144 gains
                // +136; +156 grows by 16 up to 128, and +160 gains +156. Each offset stops at 0.
                // Example: +144 = -4096 first becomes -4328, because +136 is -232 after the first
                // step.
                L1:
                c.V0 = m.ReadU32(c.S1 + 136);
                // S6 = 1 skips the call at the end of the method for this call.
                c.S6 = 1;
                c.V0 = c.V0 + 24;
                m.WriteU32((c.S1 + 136), (c.V0));
                c.V0 = m.ReadU32((c.S1 + 156));
                c.V1 = m.ReadU32((c.S1 + 136));
                c.V0 = c.V0 + 16;
                c.V1 = (uint)((int)c.V1 < 97 ? 1 : 0);
                if(c.V1 != 0){
                    m.WriteU32((c.S1 + 156), (c.V0));
                } else {
                    m.WriteU32((c.S1 + 156), (c.V0));
                    c.V0 = 96;
                    m.WriteU32((c.S1 + 136), (c.V0));
                }
                c.V0 = m.ReadU32((c.S1 + 156));
                c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
                if(c.V0 != 0){
                    c.V0 = 128;
                } else {
                    c.V0 = 128;
                    m.WriteU32((c.S1 + 156), (c.V0));
                }
                c.V0 = m.ReadU32((c.S1 + 144));
                c.V1 = m.ReadU32((c.S1 + 136));
                c.V0 = c.V0 + c.V1;
                m.WriteU32((c.S1 + 144), (c.V0));
                c.V0 = m.ReadU32((c.S1 + 160));
                c.V1 = m.ReadU32((c.S1 + 156));
                c.A0 = m.ReadU32((c.S1 + 144));
                c.V0 = c.V0 + c.V1;
                if((int)c.A0 <= 0){
                    m.WriteU32((c.S1 + 160), (c.V0));
                } else {
                    m.WriteU32((c.S1 + 160), (c.V0));
                    m.WriteU32((c.S1 + 144), 0);
                }
                c.V0 = m.ReadU32((c.S1 + 160));
                if((int)c.V0 > 0){
                    m.WriteU32((c.S1 + 160), 0);
                }
                // The entity only becomes active once both +144 and +160 are 0.
                c.V0 = m.ReadU32((c.S1 + 144));
                c.V1 = m.ReadU32((c.S1 + 160));
                c.V0 = c.V0 | c.V1;
                if(c.V0 != 0){
                    c.V1 = 4;
                    goto L14;
                }
                c.V1 = 4;
                // Activation sets +66 = 32, +60 = 2, +73 = 4, +64 = +88 = 4, +106 = 1 and +50 = 0.
                // It then calls the routine stored at 2147745792-14332 with the entity, as
                // SetWeaponProperties_w1_030 does for A1 values 0 and 1.
                c.V0 = 32;
                m.WriteU16((c.S1 + 66), (ushort)c.V0);
                c.V0 = 2;
                m.WriteU16((c.S1 + 60), (ushort)c.V0);
                c.V0 = 4;
                m.WriteU8((c.S1 + 73), (byte)c.V0);
                c.V0 = 1;
                m.WriteU16((c.S1 + 64), (ushort)c.V1);
                m.WriteU16((c.S1 + 88), (ushort)c.V1);
                m.WriteU16((c.S1 + 106), (ushort)c.V0);
                m.WriteU16((c.S1 + 50), (ushort)0);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14332));
                c.A0 = c.S1;
                c.RA = 2149051444;
                Call(c, m, c.V0);
                // +6 grows by 1, or by 2 for variant 5.
                c.V1 = m.ReadU16((c.S1 + 6));
                c.A0 = c.S4;
                c.V0 = c.V1 + 1;
                m.WriteU16((c.S1 + 6), (ushort)c.V0);
                c.V0 = 5;
                if(c.A0 != c.V0){
                    c.V0 = c.V1 + 2;
                } else {
                    c.V0 = c.V1 + 2;
                    m.WriteU16((c.S1 + 6), (ushort)c.V0);
                }
                // The next step comes from the byte table at 2149056512-10664, indexed by variant.
                // Variants 0 and 1 also get a speed from the word table at 2149056512-10680
                // through SetSpeedX_w1_030.
                c.At = 2149056512;
                c.At = c.At + c.A0;
                c.V0 = m.ReadU8((c.At - 10664));
                m.WriteU16((c.S1 + 44), (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                if(c.V0 == 0){
                    c.V0 = c.A0 << 2;
                    goto L14;
                }
                c.V0 = c.A0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.A0 = m.ReadU32((c.At - 10680));
                c.RA = 2149051528;
                SetSpeedX_w1_030(c, m);
                goto L14;

                // L2 compares the word +80 with 65538 and 65541. Each match calls the routine
                // stored at 2147745792-14372 with 1737 or 1575, and 65541 also spawns through the
                // routine at 2147745792-14348.
                L2:
                c.V1 = 65536;
                c.V0 = m.ReadU32((c.S1 + 80));
                c.V1 = c.V1 | 2;
                if(c.V0 != c.V1){
                    c.V1 = 65536;
                } else {
                    c.V1 = 65536;
                    c.V0 = 2147745792;
                    c.V0 = m.ReadU32((c.V0 - 14372));
                    c.A0 = 1737;
                    c.RA = 2149051576;
                    Call(c, m, c.V0);
                    c.V1 = 65536;
                    c.V0 = m.ReadU32((c.S1 + 80));
                }
                c.V1 = c.V1 | 5;
                if(c.V0 == c.V1){
                    c.V0 = 2147745792;
                    c.V0 = m.ReadU32((c.V0 - 14372));
                    c.A0 = 1575;
                    c.RA = 2149051616;
                    Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.A2 = 0;
                    // The spawn argument is ((variant - 2) << 16) + 70 + ((word at
                    // 2149056512-10628 + 1) << 12). Example: variant 3 with that word at 0 gives
                    // 65536 + 70 + 4096 = 69702.
                    c.A1 = c.S4 - 2;
                    c.A1 = c.A1 << 16;
                    c.A1 = c.A1 + 70;
                    c.V0 = 2149056512;
                    c.V0 = m.ReadU32((c.V0 - 10628));
                    c.V1 = 2147745792;
                    c.V1 = m.ReadU32((c.V1 - 14348));
                    c.V0 = c.V0 + 1;
                    c.V0 = c.V0 << 12;
                    c.A1 = c.V0 + c.A1;
                    c.RA = 2149051668;
                    Call(c, m, c.V1);
                }
                // A negative +82 ends one cycle: +80 and +82 are cleared and +134 counts down.
                // When +134 reaches zero, the step becomes 7 through L10.
                c.V0 = (uint)(short)m.ReadU16((c.S1 + 82));
                if((int)c.V0 >= 0){
                    goto L14;
                }
                c.V0 = m.ReadU16((c.S1 + 134));
                m.WriteU16((c.S1 + 80), (ushort)0);
                m.WriteU16((c.S1 + 82), (ushort)0);
                c.V0 = c.V0 - 1;
                m.WriteU16((c.S1 + 134), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if(c.V0 != 0){
                    c.V0 = 24;
                    goto L14;
                }
                c.V0 = 24;
                goto L10;

                // L3 checks x + (signed halfword at 2147942400+12430) against the words at
                // 2147942400+12480 and +12488. Outside that range the entity gets step 7 and +126
                // = 24, and returns without drawing on this call.
                L3:
                c.A0 = (uint)(short)m.ReadU16((c.S1 + 2));
                c.V1 = 2147942400;
                c.V1 = (uint)(short)m.ReadU16((c.V1 + 12430));
                c.V0 = 2147942400;
                c.V0 = m.ReadU32((c.V0 + 12480));
                c.V1 = c.A0 + c.V1;
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if(c.V0 != 0){
                    c.V0 = 24;
                } else {
                    c.V0 = 24;
                    c.V0 = 2147942400;
                    c.V0 = m.ReadU32((c.V0 + 12488));
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if(c.V0 == 0){
                        c.V0 = 24;
                        goto L4;
                    }
                    c.V0 = 24;
                }
                m.WriteU16((c.S1 + 126), (ushort)c.V0);
                c.V0 = 7;
                m.WriteU8((c.S1 + 72), (byte)0);
                m.WriteU16((c.S1 + 44), (ushort)c.V0);
                goto L16;

                // L4 grows +6 by 4 and probes at x and the old +6 + 28.
                L4:
                c.A2 = c.SP + 16;
                c.A1 = m.ReadU16((c.S1 + 6));
                c.A3 = 0;
                c.V0 = c.A1 + 4;
                c.A1 = c.A1 + 28;
                c.A1 = c.A1 << 16;
                m.WriteU16((c.S1 + 6), (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14404));
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149051852;
                Call(c, m, c.V0);
                // The probe reports through the word at SP+16; bit 0 and the halfword at SP+40 are
                // read back.
                c.V0 = m.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 1;
                // Bit 0 clear: the step becomes 4 and +12 = 0, then L7 runs the side checks.
                if(c.V0 == 0){
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    // Bit 0 set: +6 takes the adjustment from SP+40, and the top four bits of the
                    // flag halfword scale this call's x move.
                    c.V0 = m.ReadU16((c.S1 + 6));
                    c.V1 = m.ReadU16(c.SP + 40);
                    c.V0 = c.V0 + c.V1;
                    m.WriteU16((c.S1 + 6), (ushort)c.V0);
                    c.V0 = m.ReadU16((c.SP + 16));
                    c.A0 = m.ReadU32((c.S1 + 8));
                    // With +8 > 0, flags 32768 scale the move by 10/16 and 36864 by 13/16. With +8
                    // ≤ 0, 49152 scales by 10/16 and 53248 by 13/16. Any other flag moves by +8
                    // unchanged. Example: +8 = 32768 with 36864 gives 26624.
                    if((int)c.A0 <= 0){
                        c.A1 = c.V0 & 61440;
                    } else {
                        c.A1 = c.V0 & 61440;
                        c.V1 = c.A1 & 65535;
                        c.V0 = 32768;
                        if(c.V1 != c.V0){
                            c.V0 = 36864;
                            goto L5;
                        }
                        c.V0 = 36864;
                        c.V0 = c.A0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 1;
                        if((int)c.V0 >= 0){
                            c.A0 = (uint)((int)c.V0 >> 4);
                        } else {
                            c.A0 = (uint)((int)c.V0 >> 4);
                            // Adding 15 before the shift makes a negative product round toward
                            // zero, as a division by 16 would.
                            c.V0 = c.V0 + 15;
                            c.A0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.A1 & 65535;
                        }
                        c.V0 = 36864;
                        goto L5;
                    }
                    c.V1 = c.A1 & 65535;
                    c.V0 = 49152;
                    if(c.V1 != c.V0){
                        c.V0 = 53248;
                    } else {
                        c.V0 = 53248;
                        c.V0 = c.A0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 1;
                        if((int)c.V0 >= 0){
                            c.A0 = (uint)((int)c.V0 >> 4);
                        } else {
                            c.A0 = (uint)((int)c.V0 >> 4);
                            c.V0 = c.V0 + 15;
                            c.A0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.A1 & 65535;
                        }
                        c.V0 = 53248;
                    }
                    L5:
                    if(c.V1 != c.V0){
                        c.V0 = c.A0 << 1;
                    } else {
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        if((int)c.V0 >= 0){
                            c.A0 = (uint)((int)c.V0 >> 4);
                        } else {
                            c.A0 = (uint)((int)c.V0 >> 4);
                            c.V0 = c.V0 + 15;
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                    }
                    // +0 gains the scaled move, and the step stays as it was.
                    c.V0 = m.ReadU32((c.S1 + 0));
                    c.V0 = c.A0 + c.V0;
                    m.WriteU32((c.S1 + 0), (c.V0));
                    goto L7;
                }
                m.WriteU16((c.S1 + 44), (ushort)c.V0);
                m.WriteU32((c.S1 + 12), 0);
                goto L7;

                // L6 adds +8 and +12 to the position and then adds 10240 to +12. A probe at (x, +6
                // + 25) with bit 0 set sets +126 = 24 and moves to step 3.
                L6:
                c.V0 = m.ReadU32((c.S1 + 0));
                c.V1 = m.ReadU32((c.S1 + 8));
                c.A0 = m.ReadU32(c.S1 + 12);
                c.V0 = c.V0 + c.V1;
                m.WriteU32((c.S1 + 0), (c.V0));
                c.V0 = m.ReadU32((c.S1 + 4));
                c.V1 = m.ReadU32((c.S1 + 12));
                c.V0 = c.V0 + c.A0;
                // The compare holds +12 at 524288. Example: from 0 the cap is reached on the 52nd
                // call.
                c.V1 = c.V1 + 10240;
                m.WriteU32((c.S1 + 4), (c.V0));
                c.V0 = 524288;
                m.WriteU32((c.S1 + 12), (c.V1));
                c.V1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if(c.V1 == 0){
                    c.A2 = c.SP + 16;
                } else {
                    c.A2 = c.SP + 16;
                    m.WriteU32((c.S1 + 12), (c.V0));
                }
                c.A3 = 0;
                c.A1 = m.ReadU16((c.S1 + 6));
                c.A0 = (uint)(short)m.ReadU16((c.S1 + 2));
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14404));
                c.A1 = c.A1 + 25;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149052188;
                Call(c, m, c.V0);
                c.V0 = m.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 1;
                if(c.V0 == 0){
                    c.V0 = 24;
                } else {
                    c.V0 = 24;
                    m.WriteU16((c.S1 + 126), (ushort)c.V0);
                    c.V0 = 3;
                    m.WriteU16((c.S1 + 44), (ushort)c.V0);
                }
                // L7 probes 8 ahead in the direction of +8 (-8 when +8 is negative), at +6 + 10
                // and +6 - 6. Bit 1 in either probe's flags sends the entity to step 7 with +126 =
                // 24. Example: +8 < 0 at x = 200 probes at x = 192.
                L7:
                c.V0 = m.ReadU32((c.S1 + 8));
                if((int)c.V0 >= 0){
                    c.V1 = 8;
                } else {
                    c.V1 = 8;
                    c.V1 = 4294967288;
                }
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.S3 = 2147745792;
                c.S3 = c.S3 - 14404;
                c.V0 = m.ReadU16((c.S1 + 2));
                c.S0 = m.ReadU16((c.S1 + 6));
                // The probe x is sign-extended to 16 bits before the calls.
                c.V0 = c.V1 + c.V0;
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S2;
                c.A1 = c.S0 + 10;
                c.A1 = c.A1 << 16;
                c.V0 = m.ReadU32((c.S3 + 0));
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149052304;
                Call(c, m, c.V0);
                c.V0 = m.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 2;
                if(c.V0 == 0){
                    c.A0 = c.S2;
                } else {
                    c.A0 = c.S2;
                    c.V0 = 24;
                    m.WriteU16((c.S1 + 126), (ushort)c.V0);
                    c.V0 = 7;
                    m.WriteU16((c.S1 + 44), (ushort)c.V0);
                }
                c.A1 = c.S0 - 6;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 16;
                c.V0 = m.ReadU32((c.S3 + 0));
                c.A3 = 0;
                c.RA = 2149052372;
                Call(c, m, c.V0);
                c.V0 = m.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 2;
                if(c.V0 == 0){
                    c.V0 = 24;
                    goto L14;
                }
                c.V0 = 24;
                goto L10;

                // L8 counts +124 down. Each time it is zero, +134 drops by one (a negative result
                // means step 7), two or three spawns are made, and +124 is reloaded.
                L8:
                c.V0 = (uint)(short)m.ReadU16((c.S1 + 124));
                if(c.V0 == 0){
                    c.V0 = m.ReadU16((c.S1 + 134));
                    c.V0 = c.V0 - 1;
                    m.WriteU16((c.S1 + 134), (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if((int)c.V0 < 0){
                        c.V0 = 24;
                        goto L10;
                    }
                    c.V0 = 24;
                    c.S3 = 0;
                    c.RA = 2149052452;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 + 2;
                    if((int)c.V0 <= 0){
                        c.A0 = c.S1;
                    } else {
                        c.A0 = c.S1;
                        // The spawn argument is 131142 (131072|70) plus ((word at 2149056512-10628
                        // + 1) << 12). S0 holds the count, 2 or 3, from (rand & 1) + 2.
                        c.S2 = 131072;
                        c.S2 = c.S2 | 70;
                        c.S0 = c.V0;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A2 = 0;
                            c.S3 = c.S3 + 1;
                            c.A1 = 2149056512;
                            c.A1 = m.ReadU32((c.A1 - 10628));
                            c.V0 = 2147745792;
                            c.V0 = m.ReadU32((c.V0 - 14348));
                            c.A1 = c.A1 + 1;
                            c.A1 = c.A1 << 12;
                            c.A1 = c.A1 + c.S2;
                            c.RA = 2149052520;
                            Call(c, m, c.V0);
                            c.V0 = (uint)((int)c.S3 < (int)c.S0 ? 1 : 0);
                            if(c.V0 == 0){
                                break;
                            }
                            c.A0 = c.S1;
                        }
                        c.A0 = c.S1;
                    }
                    c.RA = 2149052540;
                    SoTN_main.rand(c, m);
                    // +124 = 80 + (rand & 31), in 80..111, or 96 when +134 has reached 0. It is
                    // decremented below in the same call. Example: rand & 31 = 5 leaves 84.
                    c.V0 = c.V0 & 31;
                    c.V1 = (uint)(short)m.ReadU16((c.S1 + 134));
                    c.V0 = c.V0 + 80;
                    if(c.V1 != 0){
                        m.WriteU16((c.S1 + 124), (ushort)c.V0);
                    } else {
                        m.WriteU16((c.S1 + 124), (ushort)c.V0);
                        c.V0 = 96;
                        m.WriteU16((c.S1 + 124), (ushort)c.V0);
                    }
                }
                c.V0 = m.ReadU16((c.S1 + 124));
                c.V0 = c.V0 - 1;
                m.WriteU16((c.S1 + 124), (ushort)c.V0);
                goto L14;

                // In L9, a word +80 of 65540 spawns through the routine at 2147745792-14348 with
                // ((that word + 1) << 12) | 106. A negative +82 ends the state with step 7.
                L9:
                c.V1 = 65536;
                c.V0 = m.ReadU32((c.S1 + 80));
                c.V1 = c.V1 | 4;
                if(c.V0 != c.V1){
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    c.A2 = 0;
                    c.A1 = 2149056512;
                    c.A1 = m.ReadU32((c.A1 - 10628));
                    c.V0 = 2147745792;
                    c.V0 = m.ReadU32((c.V0 - 14348));
                    c.A1 = c.A1 + 1;
                    c.A1 = c.A1 << 12;
                    c.A1 = c.A1 | 106;
                    c.RA = 2149052644;
                    Call(c, m, c.V0);
                }
                c.V0 = (uint)(short)m.ReadU16((c.S1 + 82));
                if((int)c.V0 >= 0){
                    c.V0 = 24;
                    goto L14;
                }
                c.V0 = 24;
                // L10 is reached by every jump that moves to step 7, each with V0 = 24 already
                // loaded for +126.
                L10:
                m.WriteU16((c.S1 + 126), (ushort)c.V0);
                c.V0 = 7;
                m.WriteU16((c.S1 + 44), (ushort)c.V0);
                goto L14;

                // L11 sets bit 7 of byte +25 while +126 counts down. At zero, step 7 destroys the
                // entity and any other step resumes at 3 with the bit cleared. Example: with +126
                // = 24, the bit stays on for 23 calls and the 24th makes the change.
                L11:
                c.S6 = 1;
                c.V0 = m.ReadU8((c.S1 + 25));
                c.V1 = m.ReadU16((c.S1 + 126));
                c.V0 = c.V0 | 128;
                c.V1 = c.V1 - 1;
                m.WriteU16((c.S1 + 126), (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if(c.V1 != 0){
                    m.WriteU8((c.S1 + 25), (byte)c.V0);
                    goto L14;
                }
                m.WriteU8((c.S1 + 25), (byte)c.V0);
                c.V1 = m.ReadU16((c.S1 + 44));
                c.V0 = 7;
                if(c.V1 != c.V0){
                    c.V1 = 3;
                    goto L13;
                }
                c.V1 = 3;
                // L12 destroys the entity and returns without drawing.
                L12:
                c.A0 = c.S1;
                c.RA = 2149052736;
                DestroyEntity_w1_030(c, m);
                goto L16;
                // L13 returns to step 3 and clears bit 7 of +25 again.
                L13:
                c.V0 = m.ReadU8((c.S1 + 25));
                m.WriteU16((c.S1 + 44), (ushort)c.V1);
                c.V0 = c.V0 & 127;
                m.WriteU8((c.S1 + 25), (byte)c.V0);
            }
            // L14 draws. The first record keeps its setup x edges, except +8, which is
            // re-randomised to +2 - (16..31). Its top y is +6 + 25 + offset*6/256, where offset is
            // +144 or +160 chosen by bit 0 of the word at 2147745792-14140; its bottom y is +6 +
            // 25. Example: an offset of -4096 puts the top 96 above the bottom.
            L14:
            c.V0 = m.ReadU32((c.S1 + 100));
            c.S3 = 0;
            c.V1 = c.V0 << 1;
            c.V1 = (c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = (c.V1 + c.V0);
            // This loop runs once (S3 becomes 1).
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14140));
                c.V0 = c.V0 & 1;
                if(c.V0 != 0){
                    c.V1 = m.ReadU32((c.S1 + 144));
                    c.V0 = c.V1 << 1;
                } else {
                    c.V1 = m.ReadU32((c.S1 + 160));
                    c.V0 = c.V1 << 1;
                }
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V1 = m.ReadU16((c.S1 + 6));
                c.V0 = c.V0 + 25;
                c.V1 = c.V1 + c.V0;
                m.WriteU16((c.S0 + 22), (ushort)c.V1);
                m.WriteU16((c.S0 + 10), (ushort)c.V1);
                c.V0 = m.ReadU16((c.S1 + 6));
                c.V0 = c.V0 + 25;
                m.WriteU16((c.S0 + 46), (ushort)c.V0);
                m.WriteU16((c.S0 + 34), (ushort)c.V0);
                c.RA = 2149052904;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 15;
                c.V0 = c.V0 + 16;
                c.V1 = m.ReadU16((c.S1 + 2));
                c.A0 = 2147745792;
                c.A0 = m.ReadU32((c.A0 - 14140));
                c.V1 = c.V1 - c.V0;
                c.A0 = c.A0 & 7;
                // When the low three bits of that word are 0, the bottom edge widens by one on
                // each side.
                if(c.A0 != 0){
                    m.WriteU16((c.S0 + 8), (ushort)c.V1);
                } else {
                    m.WriteU16((c.S0 + 8), (ushort)c.V1);
                    c.V0 = m.ReadU16((c.S0 + 32));
                    c.V1 = m.ReadU16((c.S0 + 44));
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 + 1;
                    m.WriteU16((c.S0 + 32), (ushort)c.V0);
                    m.WriteU16((c.S0 + 44), (ushort)c.V1);
                }
                c.S0 = m.ReadU32((c.S0 + 0));
                c.S3 = c.S3 + 1;
                if((int)c.S3 > 0){
                    break;
                }
                c.S5 = 384;
            }
            // Eight jitter records follow. Each call rebuilds only the one whose index equals the
            // low three bits of the word at 2147745792-14140.
            c.S5 = 384;
            c.S3 = 0;
            do {
                Interrupts.Poll(c, m);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14140));
                c.V0 = c.V0 & 7;
                if(c.V0 == c.S3){
                    c.RA = 2149053016;
                    SoTN_main.rand(c, m);
                    // The square's side is 2*(10 + (rand & 7)), in 20..34. Its left edge is +2 +
                    // (rand mod 32) - (26 + rand & 7), and its top is +6 + 25 - (rand mod 24) -
                    // side/2.
                    c.S2 = c.V0 & 7;
                    c.RA = 2149053024;
                    SoTN_main.rand(c, m);
                    c.A0 = c.V0;
                    if((int)c.A0 >= 0){
                        c.S4 = c.S2 + 10;
                    } else {
                        c.S4 = c.S2 + 10;
                        c.V0 = c.A0 + 31;
                    }
                    // Signed modulo 32: adding 31 to a negative value before the shift makes the
                    // quotient round toward zero, and the remainder is A0 minus 32 times it.
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V0 = c.V0 << 5;
                    c.V1 = m.ReadU16((c.S1 + 2));
                    c.V0 = c.A0 - c.V0;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.S2 + 26;
                    c.V1 = c.V1 - c.V0;
                    m.WriteU16((c.S0 + 32), (ushort)c.V1);
                    m.WriteU16((c.S0 + 8), (ushort)c.V1);
                    c.RA = 2149053080;
                    SoTN_main.rand(c, m);
                    c.V1 = 715784192;
                    c.V1 = c.V1 | 43691;
                    // Modulo 24: the high word of rand * 715827883, shifted right 2 and minus the
                    // sign, is the quotient, and 24 times it is subtracted.
                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = (uint)((int)c.V0 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - c.V1;
                    c.V1 = c.A0 << 1;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 3;
                    c.A0 = m.ReadU16((c.S1 + 6));
                    c.V0 = c.V0 - c.V1;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 - c.S4;
                    c.V0 = m.ReadU16((c.S0 + 8));
                    c.A0 = c.A0 + 25;
                    m.WriteU16((c.S0 + 10), (ushort)c.A0);
                    c.V1 = m.ReadU16((c.S0 + 10));
                    c.A1 = c.S4 << 1;
                    m.WriteU16((c.S0 + 22), (ushort)c.A0);
                    c.V0 = c.V0 + c.A1;
                    c.V1 = c.V1 + c.A1;
                    m.WriteU16((c.S0 + 44), (ushort)c.V0);
                    m.WriteU16((c.S0 + 20), (ushort)c.V0);
                    m.WriteU16((c.S0 + 46), (ushort)c.V1);
                    m.WriteU16((c.S0 + 34), (ushort)c.V1);
                    c.V0 = m.ReadU32((c.S1 + 144));
                    // While +144 is below -1152 the square is kept. From -1152 upward, all four of
                    // its y values are set to 384. Example: -4096 keeps it and -1000 moves it.
                    c.V0 = (uint)((int)c.V0 < -1152 ? 1 : 0);
                    if(c.V0 != 0){
                        c.V0 = 2;
                    } else {
                        c.V0 = 2;
                        m.WriteU16((c.S0 + 46), (ushort)c.S5);
                        m.WriteU16((c.S0 + 34), (ushort)c.S5);
                        m.WriteU16((c.S0 + 22), (ushort)c.S5);
                        m.WriteU16((c.S0 + 10), (ushort)c.S5);
                        goto L15;
                    }
                    m.WriteU16((c.S0 + 50), (ushort)c.V0);
                }
                // When bit 0 of that word is set, all four y halfwords of the record drop by 1.
                L15:
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14140));
                c.V0 = c.V0 & 1;
                if(c.V0 != 0){
                    c.A0 = m.ReadU16((c.S0 + 10));
                    c.A1 = m.ReadU16((c.S0 + 22));
                    c.V0 = m.ReadU16((c.S0 + 34));
                    c.V1 = m.ReadU16((c.S0 + 46));
                    c.A0 = c.A0 - 1;
                    c.A1 = c.A1 - 1;
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 - 1;
                    m.WriteU16((c.S0 + 10), (ushort)c.A0);
                    m.WriteU16((c.S0 + 22), (ushort)c.A1);
                    m.WriteU16((c.S0 + 34), (ushort)c.V0);
                    m.WriteU16((c.S0 + 46), (ushort)c.V1);
                }
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14140));
                // +50 is 2 when the record index and the word's bit 0 differ, otherwise 8.
                // Neighbouring records therefore alternate, and they swap whenever the bit
                // changes.
                c.V0 = c.S3 ^ c.V0;
                c.V0 = c.V0 & 1;
                if(c.V0 != 0){
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    c.V0 = 8;
                }
                m.WriteU16((c.S0 + 50), (ushort)c.V0);
                c.S0 = m.ReadU32((c.S0 + 0));
                c.S3 = c.S3 + 1;
                c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
            } while (c.V0 != 0);
            // Skipped on calls that ran L1 or L11 (S6 = 1). Otherwise the routine stored at
            // 2147745792-14396 is called with 2149056512-10924 and 0.
            if(c.S6 == 0){
                c.A0 = 2149056512;
                c.A0 = c.A0 - 10924;
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14396));
                c.A1 = 0;
                c.RA = 2149053392;
                Call(c, m, c.V0);
            }
            // Restores all saved registers and releases the 96-byte frame.
            L16:
            c.RA = m.ReadU32(c.SP + 92);
            c.S6 = m.ReadU32(c.SP + 88);
            c.S5 = m.ReadU32(c.SP + 84);
            c.S4 = m.ReadU32(c.SP + 80);
            c.S3 = m.ReadU32(c.SP + 76);
            c.S2 = m.ReadU32(c.SP + 72);
            c.S1 = m.ReadU32(c.SP + 68);
            c.S0 = m.ReadU32(c.SP + 64);
            c.SP += 96;
        }
        /// <summary>
        /// The variant A1 is bits 8..14 of +48. Step 0 sets up, step 1 moves (steering for variant
        /// 2), step 2 counts down to DestroyEntity_w1_030, and step 3 spins before step 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
c.SP -= 32;
            m.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            c.A2 = 1;
            m.WriteU32(c.SP + 24, c.RA);
            m.WriteU32(c.SP + 16, c.S0);
            c.V0 = m.ReadU16(c.S1 + 48);
            c.V1 = m.ReadU16(c.S1 + 44);
            // V1 is the step. A step of 1 skips to the movement code after this block, 0, 2 and 3
            // go to L0, L5 and L6, and 4 or more returns.
            c.V0 = c.V0 >> 8;
            if(c.V1 == c.A2){
                c.A1 = c.V0 & 127;
            } else {
                c.A1 = c.V0 & 127;
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0){
                    if(c.V1 == 0){
                        c.V0 = 272;
                        goto L0;
                    }
                    c.V0 = 272;
                    goto L7;
                }
                c.V0 = 2;
                if(c.V1 == c.V0){
                    c.V0 = 3;
                    goto L5;
                }
                c.V0 = 3;
                if(c.V1 != c.V0){
                    goto L7;
                }
                goto L6;
                // Setup sets +22 = 272 and +90 = 100, or 296 and 102 when the word at
                // 2149056512-10628 is nonzero; +86 is 100 in both cases.
                L0:
                m.WriteU16((c.S1 + 22), (ushort)c.V0);
                c.V0 = 2149056512;
                c.V0 = m.ReadU32((c.V0 - 10628));
                c.A0 = 100;
                if(c.V0 == 0){
                    m.WriteU16((c.S1 + 90), (ushort)c.A0);
                } else {
                    m.WriteU16((c.S1 + 90), (ushort)c.A0);
                    c.V0 = m.ReadU16((c.S1 + 22));
                    c.V1 = m.ReadU16((c.S1 + 90));
                    c.V0 = c.V0 + 24;
                    c.V1 = c.V1 + 2;
                    m.WriteU16((c.S1 + 22), (ushort)c.V0);
                    m.WriteU16((c.S1 + 90), (ushort)c.V1);
                }
                // +52 = 134217728 and +84 = 10. +36 is set two above the halfword at
                // 2147942400+13308, and +20 is copied from the entity at +140 without flipping.
                c.V0 = 134217728;
                m.WriteU32((c.S1 + 52), (c.V0));
                c.V0 = 10;
                m.WriteU16((c.S1 + 84), (ushort)c.V0);
                m.WriteU16((c.S1 + 86), (ushort)c.A0);
                c.V0 = 2147942400;
                c.V0 = m.ReadU16((c.V0 + 13308));
                c.V1 = m.ReadU32((c.S1 + 140));
                c.V0 = c.V0 + 2;
                m.WriteU16((c.S1 + 36), (ushort)c.V0);
                c.V0 = m.ReadU16((c.V1 + 20));
                c.V1 = c.A1;
                // Variant 1 moves +6 by -4 and variant 0 by -16.
                if(c.V1 != c.A2){
                    m.WriteU16((c.S1 + 20), (ushort)c.V0);
                } else {
                    m.WriteU16((c.S1 + 20), (ushort)c.V0);
                    c.V0 = m.ReadU16((c.S1 + 6));
                    c.V0 = c.V0 - 4;
                    m.WriteU16((c.S1 + 6), (ushort)c.V0);
                }
                if(c.V1 != 0){
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    c.V0 = m.ReadU16((c.S1 + 6));
                    c.V0 = c.V0 - 16;
                    m.WriteU16((c.S1 + 6), (ushort)c.V0);
                    c.V0 = 2;
                }
                if(c.V1 != c.V0){
                    c.A0 = 4294574080;
                } else {
                    // Variant 2 is placed using a counter word at 2149056512-956. +2 gains a
                    // halfword from the table at 2149056512-10644 picked by counter mod 3, then
                    // (rand & 7) - 4; +6 loses 28 + (rand & 15). The counter is incremented
                    // afterwards, so successive entities cycle through the three offsets.
                    c.A0 = 4294574080;
                    c.RA = 2149053700;
                    SoTN_main.rand(c, m);
                    c.V1 = 1431633920;
                    c.A0 = 2149056512;
                    c.A0 = m.ReadU32((c.A0 - 956));
                    c.V1 = c.V1 | 21846;
                    // Mod 3: the high word of counter * 1431655766, minus the sign, is the
                    // quotient, and three times it is subtracted. The remainder is doubled to
                    // index halfwords. Example: a counter of 7 gives remainder 1, offset 2.
                    long product = (long)(int)c.A0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = m.ReadU16((c.S1 + 6));
                    c.V0 = c.V0 & 15;
                    c.V1 = c.V1 - 28;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = (uint)((int)c.A0 >> 31);
                    m.WriteU16((c.S1 + 6), (ushort)c.V1);
                    c.V1 = c.HI;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 1;
                    c.V0 = m.ReadU16((c.S1 + 2));
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V1 = m.ReadU16((c.At - 10644));
                    c.V0 = c.V0 + c.V1;
                    m.WriteU16((c.S1 + 2), (ushort)c.V0);
                    c.RA = 2149053800;
                    SoTN_main.rand(c, m);
                    c.V1 = 4;
                    c.A1 = m.ReadU16((c.S1 + 20));
                    c.A0 = 2;
                    // +25 = 4 and +20 = 0, and the step is set to 2, which becomes 3 after the
                    // increment in L1. +130 keeps the flipped old +20 and is later passed to the
                    // routine at 2147745792-14320.
                    m.WriteU8((c.S1 + 25), (byte)c.V1);
                    c.V1 = m.ReadU16((c.S1 + 2));
                    c.V0 = c.V0 & 7;
                    m.WriteU16((c.S1 + 20), (ushort)(0));
                    m.WriteU16((c.S1 + 44), (ushort)(c.A0));
                    c.V1 = c.V1 - 4;
                    c.V1 = c.V1 + c.V0;
                    c.A1 = c.A1 + 1;
                    c.A1 = c.A1 & 1;
                    m.WriteU16((c.S1 + 2), (ushort)c.V1);
                    m.WriteU16((c.S1 + 130), (ushort)c.A1);
                    c.V0 = 2147745792;
                    c.V0 = m.ReadU32((c.V0 - 14372));
                    c.A0 = 1722;
                    c.RA = 2149053876;
                    Call(c, m, c.V0);
                    c.RA = 2149053884;
                    SoTN_main.rand(c, m);
                    c.V1 = m.ReadU8((c.S1 + 48));
                    // +128 starts at a random angle, and +124 = byte +48 * 4 + 48 sets the length
                    // of the step-3 spin. Example: byte +48 = 2 gives 56 calls.
                    m.WriteU16((c.S1 + 128), (ushort)(c.V0));
                    c.V0 = 2149056512;
                    c.V0 = m.ReadU32((c.V0 - 956));
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + 48;
                    c.V0 = c.V0 + 1;
                    m.WriteU16((c.S1 + 124), (ushort)(c.V1));
                    c.At = 2149056512;
                    m.WriteU32((c.At - 956), (c.V0));
                    c.V1 = 4;
                    goto L1;
                }
                // Other variants fly straight. SetSpeedX gets 4294574080|32768, which is -360448
                // as a signed word, and +0 immediately gains five times +8.
                c.A0 = c.A0 | 32768;
                c.RA = 2149053940;
                SetSpeedX_w1_030(c, m);
                c.V0 = m.ReadU32((c.S1 + 8));
                c.A0 = m.ReadU32((c.S1 + 0));
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 + c.A0;
                m.WriteU32((c.S1 + 0), (c.V1));
                c.V1 = 4;
                // This activation matches the other routines, plus +70 = 8 and +71 = 4; the step
                // then advances.
                L1:
                c.V0 = 32;
                m.WriteU16((c.S1 + 66), (ushort)c.V0);
                c.V0 = 2;
                c.S0 = 4;
                m.WriteU16((c.S1 + 60), (ushort)c.V0);
                c.V0 = 1;
                m.WriteU16((c.S1 + 64), (ushort)c.V1);
                m.WriteU8((c.S1 + 73), (byte)c.S0);
                m.WriteU16((c.S1 + 88), (ushort)c.V1);
                m.WriteU16((c.S1 + 106), (ushort)c.V0);
                m.WriteU16((c.S1 + 50), (ushort)(0));
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14332));
                c.A0 = c.S1;
                c.RA = 2149054032;
                Call(c, m, c.V0);
                c.V1 = m.ReadU16((c.S1 + 44));
                c.V0 = 8;
                m.WriteU8((c.S1 + 70), (byte)c.V0);
                m.WriteU8((c.S1 + 71), (byte)c.S0);
                c.V1 = c.V1 + 1;
                m.WriteU16((c.S1 + 44), (ushort)(c.V1));
                goto L7;
            }
            c.V0 = 2;
            // In step 1, variant 2 steers. The routine at 2147745792-14320 gets the entity, +148
            // and signed +130, and returns a target angle; a negative result keeps the current
            // heading.
            if(c.A1 == c.V0){
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14320));
                c.A1 = m.ReadU32((c.S1 + 148));
                c.A2 = (uint)(short)m.ReadU16((c.S1 + 130));
                c.A0 = c.S1;
                c.RA = 2149054096;
                Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                if((int)c.A1 >= 0){
                    c.V0 = m.ReadU16((c.S1 + 128));
                    c.V1 = (uint)(short)m.ReadU16((c.S1 + 152));
                    // Turns the 12-bit heading +128 toward the target by at most +152, the short
                    // way round: a gap under 2048 moves directly and a larger gap wraps. +152
                    // drops to the gap when the gap is smaller. Example: heading 4000, target 100
                    // and +152 = 32 give a gap of 3900, so the heading rises to 4032.
                    c.A2 = c.V0 & 4095;
                    c.T0 = c.A2;
                    c.V0 = c.A2 - c.A1;
                    if((int)c.V0 < 0){
                        c.V0 = (0 - c.V0);
                    }
                    c.A3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V1 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if(c.V1 == 0){
                        c.V0 = (uint)((int)c.T0 < (int)c.A1 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.T0 < (int)c.A1 ? 1 : 0);
                        m.WriteU16((c.S1 + 152), (ushort)c.A3);
                    }
                    if(c.V0 == 0){
                        c.V0 = (uint)((int)c.A0 < 2048 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.A0 < 2048 ? 1 : 0);
                        if(c.V0 != 0){
                            goto L3;
                        }
                        goto L2;
                    }
                    if(c.V0 == 0){
                        goto L3;
                    }
                    L2:
                    c.V0 = m.ReadU16((c.S1 + 152));
                    c.V0 = c.A2 - c.V0;
                    goto L4;
                    L3:
                    c.V0 = m.ReadU16((c.S1 + 152));
                    c.V0 = c.V0 + c.A2;
                    L4:
                    c.V0 = c.V0 & 4095;
                    m.WriteU16((c.S1 + 128), (ushort)c.V0);
                }
                // +8 = rcos(heading) * +154 >> 5 and +12 = -(rsin(heading) * +154 >> 5). +152 then
                // grows by 24, so the turn limit widens on each call, and +30 = 2048 - heading.
                c.A0 = (uint)(short)m.ReadU16((c.S1 + 128));
                c.RA = 2149054248;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)m.ReadU16((c.S1 + 154));
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = (uint)(short)m.ReadU16((c.S1 + 128));
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 5);
                m.WriteU32((c.S1 + 8), (c.V0));
                c.RA = 2149054280;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)m.ReadU16((c.S1 + 154));
                product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = m.ReadU16((c.S1 + 152));
                c.V1 = m.ReadU16((c.S1 + 128));
                c.V0 = c.V0 + 24;
                c.V1 = 0 - c.V1;
                c.V1 = c.V1 + 2048;
                m.WriteU16((c.S1 + 152), (ushort)c.V0);
                m.WriteU16((c.S1 + 30), (ushort)c.V1);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V0 = 0 - c.V0;
                m.WriteU32((c.S1 + 12), (c.V0));
            }
            // For any variant, a nonzero byte +72 sets +124 = 10 and moves to step 2.
            c.V0 = m.ReadU8((c.S1 + 72));
            if(c.V0 == 0){
                c.V1 = 10;
            } else {
                c.V1 = 10;
                c.V0 = m.ReadU16((c.S1 + 44));
                m.WriteU16((c.S1 + 124), (ushort)(c.V1));
                c.V0 = c.V0 + 1;
                m.WriteU16((c.S1 + 44), (ushort)(c.V0));
            }
            // Position += velocity on every step-1 call.
            c.V0 = m.ReadU32((c.S1 + 0));
            c.A0 = m.ReadU32((c.S1 + 8));
            c.V1 = m.ReadU32((c.S1 + 4));
            c.A1 = m.ReadU32((c.S1 + 12));
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.A1;
            m.WriteU32((c.S1 + 0), (c.V0));
            m.WriteU32((c.S1 + 4), (c.V1));
            goto L7;
            // Step 2 sets bit 7 of +25 while +124 counts down, and destroys the entity at zero.
            // Example: +124 = 10 gives nine calls before the tenth destroys it.
            L5:
            c.V0 = m.ReadU8((c.S1 + 25));
            c.V1 = m.ReadU16((c.S1 + 124));
            c.V0 = c.V0 | 128;
            c.V1 = c.V1 - 1;
            m.WriteU16((c.S1 + 124), (ushort)(c.V1));
            c.V1 = c.V1 << 16;
            if(c.V1 != 0){
                m.WriteU8((c.S1 + 25), (byte)c.V0);
                goto L7;
            } else {
                m.WriteU8((c.S1 + 25), (byte)c.V0);
                c.A0 = c.S1;
                c.RA = 2149054444;
                DestroyEntity_w1_030(c, m);
                goto L7;
            }
            // Step 3 turns +128 by 256 per call, with +30 following as 2048 - +128. When +124 runs
            // out, it reads a new +148 from the routine at 2147745792-14324, sets +152 = 32 and
            // +154 = 1536, calls 2147745792-14372 with 1575, and switches to step 1. Example: 56
            // calls turn 14336 units, three and a half turns of 4096.
            L6:
            c.V0 = m.ReadU16((c.S1 + 128));
            c.V1 = m.ReadU16((c.S1 + 124));
            c.V0 = c.V0 + 256;
            m.WriteU16((c.S1 + 128), (ushort)(c.V0));
            c.V0 = 0 - c.V0;
            c.V0 = c.V0 + 2048;
            c.V1 = c.V1 - 1;
            m.WriteU16((c.S1 + 124), (ushort)(c.V1));
            c.V1 = c.V1 << 16;
            if(c.V1 != 0){
                m.WriteU16((c.S1 + 30), (ushort)(c.V0));
            } else {
                m.WriteU16((c.S1 + 30), (ushort)(c.V0));
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14324));
                c.RA = 2149054516;
                Call(c, m, c.V0);
                m.WriteU32((c.S1 + 148), c.V0);
                c.V0 = 32;
                m.WriteU16((c.S1 + 152), (ushort)c.V0);
                c.V0 = 1536;
                m.WriteU16((c.S1 + 154), (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14372));
                c.A0 = 1575;
                c.RA = 2149054556;
                Call(c, m, c.V0);
                c.V0 = 1;
                m.WriteU16((c.S1 + 44), (ushort)c.V0);
            }
            L7:
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 32;
        }
        /// <summary>
        /// Runs only while the entity at +140 has a nonzero halfword +38; otherwise this entity is
        /// destroyed at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
c.SP -= 32;
            m.WriteU32((c.SP + 16), (c.S0));
            c.S0 = c.A0;
            m.WriteU32((c.SP + 24), (c.RA));
            m.WriteU32((c.SP + 20), (c.S1));
            // The linked entity is checked before anything else, so a zero +38 there removes this
            // entity in the same call.
            c.V0 = m.ReadU32((c.S0 + 140));
            c.V0 = m.ReadU16((c.V0 + 38));
            if(c.V0 == 0){
                c.RA = 2149054640;
                DestroyEntity_w1_030(c, m);
            } else {
                // Steps 0..4 use the table at 2149056512-10552; other steps only refresh +70/+71
                // at L7.
                c.V1 = m.ReadU16((c.S0 + 44));
                c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
                if(c.V0 == 0){
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = m.ReadU32((c.At - 10552));
                    uint target = c.V0;
                    if (target == 2149054692) {
                        goto L0;
                    }
                    if (target == 2149054904) {
                        goto L1;
                    }
                    if (target == 2149055156) {
                        goto L2;
                    }
                    if (target == 2149055312) {
                        goto L4;
                    }
                    if (target == 2149055376) {
                        goto L5;
                    }
                    Call(c, m, c.V0);
                    return;

                    // Setup sets +84 = 9, +52 = 135266304, +25 = 7 and +26/+28 = 32. +76 is
                    // 2149056512-10988, or -10936 when byte +48 is nonzero. +36 is set eight above
                    // the halfword at 2147942400+13308, the facing is flipped from the entity at
                    // +140, and the speed 229376 (196608|32768) goes through SetSpeedX_w1_030.
                    L0:
                    c.V0 = 9;
                    m.WriteU16((c.S0 + 84), (ushort)c.V0);
                    c.V0 = 135266304;
                    m.WriteU32((c.S0 + 52), (c.V0));
                    c.V0 = 7;
                    c.V1 = m.ReadU8((c.S0 + 48));
                    c.S1 = 32;
                    m.WriteU8((c.S0 + 25), (byte)c.V0);
                    c.V0 = 2149056512;
                    c.V0 = c.V0 - 10988;
                    m.WriteU16((c.S0 + 28), (ushort)c.S1);
                    m.WriteU16((c.S0 + 26), (ushort)c.S1);
                    if(c.V1 == 0){
                        m.WriteU32((c.S0 + 76), (c.V0));
                    } else {
                        m.WriteU32((c.S0 + 76), (c.V0));
                        c.V0 = 2149056512;
                        c.V0 = c.V0 - 10936;
                        m.WriteU32((c.S0 + 76), (c.V0));
                    }
                    c.A0 = 196608;
                    c.V0 = 2147942400;
                    c.V0 = m.ReadU16((c.V0 + 13308));
                    c.V1 = m.ReadU32((c.S0 + 140));
                    c.V0 = c.V0 + 8;
                    m.WriteU16((c.S0 + 36), (ushort)c.V0);
                    c.V0 = m.ReadU16((c.V1 + 20));
                    c.A0 = c.A0 | 32768;
                    c.V0 = c.V0 + 1;
                    c.V0 = c.V0 & 1;
                    m.WriteU16((c.S0 + 20), (ushort)c.V0);
                    c.RA = 2149054808;
                    SetSpeedX_w1_030(c, m);
                    // The active fields match the other routines except +64 = 20. +6 moves by -39,
                    // and +166 = 48 starts the value used in step 1.
                    c.V1 = m.ReadU16((c.S0 + 6));
                    c.V0 = 20;
                    m.WriteU16((c.S0 + 64), (ushort)c.V0);
                    c.V0 = 2;
                    m.WriteU16((c.S0 + 60), (ushort)c.V0);
                    c.V0 = 4;
                    m.WriteU8((c.S0 + 73), (byte)c.V0);
                    c.V0 = 4;
                    m.WriteU16((c.S0 + 88), (ushort)c.V0);
                    c.V0 = 1;
                    m.WriteU16((c.S0 + 66), (ushort)c.S1);
                    m.WriteU16((c.S0 + 106), (ushort)c.V0);
                    m.WriteU16((c.S0 + 50), (ushort)0);
                    c.V1 = c.V1 - 39;
                    m.WriteU16((c.S0 + 6), (ushort)c.V1);
                    c.V0 = 2147745792;
                    c.V0 = m.ReadU32((c.V0 - 14332));
                    c.A0 = c.S0;
                    c.RA = 2149054888;
                    Call(c, m, c.V0);
                    c.V0 = m.ReadU16((c.S0 + 44));
                    c.V1 = 48;
                    m.WriteU16((c.S0 + 166), (ushort)c.V1);
                    goto L3;

                    // In step 1, whenever the low three bits of the word at 2147745792-14140 are
                    // 0, three things happen. FntPrint gets the string at 2149056512-10564 and
                    // +166, the routine at 2147745792-14248 gets 1618 and +166, and +166 grows by
                    // 8 up to 127.
                    L1:
                    c.V0 = 2147745792;
                    c.V0 = m.ReadU32((c.V0 - 14140));
                    c.V0 = c.V0 & 7;
                    if(c.V0 == 0){
                        c.A1 = (uint)(short)m.ReadU16((c.S0 + 166));
                        c.A0 = 2149056512;
                        c.A0 = c.A0 - 10564;
                        c.RA = 2149054948;
                        SoTN_main.FntPrint(c, m);
                        c.A0 = 1618;
                        c.A1 = (uint)(short)m.ReadU16((c.S0 + 166));
                        c.V0 = 2147745792;
                        c.V0 = m.ReadU32((c.V0 - 14248));
                        c.A2 = 0;
                        c.RA = 2149054976;
                        Call(c, m, c.V0);
                        c.V0 = m.ReadU16((c.S0 + 166));
                        c.V0 = c.V0 + 8;
                        m.WriteU16((c.S0 + 166), (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                        if(c.V0 != 0){
                            c.V0 = 127;
                        } else {
                            c.V0 = 127;
                            m.WriteU16((c.S0 + 166), (ushort)c.V0);
                        }
                    }
                    // +30 turns by 256 per call. +26 grows by 2 up to 256 and +28 copies it.
                    // Example: from 32 it reaches 256 after 112 calls.
                    c.V1 = m.ReadU16((c.S0 + 30));
                    c.V0 = m.ReadU16((c.S0 + 26));
                    c.V1 = c.V1 + 256;
                    c.V0 = c.V0 + 2;
                    m.WriteU16((c.S0 + 26), (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    if(c.V0 != 0){
                        m.WriteU16((c.S0 + 30), (ushort)c.V1);
                    } else {
                        m.WriteU16((c.S0 + 30), (ushort)c.V1);
                        c.V0 = 256;
                        m.WriteU16((c.S0 + 26), (ushort)c.V0);
                    }
                    c.V0 = m.ReadU16((c.S0 + 26));
                    c.V1 = m.ReadU32((c.S0 + 140));
                    m.WriteU16((c.S0 + 28), (ushort)c.V0);
                    // Step 1 ends when the linked entity's +80 is 32 and this entity's signed +82
                    // is 1. The routine at 2147745792-14372 then gets 1630. A zero byte +48
                    // destroys the entity; a nonzero one sets +24 = 80 and advances.
                    c.V1 = m.ReadU16((c.V1 + 80));
                    c.V0 = 32;
                    if(c.V1 != c.V0){
                        c.V0 = 1;
                        goto L7;
                    }
                    c.V0 = 1;
                    c.V1 = (uint)(short)m.ReadU16((c.S0 + 82));
                    if(c.V1 != c.V0){
                        goto L7;
                    }
                    c.V0 = 2147745792;
                    c.V0 = m.ReadU32((c.V0 - 14372));
                    c.A0 = 1630;
                    c.RA = 2149055128;
                    Call(c, m, c.V0);
                    c.V0 = m.ReadU8((c.S0 + 48));
                    if(c.V0 == 0){
                        c.V1 = 80;
                        goto L6;
                    }
                    c.V1 = 80;
                    c.V0 = m.ReadU16((c.S0 + 44));
                    m.WriteU8((c.S0 + 24), (byte)c.V1);
                    goto L3;

                    // Step 2 adds +8 to +0. +30 jumps by 1024 when the low two bits of the word at
                    // 2147745792-14140 are 0. On even values of that word, a coin flip spawns
                    // through 2147745792-14348 with 65572 (65536|36). A nonzero byte +72 advances
                    // the step.
                    L2:
                    c.V0 = m.ReadU32((c.S0 + 0));
                    c.A0 = m.ReadU32((c.S0 + 8));
                    c.V1 = 2147745792;
                    c.V1 = m.ReadU32((c.V1 - 14140));
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 & 3;
                    if(c.V1 != 0){
                        m.WriteU32((c.S0 + 0), (c.V0));
                    } else {
                        m.WriteU32((c.S0 + 0), (c.V0));
                        c.V0 = m.ReadU16((c.S0 + 30));
                        c.V0 = c.V0 + 1024;
                        m.WriteU16((c.S0 + 30), (ushort)c.V0);
                    }
                    c.V0 = 2147745792;
                    c.V0 = m.ReadU32((c.V0 - 14140));
                    c.V0 = c.V0 & 1;
                    if(c.V0 == 0){
                        c.RA = 2149055236;
                        SoTN_main.rand(c, m);
                        c.V0 = c.V0 & 1;
                        if(c.V0 == 0){
                            c.A0 = c.S0;
                        } else {
                            c.A0 = c.S0;
                            c.A1 = 65536;
                            c.A1 = c.A1 | 36;
                            c.V0 = 2147745792;
                            c.V0 = m.ReadU32((c.V0 - 14348));
                            c.A2 = 0;
                            c.RA = 2149055276;
                            Call(c, m, c.V0);
                        }
                    }
                    c.V0 = m.ReadU8((c.S0 + 72));
                    if(c.V0 == 0){
                        goto L7;
                    }
                    c.V0 = m.ReadU16((c.S0 + 44));
                    L3:
                    c.V0 = c.V0 + 1;
                    m.WriteU16((c.S0 + 44), (ushort)c.V0);
                    goto L7;

                    // Step 3 shrinks +26 and +28 by 16 per call. Once they are below 64, +60 and
                    // +84 are cleared, +124 = 128, and the step advances, falling straight into
                    // step 4's first countdown.
                    L4:
                    c.V1 = m.ReadU16((c.S0 + 26));
                    c.V1 = c.V1 - 16;
                    m.WriteU16((c.S0 + 26), (ushort)c.V1);
                    c.V0 = (uint)(short)m.ReadU16((c.S0 + 26));
                    c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                    if(c.V0 == 0){
                        m.WriteU16((c.S0 + 28), (ushort)c.V1);
                    } else {
                        m.WriteU16((c.S0 + 28), (ushort)c.V1);
                        c.V0 = m.ReadU16((c.S0 + 44));
                        c.V1 = 128;
                        m.WriteU16((c.S0 + 60), (ushort)0);
                        m.WriteU16((c.S0 + 84), (ushort)0);
                        m.WriteU16((c.S0 + 124), (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        m.WriteU16((c.S0 + 44), (ushort)c.V0);
                    }
                    // Step 4 counts +124 down and destroys the entity at zero. Starting from 128
                    // in step 3, that takes 128 calls, counting the one made there.
                    L5:
                    c.V0 = m.ReadU16((c.S0 + 124));
                    c.V0 = c.V0 - 1;
                    m.WriteU16((c.S0 + 124), (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if(c.V0 != 0){
                        goto L7;
                    }
                    L6:
                    c.A0 = c.S0;
                    c.RA = 2149055412;
                    DestroyEntity_w1_030(c, m);
                    goto L8;
                }

                // L7 sets +70 and +71 = 3 * (signed +26 >> 6). Example: +26 = 256 gives 12, and
                // +26 = 32 gives 0.
                L7:
                c.V0 = m.ReadU16((c.S0 + 26));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 22);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                m.WriteU8((c.S0 + 70), (byte)c.V1);
                m.WriteU8((c.S0 + 71), (byte)c.V1);
            }

            L8:
            c.RA = m.ReadU32((c.SP + 24));
            c.S1 = m.ReadU32((c.SP + 20));
            c.S0 = m.ReadU32((c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// No body: calling it changes no register or memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w1_030(CpuContext c, IMemory mRaw) {
        }
    }
}
