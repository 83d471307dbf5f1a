/*
 * Two routines are kept here. The first is a per-frame update for an entity that starts a
 * fireball: on its first call it sets the fireball's angle and speed and turns them into a
 * velocity pair, it slows that velocity later, and then it animates the entity, destroying it when
 * the animation ends. The second draws a textured quad by dividing it recursively. It builds a 3x3
 * grid of vertices and UVs, projects each quarter with RotTransPers4, and either divides that
 * quarter again or copies the finished primitive into the next output primitive of a linked list.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using Context = ZalriVel.Runtime.Context.CpuContext;

namespace Recompiled
{
    //
    // Static Recompiled Code
    //
    public static partial class SoTN_rdai
    {
        /// <summary>
        /// Takes the entity pointer in A0 and keeps it in S1 for the whole call, because the
        /// routines it calls may overwrite the argument registers. S0, S1 and RA are saved in a
        /// 32-byte frame and restored at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_EntityBigRedFireball(Context c, IMemory m)
        {
            var a = (PSMemory)m;

            // Works like a signed 32x32 multiply: the 64-bit product is split into the LO and HI
            // registers.
            void Multiply(uint x, uint y)
            {
                long product = (long)(int)x * (int)y;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }

            c.SP -= 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            // A zero halfword at +44 selects the one-time setup branch.
            c.V0 = a.ReadU16(c.S1 + 44);
            if (c.V0 == 0)
            {
                // first frame: set up the entity
                c.A0 = 0x80180800;
                c.RA = 0x801BCA8C;
                RDAI_InitializeEntity(c, m);
                c.V1 = a.ReadU8(c.S1 + 24);
                c.V0 = 2;
                a.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 0x81B6;
                a.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 112;
                a.WriteU8(c.S1 + 108, (byte)c.V0);
                c.V0 = 192;
                a.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S1 + 25);
                c.V1 |= 48;
                a.WriteU8(c.S1 + 24, (byte)c.V1);
                c.V1 = a.ReadU8(c.S1 + 132);
                c.V0 |= 12;
                a.WriteU8(c.S1 + 25, (byte)c.V0);

                // The parameter byte at +132 picks how the angle at +128 is adjusted before speed
                // and direction are derived.
                if (c.V1 == 1)
                {
                    c.V0 = a.ReadU8(c.S1 + 133);
                    if (c.V0 >= 4)
                    {
                        c.V1 = a.ReadU16(c.S1 + 128);
                        // The byte at +133 becomes V0+253 after truncation to a byte, so it drops
                        // by 3 (5 becomes 2). The guard of at least 4 keeps it at 1 or above. The
                        // angle drops by 2048, half of the 12-bit range that the later mask wraps
                        // it to.
                        c.V0 += 253;
                        c.V1 -= 2048;
                        a.WriteU8(c.S1 + 133, (byte)c.V0);
                        a.WriteU16(c.S1 + 128, (ushort)c.V1);
                    }
                }
                else if (c.V1 == 2)
                {
                    c.V0 = a.ReadU8(c.S1 + 133);
                    // Adds the byte at +133 times 192 to the angle, so a value of 2 adds 384.
                    c.V1 = (c.V0 << 1) + c.V0;
                    c.V0 = a.ReadU16(c.S1 + 128);
                    c.V1 <<= 6;
                    c.V0 += c.V1;
                    a.WriteU16(c.S1 + 128, (ushort)c.V0);
                }

                // speed from the parameter byte, angle wrapped to 12 bits
                c.V0 = a.ReadU8(c.S1 + 133);
                // Speed is the byte at +133 times 320, divided by 24. Taking HI of the product
                // with 0x2AAAAAAB divides by about 6, the shift by 2 divides by 4 more, and
                // subtracting the sign word truncates toward zero. For example, 3 gives 960, and
                // HI 160 shifted right by 2 gives 40.
                c.A0 = 0x2AAAAAAB;
                c.V1 = ((c.V0 << 2) + c.V0) << 6;
                Multiply(c.V1, c.A0);
                c.V0 = a.ReadU16(c.S1 + 128) & 0xFFFu;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
                // The wrapped angle is sign-extended as the rsin argument and also copied into the
                // halfword at +30.
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
                c.V1 = (uint)((int)c.V1 >> 31);
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.S0 = (uint)((int)c.HI >> 2) - c.V1;

                c.RA = 0x801BCB78;
                SoTN_main.rsin(c, m);
                // The word at +8 becomes speed times the sine result. The word at +12 then becomes
                // the negated product of speed and the cosine result.
                Multiply(c.S0, c.V0);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
                c.V0 = c.LO;
                a.WriteU32(c.S1 + 8, c.V0);

                c.RA = 0x801BCB8C;
                SoTN_main.rcos(c, m);
                Multiply(c.S0, c.V0);
                c.V0 = 0u - c.LO;
                a.WriteU32(c.S1 + 12, c.V0);
            }

            // after the first frames, slow down to three quarters
            c.V0 = a.ReadU16(c.S1 + 80);
            // This runs on every call while the halfword at +80 is at least 13, so both velocity
            // words keep shrinking to three quarters each time. Adding 3 to a negative value makes
            // the shift truncate toward zero: 40 becomes 30, and -5 becomes -3.
            if (c.V0 >= 13)
            {
                c.V1 = a.ReadU32(c.S1 + 8);
                if ((int)c.V1 < 0)
                {
                    c.V1 += 3;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = (c.V1 << 1) + c.V1;
                c.A0 = a.ReadU32(c.S1 + 12);
                a.WriteU32(c.S1 + 8, c.V0);
                if ((int)c.A0 < 0)
                {
                    c.A0 += 3;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = (c.V1 << 1) + c.V1;
                a.WriteU32(c.S1 + 12, c.V0);
            }

            c.RA = 0x801BCBF8;
            // Calls a routine by its address through the dispatcher. The entity pointer stays in
            // S1 across the call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7DF8);
            c.A0 = 0x801815F4;
            c.A1 = c.S1;
            c.RA = 0x801BCC08;
            RDAI_AnimateEntity(c, m);
            // A zero result from RDAI_AnimateEntity removes the entity.
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x801BCC18;
                DestroyEntity_rdai(c, m);
            }

            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Takes the four corner vertices in A0 to A3, each 8 bytes holding three shorts. Stack
        /// arguments give a template primitive, a depth, the first output primitive and a work
        /// buffer. Returns in V0 the next unused output primitive, or 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_UnkRecursivePrimFunc1(Context c, IMemory m)
        {
            var a = (PSMemory)m;

            // Copies 8 bytes using left/right word pairs so the addresses need not be aligned.
            // This overwrites V0 and V1.
            void CopyVertex(uint src, uint dst)
            {
                c.V0 = a.ReadWordLeft(c.V0, src + 3);
                c.V0 = a.ReadWordRight(c.V0, src);
                c.V1 = a.ReadWordLeft(c.V1, src + 7);
                c.V1 = a.ReadWordRight(c.V1, src + 4);
                a.WriteWordLeft(dst + 3, c.V0);
                a.WriteWordRight(dst, c.V0);
                a.WriteWordLeft(dst + 7, c.V1);
                a.WriteWordRight(dst + 4, c.V1);
            }

            // Rounded average of each of the three shorts: 3 and 6 give 5, and -3 and -6 give -4.
            void MidVertex(uint first, uint second, uint result)
            {
                for (uint i = 0; i < 6; i += 2)
                {
                    int sum = (short)a.ReadU16(c.S5 + first + i) + (short)a.ReadU16(c.S5 + second + i) + 1;
                    a.WriteU16(c.S5 + result + i, (ushort)(sum >> 1));
                }
            }

            void CopyUv(uint src, uint dst)
            {
                byte u = a.ReadU8(src);
                byte v = a.ReadU8(src + 1);
                a.WriteU8(dst, u);
                a.WriteU8(dst + 1, v);
            }

            // Averages one byte, so U and V are handled by separate calls.
            void MidUv(uint first, uint second, uint result)
            {
                int sum = a.ReadU8(c.S6 + first) + a.ReadU8(c.S6 + second) + 1;
                a.WriteU8(c.S6 + result, (byte)(sum >> 1));
            }

            // Copies the 52-byte primitive, polling interrupts after every 16 bytes.
            void CopyPrim(uint src, uint dst)
            {
                for (uint offset = 0; offset < 48; offset += 16)
                {
                    Interrupts.Poll(c, m);
                    for (uint word = 0; word < 16; word += 4)
                    {
                        a.WriteU32(dst + offset + word, a.ReadU32(src + offset + word));
                    }
                }
                a.WriteU32(dst + 48, a.ReadU32(src + 48));
            }

            c.SP -= 128;
            c.T0 = c.A0;
            // These are the caller's stack arguments at +144 (template), +148 (depth), +152
            // (output primitive) and +156 (work buffer).
            c.T3 = a.ReadU32(c.SP + 152);
            c.T4 = a.ReadU32(c.SP + 156);
            c.T5 = a.ReadU32(c.SP + 144);
            c.T1 = c.A1;
            a.WriteU32(c.SP + 124, c.RA);
            a.WriteU32(c.SP + 120, c.FP);
            a.WriteU32(c.SP + 116, c.S7);
            a.WriteU32(c.SP + 112, c.S6);
            a.WriteU32(c.SP + 108, c.S5);
            a.WriteU32(c.SP + 104, c.S4);
            a.WriteU32(c.SP + 100, c.S3);
            a.WriteU32(c.SP + 96, c.S2);
            a.WriteU32(c.SP + 92, c.S1);
            a.WriteU32(c.SP + 88, c.S0);

            // With no output primitive the routine draws nothing and returns 0.
            if (c.T3 == 0)
            {
                c.V0 = 0;
            }
            else
            {
                // The buffer is split into a 52-byte scratch primitive, a 72-byte vertex grid
                // (nine entries of 8 bytes) and a UV grid. What remains is handed to the recursive
                // call, so each level uses 144 bytes.
                c.T2 = c.T4;
                c.T4 += 52;
                c.S5 = c.T4;
                c.T4 += 72;

                // 3x3 vertex grid: corners first, then the midpoints
                CopyVertex(c.T0, c.S5);
                CopyVertex(c.T1, c.S5 + 16);
                CopyVertex(c.A2, c.S5 + 48);
                CopyVertex(c.A3, c.S5 + 64);

                c.S6 = c.T4;
                c.T4 += 20;
                c.A3 = c.T2;
                c.A2 = c.T5;

                // The edge midpoints are computed first, then the center from the left and right
                // midpoints.
                MidVertex(0, 16, 8);
                MidVertex(48, 64, 56);
                MidVertex(0, 48, 24);
                MidVertex(16, 64, 40);
                MidVertex(24, 40, 32);

                // 3x3 texture coordinate grid
                CopyUv(c.T5 + 12, c.S6);
                CopyUv(c.T5 + 24, c.S6 + 4);
                CopyUv(c.T5 + 36, c.S6 + 12);
                CopyUv(c.T5 + 48, c.S6 + 16);

                MidUv(0, 4, 2);
                MidUv(1, 5, 3);
                MidUv(12, 16, 14);
                MidUv(13, 17, 15);
                MidUv(0, 12, 6);
                MidUv(1, 13, 7);
                MidUv(4, 16, 10);
                MidUv(5, 17, 11);
                MidUv(6, 10, 8);
                MidUv(7, 11, 9);

                // The template is copied into the scratch primitive, so fields this routine never
                // writes come from the template.
                CopyPrim(c.A2, c.A3);

                // Each 8-byte table entry lists four grid indices for one quarter. SP+48 counts
                // the quarters done.
                c.S4 = 0x80181764;
                a.WriteU32(c.SP + 48, 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = (uint)(short)a.ReadU16(c.S4);
                    c.S1 = (uint)(short)a.ReadU16(c.S4 + 2);
                    c.S2 = (uint)(short)a.ReadU16(c.S4 + 4);
                    c.S3 = (uint)(short)a.ReadU16(c.S4 + 6);
                    c.S4 += 8;

                    // Stack arguments for RotTransPers4: the screen coordinates go into the
                    // scratch primitive at +8, +20, +32 and +44, plus two locals. T2, T3 and T4
                    // are spilled to SP+72..80 so they survive the call.
                    a.WriteU32(c.SP + 16, c.T2 + 8);
                    a.WriteU32(c.SP + 20, c.T2 + 20);
                    a.WriteU32(c.SP + 24, c.T2 + 32);
                    a.WriteU32(c.SP + 28, c.T2 + 44);
                    a.WriteU32(c.SP + 32, c.SP + 40);
                    a.WriteU32(c.SP + 36, c.SP + 44);
                    a.WriteU32(c.SP + 72, c.T2);
                    a.WriteU32(c.SP + 76, c.T3);
                    a.WriteU32(c.SP + 80, c.T4);

                    // A grid index times 8 gives the vertex address, and further down, times 2
                    // gives the UV address.
                    c.T1 = c.S5 + (c.S0 << 3);
                    c.A0 = c.T1;
                    c.T0 = c.S5 + (c.S1 << 3);
                    c.A1 = c.T0;
                    c.FP = c.S5 + (c.S2 << 3);
                    c.A2 = c.FP;
                    c.S7 = c.S5 + (c.S3 << 3);
                    c.A3 = c.S7;
                    a.WriteU32(c.SP + 64, c.T0);
                    a.WriteU32(c.SP + 68, c.T1);
                    c.RA = 0x801BD094;
                    SoTN_main.RotTransPers4(c, m);

                    c.S0 = (c.S0 << 1) + c.S6;
                    c.S1 = (c.S1 << 1) + c.S6;
                    c.S2 = (c.S2 << 1) + c.S6;
                    c.S3 = (c.S3 << 1) + c.S6;
                    c.T2 = a.ReadU32(c.SP + 72);
                    CopyUv(c.S0, c.T2 + 12);
                    CopyUv(c.S1, c.T2 + 24);
                    CopyUv(c.S2, c.T2 + 36);
                    CopyUv(c.S3, c.T2 + 48);

                    // The RotTransPers4 result is kept in V1 for the emit test.
                    c.V1 = c.V0;
                    c.T0 = a.ReadU32(c.SP + 64);
                    c.T1 = a.ReadU32(c.SP + 68);
                    c.T3 = a.ReadU32(c.SP + 76);
                    c.T6 = a.ReadU32(c.SP + 148);
                    c.T4 = a.ReadU32(c.SP + 80);
                    c.A0 = c.T1;

                    // The child gets the scratch primitive, now holding this quarter's UVs, as its
                    // template. It also gets depth-1, the current output primitive and the buffer
                    // past this level's area. Its return value becomes the next output primitive.
                    if (c.T6 != 1)
                    {
                        // split this quarter again
                        c.A1 = c.T0;
                        c.A2 = c.FP;
                        c.A3 = c.S7;
                        a.WriteU32(c.SP + 16, c.T2);
                        a.WriteU32(c.SP + 20, c.T6 - 1);
                        a.WriteU32(c.SP + 24, c.T3);
                        a.WriteU32(c.SP + 28, c.T4);
                        a.WriteU32(c.SP + 72, c.T2);
                        a.WriteU32(c.SP + 80, c.T4);
                        c.RA = 0x801BD1B4;
                        RDAI_UnkRecursivePrimFunc1(c, m);
                        c.T3 = c.V0;
                        c.T4 = a.ReadU32(c.SP + 80);
                        c.T2 = a.ReadU32(c.SP + 72);
                    }
                    else
                    {
                        c.A3 = c.T3;
                        // A quarter is emitted only if the result is positive. Otherwise it is
                        // dropped and the output primitive is not advanced.
                        if ((int)c.V1 > 0)
                        {
                            // emit into the next primitive, keeping its link
                            c.T0 = a.ReadU32(c.T3);
                            CopyPrim(c.T2, c.T3);
                            a.WriteU32(c.T3, c.T0);
                            c.T3 = c.T0;
                            if (c.T3 == 0)
                            {
                                break;
                            }
                        }
                    }

                    // The loop stops after the fourth quarter.
                    c.T6 = a.ReadU32(c.SP + 48) + 1;
                    a.WriteU32(c.SP + 48, c.T6);
                    if ((int)c.T6 >= 4)
                    {
                        break;
                    }
                }
                c.V0 = c.T3;
            }

            c.RA = a.ReadU32(c.SP + 124);
            c.FP = a.ReadU32(c.SP + 120);
            c.S7 = a.ReadU32(c.SP + 116);
            c.S6 = a.ReadU32(c.SP + 112);
            c.S5 = a.ReadU32(c.SP + 108);
            c.S4 = a.ReadU32(c.SP + 104);
            c.S3 = a.ReadU32(c.SP + 100);
            c.S2 = a.ReadU32(c.SP + 96);
            c.S1 = a.ReadU32(c.SP + 92);
            c.S0 = a.ReadU32(c.SP + 88);
            c.SP += 128;
        }
    }
}
