using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using DispatchRegistry = ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static partial class SoTN_mad
    {
#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySoulStealOrb_mad(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Saves S1, RA and S0 in a 32-byte frame. Every path leaves through L3, which restores
            // them.
            c.SP = c.SP -  32u;
            a.WriteU32(c.SP +  20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP +  24u, c.RA);
            a.WriteU32(c.SP +  16u, c.S0);
            c.V1 = a.ReadU16(c.S1 +  44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V1 = 16u;
                    goto L0;
                }
                c.V1 = 16u;
                goto L3;
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 -  14668u);
            c.A1 = 1u;
            c.RA = 2149155592u;
            DispatchRegistry.Call(c, m, c.V0);
            // The result is cut to signed 16 bits, so -1 sends the orb to L1 to be destroyed.
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S0 == c.V0) goto L1;
            c.A0 = 2149056512u;
            c.A0 = c.A0 +  1276u;
            c.RA = 2149155628u;
            InitializeEntity_mad(c, m);
            c.A0 = c.S1;
            c.A1 = 2147942400u;
            c.A1 = c.A1 +  11912u;
            // S0 * 52 is built as ((2s+s)*4+s)*4, so index 3 gives 156. The halfword written below
            // is byte 50 of that block, the same one later frames address as S0 + 50.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 8u;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            a.WriteU16(c.At +  27342u, (ushort)c.V1);
            c.V0 = a.ReadU32(c.S1 +  52u);
            c.V1 = 8388608u;
            // +100 keeps the block index for later frames.
            a.WriteU32(c.S1 +  100u, c.S0);
            a.WriteU16(c.S1 +  84u, (ushort)0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 +  52u, c.V0);
            c.RA = 2149155704u;
            GetAngleBetweenEntities_mad(c, m);
            c.S0 = c.V0;
            c.V1 = (uint)(short)a.ReadU16(c.S1 +  6u);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)a.ReadU16(c.A0 +  11914u);
            // A1 is 1 when the +6 test (below 113) and the +2 test (below the value at 11914)
            // agree, and 0 when they differ. 1 subtracts the table offset from the angle, and 0
            // adds it.
            c.A2 = ((int)c.V1 < 113 ? 1u : 0u);
            c.V1 = (uint)(short)a.ReadU16(c.S1 +  2u);
            c.V1 = ((int)c.V1 < (int)c.A0 ? 1u : 0u);
            if (c.V1 == 0u) {
                c.A1 = c.A2 ^  1u;
            }
            else
            {
                c.A1 = c.A2 ^  1u;
                c.A1 = c.A2;
            }
            c.V0 = c.A1 & 65535u;
            if (c.V0 != 0u) {
                c.RA = 2149155768u;
                Random_mad(c, m);
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At +  4200u);
                c.V0 = c.S0 - c.V0;
            }
            else
            {
                c.RA = 2149155804u;
                Random_mad(c, m);
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At +  4200u);
                c.V0 = c.V0 + c.S0;
            }
            a.WriteU16(c.S1 +  124u, (ushort)c.V0);
            c.V0 = 1024u;
            a.WriteU16(c.S1 +  128u, (ushort)c.V0);
            a.WriteU16(c.S1 +  126u, (ushort)0);
            a.WriteU16(c.S1 +  60u, (ushort)0);
            goto L3;
            L0:
            c.V0 = a.ReadU16(c.S1 +  130u);
            c.V0 = c.V0 +  1u;
            a.WriteU16(c.S1 +  130u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                a.WriteU16(c.S1 +  60u, (ushort)c.V0);
            }
            // A nonzero +72 ends the orb this frame. 10794 becomes 1 and 10796 becomes 8 only if
            // 10794 was 0.
            c.V0 = a.ReadU8(c.S1 +  72u);
            if (c.V0 == 0u) goto L2;
            c.V1 = 2147942400u;
            c.V1 = c.V1 +  10794u;
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 != 0u) {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                a.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = 8u;
                c.At = 2147942400u;
                a.WriteU16(c.At +  10796u, (ushort)c.V0);
            }
            L1:
            c.A0 = c.S1;
            c.RA = 2149155956u;
            DestroyEntity_mad(c, m);
            goto L3;
            L2:
            c.V0 = (uint)(short)a.ReadU16(c.S1 +  26u);
            c.V0 = ((int)c.V0 < 256 ? 1u : 0u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 +  28u);
                c.V0 = c.V0 +  16u;
                a.WriteU16(c.S1 +  28u, (ushort)c.V0);
                a.WriteU16(c.S1 +  26u, (ushort)c.V0);
            }
            // +126 grows by 2 up to 512 and +128 by 4 up to 2048. From the init values 0 and 1024,
            // each takes 256 frames.
            c.V0 = a.ReadU16(c.S1 +  126u);
            c.V0 = (c.V0 < 512u ? 1u : 0u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 +  126u);
                c.V0 = c.V0 +  2u;
                a.WriteU16(c.S1 +  126u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S1 +  128u);
            c.V0 = (c.V0 < 2048u ? 1u : 0u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 +  128u);
                c.V0 = c.V0 +  4u;
                a.WriteU16(c.S1 +  128u, (ushort)c.V0);
            }
            c.A1 = 2147942400u;
            c.A1 = c.A1 +  11912u;
            c.A0 = c.S1;
            c.RA = 2149156092u;
            GetAngleBetweenEntities_mad(c, m);
            // GetNormalizedAngle gets +126, the current +124 and the angle to the target. Its
            // result replaces +124 and, with +128, is passed to UnkEntityFunc0 before the move.
            c.A0 = a.ReadU16(c.S1 +  126u);
            c.A1 = a.ReadU16(c.S1 +  124u);
            c.A2 = c.V0 & 65535u;
            c.RA = 2149156108u;
            GetNormalizedAngle_mad(c, m);
            c.A1 = a.ReadU16(c.S1 +  128u);
            c.A0 = c.V0 & 65535u;
            a.WriteU16(c.S1 +  124u, (ushort)c.V0);
            c.RA = 2149156124u;
            UnkEntityFunc0_mad(c, m);
            c.A0 = c.S1;
            c.RA = 2149156132u;
            MoveEntity_mad(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 +  4312u;
            c.V1 = a.ReadU32(c.S1 +  100u);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 +  27292u;
            c.S0 = c.V0 + c.V1;
            c.RA = 2149156184u;
            AnimateEntity_mad(c, m);
            c.V0 = 24u;
            a.WriteU16(c.S0 +  26u, (ushort)c.V0);
            c.V0 = 404u;
            a.WriteU16(c.S0 +  14u, (ushort)c.V0);
            // Frame n at +86 selects eight halfwords from entry (n-1)*8, so frame 3 starts 32
            // bytes into the table at 4216. Frame 0 wraps to entry 65528.
            c.V0 = a.ReadU16(c.S1 +  86u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 +  4216u;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 8u;
            c.V0 = c.V0 & 65535u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // The first four entries are added to +2, +6 and then to those sums, each result going
            // into two block fields. The last four are read one byte each, from the first byte of
            // each entry.
            c.V1 = a.ReadU16(c.S1 +  2u);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 +  2u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 +  32u, (ushort)c.V1);
            a.WriteU16(c.S0 +  8u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S1 +  6u);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 +  2u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 +  22u, (ushort)c.V1);
            a.WriteU16(c.S0 +  10u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 +  8u);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 +  2u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 +  44u, (ushort)c.V1);
            a.WriteU16(c.S0 +  20u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 +  10u);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 +  2u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 +  46u, (ushort)c.V1);
            a.WriteU16(c.S0 +  34u, (ushort)c.V1);
            c.V1 = a.ReadU8(c.V0);
            c.V0 = c.V0 +  2u;
            a.WriteU8(c.S0 +  36u, (byte)c.V1);
            a.WriteU8(c.S0 +  12u, (byte)c.V1);
            c.V1 = a.ReadU8(c.V0);
            c.V0 = c.V0 +  2u;
            a.WriteU8(c.S0 +  25u, (byte)c.V1);
            a.WriteU8(c.S0 +  13u, (byte)c.V1);
            c.V1 = a.ReadU8(c.V0);
            a.WriteU8(c.S0 +  48u, (byte)c.V1);
            a.WriteU8(c.S0 +  24u, (byte)c.V1);
            c.V0 = a.ReadU8(c.V0 +  2u);
            a.WriteU8(c.S0 +  49u, (byte)c.V0);
            a.WriteU8(c.S0 +  37u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 +  36u);
            a.WriteU16(c.S0 +  38u, (ushort)c.V0);
            // This clears the halfword set to 8 at init.
            a.WriteU16(c.S0 +  50u, (ushort)0);
            L3:
            c.RA = a.ReadU32(c.SP +  24u);
            c.S1 = a.ReadU32(c.SP +  20u);
            c.S0 = a.ReadU32(c.SP +  16u);
            c.SP = c.SP +  32u;
            return;
        }
#endif

#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEnemyBlood_mad(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Saves S0-S4 and RA in a 40-byte frame. Every path ends at L6, which restores them.
            c.SP = c.SP -  40u;
            a.WriteU32(c.SP +  20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP +  36u, c.RA);
            a.WriteU32(c.SP +  32u, c.S4);
            a.WriteU32(c.SP +  28u, c.S3);
            a.WriteU32(c.SP +  24u, c.S2);
            a.WriteU32(c.SP +  16u, c.S0);
            c.V1 = a.ReadU16(c.S1 +  44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L6;
                goto L2;
            }
            // The dispatched call gets 17 and 12, and 12 equals the droplet count in S2. Its
            // result is cut to signed 16 bits, so -1 goes to L3 and is destroyed.
            c.A0 = 17u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 -  14628u);
            c.A1 = 12u;
            c.RA = 2149156520u;
            DispatchRegistry.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 == c.V0) goto L3;
            c.A0 = 2149056512u;
            c.A0 = c.A0 +  1276u;
            c.S3 = 768u;
            c.RA = 2149156556u;
            InitializeEntity_mad(c, m);
            // S0 is 2148007936 + 27342 + 52 * index, which is 50 bytes into that 52-byte block
            // (index 3 adds 156). The negative offsets below reach the block's fields, and S0
            // itself gets 2.
            c.A0 = 2148007936u;
            c.A0 = c.A0 +  27342u;
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            a.WriteU32(c.S1 +  100u, c.S2);
            c.S2 = 12u;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            // S4 keeps the parameter at +48 for the whole routine. Nonzero and zero choose
            // mirrored spreads here and mirrored drift after the loop.
            c.S4 = a.ReadU16(c.S1 +  48u);
            c.V0 = 1u;
            a.WriteU16(c.S1 +  60u, (ushort)c.V0);
            c.V0 = 48u;
            a.WriteU16(c.S1 +  124u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S1 +  71u, (byte)c.V0);
            c.V0 = 192u;
            a.WriteU16(c.S1 +  36u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1 +  52u);
            c.V1 = 8388608u;
            a.WriteU16(c.S1 +  84u, (ushort)0);
            a.WriteU8(c.S1 +  70u, (byte)0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 +  52u, c.V0);
            while (true) {
                Interrupts.Poll(c, m);
                c.RA = 2149156664u;
                Random_mad(c, m);
                c.V0 = c.V0 & 7u;
                c.V1 = a.ReadU16(c.S1 +  2u);
                // (Random & 7) - 5 places each droplet from 5 below to 2 above the entity's +2
                // value, and likewise around +6.
                c.V0 = c.V0 - 5u;
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S0 -  42u, (ushort)c.V1);
                c.RA = 2149156688u;
                Random_mad(c, m);
                c.V1 = 4u;
                c.V0 = c.V0 & 7u;
                c.A0 = a.ReadU16(c.S1 +  6u);
                c.V0 = c.V0 - 5u;
                a.WriteU32(c.S0 -  34u, 0u);
                a.WriteU32(c.S0 -  30u, 0u);
                a.WriteU8(c.S0 -  38u, (byte)c.V1);
                a.WriteU8(c.S0 -  37u, (byte)c.V1);
                c.A0 = c.A0 + c.V0;
                if (c.S4 == 0u) {
                    a.WriteU16(c.S0 -  40u, (ushort)c.A0);
                }
                else
                {
                    a.WriteU16(c.S0 -  40u, (ushort)c.A0);
                    c.RA = 2149156740u;
                    Random_mad(c, m);
                    // S3 starts at 768 and drops by 64 per droplet. A nonzero parameter gives A0
                    // from 4032 down to 3328, and zero gives 2112 up to 2816. The two sets mirror
                    // each other around 3072.
                    c.A0 = c.S3 + 3264u;
                    goto L0;
                }
                c.RA = 2149156756u;
                Random_mad(c, m);
                c.A0 = 2880u;
                c.A0 = c.A0 - c.S3;
                L0:
                c.V0 = c.V0 & 15u;
                c.V0 = c.V0 << 4;
                c.A1 = c.V0 + 384u;
                c.RA = 2149156780u;
                UnkEntityFunc0_mad(c, m);
                c.V0 = a.ReadU32(c.S1 +  8u);
                a.WriteU32(c.S0 -  26u, c.V0);
                c.V0 = a.ReadU32(c.S1 +  12u);
                c.A0 = a.ReadU32(c.S0 -  26u);
                // A negative value gets 63 added before the shift by 6, so the division by 64
                // rounds toward zero. For -130 that gives -2, and S0-10 then gets 2.
                if ((int)c.A0 >= 0) {
                    a.WriteU32(c.S0 -  22u, c.V0);
                }
                else
                {
                    a.WriteU32(c.S0 -  22u, c.V0);
                    c.A0 = c.A0 + 63u;
                }
                c.V0 = 715784192u;
                c.V1 = a.ReadU32(c.S0 -  22u);
                c.V0 = c.V0 | 43691u;
                // The high word of this product, shifted right by 3 and minus the sign bit, is the
                // word at S0-22 divided by 48 and rounded toward zero. For 4800 that is 100, so
                // S0-6 gets 3072 - 100 = 2972.
                long product = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.S3 = c.S3 - 64u;
                c.S2 = c.S2 - 1u;
                c.V0 = (uint)((int)c.A0 >> 6);
                c.V0 = 0u - c.V0;
                c.V1 = (uint)((int)c.V1 >> 31);
                a.WriteU32(c.S0 -  10u, c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 - c.V1;
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 3072u;
                a.WriteU32(c.S0 -  6u, c.V0);
                c.RA = 2149156884u;
                Random_mad(c, m);
                c.V0 = c.V0 & 7u;
                // 7 to 14 is stored as both the countdown and its reload value.
                c.V0 = c.V0 + 7u;
                a.WriteU16(c.S0 -  16u, (ushort)c.V0);
                a.WriteU16(c.S0 -  18u, (ushort)c.V0);
                c.V0 = 128u;
                a.WriteU8(c.S0 -  46u, (byte)c.V0);
                c.V0 = 16u;
                a.WriteU8(c.S0 -  44u, (byte)c.V0);
                a.WriteU8(c.S0 -  45u, (byte)0);
                c.V1 = a.ReadU16(c.S1 +  36u);
                c.V0 = 2u;
                a.WriteU16(c.S0, (ushort)c.V0);
                if (c.S2 == 0u) {
                    a.WriteU16(c.S0 -  12u, (ushort)c.V1);
                    break;
                }
                a.WriteU16(c.S0 -  12u, (ushort)c.V1);
                c.S0 = c.S0 +  52u;
            }
            // A nonzero parameter starts +8 at 81920 with a step of -512 in +128, and zero starts
            // it at -81920 with +512. Each frame on the movement path adds the step, reaching 0
            // after 160 frames.
            if (c.S4 == 0u) {
                c.V0 = 65536u;
            }
            else
            {
                c.V0 = 65536u;
                c.V0 = c.V0 | 16384u;
                a.WriteU32(c.S1 +  8u, c.V0);
                c.V0 = 4294966784u;
                goto L1;
            }
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 49152u;
            a.WriteU32(c.S1 +  8u, c.V0);
            c.V0 = 512u;
            L1:
            a.WriteU32(c.S1 +  128u, c.V0);
            a.WriteU32(c.S1 +  12u, 0u);
            goto L6;
            L2:
            c.V0 = a.ReadU16(c.S1 +  124u);
            c.V0 = c.V0 -  1u;
            a.WriteU16(c.S1 +  124u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u) goto L4;
            L3:
            c.A0 = c.S1;
            c.RA = 2149157036u;
            DestroyEntity_mad(c, m);
            goto L6;
            L4:
            c.V0 = a.ReadU16(c.S1 +  60u);
            if (c.V0 == 0u) {
                c.V1 = 33554432u;
            }
            else
            {
                c.V1 = 33554432u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 +  10720u);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0u) {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    c.V0 = a.ReadU32(c.S1 +  8u);
                    c.V1 = a.ReadU32(c.S1 +  128u);
                    c.S0 = a.ReadU16(c.S1 +  2u);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.S1 +  8u, c.V0);
                    c.RA = 2149157108u;
                    MoveEntity_mad(c, m);
                    c.V0 = a.ReadU16(c.S1 +  2u);
                    // S0 becomes the absolute change of +2 caused by this frame's move, judged on
                    // the low 16 bits.
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    if ((int)c.V0 >= 0) {
                        c.S0 = c.V1;
                    }
                    else
                    {
                        c.S0 = c.V1;
                        c.S0 = 0u - c.V1;
                    }
                    c.V0 = a.ReadU16(c.S1 +  124u);
                    c.V0 = (c.V0 < 17u ? 1u : 0u);
                    // While the countdown is 17 or more, the movement is summed in +126, with +70
                    // = sum/2 and +71 = sum/4 + 8 truncated to bytes. A sum of 40 gives 20 and 18.
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S1 +  126u);
                        c.V0 = c.S0 + c.V0;
                        a.WriteU16(c.S1 +  126u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 +  126u);
                        c.V1 = a.ReadU16(c.S1 +  126u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 >> 2;
                        c.V1 = c.V1 +  8u;
                        a.WriteU8(c.S1 +  70u, (byte)c.V0);
                        a.WriteU8(c.S1 +  71u, (byte)c.V1);
                    }
                    else
                    {
                        a.WriteU16(c.S1 +  60u, (ushort)0);
                    }
                    c.V0 = a.ReadU8(c.S1 +  72u);
                    if (c.V0 == 0u) goto L5;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 +  10794u;
                    c.V0 = a.ReadU16(c.V1);
                    // 10794 becomes 1 and 10796 becomes 8 only if 10794 was 0. In that case a
                    // nonzero result from the call with 60 and 4 doubles 10796 to 16. The word at
                    // 10724 counts every handled contact.
                    if (c.V0 != 0u) {
                        c.A0 = 60u;
                    }
                    else
                    {
                        c.A0 = 60u;
                        c.V0 = 1u;
                        a.WriteU16(c.V1, (ushort)c.V0);
                        c.V1 = 2147745792u;
                        c.V1 = a.ReadU32(c.V1 -  14496u);
                        c.V0 = 8u;
                        c.At = 2147942400u;
                        a.WriteU16(c.At +  10796u, (ushort)c.V0);
                        c.A1 = 4u;
                        c.RA = 2149157284u;
                        DispatchRegistry.Call(c, m, c.V1);
                        if (c.V0 != 0u) {
                            c.V0 = 2147942400u;
                            c.V0 = a.ReadU16(c.V0 +  10796u);
                            c.V0 = c.V0 << 1;
                            c.At = 2147942400u;
                            a.WriteU16(c.At +  10796u, (ushort)c.V0);
                        }
                    }
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 +  10724u;
                    c.V0 = a.ReadU32(c.V1);
                    c.V0 = c.V0 +  1u;
                    a.WriteU32(c.V1, c.V0);
                }
                a.WriteU16(c.S1 +  60u, (ushort)0);
            }
            L5:
            c.A0 = 2148007936u;
            c.A0 = c.A0 +  27324u;
            c.V1 = a.ReadU32(c.S1 +  100u);
            c.S2 = 12u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
            // Twelve blocks are stepped every frame, 52 bytes apart. A2 starts 32 bytes into the
            // first one, which is 27324 past 2148007936 plus 52 times the index at +100.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A2 -  24u);
                c.V1 = a.ReadU16(c.A2 -  22u);
                c.A0 = a.ReadU32(c.A2 +  8u);
                c.A1 = a.ReadU32(c.A2 +  12u);
                a.WriteU16(c.A2 -  14u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A2 -  8u);
                a.WriteU16(c.A2 -  10u, (ushort)c.V1);
                c.V1 = a.ReadU32(c.A2 -  4u);
                // Each frame A2-8 grows by A2+8 and A2-4 by A2+12. Then A2-16 and A2-12 grow by
                // those new sums. Keep this order, because the second pair reads the values just
                // written.
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.A2 -  8u, c.V0);
                c.V0 = a.ReadU32(c.A2 -  16u);
                c.A0 = a.ReadU32(c.A2 -  8u);
                c.V1 = c.V1 + c.A1;
                a.WriteU32(c.A2 -  4u, c.V1);
                c.V1 = a.ReadU32(c.A2 -  12u);
                c.A1 = a.ReadU32(c.A2 -  4u);
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.A2 -  16u, c.V0);
                c.A0 = a.ReadU16(c.A2 -  14u);
                c.V0 = a.ReadU16(c.A2);
                c.V1 = c.V1 + c.A1;
                a.WriteU32(c.A2 -  12u, c.V1);
                c.V1 = a.ReadU16(c.A2 -  10u);
                c.V0 = c.V0 -  1u;
                a.WriteU16(c.A2, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                a.WriteU16(c.A2 -  24u, (ushort)c.A0);
                // The countdown at A2 reloads from A2+2. At zero, while the byte at A2-20 is
                // nonzero, it and A2-19 drop by one, and on even results A2-24 and A2-22 each gain
                // 1. From 4 the byte goes 3, 2, 1, 0 and shifts on 2 and 0. Once it is 0 no reload
                // happens, and the countdown wraps to 65535 the next frame.
                if (c.V0 != 0u) {
                    a.WriteU16(c.A2 -  22u, (ushort)c.V1);
                }
                else
                {
                    a.WriteU16(c.A2 -  22u, (ushort)c.V1);
                    c.V0 = a.ReadU8(c.A2 -  20u);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU8(c.A2 -  19u);
                        c.V1 = a.ReadU8(c.A2 -  20u);
                        c.V0 = c.V0 -  1u;
                        // Adding 255 and storing a byte subtracts one.
                        c.V1 = c.V1 +  255u;
                        a.WriteU8(c.A2 -  20u, (byte)c.V1);
                        c.V1 = c.V1 & 1u;
                        if (c.V1 != 0u) {
                            a.WriteU8(c.A2 -  19u, (byte)c.V0);
                        }
                        else
                        {
                            a.WriteU8(c.A2 -  19u, (byte)c.V0);
                            c.V0 = a.ReadU16(c.A2 -  24u);
                            c.V1 = a.ReadU16(c.A2 -  22u);
                            c.V0 = c.V0 +  1u;
                            c.V1 = c.V1 +  1u;
                            a.WriteU16(c.A2 -  24u, (ushort)c.V0);
                            a.WriteU16(c.A2 -  22u, (ushort)c.V1);
                        }
                        c.V0 = a.ReadU16(c.A2 +  2u);
                        a.WriteU16(c.A2, (ushort)c.V0);
                    }
                }
                c.S2 = c.S2 - 1u;
                if (c.S2 == 0u) break;
                c.A2 = c.A2 +  52u;
            }
            c.A2 = c.A2 +  52u;
            L6:
            c.RA = a.ReadU32(c.SP +  36u);
            c.S4 = a.ReadU32(c.SP +  32u);
            c.S3 = a.ReadU32(c.SP +  28u);
            c.S2 = a.ReadU32(c.SP +  24u);
            c.S1 = a.ReadU32(c.SP +  20u);
            c.S0 = a.ReadU32(c.SP +  16u);
            c.SP = c.SP +  40u;
            return;
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRoomForeground_mad(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP -  32u;
            a.WriteU32(c.SP +  20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP +  24u, c.RA);
            a.WriteU32(c.SP +  16u, c.S0);
            c.V1 = a.ReadU16(c.S1 +  48u);
            c.A0 = a.ReadU16(c.S1 +  44u);
            // Table entries at 4340 are 20 bytes, so parameter 3 gives offset 60. S0 is set before
            // the step test because the animation call needs it on every frame.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 +  4340u;
            if (c.A0 != 0u) {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                // Entry fields are copied only when +44 is 0, and the step is not advanced here.
                c.S0 = c.V0 + c.V1;
                c.A0 = 2149056512u;
                c.A0 = c.A0 +  1348u;
                c.RA = 2149157704u;
                InitializeEntity_mad(c, m);
                c.V0 = a.ReadU16(c.S0);
                a.WriteU16(c.S1 +  84u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 +  2u);
                a.WriteU16(c.S1 +  36u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 +  4u);
                a.WriteU16(c.S1 +  90u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 +  6u);
                a.WriteU16(c.S1 +  22u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 +  8u);
                a.WriteU8(c.S1 +  25u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 +  10u);
                a.WriteU8(c.S1 +  24u, (byte)c.V0);
                c.V0 = a.ReadU32(c.S0 +  12u);
                // A zero word leaves +52 as InitializeEntity set it.
                if (c.V0 != 0u) {
                    a.WriteU32(c.S1 +  52u, c.V0);
                }
            }
            // The word at entry +16 goes to AnimateEntity every frame, including the first.
            c.A0 = a.ReadU32(c.S0 +  16u);
            c.A1 = c.S1;
            c.RA = 2149157808u;
            AnimateEntity_mad(c, m);
            c.RA = a.ReadU32(c.SP +  24u);
            c.S1 = a.ReadU32(c.SP +  20u);
            c.S0 = a.ReadU32(c.SP +  16u);
            c.SP = c.SP +  32u;
            return;
        }
    }
}
