/*
 * Runs one update of a small drop entity whose address arrives in A0 and stays in S1, choosing a
 * path by the halfword at +44. Value 0 runs setup: it obtains a primitive index, stores it at
 * +100, jitters the position and fills every linked primitive, then loads two words from a table.
 * Value 1 moves the entity and adds +124 to +12. All non-destroyed paths end in a shared tail that
 * copies the position into the head primitive and fades it, destroying the entity once its byte at
 * +6 drops below 8.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySmallWaterDrop_nz1(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 56;
            mem.WriteU32(c.SP + 28, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 52, c.RA);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 44, c.S5);
            mem.WriteU32(c.SP + 40, c.S4);
            mem.WriteU32(c.SP + 36, c.S3);
            mem.WriteU32(c.SP + 32, c.S2);
            mem.WriteU32(c.SP + 24, c.S0);
            // The halfword at +48 is split: the high byte (S5, copied to S6) chooses direction and
            // sign, and the low byte (S4) indexes the table read in the setup path.
            c.S4 = mem.ReadU16(c.S1 + 48);
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.S5 = c.S4 & 65280;
            c.S4 = c.S4 & 255;
            if (c.V1 == 0) { c.S6 = c.S5; goto L0; }
            c.S6 = c.S5;
            c.V0 = 1;
            if (c.V1 == c.V0) goto L9;
            goto L6;
        L0:
            c.A0 = 2149056512; // Lui
            c.A0 = c.A0 + 2940; // Addiu
            c.RA = 2149291524; // Jal
            InitializeEntity_nz1(c, m);
            c.A0 = 1;
            c.V0 = 2147745792; // Lui
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149291548; // Jal
            // The function pointer is read from a fixed address and called with A0=1 and A1=1. Its
            // low 16 bits are sign-extended, so a result of -1 sends the entity straight to
            // destruction.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) { c.V0 = c.A0 << 1; goto L7; }
            // The shifts and adds compute index*52: 2x+x=3x, shifted gives 12x, +x gives 13x,
            // shifted gives 52x. For example, index 3 gives an address 156 bytes past the base.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936; // Lui
            c.V1 = c.V1 + 28652; // Addiu
            c.S0 = c.V0 + c.V1;
            c.S2 = mem.ReadU16(c.S1 + 2);
            c.S3 = mem.ReadU16(c.S1 + 6);
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            // The index is kept at +100 so that each later call can rebuild the same primitive
            // address in the shared tail. Bit 0x800000 is also set in the word at +52.
            mem.WriteU32(c.S1 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52, c.V0);
            c.RA = 2149291628; // Jal
            Dispatcher.Call(c, m, 2149238496);
            // Only the low two bits of each call's result are used, giving a 0..3 offset. The
            // halfword at +6 is lowered by this offset.
            c.V0 = c.V0 & 3;
            c.S3 = c.S3 - c.V0;
            c.V0 = c.S5 << 16;
            // After shifting left by 16 the value is positive only for a high byte of 0x01..0x7F;
            // those values push +2 up, and zero or bit-15 values push it down.
            if ((int)c.V0 <= 0) goto L2;
            c.RA = 2149291656; // Jal
            Dispatcher.Call(c, m, 2149238496);
            c.V0 = c.V0 & 3;
            c.S2 = c.S2 + c.V0;
            goto L3;
        L2:
            c.RA = 2149291676; // Jal
            Dispatcher.Call(c, m, 2149238496);
            c.V0 = c.V0 & 3;
            c.S2 = c.S2 - c.V0;
        L3:
            mem.WriteU16(c.S1 + 2, (ushort)c.S2);
            if (c.S0 == 0) { mem.WriteU16(c.S1 + 6, (ushort)c.S3); goto L1; }
            mem.WriteU16(c.S1 + 6, (ushort)c.S3);
            c.A0 = 2;
            c.V1 = 96;
            c.A2 = 128;
            c.A1 = 51;
        // This loop walks the primitives linked through their first word until a zero link. It
        // gives each one the jittered position, bytes 96/96/128 at +4..+6, 2 at +12/+13, 51 at
        // +50, and the entity's +36 plus 2 at +38.
        L4:
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S0 + 12, (byte)c.A0);
            mem.WriteU8(c.S0 + 13, (byte)c.A0);
            mem.WriteU16(c.S0 + 8, (ushort)c.S2);
            mem.WriteU16(c.S0 + 10, (ushort)c.S3);
            mem.WriteU8(c.S0 + 4, (byte)c.V1);
            mem.WriteU8(c.S0 + 5, (byte)c.V1);
            mem.WriteU8(c.S0 + 6, (byte)c.A2);
            c.V0 = mem.ReadU16(c.S1 + 36);
            mem.WriteU16(c.S0 + 50, (ushort)c.A1);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0);
            if (c.S0 != 0) goto L4;
        L1:
            c.A1 = c.S4 << 3;
            c.At = 2149056512; // Lui
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU32(c.At + 7888);
            c.A0 = 2149056512; // Lui
            c.A0 = c.A0 + 7888; // Addiu
            c.V0 = c.S6 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The sign-extended high part is shifted left 4 and added. For example, a parameter of
            // 0x0100 gives 256, which negates the table word and then adds 4096.
            if ((int)c.V0 <= 0) goto L5;
            c.V1 = (uint)(0 - c.V1);
        L5:
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = c.A0 + c.A1;
            c.V1 = mem.ReadU32(c.V0 + 4);
            c.V0 = 16384;
            // The value 16384 at +124 is the step added to +12 on each move call.
            mem.WriteU32(c.S1 + 124, c.V0);
            mem.WriteU32(c.S1 + 12, c.V1);
            goto L6;
        L9:
            c.A0 = c.S1;
            c.RA = 2149291860; // Jal
            MoveEntity_nz1(c, m);
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = mem.ReadU32(c.S1 + 124);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 12, c.V0);
        L6:
            c.S2 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.S3 = mem.ReadU16(c.S1 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936; // Lui
            c.V1 = c.V1 + 28652; // Addiu
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.S0 + 6);
            mem.WriteU16(c.S0 + 8, (ushort)c.S2);
            // Byte +6 starts at 128 and falls by 8 per call, while +5 and +4 fall by 6 from 96.
            // Once +6 is below 8, the entity is destroyed instead of faded.
            c.V0 = (uint)((c.V0 < 8u) ? 1 : 0);
            if (c.V0 != 0) { mem.WriteU16(c.S0 + 10, (ushort)c.S3); goto L7; }
            mem.WriteU16(c.S0 + 10, (ushort)c.S3);
            c.V1 = mem.ReadU8(c.S0 + 5);
            c.V0 = mem.ReadU8(c.S0 + 6);
            c.V1 = c.V1 - 6;
            c.V0 = c.V0 + 248;
            mem.WriteU8(c.S0 + 6, (byte)c.V0);
            mem.WriteU8(c.S0 + 5, (byte)c.V1);
            mem.WriteU8(c.S0 + 4, (byte)c.V1);
            goto L8;
        L7:
            c.A0 = c.S1;
            c.RA = 2149291984; // Jal
            DestroyEntity_nz1(c, m);
        L8:
            c.RA = mem.ReadU32(c.SP + 52);
            c.S6 = mem.ReadU32(c.SP + 48);
            c.S5 = mem.ReadU32(c.SP + 44);
            c.S4 = mem.ReadU32(c.SP + 40);
            c.S3 = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
        }
}
