/*
 * Runs one step of a state machine for the record whose address arrives in A0 and is kept in S2.
 * The halfword at +44 picks the step, and in step 2 the halfword at +46 picks a sub-step. The
 * halfword at +48 selects a 16-byte table entry, kept in S1, which supplies the word passed to
 * TE3_InitializeEntity and the parameters used in step 2. Step 0 initializes from the entry and
 * step 1 may call TE3_DestroyEntity. Step 2 grows +28 up to 288 with ratan2, rcos and rsin
 * supplying an angle and offsets, then shrinks +28 until it goes negative.
 */
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D4A8C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The calls below may overwrite S0, S1, S2 and RA, so they are saved in this 32-byte
            // frame and restored at L2, which every path reaches.
            c.SP = c.SP - 32;
            m.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            // V1 holds a fixed table address; shifting the +48 index left by 4 gives 16-byte
            // entries, so index 3 points 48 bytes in.
            c.V1 = 2149318656;
            c.V1 = c.V1 - 28660;
            c.A1 = 1;
            m.WriteU32(c.SP + 28, c.RA);
            m.WriteU32(c.SP + 20, c.S1);
            m.WriteU32(c.SP + 16, c.S0);
            c.V0 = m.ReadU16(c.S2 + 48);
            c.A0 = m.ReadU16(c.S2 + 44);
            c.V0 = c.V0 << 4;
            // The step is a zero-extended halfword, so the signed compares never see a negative
            // value. Step 1 does the destroy check, 0 initializes, 2 goes to L0, and any other
            // value returns at once.
            if (c.A0 == c.A1)
            {
                c.S1 = c.V0 + c.V1;
            }
            else
            {
                c.S1 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.A0 != 0)
                    {
                        goto L2;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.A0 != c.V0)
                    {
                        goto L2;
                    }
                    goto L0;
                }
                // Step 0 passes the entry's first word to TE3_InitializeEntity, then copies entry
                // byte +10 into +70 and +71.
                c.A0 = m.ReadU32(c.S1);
                // RA is loaded before each call the way a jal would load it.
                c.RA = 2149403392;
                TE3_InitializeEntity(c, m);
                c.V0 = m.ReadU8(c.S1 + 10);
                m.WriteU8(c.S2 + 71, (byte)(c.V0 >> 0));
                m.WriteU8(c.S2 + 70, (byte)(c.V0 >> 0));
                goto L2;
            }
            // Step 1 always clears +60; func_801BEB38 is called with 2 only when byte +148 is
            // nonzero.
            c.V0 = m.ReadU8(c.S2 + 148);
            if (c.V0 == 0)
            {
                m.WriteU16(c.S2 + 60, (ushort)(0 >> 0));
            }
            else
            {
                m.WriteU16(c.S2 + 60, (ushort)(0 >> 0));
                c.A0 = 2;
                c.RA = 2149403436;
                func_801BEB38(c, m);
            }
            // The record is destroyed when the halfword at S2-150 is zero, or when it is nonzero
            // and bit 0x100 of the word at S2-136 is set; otherwise it stays for another call.
            c.V0 = m.ReadU16(c.S2 - 150);
            if (c.V0 != 0)
            {
                c.V0 = m.ReadU32(c.S2 - 136);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    goto L2;
                }
            }
            c.A0 = c.S2;
            c.RA = 2149403480;
            TE3_DestroyEntity(c, m);
            goto L2;
            L0:
            c.V1 = m.ReadU16(c.S2 + 46);
            if (c.V1 == c.A1)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L2;
                    }
                }
                else
                {
                    // A0 still holds the step value 2, so this tests for sub-step 2.
                    if (c.V1 != c.A0)
                    {
                        goto L2;
                    }
                    goto L1;
                }
                // Each signed halfword is halved toward zero by adding its sign bit before the
                // arithmetic shift, so -5 becomes (-5+1)>>1 = -2, not -3.
                c.V0 = m.ReadU16(c.S2 - 56);
                c.A1 = m.ReadU16(c.S2 - 54);
                c.V1 = m.ReadU16(c.S2 - 186);
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A1 >> 16);
                c.V0 = c.V0 >> 31;
                c.V0 = c.S0 + c.V0;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V1 = c.V1 + c.V0;
                c.A1 = c.A1 >> 31;
                c.V0 = c.A0 + c.A1;
                c.V0 = (uint)((int)c.V0 >> 1);
                m.WriteU16(c.S2 + 2, (ushort)(c.V1 >> 0));
                c.V1 = m.ReadU16(c.S2 - 182);
                c.A1 = c.S0;
                c.V1 = c.V1 + c.V0;
                m.WriteU16(c.S2 + 6, (ushort)(c.V1 >> 0));
                c.RA = 2149403624;
                // ratan2 gets the S2-54 value in A0 and the S2-56 value in A1. Its result is added
                // to entry halfword +4 and stored at +30 as the base angle.
                SoTN_main.ratan2(c, m);
                c.V1 = m.ReadU8(c.S1 + 12);
                c.A0 = m.ReadU16(c.S2 + 46);
                m.WriteU16(c.S2 + 86, (ushort)(c.V1 >> 0));
                c.A1 = m.ReadU16(c.S1 + 4);
                c.V1 = m.ReadU16(c.S2 - 52);
                c.A0 = c.A0 + 1;
                // +28 and +26 restart at zero and the sub-step becomes 1. The same call then goes
                // on into the growth code.
                m.WriteU16(c.S2 + 28, (ushort)(0 >> 0));
                m.WriteU16(c.S2 + 26, (ushort)(0 >> 0));
                m.WriteU16(c.S2 + 46, (ushort)(c.A0 >> 0));
                m.WriteU16(c.S2 + 36, (ushort)(c.V1 >> 0));
                c.V1 = 7;
                c.A1 = c.A1 + c.V0;
                m.WriteU8(c.S2 + 25, (byte)(c.V1 >> 0));
                m.WriteU16(c.S2 + 30, (ushort)(c.A1 >> 0));
            }
            // +28 rises by 8 each call and +26 mirrors it. Counting the setup call as the first,
            // the 36th call reaches 288, fails the signed < 288 test and advances the sub-step to
            // 2.
            c.V1 = m.ReadU16(c.S2 + 28);
            c.V0 = m.ReadU16(c.S2 - 52);
            c.V1 = c.V1 + 8;
            m.WriteU16(c.S2 + 36, (ushort)(c.V0 >> 0));
            c.V0 = c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < 288 ? 1 : 0);
            m.WriteU16(c.S2 + 28, (ushort)(c.V0 >> 0));
            if (c.V1 != 0)
            {
                m.WriteU16(c.S2 + 26, (ushort)(c.V0 >> 0));
            }
            else
            {
                m.WriteU16(c.S2 + 26, (ushort)(c.V0 >> 0));
                c.V0 = m.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                m.WriteU16(c.S2 + 46, (ushort)(c.V0 >> 0));
            }
            // Once +26 reaches 129 (136 in steps of 8), +60 is set to 1 and the angle +30 minus
            // entry halfword +6, wrapped to 16 bits, feeds rcos and rsin.
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 26);
            c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.S0 = m.ReadU16(c.S2 + 30);
                m.WriteU16(c.S2 + 60, (ushort)(c.V0 >> 0));
                c.V0 = m.ReadU16(c.S1 + 6);
                // From here S1 holds the entry's signed halfword +8, not the entry address.
                c.S1 = (uint)(short)m.ReadU16(c.S1 + 8);
                c.S0 = c.S0 - c.V0;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149403796;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)m.ReadU16(c.S2 + 26);
                // Each mult keeps only the low 32 bits in LO, so the product of entry +8, +26 and
                // the cosine wraps past 32 bits. The shift by 20 then scales it down: 256*256*4096
                // = 2^28 gives 256.
                var s1 = (long)(int)c.S1 * (long)(int)c.V1;
                c.LO = (uint)s1; c.HI = (uint)((ulong)s1 >> 32);
                c.V1 = c.LO;
                var s2 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)s2; c.HI = (uint)((ulong)s2 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.S0 = (uint)((int)c.V0 >> 20);
                c.RA = 2149403840;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)m.ReadU16(c.S2 + 26);
                var s3 = (long)(int)c.S1 * (long)(int)c.V1;
                c.LO = (uint)s3; c.HI = (uint)((ulong)s3 >> 32);
                c.V1 = c.LO;
                var s4 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)s4; c.HI = (uint)((ulong)s4 >> 32);
                // S0 survives the rsin call, so the cosine result lands in +16 and the sine result
                // in +18.
                m.WriteU16(c.S2 + 16, (ushort)(c.S0 >> 0));
                c.V0 = c.LO;
                c.A0 = (uint)((int)c.V0 >> 20);
                m.WriteU16(c.S2 + 18, (ushort)(c.A0 >> 0));
            }
            // When bit 0x100 at S2-136 is set, +60 is cleared and the sub-step is incremented.
            // This adds to any increment made by the 288 test earlier in the same call.
            c.V0 = m.ReadU32(c.S2 - 136);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                goto L2;
            }
            c.V0 = m.ReadU16(c.S2 + 46);
            m.WriteU16(c.S2 + 60, (ushort)(0 >> 0));
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S2 + 46, (ushort)(c.V0 >> 0));
            goto L2;
            L1:
            c.V0 = m.ReadU16(c.S2 + 28);
            c.V1 = m.ReadU32(c.S2 - 136);
            m.WriteU16(c.S2 + 60, (ushort)(0 >> 0));
            c.V0 = c.V0 - 4;
            c.V1 = c.V1 & 256;
            m.WriteU16(c.S2 + 28, (ushort)(c.V0 >> 0));
            if (c.V1 == 0)
            {
                m.WriteU16(c.S2 + 26, (ushort)(c.V0 >> 0));
            }
            else
            {
                m.WriteU16(c.S2 + 26, (ushort)(c.V0 >> 0));
                c.V0 = m.ReadU16(c.S2 + 28);
                c.V0 = c.V0 - 16;
                m.WriteU16(c.S2 + 28, (ushort)(c.V0 >> 0));
                m.WriteU16(c.S2 + 26, (ushort)(c.V0 >> 0));
            }
            // Masking the sign-extended value with 0xF000 gives nonzero once it is negative or at
            // least 4096. Starting from 288 and taking only steps of 4, that is the 73rd call, at
            // -4. Then +86 and byte +148 are cleared and func_801BEB38 is called with 1.
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 26);
            c.V0 = c.V0 & 61440;
            if (c.V0 == 0)
            {
                c.A0 = 1;
            }
            else
            {
                c.A0 = 1;
                m.WriteU16(c.S2 + 86, (ushort)(0 >> 0));
                m.WriteU8(c.S2 + 148, (byte)(0 >> 0));
                c.RA = 2149404008;
                func_801BEB38(c, m);
            }
            L2:
            c.RA = m.ReadU32(c.SP + 28);
            c.S2 = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
