/*
 * Runs one update of a water-drop entity held in S1, which keeps a list of particle primitives.
 * State 0 at +44 obtains a primitive index and starts a countdown of 47 at +124, then gives every
 * linked primitive except the last a randomised position, speed and lifetime; the last primitive
 * is cleared. State 1 counts down and destroys the entity when the countdown reaches zero.
 * Otherwise it moves each particle by adding +28 into the 32-bit value at +20 and accelerates it
 * until the speed passes 32768, after which the particle fades.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWaterDrop_nz1(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 48;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 40, c.RA);
            mem.WriteU32(c.SP + 36, c.S5);
            mem.WriteU32(c.SP + 32, c.S4);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 16, c.S0);
            // The halfwords at +2 and +6 are captured before the dispatch and serve as centres for
            // the random spread.
            c.S5 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.S4 = mem.ReadU16(c.S1 + 6);
            if (c.V1 == 0) { c.V0 = 1; goto L0; }
            c.V0 = 1;
            if (c.V1 == c.V0) goto L11;
            goto L5;

        L0:
            c.A0 = 2149056512; // Lui
            c.A0 = c.A0 + 2940; // Addiu
            c.RA = 2149292116; // Jal
            InitializeEntity_nz1(c, m);
            c.A0 = 17;
            c.V0 = 2147745792; // Lui
            // The function pointer is read from a fixed address and called with A0=17 and A1=33. A
            // sign-extended result of -1 destroys the entity at once.
            c.V0 = mem.ReadU32(c.V0 - 14368);
            c.A1 = 33;
            c.RA = 2149292140; // Jal
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) { c.V0 = c.A0 << 1; goto L1; }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936; // Lui
            c.V1 = c.V1 + 28652; // Addiu
            c.S0 = c.V0 + c.V1;
            c.S2 = 255;
            c.S3 = 2;
            c.V0 = 47;
            mem.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            mem.WriteU32(c.S1 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 115;
        // Every visited primitive gets 115 at +50 and the entity's +36 plus 2 at +38. A primitive
        // whose link is zero is not randomised; it is cleared at L3 instead.
        L2:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V0 + 2;
            if (c.V1 == 0) { mem.WriteU16(c.S0 + 38, (ushort)c.V0); goto L3; }
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)0);
            mem.WriteU16(c.S0 + 16, (ushort)0);
            c.RA = 2149292264; // Jal
            // The speed at +28 is rand*8 plus the entity word at +12. The +22 value is +6 plus
            // 0..15, and the +18 value is +2 plus 0..31 minus 16, a spread of -16..+15.
            SoTN_main.rand(c, m);
            c.V1 = mem.ReadU32(c.S1 + 12);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 28, c.V0);
            c.RA = 2149292284; // Jal
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 15;
            c.V0 = c.S4 + c.V0;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.RA = 2149292300; // Jal
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.V0 = c.S5 + c.V0;
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.S0 + 18, (ushort)c.V0);
            c.RA = 2149292320; // Jal
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 15;
            c.V1 = mem.ReadU16(c.S0 + 18);
            c.A0 = mem.ReadU16(c.S0 + 22);
            c.V0 = c.V0 + 32;
            // The per-primitive countdown at +36 is 32..47, and the colour bytes start at 255.
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            mem.WriteU8(c.S0 + 4, (byte)c.S2);
            mem.WriteU8(c.S0 + 5, (byte)c.S2);
            mem.WriteU8(c.S0 + 6, (byte)c.S2);
            mem.WriteU8(c.S0 + 12, (byte)c.S3);
            mem.WriteU8(c.S0 + 13, (byte)c.S3);
            mem.WriteU16(c.S0 + 8, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10, (ushort)c.A0);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = 115;
            goto L2;
        L11:
            c.V0 = mem.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) { c.A1 = 32768; goto L4; }
            c.A1 = 32768;
        L1:
            c.A0 = c.S1;
            c.RA = 2149292416; // Jal
            DestroyEntity_nz1(c, m);
            goto L5;
        L3:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S0 + 50);
            mem.WriteU8(c.S0 + 12, (byte)0);
            mem.WriteU16(c.S0 + 8, (ushort)0);
            mem.WriteU16(c.S0 + 10, (ushort)0);
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L5;
        L4:
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936; // Lui
            c.V0 = c.V0 + 28652; // Addiu
            c.S0 = c.V1 + c.V0;
        L6:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 == 0) goto L3;
            // Positions +8/+10 are copied to +18/+22 first. Bit 3 of +50 is set on the call where
            // the +36 countdown wraps to zero.
            c.V0 = mem.ReadU16(c.S0 + 8);
            c.V1 = mem.ReadU16(c.S0 + 36);
            c.A0 = mem.ReadU16(c.S0 + 10);
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.S0 + 36, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            mem.WriteU16(c.S0 + 18, (ushort)c.V0);
            if (c.V1 != 0) goto L7;
            mem.WriteU16(c.S0 + 22, (ushort)c.A0);
            c.V0 = mem.ReadU16(c.S0 + 50);
            c.V0 = c.V0 | 8;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L8;
        L7:
            mem.WriteU16(c.S0 + 22, (ushort)c.A0);
        L8:
            c.V0 = mem.ReadU32(c.S0 + 20);
            c.V1 = mem.ReadU32(c.S0 + 28);
            c.A0 = mem.ReadU32(c.S0 + 28);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 20, c.V0);
            // The comparison uses +28 as it was before the add. Starting from 0, the speed goes
            // 14336, 28672, 43008, and fading begins on the next call.
            c.V0 = (uint)(((int)c.A1 < (int)c.A0) ? 1 : 0);
            if (c.V0 == 0) { c.V0 = c.A0 + 14336; goto L9; }
            c.V0 = c.A0 + 14336;
            c.V0 = mem.ReadU8(c.S0 + 4);
            c.V1 = mem.ReadU8(c.S0 + 6);
            // Adding 252 as a byte lowers each colour channel by 4, wrapping below zero.
            c.V0 = c.V0 + 252;
            mem.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 5);
            c.V1 = c.V1 + 252;
            mem.WriteU8(c.S0 + 6, (byte)c.V1);
            c.V0 = c.V0 + 252;
            mem.WriteU8(c.S0 + 5, (byte)c.V0);
            goto L10;
        L9:
            mem.WriteU32(c.S0 + 28, c.V0);
        L10:
            c.V0 = mem.ReadU16(c.S0 + 18);
            c.V1 = mem.ReadU16(c.S0 + 22);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);
            goto L6;
        L5:
            c.RA = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }
}
