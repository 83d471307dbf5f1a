using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using ZalriVel;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_no0 {
#if false // Left out of the build (see README): needs EntityGreyPuffSpawner_no0, which nothing defines
        /// <summary>
        /// Per-call update of the stage-name entity in A0, run as a state machine with the step at
        /// +44 and the substep at +46. Timers live at +128, and the fade levels at +144 and +146.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStageNamePopup_no0(CpuContext c, IMemory m) {
            var ram = (PSMemory)m;
            // 168-byte frame. S2 keeps the entity pointer for the whole routine, and S0 to S4 and
            // RA are restored from these slots at L_Epilogue.
            c.SP = (uint)((int)c.SP - 168);
            ram.WriteU32(c.SP + 152, c.S2);
            c.S2 = c.A0;
            ram.WriteU32(c.SP + 164, c.RA);
            ram.WriteU32(c.SP + 160, c.S4);
            ram.WriteU32(c.SP + 156, c.S3);
            ram.WriteU32(c.SP + 148, c.S1);
            ram.WriteU32(c.SP + 144, c.S0);
            // Step at +44: 0 builds, 1 animates in, 2 waits and 3 animates out; any other value
            // only prints.
            c.A0 = ram.ReadU16(c.S2 + 44);
            c.A2 = 1;
            c.V0 = (int)c.A0 < 2 ? 1u : 0u;
            if (c.A0 == c.A2) goto L_Step1;
            c.A1 = 2;
            if (c.V0 != 0) {
                if (c.A0 != 0) goto L_Debug;
            } else {
                c.V0 = 3;
                if (c.A0 == c.A1) goto L_Step2;
                if (c.A0 != c.V0) goto L_Debug;
                goto L_Step3;
            }

            // Step 0: set up the banner primitives.
            c.V0 = ram.ReadU32(0x80097914);
            if (c.V0 != 0) goto L_Destroy;
            c.V0 = ram.ReadU8(0x8003BDEE);
            if (c.V0 != 0) goto L_Destroy;
            c.A0 = 0x80180A94;
            c.RA = 0x801CE8BC;
            InitializeEntity_no0(c, m);
            // The routine at the pointer in 0x8003C7B8 gets 4 and 87. 87 matches the nodes filled
            // below: 4 + 2 + 1 + 40 + 40.
            c.A0 = 4;
            c.V0 = ram.ReadU32(0x8003C7B8);
            c.A1 = 87;
            c.RA = 0x801CE8D4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            // Index to address: ((i*2 + i)*4 + i)*4 is i*52, so index 3 gives 0x80086FEC + 156 =
            // 0x80087088.
            c.V0 = c.A0 << 1;
            // The call result is sign-extended from 16 bits, and -1 destroys the entity before any
            // field is written.
            if (c.A0 == uint.MaxValue) goto L_Destroy;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80086FEC;
            c.S0 = c.V0 + c.V1;
            c.V0 = ram.ReadU32(c.S2 + 52);
            c.V1 = 0x800000;
            // +100 keeps the index and +124 the chain head, and bit 0x800000 is ORed into +52.
            ram.WriteU32(c.S2 + 100, c.A0);
            ram.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            ram.WriteU32(c.S2 + 52, c.V0);
            // A null-terminated chain linked through word 0. Every node gets 8 at +50 before the
            // first nodes are rewritten below.
            if (c.S0 != 0) {
                c.V0 = 8;
                do {
                    Interrupts.Poll(c, m);
                    ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = ram.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Two passes, two nodes each. The first node of a pair spans 12 to 128 and the second
            // 128 to 244, both with 157 and 197 in the other fields; +38 gets 192, then 191.
            c.S0 = ram.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.S3 = 17;
            c.T7 = 415;
            c.T2 = 4;
            c.T1 = 120;
            c.T0 = 40;
            c.A3 = 12;
            c.A2 = 157;
            c.A1 = 128;
            c.A0 = 197;
            c.V1 = 8;
            do {
                c.V0 = 192;
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                // T4, T6, T3 and T5 are set inside the loop but read again after it, for the pair
                // and the single node, so they must still hold 124, 64, 104 and 244 there.
                c.T4 = 124;
                c.T6 = 64;
                c.T3 = 104;
                ram.WriteU16(c.S0 + 26, (ushort)c.S3);
                ram.WriteU16(c.S0 + 14, (ushort)c.T7);
                ram.WriteU8(c.S0 + 36, (byte)c.T2);
                ram.WriteU8(c.S0 + 12, (byte)c.T2);
                ram.WriteU8(c.S0 + 48, (byte)c.T1);
                ram.WriteU8(c.S0 + 24, (byte)c.T1);
                ram.WriteU8(c.S0 + 25, (byte)0);
                ram.WriteU8(c.S0 + 13, (byte)0);
                ram.WriteU8(c.S0 + 49, (byte)c.T0);
                ram.WriteU8(c.S0 + 37, (byte)c.T0);
                ram.WriteU16(c.S0 + 8, (ushort)c.A3);
                ram.WriteU16(c.S0 + 32, (ushort)c.A3);
                ram.WriteU16(c.S0 + 10, (ushort)c.A2);
                ram.WriteU16(c.S0 + 22, (ushort)c.A2);
                ram.WriteU16(c.S0 + 20, (ushort)c.A1);
                ram.WriteU16(c.S0 + 44, (ushort)c.A1);
                ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = ram.ReadU32(c.S0);
                c.T5 = 244;
                ram.WriteU16(c.S0 + 26, (ushort)c.S3);
                ram.WriteU16(c.S0 + 14, (ushort)c.T7);
                ram.WriteU8(c.S0 + 36, (byte)c.V1);
                ram.WriteU8(c.S0 + 12, (byte)c.V1);
                ram.WriteU8(c.S0 + 48, (byte)c.T4);
                ram.WriteU8(c.S0 + 24, (byte)c.T4);
                ram.WriteU8(c.S0 + 25, (byte)c.T6);
                ram.WriteU8(c.S0 + 13, (byte)c.T6);
                ram.WriteU8(c.S0 + 49, (byte)c.T3);
                ram.WriteU8(c.S0 + 37, (byte)c.T3);
                ram.WriteU16(c.S0 + 8, (ushort)c.A1);
                ram.WriteU16(c.S0 + 32, (ushort)c.A1);
                ram.WriteU16(c.S0 + 10, (ushort)c.A2);
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                ram.WriteU16(c.S0 + 22, (ushort)c.A2);
                ram.WriteU16(c.S0 + 20, (ushort)c.T5);
                ram.WriteU16(c.S0 + 44, (ushort)c.T5);
                ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.S1 = 0;
            c.T8 = 17;
            c.S4 = 415;
            c.T2 = 17;
            c.A2 = 413;
            c.V0 = 4;
            // After four nodes, S0 is the fifth. +136 heads a pair, +132 the single node after it,
            // and +140 the strip nodes that follow, all on the chain from +124.
            ram.WriteU32(c.S2 + 136, c.S0);
            ram.WriteU8(c.S0 + 36, (byte)c.V0);
            ram.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 120;
            c.T1 = 40;
            c.A1 = 12;
            c.A0 = 157;
            ram.WriteU8(c.S0 + 48, (byte)c.V0);
            ram.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 128;
            c.V1 = 197;
            c.T0 = 191;
            c.A3 = 8;
            ram.WriteU16(c.S0 + 26, (ushort)c.T2);
            ram.WriteU16(c.S0 + 14, (ushort)c.A2);
            ram.WriteU8(c.S0 + 25, (byte)0);
            ram.WriteU8(c.S0 + 13, (byte)0);
            ram.WriteU8(c.S0 + 49, (byte)c.T1);
            ram.WriteU8(c.S0 + 37, (byte)c.T1);
            ram.WriteU16(c.S0 + 8, (ushort)c.A1);
            ram.WriteU16(c.S0 + 32, (ushort)c.A1);
            ram.WriteU16(c.S0 + 10, (ushort)c.A0);
            ram.WriteU16(c.S0 + 22, (ushort)c.A0);
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            ram.WriteU16(c.S0 + 34, (ushort)c.V1);
            ram.WriteU16(c.S0 + 46, (ushort)c.V1);
            ram.WriteU16(c.S0 + 38, (ushort)c.T0);
            ram.WriteU16(c.S0 + 50, (ushort)c.A3);
            c.S0 = ram.ReadU32(c.S0);
            c.T7 = 12;
            ram.WriteU16(c.S0 + 14, (ushort)c.A2);
            c.A2 = 8;
            ram.WriteU16(c.S0 + 26, (ushort)c.T2);
            ram.WriteU8(c.S0 + 36, (byte)c.A2);
            ram.WriteU8(c.S0 + 12, (byte)c.A2);
            ram.WriteU8(c.S0 + 48, (byte)c.T4);
            ram.WriteU8(c.S0 + 24, (byte)c.T4);
            ram.WriteU8(c.S0 + 25, (byte)c.T6);
            ram.WriteU8(c.S0 + 13, (byte)c.T6);
            ram.WriteU8(c.S0 + 49, (byte)c.T3);
            ram.WriteU8(c.S0 + 37, (byte)c.T3);
            ram.WriteU16(c.S0 + 8, (ushort)c.V0);
            ram.WriteU16(c.S0 + 32, (ushort)c.V0);
            ram.WriteU16(c.S0 + 10, (ushort)c.A0);
            ram.WriteU16(c.S0 + 22, (ushort)c.A0);
            ram.WriteU16(c.S0 + 20, (ushort)c.T5);
            ram.WriteU16(c.S0 + 44, (ushort)c.T5);
            ram.WriteU16(c.S0 + 34, (ushort)c.V1);
            ram.WriteU16(c.S0 + 46, (ushort)c.V1);
            ram.WriteU16(c.S0 + 38, (ushort)c.T0);
            ram.WriteU16(c.S0 + 50, (ushort)c.A3);
            c.S0 = ram.ReadU32(c.S0);
            c.S3 = 128;
            ram.WriteU32(c.S2 + 132, c.S0);
            ram.WriteU8(c.S0 + 12, (byte)0);
            // Reads back the bytes just written, so that +36 gets 0 and +48 gets 64 at the end of
            // this node.
            c.V1 = ram.ReadU8(c.S0 + 12);
            c.A3 = 4;
            ram.WriteU8(c.S0 + 24, (byte)c.T6);
            c.A0 = ram.ReadU8(c.S0 + 24);
            c.V0 = 3;
            ram.WriteU8(c.S0 + 7, (byte)c.V0);
            c.V0 = 26;
            ram.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 351;
            ram.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 192;
            ram.WriteU8(c.S0 + 13, (byte)c.V0);
            ram.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 255;
            ram.WriteU8(c.S0 + 37, (byte)c.V0);
            ram.WriteU8(c.S0 + 49, (byte)c.V0);
            c.V0 = 155;
            ram.WriteU16(c.S0 + 10, (ushort)c.V0);
            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 199;
            ram.WriteU16(c.S0 + 34, (ushort)c.V0);
            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = 16;
            ram.WriteU16(c.S0 + 8, (ushort)c.A1);
            ram.WriteU16(c.S0 + 32, (ushort)c.A1);
            ram.WriteU16(c.S0 + 20, (ushort)c.T5);
            ram.WriteU16(c.S0 + 44, (ushort)c.T5);
            ram.WriteU8(c.S0 + 4, (byte)c.V0);
            ram.WriteU8(c.S0 + 5, (byte)c.T1);
            ram.WriteU8(c.S0 + 36, (byte)c.V1);
            ram.WriteU8(c.S0 + 48, (byte)c.A0);
            ram.WriteU8(c.S0 + 6, (byte)0);
            // The word read takes bytes +4 to +7, so the 3 stored at +7 is copied to +19 along
            // with +4 to +6.
            c.V1 = ram.ReadU32(c.S0 + 4);
            c.V0 = 56;
            ram.WriteU8(c.S0 + 28, (byte)c.A2);
            ram.WriteU8(c.S0 + 29, (byte)0);
            ram.WriteU8(c.S0 + 30, (byte)c.V0);
            c.A0 = ram.ReadU32(c.S0 + 28);
            c.V0 = 176;
            ram.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 29;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            ram.WriteU32(c.S0 + 16, c.V1);
            ram.WriteU32(c.S0 + 40, c.A0);
            c.S0 = ram.ReadU32(c.S0);
            c.A2 = 120;
            ram.WriteU32(c.S2 + 140, c.S0);
            // 40 nodes, one row each. Node n gets 157+n and 158+n at +10/+22 and +34/+46, and n
            // and n+1 at +13/+25 and +37/+49; n 5 gives 162 and 163.
            do {
                c.V1 = c.S1 + 157;
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.S1;
                ram.WriteU8(c.S0 + 49, (byte)c.V0);
                ram.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = 168;
                ram.WriteU16(c.S0 + 10, (ushort)c.V1);
                ram.WriteU16(c.S0 + 22, (ushort)c.V1);
                ram.WriteU8(c.S0 + 4, (byte)c.A2);
                ram.WriteU8(c.S0 + 5, (byte)c.A2);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                // Each of these word reads also picks up the byte at +7, which this loop never
                // writes.
                c.V1 = ram.ReadU32(c.S0 + 4);
                ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = ram.ReadU32(c.S0 + 4);
                ram.WriteU8(c.S0 + 25, (byte)c.A1);
                ram.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = ram.ReadU32(c.S0 + 4);
                c.V0 = 192;
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = (int)c.S1 < 40 ? 1u : 0u;
                ram.WriteU16(c.S0 + 26, (ushort)c.T8);
                ram.WriteU16(c.S0 + 14, (ushort)c.S4);
                ram.WriteU16(c.S0 + 8, (ushort)c.T7);
                ram.WriteU16(c.S0 + 32, (ushort)c.T7);
                ram.WriteU16(c.S0 + 20, (ushort)c.S3);
                ram.WriteU16(c.S0 + 44, (ushort)c.S3);
                ram.WriteU8(c.S0 + 12, (byte)c.A3);
                ram.WriteU8(c.S0 + 36, (byte)c.A3);
                ram.WriteU8(c.S0 + 48, (byte)c.A2);
                ram.WriteU8(c.S0 + 24, (byte)c.A2);
                ram.WriteU16(c.S0 + 50, (ushort)c.T7);
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 28, c.A0);
                ram.WriteU32(c.S0 + 40, c.A1);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.S1 = 0;
            c.T4 = 17;
            c.T3 = 128;
            c.T2 = 244;
            c.T1 = 8;
            c.T0 = 124;
            c.A3 = 120;
            // A second 40 nodes over the same rows, spanning 128 to 244 instead of 12 to 128, with
            // +13/+25 starting at 64.
            do {
                c.V1 = c.S1 + 157;
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1 + 64;
                c.V0 = 415;
                ram.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 168;
                ram.WriteU16(c.S0 + 10, (ushort)c.V1);
                ram.WriteU16(c.S0 + 22, (ushort)c.V1);
                ram.WriteU8(c.S0 + 4, (byte)c.A3);
                ram.WriteU8(c.S0 + 5, (byte)c.A3);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.A2 = c.S1 + 65;
                ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                ram.WriteU8(c.S0 + 25, (byte)c.A1);
                ram.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = ram.ReadU32(c.S0 + 4);
                c.V0 = 192;
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 12;
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (int)c.S1 < 40 ? 1u : 0u;
                ram.WriteU16(c.S0 + 26, (ushort)c.T4);
                ram.WriteU16(c.S0 + 8, (ushort)c.T3);
                ram.WriteU16(c.S0 + 32, (ushort)c.T3);
                ram.WriteU16(c.S0 + 20, (ushort)c.T2);
                ram.WriteU16(c.S0 + 44, (ushort)c.T2);
                ram.WriteU8(c.S0 + 12, (byte)c.T1);
                ram.WriteU8(c.S0 + 36, (byte)c.T1);
                ram.WriteU8(c.S0 + 48, (byte)c.T0);
                ram.WriteU8(c.S0 + 24, (byte)c.T0);
                ram.WriteU8(c.S0 + 49, (byte)c.A2);
                ram.WriteU8(c.S0 + 37, (byte)c.A2);
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 28, c.A0);
                ram.WriteU32(c.S0 + 40, c.A1);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            // With 32 here, substep 0 counts down for 32 calls and moves on at the 33rd.
            c.V0 = 32;
            ram.WriteU32(c.S2 + 128, c.V0);

    // Step 1 dispatches through five words at 0x801C14D8; substep 2 reads 0x801C14E0. An address
    // not listed in the switch is called through the dispatcher, and this routine then returns at
    // once.
    L_Step1:
            c.V1 = ram.ReadU16(c.S2 + 46);
            c.V0 = c.V1 << 2;
            if (c.V1 >= 5) goto L_Debug;
            c.At = 0x801C0000 + c.V0;
            c.V0 = ram.ReadU32(c.At + 0x14D8);
            uint target_address = c.V0;
            switch (target_address) {
                case 0x801CED88: goto L_801CED88;
                case 0x801CEDD8: goto L_801CEDD8;
                case 0x801CEE70: goto L_801CEE70;
                case 0x801CEF00: goto L_801CEF00;
                case 0x801CF078: goto L_801CF078;
                case 0x801CF6B0: goto L_801CF6B0;
                case 0x801CF700: goto L_801CF700;
                case 0x801CF74C: goto L_801CF74C;
                case 0x801CF7A4: goto L_801CF7A4;
                case 0x801CF7FC: goto L_801CF7FC;
                case 0x801CF8E8: goto L_801CF8E8;
                case 0x801CFC74: goto L_801CFC74;
                case 0x801CFC84: goto L_801CFC84;
                case 0x801CFF0C: goto L_801CFF0C;
                case 0x801CFF9C: goto L_801CFF9C;
                case 0x801D00DC: goto L_801D00DC;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

    L_801CED88:
            c.V0 = ram.ReadU32(c.S2 + 128);
            // +128 counts down one per call. Only at zero does the node at +132 get 128 to 177 on
            // both axes and the substep advance.
            if (c.V0 != 0) {
                c.V0 = c.V0 - 1;
                ram.WriteU32(c.S2 + 128, c.V0);
                goto L_Debug;
            }
            c.V0 = c.V0 - 1;
            c.S0 = ram.ReadU32(c.S2 + 132);
            c.V0 = 128;
            ram.WriteU16(c.S0 + 32, (ushort)c.V0);
            ram.WriteU16(c.S0 + 8, (ushort)c.V0);
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 177;
            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            ram.WriteU16(c.S0 + 10, (ushort)c.V0);
            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            ram.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 21;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L_NextSubStep;

    L_801CEDD8:
            c.S0 = ram.ReadU32(c.S2 + 132);
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 10);
            c.V1 = c.V0;
            // Each axis grows until it passes its limit: the top drops by 4 while at or above 156,
            // and the left by 8 while at or above 13. From 177 and 128 the top stops at 153 after
            // 6 calls and the left at 8 after 15. The substep advances on the 16th call, the first
            // that changes nothing.
            c.V0 = (int)c.V0 < 156 ? 1u : 0u;
            c.A0 = 0;
            if (c.V0 == 0) {
                // Both axes set bit 0, so the test only asks whether anything moved.
                c.A0 = 1;
                c.V0 = ram.ReadU16(c.S0 + 34);
                c.V1 = c.V1 - 4;
                ram.WriteU16(c.S0 + 10, (ushort)c.V1);
                ram.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V0 = c.V0 + 4;
                ram.WriteU16(c.S0 + 34, (ushort)c.V0);
                ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            }
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 8);
            c.V1 = c.V0;
            c.V0 = (int)c.V0 < 13 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.A0 | 1;
                c.V0 = ram.ReadU16(c.S0 + 20);
                c.V1 = c.V1 - 8;
                ram.WriteU16(c.S0 + 8, (ushort)c.V1);
                ram.WriteU16(c.S0 + 32, (ushort)c.V1);
                c.V0 = c.V0 + 8;
                ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.V0 = c.A0 & 255;
            if (c.V0 != 0) goto L_Debug;
            c.V0 = ram.ReadU16(c.S2 + 46);
            // Clears the counter and both levels the next substeps count from.
            ram.WriteU32(c.S2 + 128, 0);
            ram.WriteU16(c.S2 + 144, (ushort)0);
            ram.WriteU16(c.S2 + 146, (ushort)0);
            goto L_IncSubStep;

    L_801CEE70:
            c.V0 = ram.ReadU16(c.S2 + 144);
            // +144 rises 3 per call and is tested as a signed 16-bit value. From 0 it first
            // reaches 129 on the 43rd call, which advances the substep but still writes 129 this
            // call.
            c.V0 = c.V0 + 3;
            ram.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 128 ? 1u : 0u;
            c.S1 = 0;
            if (c.V0 == 0) {
                c.V0 = ram.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.S0 = ram.ReadU32(c.S2 + 136);
            c.V1 = 117;
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            // Writes the level into twelve bytes of each pair node. The exit test sits before the
            // +50 write, so only those two nodes get 117.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) goto L_Debug;
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            }

    L_801CEF00:
            c.V0 = ram.ReadU16(c.S2 + 144);
            // +144 drops 2 per call and clamps at 0. While it is above 0, +146 tracks 128 - +144;
            // after that +146 rises 4 per call. Entering with 129, +146 runs 1, 3, ..., 127, then
            // 131 is capped to 128 and the substep advances on the 65th call.
            c.V0 = c.V0 - 2;
            ram.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = 0;
            if ((int)c.V0 < 0) {
                ram.WriteU16(c.S2 + 144, (ushort)0);
            }
            c.S0 = ram.ReadU32(c.S2 + 136);
            c.V1 = 53;
            do {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = ram.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.V0 = (uint)(short)ram.ReadU16(c.S2 + 144);
            c.V1 = c.V0;
            if (c.V0 != 0) {
                c.V0 = 128u - c.V1;
            } else {
                c.V0 = ram.ReadU16(c.S2 + 146);
                c.V0 = c.V0 + 4;
            }
            ram.WriteU16(c.S2 + 146, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S2 + 146);
            c.V0 = (int)c.V0 < 128 ? 1u : 0u;
            c.S1 = 0;
            if (c.V0 == 0) {
                c.V0 = ram.ReadU16(c.S2 + 46);
                c.V1 = 128;
                ram.WriteU16(c.S2 + 146, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // The first two nodes of the +124 chain take +146 with 53 at +50; the next loop
            // continues into the third and fourth with 21.
            c.S0 = ram.ReadU32(c.S2 + 124);
            c.V1 = 53;
            do {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = ram.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.S1 = 0;
            c.V1 = 21;
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) goto L_Debug;
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            }

    L_801CF078:
            c.S0 = ram.ReadU32(c.S2 + 136);
            c.V0 = 8;
            // Only the first node of the pair gets 8 here.
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 64;
            ram.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 2;
            ram.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 1;
            ram.WriteU16(c.S2 + 46, (ushort)0);
            c.At = 0x80040000;
            // 0x80040000 - 0x4212 is 0x8003BDEE, the byte tested at step 0, so once this is set a
            // later step-0 entry destroys the entity before building anything.
            ram.WriteU8(c.At - 0x4212, (byte)c.V0);
            goto L_Debug;

    L_Step2:
            c.V0 = ram.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            ram.WriteU32(c.S2 + 128, c.V0);
            if (c.V0 != 0) goto L_Debug;
            c.V0 = 3;
            ram.WriteU16(c.S2 + 46, (ushort)0);
            ram.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_Debug;

    L_Step3:
            c.V1 = ram.ReadU16(c.S2 + 46);
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            // A2, A1 and A0 still hold 1, 2 and 3 from the step dispatch at the top, so these
            // compares send substep 1 to the sparkle, 2 to the dissolve and 3 to the shrink. Any
            // path into L_Step3 must keep those three values; substep 0 fades, and anything above
            // 3 only prints.
            if (c.V1 == c.A2) goto L_Step3Sparkle;
            if (c.V0 != 0) {
                c.S1 = 0;
                if (c.V1 != 0) goto L_Debug;
                goto L_FadeOutName;
            }
            if (c.V1 == c.A1) goto L_Dissolve;
            if (c.V1 != c.A0) goto L_Debug;
            goto L_Shrink;

    L_FadeOutName:
            c.S0 = ram.ReadU32(c.S2 + 124);
            c.S0 = ram.ReadU32(c.S0);
            c.V1 = 21;
            c.S0 = ram.ReadU32(c.S0);
            do {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = ram.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            // +146 falls 4 per call. From 128 it reaches 0 on the 32nd call and goes negative on
            // the 33rd, which clamps it to 0 and advances.
            c.V0 = ram.ReadU16(c.S2 + 146);
            c.V0 = c.V0 - 4;
            ram.WriteU16(c.S2 + 146, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) goto L_Debug;
            c.V0 = ram.ReadU16(c.S2 + 46);
            ram.WriteU16(c.S2 + 146, (ushort)0);
            goto L_IncSubStep;

    L_Step3Sparkle:
            c.S0 = ram.ReadU32(c.S2 + 124);
            c.V1 = 8;
            // S1 starts at 1 and the test reads it before the increment, so four nodes get 8 at
            // +50, not three.
            c.S1 = 1;
            do {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.S1 < 4 ? 1u : 0u;
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = ram.ReadU32(c.S0);
                c.S1 = c.S1 + 1;
            } while (c.V0 != 0);
            c.S0 = ram.ReadU32(c.S2 + 140);
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            do {
                c.A1 = c.S1 << 2;
                Interrupts.Poll(c, m);
                ram.WriteU8(c.S0 + 4, (byte)c.S3);
                ram.WriteU8(c.S0 + 5, (byte)c.S3);
                ram.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = ram.ReadU32(c.S0 + 4);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                // The byte writes to +19, +31 and +43 must follow the word copies, or the copies
                // would overwrite them.
                ram.WriteU32(c.S0 + 16, c.V0);
                ram.WriteU32(c.S0 + 28, c.V1);
                ram.WriteU32(c.S0 + 40, c.A0);
                // +19 gets 4 * n for n from 0 to 19, so 0 to 76.
                ram.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 0x801CF204;
                Random_no0(c, m);
                // Only the low two bits of the random value are kept, giving 0 to 3.
                c.V0 = c.V0 & 3;
                ram.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                ram.WriteU8(c.S0 + 43, (byte)0);
                ram.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.S1 = 0;
            c.S3 = 128;
            do {
                c.V0 = 20;
                Interrupts.Poll(c, m);
                // +19 gets -(20 - n) * 4 as a byte, so n 0 gives -80 (0xB0) and n 19 gives -4
                // (0xFC).
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                ram.WriteU8(c.S0 + 4, (byte)c.S3);
                ram.WriteU8(c.S0 + 5, (byte)c.S3);
                ram.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.A1 = ram.ReadU32(c.S0 + 4);
                c.V0 = 0U - c.V0;
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 28, c.A0);
                ram.WriteU32(c.S0 + 40, c.A1);
                ram.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 0x801CF26C;
                Random_no0(c, m);
                c.V0 = c.V0 & 3;
                ram.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                ram.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            do {
                c.A1 = c.S1 << 2;
                Interrupts.Poll(c, m);
                ram.WriteU8(c.S0 + 4, (byte)c.S3);
                ram.WriteU8(c.S0 + 5, (byte)c.S3);
                ram.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = ram.ReadU32(c.S0 + 4);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                ram.WriteU32(c.S0 + 16, c.V0);
                ram.WriteU32(c.S0 + 28, c.V1);
                ram.WriteU32(c.S0 + 40, c.A0);
                ram.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 0x801CF2D0;
                Random_no0(c, m);
                c.V0 = c.V0 & 3;
                ram.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                ram.WriteU8(c.S0 + 43, (byte)0);
                ram.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.S1 = 0;
            c.S3 = 128;
            do {
                c.V0 = 20;
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                ram.WriteU8(c.S0 + 4, (byte)c.S3);
                ram.WriteU8(c.S0 + 5, (byte)c.S3);
                ram.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = ram.ReadU32(c.S0 + 4);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.A1 = ram.ReadU32(c.S0 + 4);
                c.V0 = 0U - c.V0;
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 28, c.A0);
                ram.WriteU32(c.S0 + 40, c.A1);
                ram.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 0x801CF338;
                Random_no0(c, m);
                c.V0 = c.V0 & 3;
                ram.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                ram.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            // The dissolve substep then lasts 112 calls.
            c.V0 = ram.ReadU16(c.S2 + 46);
            c.V1 = 112;
            ram.WriteU32(c.S2 + 128, c.V1);
            goto L_IncSubStep;

    L_Dissolve:
            c.S0 = ram.ReadU32(c.S2 + 140);
            // Walks the +140 chain up to the first null link.
            while (c.S0 != 0) {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801CF384;
                StageNamePopupDissolver_no0(c, m);
                c.S0 = ram.ReadU32(c.S0);
            }
            c.V0 = ram.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            ram.WriteU32(c.S2 + 128, c.V0);
            if (c.V0 != 0) goto L_Debug;
    // L_IncSubStep expects V0 to hold the substep already; every jump to it reads +46 just before.
    L_NextSubStep:
            c.V0 = ram.ReadU16(c.S2 + 46);
    L_IncSubStep:
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L_Debug;

    L_Shrink:
            c.S0 = ram.ReadU32(c.S2 + 140);
            while (c.S0 != 0) {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801CF3D4;
                StageNamePopupDissolver_no0(c, m);
                c.S0 = ram.ReadU32(c.S0);
            }
            // Top and bottom close by 2 each per call while left and right spread by 2. The entity
            // is destroyed once +34 drops below +10. With 153 and 201 left by the growth substep,
            // that is the 13th call (175 below 179).
            c.S0 = ram.ReadU32(c.S2 + 132);
            c.V0 = ram.ReadU16(c.S0 + 10);
            c.V1 = ram.ReadU16(c.S0 + 8);
            c.V0 = c.V0 + 2;
            ram.WriteU16(c.S0 + 10, (ushort)c.V0);
            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 2;
            ram.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = ram.ReadU16(c.S0 + 32);
            // +10 and +34 are re-read as signed after their writes, so the compare uses the new
            // values.
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 10);
            c.V0 = c.V0 - 2;
            ram.WriteU16(c.S0 + 34, (ushort)c.V0);
            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 20);
            c.V1 = c.V1 - 2;
            ram.WriteU16(c.S0 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 34);
            c.V0 = c.V0 + 2;
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 44);
            c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
            c.V0 = c.V0 + 2;
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            if (c.V1 == 0) goto L_Debug;

    // Destruction skips the status print.
    L_Destroy:
            c.A0 = c.S2;
            c.RA = 0x801CF454;
            DestroyEntity_no0(c, m);
            goto L_Epilogue;

    // Every path that does not destroy prints the step at +44 and the substep at +46.
    L_Debug:
            c.A1 = ram.ReadU16(c.S2 + 44);
            c.A0 = 0x801C14B8;
            c.RA = 0x801CF470;
            SoTN_main.FntPrint(c, m);
            c.A1 = ram.ReadU16(c.S2 + 46);
            c.A0 = 0x801C14C8;
            c.RA = 0x801CF484;
            SoTN_main.FntPrint(c, m);

    // This is the only exit that pops the 168-byte frame.
    L_Epilogue:
            c.RA = ram.ReadU32(c.SP + 164);
            c.S4 = ram.ReadU32(c.SP + 160);
            c.S3 = ram.ReadU32(c.SP + 156);
            c.S2 = ram.ReadU32(c.SP + 152);
            c.S1 = ram.ReadU32(c.SP + 148);
            c.S0 = ram.ReadU32(c.SP + 144);
            c.SP = c.SP + 168;
            return;

    L_801CF6B0:
            c.S1 = ram.ReadU32(0x8006C3B8);
            c.A0 = 0x80180B30;
            c.At = 0x80070000;
            // 0x80070000 - 0x3C48 is 0x8006C3B8, the word just read into S1. S0 is made current
            // for the call, and the saved S1 is written back afterwards, so every exit from these
            // paths must restore it.
            ram.WriteU32(c.At - 0x3C48, c.S0);
            c.RA = 0x801CF6D0;
            InitializeEntity_no0(c, m);
            c.V1 = ram.ReadU32(0x8006C3B8);
            // Byte +158 indexes a byte table at 0x80181D83 for +86.
            c.A0 = ram.ReadU8(c.V1 + 158);
            c.V0 = 4;
            ram.WriteU16(c.V1 + 18, (ushort)c.V0);
            c.At = 0x80180000 + c.A0;
            c.V0 = ram.ReadU8(c.At + 0x1D83);
            c.At = 0x80070000;
            ram.WriteU32(c.At - 0x3C48, c.S1);
            ram.WriteU16(c.V1 + 86, (ushort)c.V0);

    L_801CF700:
            c.S1 = ram.ReadU32(0x8006C3B8);
            c.A0 = 0x80181D54;
            c.At = 0x80070000;
            ram.WriteU32(c.At - 0x3C48, c.S0);
            c.RA = 0x801CF720;
            UnkCollisionFunc3_no0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) goto L_RestoreEntity;
            c.V1 = ram.ReadU32(0x8006C3B8);
            // Bit 0 of the collision result advances the current entity's +44.
            c.V0 = ram.ReadU16(c.V1 + 44);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.V1 + 44, (ushort)c.V0);
            goto L_RestoreEntity;

    L_801CF74C:
            c.V0 = ram.ReadU32(0x8006C3B8);
            c.V0 = ram.ReadU16(c.V0 + 44);
            // Until the current entity's +44 reaches 4, this only returns.
            c.V0 = c.V0 < 4 ? 1u : 0u;
            if (c.V0 != 0) goto L_Return48;
            c.V0 = ram.ReadU16(c.S0 + 20);
            // Facing at +20 picks the sign of +8.
            c.V0 = c.V0 != 0 ? 0x10000u : 0xFFFF0000u;
            ram.WriteU32(c.S0 + 8, c.V0);
            c.V0 = 0xFFFD555C;
            ram.WriteU32(c.S0 + 12, c.V0);
            c.V0 = 0xFFFFF8E3;
            ram.WriteU32(c.S0 + 152, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 86);
            c.V1 = 4;
            goto L_SetStep4;

    L_801CF7A4:
            c.V0 = ram.ReadU16(c.S0 + 20);
            c.V0 = c.V0 != 0 ? 0xFFFDD556u : 0x22AAAu;
            ram.WriteU32(c.S0 + 8, c.V0);
            c.V0 = 0xFFF80002;
            ram.WriteU32(c.S0 + 12, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 86);
            c.V1 = 0x26AAA;
            ram.WriteU32(c.S0 + 152, c.V1);
            c.V1 = 4;

    // Callers load V0 with +86 and V1 with the new step. +159 restarts at 0 and +86 is
    // decremented.
    L_SetStep4:
            ram.WriteU8(c.S0 + 159, (byte)0);
            ram.WriteU16(c.S0 + 44, (ushort)c.V1);
            c.V0 = c.V0 - 1;
            ram.WriteU16(c.S0 + 86, (ushort)c.V0);
            goto L_Return48;

    L_801CF7FC:
            c.V0 = ram.ReadU8(c.S0 + 159);
            // +152 is added to +12 each call before the collision check.
            c.V1 = ram.ReadU32(c.S0 + 152);
            c.V0 = c.V0 + 1;
            ram.WriteU8(c.S0 + 159, (byte)c.V0);
            c.V0 = ram.ReadU32(c.S0 + 12);
            c.S1 = ram.ReadU32(0x8006C3B8);
            c.A0 = 0x80181D54;
            c.At = 0x80070000;
            ram.WriteU32(c.At - 0x3C48, c.S0);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S0 + 12, c.V0);
            c.RA = 0x801CF834;
            UnkCollisionFunc3_no0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) goto L_RestoreEntity;
            // On a hit, calls with 1913, zeroes +8 and +12, counts +86 up, and spawns puffs when
            // +158 is below 3; the step advances either way.
            c.A0 = 1913;
            c.RA = 0x801CF848;
            Dispatcher.Call(c, m, 0x801CC658);
            c.V0 = ram.ReadU16(c.S0 + 86);
            c.V1 = ram.ReadU8(c.S0 + 158);
            ram.WriteU32(c.S0 + 8, 0);
            ram.WriteU32(c.S0 + 12, 0);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 < 3 ? 1u : 0u;
            ram.WriteU16(c.S0 + 86, (ushort)c.V0);
            if (c.V1 != 0) {
                c.V0 = ram.ReadU32(c.S0 + 124);
                c.V1 = ram.ReadU32(0x8006C3B8);
                c.V0 = ram.ReadU16(c.V0 + 44);
                c.V1 = ram.ReadU16(c.V1 + 20);
                c.V0 = c.V0 & 1;
                c.A0 = c.S0;
                c.A1 = 6;
                c.A2 = 3;
                // The last stack argument is 4 when the parity of the owner's +44 matches the
                // current entity's facing, otherwise -4, with A3 mirrored as -6 or 6.
                if (c.V1 == c.V0) {
                    c.A3 = 0xFFFFFFFA;
                    c.V0 = 16;
                    // SP+16, +20 and +24 carry the fifth to seventh arguments: 16, 0 and ±4.
                    ram.WriteU32(c.SP + 16, c.V0);
                    c.V0 = 4;
                } else {
                    c.A3 = 6;
                    c.V0 = 16;
                    ram.WriteU32(c.SP + 16, c.V0);
                    c.V0 = 0xFFFFFFFC;
                }
                ram.WriteU32(c.SP + 20, 0);
                ram.WriteU32(c.SP + 24, c.V0);
                c.RA = 0x801CF8C8;
                EntityGreyPuffSpawner_no0(c, m);
            }
            c.V0 = ram.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);

    L_RestoreEntity:
            c.At = 0x80070000;
            ram.WriteU32(c.At - 0x3C48, c.S1);
            goto L_Return48;

    L_801CF8E8:
            c.V0 = ram.ReadU8(c.S0 + 159);
            c.V0 = c.V0 + 1;
            ram.WriteU8(c.S0 + 159, (byte)c.V0);

    // These labels pop a 48-byte frame and restore RA, S1 and S0 from offsets 40, 36 and 32. They
    // assume the frame of the routine that shares this jump table, not the 168 bytes pushed at
    // entry.
    L_Return48:
            c.RA = ram.ReadU32(c.SP + 40);
            c.S1 = ram.ReadU32(c.SP + 36);
            c.S0 = ram.ReadU32(c.SP + 32);
            c.SP = c.SP + 48;
            return;

    L_801CFC74:
            c.A0 = 0x80180B24;
            c.RA = 0x801CFC84;
            InitializeEntity_no0(c, m);

    L_801CFC84:
            ram.WriteU16(c.S2 + 46, (ushort)0);
            ram.WriteU8(c.S2 + 156, (byte)0);
            ram.WriteU8(c.S2 + 158, (byte)0);
            c.RA = 0x801CFC94;
            GetSideToPlayer_no0(c, m);
            // Children sit at a 188-byte stride after S2. S1 runs at S0 + 96 of the child being
            // built, so S1-76 is +20, S1-60 is +36, S1+28 is +124, S1+61 and S1+62 are +157 and
            // +158, and S1 itself is +96.
            c.S0 = c.S2;
            c.S3 = 0;
            c.S1 = c.S2 + 96;
            c.V0 = c.V0 & 1;
            ram.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.V0 = c.S2 + 188;
            ram.WriteU32(c.S2 + 96, c.V0);
            // Four children of type 34 at S2+188 to S2+752. Each is destroyed first and gets index
            // 1 to 4 at +158, the owner at +124 and the opposite facing. Its +36 is the owner's
            // plus 8 for the first two and minus 8 for the last two, and +96 links each child to
            // the next.
            do {
                Interrupts.Poll(c, m);
                c.S1 = c.S1 + 188;
                c.S0 = c.S0 + 188;
                c.A0 = c.S0;
                c.RA = 0x801CFCC0;
                DestroyEntity_no0(c, m);
                c.A0 = 34;
                c.A1 = c.S0;
                c.RA = 0x801CFCCC;
                CreateEntityFromCurrentEntity_no0(c, m);
                c.V0 = (int)c.S3 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = ram.ReadU16(c.S2 + 36);
                    c.V0 = c.V0 + 8;
                } else {
                    c.V0 = ram.ReadU16(c.S2 + 36);
                    c.V0 = c.V0 - 8;
                }
                ram.WriteU16(c.S1 - 60, (ushort)c.V0);
                c.S3 = c.S3 + 1;
                c.V0 = c.S3;
                ram.WriteU8(c.S1 + 61, (byte)0);
                c.V1 = ram.ReadU16(c.S2 + 20);
                c.V0 = c.S0 + 188;
                ram.WriteU32(c.S1, c.V0);
                c.V0 = (int)c.S3 < 4 ? 1u : 0u;
                ram.WriteU32(c.S1 + 28, c.S2);
                ram.WriteU8(c.S1 + 62, (byte)c.S3);
                c.V1 = c.V1 ^ 1;
                ram.WriteU16(c.S1 - 76, (ushort)c.V1);
            } while (c.V0 != 0);
            c.S3 = 0;
            c.S1 = c.S0 + 96;
            // S0 is S2+752 here, so +128, +132, +136 and +140 get the children at S2+188, +376,
            // +564 and +752.
            c.V0 = c.S0 - 188;
            ram.WriteU32(c.S2 + 136, c.V0);
            c.V0 = c.S0 - 376;
            ram.WriteU32(c.S2 + 132, c.V0);
            c.V0 = c.S0 - 564;
            ram.WriteU32(c.S2 + 140, c.S0);
            ram.WriteU32(c.S2 + 128, c.V0);
            // Four children of type 35 at S2+940 to S2+1504, not destroyed first. S1+48 (+144)
            // points 752 bytes back to the matching first-group child, and S1-704 writes that
            // child's +144 back to this one, so each pair links both ways. +159 alternates the
            // facing by index.
            do {
                Interrupts.Poll(c, m);
                c.S1 = c.S1 + 188;
                c.S0 = c.S0 + 188;
                c.A0 = 35;
                c.A1 = c.S0;
                c.RA = 0x801CFD5C;
                CreateEntityFromCurrentEntity_no0(c, m);
                c.V0 = (int)c.S3 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = ram.ReadU16(c.S2 + 36);
                    c.V0 = c.V0 + 4;
                } else {
                    c.V0 = ram.ReadU16(c.S2 + 36);
                    c.V0 = c.V0 - 4;
                }
                ram.WriteU16(c.S1 - 60, (ushort)c.V0);
                c.V1 = ram.ReadU16(c.S2 + 20);
                c.V0 = c.S0 - 752;
                ram.WriteU32(c.S1 + 48, c.V0);
                c.V0 = c.S3 + 1;
                ram.WriteU8(c.S1 + 62, (byte)c.V0);
                c.V0 = c.S3 & 1;
                ram.WriteU32(c.S1 + 28, c.S2);
                c.V1 = c.V1 ^ 1;
                ram.WriteU16(c.S1 - 76, (ushort)c.V1);
                if (c.V0 != 0) {
                    c.V0 = ram.ReadU8(c.S2 + 20);
                    c.V0 = c.V0 ^ 1;
                } else {
                    c.V0 = ram.ReadU8(c.S2 + 20);
                }
                ram.WriteU8(c.S1 + 63, (byte)c.V0);
                c.S3 = c.S3 + 1;
                c.V1 = c.S0 + 188;
                c.V0 = (int)c.S3 < 4 ? 1u : 0u;
                ram.WriteU32(c.S1 - 704, c.S0);
                ram.WriteU32(c.S1, c.V1);
            } while (c.V0 != 0);
            // V1 is S2+1692, the ninth child (9 * 188); it becomes type 36 and is stored at
            // S2+160.
            c.S0 = c.V1;
            c.A0 = 36;
            c.A1 = c.S0;
            c.RA = 0x801CFDF0;
            CreateEntityFromCurrentEntity_no0(c, m);
            c.V0 = ram.ReadU16(c.S2 + 36);
            ram.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S2 + 20);
            c.S3 = 0;
            ram.WriteU32(c.S0 + 124, c.S2);
            c.V0 = c.V0 ^ 1;
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = c.S0 + 188;
            ram.WriteU32(c.S2 + 160, c.S0);
            ram.WriteU32(c.S0 + 96, c.V0);
            // 1692 further on is S2+3384. It is built as type 38 from S2, and the two +124 writes
            // link it and S2 to each other.
            c.S0 = c.S0 + 1692;
            c.A0 = c.S0;
            c.RA = 0x801CFE28;
            DestroyEntity_no0(c, m);
            c.A0 = 38;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801CFE38;
            CreateEntityFromEntity_no0(c, m);
            ram.WriteU32(c.S0 + 124, c.S2);
            ram.WriteU32(c.S2 + 124, c.S0);
            c.S0 = c.S2;
            c.T1 = 0xFFEE0000;
            c.T0 = 0x120000;
            c.A3 = 0x60000;
            c.A2 = 0x30000;
            c.A1 = 0xFFFA0000;
            c.A0 = 0xFFFD0000;
            // Word 0 of each first-group child is the owner's plus ±0x120000 (by (index + facing)
            // & 1) plus ±0x90000 (by index >> 1 against facing). For facing 0 this gives 0x90000,
            // -0x1B0000, 0x1B0000 and -0x90000.
            do {
                Interrupts.Poll(c, m);
                c.V1 = ram.ReadU32(c.S2);
                c.S0 = c.S0 + 188;
                ram.WriteU32(c.S0, c.V1);
                c.V0 = ram.ReadU16(c.S2 + 20);
                c.V0 = c.S3 + c.V0;
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 != 0 ? c.V1 + c.T1 : c.V1 + c.T0;
                ram.WriteU32(c.S0, c.V0);
                c.V1 = ram.ReadU16(c.S2 + 20);
                c.V0 = (uint)((int)c.S3 >> 1);
                if (c.V1 != c.V0) {
                    c.V0 = ram.ReadU32(c.S0);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = c.V0 + c.A2;
                } else {
                    c.V0 = ram.ReadU32(c.S0);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.A0;
                }
                ram.WriteU32(c.S0, c.V0);
                c.S3 = c.S3 + 1;
                c.V0 = (int)c.S3 < 4 ? 1u : 0u;
            } while (c.V0 != 0);
            c.S0 = c.S2;
            c.S3 = 0;
            // Each first-group child's +4 is the owner's +4 plus 0xE0000, set before UpdateFoot.
            c.S1 = 0xE0000;
            c.S0 = c.S0 + 188;
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.V0 = ram.ReadU32(c.S2 + 4);
                c.S3 = c.S3 + 1;
                c.V0 = c.V0 + c.S1;
                ram.WriteU32(c.S0 + 4, c.V0);
                c.RA = 0x801CFEF8;
                UpdateFoot(c, m);
                c.V0 = (int)c.S3 < 4 ? 1u : 0u;
                c.S0 = c.S0 + 188;
            } while (c.V0 != 0);
            func_801D0604(c, m);
            return;

    L_801CFF0C:
            c.V0 = ram.ReadU32(c.S2 + 196);
            c.V1 = ram.ReadU32(c.S2 + 200);
            ram.WriteU32(c.S2 + 8, c.V0);
            ram.WriteU32(c.S2 + 12, c.V1);
            c.RA = 0x801CFF20;
            MoveEntity_no0(c, m);
            // 232, 420, 608 and 796 are +44 of the four first-group children. Only when all four
            // are 2 or more is +12 cleared and the step advanced.
            c.V1 = ram.ReadU16(c.S2 + 232);
            c.V0 = ram.ReadU16(c.S2 + 420);
            c.A0 = ram.ReadU16(c.S2 + 608);
            c.V1 = c.V1 < 2 ? 1u : 0u;
            c.V1 = c.V1 ^ 1;
            c.V0 = c.V0 < 2 ? 1u : 0u;
            c.V0 = c.V0 ^ 1;
            c.V1 = c.V1 & c.V0;
            c.A0 = c.A0 < 2 ? 1u : 0u;
            c.A0 = c.A0 ^ 1;
            c.V0 = ram.ReadU16(c.S2 + 796);
            c.V1 = c.V1 & c.A0;
            c.V0 = c.V0 < 2 ? 1u : 0u;
            c.V0 = c.V0 ^ 1;
            c.V1 = c.V1 & c.V0;
            c.S0 = c.S2;
            if (c.V1 != 0) {
                c.V0 = ram.ReadU16(c.S2 + 44);
                ram.WriteU32(c.S2 + 12, 0);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            c.S3 = 0;
            c.S0 = c.S0 + 188;
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801CFF84;
                UpdateFoot(c, m);
                c.S3 = c.S3 + 1;
                c.V0 = (int)c.S3 < 4 ? 1u : 0u;
                c.S0 = c.S0 + 188;
            } while (c.V0 != 0);
            func_801D06B4(c, m);
            return;

    L_801CFF9C:
            c.V0 = ram.ReadU8(c.S2 + 159);
            c.V1 = 1;
            c.V0 = c.V0 + 1;
            ram.WriteU8(c.S2 + 159, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 == c.V1) {
                c.V1 = 0x7ED0;
                c.V0 = ram.ReadU8(c.S2 + 157);
                ram.WriteU32(c.S2 + 12, c.V1);
                c.V0 = c.V0 + 1;
                ram.WriteU8(c.S2 + 157, (byte)c.V0);
            } else {
                c.V1 = 0x7ED0;
                c.V0 = ram.ReadU32(c.S2 + 12);
                c.V0 = c.V0 - 2048;
                ram.WriteU32(c.S2 + 12, c.V0);
            }
            c.V1 = ram.ReadU8(c.S2 + 159);
            c.V0 = 32;
            if (c.V1 == c.V0) {
                c.V0 = ram.ReadU8(c.S2 + 157);
                // Until +157 reaches 2, the cycle only restarts.
                c.V0 = c.V0 < 2 ? 1u : 0u;
                ram.WriteU8(c.S2 + 159, (byte)0);
                if (c.V0 != 0) {
                    func_801D06B4(c, m);
                    return;
                }
                c.V0 = ram.ReadU16(c.S2 + 46);
                c.V0 = c.V0 ^ 1;
                ram.WriteU16(c.S2 + 46, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S2 + 46);
                c.V1 = 4;
                ram.WriteU32(c.S2 + 12, 0);
                ram.WriteU16(c.S2 + 44, (ushort)c.V1);
                // The shifts build 376 * substep ((((6s) << 4) - 2s) << 2), so +164 = S2 + 752 -
                // 376 * substep. Substep 0 selects the child at S2+752 and substep 1 the one at
                // S2+376.
                c.V1 = c.V0 << 1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - 752;
                c.V1 = ram.ReadU8(c.S2 + 156);
                c.V0 = c.S2 - c.V0;
                ram.WriteU32(c.S2 + 164, c.V0);
                // With +156 clear, a collider result of exactly 1 keeps step 4 and the toggled
                // substep. Otherwise the step becomes 6 and the substep is toggled back.
                if (c.V1 == 0) {
                    c.A1 = ram.ReadU16(c.S2 + 20);
                    c.A0 = 0x80181D30;
                    c.A1 = c.A1 ^ 1;
                    c.RA = 0x801D0060;
                    CheckColliderOffsets_no0(c, m);
                    c.V0 = c.V0 & 255;
                    c.V1 = 1;
                    if (c.V0 == c.V1) goto L_UpdateWalker;
                }
                c.V0 = ram.ReadU16(c.S2 + 46);
                c.V1 = 6;
                ram.WriteU16(c.S2 + 44, (ushort)c.V1);
                c.V0 = c.V0 ^ 1;
                ram.WriteU16(c.S2 + 46, (ushort)c.V0);
            }

    L_UpdateWalker:
            c.A0 = 0x80181D88;
            // +156 gathers the byte at +68 by OR, so a bit once set stays set here.
            c.V0 = ram.ReadU8(c.S2 + 156);
            c.V1 = ram.ReadU8(c.S2 + 68);
            c.A1 = c.S2;
            c.V0 = c.V0 | c.V1;
            ram.WriteU8(c.S2 + 156, (byte)c.V0);
            c.RA = 0x801D00A4;
            Dispatcher.Call(c, m, 0x801C7930);
            c.RA = 0x801D00AC;
            MoveEntity_no0(c, m);
            c.A0 = 0x80181D48;
            c.A1 = 1;
            c.RA = 0x801D00BC;
            CheckColliderOffsets_no0(c, m);
            c.V0 = c.V0 & 1;
            // Bit 0 of the second collider check decrements +6.
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S2 + 6);
                c.V0 = c.V0 - 1;
                ram.WriteU16(c.S2 + 6, (ushort)c.V0);
            }
            func_801D06B4(c, m);
            return;

    L_801D00DC:
            c.S0 = ram.ReadU32(c.S2 + 164);
            c.A0 = c.S0;
            c.RA = 0x801D00E8;
            UpdateFoot(c, m);
            // The foot 188 bytes before is also updated once this foot's +159 reaches 13.
            c.V0 = ram.ReadU8(c.S0 + 159);
            c.V0 = c.V0 < 13 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.S0 - 188;
                c.RA = 0x801D0104;
                UpdateFoot(c, m);
            }
            c.V1 = ram.ReadU16(c.S0 + 44);
            c.V0 = 5;
            // Both this foot and the one before (S0-144 is +44 of S0-188) must be at step 5. Then
            // both are set to 2, the pointer at 0x8003C7C0 is called with 1, and the owner moves
            // to step 3, or to 6 if +156 is set.
            if (c.V1 == c.V0) {
                c.V0 = ram.ReadU16(c.S0 - 144);
                if (c.V0 == c.V1) {
                    c.V0 = 2;
                    ram.WriteU16(c.S0 + 44, (ushort)c.V0);
                    ram.WriteU16(c.S0 - 144, (ushort)c.V0);
                    c.V0 = ram.ReadU32(0x8003C7C0);
                    c.A0 = 1;
                    c.RA = 0x801D0140;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = ram.ReadU8(c.S2 + 156);
                    c.V0 = 3;
                    ram.WriteU16(c.S2 + 44, (ushort)c.V0);
                    if (c.V1 != 0) {
                        c.V0 = 6;
                        ram.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                } else {
                    c.V0 = 2;
                }
            }
            c.V1 = ram.ReadU16(c.S2 + 46);
            // The shifts compute 188 * substep ((((3s) << 4) - s) << 2), so the word read is
            // offset 8 of the entity 188 * substep bytes before the foot in S0.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 - c.V0;
            c.V0 = ram.ReadU32(c.V0 + 8);
            // The arithmetic shift keeps the sign, so -3 halves to -2.
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU32(c.S2 + 8, c.V0);
            c.V0 = ram.ReadU8(c.S0 + 159);
            // +12 gets a quarter of the foot's +12 until the foot's +159 reaches 24, then 0.
            c.V0 = c.V0 < 24 ? 1u : 0u;
            if (c.V0 == 0) {
                ram.WriteU32(c.S2 + 12, 0);
            } else {
                c.V0 = ram.ReadU32(c.S0 + 12);
                c.V0 = (uint)((int)c.V0 >> 2);
                ram.WriteU32(c.S2 + 12, c.V0);
            }
            c.A0 = 0x80181D88;
            c.V0 = ram.ReadU8(c.S2 + 156);
            c.V1 = ram.ReadU8(c.S2 + 68);
            c.A1 = c.S2;
            c.V0 = c.V0 | c.V1;
            ram.WriteU8(c.S2 + 156, (byte)c.V0);
            c.RA = 0x801D0480;
            Dispatcher.Call(c, m, 0x801C7930);
            c.RA = 0x801D0488;
            MoveEntity_no0(c, m);
            func_801D06B4(c, m);
        }
#endif
    }
}
