/*
 * Advances one entity, whose address arrives in A0 and is kept in S3, through a step machine keyed
 * by the halfword at offset 44. Step 0 initializes the entity and picks a random velocity from
 * rcos and rsin of a random angle, then falls straight into step 1 on the same call. Step 1
 * shrinks both velocity words by a sixteenth per call and adds to the halfword at offset 30 until
 * a 64-call timer at offset 128 runs out; it then zeroes the word at 8 and moves to step 2. Step 2
 * adds 2048 to the word at 12 until that word passes 98303.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntityKarasumanFeather(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        // S0–S3 hold values across the nested calls below, so the caller's values are spilled into
        // this 40-byte frame and reloaded before SP is restored.
        c.SP = (uint)(c.SP - 40);
        ram.WriteU32((uint)(c.SP + 28), c.S3);
        c.S3 = c.A0;
        ram.WriteU32((uint)(c.SP + 32), c.RA);
        ram.WriteU32((uint)(c.SP + 24), c.S2);
        ram.WriteU32((uint)(c.SP + 20), c.S1);
        ram.WriteU32((uint)(c.SP + 16), c.S0);
        c.V1 = ram.ReadU16((uint)(c.S3 + 44));
        c.V0 = 1u;
        // fly is true for step 1 and is also set by step 0, so a freshly initialized entity moves
        // on its first call; steps above 2 do nothing.
        bool fly = c.V1 == c.V0;
        if (!fly) {
            // The step is a zero-extended halfword, so this signed test lets only 0 through here,
            // since 1 was taken above.
            c.V0 = (uint)(((int)c.V1) < ((int)2u) ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 2792u);
                    // RA is loaded with a fixed value before each call; the C# call still returns
                    // here normally.
                    c.RA = 2149413568u;
                    TE4_InitializeEntity(c, m);
                    c.V0 = 63u;
                    ram.WriteU16((uint)(c.S3 + 86), (ushort)(c.V0));
                    c.V0 = 4u;
                    ram.WriteU8((uint)(c.S3 + 25), (byte)(c.V0));
                    c.RA = 2149413588u;
                    Random_te4(c, m);
                    c.V0 = c.V0 & 1u;
                    ram.WriteU16((uint)(c.S3 + 20), (ushort)(c.V0));
                    c.RA = 2149413600u;
                    Random_te4(c, m);
                    // Speed magnitude is the random value's low five bits plus 16, giving 16
                    // through 47.
                    c.S2 = c.V0 & 31u;
                    c.S2 = (uint)(c.S2 + 16u);
                    c.RA = 2149413612u;
                    Random_te4(c, m);
                    // Angle is random*6 + 2304; for example, a random value of 10 gives 60 + 2304
                    // = 2364.
                    c.S0 = (uint)(c.V0 << 1);
                    c.S0 = (uint)(c.S0 + c.V0);
                    c.S0 = (uint)(c.S0 << 1);
                    c.S0 = (uint)(c.S0 + 2304u);
                    // Sign-extends the low 16 bits of the angle so rcos and rsin receive a signed
                    // halfword.
                    c.S1 = c.S0 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    c.A0 = c.S1;
                    c.RA = 2149413644u;
                    SoTN_main.rcos(c, m);
                    // Only the low 32 bits of the product, in LO, are stored as the velocity word
                    // at offset 8.
                    long mulres0 = (long)((int)c.S2) * (long)((int)c.V0);
                    c.LO = (uint)mulres0;
                    c.HI = (uint)(mulres0 >> 32);
                    c.A0 = c.S1;
                    c.V0 = c.LO;
                    ram.WriteU32((uint)(c.S3 + 8), c.V0);
                    c.RA = 2149413664u;
                    SoTN_main.rsin(c, m);
                    long mulres1 = (long)((int)c.S2) * (long)((int)c.V0);
                    c.LO = (uint)mulres1;
                    c.HI = (uint)(mulres1 >> 32);
                    // Because step 0 falls into step 1 on the same call, the step changes on the
                    // 64th call counting this one.
                    c.V0 = 64u;
                    ram.WriteU16((uint)(c.S3 + 128), (ushort)(c.V0));
                    c.V0 = ram.ReadU32((uint)(c.S3 + 8));
                    c.V1 = ram.ReadU32((uint)(c.S3));
                    ram.WriteU16((uint)(c.S3 + 30), (ushort)(c.S0));
                    // The position words at 0 and 4 each receive one step of velocity, shifted
                    // left by 4.
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V0 + c.V1);
                    ram.WriteU32((uint)(c.S3), c.V0);
                    c.V0 = c.LO;
                    ram.WriteU32((uint)(c.S3 + 12), c.V0);
                    c.V0 = ram.ReadU32((uint)(c.S3 + 12));
                    c.V1 = ram.ReadU32((uint)(c.S3 + 4));
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V0 + c.V1);
                    ram.WriteU32((uint)(c.S3 + 4), c.V0);
                    fly = true;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.RA = 2149413856u;
                    func_801C2B70(c, m);
                    // 65536 | 32767 = 98303; starting from 0, 48 additions of 2048 reach 98304,
                    // after which the additions stop.
                    c.V1 = 65536u;
                    c.V1 = (uint)(c.V1 | 32767u);
                    c.V0 = ram.ReadU16((uint)(c.S3 + 30));
                    c.A0 = ram.ReadU32((uint)(c.S3 + 12));
                    c.V0 = (uint)(c.V0 + 32u);
                    c.V1 = (uint)(((int)c.V1) < ((int)c.A0) ? 1 : 0);
                    if (c.V1 != 0u) {
                        ram.WriteU16((uint)(c.S3 + 30), (ushort)(c.V0));
                    } else {
                        ram.WriteU16((uint)(c.S3 + 30), (ushort)(c.V0));
                        c.V0 = (uint)(c.A0 + 2048u);
                        ram.WriteU32((uint)(c.S3 + 12), c.V0);
                    }
                }
            }
        }
        if (fly) {
            c.RA = 2149413736u;
            func_801C2B70(c, m);
            c.V1 = ram.ReadU32((uint)(c.S3 + 8));
            // Adding 15 to negatives before the arithmetic shift divides by 16 rounding toward
            // zero, so 100 becomes 94 and -100 becomes -94.
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = (uint)(c.V1 + 15u);
            }
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.A0 = ram.ReadU32((uint)(c.S3 + 12));
            c.V0 = (uint)(c.V1 - c.V0);
            ram.WriteU32((uint)(c.S3 + 8), c.V0);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = (uint)(c.A0 + 15u);
            }
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V0 = (uint)(c.A0 - c.V0);
            ram.WriteU32((uint)(c.S3 + 12), c.V0);
            c.V0 = ram.ReadU16((uint)(c.S3 + 30));
            c.V1 = ram.ReadU16((uint)(c.S3 + 128));
            c.V0 = (uint)(c.V0 + 64u);
            c.V1 = (uint)(c.V1 - 1u);
            ram.WriteU16((uint)(c.S3 + 128), (ushort)(c.V1));
            // Shifting keeps only the 16 bits just stored, so the zero test matches the halfword
            // timer.
            c.V1 = c.V1 << 16;
            if (c.V1 != 0u) {
                ram.WriteU16((uint)(c.S3 + 30), (ushort)(c.V0));
            } else {
                ram.WriteU16((uint)(c.S3 + 30), (ushort)(c.V0));
                c.V0 = ram.ReadU16((uint)(c.S3 + 44));
                // When the timer expires, the word at offset 8 is cleared and the step advances to
                // 2, which later calls take.
                ram.WriteU32((uint)(c.S3 + 8), 0u);
                c.V0 = (uint)(c.V0 + 1u);
                ram.WriteU16((uint)(c.S3 + 44), (ushort)(c.V0));
            }
        }
        c.RA = ram.ReadU32((uint)(c.SP + 32));
        c.S3 = ram.ReadU32((uint)(c.SP + 28));
        c.S2 = ram.ReadU32((uint)(c.SP + 24));
        c.S1 = ram.ReadU32((uint)(c.SP + 20));
        c.S0 = ram.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 40);
    }
}
