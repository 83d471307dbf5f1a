/*
 * Runs one update of a bridge-like entity whose pointer arrives in A0: a step counter at entity+44
 * picks between setup, waiting, and a swinging phase, and every path except a failed setup ends by
 * redrawing. Setup calls InitializeEntity_no3, gets a list index through a function pointer, and
 * fills fixed per-node fields of a linked list of 52-byte nodes from tables. The swing phase grows
 * the angle at entity+30 and derives a value from rsin/rcos and two globals that drives a
 * sub-state at entity+46. Drawing rotates table points with
 * RotMatrixZ/SetRotMatrix/ApplyRotMatrix, using a fixed work area as input vector, output vector
 * and matrix, and writes screen coordinates into each node.
 */
using System;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no3
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityCastleBridge(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // All reads and writes go through the PSMemory view; the IMemory passed on is the same
        // object.
        var memory = (ZalriVel.Runtime.Memory.PSMemory) m;
        // Opens a 64-byte frame and saves RA and S0–S7, restored at the end, so the caller sees
        // them unchanged. S6 keeps the entity pointer until the drawing pass reuses it.
        c.SP = c.SP - 64;
        memory.WriteU32(c.SP + 48, c.S6);
        c.S6 = c.A0;
        memory.WriteU32(c.SP + 52, c.S7);
        c.S7 = 2147942400;
        c.S7 = c.S7 + 12420;
        memory.WriteU32(c.SP + 56, c.RA);
        memory.WriteU32(c.SP + 44, c.S5);
        memory.WriteU32(c.SP + 40, c.S4);
        memory.WriteU32(c.SP + 36, c.S3);
        memory.WriteU32(c.SP + 32, c.S2);
        memory.WriteU32(c.SP + 28, c.S1);
        memory.WriteU32(c.SP + 24, c.S0);
        // The halfword at entity+44 is the step: 0 runs setup, 1 waits, 2 swings. Negative values
        // or values above 2 only draw.
        c.S1 = memory.ReadU16(c.S6 + 44);
        c.S2 = 1;
        if (c.S1 == c.S2)
        {
            c.V0 = (uint) ((int) c.S1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint) ((int) c.S1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                // Step 0 goes to setup. Any negative step goes straight to drawing.
                if (c.S1 == 0)
                {
                    c.S3 = 528482304;
                    goto L_0;
                }

                c.S3 = 528482304;
                goto L_6;
            }

            // Step 2 goes to the swing logic. Steps of 3 or more only draw.
            c.V0 = 2;
            if (c.S1 == c.V0)
            {
                c.S3 = 528482304;
                goto L_1;
            }

            c.S3 = 528482304;
            goto L_6;

            L_0:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2768;
            c.RA = 2149308316;
            InitializeEntity_no3(c, m);
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 24;
            c.RA = 2149308340;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and used as an index into the node array.
            c.V0 = c.V0 << 16;
            c.S4 = (uint) ((int) c.V0 >> 16);
            if (c.S4 != 0)
            {
                c.V0 = c.S4 << 1;
            }
            else
            {
                c.V0 = c.S4 << 1;
                c.A0 = c.S6;
                c.RA = 2149308364;
                // If the call gives index 0, the entity is destroyed and the method returns
                // without drawing.
                DestroyEntity_no3(c, m);
                goto L_9;
            }

            // Node address = base + index*52, built as ((3i<<2)+i)<<2. For example, index 5 gives
            // 260 bytes past the base.
            c.V0 = c.V0 + c.S4;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S4;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            // The index is kept at entity+100 so every later drawing pass can find the same first
            // node.
            memory.WriteU32(c.S6 + 100, c.S4);
            c.S4 = 0u;
            c.V0 = memory.ReadU32(c.S6 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 | c.V1;
            if (c.S1 == 0u)
            {
                // Sets bit 0x800000 in the entity word at +52 on both branches.
                memory.WriteU32(c.S6 + 52, c.V0);
            }
            else
            {
                memory.WriteU32(c.S6 + 52, c.V0);
                c.T0 = 2149056512;
                c.T0 = c.T0 + 6464;
                c.A3 = 102;
                c.A2 = 2;
                c.A1 = 2149056512;
                c.A1 = c.A1 + 6560;
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6488;
                // Walks the node list through the next pointer at offset 0 until it reaches null.
                // For each node it copies four texture-like bytes into paired offsets (12/36,
                // 24/48, 13/25, 37/49) and writes halfwords at 14, 26, 38 and 50.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // A signed halfword from the table at A0 selects where the four bytes are read
                    // in the table at T0. A0 advances 2 bytes per node.
                    c.V0 = (uint) (short) memory.ReadU16(c.A0);
                    c.V0 = c.V0 + c.T0;
                    c.V1 = memory.ReadU8(c.V0);
                    c.V0 = c.V0 + 1;
                    memory.WriteU8(c.S1 + 36, (byte)c.V1);
                    memory.WriteU8(c.S1 + 12, (byte)c.V1);
                    c.V1 = memory.ReadU8(c.V0);
                    c.V0 = c.V0 + 1;
                    memory.WriteU8(c.S1 + 48, (byte)c.V1);
                    memory.WriteU8(c.S1 + 24, (byte)c.V1);
                    c.V1 = memory.ReadU8(c.V0);
                    memory.WriteU8(c.S1 + 25, (byte)c.V1);
                    memory.WriteU8(c.S1 + 13, (byte)c.V1);
                    c.V0 = memory.ReadU8(c.V0 + 1);
                    memory.WriteU8(c.S1 + 49, (byte)c.V0);
                    memory.WriteU8(c.S1 + 37, (byte)c.V0);
                    c.At = 2149056512;
                    c.At = c.At + c.S4;
                    // The byte for offset 26 comes from a table indexed by the node count in S4.
                    // The halfword for 38 comes from the A1 table, which steps 2 bytes per node.
                    c.V0 = memory.ReadU8(c.At + 6536);
                    c.A0 = c.A0 + 2;
                    memory.WriteU16(c.S1 + 14, (ushort)c.A3);
                    memory.WriteU16(c.S1 + 26, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.A1);
                    c.S4 = c.S4 + 1;
                    memory.WriteU16(c.S1 + 50, (ushort)c.A2);
                    memory.WriteU16(c.S1 + 38, (ushort)c.V0);
                    c.S1 = memory.ReadU32(c.S1);
                    if (c.S1 == 0u)
                    {
                        break;
                    }

                    c.A1 = c.A1 + 2;
                }

                c.A1 = c.A1 + 2;
            }

            // Sets the angle at entity+30 to 0 before the first swing, then draws in this same
            // call.
            memory.WriteU16(c.S6 + 30, (ushort)0);
            goto L_5;
        }

        // Step 1 waits until the signed global halfword at +12430 reaches 3905. Until then it only
        // draws.
        c.V0 = 2147942400;
        c.V0 = (uint) (short) memory.ReadU16(c.V0 + 12430);
        c.V0 = (uint) ((int) c.V0 < 3905 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S3 = 528482304;
            goto L_6;
        }

        c.S3 = 528482304;
        // Moves to step 2 and calls the function pointer at -14372 with A0=1957. The same pointer
        // is called later with 1611.
        c.V0 = memory.ReadU16(c.S6 + 44);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S6 + 44, (ushort)c.V0);
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32(c.V0 - 14372);
        c.A0 = 1957;
        c.RA = 2149308660;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.S3 = 528482304;
        goto L_6;

        L_1:
        c.V0 = (uint) (short) memory.ReadU16(c.S6 + 30);
        c.V1 = c.V0;
        c.V0 = (uint) ((int) c.V0 < 1024 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 + 4;
        }
        else
        {
            c.V0 = c.V1 + 4;
            memory.WriteU16(c.S6 + 30, (ushort)c.V0);
        }

        // rsin and rcos of the angle are taken in turn. The sine is held in S0 across the rcos
        // call, and the cosine comes back in V0.
        c.A0 = (uint) (short) memory.ReadU16(c.S6 + 30);
        c.RA = 2149308708;
        SoTN_main.rsin(c, m);
        c.A0 = (uint) (short) memory.ReadU16(c.S6 + 30);
        c.S0 = c.V0;
        c.RA = 2149308720;
        SoTN_main.rcos(c, m);
        c.A1 = c.V0;
        // Sine is sign-extended, and the first term is (3*sin)>>10 with an arithmetic shift.
        c.S0 = c.S0 << 16;
        c.S0 = (uint) ((int) c.S0 >> 16);
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V1 = 2147942400;
        c.V1 = memory.ReadU16(c.V1 + 13274);
        c.A0 = 2147942400;
        c.A0 = memory.ReadU16(c.A0 + 12430);
        c.V0 = (uint) ((int) c.V0 >> 10);
        // Subtracts the sum of two global halfwords less 4563 from that term. The difference d is
        // sign-extended to 16 bits.
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 - 4563;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = (uint) ((int) c.V0 >> 16);
        // If d is negative, nothing else changes this call and the method goes to drawing.
        if ((int) c.V1 < 0)
        {
            c.V0 = c.A1 << 16;
        }
        else
        {
            c.V0 = c.A1 << 16;
            c.A0 = (uint) ((int) c.V0 >> 16);
            if (c.A0 == 0)
            {
                // With a zero cosine the product is formed but not used, and control goes to
                // drawing.
                long product = (long)(int)c.V1 * (long)(int)c.S0; c.LO = (uint)product; c.HI = (uint)(product >> 32);
            }
            else
            {
                // Computes d*sin in HI:LO, then divides the low word by the cosine. The quotient
                // goes to LO and the remainder to HI.
                long product = (long)(int)c.V1 * (long)(int)c.S0; c.LO = (uint)product; c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                if (c.A0 != 0u)
                {
                    // For the one case that overflows, 0x80000000 divided by -1, the result is
                    // fixed at 0x80000000 and no .NET exception is thrown. Bios.Break is then
                    // reached for a zero or overflowing divisor.
                    if (c.V0 == 0x80000000 && c.A0 == 0xFFFFFFFF)
                    {
                        c.LO = 0x80000000; c.HI = 0u;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.A0); c.HI = (uint)((int)c.V0 % (int)c.A0);
                    }
                }

                if (c.A0 == 0u)
                {
                    Bios.Break(c, m);
                }

                c.At = 0xFFFFFFFF;
                if (c.A0 != c.At)
                {
                    c.At = 0x80000000;
                }
                else
                {
                    c.At = 0x80000000;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }

                // A1 = 172 - quotient - ((3*cos)>>10). Example: sin 1024, cos 4096, global sum
                // 4560 gives d = 3 + 3 = 6, quotient 6144/4096 = 1, and A1 = 172 - 1 - 12 = 159.
                c.V0 = c.LO;
                c.V1 = 172;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint) ((int) c.V0 >> 10);
                c.A1 = c.V1 - c.V0;
                // Unsigned test of (A1-1)&0xFFFF < 159 accepts only A1 from 1 to 159. 159 passes,
                // while 0 wraps to 65535 and fails, as does 160. Out-of-range values skip the
                // sub-state and only draw.
                c.V0 = c.A1 - 1;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint) (c.V0 < 159 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S3 = 528482304;
                    goto L_6;
                }

                c.S3 = 528482304;
                // The sub-state at entity+46 is compared with S2, which still holds 1.
                c.V1 = memory.ReadU16(c.S6 + 46);
                if (c.V1 == c.S2)
                {
                    c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.S2 = 528482304;
                            goto L_2;
                        }

                        c.S2 = 528482304;
                        goto L_7;
                    }

                    // S1 still holds the step value 2 here, so this tests for sub-state 2.
                    if (c.V1 == c.S1)
                    {
                        c.S3 = 528482304;
                        goto L_4;
                    }

                    c.S3 = 528482304;
                    goto L_6;

                    L_2:
                    c.V0 = 2147942400;
                    c.V0 = memory.ReadU32(c.V0 + 13284);
                    if ((int) c.V0 >= 0)
                    {
                        c.S3 = 528482304;
                        goto L_6;
                    }

                    c.S3 = 528482304;
                    goto L_3;
                }

                c.V0 = 2147942400;
                // Sub-state 1 needs that word non-negative and A1 below the signed global halfword
                // at +13278 plus 30. Otherwise it only draws.
                c.V0 = memory.ReadU32(c.V0 + 13284);
                if ((int) c.V0 < 0)
                {
                    c.V1 = c.A1 << 16;
                    goto L_5;
                }

                c.V1 = c.A1 << 16;
                c.V0 = 2147942400;
                c.V0 = (uint) (short) memory.ReadU16(c.V0 + 13278);
                c.V1 = (uint) ((int) c.V1 >> 16);
                c.V0 = c.V0 + 30;
                c.V1 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
                if (c.V1 == 0)
                {
                    c.V0 = c.A1 - 30;
                    goto L_5;
                }

                // When A1 drops below the limit, A1-30 is written to +13278, which lowers it. For
                // example, a stored 100 and A1 125 store 95. The store happens before the pointer
                // call with 1611.
                c.V0 = c.A1 - 30;
                c.V1 = 2147745792;
                c.V1 = memory.ReadU32(c.V1 - 14372);
                c.At = 2147942400;
                memory.WriteU16(c.At + 13278, (ushort)c.V0);
                c.A0 = 1611;
                c.RA = 2149309056;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                c.V1 = 2147942400;
                c.V1 = c.V1 + 12064;
                // Sets bits 0x41 in the global word at +12064, then advances the sub-state to 2.
                c.V0 = memory.ReadU32(c.V1);
                c.V0 = c.V0 | 65;
                memory.WriteU32(c.V1, c.V0);

                L_3:
                c.V0 = memory.ReadU16(c.S6 + 46);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S6 + 46, (ushort)c.V0);
                goto L_5;

                L_4:
                c.V0 = 2147942400;
                c.V0 = c.V0 + 12064;
                c.V1 = memory.ReadU32(c.V0);
                c.A0 = c.A1 - 30;
                c.At = 2147942400;
                memory.WriteU16(c.At + 13278, (ushort)c.A0);
                c.V1 = c.V1 | 65;
                memory.WriteU32(c.V0, c.V1);
            }
        }

        L_5:
        c.S3 = 528482304;
        L_6:
        c.S2 = 528482304;
        L_7:
        c.S2 = c.S2 | 8;
        c.A1 = 528482304;
        c.A1 = c.A1 | 32;
        c.S0 = 2149056512;
        c.S0 = c.S0 + 6152;
        // The matrix starts with 4096 on the diagonal and 0 elsewhere, so RotMatrixZ applies only
        // the entity angle to it.
        c.V0 = 4096;
        c.At = 528482304;
        memory.WriteU16(c.At + 48, (ushort)c.V0);
        c.At = 528482304;
        memory.WriteU16(c.At + 40, (ushort)c.V0);
        c.At = 528482304;
        memory.WriteU16(c.At + 32, (ushort)c.V0);
        c.At = 528482304;
        memory.WriteU16(c.At + 46, (ushort)0);
        c.At = 528482304;
        memory.WriteU16(c.At + 44, (ushort)0);
        c.At = 528482304;
        memory.WriteU16(c.At + 42, (ushort)0);
        c.At = 528482304;
        memory.WriteU16(c.At + 38, (ushort)0);
        c.At = 528482304;
        memory.WriteU16(c.At + 36, (ushort)0);
        c.At = 528482304;
        memory.WriteU16(c.At + 34, (ushort)0);
        c.A0 = (uint) (short) memory.ReadU16(c.S6 + 30);
        c.S4 = 0u;
        c.RA = 2149309248;
        // The matrix pointer comes back in V0, is kept in S5, and is installed with SetRotMatrix
        // for the ApplyRotMatrix calls below.
        SoTN_main.RotMatrixZ(c, m);
        c.S5 = c.V0;
        c.A0 = c.S5;
        c.RA = 2149309260;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = 4563;
        c.At = 528482304;
        // The input vector's third component is always 0. Only its first two halfwords are loaded
        // per point.
        memory.WriteU16(c.At + 4, (ushort)0);
        // S6 is overwritten with the screen x origin 4563 minus a halfword at S7+10. The node
        // index at entity+100 is read just before, since the entity pointer is lost here.
        c.V0 = memory.ReadU16(c.S7 + 10);
        c.V1 = memory.ReadU32(c.S6 + 100);
        c.S6 = c.A0 - c.V0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        // The first pass covers exactly 11 nodes from the first node. S0 walks a table of point
        // pairs, each point taking 4 bytes.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Only nodes 0 and 1 rotate their own first and third points, at offsets 8 and 32.
            // Screen x = origin + rotated x, and screen y = rotated second component + 168.
            c.V0 = (uint) ((int) c.S4 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S3;
            }
            else
            {
                c.A0 = c.S3;
                c.V0 = memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                memory.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.A1 = c.S2;
                memory.WriteU16(c.S3 + 2, (ushort)c.V0);
                c.RA = 2149309356;
                SoTN_main.ApplyRotMatrix(c, m);
                c.V0 = memory.ReadU16(c.S2);
                c.S0 = c.S0 + 2;
                c.V0 = c.S6 + c.V0;
                memory.WriteU16(c.S1 + 8, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S2 + 4);
                c.A0 = c.S3;
                c.V0 = c.V0 + 168;
                memory.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                memory.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.A1 = c.S2;
                memory.WriteU16(c.S3 + 2, (ushort)c.V0);
                c.RA = 2149309416;
                SoTN_main.ApplyRotMatrix(c, m);
                c.V0 = memory.ReadU16(c.S2);
                c.V0 = c.S6 + c.V0;
                memory.WriteU16(c.S1 + 32, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S2 + 4);
                c.S0 = c.S0 + 2;
                c.V0 = c.V0 + 168;
                memory.WriteU16(c.S1 + 34, (ushort)c.V0);
                goto L_8;
            }

            // From node 2 on, the first and third points are copied from the work area, where the
            // previous node left its second and fourth points. This makes adjacent nodes share an
            // edge and uses no table entries.
            c.V0 = 528482304;
            c.V0 = memory.ReadU16(c.V0 + 24);
            c.V1 = 528482304;
            c.V1 = memory.ReadU16(c.V1 + 26);
            c.A0 = 528482304;
            c.A0 = memory.ReadU16(c.A0 + 28);
            c.A1 = 528482304;
            c.A1 = memory.ReadU16(c.A1 + 30);
            memory.WriteU16(c.S1 + 8, (ushort)c.V0);
            memory.WriteU16(c.S1 + 10, (ushort)c.V1);
            memory.WriteU16(c.S1 + 32, (ushort)c.A0);
            memory.WriteU16(c.S1 + 34, (ushort)c.A1);

            L_8:
            c.V0 = memory.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.A0 = c.S3;
            memory.WriteU16(c.S3, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0);
            c.A1 = c.S2;
            memory.WriteU16(c.S3 + 2, (ushort)c.V0);
            c.RA = 2149309532;
            SoTN_main.ApplyRotMatrix(c, m);
            c.V0 = memory.ReadU16(c.S2);
            c.S0 = c.S0 + 2;
            c.V0 = c.S6 + c.V0;
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V1 = memory.ReadU16(c.S2 + 4);
            c.A0 = c.S3;
            c.At = 528482304;
            memory.WriteU16(c.At + 24, (ushort)c.V0);
            c.V1 = c.V1 + 168;
            c.At = 528482304;
            memory.WriteU16(c.At + 26, (ushort)c.V1);
            memory.WriteU16(c.S1 + 22, (ushort)c.V1);
            c.V0 = memory.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            memory.WriteU16(c.S3, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0);
            c.A1 = c.S2;
            memory.WriteU16(c.S3 + 2, (ushort)c.V0);
            c.RA = 2149309608;
            SoTN_main.ApplyRotMatrix(c, m);
            c.V1 = memory.ReadU16(c.S2);
            c.S4 = c.S4 + 1;
            c.V1 = c.S6 + c.V1;
            memory.WriteU16(c.S1 + 44, (ushort)c.V1);
            c.V0 = memory.ReadU16(c.S2 + 4);
            c.At = 528482304;
            memory.WriteU16(c.At + 28, (ushort)c.V1);
            c.V0 = c.V0 + 168;
            memory.WriteU16(c.S1 + 46, (ushort)c.V0);
            c.At = 528482304;
            memory.WriteU16(c.At + 30, (ushort)c.V0);
            // The loop stops after S4 reaches 11. S1 has already moved to the 12th node, where the
            // second pass starts.
            c.V0 = (uint) ((int) c.S4 < 11 ? 1 : 0);
            c.S1 = memory.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                break;
            }

            c.S0 = c.S0 + 2;
        }

        c.S0 = c.S0 + 2;
        c.A0 = c.S3;
        c.A1 = c.S2;
        c.V0 = 4096;
        // Resets the matrix memory to the 4096 diagonal so the next RotMatrixZ starts from no
        // rotation.
        memory.WriteU16(c.S5 + 16, (ushort)c.V0);
        memory.WriteU16(c.S5 + 8, (ushort)c.V0);
        memory.WriteU16(c.S5, (ushort)c.V0);
        // Rotates the point (-328, -18) to find a pivot. S6 becomes the pivot's screen x and S4
        // the pivot's screen y (rotated y + 168).
        c.V0 = 4294966968;
        memory.WriteU16(c.S5 + 14, (ushort)0);
        memory.WriteU16(c.S5 + 12, (ushort)0);
        memory.WriteU16(c.S5 + 10, (ushort)0);
        memory.WriteU16(c.S5 + 6, (ushort)0);
        memory.WriteU16(c.S5 + 4, (ushort)0);
        memory.WriteU16(c.S5 + 2, (ushort)0);
        memory.WriteU16(c.S3, (ushort)c.V0);
        c.V0 = 4294967278;
        memory.WriteU16(c.S3 + 2, (ushort)c.V0);
        c.RA = 2149309736;
        SoTN_main.ApplyRotMatrix(c, m);
        c.S0 = 2149056512;
        c.S0 = c.S0 + 6256;
        // ratan2 gets -352 minus the rotated y and 128 minus the rotated x. Its angle builds a
        // second rotation for the remaining nodes.
        c.A0 = 4294966944;
        c.V0 = memory.ReadU16(c.S2);
        c.A1 = 128;
        c.V0 = c.S6 + c.V0;
        c.S6 = c.V0;
        c.V0 = memory.ReadU32(c.S2 + 4);
        c.V1 = memory.ReadU16(c.S2 + 4);
        c.A0 = c.A0 - c.V0;
        c.V0 = memory.ReadU32(c.S2);
        c.S4 = c.V1 + 168;
        c.A1 = c.A1 - c.V0;
        c.RA = 2149309792;
        SoTN_main.ratan2(c, m);
        c.A0 = c.V0;
        c.A1 = c.S5;
        c.RA = 2149309804;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.V0;
        c.RA = 2149309812;
        SoTN_main.SetRotMatrix(c, m);
        // If the first pass ended at null, nothing else is drawn.
        if (c.S1 != 0u)
        {
            // Each remaining node gets all four points rotated from a second table at +6256,
            // placed around the pivot, and is written to offsets 8/10, 20/22, 32/34 and 44/46
            // until the next pointer is null.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                c.A0 = c.S3;
                memory.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.A1 = c.S2;
                memory.WriteU16(c.S3 + 2, (ushort)c.V0);
                c.RA = 2149309852;
                SoTN_main.ApplyRotMatrix(c, m);
                c.V0 = memory.ReadU16(c.S2);
                c.S0 = c.S0 + 2;
                c.V0 = c.S6 + c.V0;
                memory.WriteU16(c.S1 + 8, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S2 + 4);
                c.A0 = c.S3;
                c.V0 = c.S4 + c.V0;
                memory.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                memory.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.A1 = c.S2;
                memory.WriteU16(c.S3 + 2, (ushort)c.V0);
                c.RA = 2149309912;
                SoTN_main.ApplyRotMatrix(c, m);
                c.V0 = memory.ReadU16(c.S2);
                c.S0 = c.S0 + 2;
                c.V0 = c.S6 + c.V0;
                memory.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S2 + 4);
                c.A0 = c.S3;
                c.V0 = c.S4 + c.V0;
                memory.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                memory.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.A1 = c.S2;
                memory.WriteU16(c.S3 + 2, (ushort)c.V0);
                c.RA = 2149309972;
                SoTN_main.ApplyRotMatrix(c, m);
                c.V0 = memory.ReadU16(c.S2);
                c.S0 = c.S0 + 2;
                c.V0 = c.S6 + c.V0;
                memory.WriteU16(c.S1 + 32, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S2 + 4);
                c.A0 = c.S3;
                c.V0 = c.S4 + c.V0;
                memory.WriteU16(c.S1 + 34, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                memory.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0);
                c.A1 = c.S2;
                memory.WriteU16(c.S3 + 2, (ushort)c.V0);
                c.RA = 2149310032;
                SoTN_main.ApplyRotMatrix(c, m);
                c.V0 = memory.ReadU16(c.S2);
                c.V0 = c.S6 + c.V0;
                memory.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S2 + 4);
                c.V0 = c.S4 + c.V0;
                memory.WriteU16(c.S1 + 46, (ushort)c.V0);
                c.S1 = memory.ReadU32(c.S1);
                if (c.S1 == 0)
                {
                    break;
                }

                c.S0 = c.S0 + 2;
            }

            c.S0 = c.S0 + 2;
        }

        L_9:
        c.RA = memory.ReadU32(c.SP + 56);
        c.S7 = memory.ReadU32(c.SP + 52);
        c.S6 = memory.ReadU32(c.SP + 48);
        c.S5 = memory.ReadU32(c.SP + 44);
        c.S4 = memory.ReadU32(c.SP + 40);
        c.S3 = memory.ReadU32(c.SP + 36);
        c.S2 = memory.ReadU32(c.SP + 32);
        c.S1 = memory.ReadU32(c.SP + 28);
        c.S0 = memory.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
        return;
    }
}
