/*
 * Runs one step of a state machine for the object addressed by A0. The object's word at offset 0
 * points to a data block that holds a state byte at +36 and an index byte at +40. The state picks
 * one of five handlers through a jump table read from memory. Two handlers are setup paths: they
 * write constant bytes and halfwords into the object and seed the values at data +12 and +16,
 * either from a table or from Random_bo0. One handler obtains up to three further objects through
 * BO0_FindFirstUnkPrim2 and BO0_UnkPolyFunc2, and another adds 8192 to data+16 each call and
 * halves and negates it when the indirect call at 0x80040000-14404 reports bit 0. Most paths end
 * with BO0_UnkPrimHelper on the object, while the three-object path ends with func_801CD654
 * instead.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_bo0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AB9EC_bo0(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Reserves a 104-byte frame. RA and S0–S5 go to offsets 72–96 and are restored at the
            // end, and SP+16 upward is scratch space passed to the indirect call as its output
            // buffer (A2).
            c.SP = c.SP - 104;
            mem.WriteU32(c.SP + 76, c.S1);
            // S1 holds the object pointer for the whole function, and every handler reaches the
            // data block through the word at S1+0.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 96, c.RA);
            mem.WriteU32(c.SP + 92, c.S5);
            mem.WriteU32(c.SP + 88, c.S4);
            mem.WriteU32(c.SP + 84, c.S3);
            mem.WriteU32(c.SP + 80, c.S2);
            mem.WriteU32(c.SP + 72, c.S0);
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = mem.ReadU8(c.V0 + 36);
            // States 0–4 index the jump table; a state of 5 or more skips every handler and goes
            // straight to BO0_UnkPrimHelper.
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                // Each table entry is a 4-byte code address at 0x801A92B8 + state*4, so state 3
                // reads the word at 0x801A92C4.
                c.V0 = mem.ReadU32(c.At - 27976);
                switch (c.V0) {
                    case 0x801ABA44: goto L_801AB530;
                    case 0x801ABB80: goto L_801AB66C;
                    case 0x801ABCE0: goto L_801AB400;
                    case 0x801ABD84: goto L_801AB6D0;
                    case 0x801ABE58: goto L_801AB79C;
                    // Any address not matched here is handed to the Dispatcher, and the function
                    // returns right after that call.
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }
                L_801AB530:
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 15;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.V0 = 51;
                mem.WriteU16(c.S1 + 14, (ushort)c.V0);
                // Bit 0 of the index byte at data+40 picks the pair order for +36/+12 and +48/+24.
                // Bit 0 clear writes 168 to the first pair and 184 to the second; bit 0 set writes
                // 184 then 168.
                c.V0 = mem.ReadU8(c.V1 + 40);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 184;
                } else {
                    c.V0 = 184;
                    mem.WriteU8(c.S1 + 36, (byte)c.V0);
                    mem.WriteU8(c.S1 + 12, (byte)c.V0);
                    c.V0 = 168;
                    goto L_801AB554;
                }
                c.V0 = 168;
                mem.WriteU8(c.S1 + 36, (byte)c.V0);
                mem.WriteU8(c.S1 + 12, (byte)c.V0);
                c.V0 = 184;
                L_801AB554:
                mem.WriteU8(c.S1 + 48, (byte)c.V0);
                mem.WriteU8(c.S1 + 24, (byte)c.V0);
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.V0 + 40);
                // Bit 1 does the same for +25/+13 and +49/+37 with 200 and 216. (index & 3) < 2
                // means bit 1 is clear, which gives 200 first and 216 second.
                c.V0 = c.V0 & 3;
                c.V0 = (c.V0 < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 200;
                } else {
                    c.V0 = 200;
                    mem.WriteU8(c.S1 + 25, (byte)c.V0);
                    mem.WriteU8(c.S1 + 13, (byte)c.V0);
                    c.V0 = 216;
                    goto L_801AB584;
                }
                c.V0 = 216;
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                mem.WriteU8(c.S1 + 13, (byte)c.V0);
                c.V0 = 200;
                L_801AB584:
                mem.WriteU8(c.S1 + 49, (byte)c.V0);
                mem.WriteU8(c.S1 + 37, (byte)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 104;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                c.V0 = 2;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.V1 + 40);
                // Index*8 selects an 8-byte pair in the table at 0x80180A48. The first word goes
                // to data+12 and the second to data+16, so index 2 reads 0x80180A58 and
                // 0x80180A5C.
                c.V0 = c.V0 << 3;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 2632);
                mem.WriteU32(c.V1 + 12, c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.V1 + 40);
                c.V0 = c.V0 << 3;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 2636);
                mem.WriteU32(c.V1 + 16, c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 16;
                // Both halfwords +28 and +30 start at 16, and the state byte becomes 1.
                mem.WriteU16(c.V1 + 30, (ushort)c.V0);
                mem.WriteU16(c.V1 + 28, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 1;
                mem.WriteU8(c.V1 + 36, (byte)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.V1 + 40);
                // Unsigned subtraction lets one compare cover indices 8–11: index 5 wraps to a
                // huge value and fails, while index 9 gives 1 and passes. Those indices shrink
                // +28/+30 to 8 and move to state 4; other indices keep 16 and state 1.
                c.V0 = c.V0 - 8;
                c.V0 = (c.V0 < 4) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 8;
                    goto L_801AB7B0;
                }
                c.V0 = 8;
                // Shared tail with the random setups: V0 holds the size and V1 the data pointer,
                // both written to +30 and +28 before the state becomes 4.
                L_801AB5EC:
                Interrupts.Poll(c, m);
                mem.WriteU16(c.V1 + 30, (ushort)c.V0);
                mem.WriteU16(c.V1 + 28, (ushort)c.V0);
                goto L_801AB6E4;
                L_801AB66C:
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU32(c.V0 + 16);
                // Adds 2048 to data+16 each call, plus another 4096 when the index is 12 or more,
                // for 6144 in all.
                c.V1 = c.V1 + 2048;
                mem.WriteU32(c.V0 + 16, c.V1);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.V1 + 40);
                c.V0 = (c.V0 < 12) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A2 = c.SP + 16;
                } else {
                    c.A2 = c.SP + 16;
                    c.V0 = mem.ReadU32(c.V1 + 16);
                    c.V0 = c.V0 + 4096;
                    mem.WriteU32(c.V1 + 16, c.V0);
                }
                c.A0 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.A0 + 40);
                c.V1 = mem.ReadU16(c.A0 + 26);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                // data+26 grows by a per-index halfword read from 0x80180AC8 + index*2, wrapping
                // at 16 bits.
                c.V0 = mem.ReadU16(c.At + 2760);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.A0 + 26, (ushort)c.V1);
                c.V0 = mem.ReadU32(c.S1);
                c.A3 = 0;
                c.S4 = mem.ReadU16(c.V0 + 10);
                c.S5 = mem.ReadU16(c.V0 + 20);
                // Sets up the indirect call: A0 is +20 sign-extended, A1 is (+10 + 4)
                // sign-extended to 16 bits, A2 is the buffer at SP+16 and A3 is zero. The target
                // address is read from 0x80040000-14404 on each call.
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.S0 = c.S4 + 4;
                c.A1 = c.S0 << 16;
                c.A1 = (uint)((int)(c.A1) >> 16);
                c.RA = 0x801ABC1C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                // Bit 0 of the first output word gates the loop below; when it is clear, only
                // BO0_UnkPrimHelper runs.
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.S3 = 0;
                    goto L_801AB7B0;
                }
                c.S3 = 0;
                c.V0 = mem.ReadU16(c.SP + 40);
                c.S2 = c.S5;
                // S4 becomes the halfword at SP+40 plus the +10 value plus 4, and each object
                // obtained in the loop gets S4-8 at its +10.
                c.S4 = c.V0 + c.S0;
                L701:
                Interrupts.Poll(c, m);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                c.A0 = mem.ReadU32(c.V0 + 124);
                c.A1 = 2;
                c.RA = 0x801ABC54;
                // Loops exactly three times (S3 = 0, 1, 2). An iteration where
                // BO0_FindFirstUnkPrim2 returns zero writes nothing but still counts.
                BO0_FindFirstUnkPrim2(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801ABC68;
                    BO0_UnkPolyFunc2(c, m);
                    c.V1 = mem.ReadU32(c.S0);
                    c.V0 = 2;
                    mem.WriteU8(c.V1 + 36, (byte)c.V0);
                    c.V1 = mem.ReadU32(c.S0);
                    c.V0 = c.S4 - 8;
                    mem.WriteU16(c.V1 + 10, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU8(c.V0 + 40);
                    c.V0 = (c.V0 < 12) ? 1u : 0u;
                    // Below index 12, the three objects get +20 values of S5, S5+4 and S5+8 (for
                    // example 100, 104, 108) and state 2. From index 12 upward, all three share S5
                    // and get state 3.
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU32(c.S0);
                        mem.WriteU16(c.V0 + 20, (ushort)c.S2);
                    } else {
                        c.V0 = mem.ReadU32(c.S0);
                        mem.WriteU16(c.V0 + 20, (ushort)c.S5);
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = 3;
                        mem.WriteU8(c.V1 + 36, (byte)c.V0);
                    }
                }
                c.S3 = c.S3 + 1;
                c.V0 = ((int)c.S3 < 3) ? 1u : 0u;
                if (c.V0 == 0) goto L703;
                c.S2 = c.S2 + 4;
                goto L701;
                L703:
                c.S2 = c.S2 + 4;
                c.A0 = c.S1;
                c.RA = 0x801ABCD8;
                // Jumps past BO0_UnkPrimHelper straight to the register restore.
                func_801CD654(c, m);
                goto L_801AB7C4;
                L_801AB400:
                c.V0 = 15;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.V0 = 51;
                mem.WriteU16(c.S1 + 14, (ushort)c.V0);
                c.V0 = 184;
                mem.WriteU8(c.S1 + 36, (byte)c.V0);
                mem.WriteU8(c.S1 + 12, (byte)c.V0);
                c.V0 = 200;
                mem.WriteU8(c.S1 + 48, (byte)c.V0);
                mem.WriteU8(c.S1 + 24, (byte)c.V0);
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                mem.WriteU8(c.S1 + 13, (byte)c.V0);
                c.V0 = 216;
                mem.WriteU8(c.S1 + 49, (byte)c.V0);
                mem.WriteU8(c.S1 + 37, (byte)c.V0);
                c.V0 = 106;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                c.V0 = 2;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.RA = 0x801ABD30;
                Random_bo0(c, m);
                // Computes data+12 = -(r & 7) * 5 * 2048, so r & 7 = 3 gives -15 << 11 = -30720;
                // the full range is 0 to -71680.
                c.V0 = c.V0 & 7;
                c.V0 = 0 - c.V0;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = c.V1 << 11;
                mem.WriteU32(c.V0 + 12, c.V1);
                c.RA = 0x801ABD50;
                Random_bo0(c, m);
                // V1 is 0xFFFE8000, which is -98304, so data+16 = -98304 - (r & 7) * 8192, ranging
                // from -98304 down to -155648.
                c.V1 = 0xFFFE0000;
                c.V1 = c.V1 | 0x8000;
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 13;
                c.A0 = mem.ReadU32(c.S1);
                c.V1 = c.V1 - c.V0;
                mem.WriteU32(c.A0 + 16, c.V1);
                c.RA = 0x801ABD70;
                Random_bo0(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 1;
                c.V1 = mem.ReadU32(c.S1);
                // The size is ((r & 3) << 1) | 8, one of 8, 10, 12 or 14, and is written to
                // +30/+28 at L_801AB5EC.
                c.V0 = c.V0 | 8;
                goto L_801AB5EC;
                L_801AB6D0:
                c.V0 = 15;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.V0 = 51;
                mem.WriteU16(c.S1 + 14, (ushort)c.V0);
                c.V0 = 184;
                mem.WriteU8(c.S1 + 36, (byte)c.V0);
                mem.WriteU8(c.S1 + 12, (byte)c.V0);
                c.V0 = 200;
                mem.WriteU8(c.S1 + 48, (byte)c.V0);
                mem.WriteU8(c.S1 + 24, (byte)c.V0);
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                mem.WriteU8(c.S1 + 13, (byte)c.V0);
                c.V0 = 216;
                mem.WriteU8(c.S1 + 49, (byte)c.V0);
                mem.WriteU8(c.S1 + 37, (byte)c.V0);
                c.V0 = 106;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                c.V0 = 2;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.RA = 0x801ABDD4;
                Random_bo0(c, m);
                c.V0 = c.V0 & 7;
                // Computes data+12 = 0xE000 - (r & 7) * 16384, ranging from 57344 down to -57344;
                // r & 7 = 5 gives -24576.
                c.V0 = c.V0 << 14;
                c.V1 = 0xE000;
                c.A0 = mem.ReadU32(c.S1);
                c.V1 = c.V1 - c.V0;
                mem.WriteU32(c.A0 + 12, c.V1);
                c.RA = 0x801ABDF0;
                Random_bo0(c, m);
                c.V1 = 0xFFFE0000;
                c.V1 = c.V1 | 0x8000;
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 13;
                c.A0 = mem.ReadU32(c.S1);
                c.V1 = c.V1 - c.V0;
                mem.WriteU32(c.A0 + 16, c.V1);
                c.RA = 0x801ABE10;
                Random_bo0(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 1;
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 | 8;
                mem.WriteU16(c.V1 + 30, (ushort)c.V0);
                mem.WriteU16(c.V1 + 28, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU32(c.V1 + 12);
                // The sign of data+12 picks the index byte: a positive value stores 16, while zero
                // or negative stores 17.
                if ((int)c.V0 > 0) {
                    c.V0 = 16;
                } else {
                    c.V0 = 16;
                    c.V0 = 17;
                }
                mem.WriteU8(c.V1 + 40, (byte)c.V0);
                L_801AB6E4:
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 4;
                mem.WriteU8(c.V1 + 36, (byte)c.V0);
                goto L_801AB7B0;
                L_801AB79C:
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU32(c.V1 + 16);
                // Adds 8192 to data+16 on every call in this state.
                c.V0 = c.V0 + 8192;
                mem.WriteU32(c.V1 + 16, c.V0);
                c.A0 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.A0 + 40);
                // Index 0 lowers data+26 by 64; any other index adds its table halfword, as in the
                // L_801AB66C path.
                if (c.V0 == 0) {
                    c.V0 = c.V0 << 1;
                } else {
                    c.V0 = c.V0 << 1;
                    c.V1 = mem.ReadU16(c.A0 + 26);
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 2760);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.A0 + 26, (ushort)c.V1);
                    goto L_801AB7AC;
                }
                c.V0 = mem.ReadU16(c.A0 + 26);
                c.V0 = c.V0 - 64;
                mem.WriteU16(c.A0 + 26, (ushort)c.V0);
                L_801AB7AC:
                c.A2 = c.SP + 16;
                c.V1 = mem.ReadU32(c.S1);
                c.A3 = 0;
                c.S4 = mem.ReadU16(c.V1 + 10);
                c.S5 = mem.ReadU16(c.V1 + 20);
                c.V0 = mem.ReadU16(c.V1 + 28);
                c.A0 = (uint)(short)mem.ReadU16(c.V1 + 20);
                // A1 = +10 + (short)(+28) / 2, rounded toward zero by adding the sign bit, so +28
                // = -5 gives -2. The sum is kept in S4 for the object built below.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)(int)c.V0 >> 31;
                c.A1 = c.A1 + c.V0;
                c.A1 = (uint)((int)(c.A1) >> 1);
                c.A1 = c.S4 + c.A1;
                c.S4 = c.A1;
                c.A1 = c.A1 << 16;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)(c.A1) >> 16);
                c.RA = 0x801ABF08;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                // When bit 0 is set, the halfword at SP+40 is added to +10, and data+16 becomes
                // -(data+16)/2 truncated; for example, 40000 becomes -20000.
                if (c.V0 != 0) {
                    c.A0 = mem.ReadU32(c.S1);
                    c.V1 = mem.ReadU16(c.SP + 40);
                    c.V0 = mem.ReadU16(c.A0 + 10);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU32(c.A0 + 16);
                    c.V0 = 0 - c.V0;
                    c.V1 = (uint)(int)c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)(c.V0) >> 1);
                    mem.WriteU32(c.A0 + 16, c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU32(c.V0 + 16);
                    // A result below -16383 leaves things as they are, so -20000 carries on. A
                    // value of 20000 becomes -10000, passes this test and leads to 0x801BFD64 and
                    // func_801CD654.
                    c.V0 = ((int)c.V0 < (-16000 - 383)) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 10152;
                        c.A1 = c.A0 + 6016;
                        c.RA = 0x801ABF84;
                        // Called with A0 = 0x80080000-10152 and A1 = A0+6016. A non-zero result S0
                        // is passed with A0 = 6 to 0x801BE754 and then gets S5 at +2, S4 at +6 and
                        // 16 at +48.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BFD64);
                        c.S0 = c.V0;
                        if (c.S0 == 0) {
                            c.A0 = 6;
                        } else {
                            c.A0 = 6;
                            c.A1 = c.S0;
                            c.RA = 0x801ABF98;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE754);
                            c.V0 = 16;
                            mem.WriteU16(c.S0 + 2, (ushort)c.S5);
                            mem.WriteU16(c.S0 + 6, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        }
                        c.A0 = c.S1;
                        c.RA = 0x801ABFB0;
                        // After func_801CD654, this path still falls through to BO0_UnkPrimHelper,
                        // unlike the L_801AB66C path.
                        func_801CD654(c, m);
                    }
                }
            }
            L_801AB7B0:
            c.A0 = c.S1;
            c.RA = 0x801ABFB8;
            BO0_UnkPrimHelper(c, m);
            L_801AB7C4:
            c.RA = mem.ReadU32(c.SP + 96);
            c.S5 = mem.ReadU32(c.SP + 92);
            c.S4 = mem.ReadU32(c.SP + 88);
            c.S3 = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 104;
        }
    }
}
